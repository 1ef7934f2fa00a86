/*
 * Reads and builds an acknowledgement table holding an integer result and an optional nested
 * GS_FIELD_COMMAND_ACK table. A sender builds the nested table first and passes its offset to
 * Create, then finishes the buffer. A receiver locates the root with GetRootAs and follows the
 * stored offset to reach the nested data, which reads as null when it was not sent.
 */
namespace PROTOCOL.FLATBUFFERS
{
    public sealed class GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK : FlatBuffers.Table
    {
        public GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK() { }
        public static GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK GetRootAsGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK(_bb, new GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK()); }
        public static GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK GetRootAsGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK(FlatBuffers.ByteBuffer _bb, GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK __init(int _i, FlatBuffers.ByteBuffer _bb) {bb_pos = _i; bb = _bb; return this; }

        public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        /// <summary>
        /// Allocates a new reader on each access; calling GetData with a reused obj avoids that.
        /// </summary>
        public GS_FIELD_COMMAND_ACK Data { get { return GetData(new GS_FIELD_COMMAND_ACK()); } }
        /// <summary>
        /// The field holds a 4-byte offset relative to its own position; __indirect turns it into
        /// the nested table's position in the same buffer.
        /// </summary>
        public GS_FIELD_COMMAND_ACK GetData(GS_FIELD_COMMAND_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

        public static FlatBuffers.Offset<GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK> CreateGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK(FlatBuffers.FlatBufferBuilder builder,
            int Result = 0,
            FlatBuffers.Offset<GS_FIELD_COMMAND_ACK> DataOffset = default(FlatBuffers.Offset<GS_FIELD_COMMAND_ACK>)) {
            // DataOffset must come from an already-ended table, since only one object can be open
            // at a time. A default offset has Value 0 and is omitted, so Data later reads null.
            builder.StartObject(2);
            GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK.AddData(builder, DataOffset);
            GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK.AddResult(builder, Result);
            return GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK.EndGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK(builder);
        }

        public static void StartGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(2); }
        public static void AddResult(FlatBuffers.FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
        public static void AddData(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_FIELD_COMMAND_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
        public static FlatBuffers.Offset<GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK> EndGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK(FlatBuffers.FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK>(o);
        }
        public static void FinishGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACKBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK> offset) { builder.Finish(offset.Value); }
    };

} // end of namespace PROTOCOL.FLATBUFFERS
