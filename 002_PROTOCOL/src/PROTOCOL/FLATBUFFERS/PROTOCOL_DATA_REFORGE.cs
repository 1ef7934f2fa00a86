/*
 * Defines read and write access for two FlatBuffers tables: REFORGE_DATA holds a step number, a
 * vector of EQUIP_RATIO tables, a buffed value and two ITEM references, and EQUIP_REFORGE_BUFF
 * holds six scalars. A reader points a view at a table with GetRootAs or __init and resolves each
 * field through the table's vtable, getting 0 or null for fields that were not written. A writer
 * calls Create once, or calls Start, the Add methods and End in that order on one
 * FlatBufferBuilder. Any vector or ITEM offset must be finished on the builder before the table is
 * started.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class REFORGE_DATA : Table {
  public static REFORGE_DATA GetRootAsREFORGE_DATA(ByteBuffer _bb) { return GetRootAsREFORGE_DATA(_bb, new REFORGE_DATA()); }
  /// <summary>
  /// The int at the buffer's current Position is the root table's offset relative to that Position,
  /// so Position 0 holding 12 puts the table at 12. The passed obj is reused instead of allocating
  /// a new view.
  /// </summary>
  public static REFORGE_DATA GetRootAsREFORGE_DATA(ByteBuffer _bb, REFORGE_DATA obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public REFORGE_DATA __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) reads vtable slot 0, and 0 means the field is absent. The builder omits a value
  /// equal to the default 0 unless forced defaults are on, so the getter returns 0 for it.
  /// </summary>
  public int StepNumber { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public EQUIP_RATIO GetRatios(int j) { return GetRatios(new EQUIP_RATIO(), j); }
  /// <summary>
  /// Each element is a 4-byte relative offset, so element j is at j * 4 past the vector start, and
  /// __indirect follows it to the EQUIP_RATIO table. Callers keep j below RatiosLength. Null means
  /// the whole vector is absent.
  /// </summary>
  public EQUIP_RATIO GetRatios(EQUIP_RATIO obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RatiosLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public int BuffedValue { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ITEM NeedItem { get { return GetNeedItem(new ITEM()); } }
  /// <summary>
  /// Vtable offset 10 is 4 + 2 * 3, which is field index 3, the slot AddNeedItem writes. Null means
  /// no ITEM offset was stored.
  /// </summary>
  public ITEM GetNeedItem(ITEM obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public ITEM NeedItemReduce { get { return GetNeedItemReduce(new ITEM()); } }
  public ITEM GetNeedItemReduce(ITEM obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  /// <summary>
  /// Arguments left at their defaults are skipped, so the reader sees 0 or null for them.
  /// RatiosOffset and both ITEM offsets must come from objects already ended on this builder.
  /// </summary>
  public static Offset<REFORGE_DATA> CreateREFORGE_DATA(FlatBufferBuilder builder,
      int StepNumber = 0,
      VectorOffset RatiosOffset = default(VectorOffset),
      int BuffedValue = 0,
      Offset<ITEM> NeedItemOffset = default(Offset<ITEM>),
      Offset<ITEM> NeedItem_ReduceOffset = default(Offset<ITEM>)) {
    // Fields go in reverse slot order. All five are 4 bytes wide, so the index passed to each Add
    // call, not this order, decides which getter finds the value.
    builder.StartObject(5);
    AddNeedItemReduce(builder, NeedItem_ReduceOffset);
    AddNeedItem(builder, NeedItemOffset);
    AddBuffedValue(builder, BuffedValue);
    AddRatios(builder, RatiosOffset);
    AddStepNumber(builder, StepNumber);
    return EndREFORGE_DATA(builder);
  }

  public static void StartREFORGE_DATA(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddStepNumber(FlatBufferBuilder builder, int StepNumber) { builder.AddInt(0, StepNumber, 0); }
  public static void AddRatios(FlatBufferBuilder builder, VectorOffset RatiosOffset) { builder.AddOffset(1, RatiosOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so looping from the last element makes data[0] read back as
  /// GetRatios(0).
  /// </summary>
  public static VectorOffset CreateRatiosVector(FlatBufferBuilder builder, Offset<EQUIP_RATIO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRatiosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddBuffedValue(FlatBufferBuilder builder, int BuffedValue) { builder.AddInt(2, BuffedValue, 0); }
  public static void AddNeedItem(FlatBufferBuilder builder, Offset<ITEM> NeedItemOffset) { builder.AddOffset(3, NeedItemOffset.Value, 0); }
  public static void AddNeedItemReduce(FlatBufferBuilder builder, Offset<ITEM> NeedItemReduceOffset) { builder.AddOffset(4, NeedItemReduceOffset.Value, 0); }
  /// <summary>
  /// EndObject writes the vtable for the 5 slots opened by StartObject and returns the table's
  /// offset.
  /// </summary>
  public static Offset<REFORGE_DATA> EndREFORGE_DATA(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<REFORGE_DATA>(o);
  }
};


public sealed class EQUIP_REFORGE_BUFF : Table {
  public static EQUIP_REFORGE_BUFF GetRootAsEQUIP_REFORGE_BUFF(ByteBuffer _bb) { return GetRootAsEQUIP_REFORGE_BUFF(_bb, new EQUIP_REFORGE_BUFF()); }
  public static EQUIP_REFORGE_BUFF GetRootAsEQUIP_REFORGE_BUFF(ByteBuffer _bb, EQUIP_REFORGE_BUFF obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public EQUIP_REFORGE_BUFF __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long EquipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int BuffKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ExpireTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Count { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Value1 { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<EQUIP_REFORGE_BUFF> CreateEQUIP_REFORGE_BUFF(FlatBufferBuilder builder,
      long EquipID = 0,
      int BuffKind = 0,
      long ExpireTime = 0,
      int Count = 0,
      long Value1 = 0,
      long Value2 = 0) {
    // The four 8-byte longs are added before the two 4-byte ints, which keeps the alignment
    // padding between them small.
    builder.StartObject(6);
    AddValue2(builder, Value2);
    AddValue1(builder, Value1);
    AddExpireTime(builder, ExpireTime);
    AddEquipID(builder, EquipID);
    AddCount(builder, Count);
    AddBuffKind(builder, BuffKind);
    return EndEQUIP_REFORGE_BUFF(builder);
  }

  public static void StartEQUIP_REFORGE_BUFF(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddEquipID(FlatBufferBuilder builder, long EquipID) { builder.AddLong(0, EquipID, 0); }
  public static void AddBuffKind(FlatBufferBuilder builder, int BuffKind) { builder.AddInt(1, BuffKind, 0); }
  public static void AddExpireTime(FlatBufferBuilder builder, long ExpireTime) { builder.AddLong(2, ExpireTime, 0); }
  public static void AddCount(FlatBufferBuilder builder, int Count) { builder.AddInt(3, Count, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(4, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(5, Value2, 0); }
  public static Offset<EQUIP_REFORGE_BUFF> EndEQUIP_REFORGE_BUFF(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<EQUIP_REFORGE_BUFF>(o);
  }
};
}
