// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Five 32-bit fields in slots 0 to 4, each reading 0 when absent.
/// </summary>
public sealed class GS_MONSTER_FIND_REQ : Table {
  public static GS_MONSTER_FIND_REQ GetRootAsGS_MONSTER_FIND_REQ(ByteBuffer _bb) { return GetRootAsGS_MONSTER_FIND_REQ(_bb, new GS_MONSTER_FIND_REQ()); }
  public static GS_MONSTER_FIND_REQ GetRootAsGS_MONSTER_FIND_REQ(ByteBuffer _bb, GS_MONSTER_FIND_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MONSTER_FIND_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int TargetType { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 1 → vtable offset 6; the int is returned exactly as stored, with no range check.
  /// </summary>
  public int EFindFrom { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 3 → vtable offset 10 and slot 4 → 12; these two fields are independent, and nothing here
  /// relates or orders their values.
  /// </summary>
  public int TutorialMonsterNaviBlockLevelMin { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterNaviBlockLevelMax { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MONSTER_FIND_REQ> CreateGS_MONSTER_FIND_REQ(FlatBufferBuilder builder,
      int TargetType = 0,
      int EFindFrom = 0,
      int Level = 0,
      int TutorialMonsterNaviBlockLevelMin = 0,
      int MonsterNaviBlockLevelMax = 0) {
    // All five fields are the same size, so they are added in reverse slot order, 4 down to 0; the
    // order affects only byte layout, not what readers see.
    builder.StartObject(5);
    GS_MONSTER_FIND_REQ.AddMonsterNaviBlockLevelMax(builder, MonsterNaviBlockLevelMax);
    GS_MONSTER_FIND_REQ.AddTutorialMonsterNaviBlockLevelMin(builder, TutorialMonsterNaviBlockLevelMin);
    GS_MONSTER_FIND_REQ.AddLevel(builder, Level);
    GS_MONSTER_FIND_REQ.AddEFindFrom(builder, EFindFrom);
    GS_MONSTER_FIND_REQ.AddTargetType(builder, TargetType);
    return GS_MONSTER_FIND_REQ.EndGS_MONSTER_FIND_REQ(builder);
  }

  public static void StartGS_MONSTER_FIND_REQ(FlatBufferBuilder builder) { builder.StartObject(5); }
  /// <summary>
  /// Each Add writes its int only when it differs from 0, so a TargetType of 0 leaves slot 0 empty.
  /// </summary>
  public static void AddTargetType(FlatBufferBuilder builder, int TargetType) { builder.AddInt(0, TargetType, 0); }
  public static void AddEFindFrom(FlatBufferBuilder builder, int EFindFrom) { builder.AddInt(1, EFindFrom, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(2, Level, 0); }
  public static void AddTutorialMonsterNaviBlockLevelMin(FlatBufferBuilder builder, int TutorialMonsterNaviBlockLevelMin) { builder.AddInt(3, TutorialMonsterNaviBlockLevelMin, 0); }
  public static void AddMonsterNaviBlockLevelMax(FlatBufferBuilder builder, int MonsterNaviBlockLevelMax) { builder.AddInt(4, MonsterNaviBlockLevelMax, 0); }
  /// <summary>
  /// EndObject writes the vtable, sharing an identical earlier one when the builder finds it, and
  /// returns the table's offset for use as a root or as a nested field.
  /// </summary>
  public static Offset<GS_MONSTER_FIND_REQ> EndGS_MONSTER_FIND_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MONSTER_FIND_REQ>(o);
  }
};


}
