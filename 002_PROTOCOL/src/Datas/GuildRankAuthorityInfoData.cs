/*
 * Reads and writes a table with four fields: an int GuildAuthority, a byte vector GuildRank, a
 * string AuthorityDesc and an int ListArray. Unlike the other entry tables here, it stores an
 * inline vector of scalars. GetGuildRank reads that vector one byte at a time, and
 * GetGuildRankBytes returns all of it at once. Builders create the GuildRank vector and the
 * AuthorityDesc string before opening the table, then add the four fields in any order.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class GuildRankAuthorityInfoData : Table {
  public static GuildRankAuthorityInfoData GetRootAsGuildRankAuthorityInfoData(ByteBuffer _bb) { return GetRootAsGuildRankAuthorityInfoData(_bb, new GuildRankAuthorityInfoData()); }
  public static GuildRankAuthorityInfoData GetRootAsGuildRankAuthorityInfoData(ByteBuffer _bb, GuildRankAuthorityInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildRankAuthorityInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int GuildAuthority { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Each element is one byte, so element j is at the vector start + j. When the vector is absent
  /// this returns 0, the same as a stored zero, so check GuildRankLength to tell the two apart. j
  /// must stay below GuildRankLength.
  /// </summary>
  public byte GetGuildRank(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int GuildRankLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Gives the whole rank vector as a segment over the buffer, or null when it is absent.
  /// </summary>
  public ArraySegment<byte>? GetGuildRankBytes() { return __vector_as_arraysegment(6); }
  public string AuthorityDesc { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetAuthorityDescBytes() { return __vector_as_arraysegment(8); }
  /// <summary>
  /// Slot 10 is field id 3, and an absent value reads as 0.
  /// </summary>
  public int ListArray { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GuildRankAuthorityInfoData> CreateGuildRankAuthorityInfoData(FlatBufferBuilder builder,
      int guildAuthority = 0,
      VectorOffset guildRankOffset = default(VectorOffset),
      StringOffset authorityDescOffset = default(StringOffset),
      int listArray = 0) {
    builder.StartObject(4);
    GuildRankAuthorityInfoData.AddListArray(builder, listArray);
    GuildRankAuthorityInfoData.AddAuthorityDesc(builder, authorityDescOffset);
    GuildRankAuthorityInfoData.AddGuildRank(builder, guildRankOffset);
    GuildRankAuthorityInfoData.AddGuildAuthority(builder, guildAuthority);
    return GuildRankAuthorityInfoData.EndGuildRankAuthorityInfoData(builder);
  }

  public static void StartGuildRankAuthorityInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddGuildAuthority(FlatBufferBuilder builder, int guildAuthority) { builder.AddInt(0, guildAuthority, 0); }
  public static void AddGuildRank(FlatBufferBuilder builder, VectorOffset guildRankOffset) { builder.AddOffset(1, guildRankOffset.Value, 0); }
  /// <summary>
  /// Element size and alignment are both 1. Bytes are pushed from the last index down so data[0]
  /// ends up first; for example, {3, 1} reads back with GetGuildRank(0) = 3.
  /// </summary>
  public static VectorOffset CreateGuildRankVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildRankVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddAuthorityDesc(FlatBufferBuilder builder, StringOffset authorityDescOffset) { builder.AddOffset(2, authorityDescOffset.Value, 0); }
  public static void AddListArray(FlatBufferBuilder builder, int listArray) { builder.AddInt(3, listArray, 0); }
  public static Offset<GuildRankAuthorityInfoData> EndGuildRankAuthorityInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildRankAuthorityInfoData>(o);
  }
};


}
