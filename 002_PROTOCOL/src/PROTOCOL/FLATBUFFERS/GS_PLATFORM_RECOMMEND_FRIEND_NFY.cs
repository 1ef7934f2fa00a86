/*
 * Reads and writes a FlatBuffers table with an int Result in slot 0 and a vector of
 * PLATFORM_RECOMMEND_FRIEND tables in slot 1. The friend tables and their vector are built first,
 * then the table, and then the buffer is finished. A reader gets the table through GetRootAs,
 * checks Result and indexes PlatformFriends up to PlatformFriendsLength.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PLATFORM_RECOMMEND_FRIEND_NFY : Table {
  public GS_PLATFORM_RECOMMEND_FRIEND_NFY() { }
  public static GS_PLATFORM_RECOMMEND_FRIEND_NFY GetRootAsGS_PLATFORM_RECOMMEND_FRIEND_NFY(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_RECOMMEND_FRIEND_NFY(_bb, new GS_PLATFORM_RECOMMEND_FRIEND_NFY()); }
  public static GS_PLATFORM_RECOMMEND_FRIEND_NFY GetRootAsGS_PLATFORM_RECOMMEND_FRIEND_NFY(ByteBuffer _bb, GS_PLATFORM_RECOMMEND_FRIEND_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_RECOMMEND_FRIEND_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A missing slot 4 yields 0, and AddResult does not write a Result of 0, so the two cases cannot
  /// be told apart.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public PLATFORM_RECOMMEND_FRIEND GetPlatformFriends(int j) { return GetPlatformFriends(new PLATFORM_RECOMMEND_FRIEND(), j); }
  /// <summary>
  /// Slot 6 holds the vector. Element j is a 4-byte offset at the vector start plus j*4, which
  /// __indirect follows to its table. Returns null when the vector is absent. Callers keep j below
  /// PlatformFriendsLength.
  /// </summary>
  public PLATFORM_RECOMMEND_FRIEND GetPlatformFriends(PLATFORM_RECOMMEND_FRIEND obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PlatformFriendsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_PLATFORM_RECOMMEND_FRIEND_NFY> CreateGS_PLATFORM_RECOMMEND_FRIEND_NFY(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset PlatformFriendsOffset = default(VectorOffset)) {
    // The vector offset must come from CreatePlatformFriendsVector, or from a
    // StartPlatformFriendsVector loop finished before this call. The Add order here does not
    // change field slots.
    builder.StartObject(2);
    GS_PLATFORM_RECOMMEND_FRIEND_NFY.AddPlatformFriends(builder, PlatformFriendsOffset);
    GS_PLATFORM_RECOMMEND_FRIEND_NFY.AddResult(builder, Result);
    return GS_PLATFORM_RECOMMEND_FRIEND_NFY.EndGS_PLATFORM_RECOMMEND_FRIEND_NFY(builder);
  }

  public static void StartGS_PLATFORM_RECOMMEND_FRIEND_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddPlatformFriends(FlatBufferBuilder builder, VectorOffset PlatformFriendsOffset) { builder.AddOffset(1, PlatformFriendsOffset.Value, 0); }
  public static VectorOffset CreatePlatformFriendsVector(FlatBufferBuilder builder, Offset<PLATFORM_RECOMMEND_FRIEND>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For a manual loop: add numElems offsets in reverse order, then call the builder's EndVector to
  /// get the VectorOffset for AddPlatformFriends.
  /// </summary>
  public static void StartPlatformFriendsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_PLATFORM_RECOMMEND_FRIEND_NFY> EndGS_PLATFORM_RECOMMEND_FRIEND_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_RECOMMEND_FRIEND_NFY>(o);
  }
  public static void FinishGS_PLATFORM_RECOMMEND_FRIEND_NFYBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_RECOMMEND_FRIEND_NFY> offset) { builder.Finish(offset.Value); }
};


}
