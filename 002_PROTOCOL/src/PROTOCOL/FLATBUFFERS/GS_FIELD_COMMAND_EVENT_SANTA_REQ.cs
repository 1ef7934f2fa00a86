/*
 * Reads and builds one flat FlatBuffers request table with eight scalar fields: signed command and
 * move types, start and end coordinates as shorts, and an item kind and count. No field refers to
 * another table or vector, so a sender can call the Create method directly with nothing built
 * beforehand, then finish the buffer. A receiver locates the table with GetRootAs and reads each
 * field, getting zero for any that was omitted.
 */
namespace PROTOCOL.FLATBUFFERS
{
    public sealed class GS_FIELD_COMMAND_EVENT_SANTA_REQ : FlatBuffers.Table
    {
        public GS_FIELD_COMMAND_EVENT_SANTA_REQ() { }
        public static GS_FIELD_COMMAND_EVENT_SANTA_REQ GetRootAsGS_FIELD_COMMAND_EVENT_SANTA_REQ(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_EVENT_SANTA_REQ(_bb, new GS_FIELD_COMMAND_EVENT_SANTA_REQ()); }
        /// <summary>
        /// The buffer's Position must point at the root offset of a finished message of this type;
        /// the table lies at that offset plus Position.
        /// </summary>
        public static GS_FIELD_COMMAND_EVENT_SANTA_REQ GetRootAsGS_FIELD_COMMAND_EVENT_SANTA_REQ(FlatBuffers.ByteBuffer _bb, GS_FIELD_COMMAND_EVENT_SANTA_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_FIELD_COMMAND_EVENT_SANTA_REQ __init(int _i, FlatBuffers.ByteBuffer _bb) {bb_pos = _i; bb = _bb; return this; }

        /// <summary>
        /// Read as a signed byte, so stored values run from -128 to 127; slot 4 is field index 0.
        /// </summary>
        public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
        public sbyte MoveType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
        public short StartX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
        public short StartY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
        public short EndX { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
        public short EndY { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
        public int ItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        /// <summary>
        /// Slot 18 is 4 + 2 × 7, the last field index, written by AddItemCount.
        /// </summary>
        public int ItemCount { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

        public static FlatBuffers.Offset<GS_FIELD_COMMAND_EVENT_SANTA_REQ> CreateGS_FIELD_COMMAND_EVENT_SANTA_REQ(FlatBuffers.FlatBufferBuilder builder,
            sbyte CommandType = 0,
            sbyte MoveType = 0,
            short StartX = 0,
            short StartY = 0,
            short EndX = 0,
            short EndY = 0,
            int ItemKind = 0,
            int ItemCount = 0) {
            // The ints go in first, then the shorts, then the single bytes, so larger values land
            // aligned with less padding.
            builder.StartObject(8);
            GS_FIELD_COMMAND_EVENT_SANTA_REQ.AddItemCount(builder, ItemCount);
            GS_FIELD_COMMAND_EVENT_SANTA_REQ.AddItemKind(builder, ItemKind);
            GS_FIELD_COMMAND_EVENT_SANTA_REQ.AddEndY(builder, EndY);
            GS_FIELD_COMMAND_EVENT_SANTA_REQ.AddEndX(builder, EndX);
            GS_FIELD_COMMAND_EVENT_SANTA_REQ.AddStartY(builder, StartY);
            GS_FIELD_COMMAND_EVENT_SANTA_REQ.AddStartX(builder, StartX);
            GS_FIELD_COMMAND_EVENT_SANTA_REQ.AddMoveType(builder, MoveType);
            GS_FIELD_COMMAND_EVENT_SANTA_REQ.AddCommandType(builder, CommandType);
            return GS_FIELD_COMMAND_EVENT_SANTA_REQ.EndGS_FIELD_COMMAND_EVENT_SANTA_REQ(builder);
        }

        public static void StartGS_FIELD_COMMAND_EVENT_SANTA_REQ(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(8); }
        public static void AddCommandType(FlatBuffers.FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, (sbyte)CommandType, 0); }
        /// <summary>
        /// A MoveType of 0 equals the default and is not written; readers still get 0 from the
        /// getter.
        /// </summary>
        public static void AddMoveType(FlatBuffers.FlatBufferBuilder builder, sbyte MoveType) { builder.AddSbyte(1, (sbyte)MoveType, (sbyte)(0)); }
        public static void AddStartX(FlatBuffers.FlatBufferBuilder builder, short StartX) { builder.AddShort(2, StartX, 0); }
        public static void AddStartY(FlatBuffers.FlatBufferBuilder builder, short StartY) { builder.AddShort(3, StartY, 0); }
        public static void AddEndX(FlatBuffers.FlatBufferBuilder builder, short EndX) { builder.AddShort(4, EndX, 0); }
        public static void AddEndY(FlatBuffers.FlatBufferBuilder builder, short EndY) { builder.AddShort(5, EndY, 0); }
        public static void AddItemKind(FlatBuffers.FlatBufferBuilder builder, int ItemKind) { builder.AddInt(6, ItemKind, 0); }
        public static void AddItemCount(FlatBuffers.FlatBufferBuilder builder, int ItemCount) { builder.AddInt(7, ItemCount, 0); }
        public static FlatBuffers.Offset<GS_FIELD_COMMAND_EVENT_SANTA_REQ> EndGS_FIELD_COMMAND_EVENT_SANTA_REQ(FlatBuffers.FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GS_FIELD_COMMAND_EVENT_SANTA_REQ>(o);
        }
        /// <summary>
        /// Call once after End so GetRootAs can find the table.
        /// </summary>
        public static void FinishGS_FIELD_COMMAND_EVENT_SANTA_REQBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_FIELD_COMMAND_EVENT_SANTA_REQ> offset) { builder.Finish(offset.Value); }
    };

} // end of namespace PROTOCOL.FLATBUFFERS
