// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with two longs, UserIDReceive in slot 0 and CurrentChatID in slot 1, and an int,
/// LoadChatCnt, in slot 2.
/// </summary>
public sealed class GS_CHAT_PERSONAL_GET_REQ : Table {
  public static GS_CHAT_PERSONAL_GET_REQ GetRootAsGS_CHAT_PERSONAL_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_CHAT_PERSONAL_GET_REQ(_bb, new GS_CHAT_PERSONAL_GET_REQ()); }
  public static GS_CHAT_PERSONAL_GET_REQ GetRootAsGS_CHAT_PERSONAL_GET_REQ(ByteBuffer _bb, GS_CHAT_PERSONAL_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_PERSONAL_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable entries 4, 6 and 8 map to slots 0, 1 and 2. Each getter returns 0 when its slot is
  /// absent.
  /// </summary>
  public long UserIDReceive { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CurrentChatID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// This int is read at vtable entry 8, which is slot 2.
  /// </summary>
  public int LoadChatCnt { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CHAT_PERSONAL_GET_REQ> CreateGS_CHAT_PERSONAL_GET_REQ(FlatBufferBuilder builder,
      long UserIDReceive = 0,
      long CurrentChatID = 0,
      int LoadChatCnt = 0) {
    builder.StartObject(3);
    // Both 8-byte fields go in before the int, so neither long needs padding. Swapping these calls
    // does not change what the getters return.
    GS_CHAT_PERSONAL_GET_REQ.AddCurrentChatID(builder, CurrentChatID);
    GS_CHAT_PERSONAL_GET_REQ.AddUserIDReceive(builder, UserIDReceive);
    GS_CHAT_PERSONAL_GET_REQ.AddLoadChatCnt(builder, LoadChatCnt);
    return GS_CHAT_PERSONAL_GET_REQ.EndGS_CHAT_PERSONAL_GET_REQ(builder);
  }

  /// <summary>
  /// StartObject(3) reserves slots 0 to 2. Any Add call must use a slot in that range to match the
  /// getters.
  /// </summary>
  public static void StartGS_CHAT_PERSONAL_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUserIDReceive(FlatBufferBuilder builder, long UserIDReceive) { builder.AddLong(0, UserIDReceive, 0); }
  public static void AddCurrentChatID(FlatBufferBuilder builder, long CurrentChatID) { builder.AddLong(1, CurrentChatID, 0); }
  /// <summary>
  /// Writes slot 2. Because the default is 0, a zero count is omitted from the buffer and reads
  /// back as 0.
  /// </summary>
  public static void AddLoadChatCnt(FlatBufferBuilder builder, int LoadChatCnt) { builder.AddInt(2, LoadChatCnt, 0); }
  public static Offset<GS_CHAT_PERSONAL_GET_REQ> EndGS_CHAT_PERSONAL_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_PERSONAL_GET_REQ>(o);
  }
};


}
