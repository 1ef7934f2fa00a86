/*
 * Defines the FlatBuffers table types for equipment messages: disassembly request, start and step,
 * an equipment list notice, reforge results and reforge buff lists. Each type works in two
 * directions. To read, GetRootAs… reads the root offset from a received ByteBuffer and binds a
 * reusable view whose properties read fields from the buffer on each access. To write, Create… (or
 * Start…, Add…, End…) writes fields into a FlatBufferBuilder, and Finish…Buffer stamps the root
 * offset. Nested tables and vectors must be built before the parent table is started, because the
 * builder holds only one open object at a time.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

/// <summary>
/// Request table with a single slot holding a 64-bit equipment id.
/// </summary>
public sealed class GS_EQUIPMENT_DISASSEMBLE_REQ : Table {
  /// <summary>
  /// Convenience overload that allocates a new view on each call; the second overload lets a caller
  /// reuse one instance across many messages.
  /// </summary>
  public static GS_EQUIPMENT_DISASSEMBLE_REQ GetRootAsGS_EQUIPMENT_DISASSEMBLE_REQ(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_DISASSEMBLE_REQ(_bb, new GS_EQUIPMENT_DISASSEMBLE_REQ()); }
  /// <summary>
  /// The buffer starts with a 32-bit offset to the root table, relative to the read position. With
  /// Position 0 and a stored value of 12, the table is bound at byte 12.
  /// </summary>
  public static GS_EQUIPMENT_DISASSEMBLE_REQ GetRootAsGS_EQUIPMENT_DISASSEMBLE_REQ(ByteBuffer _bb, GS_EQUIPMENT_DISASSEMBLE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Only records where the table starts and which buffer backs it, then returns this for chaining;
  /// nothing is copied, so the buffer must stay unchanged while the view is in use.
  /// </summary>
  public GS_EQUIPMENT_DISASSEMBLE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is slot 0. If the slot is absent the getter returns 0, and since AddLong does
  /// not write a value equal to its default 0, a sent id of 0 and a missing id read the same.
  /// </summary>
  public long EquipmentID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_EQUIPMENT_DISASSEMBLE_REQ> CreateGS_EQUIPMENT_DISASSEMBLE_REQ(FlatBufferBuilder builder,
      long EquipmentID = 0) {
    // The 1 is the slot count and must cover the highest slot index used by the Add… methods, here
    // 0.
    builder.StartObject(1);
    GS_EQUIPMENT_DISASSEMBLE_REQ.AddEquipmentID(builder, EquipmentID);
    return GS_EQUIPMENT_DISASSEMBLE_REQ.EndGS_EQUIPMENT_DISASSEMBLE_REQ(builder);
  }

  public static void StartGS_EQUIPMENT_DISASSEMBLE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Slot 0 here is what the reader finds at vtable offset 4; changing the index without changing
  /// the getter breaks decoding.
  /// </summary>
  public static void AddEquipmentID(FlatBufferBuilder builder, long EquipmentID) { builder.AddLong(0, EquipmentID, 0); }
  public static Offset<GS_EQUIPMENT_DISASSEMBLE_REQ> EndGS_EQUIPMENT_DISASSEMBLE_REQ(FlatBufferBuilder builder) {
    // EndObject writes the vtable for the open table and returns its position; every Add… call for
    // this table must come before it.
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_DISASSEMBLE_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs… later reads; call it once, on the outermost table,
  /// after all content is written.
  /// </summary>
  public static void FinishGS_EQUIPMENT_DISASSEMBLE_REQBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_DISASSEMBLE_REQ> offset) { builder.Finish(offset.Value); }
};

/// <summary>
/// Three-slot notice: Result in slot 0, EquipmentID in slot 1, DisassembleItemKind in slot 2.
/// </summary>
public sealed class GS_EQUIPMENT_DISASSEMBLE_START_NFY : Table {
  public static GS_EQUIPMENT_DISASSEMBLE_START_NFY GetRootAsGS_EQUIPMENT_DISASSEMBLE_START_NFY(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_DISASSEMBLE_START_NFY(_bb, new GS_EQUIPMENT_DISASSEMBLE_START_NFY()); }
  public static GS_EQUIPMENT_DISASSEMBLE_START_NFY GetRootAsGS_EQUIPMENT_DISASSEMBLE_START_NFY(ByteBuffer _bb, GS_EQUIPMENT_DISASSEMBLE_START_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_DISASSEMBLE_START_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot n is read at vtable offset 4 + 2·n, so Result, EquipmentID and DisassembleItemKind sit at
  /// offsets 4, 6 and 8. Each reads 0 when absent.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long EquipmentID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DisassembleItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EQUIPMENT_DISASSEMBLE_START_NFY> CreateGS_EQUIPMENT_DISASSEMBLE_START_NFY(FlatBufferBuilder builder,
      int Result = 0,
      long EquipmentID = 0,
      int DisassembleItemKind = 0) {
    // The 8-byte long is added before the 4-byte ints so the builder needs less alignment padding;
    // the slot index, not the call order, decides where each field is read back.
    builder.StartObject(3);
    GS_EQUIPMENT_DISASSEMBLE_START_NFY.AddEquipmentID(builder, EquipmentID);
    GS_EQUIPMENT_DISASSEMBLE_START_NFY.AddDisassembleItemKind(builder, DisassembleItemKind);
    GS_EQUIPMENT_DISASSEMBLE_START_NFY.AddResult(builder, Result);
    return GS_EQUIPMENT_DISASSEMBLE_START_NFY.EndGS_EQUIPMENT_DISASSEMBLE_START_NFY(builder);
  }

  /// <summary>
  /// Manual path for callers building field by field: Start, any subset of Add calls in any order,
  /// then End. Unset slots read back as 0.
  /// </summary>
  public static void StartGS_EQUIPMENT_DISASSEMBLE_START_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddEquipmentID(FlatBufferBuilder builder, long EquipmentID) { builder.AddLong(1, EquipmentID, 0); }
  public static void AddDisassembleItemKind(FlatBufferBuilder builder, int DisassembleItemKind) { builder.AddInt(2, DisassembleItemKind, 0); }
  public static Offset<GS_EQUIPMENT_DISASSEMBLE_START_NFY> EndGS_EQUIPMENT_DISASSEMBLE_START_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_DISASSEMBLE_START_NFY>(o);
  }
  public static void FinishGS_EQUIPMENT_DISASSEMBLE_START_NFYBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_DISASSEMBLE_START_NFY> offset) { builder.Finish(offset.Value); }
};

/// <summary>
/// Eight-slot step result mixing long, int, byte and float fields; slot indices 0 to 7 follow the
/// Add… methods below.
/// </summary>
public sealed class GS_EQUIPMENT_DISASSEMBLE_STEP_ACK : Table {
  public static GS_EQUIPMENT_DISASSEMBLE_STEP_ACK GetRootAsGS_EQUIPMENT_DISASSEMBLE_STEP_ACK(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_DISASSEMBLE_STEP_ACK(_bb, new GS_EQUIPMENT_DISASSEMBLE_STEP_ACK()); }
  public static GS_EQUIPMENT_DISASSEMBLE_STEP_ACK GetRootAsGS_EQUIPMENT_DISASSEMBLE_STEP_ACK(ByteBuffer _bb, GS_EQUIPMENT_DISASSEMBLE_STEP_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_DISASSEMBLE_STEP_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long EquipmentID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int StemNum { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A single byte at vtable offset 12 (slot 4), so only values 0 to 255 can be carried.
  /// </summary>
  public byte ItemIndex { get { int o = __offset(12); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// Float at slot 5; a value of 0.0 is not written and reads back as 0 like an absent field.
  /// </summary>
  public float ItemValue { get { int o = __offset(14); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0; } }
  public int DisassembleItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DisassembleItemCount { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EQUIPMENT_DISASSEMBLE_STEP_ACK> CreateGS_EQUIPMENT_DISASSEMBLE_STEP_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long EquipmentID = 0,
      int StemNum = 0,
      int ItemKind = 0,
      byte ItemIndex = 0,
      float ItemValue = 0,
      int DisassembleItemKind = 0,
      int DisassembleItemCount = 0) {
    // Fields go in by size: the long first, then the 4-byte int and float fields in falling slot
    // order (7, 6, 5, 3, 2, 0), and the 1-byte ItemIndex last, which keeps padding small.
    builder.StartObject(8);
    GS_EQUIPMENT_DISASSEMBLE_STEP_ACK.AddEquipmentID(builder, EquipmentID);
    GS_EQUIPMENT_DISASSEMBLE_STEP_ACK.AddDisassembleItemCount(builder, DisassembleItemCount);
    GS_EQUIPMENT_DISASSEMBLE_STEP_ACK.AddDisassembleItemKind(builder, DisassembleItemKind);
    GS_EQUIPMENT_DISASSEMBLE_STEP_ACK.AddItemValue(builder, ItemValue);
    GS_EQUIPMENT_DISASSEMBLE_STEP_ACK.AddItemKind(builder, ItemKind);
    GS_EQUIPMENT_DISASSEMBLE_STEP_ACK.AddStemNum(builder, StemNum);
    GS_EQUIPMENT_DISASSEMBLE_STEP_ACK.AddResult(builder, Result);
    // Added after all wider fields so its single byte does not force padding before a 4- or 8-byte
    // value.
    GS_EQUIPMENT_DISASSEMBLE_STEP_ACK.AddItemIndex(builder, ItemIndex);
    return GS_EQUIPMENT_DISASSEMBLE_STEP_ACK.EndGS_EQUIPMENT_DISASSEMBLE_STEP_ACK(builder);
  }

  public static void StartGS_EQUIPMENT_DISASSEMBLE_STEP_ACK(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddEquipmentID(FlatBufferBuilder builder, long EquipmentID) { builder.AddLong(1, EquipmentID, 0); }
  public static void AddStemNum(FlatBufferBuilder builder, int StemNum) { builder.AddInt(2, StemNum, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(3, ItemKind, 0); }
  /// <summary>
  /// Slot 4 matches the ItemIndex getter at vtable offset 12; AddByte skips the write when the
  /// value equals the default 0.
  /// </summary>
  public static void AddItemIndex(FlatBufferBuilder builder, byte ItemIndex) { builder.AddByte(4, ItemIndex, 0); }
  public static void AddItemValue(FlatBufferBuilder builder, float ItemValue) { builder.AddFloat(5, ItemValue, 0); }
  public static void AddDisassembleItemKind(FlatBufferBuilder builder, int DisassembleItemKind) { builder.AddInt(6, DisassembleItemKind, 0); }
  public static void AddDisassembleItemCount(FlatBufferBuilder builder, int DisassembleItemCount) { builder.AddInt(7, DisassembleItemCount, 0); }
  public static Offset<GS_EQUIPMENT_DISASSEMBLE_STEP_ACK> EndGS_EQUIPMENT_DISASSEMBLE_STEP_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_DISASSEMBLE_STEP_ACK>(o);
  }
  public static void FinishGS_EQUIPMENT_DISASSEMBLE_STEP_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_DISASSEMBLE_STEP_ACK> offset) { builder.Finish(offset.Value); }
};

/// <summary>
/// Three-slot step request: EquipmentID in slot 0, StempNum in slot 1, DisassembleItemCount in slot
/// 2. The slot layout differs from the step result table, so the two cannot be read with each
/// other's accessors.
/// </summary>
public sealed class GS_EQUIPMENT_DISASSEMBLE_STEP_REQ : Table {
  public static GS_EQUIPMENT_DISASSEMBLE_STEP_REQ GetRootAsGS_EQUIPMENT_DISASSEMBLE_STEP_REQ(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_DISASSEMBLE_STEP_REQ(_bb, new GS_EQUIPMENT_DISASSEMBLE_STEP_REQ()); }
  public static GS_EQUIPMENT_DISASSEMBLE_STEP_REQ GetRootAsGS_EQUIPMENT_DISASSEMBLE_STEP_REQ(ByteBuffer _bb, GS_EQUIPMENT_DISASSEMBLE_STEP_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_DISASSEMBLE_STEP_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long EquipmentID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Read from vtable offset 6 (slot 1), matching AddStempNum's slot index.
  /// </summary>
  public int StempNum { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DisassembleItemCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EQUIPMENT_DISASSEMBLE_STEP_REQ> CreateGS_EQUIPMENT_DISASSEMBLE_STEP_REQ(FlatBufferBuilder builder,
      long EquipmentID = 0,
      int StempNum = 0,
      int DisassembleItemCount = 0) {
    // Same size-first order: the long goes in first, then the two ints in falling slot order.
    builder.StartObject(3);
    GS_EQUIPMENT_DISASSEMBLE_STEP_REQ.AddEquipmentID(builder, EquipmentID);
    GS_EQUIPMENT_DISASSEMBLE_STEP_REQ.AddDisassembleItemCount(builder, DisassembleItemCount);
    GS_EQUIPMENT_DISASSEMBLE_STEP_REQ.AddStempNum(builder, StempNum);
    return GS_EQUIPMENT_DISASSEMBLE_STEP_REQ.EndGS_EQUIPMENT_DISASSEMBLE_STEP_REQ(builder);
  }

  public static void StartGS_EQUIPMENT_DISASSEMBLE_STEP_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddEquipmentID(FlatBufferBuilder builder, long EquipmentID) { builder.AddLong(0, EquipmentID, 0); }
  public static void AddStempNum(FlatBufferBuilder builder, int StempNum) { builder.AddInt(1, StempNum, 0); }
  public static void AddDisassembleItemCount(FlatBufferBuilder builder, int DisassembleItemCount) { builder.AddInt(2, DisassembleItemCount, 0); }
  public static Offset<GS_EQUIPMENT_DISASSEMBLE_STEP_REQ> EndGS_EQUIPMENT_DISASSEMBLE_STEP_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_DISASSEMBLE_STEP_REQ>(o);
  }
  public static void FinishGS_EQUIPMENT_DISASSEMBLE_STEP_REQBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_DISASSEMBLE_STEP_REQ> offset) { builder.Finish(offset.Value); }
};

/// <summary>
/// Notice carrying a vector of EQUIPMENT sub-tables in slot 0.
/// </summary>
public sealed class GS_EQUIPMENT_NFY : Table {
  public static GS_EQUIPMENT_NFY GetRootAsGS_EQUIPMENT_NFY(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_NFY(_bb, new GS_EQUIPMENT_NFY()); }
  public static GS_EQUIPMENT_NFY GetRootAsGS_EQUIPMENT_NFY(ByteBuffer _bb, GS_EQUIPMENT_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a new EQUIPMENT view for each call; in loops the overload taking an existing object
  /// avoids that.
  /// </summary>
  public EQUIPMENT GetInfos(int j) { return GetInfos(new EQUIPMENT(), j); }
  /// <summary>
  /// __vector(o) gives the first element after the vector's length prefix. Each element is a 4-byte
  /// relative offset, so element j sits at start + j·4 and __indirect follows it to the sub-table.
  /// Returns null when the field is absent; j must stay within 0 to InfosLength − 1.
  /// </summary>
  public EQUIPMENT GetInfos(EQUIPMENT obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Gives 0 when the vector field is absent, so a loop bounded by this length reads nothing from
  /// an empty notice.
  /// </summary>
  public int InfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_EQUIPMENT_NFY> CreateGS_EQUIPMENT_NFY(FlatBufferBuilder builder,
      VectorOffset infosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_EQUIPMENT_NFY.AddInfos(builder, infosOffset);
    return GS_EQUIPMENT_NFY.EndGS_EQUIPMENT_NFY(builder);
  }

  public static void StartGS_EQUIPMENT_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddInfos(FlatBufferBuilder builder, VectorOffset infosOffset) { builder.AddOffset(0, infosOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the end of the buffer backwards, so offsets are added from the last
  /// element to the first to leave data[0] first. StartVector(4, n, 4) reserves n elements of 4
  /// bytes each, aligned to 4.
  /// </summary>
  public static VectorOffset CreateInfosVector(FlatBufferBuilder builder, Offset<EQUIPMENT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Manual alternative: after this call the caller adds each element offset in reverse order and
  /// closes the vector with builder.EndVector().
  /// </summary>
  public static void StartInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_EQUIPMENT_NFY> EndGS_EQUIPMENT_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_NFY>(o);
  }
  public static void FinishGS_EQUIPMENT_NFYBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_NFY> offset) { builder.Finish(offset.Value); }
};

/// <summary>
/// Reforge result with eleven slots: scalars, three nested tables (Equip, ReforgeBuff and the two
/// ITEMs), a vector of REFORGE_DATA and step counters.
/// </summary>
public sealed class GS_EQUIPMENT_REFORGE_ACK : Table {
  public static GS_EQUIPMENT_REFORGE_ACK GetRootAsGS_EQUIPMENT_REFORGE_ACK(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_REFORGE_ACK(_bb, new GS_EQUIPMENT_REFORGE_ACK()); }
  public static GS_EQUIPMENT_REFORGE_ACK GetRootAsGS_EQUIPMENT_REFORGE_ACK(ByteBuffer _bb, GS_EQUIPMENT_REFORGE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_REFORGE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BeforeGrade { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Each access allocates a new EQUIPMENT view; use GetEquip with an existing object to avoid that
  /// in repeated reads.
  /// </summary>
  public EQUIPMENT Equip { get { return GetEquip(new EQUIPMENT()); } }
  /// <summary>
  /// The slot stores a relative offset, and __indirect(o + bb_pos) follows it to the nested table.
  /// Returns null when the slot is absent, so callers must check before using it.
  /// </summary>
  public EQUIPMENT GetEquip(EQUIPMENT obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public EQUIP_REFORGE_BUFF ReforgeBuff { get { return GetReforgeBuff(new EQUIP_REFORGE_BUFF()); } }
  public EQUIP_REFORGE_BUFF GetReforgeBuff(EQUIP_REFORGE_BUFF obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public REFORGE_DATA GetReforgeData(int j) { return GetReforgeData(new REFORGE_DATA(), j); }
  /// <summary>
  /// Same vector access as the other lists: element j is the offset at vector start + j·4, resolved
  /// with __indirect. Null if the field is missing.
  /// </summary>
  public REFORGE_DATA GetReforgeData(REFORGE_DATA obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ReforgeDataLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Slot 5 at vtable offset 14, read as 8 bytes; reads 0 when absent.
  /// </summary>
  public long BuffUID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int MaxGrade { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ITEM ItemSub { get { return GetItemSub(new ITEM()); } }
  /// <summary>
  /// ItemSub and ItemTotal are separate slots (7 and 8) of the same ITEM type, read at vtable
  /// offsets 18 and 20.
  /// </summary>
  public ITEM GetItemSub(ITEM obj) { int o = __offset(18); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public ITEM ItemTotal { get { return GetItemTotal(new ITEM()); } }
  public ITEM GetItemTotal(ITEM obj) { int o = __offset(20); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public int StepNumber { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StepNumberMax { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Equip, ReforgeBuff, ReforgeData, Item_Sub and Item_Total must be offsets built earlier on the
  /// same builder. Any left at default(…) has value 0, which AddOffset skips, so its getter returns
  /// null.
  /// </summary>
  public static Offset<GS_EQUIPMENT_REFORGE_ACK> CreateGS_EQUIPMENT_REFORGE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int BeforeGrade = 0,
      Offset<EQUIPMENT> EquipOffset = default(Offset<EQUIPMENT>),
      Offset<EQUIP_REFORGE_BUFF> ReforgeBuffOffset = default(Offset<EQUIP_REFORGE_BUFF>),
      VectorOffset ReforgeDataOffset = default(VectorOffset),
      long BuffUID = 0,
      int MaxGrade = 0,
      Offset<ITEM> Item_SubOffset = default(Offset<ITEM>),
      Offset<ITEM> Item_TotalOffset = default(Offset<ITEM>),
      int StepNumber = 0,
      int StepNumber_Max = 0) {
    // Only BuffUID is 8 bytes, so it goes first. The rest are 4-byte ints or offsets and are added
    // in falling slot order from 10 down to 0.
    builder.StartObject(11);
    GS_EQUIPMENT_REFORGE_ACK.AddBuffUID(builder, BuffUID);
    // The StepNumber_Max parameter feeds slot 10, which the reader exposes as StepNumberMax.
    GS_EQUIPMENT_REFORGE_ACK.AddStepNumberMax(builder, StepNumber_Max);
    GS_EQUIPMENT_REFORGE_ACK.AddStepNumber(builder, StepNumber);
    GS_EQUIPMENT_REFORGE_ACK.AddItemTotal(builder, Item_TotalOffset);
    GS_EQUIPMENT_REFORGE_ACK.AddItemSub(builder, Item_SubOffset);
    GS_EQUIPMENT_REFORGE_ACK.AddMaxGrade(builder, MaxGrade);
    GS_EQUIPMENT_REFORGE_ACK.AddReforgeData(builder, ReforgeDataOffset);
    GS_EQUIPMENT_REFORGE_ACK.AddReforgeBuff(builder, ReforgeBuffOffset);
    GS_EQUIPMENT_REFORGE_ACK.AddEquip(builder, EquipOffset);
    GS_EQUIPMENT_REFORGE_ACK.AddBeforeGrade(builder, BeforeGrade);
    GS_EQUIPMENT_REFORGE_ACK.AddResult(builder, Result);
    return GS_EQUIPMENT_REFORGE_ACK.EndGS_EQUIPMENT_REFORGE_ACK(builder);
  }

  public static void StartGS_EQUIPMENT_REFORGE_ACK(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddBeforeGrade(FlatBufferBuilder builder, int BeforeGrade) { builder.AddInt(1, BeforeGrade, 0); }
  public static void AddEquip(FlatBufferBuilder builder, Offset<EQUIPMENT> EquipOffset) { builder.AddOffset(2, EquipOffset.Value, 0); }
  public static void AddReforgeBuff(FlatBufferBuilder builder, Offset<EQUIP_REFORGE_BUFF> ReforgeBuffOffset) { builder.AddOffset(3, ReforgeBuffOffset.Value, 0); }
  public static void AddReforgeData(FlatBufferBuilder builder, VectorOffset ReforgeDataOffset) { builder.AddOffset(4, ReforgeDataOffset.Value, 0); }
  /// <summary>
  /// Builds the REFORGE_DATA vector back to front, as with the Infos vector; the result is passed
  /// to AddReforgeData or to the Create method.
  /// </summary>
  public static VectorOffset CreateReforgeDataVector(FlatBufferBuilder builder, Offset<REFORGE_DATA>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartReforgeDataVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddBuffUID(FlatBufferBuilder builder, long BuffUID) { builder.AddLong(5, BuffUID, 0); }
  public static void AddMaxGrade(FlatBufferBuilder builder, int MaxGrade) { builder.AddInt(6, MaxGrade, 0); }
  public static void AddItemSub(FlatBufferBuilder builder, Offset<ITEM> ItemSubOffset) { builder.AddOffset(7, ItemSubOffset.Value, 0); }
  /// <summary>
  /// Slot 8, read by GetItemTotal at vtable offset 20; the ITEM must be finished before this table
  /// is started.
  /// </summary>
  public static void AddItemTotal(FlatBufferBuilder builder, Offset<ITEM> ItemTotalOffset) { builder.AddOffset(8, ItemTotalOffset.Value, 0); }
  public static void AddStepNumber(FlatBufferBuilder builder, int StepNumber) { builder.AddInt(9, StepNumber, 0); }
  public static void AddStepNumberMax(FlatBufferBuilder builder, int StepNumberMax) { builder.AddInt(10, StepNumberMax, 0); }
  public static Offset<GS_EQUIPMENT_REFORGE_ACK> EndGS_EQUIPMENT_REFORGE_ACK(FlatBufferBuilder builder) {
    // Closes the reforge table. Nested tables and vectors must be complete before
    // StartGS_EQUIPMENT_REFORGE_ACK, not between Start and End.
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_REFORGE_ACK>(o);
  }
  public static void FinishGS_EQUIPMENT_REFORGE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_REFORGE_ACK> offset) { builder.Finish(offset.Value); }
};

/// <summary>
/// Answer holding one vector of EQUIP_REFORGE_BUFF tables in slot 0.
/// </summary>
public sealed class GS_EQUIPMENT_REFORGE_BUFF_GET_ACK : Table {
  public static GS_EQUIPMENT_REFORGE_BUFF_GET_ACK GetRootAsGS_EQUIPMENT_REFORGE_BUFF_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_REFORGE_BUFF_GET_ACK(_bb, new GS_EQUIPMENT_REFORGE_BUFF_GET_ACK()); }
  public static GS_EQUIPMENT_REFORGE_BUFF_GET_ACK GetRootAsGS_EQUIPMENT_REFORGE_BUFF_GET_ACK(ByteBuffer _bb, GS_EQUIPMENT_REFORGE_BUFF_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_REFORGE_BUFF_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public EQUIP_REFORGE_BUFF GetReforgeBuffs(int j) { return GetReforgeBuffs(new EQUIP_REFORGE_BUFF(), j); }
  /// <summary>
  /// Resolves element j through its stored offset; returns null when the vector is absent, and j
  /// must be below ReforgeBuffsLength.
  /// </summary>
  public EQUIP_REFORGE_BUFF GetReforgeBuffs(EQUIP_REFORGE_BUFF obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Gives 0 when no buff vector was written, so loops over the buffs run zero times.
  /// </summary>
  public int ReforgeBuffsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_EQUIPMENT_REFORGE_BUFF_GET_ACK> CreateGS_EQUIPMENT_REFORGE_BUFF_GET_ACK(FlatBufferBuilder builder,
      VectorOffset ReforgeBuffsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_EQUIPMENT_REFORGE_BUFF_GET_ACK.AddReforgeBuffs(builder, ReforgeBuffsOffset);
    return GS_EQUIPMENT_REFORGE_BUFF_GET_ACK.EndGS_EQUIPMENT_REFORGE_BUFF_GET_ACK(builder);
  }

  public static void StartGS_EQUIPMENT_REFORGE_BUFF_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddReforgeBuffs(FlatBufferBuilder builder, VectorOffset ReforgeBuffsOffset) { builder.AddOffset(0, ReforgeBuffsOffset.Value, 0); }
  /// <summary>
  /// Adds buff offsets from last to first so the finished vector keeps the array's order; each
  /// EQUIP_REFORGE_BUFF must be finished before this call.
  /// </summary>
  public static VectorOffset CreateReforgeBuffsVector(FlatBufferBuilder builder, Offset<EQUIP_REFORGE_BUFF>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Manual form: call this, add each buff offset in reverse order, then close with
  /// builder.EndVector() and pass the result to AddReforgeBuffs.
  /// </summary>
  public static void StartReforgeBuffsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_EQUIPMENT_REFORGE_BUFF_GET_ACK> EndGS_EQUIPMENT_REFORGE_BUFF_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_REFORGE_BUFF_GET_ACK>(o);
  }
  /// <summary>
  /// Finishes the buffer with this table as root, so GetRootAsGS_EQUIPMENT_REFORGE_BUFF_GET_ACK can
  /// bind it on the receiving side.
  /// </summary>
  public static void FinishGS_EQUIPMENT_REFORGE_BUFF_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_REFORGE_BUFF_GET_ACK> offset) { builder.Finish(offset.Value); }
};
}
