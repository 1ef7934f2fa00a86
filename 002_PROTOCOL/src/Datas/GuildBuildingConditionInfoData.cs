// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table with an inline IntPair struct, ConditionBuilding, and four ints: population,
/// power, kind and order. It is built only step by step. StartGuildBuildingConditionInfoData opens
/// five slots, the Add methods fill them, and EndGuildBuildingConditionInfoData closes the table.
/// The IntPair must be written into the builder right before AddConditionBuilding. Getters return
/// 0, or null for the struct, when a field is absent.
/// </summary>
public sealed class GuildBuildingConditionInfoData : Table {
  public static GuildBuildingConditionInfoData GetRootAsGuildBuildingConditionInfoData(ByteBuffer _bb) { return GetRootAsGuildBuildingConditionInfoData(_bb, new GuildBuildingConditionInfoData()); }
  public static GuildBuildingConditionInfoData GetRootAsGuildBuildingConditionInfoData(ByteBuffer _bb, GuildBuildingConditionInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildBuildingConditionInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a new IntPair on every read. GetConditionBuilding with a reused object avoids that.
  /// </summary>
  public IntPair ConditionBuilding { get { return GetConditionBuilding(new IntPair()); } }
  /// <summary>
  /// A struct is stored inside the table itself, so its position is o + bb_pos with no __indirect.
  /// The method returns null when the field is absent.
  /// </summary>
  public IntPair GetConditionBuilding(IntPair obj) { int o = __offset(4); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>
  /// Slot 6 is field 1, which matches AddConditionPopulation's AddInt(1, …).
  /// </summary>
  public int ConditionPopulation { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ConditionPower { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Order { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The 5 must equal the number of fields, the highest slot plus one, here slot 4 for Order.
  /// </summary>
  public static void StartGuildBuildingConditionInfoData(FlatBufferBuilder builder) { builder.StartObject(5); }
  /// <summary>
  /// The builder accepts the struct only if its offset is the builder's current position. The
  /// IntPair must therefore be written immediately before this call while the table is open, or the
  /// builder throws.
  /// </summary>
  public static void AddConditionBuilding(FlatBufferBuilder builder, Offset<IntPair> conditionBuildingOffset) { builder.AddStruct(0, conditionBuildingOffset.Value, 0); }
  public static void AddConditionPopulation(FlatBufferBuilder builder, int conditionPopulation) { builder.AddInt(1, conditionPopulation, 0); }
  public static void AddConditionPower(FlatBufferBuilder builder, int conditionPower) { builder.AddInt(2, conditionPower, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(3, kind, 0); }
  public static void AddOrder(FlatBufferBuilder builder, int order) { builder.AddInt(4, order, 0); }
  public static Offset<GuildBuildingConditionInfoData> EndGuildBuildingConditionInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildBuildingConditionInfoData>(o);
  }
};


}
