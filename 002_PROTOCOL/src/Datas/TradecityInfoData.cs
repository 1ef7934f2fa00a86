// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Stores one trade-city record as a fourteen-slot FlatBuffers table. It holds ints, six strings,
/// an 8-byte Tax and a Value vector of inline IntTriple structs. Reading goes through
/// GetRootAsTradecityInfoData or TradecityInfoDatas. Absent scalars give 0, absent strings null,
/// and an absent Value an empty list. Writers build every string and the Value vector first. They
/// then call CreateTradecityInfoData, or Start, the Add methods and End.
/// </summary>
public sealed class TradecityInfoData : Table {
  public static TradecityInfoData GetRootAsTradecityInfoData(ByteBuffer _bb) { return GetRootAsTradecityInfoData(_bb, new TradecityInfoData()); }
  public static TradecityInfoData GetRootAsTradecityInfoData(ByteBuffer _bb, TradecityInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TradecityInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot n sits at vtable entry 4 + 2n, so BackgroundIndex reads 4 and Value reads 30.
  /// </summary>
  public int BackgroundIndex { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Strings return null when absent. The Get...Bytes companions expose the UTF-8 bytes in place.
  /// </summary>
  public string BuffDesc { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetBuffDescBytes() { return __vector_as_arraysegment(6); }
  public string BuffIcon { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetBuffIconBytes() { return __vector_as_arraysegment(8); }
  public int BuffUid { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Like the other ints, a stored 0 and a missing field both read 0.
  /// </summary>
  public int CaptureFlag { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Missile01Count { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Missile02Count { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(20); }
  public int NpcIndex { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string NpcMessage { get { int o = __offset(24); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNpcMessageBytes() { return __vector_as_arraysegment(24); }
  public string NpcMessageNoTax { get { int o = __offset(26); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNpcMessageNoTaxBytes() { return __vector_as_arraysegment(26); }
  /// <summary>
  /// The only 8-byte field, read with GetLong at entry 28. Defaults to 0.
  /// </summary>
  public long Tax { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Counts IntTriple structs, and reads 0 when the vector slot is missing.
  /// </summary>
  public int ValueLength { get { int o = __offset(30); return o != 0 ? __vector_len(o) : 0; } }
  public IntTriple GetValue(int j) { return GetValue(new IntTriple(), j); }
  /// <summary>
  /// Structs are inline at 12 bytes each, so index 2 starts at vector start + 24, with no
  /// __indirect. j is not checked against ValueLength. Null when Value is absent.
  /// </summary>
  public IntTriple GetValue(IntTriple obj, int j) { int o = __offset(30); return o != 0 ? obj.__init(__vector(o) + j * 12, bb) : null; }

  /// <summary>
  /// Strings and the Value vector must be finished before this call, since it opens the table
  /// itself. Any argument left at its default is skipped.
  /// </summary>
  public static Offset<TradecityInfoData> CreateTradecityInfoData(FlatBufferBuilder builder,
      int backgroundIndex = 0,
      StringOffset buffDescOffset = default(StringOffset),
      StringOffset buffIconOffset = default(StringOffset),
      int buffUid = 0,
      int captureFlag = 0,
      int kind = 0,
      int missile01Count = 0,
      int missile02Count = 0,
      StringOffset nameOffset = default(StringOffset),
      int npcIndex = 0,
      StringOffset npcMessageOffset = default(StringOffset),
      StringOffset npcMessageNoTaxOffset = default(StringOffset),
      long tax = 0,
      VectorOffset valueOffset = default(VectorOffset)) {
    // Adds the 8-byte Tax first, then the 4-byte offsets and ints in descending slot order. The
    // order affects only byte layout, because the vtable records each slot's position.
    builder.StartObject(14);
    TradecityInfoData.AddTax(builder, tax);
    TradecityInfoData.AddValue(builder, valueOffset);
    TradecityInfoData.AddNpcMessageNoTax(builder, npcMessageNoTaxOffset);
    TradecityInfoData.AddNpcMessage(builder, npcMessageOffset);
    TradecityInfoData.AddNpcIndex(builder, npcIndex);
    TradecityInfoData.AddName(builder, nameOffset);
    TradecityInfoData.AddMissile02Count(builder, missile02Count);
    TradecityInfoData.AddMissile01Count(builder, missile01Count);
    TradecityInfoData.AddKind(builder, kind);
    TradecityInfoData.AddCaptureFlag(builder, captureFlag);
    TradecityInfoData.AddBuffUid(builder, buffUid);
    TradecityInfoData.AddBuffIcon(builder, buffIconOffset);
    TradecityInfoData.AddBuffDesc(builder, buffDescOffset);
    TradecityInfoData.AddBackgroundIndex(builder, backgroundIndex);
    return TradecityInfoData.EndTradecityInfoData(builder);
  }

  /// <summary>
  /// Fourteen is the slot count. Strings and the Value vector must exist before this, and
  /// EndTradecityInfoData must close it.
  /// </summary>
  public static void StartTradecityInfoData(FlatBufferBuilder builder) { builder.StartObject(14); }
  public static void AddBackgroundIndex(FlatBufferBuilder builder, int backgroundIndex) { builder.AddInt(0, backgroundIndex, 0); }
  public static void AddBuffDesc(FlatBufferBuilder builder, StringOffset buffDescOffset) { builder.AddOffset(1, buffDescOffset.Value, 0); }
  public static void AddBuffIcon(FlatBufferBuilder builder, StringOffset buffIconOffset) { builder.AddOffset(2, buffIconOffset.Value, 0); }
  public static void AddBuffUid(FlatBufferBuilder builder, int buffUid) { builder.AddInt(3, buffUid, 0); }
  public static void AddCaptureFlag(FlatBufferBuilder builder, int captureFlag) { builder.AddInt(4, captureFlag, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(5, kind, 0); }
  public static void AddMissile01Count(FlatBufferBuilder builder, int missile01Count) { builder.AddInt(6, missile01Count, 0); }
  public static void AddMissile02Count(FlatBufferBuilder builder, int missile02Count) { builder.AddInt(7, missile02Count, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(8, nameOffset.Value, 0); }
  public static void AddNpcIndex(FlatBufferBuilder builder, int npcIndex) { builder.AddInt(9, npcIndex, 0); }
  public static void AddNpcMessage(FlatBufferBuilder builder, StringOffset npcMessageOffset) { builder.AddOffset(10, npcMessageOffset.Value, 0); }
  public static void AddNpcMessageNoTax(FlatBufferBuilder builder, StringOffset npcMessageNoTaxOffset) { builder.AddOffset(11, npcMessageNoTaxOffset.Value, 0); }
  /// <summary>
  /// AddLong skips a tax of 0, which still reads back as 0.
  /// </summary>
  public static void AddTax(FlatBufferBuilder builder, long tax) { builder.AddLong(12, tax, 0); }
  public static void AddValue(FlatBufferBuilder builder, VectorOffset valueOffset) { builder.AddOffset(13, valueOffset.Value, 0); }
  /// <summary>
  /// An element size of 12 with 4-byte alignment holds one IntTriple. The caller writes numElems
  /// structs last-to-first, calls builder.EndVector, and passes the result to AddValue.
  /// </summary>
  public static void StartValueVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(12, numElems, 4); }
  /// <summary>
  /// Closes the open table and returns its builder-relative offset.
  /// </summary>
  public static Offset<TradecityInfoData> EndTradecityInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TradecityInfoData>(o);
  }
};


}
