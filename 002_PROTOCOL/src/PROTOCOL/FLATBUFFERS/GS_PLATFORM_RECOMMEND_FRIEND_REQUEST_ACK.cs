/*
 * Reads and writes a FlatBuffers table holding a single int Result in slot 0. Writers call
 * CreateGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK, or Start, AddResult and End in that order, then
 * finish the buffer. Readers open it with GetRootAs and read Result.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK : Table {
  public GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK() { }
  public static GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK GetRootAsGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK(_bb, new GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK()); }
  /// <summary>
  /// Reads the root offset stored at the buffer's Position and adds Position to find the table. It
  /// therefore needs bytes produced by the Finish method below, with Position at their start.
  /// </summary>
  public static GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK GetRootAsGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK(ByteBuffer _bb, GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK> CreateGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK.AddResult(builder, Result);
    return GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK.EndGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK(builder);
  }

  public static void StartGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Slot 0 has default 0, so passing 0 writes nothing and the reader still gets 0.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK> EndGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK>(o);
  }
  public static void FinishGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK> offset) { builder.Finish(offset.Value); }
};


}
