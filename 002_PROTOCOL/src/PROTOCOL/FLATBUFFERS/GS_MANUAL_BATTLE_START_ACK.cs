/*
 * Holds the single Result int of the manual-battle start reply. It is written with Create, or with
 * Start, AddResult and End, and read back through GetRootAs.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// // Manual Battle
/// //
/// // 수동전투 시작 ACK
public sealed class GS_MANUAL_BATTLE_START_ACK : Table {
  public static GS_MANUAL_BATTLE_START_ACK GetRootAsGS_MANUAL_BATTLE_START_ACK(ByteBuffer _bb) { return GetRootAsGS_MANUAL_BATTLE_START_ACK(_bb, new GS_MANUAL_BATTLE_START_ACK()); }
  /// <summary>
  /// obj is repointed at the root table, which is located from the int at the buffer's Position,
  /// and then returned. Passing in a kept instance avoids allocating one per message.
  /// </summary>
  public static GS_MANUAL_BATTLE_START_ACK GetRootAsGS_MANUAL_BATTLE_START_ACK(ByteBuffer _bb, GS_MANUAL_BATTLE_START_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MANUAL_BATTLE_START_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// An absent slot reads as 0, and a writer passing 0 stores nothing, so the two cases look the
  /// same.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MANUAL_BATTLE_START_ACK> CreateGS_MANUAL_BATTLE_START_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_MANUAL_BATTLE_START_ACK.AddResult(builder, Result);
    return GS_MANUAL_BATTLE_START_ACK.EndGS_MANUAL_BATTLE_START_ACK(builder);
  }

  public static void StartGS_MANUAL_BATTLE_START_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_MANUAL_BATTLE_START_ACK> EndGS_MANUAL_BATTLE_START_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MANUAL_BATTLE_START_ACK>(o);
  }
  public static void FinishGS_MANUAL_BATTLE_START_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MANUAL_BATTLE_START_ACK> offset) { builder.Finish(offset.Value); }
};


}
