/*
 * Reads and builds a FlatBuffers table of reward fields: three ints, a vector of IntPair structs,
 * six resource amounts, four strings and a byte. Each read accessor looks up its vtable slot and
 * returns 0 or null when the field was not stored, so absent and default values read the same.
 * Building is either one CreatePlatformRewardData call or StartPlatformRewardData, the Add calls
 * and EndPlatformRewardData, and strings and the vector must be created before the table starts.
 * The returned offset is what PlatformRewardDatas.CreatePlatformRewardsVector takes.
 */
using System;
using FlatBuffers;

namespace Datas
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class PlatformRewardData : Table {
  public PlatformRewardData() { }
  public static PlatformRewardData GetRootAsPlatformRewardData(ByteBuffer _bb) { return GetRootAsPlatformRewardData(_bb, new PlatformRewardData()); }
  public static PlatformRewardData GetRootAsPlatformRewardData(ByteBuffer _bb, PlatformRewardData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PlatformRewardData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field 0, and each later field's slot is 2 higher, matching the index its Add method
  /// uses; for example, Kind at slot 8 is field 2.
  /// </summary>
  public int ItemId { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Type { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public IntPair GetItemKind(int j) { return GetItemKind(new IntPair(), j); }
  /// <summary>
  /// IntPair elements are structs stored inline, 8 bytes each, so element j is at vector start plus
  /// j*8 with no indirection; j is not bounds-checked against ItemKindLength.
  /// </summary>
  public IntPair GetItemKind(IntPair obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int ItemKindLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public int Food { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Iron { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Oil { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Silver { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Gold { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Stamina { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Decodes the stored UTF-8 string on each call; GetTitleBytes gives the raw bytes without
  /// allocating a string, or null when absent.
  /// </summary>
  public string Title { get { int o = __offset(24); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(24); }
  public string HelpDesc { get { int o = __offset(26); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetHelpDescBytes() { return __vector_as_arraysegment(26); }
  /// <summary>
  /// Read as a single byte, matching AddByte in AddMailType, while the other scalar getters read
  /// 4-byte ints.
  /// </summary>
  public byte MailType { get { int o = __offset(28); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public string MailTitle { get { int o = __offset(30); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetMailTitleBytes() { return __vector_as_arraysegment(30); }
  public string MailMsg { get { int o = __offset(32); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetMailMsgBytes() { return __vector_as_arraysegment(32); }

  public static Offset<PlatformRewardData> CreatePlatformRewardData(FlatBufferBuilder builder,
      int itemId = 0,
      int type = 0,
      int kind = 0,
      VectorOffset itemKindOffset = default(VectorOffset),
      int food = 0,
      int iron = 0,
      int oil = 0,
      int silver = 0,
      int gold = 0,
      int stamina = 0,
      StringOffset titleOffset = default(StringOffset),
      StringOffset helpDescOffset = default(StringOffset),
      byte mailType = 0,
      StringOffset mailTitleOffset = default(StringOffset),
      StringOffset mailMsgOffset = default(StringOffset)) {
    // 15 is the field count and must equal the highest field index plus one (MailMsg is field 14).
    builder.StartObject(15);
    // Fields go in by size: offsets and ints first and the one-byte MailType last, which keeps
    // padding inside the table small. The read side does not depend on this order.
    AddMailMsg(builder, mailMsgOffset);
    AddMailTitle(builder, mailTitleOffset);
    AddHelpDesc(builder, helpDescOffset);
    AddTitle(builder, titleOffset);
    AddStamina(builder, stamina);
    AddGold(builder, gold);
    AddSilver(builder, silver);
    AddOil(builder, oil);
    AddIron(builder, iron);
    AddFood(builder, food);
    AddItemKind(builder, itemKindOffset);
    AddKind(builder, kind);
    AddType(builder, type);
    AddItemId(builder, itemId);
    AddMailType(builder, mailType);
    return EndPlatformRewardData(builder);
  }

  public static void StartPlatformRewardData(FlatBufferBuilder builder) { builder.StartObject(15); }
  /// <summary>
  /// The trailing 0 is the default: a value equal to it is not written unless the builder forces
  /// defaults, and the getter then reads 0 from the missing slot.
  /// </summary>
  public static void AddItemId(FlatBufferBuilder builder, int itemId) { builder.AddInt(0, itemId, 0); }
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(1, type, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(2, kind, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, VectorOffset itemKindOffset) { builder.AddOffset(3, itemKindOffset.Value, 0); }
  /// <summary>
  /// Each element is 8 bytes aligned to 4. There is no array helper, so after this call the caller
  /// writes the IntPair structs last to first and ends the vector on the builder.
  /// </summary>
  public static void StartItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static void AddFood(FlatBufferBuilder builder, int food) { builder.AddInt(4, food, 0); }
  public static void AddIron(FlatBufferBuilder builder, int iron) { builder.AddInt(5, iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, int oil) { builder.AddInt(6, oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, int silver) { builder.AddInt(7, silver, 0); }
  public static void AddGold(FlatBufferBuilder builder, int gold) { builder.AddInt(8, gold, 0); }
  public static void AddStamina(FlatBufferBuilder builder, int stamina) { builder.AddInt(9, stamina, 0); }
  public static void AddTitle(FlatBufferBuilder builder, StringOffset titleOffset) { builder.AddOffset(10, titleOffset.Value, 0); }
  public static void AddHelpDesc(FlatBufferBuilder builder, StringOffset helpDescOffset) { builder.AddOffset(11, helpDescOffset.Value, 0); }
  public static void AddMailType(FlatBufferBuilder builder, byte mailType) { builder.AddByte(12, mailType, 0); }
  public static void AddMailTitle(FlatBufferBuilder builder, StringOffset mailTitleOffset) { builder.AddOffset(13, mailTitleOffset.Value, 0); }
  public static void AddMailMsg(FlatBufferBuilder builder, StringOffset mailMsgOffset) { builder.AddOffset(14, mailMsgOffset.Value, 0); }
  public static Offset<PlatformRewardData> EndPlatformRewardData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PlatformRewardData>(o);
  }
};


}
