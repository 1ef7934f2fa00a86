/*
 * Reads and writes a reply table whose only field is an integer Result. It is read with GetRootAs
 * and the Result property, and built with Create, or Start, AddResult and End, followed by Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_PLATFORM_SEND_PRESENT_ACK : Table
{
  public static GS_PLATFORM_SEND_PRESENT_ACK GetRootAsGS_PLATFORM_SEND_PRESENT_ACK(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_SEND_PRESENT_ACK(_bb, new GS_PLATFORM_SEND_PRESENT_ACK()); }
  public static GS_PLATFORM_SEND_PRESENT_ACK GetRootAsGS_PLATFORM_SEND_PRESENT_ACK(ByteBuffer _bb, GS_PLATFORM_SEND_PRESENT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_SEND_PRESENT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when the field is absent from the vtable, which is also what happens when the writer
  /// leaves out a Result of 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_PLATFORM_SEND_PRESENT_ACK> CreateGS_PLATFORM_SEND_PRESENT_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_PLATFORM_SEND_PRESENT_ACK.AddResult(builder, Result);
    return GS_PLATFORM_SEND_PRESENT_ACK.EndGS_PLATFORM_SEND_PRESENT_ACK(builder);
  }

  public static void StartGS_PLATFORM_SEND_PRESENT_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_PLATFORM_SEND_PRESENT_ACK> EndGS_PLATFORM_SEND_PRESENT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_SEND_PRESENT_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset at the front of the buffer, and GetRootAs later reads that
  /// offset from Position.
  /// </summary>
  public static void FinishGS_PLATFORM_SEND_PRESENT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_SEND_PRESENT_ACK> offset) { builder.Finish(offset.Value); }
};


}
