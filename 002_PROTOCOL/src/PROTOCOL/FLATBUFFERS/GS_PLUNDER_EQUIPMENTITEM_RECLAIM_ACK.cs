/*
 * Reads and writes one FlatBuffers table that carries a reclaim result: an int result code, six
 * long identifiers and gold amounts, four byte vectors and a nested EQUIPMENT table. Readers call
 * GetRootAs on a received ByteBuffer to point an instance at the table. Each accessor then looks
 * its field up through the vtable and falls back to zero, a zero length or null when the field is
 * absent. Writers build the byte vectors and the EQUIPMENT table first. They then call either the
 * Create method or Start, the Add methods and End, and finally Finish the buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK : Table {
  /// <summary>
  /// Allocates a new wrapper on every call; the two-argument overload lets a caller reuse one
  /// instance across messages.
  /// </summary>
  public static GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(_bb, new GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK()); }
  /// <summary>
  /// The root is found by reading the 32-bit offset stored at the buffer's current Position and
  /// adding Position to it. A buffer at Position 8 that holds 12 there yields a table at byte 20,
  /// so the buffer must still be positioned at the start of the message.
  /// </summary>
  public static GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(ByteBuffer _bb, GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Only records the table start and the buffer, so every later read goes to this same ByteBuffer.
  /// </summary>
  public GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slot 4 is field 0. __offset returns 0 when the writer left the field out, for example
  /// because AddResult skipped a value equal to its default, so an absent field and a zero read the
  /// same.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TargetUserID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long DeleteWorkID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long EquipID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CurUserGold { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GoldCurTarget { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Valid indexes run from 0 to AttackerGuildNicknameLength minus one; when the vector is absent,
  /// every index reads as 0.
  /// </summary>
  public byte GetAttackerGuildNickname(int j) { int o = __offset(18); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int AttackerGuildNicknameLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// Returns null when the field is absent, which differs from the length property's 0.
  /// </summary>
  public ArraySegment<byte>? GetAttackerGuildNicknameBytes() { return __vector_as_arraysegment(18); }

  public byte GetDefenderGuildNickname(int j) { int o = __offset(20); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int DefenderGuildNicknameLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }

  public ArraySegment<byte>? GetDefenderGuildNicknameBytes() { return __vector_as_arraysegment(20); }

  public byte GetAttackerUserName(int j) { int o = __offset(22); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int AttackerUserNameLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }

  public ArraySegment<byte>? GetAttackerUserNameBytes() { return __vector_as_arraysegment(22); }

  public byte GetDefenderUserName(int j) { int o = __offset(24); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int DefenderUserNameLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }

  public ArraySegment<byte>? GetDefenderUserNameBytes() { return __vector_as_arraysegment(24); }

  /// <summary>
  /// Allocates a new EQUIPMENT on each access; GetEquipItem with a reused object avoids that in
  /// loops.
  /// </summary>
  public EQUIPMENT EquipItem { get { return GetEquipItem(new EQUIPMENT()); } }
  /// <summary>
  /// Slot 26 is field 11 (4 + 2 × 11). The stored value is a relative offset, so __indirect adds it
  /// to its own position to reach the nested table, and null is returned when the field is absent.
  /// </summary>
  public EQUIPMENT GetEquipItem(EQUIPMENT obj) { int o = __offset(26); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  /// <summary>
  /// All vector and EQUIPMENT offsets must come from this same builder and be finished before this
  /// call, because the builder cannot start a vector or table while this object is open.
  /// </summary>
  public static Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK> CreateGS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0,
      long TargetUserID = 0,
      long DeleteWorkID = 0,
      long EquipID = 0,
      long CurUserGold = 0,
      long Gold_Cur_Target = 0,
      VectorOffset AttackerGuildNicknameOffset = default(VectorOffset),
      VectorOffset DefenderGuildNicknameOffset = default(VectorOffset),
      VectorOffset AttackerUserNameOffset = default(VectorOffset),
      VectorOffset DefenderUserNameOffset = default(VectorOffset),
      Offset<EQUIPMENT> EquipItemOffset = default(Offset<EQUIPMENT>)) {
    builder.StartObject(12);
    // The six longs are added first and the 4-byte offsets and int after them, so the 8-byte
    // values sit together and less alignment padding is needed. The order of the Add calls does
    // not change the field slots, which come from each Add method's index.
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddGoldCurTarget(builder, Gold_Cur_Target);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddCurUserGold(builder, CurUserGold);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddEquipID(builder, EquipID);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddDeleteWorkID(builder, DeleteWorkID);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddTargetUserID(builder, TargetUserID);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddUserID(builder, UserID);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddEquipItem(builder, EquipItemOffset);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddDefenderUserName(builder, DefenderUserNameOffset);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddAttackerUserName(builder, AttackerUserNameOffset);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddDefenderGuildNickname(builder, DefenderGuildNicknameOffset);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddAttackerGuildNickname(builder, AttackerGuildNicknameOffset);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.AddResult(builder, Result);
    return GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.EndGS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(builder);
  }

  public static void StartGS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(FlatBufferBuilder builder) { builder.StartObject(12); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static void AddTargetUserID(FlatBufferBuilder builder, long TargetUserID) { builder.AddLong(2, TargetUserID, 0); }
  public static void AddDeleteWorkID(FlatBufferBuilder builder, long DeleteWorkID) { builder.AddLong(3, DeleteWorkID, 0); }
  public static void AddEquipID(FlatBufferBuilder builder, long EquipID) { builder.AddLong(4, EquipID, 0); }
  public static void AddCurUserGold(FlatBufferBuilder builder, long CurUserGold) { builder.AddLong(5, CurUserGold, 0); }
  public static void AddGoldCurTarget(FlatBufferBuilder builder, long GoldCurTarget) { builder.AddLong(6, GoldCurTarget, 0); }
  public static void AddAttackerGuildNickname(FlatBufferBuilder builder, VectorOffset AttackerGuildNicknameOffset) { builder.AddOffset(7, AttackerGuildNicknameOffset.Value, 0); }
  /// <summary>
  /// The builder fills its buffer from the end toward the start, so bytes are added last to first
  /// to come out in their original order. An empty array yields a zero-length vector.
  /// </summary>
  public static VectorOffset CreateAttackerGuildNicknameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller must add exactly numElems bytes with AddByte in reverse order and
  /// then call builder.EndVector to get the offset for AddAttackerGuildNickname.
  /// </summary>
  public static void StartAttackerGuildNicknameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddDefenderGuildNickname(FlatBufferBuilder builder, VectorOffset DefenderGuildNicknameOffset) { builder.AddOffset(8, DefenderGuildNicknameOffset.Value, 0); }
  public static VectorOffset CreateDefenderGuildNicknameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartDefenderGuildNicknameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddAttackerUserName(FlatBufferBuilder builder, VectorOffset AttackerUserNameOffset) { builder.AddOffset(9, AttackerUserNameOffset.Value, 0); }
  public static VectorOffset CreateAttackerUserNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartAttackerUserNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddDefenderUserName(FlatBufferBuilder builder, VectorOffset DefenderUserNameOffset) { builder.AddOffset(10, DefenderUserNameOffset.Value, 0); }
  public static VectorOffset CreateDefenderUserNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartDefenderUserNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Field index 11 matches the vtable slot 26 read by GetEquipItem. The index in each Add method
  /// and the slot in its getter must stay in step, or readers will see another field's bytes.
  /// </summary>
  public static void AddEquipItem(FlatBufferBuilder builder, Offset<EQUIPMENT> EquipItemOffset) { builder.AddOffset(11, EquipItemOffset.Value, 0); }
  public static Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK> EndGS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(FlatBufferBuilder builder) {
    // EndObject writes the vtable and returns the table's offset. It must follow Start, or the
    // Create method's StartObject(12), with no other object opened in between.
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs reads back, which makes this table the message root.
  /// </summary>
  public static void FinishGS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK> offset) { builder.Finish(offset.Value); }
};


}
