/*
 * Encodes and decodes a FlatBuffers table holding one int, ErrorCode, in slot 0.
 * CreateGS_ERROR_NFY or the Start, Add and End calls build it, FinishGS_ERROR_NFYBuffer makes it
 * the root, and GetRootAs followed by ErrorCode reads it back.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_ERROR_NFY : Table {
  public static GS_ERROR_NFY GetRootAsGS_ERROR_NFY(ByteBuffer _bb) { return GetRootAsGS_ERROR_NFY(_bb, new GS_ERROR_NFY()); }
  public static GS_ERROR_NFY GetRootAsGS_ERROR_NFY(ByteBuffer _bb, GS_ERROR_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ERROR_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// An ErrorCode of 0 is not written by default, so the getter's 0 fallback and a real 0 cannot be
  /// told apart.
  /// </summary>
  public int ErrorCode { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_ERROR_NFY> CreateGS_ERROR_NFY(FlatBufferBuilder builder,
      int ErrorCode = 0) {
    builder.StartObject(1);
    GS_ERROR_NFY.AddErrorCode(builder, ErrorCode);
    return GS_ERROR_NFY.EndGS_ERROR_NFY(builder);
  }

  public static void StartGS_ERROR_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddErrorCode(FlatBufferBuilder builder, int ErrorCode) { builder.AddInt(0, ErrorCode, 0); }
  public static Offset<GS_ERROR_NFY> EndGS_ERROR_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ERROR_NFY>(o);
  }
  public static void FinishGS_ERROR_NFYBuffer(FlatBufferBuilder builder, Offset<GS_ERROR_NFY> offset) { builder.Finish(offset.Value); }
};


}
