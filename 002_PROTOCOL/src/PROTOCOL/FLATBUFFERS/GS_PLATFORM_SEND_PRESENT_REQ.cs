/*
 * Reads and writes a request table holding one byte vector, FriendPlatformID. Readers get single
 * bytes with GetFriendPlatformID and FriendPlatformIDLength, or the whole span with
 * GetFriendPlatformIDBytes. Writers must create the vector before StartObject, since the builder
 * rejects nesting, and then pass its offset to Create or AddFriendPlatformID.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_PLATFORM_SEND_PRESENT_REQ : Table
{
  public static GS_PLATFORM_SEND_PRESENT_REQ GetRootAsGS_PLATFORM_SEND_PRESENT_REQ(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_SEND_PRESENT_REQ(_bb, new GS_PLATFORM_SEND_PRESENT_REQ()); }
  public static GS_PLATFORM_SEND_PRESENT_REQ GetRootAsGS_PLATFORM_SEND_PRESENT_REQ(ByteBuffer _bb, GS_PLATFORM_SEND_PRESENT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_SEND_PRESENT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each element is one byte, hence j * 1. If the vector is absent, any j gives byte 0. A j past
  /// the length is not checked here.
  /// </summary>
  public byte GetFriendPlatformID(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int FriendPlatformIDLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns a segment over the vector's bytes in the underlying buffer, or null when the field is
  /// absent.
  /// </summary>
  public ArraySegment<byte>? GetFriendPlatformIDBytes() { return __vector_as_arraysegment(4); }

  public static Offset<GS_PLATFORM_SEND_PRESENT_REQ> CreateGS_PLATFORM_SEND_PRESENT_REQ(FlatBufferBuilder builder,
      VectorOffset FriendPlatformIDOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_PLATFORM_SEND_PRESENT_REQ.AddFriendPlatformID(builder, FriendPlatformIDOffset);
    return GS_PLATFORM_SEND_PRESENT_REQ.EndGS_PLATFORM_SEND_PRESENT_REQ(builder);
  }

  public static void StartGS_PLATFORM_SEND_PRESENT_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddFriendPlatformID(FlatBufferBuilder builder, VectorOffset FriendPlatformIDOffset) { builder.AddOffset(0, FriendPlatformIDOffset.Value, 0); }
  /// <summary>
  /// Bytes are added from last to first because the builder grows downward, so data[0] ends up
  /// first. For {1,2,3}, the stored vector reads 1, 2, 3.
  /// </summary>
  public static VectorOffset CreateFriendPlatformIDVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartFriendPlatformIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_PLATFORM_SEND_PRESENT_REQ> EndGS_PLATFORM_SEND_PRESENT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_SEND_PRESENT_REQ>(o);
  }
  public static void FinishGS_PLATFORM_SEND_PRESENT_REQBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_SEND_PRESENT_REQ> offset) { builder.Finish(offset.Value); }
};


}
