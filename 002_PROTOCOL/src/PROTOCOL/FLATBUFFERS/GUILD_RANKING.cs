// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Two-slot table that pairs a long at slot 0 with a short at slot 1; a missing slot reads as 0.
/// </summary>
public sealed class GUILD_RANKING : Table {
  public static GUILD_RANKING GetRootAsGUILD_RANKING(ByteBuffer _bb) { return GetRootAsGUILD_RANKING(_bb, new GUILD_RANKING()); }
  public static GUILD_RANKING GetRootAsGUILD_RANKING(ByteBuffer _bb, GUILD_RANKING obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_RANKING __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short Rank { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GUILD_RANKING> CreateGUILD_RANKING(FlatBufferBuilder builder,
      long GuildID = 0,
      short Rank = 0) {
    // The long is added before the short so the 8-byte field is aligned first. Values of 0 are
    // skipped and still read back as 0.
    builder.StartObject(2);
    GUILD_RANKING.AddGuildID(builder, GuildID);
    GUILD_RANKING.AddRank(builder, Rank);
    return GUILD_RANKING.EndGUILD_RANKING(builder);
  }

  /// <summary>
  /// The count 2 matches slots 0 and 1, the slots used by AddGuildID and AddRank.
  /// </summary>
  public static void StartGUILD_RANKING(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddRank(FlatBufferBuilder builder, short Rank) { builder.AddShort(1, Rank, 0); }
  /// <summary>
  /// Must follow a call to StartGUILD_RANKING; returns the table's offset within the builder.
  /// </summary>
  public static Offset<GUILD_RANKING> EndGUILD_RANKING(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_RANKING>(o);
  }
};


}
