/*
 * Reads and writes a three-field FlatBuffers table: an int Result in slot 0, a vector of
 * PLATFORM_REWARD tables in slot 1 and a vector of PLATFORM_FRIEND tables in slot 2. A writer
 * first ends the element tables and turns them into vectors with the Create...Vector helpers. It
 * then builds this table and finishes the buffer. A reader calls GetRootAs on the finished bytes
 * and walks each vector by index up to its Length property. Absent fields read as 0, null or
 * length 0.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PLATFORM_FRIEND_LIST_ACK : Table {
  public GS_PLATFORM_FRIEND_LIST_ACK() { }
  public static GS_PLATFORM_FRIEND_LIST_ACK GetRootAsGS_PLATFORM_FRIEND_LIST_ACK(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_FRIEND_LIST_ACK(_bb, new GS_PLATFORM_FRIEND_LIST_ACK()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold the root table's offset relative to that
  /// position, so the table starts at Position plus that value. This works only on bytes produced
  /// with FinishGS_PLATFORM_FRIEND_LIST_ACKBuffer.
  /// </summary>
  public static GS_PLATFORM_FRIEND_LIST_ACK GetRootAsGS_PLATFORM_FRIEND_LIST_ACK(ByteBuffer _bb, GS_PLATFORM_FRIEND_LIST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_FRIEND_LIST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slot 4 is field 0, and __offset returns 0 when the field was not written. AddInt leaves
  /// the field out when the writer passes the default 0, so the reader gets 0 in both cases.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public PLATFORM_REWARD GetReward(int j) { return GetReward(new PLATFORM_REWARD(), j); }
  /// <summary>
  /// Each vector element is a 4-byte relative offset. Element j sits at the vector start plus j*4,
  /// and __indirect follows it to the table. Passing an existing obj reuses it instead of
  /// allocating. Callers keep j below RewardLength, since the index is not checked here. Returns
  /// null when the vector is absent.
  /// </summary>
  public PLATFORM_REWARD GetReward(PLATFORM_REWARD obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RewardLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public PLATFORM_FRIEND GetFriendInfo(int j) { return GetFriendInfo(new PLATFORM_FRIEND(), j); }
  public PLATFORM_FRIEND GetFriendInfo(PLATFORM_FRIEND obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int FriendInfoLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_PLATFORM_FRIEND_LIST_ACK> CreateGS_PLATFORM_FRIEND_LIST_ACK(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset RewardOffset = default(VectorOffset),
      VectorOffset FriendInfoOffset = default(VectorOffset)) {
    // The slot number passed to each Add call decides which field a value fills, so the call order
    // here changes only the byte layout. Both vector offsets must exist already, because nothing
    // else can be started between StartObject and EndObject.
    builder.StartObject(3);
    GS_PLATFORM_FRIEND_LIST_ACK.AddFriendInfo(builder, FriendInfoOffset);
    GS_PLATFORM_FRIEND_LIST_ACK.AddReward(builder, RewardOffset);
    GS_PLATFORM_FRIEND_LIST_ACK.AddResult(builder, Result);
    return GS_PLATFORM_FRIEND_LIST_ACK.EndGS_PLATFORM_FRIEND_LIST_ACK(builder);
  }

  public static void StartGS_PLATFORM_FRIEND_LIST_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// A default VectorOffset has Value 0, which equals the default, so the field is left out.
  /// Readers then get null elements and length 0.
  /// </summary>
  public static void AddReward(FlatBufferBuilder builder, VectorOffset RewardOffset) { builder.AddOffset(1, RewardOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so elements are pushed from last to first. For data [a, b,
  /// c] it adds c, b, a, and a reader's index 0 yields a. Each element table must be ended before
  /// StartVector.
  /// </summary>
  public static VectorOffset CreateRewardVector(FlatBufferBuilder builder, Offset<PLATFORM_REWARD>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Used for a manual loop: the caller adds numElems offsets in reverse order, then calls
  /// EndVector.
  /// </summary>
  public static void StartRewardVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddFriendInfo(FlatBufferBuilder builder, VectorOffset FriendInfoOffset) { builder.AddOffset(2, FriendInfoOffset.Value, 0); }
  public static VectorOffset CreateFriendInfoVector(FlatBufferBuilder builder, Offset<PLATFORM_FRIEND>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartFriendInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_PLATFORM_FRIEND_LIST_ACK> EndGS_PLATFORM_FRIEND_LIST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_FRIEND_LIST_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs reads back. Call it once, after the table is ended.
  /// </summary>
  public static void FinishGS_PLATFORM_FRIEND_LIST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_FRIEND_LIST_ACK> offset) { builder.Finish(offset.Value); }
};


}
