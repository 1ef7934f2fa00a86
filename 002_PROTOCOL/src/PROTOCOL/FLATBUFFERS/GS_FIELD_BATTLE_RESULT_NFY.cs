/*
 * Reads and writes a one-field table holding the sbyte IsWin. It is read through GetRootAs and
 * built by CreateGS_FIELD_BATTLE_RESULT_NFY or by Start, AddIsWin and End, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_BATTLE_RESULT_NFY : Table {
  public static GS_FIELD_BATTLE_RESULT_NFY GetRootAsGS_FIELD_BATTLE_RESULT_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_BATTLE_RESULT_NFY(_bb, new GS_FIELD_BATTLE_RESULT_NFY()); }
  public static GS_FIELD_BATTLE_RESULT_NFY GetRootAsGS_FIELD_BATTLE_RESULT_NFY(ByteBuffer _bb, GS_FIELD_BATTLE_RESULT_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_BATTLE_RESULT_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// AddIsWin passes 0 as the default, so an IsWin of 0 is left out of the buffer and reads back as
  /// 0 through the absent-field branch.
  /// </summary>
  public sbyte IsWin { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_FIELD_BATTLE_RESULT_NFY> CreateGS_FIELD_BATTLE_RESULT_NFY(FlatBufferBuilder builder,
      sbyte IsWin = 0) {
    builder.StartObject(1);
    GS_FIELD_BATTLE_RESULT_NFY.AddIsWin(builder, IsWin);
    return GS_FIELD_BATTLE_RESULT_NFY.EndGS_FIELD_BATTLE_RESULT_NFY(builder);
  }

  public static void StartGS_FIELD_BATTLE_RESULT_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddIsWin(FlatBufferBuilder builder, sbyte IsWin) { builder.AddSbyte(0, IsWin, 0); }
  public static Offset<GS_FIELD_BATTLE_RESULT_NFY> EndGS_FIELD_BATTLE_RESULT_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_BATTLE_RESULT_NFY>(o);
  }
  /// <summary>
  /// Records the root offset that GetRootAs reads first.
  /// </summary>
  public static void FinishGS_FIELD_BATTLE_RESULT_NFYBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_BATTLE_RESULT_NFY> offset) { builder.Finish(offset.Value); }
};


}
