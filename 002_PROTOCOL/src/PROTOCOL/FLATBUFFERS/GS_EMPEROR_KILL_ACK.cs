// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// MonsterKind sits in slot 0, read at __offset(4), and Result in slot 1, read at __offset(6).
/// </summary>
public sealed class GS_EMPEROR_KILL_ACK : Table {
  public static GS_EMPEROR_KILL_ACK GetRootAsGS_EMPEROR_KILL_ACK(ByteBuffer _bb) { return GetRootAsGS_EMPEROR_KILL_ACK(_bb, new GS_EMPEROR_KILL_ACK()); }
  public static GS_EMPEROR_KILL_ACK GetRootAsGS_EMPEROR_KILL_ACK(ByteBuffer _bb, GS_EMPEROR_KILL_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EMPEROR_KILL_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MonsterKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A Result of 0 is never stored, so 0 comes back both when 0 was sent and when the field is
  /// absent.
  /// </summary>
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EMPEROR_KILL_ACK> CreateGS_EMPEROR_KILL_ACK(FlatBufferBuilder builder,
      int MonsterKind = 0,
      int Result = 0) {
    builder.StartObject(2);
    // Result goes in before MonsterKind. Both are 4 bytes, so this order changes neither the
    // padding nor the slots.
    GS_EMPEROR_KILL_ACK.AddResult(builder, Result);
    GS_EMPEROR_KILL_ACK.AddMonsterKind(builder, MonsterKind);
    return GS_EMPEROR_KILL_ACK.EndGS_EMPEROR_KILL_ACK(builder);
  }

  public static void StartGS_EMPEROR_KILL_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddMonsterKind(FlatBufferBuilder builder, int MonsterKind) { builder.AddInt(0, MonsterKind, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  public static Offset<GS_EMPEROR_KILL_ACK> EndGS_EMPEROR_KILL_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EMPEROR_KILL_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset so that the bytes can be read back with
  /// GetRootAsGS_EMPEROR_KILL_ACK. Call it once per builder, after EndGS_EMPEROR_KILL_ACK.
  /// </summary>
  public static void FinishGS_EMPEROR_KILL_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EMPEROR_KILL_ACK> offset) { builder.Finish(offset.Value); }
};


}
