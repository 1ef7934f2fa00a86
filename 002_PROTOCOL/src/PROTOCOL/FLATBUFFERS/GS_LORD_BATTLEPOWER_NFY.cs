// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a one-field notification whose only content is a nested BATTLEPOWER_DATA table. Senders
/// build that table first, pass its offset to Create, and finish the buffer with
/// FinishGS_LORD_BATTLEPOWER_NFYBuffer so GetRootAs can find the root on the receiving side.
/// </summary>
public sealed class GS_LORD_BATTLEPOWER_NFY : Table {
  public static GS_LORD_BATTLEPOWER_NFY GetRootAsGS_LORD_BATTLEPOWER_NFY(ByteBuffer _bb) { return GetRootAsGS_LORD_BATTLEPOWER_NFY(_bb, new GS_LORD_BATTLEPOWER_NFY()); }
  public static GS_LORD_BATTLEPOWER_NFY GetRootAsGS_LORD_BATTLEPOWER_NFY(ByteBuffer _bb, GS_LORD_BATTLEPOWER_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_BATTLEPOWER_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public BATTLEPOWER_DATA BattlePower { get { return GetBattlePower(new BATTLEPOWER_DATA()); } }
  /// <summary>
  /// Follows the stored offset to the nested table and points obj at it, returning null when no
  /// BattlePower was written. Passing an existing obj saves one allocation per read.
  /// </summary>
  public BATTLEPOWER_DATA GetBattlePower(BATTLEPOWER_DATA obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_LORD_BATTLEPOWER_NFY> CreateGS_LORD_BATTLEPOWER_NFY(FlatBufferBuilder builder,
      Offset<BATTLEPOWER_DATA> BattlePowerOffset = default(Offset<BATTLEPOWER_DATA>)) {
    builder.StartObject(1);
    GS_LORD_BATTLEPOWER_NFY.AddBattlePower(builder, BattlePowerOffset);
    return GS_LORD_BATTLEPOWER_NFY.EndGS_LORD_BATTLEPOWER_NFY(builder);
  }

  public static void StartGS_LORD_BATTLEPOWER_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBattlePower(FlatBufferBuilder builder, Offset<BATTLEPOWER_DATA> BattlePowerOffset) { builder.AddOffset(0, BattlePowerOffset.Value, 0); }
  public static Offset<GS_LORD_BATTLEPOWER_NFY> EndGS_LORD_BATTLEPOWER_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_BATTLEPOWER_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset at the front of the finished bytes, which is the value GetRootAs later
  /// reads to locate this table.
  /// </summary>
  public static void FinishGS_LORD_BATTLEPOWER_NFYBuffer(FlatBufferBuilder builder, Offset<GS_LORD_BATTLEPOWER_NFY> offset) { builder.Finish(offset.Value); }
};


}
