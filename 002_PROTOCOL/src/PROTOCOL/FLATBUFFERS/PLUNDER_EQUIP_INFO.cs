// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Seventeen fields. Slots 0–3 are byte vectors, slots 4–15 are scalars, and slot 16 references an
/// EQUIPMENT table. The vtable offset is 4 + 2 × slot, so slot 16 is read at 36.
/// </summary>
public sealed class PLUNDER_EQUIP_INFO : Table {
  public static PLUNDER_EQUIP_INFO GetRootAsPLUNDER_EQUIP_INFO(ByteBuffer _bb) { return GetRootAsPLUNDER_EQUIP_INFO(_bb, new PLUNDER_EQUIP_INFO()); }
  public static PLUNDER_EQUIP_INFO GetRootAsPLUNDER_EQUIP_INFO(ByteBuffer _bb, PLUNDER_EQUIP_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PLUNDER_EQUIP_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __vector(o) follows the stored offset past the length prefix to the first byte, so j is
  /// 0-based; valid j runs from 0 to AttackerGuildNicknameLength − 1. An omitted vector returns 0
  /// for any j.
  /// </summary>
  public byte GetAttackerGuildNickname(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  /// <summary>
  /// Element count taken from the vector's length prefix. It is 0 both for an omitted field and for
  /// an empty vector.
  /// </summary>
  public int AttackerGuildNicknameLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns null when the field was never written and a segment over the stored bytes otherwise.
  /// Check HasValue before decoding.
  /// </summary>
  public ArraySegment<byte>? GetAttackerGuildNicknameBytes() { return __vector_as_arraysegment(4); }
  /// <summary>
  /// Same access pattern as the attacker vector, at vtable offset 6 (slot 1). Offsets 8 and 10
  /// below work the same way.
  /// </summary>
  public byte GetDefenderGuildNickname(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int DefenderGuildNicknameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetDefenderGuildNicknameBytes() { return __vector_as_arraysegment(6); }
  public byte GetAttackerUserName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int AttackerUserNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetAttackerUserNameBytes() { return __vector_as_arraysegment(8); }
  public byte GetDefenderUserName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int DefenderUserNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetDefenderUserNameBytes() { return __vector_as_arraysegment(10); }
  /// <summary>
  /// Scalars from here on are read inline at bb_pos plus the field offset found in the vtable.
  /// </summary>
  public sbyte Tier { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  /// <summary>
  /// CellX and CellY are shorts, limited to -32768..32767.
  /// </summary>
  public short CellX { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long WorkID { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UserID { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BuildID { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ShipID { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// An sbyte: only -128 to 127 fit.
  /// </summary>
  public sbyte COMMANDTYPE { get { int o = __offset(26); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long STARTTIME { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long COMPLETETIME { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long VALUE0 { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long VALUE1 { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Each read of this property allocates a fresh EQUIPMENT wrapper. For repeated reads,
  /// GetEquipItem with one reused object avoids that allocation.
  /// </summary>
  public EQUIPMENT EquipItem { get { return GetEquipItem(new EQUIPMENT()); } }
  /// <summary>
  /// The slot holds a relative offset. __indirect(o + bb_pos) adds it to the slot's own position to
  /// reach the child table. When the field is absent the result is null, so callers must check
  /// before use.
  /// </summary>
  public EQUIPMENT GetEquipItem(EQUIPMENT obj) { int o = __offset(36); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  /// <summary>
  /// The vector and EquipItem offsets must come from objects already finished on this same builder,
  /// because nothing else can be built while this table is open. Their defaults have Value 0 and
  /// are skipped, which leaves those fields absent.
  /// </summary>
  public static Offset<PLUNDER_EQUIP_INFO> CreatePLUNDER_EQUIP_INFO(FlatBufferBuilder builder,
      VectorOffset AttackerGuildNicknameOffset = default(VectorOffset),
      VectorOffset DefenderGuildNicknameOffset = default(VectorOffset),
      VectorOffset AttackerUserNameOffset = default(VectorOffset),
      VectorOffset DefenderUserNameOffset = default(VectorOffset),
      sbyte Tier = 0,
      short CellX = 0,
      short CellY = 0,
      long WorkID = 0,
      long UserID = 0,
      long BuildID = 0,
      long ShipID = 0,
      sbyte COMMANDTYPE = 0,
      long STARTTIME = 0,
      long COMPLETETIME = 0,
      long VALUE0 = 0,
      long VALUE1 = 0,
      Offset<EQUIPMENT> EquipItemOffset = default(Offset<EQUIPMENT>)) {
    // Reserves slots 0–16. Every Add below must use an index in that range.
    builder.StartObject(17);
    // Adds the 8-byte longs first, then the 4-byte offsets, then the shorts and sbytes. The slot
    // argument in each Add, not this order, sets the field.
    PLUNDER_EQUIP_INFO.AddVALUE1(builder, VALUE1);
    PLUNDER_EQUIP_INFO.AddVALUE0(builder, VALUE0);
    PLUNDER_EQUIP_INFO.AddCOMPLETETIME(builder, COMPLETETIME);
    PLUNDER_EQUIP_INFO.AddSTARTTIME(builder, STARTTIME);
    PLUNDER_EQUIP_INFO.AddShipID(builder, ShipID);
    PLUNDER_EQUIP_INFO.AddBuildID(builder, BuildID);
    PLUNDER_EQUIP_INFO.AddUserID(builder, UserID);
    PLUNDER_EQUIP_INFO.AddWorkID(builder, WorkID);
    // AddOffset converts the builder offset into one relative to where it is written. That makes
    // the __indirect and __vector reads above land on the child.
    PLUNDER_EQUIP_INFO.AddEquipItem(builder, EquipItemOffset);
    PLUNDER_EQUIP_INFO.AddDefenderUserName(builder, DefenderUserNameOffset);
    PLUNDER_EQUIP_INFO.AddAttackerUserName(builder, AttackerUserNameOffset);
    PLUNDER_EQUIP_INFO.AddDefenderGuildNickname(builder, DefenderGuildNicknameOffset);
    PLUNDER_EQUIP_INFO.AddAttackerGuildNickname(builder, AttackerGuildNicknameOffset);
    PLUNDER_EQUIP_INFO.AddCellY(builder, CellY);
    PLUNDER_EQUIP_INFO.AddCellX(builder, CellX);
    PLUNDER_EQUIP_INFO.AddCOMMANDTYPE(builder, COMMANDTYPE);
    PLUNDER_EQUIP_INFO.AddTier(builder, Tier);
    return PLUNDER_EQUIP_INFO.EndPLUNDER_EQUIP_INFO(builder);
  }

  /// <summary>
  /// Manual path: finish any vectors and the EQUIPMENT table first, then StartPLUNDER_EQUIP_INFO,
  /// the Add calls, and EndPLUNDER_EQUIP_INFO.
  /// </summary>
  public static void StartPLUNDER_EQUIP_INFO(FlatBufferBuilder builder) { builder.StartObject(17); }
  public static void AddAttackerGuildNickname(FlatBufferBuilder builder, VectorOffset AttackerGuildNicknameOffset) { builder.AddOffset(0, AttackerGuildNicknameOffset.Value, 0); }
  /// <summary>
  /// StartVector(1, n, 1) reserves n one-byte elements with 1-byte alignment. The loop adds from
  /// the last byte to the first because the builder writes back to front, so data[0] reads back at
  /// index 0. For example, {1, 2, 3} is added as 3, 2, 1, and index 0 returns 1. An empty array
  /// still gives a nonzero offset, so the field reads as present with length 0.
  /// </summary>
  public static VectorOffset CreateAttackerGuildNicknameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, exactly numElems bytes must be added with AddByte, last byte first, and then
  /// EndVector returns the VectorOffset.
  /// </summary>
  public static void StartAttackerGuildNicknameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddDefenderGuildNickname(FlatBufferBuilder builder, VectorOffset DefenderGuildNicknameOffset) { builder.AddOffset(1, DefenderGuildNicknameOffset.Value, 0); }
  /// <summary>
  /// Same as CreateAttackerGuildNicknameVector. Only the slot given to the matching Add differs.
  /// </summary>
  public static VectorOffset CreateDefenderGuildNicknameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartDefenderGuildNicknameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddAttackerUserName(FlatBufferBuilder builder, VectorOffset AttackerUserNameOffset) { builder.AddOffset(2, AttackerUserNameOffset.Value, 0); }
  public static VectorOffset CreateAttackerUserNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartAttackerUserNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddDefenderUserName(FlatBufferBuilder builder, VectorOffset DefenderUserNameOffset) { builder.AddOffset(3, DefenderUserNameOffset.Value, 0); }
  public static VectorOffset CreateDefenderUserNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartDefenderUserNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddTier(FlatBufferBuilder builder, sbyte Tier) { builder.AddSbyte(4, Tier, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(5, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(6, CellY, 0); }
  public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(7, WorkID, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(8, UserID, 0); }
  public static void AddBuildID(FlatBufferBuilder builder, long BuildID) { builder.AddLong(9, BuildID, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(10, ShipID, 0); }
  public static void AddCOMMANDTYPE(FlatBufferBuilder builder, sbyte COMMANDTYPE) { builder.AddSbyte(11, COMMANDTYPE, 0); }
  public static void AddSTARTTIME(FlatBufferBuilder builder, long STARTTIME) { builder.AddLong(12, STARTTIME, 0); }
  public static void AddCOMPLETETIME(FlatBufferBuilder builder, long COMPLETETIME) { builder.AddLong(13, COMPLETETIME, 0); }
  public static void AddVALUE0(FlatBufferBuilder builder, long VALUE0) { builder.AddLong(14, VALUE0, 0); }
  public static void AddVALUE1(FlatBufferBuilder builder, long VALUE1) { builder.AddLong(15, VALUE1, 0); }
  /// <summary>
  /// Slot 16 is the last one reserved by StartObject(17).
  /// </summary>
  public static void AddEquipItem(FlatBufferBuilder builder, Offset<EQUIPMENT> EquipItemOffset) { builder.AddOffset(16, EquipItemOffset.Value, 0); }
  /// <summary>
  /// EndObject writes the vtable and returns this table's offset for a parent table or Finish.
  /// </summary>
  public static Offset<PLUNDER_EQUIP_INFO> EndPLUNDER_EQUIP_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PLUNDER_EQUIP_INFO>(o);
  }
};


}
