// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Table view with 19 slots, written with the Start, Add and End methods like ShipInfoData. The
/// field layout is independent of the other tables.
/// </summary>
public sealed class ShipUpgradeInfoData : Table {
  public static ShipUpgradeInfoData GetRootAsShipUpgradeInfoData(ByteBuffer _bb) { return GetRootAsShipUpgradeInfoData(_bb, new ShipUpgradeInfoData()); }
  public static ShipUpgradeInfoData GetRootAsShipUpgradeInfoData(ByteBuffer _bb, ShipUpgradeInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShipUpgradeInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// BuffUid is slot 0 here, at entry 4, while in ShipDecommissionInfoData it is slot 1, at entry
  /// 6. The two tables cannot be read with each other's views.
  /// </summary>
  public int BuffUidLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the 4-byte int at vector start + j × 4. j must be below BuffUidLength, and this is not
  /// checked.
  /// </summary>
  public int GetBuffUid(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetBuffUidBytes() { return __vector_as_arraysegment(4); }
  /// <summary>
  /// Returns null when the field is absent. GetClientModelPartsBytes returns the raw UTF-8 bytes
  /// without decoding them.
  /// </summary>
  public string ClientModelParts { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetClientModelPartsBytes() { return __vector_as_arraysegment(6); }
  public string ClientModelRotation { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetClientModelRotationBytes() { return __vector_as_arraysegment(8); }
  public string Desc { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDescBytes() { return __vector_as_arraysegment(10); }
  public string DescShort { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDescShortBytes() { return __vector_as_arraysegment(12); }
  /// <summary>
  /// Group is a 2-byte short, written by AddShort, so the reader and the writer must both use 2
  /// bytes for slot 5.
  /// </summary>
  public short Group { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public string Icon { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(16); }
  public int Kind { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Maxlevel { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(24); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(24); }
  public long ReqFood { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ReqIron { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Allocates a new IntPair on each access. It returns null when no struct was written.
  /// </summary>
  public IntPair ReqItem { get { return GetReqItem(new IntPair()); } }
  /// <summary>
  /// The struct is stored inline in the table, so the view starts at o + bb_pos without __indirect.
  /// </summary>
  public IntPair GetReqItem(IntPair obj) { int o = __offset(30); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public long ReqOil { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ReqSilver { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int SpendEnchantPoint { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads an 8-byte double. An absent field reads as 0.0.
  /// </summary>
  public double SpendTime { get { int o = __offset(38); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public int UpgradeType { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// StartObject(19) opens slots 0 to 18. Strings and the BuffUid vector must be built before this
  /// call.
  /// </summary>
  public static void StartShipUpgradeInfoData(FlatBufferBuilder builder) { builder.StartObject(19); }
  public static void AddBuffUid(FlatBufferBuilder builder, VectorOffset buffUidOffset) { builder.AddOffset(0, buffUidOffset.Value, 0); }
  public static void AddClientModelParts(FlatBufferBuilder builder, StringOffset clientModelPartsOffset) { builder.AddOffset(1, clientModelPartsOffset.Value, 0); }
  public static void AddClientModelRotation(FlatBufferBuilder builder, StringOffset clientModelRotationOffset) { builder.AddOffset(2, clientModelRotationOffset.Value, 0); }
  public static void AddDesc(FlatBufferBuilder builder, StringOffset descOffset) { builder.AddOffset(3, descOffset.Value, 0); }
  public static void AddDescShort(FlatBufferBuilder builder, StringOffset descShortOffset) { builder.AddOffset(4, descShortOffset.Value, 0); }
  /// <summary>
  /// Writes 2 bytes. A value of 0 equals the default and is left out unless the builder forces
  /// defaults.
  /// </summary>
  public static void AddGroup(FlatBufferBuilder builder, short group) { builder.AddShort(5, group, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(6, iconOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(7, kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(8, level, 0); }
  public static void AddMaxlevel(FlatBufferBuilder builder, int maxlevel) { builder.AddInt(9, maxlevel, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(10, nameOffset.Value, 0); }
  public static void AddReqFood(FlatBufferBuilder builder, long reqFood) { builder.AddLong(11, reqFood, 0); }
  public static void AddReqIron(FlatBufferBuilder builder, long reqIron) { builder.AddLong(12, reqIron, 0); }
  /// <summary>
  /// The IntPair must be serialized right before this call, inside the open table, or AddStruct
  /// throws because the struct was not built inline.
  /// </summary>
  public static void AddReqItem(FlatBufferBuilder builder, Offset<IntPair> reqItemOffset) { builder.AddStruct(13, reqItemOffset.Value, 0); }
  public static void AddReqOil(FlatBufferBuilder builder, long reqOil) { builder.AddLong(14, reqOil, 0); }
  public static void AddReqSilver(FlatBufferBuilder builder, long reqSilver) { builder.AddLong(15, reqSilver, 0); }
  public static void AddSpendEnchantPoint(FlatBufferBuilder builder, int spendEnchantPoint) { builder.AddInt(16, spendEnchantPoint, 0); }
  /// <summary>
  /// Any time of exactly 0.0 is omitted and reads back as 0.0.
  /// </summary>
  public static void AddSpendTime(FlatBufferBuilder builder, double spendTime) { builder.AddDouble(17, spendTime, 0.0); }
  public static void AddUpgradeType(FlatBufferBuilder builder, int upgradeType) { builder.AddInt(18, upgradeType, 0); }
  /// <summary>
  /// Pushes the ints last to first so that the finished vector keeps data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateBuffUidVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Manual path: push numElems ints in reverse order, then call builder.EndVector().
  /// </summary>
  public static void StartBuffUidVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Returns the offset to place in the array passed to CreateShipUpgradeInfosVector.
  /// </summary>
  public static Offset<ShipUpgradeInfoData> EndShipUpgradeInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShipUpgradeInfoData>(o);
  }
};



/// <summary>
/// Container for the list of ShipUpgradeInfoData tables. It has no Create, Finish or StartVector
/// helpers, so a writer calls Start, Add and End here, then builder.Finish directly with the
/// resulting offset.
/// </summary>
public sealed class ShipUpgradeInfoDatas : Table {
  public static ShipUpgradeInfoDatas GetRootAsShipUpgradeInfoDatas(ByteBuffer _bb) { return GetRootAsShipUpgradeInfoDatas(_bb, new ShipUpgradeInfoDatas()); }
  public static ShipUpgradeInfoDatas GetRootAsShipUpgradeInfoDatas(ByteBuffer _bb, ShipUpgradeInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShipUpgradeInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ShipUpgradeInfoData GetShipUpgradeInfos(int j) { return GetShipUpgradeInfos(new ShipUpgradeInfoData(), j); }
  /// <summary>
  /// Follows the 4-byte offset at j × 4 with __indirect. The method returns null when the vector is
  /// absent, and j is not range-checked.
  /// </summary>
  public ShipUpgradeInfoData GetShipUpgradeInfos(ShipUpgradeInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector is absent or empty.
  /// </summary>
  public int ShipUpgradeInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// The vector must be created before this call, because the table cannot be open while the vector
  /// is built.
  /// </summary>
  public static void StartShipUpgradeInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddShipUpgradeInfos(FlatBufferBuilder builder, VectorOffset shipUpgradeInfosOffset) { builder.AddOffset(0, shipUpgradeInfosOffset.Value, 0); }
  /// <summary>
  /// Every element table must be ended before this call. The reverse loop keeps data[0] first.
  /// </summary>
  public static VectorOffset CreateShipUpgradeInfosVector(FlatBufferBuilder builder, Offset<ShipUpgradeInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// EndObject closes the table opened by StartShipUpgradeInfoDatas and returns its offset, which
  /// becomes the root once it is passed to builder.Finish.
  /// </summary>
  public static Offset<ShipUpgradeInfoDatas> EndShipUpgradeInfoDatas(FlatBufferBuilder builder) { int o = builder.EndObject(); return new Offset<ShipUpgradeInfoDatas>(o); }
};

}
