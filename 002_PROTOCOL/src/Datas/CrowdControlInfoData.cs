/*
 * Maps a FlatBuffers table of seven fields: four ints, an enum stored as an int, and two inline
 * IntPair structs. Getters resolve each field through the vtable and fall back to zero, null or
 * VALUE_TYPE.VALUE when it was not written. There is no one-call Create method. A writer instead
 * calls StartCrowdControlInfoData, then the Add methods it needs, then EndCrowdControlInfoData, in
 * that order.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class CrowdControlInfoData : Table {
  public CrowdControlInfoData() {}
  public static CrowdControlInfoData GetRootAsCrowdControlInfoData(ByteBuffer _bb) { return GetRootAsCrowdControlInfoData(_bb, new CrowdControlInfoData()); }
  public static CrowdControlInfoData GetRootAsCrowdControlInfoData(ByteBuffer _bb, CrowdControlInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CrowdControlInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Index { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public Datas.IntPair Value { get { return GetValue(new Datas.IntPair()); } }
  /// <summary>
  /// Structs are stored inside the table, so obj is bound at o + bb_pos directly, with no
  /// __indirect step.
  /// </summary>
  public Datas.IntPair GetValue(Datas.IntPair obj) { int o = __offset(8); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public VALUE_TYPE ValueType { get { int o = __offset(10); return o != 0 ? (VALUE_TYPE)bb.GetInt(o + bb_pos) : VALUE_TYPE.VALUE; } }
  public Datas.IntPair Rate { get { return GetRate(new Datas.IntPair()); } }
  public Datas.IntPair GetRate(Datas.IntPair obj) { int o = __offset(12); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public int MaintainTurn { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RecoveryIgnoreTurn { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Seven slots are reserved, and slot k maps to vtable offset 4 + 2k; for example,
  /// RecoveryIgnoreTurn in slot 6 is read at offset 16.
  /// </summary>
  public static void StartCrowdControlInfoData(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddIndex(FlatBufferBuilder builder, int index) { builder.AddInt(0, index, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(1, kind, 0); }
  /// <summary>
  /// The IntPair must be created with the builder immediately before this call, after
  /// StartCrowdControlInfoData. AddStruct only accepts a struct written at the builder's current
  /// offset.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, Offset<Datas.IntPair> valueOffset) { builder.AddStruct(2, valueOffset.Value, 0); }
  public static void AddValueType(FlatBufferBuilder builder, VALUE_TYPE valueType) { builder.AddInt(3, (int)valueType, 0); }
  public static void AddRate(FlatBufferBuilder builder, Offset<Datas.IntPair> rateOffset) { builder.AddStruct(4, rateOffset.Value, 0); }
  public static void AddMaintainTurn(FlatBufferBuilder builder, int maintainTurn) { builder.AddInt(5, maintainTurn, 0); }
  public static void AddRecoveryIgnoreTurn(FlatBufferBuilder builder, int recoveryIgnoreTurn) { builder.AddInt(6, recoveryIgnoreTurn, 0); }
  public static Offset<CrowdControlInfoData> EndCrowdControlInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CrowdControlInfoData>(o);
  }
}


}
