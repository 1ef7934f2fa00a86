/*
 * Reads and builds a single FlatBuffers request table of seven fields: an organization kind, end
 * coordinates, a Param1 integer, and ship, squadron and ARMY vectors. A receiver wraps a
 * ByteBuffer with GetRootAs and reads fields through vtable lookups. These lookups return zero, or
 * null for ARMY entries, when a field was left out. A sender builds the three vectors first, then
 * calls the Create method or the Start, Add and End sequence. It then finishes the buffer so the
 * root offset is in place for the reader.
 */
namespace PROTOCOL.FLATBUFFERS
{
    public sealed class GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ : FlatBuffers.Table
    {
        public GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ() { }
        public static GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ GetRootAsGS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ(_bb, new GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ()); }
        /// <summary>
        /// Position must point at the root offset of a finished message of this type; the table
        /// sits at that offset plus Position.
        /// </summary>
        public static GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ GetRootAsGS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ(FlatBuffers.ByteBuffer _bb, GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ __init(int _i, FlatBuffers.ByteBuffer _bb) {bb_pos = _i; bb = _bb; return this; }

        /// <summary>
        /// Slot 4 is field index 0. Zero comes back both when OrganizationKind was sent as 0 and
        /// when it was omitted, since AddOrganizationKind skips the default.
        /// </summary>
        public int OrganizationKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public short EndX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
        public short EndY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
        public int Param1 { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        /// <summary>
        /// Longs are 8 bytes apart from the vector start, so j = 3 reads 24 bytes in. Callers keep
        /// j below ShipIDXLength since nothing bounds it here.
        /// </summary>
        public long GetShipIDX(int j) { int o = __offset(12); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
        public int ShipIDXLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
        /// <summary>
        /// Raw bytes of the ShipIDX vector, 8 per element, or null when the field is absent.
        /// </summary>
        public System.ArraySegment<byte>? GetShipIDXBytes() { return __vector_as_arraysegment(12); }
        public long GetSquadronIDX(int j) { int o = __offset(14); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
        public int SquadronIDXLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
        public System.ArraySegment<byte>? GetSquadronIDXBytes() { return __vector_as_arraysegment(14); }
        public ARMY GetArmyFreight(int j) { return GetArmyFreight(new ARMY(), j); }
        /// <summary>
        /// Follows the 4-byte offset at index j to an ARMY table, reusing obj; returns null when
        /// ArmyFreight is absent.
        /// </summary>
        public ARMY GetArmyFreight(ARMY obj, int j) { int o = __offset(16); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
        public int ArmyFreightLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }

        public static FlatBuffers.Offset<GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ> CreateGS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ(FlatBuffers.FlatBufferBuilder builder,
            int OrganizationKind = 0,
            short End_X = 0,
            short End_Y = 0,
            int Param1 = 0,
            FlatBuffers.VectorOffset ShipIDXOffset = default(FlatBuffers.VectorOffset),
            FlatBuffers.VectorOffset SquadronIDXOffset = default(FlatBuffers.VectorOffset),
            FlatBuffers.VectorOffset ArmyFreightOffset = default(FlatBuffers.VectorOffset)) {
            // Seven slots for field indices 0 to 6. Offsets and ints go in before the shorts to
            // keep alignment padding small. Vectors passed in must be finished before this call
            // opens the object.
            builder.StartObject(7);
            GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ.AddArmyFreight(builder, ArmyFreightOffset);
            GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ.AddSquadronIDX(builder, SquadronIDXOffset);
            GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ.AddShipIDX(builder, ShipIDXOffset);
            GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ.AddParam1(builder, Param1);
            GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ.AddOrganizationKind(builder, OrganizationKind);
            GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ.AddEndY(builder, End_Y);
            GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ.AddEndX(builder, End_X);
            return GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ.EndGS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ(builder);
        }

        public static void StartGS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(7); }
        public static void AddOrganizationKind(FlatBuffers.FlatBufferBuilder builder, int OrganizationKind) { builder.AddInt(0, OrganizationKind, 0); }
        public static void AddEndX(FlatBuffers.FlatBufferBuilder builder, short EndX) { builder.AddShort(1, EndX, 0); }
        public static void AddEndY(FlatBuffers.FlatBufferBuilder builder, short EndY) { builder.AddShort(2, EndY, 0); }
        public static void AddParam1(FlatBuffers.FlatBufferBuilder builder, int Param1) { builder.AddInt(3, Param1, 0); }
        /// <summary>
        /// A default VectorOffset has Value 0 and is omitted, so ShipIDXLength later reads 0.
        /// </summary>
        public static void AddShipIDX(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset ShipIDXOffset) { builder.AddOffset(4, ShipIDXOffset.Value, 0); }
        /// <summary>
        /// Pushes from last to first because the builder writes backwards, leaving data[0] at the
        /// lowest address; element size and alignment are 8.
        /// </summary>
        public static FlatBuffers.VectorOffset CreateShipIDXVector(FlatBuffers.FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
        public static void StartShipIDXVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
        public static void AddSquadronIDX(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset SquadronIDXOffset) { builder.AddOffset(5, SquadronIDXOffset.Value, 0); }
        public static FlatBuffers.VectorOffset CreateSquadronIDXVector(FlatBuffers.FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
        public static void StartSquadronIDXVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
        public static void AddArmyFreight(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset ArmyFreightOffset) { builder.AddOffset(6, ArmyFreightOffset.Value, 0); }
        /// <summary>
        /// Takes offsets of already-ended ARMY tables and stores them as 4-byte entries in reverse
        /// order.
        /// </summary>
        public static FlatBuffers.VectorOffset CreateArmyFreightVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
        public static void StartArmyFreightVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
        public static FlatBuffers.Offset<GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ> EndGS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ(FlatBuffers.FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ>(o);
        }
        /// <summary>
        /// Writes the root offset read by GetRootAs; call it once, after End.
        /// </summary>
        public static void FinishGS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_FIELD_COMMAND_CHECK_BATTLEPOWER_REQ> offset) { builder.Finish(offset.Value); }
    };

} // end of namespace PROTOCOL.FLATBUFFERS
