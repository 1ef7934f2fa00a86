/*
 * Reads and writes a two-field FlatBuffers table: a byte vector PlatformID in slot 0 and a vector
 * of PLATFORM_FRIEND_ID tables in slot 1. Writers first build the bytes and the id tables into
 * vectors. They then call CreateGS_PLATFORM_FRIEND_LIST_REQ, or the Start/Add/End sequence, and
 * finish the buffer. Readers open it with GetRootAs and index each vector up to its Length
 * property.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PLATFORM_FRIEND_LIST_REQ : Table {
  public GS_PLATFORM_FRIEND_LIST_REQ() { }
  public static GS_PLATFORM_FRIEND_LIST_REQ GetRootAsGS_PLATFORM_FRIEND_LIST_REQ(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_FRIEND_LIST_REQ(_bb, new GS_PLATFORM_FRIEND_LIST_REQ()); }
  public static GS_PLATFORM_FRIEND_LIST_REQ GetRootAsGS_PLATFORM_FRIEND_LIST_REQ(ByteBuffer _bb, GS_PLATFORM_FRIEND_LIST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_FRIEND_LIST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Bytes are stored inline, one per element, so element j is read at the vector start plus j with
  /// no indirection. When the field is absent, any j reads as 0.
  /// </summary>
  public byte GetPlatformID(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int PlatformIDLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Gives the whole PlatformID vector as a segment of the underlying buffer, or null when the
  /// field is absent. Callers can take all bytes at once instead of looping over GetPlatformID.
  /// </summary>
  public ArraySegment<byte>? GetPlatformIDBytes() { return __vector_as_arraysegment(4); }
  public PLATFORM_FRIEND_ID GetFriendPlatformID(int j) { return GetFriendPlatformID(new PLATFORM_FRIEND_ID(), j); }
  /// <summary>
  /// Slot 6 holds a vector of 4-byte offsets. Element j is at the vector start plus j*4, and
  /// __indirect resolves it to the id table. Callers keep j below FriendPlatformIDLength.
  /// </summary>
  public PLATFORM_FRIEND_ID GetFriendPlatformID(PLATFORM_FRIEND_ID obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int FriendPlatformIDLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_PLATFORM_FRIEND_LIST_REQ> CreateGS_PLATFORM_FRIEND_LIST_REQ(FlatBufferBuilder builder,
      VectorOffset PlatformIDOffset = default(VectorOffset),
      VectorOffset FriendPlatformIDOffset = default(VectorOffset)) {
    // Both vectors must be built before StartObject. The slot indices in the Add calls fix each
    // field, so adding slot 1 before slot 0 only affects layout.
    builder.StartObject(2);
    GS_PLATFORM_FRIEND_LIST_REQ.AddFriendPlatformID(builder, FriendPlatformIDOffset);
    GS_PLATFORM_FRIEND_LIST_REQ.AddPlatformID(builder, PlatformIDOffset);
    return GS_PLATFORM_FRIEND_LIST_REQ.EndGS_PLATFORM_FRIEND_LIST_REQ(builder);
  }

  public static void StartGS_PLATFORM_FRIEND_LIST_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddPlatformID(FlatBufferBuilder builder, VectorOffset PlatformIDOffset) { builder.AddOffset(0, PlatformIDOffset.Value, 0); }
  /// <summary>
  /// Element size and alignment are both 1 byte. Bytes are added from the last index down because
  /// the builder grows backwards. For data {1, 2, 3} it adds 3, 2, 1, and GetPlatformID(0) returns
  /// 1.
  /// </summary>
  public static VectorOffset CreatePlatformIDVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartPlatformIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddFriendPlatformID(FlatBufferBuilder builder, VectorOffset FriendPlatformIDOffset) { builder.AddOffset(1, FriendPlatformIDOffset.Value, 0); }
  /// <summary>
  /// Follows the same reverse-order rule as the byte vector, but each element is a 4-byte offset to
  /// a PLATFORM_FRIEND_ID table that has already been ended.
  /// </summary>
  public static VectorOffset CreateFriendPlatformIDVector(FlatBufferBuilder builder, Offset<PLATFORM_FRIEND_ID>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartFriendPlatformIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_PLATFORM_FRIEND_LIST_REQ> EndGS_PLATFORM_FRIEND_LIST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_FRIEND_LIST_REQ>(o);
  }
  public static void FinishGS_PLATFORM_FRIEND_LIST_REQBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_FRIEND_LIST_REQ> offset) { builder.Finish(offset.Value); }
};


}
