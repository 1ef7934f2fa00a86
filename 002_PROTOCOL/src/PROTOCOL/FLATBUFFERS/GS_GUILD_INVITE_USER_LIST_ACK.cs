// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a paged list reply whose UserList field is a vector of offsets to SEARCH_USER
/// tables, alongside short page numbers, a short UserListNum and an int IsSearch. To write it,
/// build the SEARCH_USER tables first, gather their offsets with CreateUserListVector, and pass
/// that vector to CreateGS_GUILD_INVITE_USER_LIST_ACK. UserListNum is stored as given; the count
/// the vector actually holds is UserListLength.
/// </summary>
public sealed class GS_GUILD_INVITE_USER_LIST_ACK : Table {
  public static GS_GUILD_INVITE_USER_LIST_ACK GetRootAsGS_GUILD_INVITE_USER_LIST_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_INVITE_USER_LIST_ACK(_bb, new GS_GUILD_INVITE_USER_LIST_ACK()); }
  public static GS_GUILD_INVITE_USER_LIST_ACK GetRootAsGS_GUILD_INVITE_USER_LIST_ACK(ByteBuffer _bb, GS_GUILD_INVITE_USER_LIST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_INVITE_USER_LIST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short CurPageNum { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int UserListLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Allocates a new SEARCH_USER per call; the overload taking obj can reuse one instance, which
  /// then reflects only the latest element read.
  /// </summary>
  public SEARCH_USER GetUserList(int j) { return GetUserList(new SEARCH_USER(), j); }
  /// <summary>
  /// Each element is a 4-byte offset, so element j sits j × 4 past the vector start, and __indirect
  /// follows it to its SEARCH_USER table; for example, j = 3 reads the offset at byte 12. The
  /// result is null when the vector is absent, and j must be below UserListLength.
  /// </summary>
  public SEARCH_USER GetUserList(SEARCH_USER obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int IsSearch { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short MaxPageNum { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short UserListNum { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GUILD_INVITE_USER_LIST_ACK> CreateGS_GUILD_INVITE_USER_LIST_ACK(FlatBufferBuilder builder,
      short CurPageNum = 0,
      VectorOffset UserListOffset = default(VectorOffset),
      int IsSearch = 0,
      short MaxPageNum = 0,
      short UserListNum = 0) {
    builder.StartObject(5);
    // The int and the list offset go in first, then the three shorts, so the 2-byte fields pack
    // together without padding between wider ones.
    GS_GUILD_INVITE_USER_LIST_ACK.AddIsSearch(builder, IsSearch);
    GS_GUILD_INVITE_USER_LIST_ACK.AddUserList(builder, UserListOffset);
    GS_GUILD_INVITE_USER_LIST_ACK.AddUserListNum(builder, UserListNum);
    GS_GUILD_INVITE_USER_LIST_ACK.AddMaxPageNum(builder, MaxPageNum);
    GS_GUILD_INVITE_USER_LIST_ACK.AddCurPageNum(builder, CurPageNum);
    return GS_GUILD_INVITE_USER_LIST_ACK.EndGS_GUILD_INVITE_USER_LIST_ACK(builder);
  }

  public static void StartGS_GUILD_INVITE_USER_LIST_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddCurPageNum(FlatBufferBuilder builder, short CurPageNum) { builder.AddShort(0, CurPageNum, 0); }
  public static void AddUserList(FlatBufferBuilder builder, VectorOffset UserListOffset) { builder.AddOffset(1, UserListOffset.Value, 0); }
  public static void AddIsSearch(FlatBufferBuilder builder, int IsSearch) { builder.AddInt(2, IsSearch, 0); }
  public static void AddMaxPageNum(FlatBufferBuilder builder, short MaxPageNum) { builder.AddShort(3, MaxPageNum, 0); }
  public static void AddUserListNum(FlatBufferBuilder builder, short UserListNum) { builder.AddShort(4, UserListNum, 0); }
  /// <summary>
  /// Offsets are added last to first because the builder grows toward the front; AddOffset turns
  /// each one into an offset relative to its own position as it writes it, so each table must come
  /// from this same builder.
  /// </summary>
  public static VectorOffset CreateUserListVector(FlatBufferBuilder builder, Offset<SEARCH_USER>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartUserListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_INVITE_USER_LIST_ACK> EndGS_GUILD_INVITE_USER_LIST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_INVITE_USER_LIST_ACK>(o);
  }
  public static void FinishGS_GUILD_INVITE_USER_LIST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_INVITE_USER_LIST_ACK> offset) { builder.Finish(offset.Value); }
};


}
