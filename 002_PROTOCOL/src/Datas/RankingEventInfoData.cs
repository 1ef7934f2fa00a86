// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Flat table of 23 fields describing a ranking event: how-to, type and popup strings, an EventType
/// number, and for each of three tiers R1, R2 and R3 an atlas, icon and name string plus two
/// IntPair structs, then RankFormat and RankingRewardDesc. The read accessors map slot n to vtable
/// offset 4 + 2n. For example, R3Reward3 in slot 20 reads vtable offset 44.
/// </summary>
public sealed class RankingEventInfoData : Table {
  public static RankingEventInfoData GetRootAsRankingEventInfoData(ByteBuffer _bb) { return GetRootAsRankingEventInfoData(_bb, new RankingEventInfoData()); }
  public static RankingEventInfoData GetRootAsRankingEventInfoData(ByteBuffer _bb, RankingEventInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RankingEventInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Strings are stored by offset; __string follows it and decodes UTF-8. A field that was never
  /// added yields null.
  /// </summary>
  public string EventHowtoText { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  /// <summary>
  /// Gives the same string's raw bytes without decoding, or no value when the field is absent,
  /// which avoids allocating a string.
  /// </summary>
  public ArraySegment<byte>? GetEventHowtoTextBytes() { return __vector_as_arraysegment(4); }
  /// <summary>
  /// Scalars sit inline in the table. When the slot is absent the getter returns 0, and an added 0
  /// is skipped as the default, so absent and zero read the same.
  /// </summary>
  public int EventType { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string EventTypeText { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetEventTypeTextBytes() { return __vector_as_arraysegment(8); }
  public string PopupDesc1 { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetPopupDesc1Bytes() { return __vector_as_arraysegment(10); }
  public string PopupDesc2 { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetPopupDesc2Bytes() { return __vector_as_arraysegment(12); }
  public string PopupTitle { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetPopupTitleBytes() { return __vector_as_arraysegment(14); }
  public string R1Reward1Atlas { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetR1Reward1AtlasBytes() { return __vector_as_arraysegment(16); }
  public string R1Reward1Icon { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetR1Reward1IconBytes() { return __vector_as_arraysegment(18); }
  public string R1Reward1Name { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetR1Reward1NameBytes() { return __vector_as_arraysegment(20); }
  /// <summary>
  /// Every read of this property allocates a new IntPair wrapper. A loop over many rows can call
  /// GetR1Reward2 with one reused instance instead.
  /// </summary>
  public IntPair R1Reward2 { get { return GetR1Reward2(new IntPair()); } }
  /// <summary>
  /// Structs are stored inline, so the wrapper points straight at o + bb_pos with no __indirect
  /// step, unlike strings and child tables. Null is returned when the struct was not added.
  /// </summary>
  public IntPair GetR1Reward2(IntPair obj) { int o = __offset(22); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair R1Reward3 { get { return GetR1Reward3(new IntPair()); } }
  public IntPair GetR1Reward3(IntPair obj) { int o = __offset(24); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public string R2Reward1Atlas { get { int o = __offset(26); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetR2Reward1AtlasBytes() { return __vector_as_arraysegment(26); }
  public string R2Reward1Icon { get { int o = __offset(28); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetR2Reward1IconBytes() { return __vector_as_arraysegment(28); }
  public string R2Reward1Name { get { int o = __offset(30); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetR2Reward1NameBytes() { return __vector_as_arraysegment(30); }
  public IntPair R2Reward2 { get { return GetR2Reward2(new IntPair()); } }
  /// <summary>
  /// Same inline struct read as the R1 pair, at vtable offset 32 (slot 14).
  /// </summary>
  public IntPair GetR2Reward2(IntPair obj) { int o = __offset(32); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair R2Reward3 { get { return GetR2Reward3(new IntPair()); } }
  public IntPair GetR2Reward3(IntPair obj) { int o = __offset(34); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public string R3Reward1Atlas { get { int o = __offset(36); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetR3Reward1AtlasBytes() { return __vector_as_arraysegment(36); }
  public string R3Reward1Icon { get { int o = __offset(38); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetR3Reward1IconBytes() { return __vector_as_arraysegment(38); }
  public string R3Reward1Name { get { int o = __offset(40); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetR3Reward1NameBytes() { return __vector_as_arraysegment(40); }
  public IntPair R3Reward2 { get { return GetR3Reward2(new IntPair()); } }
  public IntPair GetR3Reward2(IntPair obj) { int o = __offset(42); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair R3Reward3 { get { return GetR3Reward3(new IntPair()); } }
  /// <summary>
  /// Last struct field, slot 20; each tier's two IntPair values occupy adjacent slots after its
  /// three strings.
  /// </summary>
  public IntPair GetR3Reward3(IntPair obj) { int o = __offset(44); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public string RankFormat { get { int o = __offset(46); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetRankFormatBytes() { return __vector_as_arraysegment(46); }
  /// <summary>
  /// Final field, slot 22, which is why the builder opens the object with 23 slots.
  /// </summary>
  public string RankingRewardDesc { get { int o = __offset(48); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetRankingRewardDescBytes() { return __vector_as_arraysegment(48); }

  /// <summary>
  /// To build a row, create every string and struct-independent value first, because the builder
  /// rejects creating strings while an object is open. Then call Start, the Add methods in any
  /// order, and End. The 23 passed here must cover the highest slot used, 22.
  /// </summary>
  public static void StartRankingEventInfoData(FlatBufferBuilder builder) { builder.StartObject(23); }
  /// <summary>
  /// Slot 0 maps to vtable offset 4. An offset equal to the default 0 is not written, which leaves
  /// the field absent and reading as null.
  /// </summary>
  public static void AddEventHowtoText(FlatBufferBuilder builder, StringOffset eventHowtoTextOffset) { builder.AddOffset(0, eventHowtoTextOffset.Value, 0); }
  /// <summary>
  /// Zero equals the default and is not stored, so EventType reads back 0 either way.
  /// </summary>
  public static void AddEventType(FlatBufferBuilder builder, int eventType) { builder.AddInt(1, eventType, 0); }
  public static void AddEventTypeText(FlatBufferBuilder builder, StringOffset eventTypeTextOffset) { builder.AddOffset(2, eventTypeTextOffset.Value, 0); }
  public static void AddPopupDesc1(FlatBufferBuilder builder, StringOffset popupDesc1Offset) { builder.AddOffset(3, popupDesc1Offset.Value, 0); }
  public static void AddPopupDesc2(FlatBufferBuilder builder, StringOffset popupDesc2Offset) { builder.AddOffset(4, popupDesc2Offset.Value, 0); }
  public static void AddPopupTitle(FlatBufferBuilder builder, StringOffset popupTitleOffset) { builder.AddOffset(5, popupTitleOffset.Value, 0); }
  public static void AddR1Reward1Atlas(FlatBufferBuilder builder, StringOffset r1Reward1AtlasOffset) { builder.AddOffset(6, r1Reward1AtlasOffset.Value, 0); }
  public static void AddR1Reward1Icon(FlatBufferBuilder builder, StringOffset r1Reward1IconOffset) { builder.AddOffset(7, r1Reward1IconOffset.Value, 0); }
  public static void AddR1Reward1Name(FlatBufferBuilder builder, StringOffset r1Reward1NameOffset) { builder.AddOffset(8, r1Reward1NameOffset.Value, 0); }
  /// <summary>
  /// AddStruct expects the IntPair to have been written into the builder immediately before this
  /// call, inside the open object, because structs live inline in the table. A zero offset leaves
  /// slot 9 empty and the getter returns null.
  /// </summary>
  public static void AddR1Reward2(FlatBufferBuilder builder, Offset<IntPair> r1Reward2Offset) { builder.AddStruct(9, r1Reward2Offset.Value, 0); }
  public static void AddR1Reward3(FlatBufferBuilder builder, Offset<IntPair> r1Reward3Offset) { builder.AddStruct(10, r1Reward3Offset.Value, 0); }
  public static void AddR2Reward1Atlas(FlatBufferBuilder builder, StringOffset r2Reward1AtlasOffset) { builder.AddOffset(11, r2Reward1AtlasOffset.Value, 0); }
  public static void AddR2Reward1Icon(FlatBufferBuilder builder, StringOffset r2Reward1IconOffset) { builder.AddOffset(12, r2Reward1IconOffset.Value, 0); }
  public static void AddR2Reward1Name(FlatBufferBuilder builder, StringOffset r2Reward1NameOffset) { builder.AddOffset(13, r2Reward1NameOffset.Value, 0); }
  public static void AddR2Reward2(FlatBufferBuilder builder, Offset<IntPair> r2Reward2Offset) { builder.AddStruct(14, r2Reward2Offset.Value, 0); }
  public static void AddR2Reward3(FlatBufferBuilder builder, Offset<IntPair> r2Reward3Offset) { builder.AddStruct(15, r2Reward3Offset.Value, 0); }
  public static void AddR3Reward1Atlas(FlatBufferBuilder builder, StringOffset r3Reward1AtlasOffset) { builder.AddOffset(16, r3Reward1AtlasOffset.Value, 0); }
  public static void AddR3Reward1Icon(FlatBufferBuilder builder, StringOffset r3Reward1IconOffset) { builder.AddOffset(17, r3Reward1IconOffset.Value, 0); }
  public static void AddR3Reward1Name(FlatBufferBuilder builder, StringOffset r3Reward1NameOffset) { builder.AddOffset(18, r3Reward1NameOffset.Value, 0); }
  public static void AddR3Reward2(FlatBufferBuilder builder, Offset<IntPair> r3Reward2Offset) { builder.AddStruct(19, r3Reward2Offset.Value, 0); }
  public static void AddR3Reward3(FlatBufferBuilder builder, Offset<IntPair> r3Reward3Offset) { builder.AddStruct(20, r3Reward3Offset.Value, 0); }
  /// <summary>
  /// Slot 21, after the three tiers' ten slots each from 6 to 20.
  /// </summary>
  public static void AddRankFormat(FlatBufferBuilder builder, StringOffset rankFormatOffset) { builder.AddOffset(21, rankFormatOffset.Value, 0); }
  public static void AddRankingRewardDesc(FlatBufferBuilder builder, StringOffset rankingRewardDescOffset) { builder.AddOffset(22, rankingRewardDescOffset.Value, 0); }
  /// <summary>
  /// EndObject writes the vtable for the fields added since Start and returns the table's position.
  /// That position is what RankingEventInfoDatas.CreateRankingEventInfosVector takes as an element.
  /// </summary>
  public static Offset<RankingEventInfoData> EndRankingEventInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RankingEventInfoData>(o);
  }
};


}
