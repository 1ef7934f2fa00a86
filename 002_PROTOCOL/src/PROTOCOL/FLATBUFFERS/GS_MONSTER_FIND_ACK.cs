// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Six scalar fields, two 16-bit and four 32-bit, all defaulting to 0; a Result of 0 and a missing
/// Result cannot be told apart by readers.
/// </summary>
public sealed class GS_MONSTER_FIND_ACK : Table {
  public static GS_MONSTER_FIND_ACK GetRootAsGS_MONSTER_FIND_ACK(ByteBuffer _bb) { return GetRootAsGS_MONSTER_FIND_ACK(_bb, new GS_MONSTER_FIND_ACK()); }
  public static GS_MONSTER_FIND_ACK GetRootAsGS_MONSTER_FIND_ACK(ByteBuffer _bb, GS_MONSTER_FIND_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MONSTER_FIND_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// CellX and CellY are 2-byte shorts at slots 0 and 1 (vtable offsets 4 and 6); each int field
  /// after them takes the next even vtable offset, up to 14 for slot 5.
  /// </summary>
  public short CellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int FindCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FindStartTime { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GoldCur { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MONSTER_FIND_ACK> CreateGS_MONSTER_FIND_ACK(FlatBufferBuilder builder,
      short CellX = 0,
      short CellY = 0,
      int FindCount = 0,
      int FindStartTime = 0,
      int GoldCur = 0,
      int Result = 0) {
    // StartObject(6) reserves vtable room for six slots, so every Add call must use a slot below
    // 6.
    builder.StartObject(6);
    // Ints are added before shorts so larger fields are laid down first and alignment padding
    // stays small; each Add stores its value only when it differs from 0.
    GS_MONSTER_FIND_ACK.AddResult(builder, Result);
    GS_MONSTER_FIND_ACK.AddGoldCur(builder, GoldCur);
    GS_MONSTER_FIND_ACK.AddFindStartTime(builder, FindStartTime);
    GS_MONSTER_FIND_ACK.AddFindCount(builder, FindCount);
    GS_MONSTER_FIND_ACK.AddCellY(builder, CellY);
    GS_MONSTER_FIND_ACK.AddCellX(builder, CellX);
    return GS_MONSTER_FIND_ACK.EndGS_MONSTER_FIND_ACK(builder);
  }

  public static void StartGS_MONSTER_FIND_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  /// <summary>
  /// AddShort takes slot, value and default: slot 0 with a CellX of 0 writes nothing, while a CellX
  /// of 5 writes two bytes and records their position in the vtable.
  /// </summary>
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(0, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(1, CellY, 0); }
  public static void AddFindCount(FlatBufferBuilder builder, int FindCount) { builder.AddInt(2, FindCount, 0); }
  public static void AddFindStartTime(FlatBufferBuilder builder, int FindStartTime) { builder.AddInt(3, FindStartTime, 0); }
  public static void AddGoldCur(FlatBufferBuilder builder, int GoldCur) { builder.AddInt(4, GoldCur, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(5, Result, 0); }
  public static Offset<GS_MONSTER_FIND_ACK> EndGS_MONSTER_FIND_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MONSTER_FIND_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset in front of the table, the value GetRootAsGS_MONSTER_FIND_ACK reads
  /// back first; call it once, after End.
  /// </summary>
  public static void FinishGS_MONSTER_FIND_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MONSTER_FIND_ACK> offset) { builder.Finish(offset.Value); }
};


}
