/*
 * Reads and writes one FlatBuffers table of fifteen fields: ints, shorts, a double, two int
 * vectors and four optional strings. Each getter looks up its vtable slot and returns 0, 0.0 or
 * null when the field was not stored, so a reader cannot tell a missing field from one holding its
 * default. A writer creates the strings and the two int vectors first. It then calls
 * CreateDelegationTradeInfoData or the Start, Add and End sequence. The resulting offset becomes
 * one entry in the vector built by DelegationTradeInfoDatas.
 */
namespace Datas
{

using System;
using FlatBuffers;

public sealed class DelegationTradeInfoData : Table {
  public DelegationTradeInfoData() { }
  public static DelegationTradeInfoData GetRootAsDelegationTradeInfoData(ByteBuffer _bb) { return GetRootAsDelegationTradeInfoData(_bb, new DelegationTradeInfoData()); }
  /// <summary>
  /// Adds the 32-bit root offset stored at Position to Position itself to find where the table
  /// starts.
  /// </summary>
  public static DelegationTradeInfoData GetRootAsDelegationTradeInfoData(ByteBuffer _bb, DelegationTradeInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DelegationTradeInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Field slots map to vtable entries as 4 + 2 × slot, so slot 0 reads entry 4 here and slot 14
  /// (NpcMessage3) reads entry 32.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ConditionLevel { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemQuantity { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Stored as two bytes, matching the AddShort call in AddTokenKind; an absent field reads 0.
  /// </summary>
  public short TokenKind { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Element j is read directly at the vector start plus j*4, so callers keep j in
  /// 0..TokenQuantityLength-1; when the vector is absent, every j returns 0.
  /// </summary>
  public int GetTokenQuantity(int j) { int o = __offset(14); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int TokenQuantityLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the vector's bytes, 4 per element, as a segment, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetTokenQuantityBytes() { return __vector_as_arraysegment(14); }
  public int GetSalesRatio(int j) { int o = __offset(16); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int SalesRatioLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetSalesRatioBytes() { return __vector_as_arraysegment(16); }
  /// <summary>
  /// Read with GetDouble at 8-byte width; an absent field gives 0.0.
  /// </summary>
  public double TradeRatio { get { int o = __offset(18); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public int Prob { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short NpcItemSpecial { get { int o = __offset(22); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Npc { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// __string follows the stored offset to a length-prefixed UTF-8 string and decodes it; null
  /// means the field was never written.
  /// </summary>
  public string NpcMessage0 { get { int o = __offset(26); return o != 0 ? __string(o + bb_pos) : null; } }
  /// <summary>
  /// Returns the undecoded UTF-8 bytes of the same string, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetNpcMessage0Bytes() { return __vector_as_arraysegment(26); }
  public string NpcMessage1 { get { int o = __offset(28); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNpcMessage1Bytes() { return __vector_as_arraysegment(28); }
  public string NpcMessage2 { get { int o = __offset(30); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNpcMessage2Bytes() { return __vector_as_arraysegment(30); }
  public string NpcMessage3 { get { int o = __offset(32); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNpcMessage3Bytes() { return __vector_as_arraysegment(32); }

  public static Offset<DelegationTradeInfoData> CreateDelegationTradeInfoData(FlatBufferBuilder builder,
      int kind = 0,
      int conditionLevel = 0,
      int itemKind = 0,
      int itemQuantity = 0,
      short tokenKind = 0,
      VectorOffset tokenQuantityOffset = default(VectorOffset),
      VectorOffset salesRatioOffset = default(VectorOffset),
      double tradeRatio = 0.0,
      int prob = 0,
      short npcItemSpecial = 0,
      short npc = 0,
      StringOffset npcMessage0Offset = default(StringOffset),
      StringOffset npcMessage1Offset = default(StringOffset),
      StringOffset npcMessage2Offset = default(StringOffset),
      StringOffset npcMessage3Offset = default(StringOffset)) {
    // Fields are added largest first: the 8-byte double, then 4-byte offsets and ints, then the
    // 2-byte shorts, which keeps alignment padding between them small. The slot numbers, not this
    // order, decide where a reader finds each field.
    builder.StartObject(15);
    AddTradeRatio(builder, tradeRatio);
    AddNpcMessage3(builder, npcMessage3Offset);
    AddNpcMessage2(builder, npcMessage2Offset);
    AddNpcMessage1(builder, npcMessage1Offset);
    AddNpcMessage0(builder, npcMessage0Offset);
    AddProb(builder, prob);
    AddSalesRatio(builder, salesRatioOffset);
    AddTokenQuantity(builder, tokenQuantityOffset);
    AddItemQuantity(builder, itemQuantity);
    AddItemKind(builder, itemKind);
    AddConditionLevel(builder, conditionLevel);
    AddKind(builder, kind);
    AddNpc(builder, npc);
    AddNpcItemSpecial(builder, npcItemSpecial);
    AddTokenKind(builder, tokenKind);
    return EndDelegationTradeInfoData(builder);
  }

  /// <summary>
  /// StartObject(15) reserves vtable room for slots 0 to 14. The Add calls must come between this
  /// call and EndDelegationTradeInfoData, and no string or vector may be created in between.
  /// </summary>
  public static void StartDelegationTradeInfoData(FlatBufferBuilder builder) { builder.StartObject(15); }
  /// <summary>
  /// AddInt skips the write when the value equals the default 0, unless the builder forces
  /// defaults, so a zero kind leaves the field absent and Kind still reads 0.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddConditionLevel(FlatBufferBuilder builder, int conditionLevel) { builder.AddInt(1, conditionLevel, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int itemKind) { builder.AddInt(2, itemKind, 0); }
  public static void AddItemQuantity(FlatBufferBuilder builder, int itemQuantity) { builder.AddInt(3, itemQuantity, 0); }
  public static void AddTokenKind(FlatBufferBuilder builder, short tokenKind) { builder.AddShort(4, tokenKind, 0); }
  public static void AddTokenQuantity(FlatBufferBuilder builder, VectorOffset tokenQuantityOffset) { builder.AddOffset(5, tokenQuantityOffset.Value, 0); }
  /// <summary>
  /// Writes the ints from last to first because the builder grows toward the buffer start; for
  /// example, {5, 7} ends up as 5 then 7, and GetTokenQuantity(1) returns 7.
  /// </summary>
  public static VectorOffset CreateTokenQuantityVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// For manual filling: after this call, add numElems ints in reverse order, then call EndVector
  /// to get the offset for AddTokenQuantity.
  /// </summary>
  public static void StartTokenQuantityVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddSalesRatio(FlatBufferBuilder builder, VectorOffset salesRatioOffset) { builder.AddOffset(6, salesRatioOffset.Value, 0); }
  public static VectorOffset CreateSalesRatioVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartSalesRatioVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Slot 7 holds an 8-byte double; AddDouble aligns the builder to 8 bytes before writing it.
  /// </summary>
  public static void AddTradeRatio(FlatBufferBuilder builder, double tradeRatio) { builder.AddDouble(7, tradeRatio, 0.0); }
  public static void AddProb(FlatBufferBuilder builder, int prob) { builder.AddInt(8, prob, 0); }
  public static void AddNpcItemSpecial(FlatBufferBuilder builder, short npcItemSpecial) { builder.AddShort(9, npcItemSpecial, 0); }
  public static void AddNpc(FlatBufferBuilder builder, short npc) { builder.AddShort(10, npc, 0); }
  /// <summary>
  /// Takes the offset from a CreateString call made before StartDelegationTradeInfoData; a default
  /// StringOffset equals the default 0 and leaves the message absent.
  /// </summary>
  public static void AddNpcMessage0(FlatBufferBuilder builder, StringOffset npcMessage0Offset) { builder.AddOffset(11, npcMessage0Offset.Value, 0); }
  public static void AddNpcMessage1(FlatBufferBuilder builder, StringOffset npcMessage1Offset) { builder.AddOffset(12, npcMessage1Offset.Value, 0); }
  public static void AddNpcMessage2(FlatBufferBuilder builder, StringOffset npcMessage2Offset) { builder.AddOffset(13, npcMessage2Offset.Value, 0); }
  public static void AddNpcMessage3(FlatBufferBuilder builder, StringOffset npcMessage3Offset) { builder.AddOffset(14, npcMessage3Offset.Value, 0); }
  /// <summary>
  /// EndObject writes the vtable for the added slots and returns the table's offset, which a caller
  /// then passes to CreateDelegationTradeInfosVector.
  /// </summary>
  public static Offset<DelegationTradeInfoData> EndDelegationTradeInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DelegationTradeInfoData>(o);
  }
}


}
