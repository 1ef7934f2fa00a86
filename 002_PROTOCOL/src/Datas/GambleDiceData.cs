// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A six-field FlatBuffers table holding a level, four int bonus amounts and a double FreeCount. It
/// is read lazily from a ByteBuffer and built with a FlatBufferBuilder. Each getter finds its field
/// through the vtable and falls back to zero when the field is absent. CreateGambleDiceData writes
/// every field in one call. The Start, Add and End methods do the same job step by step and must
/// run in that order on one open builder.
/// </summary>
public sealed class GambleDiceData : Table {
  public static GambleDiceData GetRootAsGambleDiceData(ByteBuffer _bb) { return GetRootAsGambleDiceData(_bb, new GambleDiceData()); }
  public static GambleDiceData GetRootAsGambleDiceData(ByteBuffer _bb, GambleDiceData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GambleDiceData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The value passed to __offset is 4 + 2 × field index. BonusFood uses 4 for field 0. Level uses
  /// 14, which is (14 - 4) / 2 = field 5, matching the slot in AddLevel.
  /// </summary>
  public int BonusFood { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BonusIron { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BonusOil { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BonusSilver { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// FreeCount is the only 8-byte field. Its getter must stay GetDouble to match AddDouble below.
  /// </summary>
  public double FreeCount { get { int o = __offset(12); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public int Level { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GambleDiceData> CreateGambleDiceData(FlatBufferBuilder builder,
      int bonusFood = 0,
      int bonusIron = 0,
      int bonusOil = 0,
      int bonusSilver = 0,
      double freeCount = 0.0,
      int level = 0) {
    builder.StartObject(6);
    // The 8-byte double is added before the 4-byte ints. That way the builder aligns for it once
    // and pads less. The order changes only the layout, not the values read back.
    GambleDiceData.AddFreeCount(builder, freeCount);
    GambleDiceData.AddLevel(builder, level);
    GambleDiceData.AddBonusSilver(builder, bonusSilver);
    GambleDiceData.AddBonusOil(builder, bonusOil);
    GambleDiceData.AddBonusIron(builder, bonusIron);
    GambleDiceData.AddBonusFood(builder, bonusFood);
    return GambleDiceData.EndGambleDiceData(builder);
  }

  public static void StartGambleDiceData(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddBonusFood(FlatBufferBuilder builder, int bonusFood) { builder.AddInt(0, bonusFood, 0); }
  public static void AddBonusIron(FlatBufferBuilder builder, int bonusIron) { builder.AddInt(1, bonusIron, 0); }
  public static void AddBonusOil(FlatBufferBuilder builder, int bonusOil) { builder.AddInt(2, bonusOil, 0); }
  public static void AddBonusSilver(FlatBufferBuilder builder, int bonusSilver) { builder.AddInt(3, bonusSilver, 0); }
  /// <summary>
  /// A freeCount of 0.0 equals the default, so it is not written unless the builder forces
  /// defaults. It still reads back as 0.0.
  /// </summary>
  public static void AddFreeCount(FlatBufferBuilder builder, double freeCount) { builder.AddDouble(4, freeCount, 0.0); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(5, level, 0); }
  public static Offset<GambleDiceData> EndGambleDiceData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GambleDiceData>(o);
  }
};


}
