/*
 * Reads and writes the reply to a completed manual battle as a FlatBuffers table with three scalar
 * slots. Readers wrap a received buffer with GetRootAs and read each field directly from its
 * bytes. Writers call Create, or call Start, the Add methods and End in turn, and then pass the
 * resulting offset to Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// // Manual Battle
/// //
/// // 수동전투 완료 ACK
public sealed class GS_MANUAL_BATTLE_COMPLETE_ACK : Table {
  public static GS_MANUAL_BATTLE_COMPLETE_ACK GetRootAsGS_MANUAL_BATTLE_COMPLETE_ACK(ByteBuffer _bb) { return GetRootAsGS_MANUAL_BATTLE_COMPLETE_ACK(_bb, new GS_MANUAL_BATTLE_COMPLETE_ACK()); }
  /// <summary>
  /// The int at the buffer's Position is the root table's distance from that Position, so their sum
  /// is the table's position. obj is repointed to that position and returned, which lets one
  /// instance be reused across messages.
  /// </summary>
  public static GS_MANUAL_BATTLE_COMPLETE_ACK GetRootAsGS_MANUAL_BATTLE_COMPLETE_ACK(ByteBuffer _bb, GS_MANUAL_BATTLE_COMPLETE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MANUAL_BATTLE_COMPLETE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// If the slot is missing, __offset returns 0 and the getter falls back to false. If the slot is
  /// present, a non-zero byte reads as true.
  /// </summary>
  public bool IsWin { get { int o = __offset(6); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int DefeatType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MANUAL_BATTLE_COMPLETE_ACK> CreateGS_MANUAL_BATTLE_COMPLETE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      bool IsWin = false,
      int DefeatType = 0) {
    builder.StartObject(3);
    // Both ints go in before the one-byte bool so that padding stays low. Readers find each field
    // by its slot number, not by the order in which it was added.
    GS_MANUAL_BATTLE_COMPLETE_ACK.AddDefeatType(builder, DefeatType);
    GS_MANUAL_BATTLE_COMPLETE_ACK.AddResult(builder, Result);
    GS_MANUAL_BATTLE_COMPLETE_ACK.AddIsWin(builder, IsWin);
    return GS_MANUAL_BATTLE_COMPLETE_ACK.EndGS_MANUAL_BATTLE_COMPLETE_ACK(builder);
  }

  public static void StartGS_MANUAL_BATTLE_COMPLETE_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddIsWin(FlatBufferBuilder builder, bool IsWin) { builder.AddBool(1, IsWin, false); }
  public static void AddDefeatType(FlatBufferBuilder builder, int DefeatType) { builder.AddInt(2, DefeatType, 0); }
  public static Offset<GS_MANUAL_BATTLE_COMPLETE_ACK> EndGS_MANUAL_BATTLE_COMPLETE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MANUAL_BATTLE_COMPLETE_ACK>(o);
  }
  public static void FinishGS_MANUAL_BATTLE_COMPLETE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MANUAL_BATTLE_COMPLETE_ACK> offset) { builder.Finish(offset.Value); }
};


}
