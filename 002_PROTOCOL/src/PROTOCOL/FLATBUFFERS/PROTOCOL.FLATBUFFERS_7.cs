/*
 * Stores three ints, Loop, Turn and Maxturn, as a FlatBuffers table. Unlike the message tables in
 * the other files, it has no Finish helper. A writer either embeds the returned offset in another
 * table or calls builder.Finish directly.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class LOG_BATTLE_STATISTICS : Table {
  public static LOG_BATTLE_STATISTICS GetRootAsLOG_BATTLE_STATISTICS(ByteBuffer _bb) { return GetRootAsLOG_BATTLE_STATISTICS(_bb, new LOG_BATTLE_STATISTICS()); }
  public static LOG_BATTLE_STATISTICS GetRootAsLOG_BATTLE_STATISTICS(ByteBuffer _bb, LOG_BATTLE_STATISTICS obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOG_BATTLE_STATISTICS __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Loop { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Turn { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 8 is field index 2, set by AddMaxturn. When maxturn is 0, the builder leaves it out and
  /// this returns 0.
  /// </summary>
  public int Maxturn { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<LOG_BATTLE_STATISTICS> CreateLOG_BATTLE_STATISTICS(FlatBufferBuilder builder,
      int loop = 0,
      int turn = 0,
      int maxturn = 0) {
    // All three values are ints, so adding them in reverse index order is harmless. Each goes to
    // its slot by index, as long as every Add call falls between StartObject and EndObject.
    builder.StartObject(3);
    LOG_BATTLE_STATISTICS.AddMaxturn(builder, maxturn);
    LOG_BATTLE_STATISTICS.AddTurn(builder, turn);
    LOG_BATTLE_STATISTICS.AddLoop(builder, loop);
    return LOG_BATTLE_STATISTICS.EndLOG_BATTLE_STATISTICS(builder);
  }

  public static void StartLOG_BATTLE_STATISTICS(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddLoop(FlatBufferBuilder builder, int loop) { builder.AddInt(0, loop, 0); }
  public static void AddTurn(FlatBufferBuilder builder, int turn) { builder.AddInt(1, turn, 0); }
  public static void AddMaxturn(FlatBufferBuilder builder, int maxturn) { builder.AddInt(2, maxturn, 0); }
  public static Offset<LOG_BATTLE_STATISTICS> EndLOG_BATTLE_STATISTICS(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOG_BATTLE_STATISTICS>(o);
  }
};


}
