namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Encodes a reply table with four slots: an int Result, a vector of
/// MILITARY_SUPPORT_USER_REQUEST_MEMBER tables, a short TodayReceived and a long LastReqTime. The
/// member tables and their vector must be finished on the builder before this table is started,
/// because only their offsets are stored here. Readers resolve each list element from the shared
/// ByteBuffer when it is accessed.
/// </summary>
public sealed class GS_MILSPT_REQUEST_MEMBERS_LIST_ACK : Table {
  public static GS_MILSPT_REQUEST_MEMBERS_LIST_ACK GetRootAsGS_MILSPT_REQUEST_MEMBERS_LIST_ACK(ByteBuffer _bb) { return GetRootAsGS_MILSPT_REQUEST_MEMBERS_LIST_ACK(_bb, new GS_MILSPT_REQUEST_MEMBERS_LIST_ACK()); }
  public static GS_MILSPT_REQUEST_MEMBERS_LIST_ACK GetRootAsGS_MILSPT_REQUEST_MEMBERS_LIST_ACK(ByteBuffer _bb, GS_MILSPT_REQUEST_MEMBERS_LIST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MILSPT_REQUEST_MEMBERS_LIST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public MILITARY_SUPPORT_USER_REQUEST_MEMBER GetUserList(int j) { return GetUserList(new MILITARY_SUPPORT_USER_REQUEST_MEMBER(), j); }
  /// <summary>
  /// Element j is read from the 4-byte offset at the vector start plus j*4. The result is null when
  /// slot 1 is absent, and callers must keep j between 0 and UserListLength - 1.
  /// </summary>
  public MILITARY_SUPPORT_USER_REQUEST_MEMBER GetUserList(MILITARY_SUPPORT_USER_REQUEST_MEMBER obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int UserListLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public short TodayReceived { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long LastReqTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_MILSPT_REQUEST_MEMBERS_LIST_ACK> CreateGS_MILSPT_REQUEST_MEMBERS_LIST_ACK(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset UserListOffset = default(VectorOffset),
      short TodayReceived = 0,
      long LastReqTime = 0) {
    builder.StartObject(4);
    // Fields go in by size: the 8-byte long first, then the two 4-byte values, then the short,
    // which keeps alignment padding low. The slot number in each Add means this order does not
    // change how the fields are read.
    GS_MILSPT_REQUEST_MEMBERS_LIST_ACK.AddLastReqTime(builder, LastReqTime);
    GS_MILSPT_REQUEST_MEMBERS_LIST_ACK.AddUserList(builder, UserListOffset);
    GS_MILSPT_REQUEST_MEMBERS_LIST_ACK.AddResult(builder, Result);
    GS_MILSPT_REQUEST_MEMBERS_LIST_ACK.AddTodayReceived(builder, TodayReceived);
    return GS_MILSPT_REQUEST_MEMBERS_LIST_ACK.EndGS_MILSPT_REQUEST_MEMBERS_LIST_ACK(builder);
  }

  public static void StartGS_MILSPT_REQUEST_MEMBERS_LIST_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserList(FlatBufferBuilder builder, VectorOffset UserListOffset) { builder.AddOffset(1, UserListOffset.Value, 0); }
  /// <summary>
  /// Looping from the last element down means data[0] is written last and, because the buffer grows
  /// toward the front, comes first. An empty array yields a vector of length 0.
  /// </summary>
  public static VectorOffset CreateUserListVector(FlatBufferBuilder builder, Offset<MILITARY_SUPPORT_USER_REQUEST_MEMBER>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartUserListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddTodayReceived(FlatBufferBuilder builder, short TodayReceived) { builder.AddShort(2, TodayReceived, 0); }
  public static void AddLastReqTime(FlatBufferBuilder builder, long LastReqTime) { builder.AddLong(3, LastReqTime, 0); }
  public static Offset<GS_MILSPT_REQUEST_MEMBERS_LIST_ACK> EndGS_MILSPT_REQUEST_MEMBERS_LIST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MILSPT_REQUEST_MEMBERS_LIST_ACK>(o);
  }
  public static void FinishGS_MILSPT_REQUEST_MEMBERS_LIST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MILSPT_REQUEST_MEMBERS_LIST_ACK> offset) { builder.Finish(offset.Value); }
};

}
