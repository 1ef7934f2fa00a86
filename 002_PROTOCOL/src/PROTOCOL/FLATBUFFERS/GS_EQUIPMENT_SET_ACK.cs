/*
 * Carries an int Result and two longs, EQUIPID and UNEQUIPID, as a three-slot FlatBuffers table.
 * Readers reach it through GetRootAs and read each field by vtable slot. Writers build it with
 * CreateGS_EQUIPMENT_SET_ACK or the Start, Add and End sequence, then call
 * FinishGS_EQUIPMENT_SET_ACKBuffer so the root offset is in place.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_EQUIPMENT_SET_ACK : Table {
  public static GS_EQUIPMENT_SET_ACK GetRootAsGS_EQUIPMENT_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_SET_ACK(_bb, new GS_EQUIPMENT_SET_ACK()); }
  public static GS_EQUIPMENT_SET_ACK GetRootAsGS_EQUIPMENT_SET_ACK(ByteBuffer _bb, GS_EQUIPMENT_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long EQUIPID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Slot 2 has vtable offset 8. Like the other fields, a zero value is not stored by default and
  /// comes back as 0 from the fallback.
  /// </summary>
  public long UNEQUIPID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }

  /// <summary>
  /// The parameters EQUIP_ID and UNEQUIP_ID fill the slots that are read back as EQUIPID and
  /// UNEQUIPID.
  /// </summary>
  public static Offset<GS_EQUIPMENT_SET_ACK> CreateGS_EQUIPMENT_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long EQUIP_ID = 0,
      long UNEQUIP_ID = 0) {
    builder.StartObject(3);
    // Both longs are added before the int Result, which keeps alignment padding small.
    GS_EQUIPMENT_SET_ACK.AddUNEQUIPID(builder, UNEQUIP_ID);
    GS_EQUIPMENT_SET_ACK.AddEQUIPID(builder, EQUIP_ID);
    GS_EQUIPMENT_SET_ACK.AddResult(builder, Result);
    return GS_EQUIPMENT_SET_ACK.EndGS_EQUIPMENT_SET_ACK(builder);
  }

  public static void StartGS_EQUIPMENT_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddEQUIPID(FlatBufferBuilder builder, long EQUIPID) { builder.AddLong(1, EQUIPID, 0); }
  public static void AddUNEQUIPID(FlatBufferBuilder builder, long UNEQUIPID) { builder.AddLong(2, UNEQUIPID, 0); }
  public static Offset<GS_EQUIPMENT_SET_ACK> EndGS_EQUIPMENT_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_SET_ACK>(o);
  }
  public static void FinishGS_EQUIPMENT_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
