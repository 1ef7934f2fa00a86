/*
 * Reply table for the immediate-join setting, with four scalar fields: a Result code, the
 * ImmediateJoin flag as an sbyte, and a level condition and a point condition.
 * CreateGS_GUILD_IMMEDIATEJOIN_SET_ACK wraps the Start, Add and End calls in one step. Callers who
 * build the table by hand must call Start first, then add fields in any order, then call End, and
 * call Finish only when this table is the buffer's root.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::FlatBuffers;

    public sealed class GS_GUILD_IMMEDIATEJOIN_SET_ACK : Table
    { 
        public GS_GUILD_IMMEDIATEJOIN_SET_ACK() {}
        public static GS_GUILD_IMMEDIATEJOIN_SET_ACK GetRootAsGS_GUILD_IMMEDIATEJOIN_SET_ACK(ByteBuffer _bb){ return GetRootAsGS_GUILD_IMMEDIATEJOIN_SET_ACK(_bb, new GS_GUILD_IMMEDIATEJOIN_SET_ACK()); }
        public static GS_GUILD_IMMEDIATEJOIN_SET_ACK GetRootAsGS_GUILD_IMMEDIATEJOIN_SET_ACK(ByteBuffer _bb, GS_GUILD_IMMEDIATEJOIN_SET_ACK obj){ return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_GUILD_IMMEDIATEJOIN_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }
 
        /// <summary>
        /// Each getter's vtable offset is 4 plus 2 times the slot index passed by its matching Add
        /// method, so PointCondition in slot 3 reads at 4 + 2*3 = 10. A missing entry yields the
        /// default 0.
        /// </summary>
        public int Result  { get { int o = this.__offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public sbyte ImmediateJoin  { get { int o = this.__offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
        public int LevelCondition  { get { int o = this.__offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public long PointCondition  { get { int o = this.__offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

        public static Offset<GS_GUILD_IMMEDIATEJOIN_SET_ACK> CreateGS_GUILD_IMMEDIATEJOIN_SET_ACK(FlatBufferBuilder builder,
            int Result = 0,
            sbyte ImmediateJoin = 0,
            int LevelCondition = 0,
            long PointCondition = 0) {
            builder.StartObject(4);
            // Fields go in widest first (the long, then the ints, then the sbyte) so the builder
            // inserts less alignment padding. Each field's slot is fixed by its Add method, not by
            // this call order.
            GS_GUILD_IMMEDIATEJOIN_SET_ACK.AddPointCondition(builder, PointCondition);
            GS_GUILD_IMMEDIATEJOIN_SET_ACK.AddLevelCondition(builder, LevelCondition);
            GS_GUILD_IMMEDIATEJOIN_SET_ACK.AddResult(builder, Result);
            GS_GUILD_IMMEDIATEJOIN_SET_ACK.AddImmediateJoin(builder, ImmediateJoin);
            return GS_GUILD_IMMEDIATEJOIN_SET_ACK.EndGS_GUILD_IMMEDIATEJOIN_SET_ACK(builder);
        }

        public static void StartGS_GUILD_IMMEDIATEJOIN_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
        public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
        /// <summary>
        /// The third argument is the default. A value equal to it is not written unless the builder
        /// forces defaults, and the getter then returns 0.
        /// </summary>
        public static void AddImmediateJoin(FlatBufferBuilder builder, sbyte ImmediateJoin) { builder.AddSbyte(1, ImmediateJoin, 0); }
        public static void AddLevelCondition(FlatBufferBuilder builder, int LevelCondition) { builder.AddInt(2, LevelCondition, 0); }
        public static void AddPointCondition(FlatBufferBuilder builder, long PointCondition) { builder.AddLong(3, PointCondition, 0); }
        public static Offset<GS_GUILD_IMMEDIATEJOIN_SET_ACK> EndGS_GUILD_IMMEDIATEJOIN_SET_ACK(FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new Offset<GS_GUILD_IMMEDIATEJOIN_SET_ACK>(o);
        }
        public static void FinishGS_GUILD_IMMEDIATEJOIN_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_IMMEDIATEJOIN_SET_ACK> offset) { builder.Finish(offset.Value); }
    };

}
