// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Views and builds one item record stored as a FlatBuffers table of 22 fields. Each getter looks
/// up its vtable slot, which is 4 plus twice the field index, and returns the type default (0,
/// false or null) when the slot is absent, so a reader cannot tell an absent field from one written
/// as its default. Writers call StartItemInfoData, any Add methods, then EndItemInfoData. Strings
/// must be created before Start because the builder rejects new objects while a table is open; the
/// ResearchCondition struct is the exception and is written inside the open table.
/// </summary>
public sealed class ItemInfoData : Table {
  /// <summary>
  /// Allocates a new view on every call; the second overload re-points a caller-owned object
  /// instead.
  /// </summary>
  public static ItemInfoData GetRootAsItemInfoData(ByteBuffer _bb) { return GetRootAsItemInfoData(_bb, new ItemInfoData()); }
  public static ItemInfoData GetRootAsItemInfoData(ByteBuffer _bb, ItemInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ItemInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int AddingType { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CountMinimum { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GainType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// __string follows the stored offset to a length-prefixed UTF-8 string and decodes it again on
  /// every access; null means the field was never added.
  /// </summary>
  public string Name { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(10); }
  public int Grade { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Icon { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(14); }
  public string IconAtlas { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconAtlasBytes() { return __vector_as_arraysegment(16); }
  public string Instruction { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(18); }
  public string Instruction2 { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetInstruction2Bytes() { return __vector_as_arraysegment(20); }
  public int Kind { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The bool is stored as one byte, and any nonzero byte reads as true.
  /// </summary>
  public bool NoticePopupDisplay { get { int o = __offset(24); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public IntPair ResearchCondition { get { return GetResearchCondition(new IntPair()); } }
  /// <summary>
  /// ResearchCondition is an inline struct, so its view starts at the field's own position with no
  /// offset to follow, unlike the string fields; the property form allocates a new IntPair each
  /// time.
  /// </summary>
  public IntPair GetResearchCondition(IntPair obj) { int o = __offset(26); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public int Type { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UseType { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Value1 is a two-byte short read with GetShort; its slot 32 equals 4 + 2*14, matching field
  /// index 14 in AddValue1, so changing one side without the other reads the wrong bytes.
  /// </summary>
  public short Value1 { get { int o = __offset(32); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Value2 { get { int o = __offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value3 { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value4 { get { int o = __offset(38); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value5 { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value6 { get { int o = __offset(42); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value7 { get { int o = __offset(44); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Volume { get { int o = __offset(46); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetVolumeBytes() { return __vector_as_arraysegment(46); }

  public static void StartItemInfoData(FlatBufferBuilder builder) { builder.StartObject(22); }
  /// <summary>
  /// AddInt writes nothing when the value equals the given default 0 unless the builder forces
  /// defaults, and the getter's default branch then returns the same 0.
  /// </summary>
  public static void AddAddingType(FlatBufferBuilder builder, int addingType) { builder.AddInt(0, addingType, 0); }
  public static void AddCountMinimum(FlatBufferBuilder builder, int countMinimum) { builder.AddInt(1, countMinimum, 0); }
  public static void AddGainType(FlatBufferBuilder builder, int gainType) { builder.AddInt(2, gainType, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(3, nameOffset.Value, 0); }
  public static void AddGrade(FlatBufferBuilder builder, int grade) { builder.AddInt(4, grade, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(5, iconOffset.Value, 0); }
  public static void AddIconAtlas(FlatBufferBuilder builder, StringOffset iconAtlasOffset) { builder.AddOffset(6, iconAtlasOffset.Value, 0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(7, instructionOffset.Value, 0); }
  public static void AddInstruction2(FlatBufferBuilder builder, StringOffset instruction2Offset) { builder.AddOffset(8, instruction2Offset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(9, kind, 0); }
  public static void AddNoticePopupDisplay(FlatBufferBuilder builder, bool noticePopupDisplay) { builder.AddBool(10, noticePopupDisplay, false); }
  /// <summary>
  /// Because structs are stored inline, the IntPair must be written into the builder immediately
  /// before this call while the table is open; an offset of 0 equals the default and stores
  /// nothing.
  /// </summary>
  public static void AddResearchCondition(FlatBufferBuilder builder, Offset<IntPair> researchConditionOffset) { builder.AddStruct(11, researchConditionOffset.Value, 0); }
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(12, type, 0); }
  public static void AddUseType(FlatBufferBuilder builder, int useType) { builder.AddInt(13, useType, 0); }
  public static void AddValue1(FlatBufferBuilder builder, short value1) { builder.AddShort(14, value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, int value2) { builder.AddInt(15, value2, 0); }
  public static void AddValue3(FlatBufferBuilder builder, int value3) { builder.AddInt(16, value3, 0); }
  public static void AddValue4(FlatBufferBuilder builder, int value4) { builder.AddInt(17, value4, 0); }
  public static void AddValue5(FlatBufferBuilder builder, int value5) { builder.AddInt(18, value5, 0); }
  public static void AddValue6(FlatBufferBuilder builder, int value6) { builder.AddInt(19, value6, 0); }
  public static void AddValue7(FlatBufferBuilder builder, int value7) { builder.AddInt(20, value7, 0); }
  public static void AddVolume(FlatBufferBuilder builder, StringOffset volumeOffset) { builder.AddOffset(21, volumeOffset.Value, 0); }
  /// <summary>
  /// EndObject writes the vtable, reusing an identical earlier one when present, and returns the
  /// offset that an ItemInfoDatas vector expects.
  /// </summary>
  public static Offset<ItemInfoData> EndItemInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ItemInfoData>(o);
  }
};


}
