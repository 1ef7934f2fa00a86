// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a guild-detail request table with three fields: an sbyte at id 0, a long
/// GuildUID at id 1 and a byte vector SearchGuildName at id 2. Reads go through
/// GetRootAsGS_GUILD_DETAILINFO_REQ and vtable lookups that give 0, length 0 or null for absent
/// fields. Writes go through CreateGS_GUILD_DETAILINFO_REQ or Start, Add and End. No Finish helper
/// is defined here, so the returned offset is passed to builder.Finish directly.
/// </summary>
public sealed class GS_GUILD_DETAILINFO_REQ : Table {
  public static GS_GUILD_DETAILINFO_REQ GetRootAsGS_GUILD_DETAILINFO_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_DETAILINFO_REQ(_bb, new GS_GUILD_DETAILINFO_REQ()); }
  public static GS_GUILD_DETAILINFO_REQ GetRootAsGS_GUILD_DETAILINFO_REQ(ByteBuffer _bb, GS_GUILD_DETAILINFO_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_DETAILINFO_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// One signed byte, so any value from -128 to 127 can come back, and 0 also when the field is
  /// absent.
  /// </summary>
  public sbyte EGUILDDETAILBYID { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long GuildUID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int SearchGuildNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetSearchGuildName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetSearchGuildNameBytes() { return __vector_as_arraysegment(8); }

  /// <summary>
  /// The search-name vector must be built before this call; the long goes in first, then the
  /// offset, then the one-byte field, so the wider values stay aligned.
  /// </summary>
  public static Offset<GS_GUILD_DETAILINFO_REQ> CreateGS_GUILD_DETAILINFO_REQ(FlatBufferBuilder builder,
      sbyte EGUILDDETAILBYID = 0,
      long GuildUID = 0,
      VectorOffset SearchGuildNameOffset = default(VectorOffset)) {
    builder.StartObject(3);
    GS_GUILD_DETAILINFO_REQ.AddGuildUID(builder, GuildUID);
    GS_GUILD_DETAILINFO_REQ.AddSearchGuildName(builder, SearchGuildNameOffset);
    GS_GUILD_DETAILINFO_REQ.AddEGUILDDETAILBYID(builder, EGUILDDETAILBYID);
    return GS_GUILD_DETAILINFO_REQ.EndGS_GUILD_DETAILINFO_REQ(builder);
  }

  public static void StartGS_GUILD_DETAILINFO_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddEGUILDDETAILBYID(FlatBufferBuilder builder, sbyte EGUILDDETAILBYID) { builder.AddSbyte(0, EGUILDDETAILBYID, 0); }
  public static void AddGuildUID(FlatBufferBuilder builder, long GuildUID) { builder.AddLong(1, GuildUID, 0); }
  public static void AddSearchGuildName(FlatBufferBuilder builder, VectorOffset SearchGuildNameOffset) { builder.AddOffset(2, SearchGuildNameOffset.Value, 0); }
  /// <summary>
  /// Bytes are added last to first because the builder grows toward the front, which leaves data[0]
  /// first when read.
  /// </summary>
  public static VectorOffset CreateSearchGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartSearchGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_GUILD_DETAILINFO_REQ> EndGS_GUILD_DETAILINFO_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_DETAILINFO_REQ>(o);
  }
};


}
