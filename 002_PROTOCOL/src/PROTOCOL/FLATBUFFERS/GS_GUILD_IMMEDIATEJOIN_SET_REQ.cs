/*
 * Request table for the immediate-join option. It holds the same flag and conditions as the reply
 * but no Result, so every slot index sits one lower. Values go into a FlatBufferBuilder through
 * CreateGS_GUILD_IMMEDIATEJOIN_SET_REQ or the Start/Add/End sequence. They come back out of a
 * finished buffer through GetRootAs and the property getters.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::FlatBuffers;

    public sealed class GS_GUILD_IMMEDIATEJOIN_SET_REQ : Table
    { 
        public GS_GUILD_IMMEDIATEJOIN_SET_REQ() {}
        public static GS_GUILD_IMMEDIATEJOIN_SET_REQ GetRootAsGS_GUILD_IMMEDIATEJOIN_SET_REQ(ByteBuffer _bb){ return GetRootAsGS_GUILD_IMMEDIATEJOIN_SET_REQ(_bb, new GS_GUILD_IMMEDIATEJOIN_SET_REQ()); }
        /// <summary>
        /// Passing an existing obj lets a caller reuse one wrapper instead of allocating a new one.
        /// __init only repoints bb and bb_pos, so the wrapper's previous view is replaced.
        /// </summary>
        public static GS_GUILD_IMMEDIATEJOIN_SET_REQ GetRootAsGS_GUILD_IMMEDIATEJOIN_SET_REQ(ByteBuffer _bb, GS_GUILD_IMMEDIATEJOIN_SET_REQ obj){ return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_GUILD_IMMEDIATEJOIN_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }
 
        public sbyte ImmediateJoin  { get { int o = this.__offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
        public int LevelCondition  { get { int o = this.__offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        /// <summary>
        /// Slot 2 maps to vtable offset 4 + 2*2 = 8. A PointCondition of 0 given to the builder is
        /// skipped, and this getter reads it back as 0.
        /// </summary>
        public long PointCondition  { get { int o = this.__offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

        public static Offset<GS_GUILD_IMMEDIATEJOIN_SET_REQ> CreateGS_GUILD_IMMEDIATEJOIN_SET_REQ(FlatBufferBuilder builder,
            sbyte ImmediateJoin = 0,
            int LevelCondition = 0,
            long PointCondition = 0) {
            builder.StartObject(3);
            GS_GUILD_IMMEDIATEJOIN_SET_REQ.AddPointCondition(builder, PointCondition);
            GS_GUILD_IMMEDIATEJOIN_SET_REQ.AddLevelCondition(builder, LevelCondition);
            GS_GUILD_IMMEDIATEJOIN_SET_REQ.AddImmediateJoin(builder, ImmediateJoin);
            return GS_GUILD_IMMEDIATEJOIN_SET_REQ.EndGS_GUILD_IMMEDIATEJOIN_SET_REQ(builder);
        }

        /// <summary>
        /// The count 3 covers slots 0 to 2 used by the Add methods below, and it must grow if a
        /// field is added.
        /// </summary>
        public static void StartGS_GUILD_IMMEDIATEJOIN_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
        public static void AddImmediateJoin(FlatBufferBuilder builder, sbyte ImmediateJoin) { builder.AddSbyte(0, ImmediateJoin, 0); }
        public static void AddLevelCondition(FlatBufferBuilder builder, int LevelCondition) { builder.AddInt(1, LevelCondition, 0); }
        public static void AddPointCondition(FlatBufferBuilder builder, long PointCondition) { builder.AddLong(2, PointCondition, 0); }
        public static Offset<GS_GUILD_IMMEDIATEJOIN_SET_REQ> EndGS_GUILD_IMMEDIATEJOIN_SET_REQ(FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new Offset<GS_GUILD_IMMEDIATEJOIN_SET_REQ>(o);
        }
        public static void FinishGS_GUILD_IMMEDIATEJOIN_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_IMMEDIATEJOIN_SET_REQ> offset) { builder.Finish(offset.Value); }
    };

}
