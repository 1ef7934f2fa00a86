/*
 * Reads and writes two FlatBuffers tables for a field command forward-set exchange. One is an
 * acknowledgement with a result, a carrier ID and a carrier status. The other is a request
 * carrying command and move types, ship, squadron and ARMY vectors, start and end coordinates,
 * four long values and a VECTOR2 path list. Reading starts at GetRootAs, which locates the table
 * in a ByteBuffer; each getter then looks its field up in the vtable and falls back to zero or
 * null when the field is absent. Writing goes through a FlatBufferBuilder: vectors and nested
 * objects first, then Start, the Add calls, End, and finally Finish to write the root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{
    /// <summary>
    /// Reader view over one acknowledgement table. It holds only a buffer and a position, so one
    /// instance can be re-pointed with __init instead of allocating one per message.
    /// </summary>
    public sealed class GS_FIELD_COMMAND_FORWARD_SET_ACK : FlatBuffers.Table
    {
        public GS_FIELD_COMMAND_FORWARD_SET_ACK() { }
        /// <summary>
        /// Allocates a fresh reader each call; use the overload taking obj to reuse one across
        /// messages.
        /// </summary>
        public static GS_FIELD_COMMAND_FORWARD_SET_ACK GetRootAsGS_FIELD_COMMAND_FORWARD_SET_ACK(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_FORWARD_SET_ACK(_bb, new GS_FIELD_COMMAND_FORWARD_SET_ACK()); }
        /// <summary>
        /// The buffer must hold a finished message of this type at its current Position. The first
        /// four bytes there are the root offset relative to Position, so with Position 8 and a
        /// stored 12 the table starts at 20. Nothing checks that the bytes match this schema.
        /// </summary>
        public static GS_FIELD_COMMAND_FORWARD_SET_ACK GetRootAsGS_FIELD_COMMAND_FORWARD_SET_ACK(FlatBuffers.ByteBuffer _bb, GS_FIELD_COMMAND_FORWARD_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_FIELD_COMMAND_FORWARD_SET_ACK __init(int _i, FlatBuffers.ByteBuffer _bb) {bb_pos = _i; bb = _bb; return this; }

        /// <summary>
        /// __offset takes the vtable slot, 4 + 2 × field index, and returns 0 when the writer left
        /// the field out. Since AddResult omits a zero, a missing Result and a Result sent as 0
        /// read the same.
        /// </summary>
        public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public long CarrierID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
        public int CarrierStatus { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

        public static FlatBuffers.Offset<GS_FIELD_COMMAND_FORWARD_SET_ACK> CreateGS_FIELD_COMMAND_FORWARD_SET_ACK(FlatBuffers.FlatBufferBuilder builder,
            int Result = 0,
            long CarrierID = 0,
            int CarrierStatus = 0) {
            // Three slots, matching field indices 0 to 2 used by the Add methods. The long is
            // added before the ints so the builder inserts less alignment padding.
            builder.StartObject(3);
            GS_FIELD_COMMAND_FORWARD_SET_ACK.AddCarrierID(builder, CarrierID);
            GS_FIELD_COMMAND_FORWARD_SET_ACK.AddCarrierStatus(builder, CarrierStatus);
            GS_FIELD_COMMAND_FORWARD_SET_ACK.AddResult(builder, Result);
            return GS_FIELD_COMMAND_FORWARD_SET_ACK.EndGS_FIELD_COMMAND_FORWARD_SET_ACK(builder);
        }

        public static void StartGS_FIELD_COMMAND_FORWARD_SET_ACK(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(3); }
        /// <summary>
        /// The third argument is the default: a value equal to it is not written unless the builder
        /// forces defaults, and the getter supplies it again on read.
        /// </summary>
        public static void AddResult(FlatBuffers.FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
        public static void AddCarrierID(FlatBuffers.FlatBufferBuilder builder, long CarrierID) { builder.AddLong(1, CarrierID, 0); }
        public static void AddCarrierStatus(FlatBuffers.FlatBufferBuilder builder, int CarrierStatus) { builder.AddInt(2, CarrierStatus, 0); }
        public static FlatBuffers.Offset<GS_FIELD_COMMAND_FORWARD_SET_ACK> EndGS_FIELD_COMMAND_FORWARD_SET_ACK(FlatBuffers.FlatBufferBuilder builder) {
            // EndObject writes the vtable and returns the table's offset; it must follow a Start
            // call on the same builder with no other object open.
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GS_FIELD_COMMAND_FORWARD_SET_ACK>(o);
        }
        /// <summary>
        /// Writes the root offset that GetRootAs later reads; call it once, last, after the table
        /// is ended.
        /// </summary>
        public static void FinishGS_FIELD_COMMAND_FORWARD_SET_ACKBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_FIELD_COMMAND_FORWARD_SET_ACK> offset) { builder.Finish(offset.Value); }
    };
    /// <summary>
    /// Request table with fourteen fields. Scalars are read inline, while ShipIDX, SquadronIDX,
    /// ArmyFreight and Paths are offsets to vectors stored elsewhere in the buffer.
    /// </summary>
    public sealed class GS_FIELD_COMMAND_FORWARD_SET_REQ : FlatBuffers.Table
    {
        public GS_FIELD_COMMAND_FORWARD_SET_REQ() { }
        public static GS_FIELD_COMMAND_FORWARD_SET_REQ GetRootAsGS_FIELD_COMMAND_FORWARD_SET_REQ(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_FORWARD_SET_REQ(_bb, new GS_FIELD_COMMAND_FORWARD_SET_REQ()); }
        public static GS_FIELD_COMMAND_FORWARD_SET_REQ GetRootAsGS_FIELD_COMMAND_FORWARD_SET_REQ(FlatBuffers.ByteBuffer _bb, GS_FIELD_COMMAND_FORWARD_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_FIELD_COMMAND_FORWARD_SET_REQ __init(int _i, FlatBuffers.ByteBuffer _bb) {bb_pos = _i; bb = _bb; return this; }

        public byte CommandType { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
        public byte MoveType { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
        /// <summary>
        /// __vector gives the first element's position and each long takes 8 bytes, so element 2
        /// sits 16 bytes in. j must stay below ShipIDXLength because the index is not checked here.
        /// An absent vector yields 0.
        /// </summary>
        public long GetShipIDX(int j) { int o = __offset(8); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
        public int ShipIDXLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
        /// <summary>
        /// Returns the raw little-endian bytes of the whole vector, 8 per element, or null when the
        /// field is absent.
        /// </summary>
        public System.ArraySegment<byte>? GetShipIDXBytes() { return __vector_as_arraysegment(8); }
        public long GetSquadronIDX(int j) { int o = __offset(10); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
        public int SquadronIDXLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
        public System.ArraySegment<byte>? GetSquadronIDXBytes() { return __vector_as_arraysegment(10); }
        public ARMY GetArmyFreight(int j) { return GetArmyFreight(new ARMY(), j); }
        /// <summary>
        /// Elements are 4-byte offsets, hence j * 4; __indirect follows the one at index j to its
        /// ARMY table. Passing obj reuses it, and the result is null when the vector is absent.
        /// </summary>
        public ARMY GetArmyFreight(ARMY obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
        public int ArmyFreightLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
        /// <summary>
        /// Slot 14 is field index 5, matching AddStartX.
        /// </summary>
        public short StartX { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
        public short StartY { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
        public short EndX { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
        public short EndY { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
        public long Value1 { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
        public long Value2 { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
        public long Value3 { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
        public long Value4 { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
        public VECTOR2 GetPaths(int j) { return GetPaths(new VECTOR2(), j); }
        /// <summary>
        /// Same layout as ArmyFreight: 4-byte offsets per element, each resolved to a VECTOR2
        /// table, with j kept below PathsLength.
        /// </summary>
        public VECTOR2 GetPaths(VECTOR2 obj, int j) { int o = __offset(30); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
        /// <summary>
        /// Slot 30 is 4 + 2 × 13, the last field index, written by AddPaths.
        /// </summary>
        public int PathsLength { get { int o = __offset(30); return o != 0 ? __vector_len(o) : 0; } }

        public static FlatBuffers.Offset<GS_FIELD_COMMAND_FORWARD_SET_REQ> CreateGS_FIELD_COMMAND_FORWARD_SET_REQ(FlatBuffers.FlatBufferBuilder builder,
            byte CommandType = 0,
            byte MoveType = 0,
            FlatBuffers.VectorOffset ShipIDXOffset = default(FlatBuffers.VectorOffset),
            FlatBuffers.VectorOffset SquadronIDXOffset = default(FlatBuffers.VectorOffset),
            FlatBuffers.VectorOffset ArmyFreightOffset = default(FlatBuffers.VectorOffset),
            short Start_X = 0,
            short Start_Y = 0,
            short End_X = 0,
            short End_Y = 0,
            long Value1 = 0,
            long Value2 = 0,
            long Value3 = 0,
            long Value4 = 0,
            FlatBuffers.VectorOffset PathsOffset = default(FlatBuffers.VectorOffset)) {
            // Every vector offset passed in must already be built, since the builder cannot start
            // a vector while this object is open. Fields go in by size: the four longs, then the
            // 4-byte offsets, then shorts, then bytes, which keeps padding down. The order has no
            // effect on what readers see.
            builder.StartObject(14);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddValue4(builder, Value4);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddValue3(builder, Value3);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddValue2(builder, Value2);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddValue1(builder, Value1);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddPaths(builder, PathsOffset);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddArmyFreight(builder, ArmyFreightOffset);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddSquadronIDX(builder, SquadronIDXOffset);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddShipIDX(builder, ShipIDXOffset);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddEndY(builder, End_Y);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddEndX(builder, End_X);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddStartY(builder, Start_Y);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddStartX(builder, Start_X);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddMoveType(builder, MoveType);
            GS_FIELD_COMMAND_FORWARD_SET_REQ.AddCommandType(builder, CommandType);
            return GS_FIELD_COMMAND_FORWARD_SET_REQ.EndGS_FIELD_COMMAND_FORWARD_SET_REQ(builder);
        }

        public static void StartGS_FIELD_COMMAND_FORWARD_SET_REQ(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(14); }
        public static void AddCommandType(FlatBuffers.FlatBufferBuilder builder, byte CommandType) { builder.AddByte(0, (byte)CommandType, 0); }
        public static void AddMoveType(FlatBuffers.FlatBufferBuilder builder, byte MoveType) { builder.AddByte(1, (byte)MoveType, (byte)(0)); }
        /// <summary>
        /// A default VectorOffset has Value 0, equal to the default here, so an unset vector is
        /// omitted and reads back with length 0.
        /// </summary>
        public static void AddShipIDX(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset ShipIDXOffset) { builder.AddOffset(2, ShipIDXOffset.Value, 0); }
        /// <summary>
        /// The builder grows from the end of its buffer toward the front, so elements are pushed
        /// last to first to leave data[0] first in memory; for {5, 7, 9} it adds 9, 7, then 5.
        /// Element size and alignment are both 8. An empty array gives a present vector of length
        /// 0.
        /// </summary>
        public static FlatBuffers.VectorOffset CreateShipIDXVector(FlatBuffers.FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
        /// <summary>
        /// For filling by hand: after this call, add numElems longs in reverse order and close with
        /// the builder's EndVector.
        /// </summary>
        public static void StartShipIDXVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
        public static void AddSquadronIDX(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset SquadronIDXOffset) { builder.AddOffset(3, SquadronIDXOffset.Value, 0); }
        public static FlatBuffers.VectorOffset CreateSquadronIDXVector(FlatBuffers.FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
        public static void StartSquadronIDXVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
        public static void AddArmyFreight(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset ArmyFreightOffset) { builder.AddOffset(4, ArmyFreightOffset.Value, 0); }
        /// <summary>
        /// Each ARMY table must be ended before this call; the vector stores 4-byte offsets to
        /// them, again pushed in reverse.
        /// </summary>
        public static FlatBuffers.VectorOffset CreateArmyFreightVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
        public static void StartArmyFreightVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
        public static void AddStartX(FlatBuffers.FlatBufferBuilder builder, short StartX) { builder.AddShort(5, StartX, 0); }
        public static void AddStartY(FlatBuffers.FlatBufferBuilder builder, short StartY) { builder.AddShort(6, StartY, 0); }
        public static void AddEndX(FlatBuffers.FlatBufferBuilder builder, short EndX) { builder.AddShort(7, EndX, 0); }
        public static void AddEndY(FlatBuffers.FlatBufferBuilder builder, short EndY) { builder.AddShort(8, EndY, 0); }
        public static void AddValue1(FlatBuffers.FlatBufferBuilder builder, long Value1) { builder.AddLong(9, Value1, 0); }
        public static void AddValue2(FlatBuffers.FlatBufferBuilder builder, long Value2) { builder.AddLong(10, Value2, 0); }
        public static void AddValue3(FlatBuffers.FlatBufferBuilder builder, long Value3) { builder.AddLong(11, Value3, 0); }
        public static void AddValue4(FlatBuffers.FlatBufferBuilder builder, long Value4) { builder.AddLong(12, Value4, 0); }
        public static void AddPaths(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset PathsOffset) { builder.AddOffset(13, PathsOffset.Value, 0); }
        public static FlatBuffers.VectorOffset CreatePathsVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<VECTOR2>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
        public static void StartPathsVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
        public static FlatBuffers.Offset<GS_FIELD_COMMAND_FORWARD_SET_REQ> EndGS_FIELD_COMMAND_FORWARD_SET_REQ(FlatBuffers.FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GS_FIELD_COMMAND_FORWARD_SET_REQ>(o);
        }
        /// <summary>
        /// Writes the root offset that GetRootAsGS_FIELD_COMMAND_FORWARD_SET_REQ reads first.
        /// </summary>
        public static void FinishGS_FIELD_COMMAND_FORWARD_SET_REQBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_FIELD_COMMAND_FORWARD_SET_REQ> offset) { builder.Finish(offset.Value); }
    };

} // end of namespace PROTOCOL.FLATBUFFERS
