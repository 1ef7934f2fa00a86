/*
 * Reads and writes a FlatBuffers table whose only field is an int result code in slot 0. Build it
 * with Create, or with Start, AddResult and End, then Finish; read it with GetRoot followed by
 * Result.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_SHOP_MORE_LOG_SET_ACK : Table {
  public GS_SHOP_MORE_LOG_SET_ACK() {
  }
  public static GS_SHOP_MORE_LOG_SET_ACK GetRootAsGS_SHOP_MORE_LOG_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_SHOP_MORE_LOG_SET_ACK(_bb, new GS_SHOP_MORE_LOG_SET_ACK()); }
  public static GS_SHOP_MORE_LOG_SET_ACK GetRootAsGS_SHOP_MORE_LOG_SET_ACK(ByteBuffer _bb, GS_SHOP_MORE_LOG_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHOP_MORE_LOG_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A result of 0 is never stored, because AddInt omits values equal to its default 0. Reading an
  /// absent field also yields 0, so a zero result and a missing one cannot be told apart.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_SHOP_MORE_LOG_SET_ACK> CreateGS_SHOP_MORE_LOG_SET_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_SHOP_MORE_LOG_SET_ACK.AddResult(builder, Result);
    return GS_SHOP_MORE_LOG_SET_ACK.EndGS_SHOP_MORE_LOG_SET_ACK(builder);
  }

  public static void StartGS_SHOP_MORE_LOG_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_SHOP_MORE_LOG_SET_ACK> EndGS_SHOP_MORE_LOG_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHOP_MORE_LOG_SET_ACK>(o);
  }
  public static void FinishGS_SHOP_MORE_LOG_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHOP_MORE_LOG_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
