// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Stores one ship-upgrade passive record as a FlatBuffers table with ten slots: ints, four
/// strings, an inline IntPair range and a trailing int. Readers get a view from
/// GetRootAsShipUpgradePassiveInfoData or from the list in ShipUpgradePassiveInfoDatas. Each
/// property looks up its slot in the vtable and returns 0 or null when the slot is absent. Writers
/// create the strings first, then call Start, the Add methods and End in that order. The resulting
/// offset usually goes into the ShipUpgradePassiveInfoDatas vector.
/// </summary>
public sealed class ShipUpgradePassiveInfoData : Table {
  public static ShipUpgradePassiveInfoData GetRootAsShipUpgradePassiveInfoData(ByteBuffer _bb) { return GetRootAsShipUpgradePassiveInfoData(_bb, new ShipUpgradePassiveInfoData()); }
  /// <summary>
  /// The four bytes at Position hold the root table's offset relative to Position, so a stored 12
  /// with Position 0 puts the table at byte 12. Passing obj lets one reader be reused without
  /// allocating.
  /// </summary>
  public static ShipUpgradePassiveInfoData GetRootAsShipUpgradePassiveInfoData(ByteBuffer _bb, ShipUpgradePassiveInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Only repoints this object at a table in the buffer, so the ByteBuffer must not change while
  /// the view is in use.
  /// </summary>
  public ShipUpgradePassiveInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A slot's vtable entry sits at 4 + 2 × slot, so BuffLevel (slot 0) reads entry 4 and
  /// UpgradeType (slot 9) reads entry 22. A missing entry gives 0, the same value a written 0
  /// gives, because AddInt skips values equal to the default.
  /// </summary>
  public int BuffLevel { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuffUid { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Strings read null when absent. The Get...Bytes companions return the UTF-8 bytes as a segment
  /// of the buffer, or null.
  /// </summary>
  public string DescShort { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDescShortBytes() { return __vector_as_arraysegment(8); }
  public string Icon { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(10); }
  public int Kind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(14); }
  public string PassiveDesc { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetPassiveDescBytes() { return __vector_as_arraysegment(16); }
  public int ShipKind { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new IntPair on each read and returns null when the struct was never added; in
  /// loops, call GetUpgradeSumRange with a reused object.
  /// </summary>
  public IntPair UpgradeSumRange { get { return GetUpgradeSumRange(new IntPair()); } }
  /// <summary>
  /// The struct lies inline, so its position is the field location itself, with no __indirect.
  /// </summary>
  public IntPair GetUpgradeSumRange(IntPair obj) { int o = __offset(20); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public int UpgradeType { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Ten is the slot count. Strings must be created before this call, because the builder cannot
  /// start another object while the table is open.
  /// </summary>
  public static void StartShipUpgradePassiveInfoData(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddBuffLevel(FlatBufferBuilder builder, int buffLevel) { builder.AddInt(0, buffLevel, 0); }
  public static void AddBuffUid(FlatBufferBuilder builder, int buffUid) { builder.AddInt(1, buffUid, 0); }
  public static void AddDescShort(FlatBufferBuilder builder, StringOffset descShortOffset) { builder.AddOffset(2, descShortOffset.Value, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(3, iconOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(4, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(5, nameOffset.Value, 0); }
  public static void AddPassiveDesc(FlatBufferBuilder builder, StringOffset passiveDescOffset) { builder.AddOffset(6, passiveDescOffset.Value, 0); }
  public static void AddShipKind(FlatBufferBuilder builder, int shipKind) { builder.AddInt(7, shipKind, 0); }
  /// <summary>
  /// The IntPair has to be written into the builder immediately before this call, between Start and
  /// End, because structs are stored inline at the current position.
  /// </summary>
  public static void AddUpgradeSumRange(FlatBufferBuilder builder, Offset<IntPair> upgradeSumRangeOffset) { builder.AddStruct(8, upgradeSumRangeOffset.Value, 0); }
  public static void AddUpgradeType(FlatBufferBuilder builder, int upgradeType) { builder.AddInt(9, upgradeType, 0); }
  /// <summary>
  /// Writes the vtable and returns an offset that is meaningful only within this builder.
  /// </summary>
  public static Offset<ShipUpgradePassiveInfoData> EndShipUpgradePassiveInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShipUpgradePassiveInfoData>(o);
  }
};


}
