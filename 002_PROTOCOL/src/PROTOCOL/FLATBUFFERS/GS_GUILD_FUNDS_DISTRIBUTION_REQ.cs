/*
 * Reads and writes a one-field FlatBuffers table that carries a 64-bit GuildID. To build it, call
 * StartObject, then AddGuildID, then EndObject, and finally Finish, which writes the root offset.
 * To read it, GetRootAs follows that root offset to the table, and GuildID finds its slot through
 * the vtable.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::FlatBuffers;

    public sealed class GS_GUILD_FUNDS_DISTRIBUTION_REQ : Table
    { 
        public GS_GUILD_FUNDS_DISTRIBUTION_REQ() {}
        public static GS_GUILD_FUNDS_DISTRIBUTION_REQ GetRootAsGS_GUILD_FUNDS_DISTRIBUTION_REQ(ByteBuffer _bb){ return GetRootAsGS_GUILD_FUNDS_DISTRIBUTION_REQ(_bb, new GS_GUILD_FUNDS_DISTRIBUTION_REQ()); }
        /// <summary>
        /// The int at the buffer's current position is the root offset, measured from that
        /// position, so adding Position gives the table's absolute start.
        /// </summary>
        public static GS_GUILD_FUNDS_DISTRIBUTION_REQ GetRootAsGS_GUILD_FUNDS_DISTRIBUTION_REQ(ByteBuffer _bb, GS_GUILD_FUNDS_DISTRIBUTION_REQ obj){ return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_GUILD_FUNDS_DISTRIBUTION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }
 
        /// <summary>
        /// Vtable offset 4 is slot 0. __offset returns 0 when the field is not stored, which
        /// happens when the writer passed the default 0, so both cases read back as 0.
        /// </summary>
        public long GuildID  { get { int o = this.__offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

        public static Offset<GS_GUILD_FUNDS_DISTRIBUTION_REQ> CreateGS_GUILD_FUNDS_DISTRIBUTION_REQ(FlatBufferBuilder builder,
            long GuildID = 0) {
            builder.StartObject(1);
            GS_GUILD_FUNDS_DISTRIBUTION_REQ.AddGuildID(builder, GuildID);
            return GS_GUILD_FUNDS_DISTRIBUTION_REQ.EndGS_GUILD_FUNDS_DISTRIBUTION_REQ(builder);
        }

        public static void StartGS_GUILD_FUNDS_DISTRIBUTION_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
        public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
        public static Offset<GS_GUILD_FUNDS_DISTRIBUTION_REQ> EndGS_GUILD_FUNDS_DISTRIBUTION_REQ(FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new Offset<GS_GUILD_FUNDS_DISTRIBUTION_REQ>(o);
        }
        public static void FinishGS_GUILD_FUNDS_DISTRIBUTION_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_FUNDS_DISTRIBUTION_REQ> offset) { builder.Finish(offset.Value); }
    };

}
