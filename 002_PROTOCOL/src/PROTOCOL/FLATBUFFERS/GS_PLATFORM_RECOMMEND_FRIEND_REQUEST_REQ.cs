/*
 * Reads and writes a FlatBuffers table whose one field, in slot 0, is a vector of
 * PLATFORM_FRIEND_ID tables. A writer ends each id table, gathers their offsets with
 * CreateFriendPlatformIDVector, builds this table and finishes the buffer. A reader opens it with
 * GetRootAs and walks the ids by index up to FriendPlatformIDLength.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ : Table {
  public GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ() { }
  public static GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ GetRootAsGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ(_bb, new GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ()); }
  public static GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ GetRootAsGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ(ByteBuffer _bb, GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public PLATFORM_FRIEND_ID GetFriendPlatformID(int j) { return GetFriendPlatformID(new PLATFORM_FRIEND_ID(), j); }
  /// <summary>
  /// Element j is the 4-byte offset at the vector start plus j*4. __indirect resolves it to the id
  /// table, which is bound into obj so one instance can be reused across a loop. Returns null if
  /// the vector is absent. j is not range-checked.
  /// </summary>
  public PLATFORM_FRIEND_ID GetFriendPlatformID(PLATFORM_FRIEND_ID obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int FriendPlatformIDLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ> CreateGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ(FlatBufferBuilder builder,
      VectorOffset FriendPlatformIDOffset = default(VectorOffset)) {
    // An unset FriendPlatformIDOffset has Value 0, so AddOffset omits the field. Readers then see
    // length 0 and null elements.
    builder.StartObject(1);
    GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ.AddFriendPlatformID(builder, FriendPlatformIDOffset);
    return GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ.EndGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ(builder);
  }

  public static void StartGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddFriendPlatformID(FlatBufferBuilder builder, VectorOffset FriendPlatformIDOffset) { builder.AddOffset(0, FriendPlatformIDOffset.Value, 0); }
  /// <summary>
  /// Pushes offsets from the last index down, since the builder writes backwards. For two ids the
  /// call order is data[1] then data[0], so index 0 reads data[0]. The id tables must be ended
  /// before StartVector.
  /// </summary>
  public static VectorOffset CreateFriendPlatformIDVector(FlatBufferBuilder builder, Offset<PLATFORM_FRIEND_ID>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartFriendPlatformIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ> EndGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ>(o);
  }
  public static void FinishGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_REQ> offset) { builder.Finish(offset.Value); }
};


}
