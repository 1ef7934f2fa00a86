/*
 * Carries the reply to a give-up request: an int result, three 64-bit ids and an optional nested
 * EQUIPMENT table. Getters read each field on demand through the vtable and fall back to 0, or to
 * null for EquipItem, when a field is absent. To build one, create the EQUIPMENT offset first,
 * then use Create or the Start, Add and End sequence. Call Finish only when this table is the
 * buffer's root.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// [게임서버 -> 유저] 방어유저에게 장비를 몰수 요청한 응답
public sealed class GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK : Table {
  public static GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK GetRootAsGS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(_bb, new GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK()); }
  public static GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK GetRootAsGS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(ByteBuffer _bb, GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// 요청 결과
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// 몰수 요청한 유저 UID
  public long PlunderUserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// 몰수 요청된 유저 UID
  public long DefenseUserID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 3, at vtable offset 10. It reads 0 when omitted, so a stored 0 and a missing field look
  /// the same.
  /// </summary>
  public long WorkID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public EQUIPMENT EquipItem { get { return GetEquipItem(new EQUIPMENT()); } }
  /// <summary>
  /// Slot 4, at vtable offset 12, holds a relative offset rather than the table itself; __indirect
  /// resolves it to the EQUIPMENT's position.
  /// </summary>
  public EQUIPMENT GetEquipItem(EQUIPMENT obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK> CreateGS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long PlunderUserID = 0,
      long DefenseUserID = 0,
      long WorkID = 0,
      Offset<EQUIPMENT> EquipItemOffset = default(Offset<EQUIPMENT>)) {
    builder.StartObject(5);
    // The three longs go in first, then the 4-byte offset and the int, largest size first, which
    // keeps alignment padding small. The slot numbers, not this order, decide where readers find
    // each field.
    GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK.AddWorkID(builder, WorkID);
    GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK.AddDefenseUserID(builder, DefenseUserID);
    GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK.AddPlunderUserID(builder, PlunderUserID);
    GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK.AddEquipItem(builder, EquipItemOffset);
    GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK.AddResult(builder, Result);
    return GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK.EndGS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(builder);
  }

  public static void StartGS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  /// <summary>
  /// Each Add passes 0 as the default, and the builder skips a value equal to its default unless
  /// forced. Readers must therefore treat 0 as meaning either absent or zero.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddPlunderUserID(FlatBufferBuilder builder, long PlunderUserID) { builder.AddLong(1, PlunderUserID, 0); }
  public static void AddDefenseUserID(FlatBufferBuilder builder, long DefenseUserID) { builder.AddLong(2, DefenseUserID, 0); }
  public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(3, WorkID, 0); }
  public static void AddEquipItem(FlatBufferBuilder builder, Offset<EQUIPMENT> EquipItemOffset) { builder.AddOffset(4, EquipItemOffset.Value, 0); }
  public static Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK> EndGS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK>(o);
  }
  public static void FinishGS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK> offset) { builder.Finish(offset.Value); }
};


}
