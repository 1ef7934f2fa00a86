// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GAMBLE_INIT_ACK : Table {
  public static GS_GAMBLE_INIT_ACK GetRootAsGS_GAMBLE_INIT_ACK(ByteBuffer _bb) { return GetRootAsGS_GAMBLE_INIT_ACK(_bb, new GS_GAMBLE_INIT_ACK()); }
  public static GS_GAMBLE_INIT_ACK GetRootAsGS_GAMBLE_INIT_ACK(ByteBuffer _bb, GS_GAMBLE_INIT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GAMBLE_INIT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 (vtable offset 4) holds a short and slot 1 (offset 6) holds an int. Slot numbers are
  /// fixed by the Add methods, not by the order Create adds them in.
  /// </summary>
  public short DiceFreeCount { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GAMBLE_INIT_ACK> CreateGS_GAMBLE_INIT_ACK(FlatBufferBuilder builder,
      short DiceFreeCount = 0,
      int Result = 0) {
    // Result (4 bytes) is added before DiceFreeCount (2 bytes) so the larger value is aligned
    // first and padding stays small.
    builder.StartObject(2);
    GS_GAMBLE_INIT_ACK.AddResult(builder, Result);
    GS_GAMBLE_INIT_ACK.AddDiceFreeCount(builder, DiceFreeCount);
    return GS_GAMBLE_INIT_ACK.EndGS_GAMBLE_INIT_ACK(builder);
  }

  public static void StartGS_GAMBLE_INIT_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// A value of 0 equals the default and is skipped, so a reader sees 0 whether or not it was sent.
  /// </summary>
  public static void AddDiceFreeCount(FlatBufferBuilder builder, short DiceFreeCount) { builder.AddShort(0, DiceFreeCount, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  public static Offset<GS_GAMBLE_INIT_ACK> EndGS_GAMBLE_INIT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GAMBLE_INIT_ACK>(o);
  }
  /// <summary>
  /// Records the root offset. A receiver calling GetRootAsGS_GAMBLE_INIT_ACK depends on this being
  /// the final builder step.
  /// </summary>
  public static void FinishGS_GAMBLE_INIT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GAMBLE_INIT_ACK> offset) { builder.Finish(offset.Value); }
};


}
