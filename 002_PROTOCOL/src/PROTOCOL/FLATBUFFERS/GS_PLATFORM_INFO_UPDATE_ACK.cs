/*
 * Reads and writes a FlatBuffers table holding only an int Result in slot 0. Writers call
 * CreateGS_PLATFORM_INFO_UPDATE_ACK, or Start, AddResult and End, and then Finish. Readers open
 * the finished bytes with GetRootAs and read Result.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PLATFORM_INFO_UPDATE_ACK : Table {
  public GS_PLATFORM_INFO_UPDATE_ACK() { }
  public static GS_PLATFORM_INFO_UPDATE_ACK GetRootAsGS_PLATFORM_INFO_UPDATE_ACK(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_INFO_UPDATE_ACK(_bb, new GS_PLATFORM_INFO_UPDATE_ACK()); }
  public static GS_PLATFORM_INFO_UPDATE_ACK GetRootAsGS_PLATFORM_INFO_UPDATE_ACK(ByteBuffer _bb, GS_PLATFORM_INFO_UPDATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_INFO_UPDATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when slot 4 is missing. AddResult leaves the slot out when given 0, so a sent 0 and
  /// an absent field read the same.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_PLATFORM_INFO_UPDATE_ACK> CreateGS_PLATFORM_INFO_UPDATE_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_PLATFORM_INFO_UPDATE_ACK.AddResult(builder, Result);
    return GS_PLATFORM_INFO_UPDATE_ACK.EndGS_PLATFORM_INFO_UPDATE_ACK(builder);
  }

  public static void StartGS_PLATFORM_INFO_UPDATE_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_PLATFORM_INFO_UPDATE_ACK> EndGS_PLATFORM_INFO_UPDATE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_INFO_UPDATE_ACK>(o);
  }
  /// <summary>
  /// Stores the root offset at the front of the buffer. GetRootAs depends on it, so call this once
  /// after the table is ended.
  /// </summary>
  public static void FinishGS_PLATFORM_INFO_UPDATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_INFO_UPDATE_ACK> offset) { builder.Finish(offset.Value); }
};


}
