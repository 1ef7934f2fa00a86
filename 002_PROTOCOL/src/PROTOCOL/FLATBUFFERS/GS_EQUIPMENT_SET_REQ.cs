/*
 * Holds two longs, EQUIPID in slot 0 and UNEQUIPID in slot 1, in a FlatBuffers table. GetRootAs
 * locates the table from the root offset that FinishGS_EQUIPMENT_SET_REQBuffer wrote, and each
 * getter reads its slot or returns 0 when it is absent.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_EQUIPMENT_SET_REQ : Table {
  public static GS_EQUIPMENT_SET_REQ GetRootAsGS_EQUIPMENT_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_SET_REQ(_bb, new GS_EQUIPMENT_SET_REQ()); }
  public static GS_EQUIPMENT_SET_REQ GetRootAsGS_EQUIPMENT_SET_REQ(ByteBuffer _bb, GS_EQUIPMENT_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long EQUIPID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Slot 1 maps to vtable offset 4 + 2 × 1 = 6.
  /// </summary>
  public long UNEQUIPID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }

  public static Offset<GS_EQUIPMENT_SET_REQ> CreateGS_EQUIPMENT_SET_REQ(FlatBufferBuilder builder,
      long EQUIP_ID = 0,
      long UNEQUIP_ID = 0) {
    builder.StartObject(2);
    // UNEQUIPID is added before EQUIPID. Since each Add names its slot, this order affects only
    // where the values sit in the buffer, not how they are read.
    GS_EQUIPMENT_SET_REQ.AddUNEQUIPID(builder, UNEQUIP_ID);
    GS_EQUIPMENT_SET_REQ.AddEQUIPID(builder, EQUIP_ID);
    return GS_EQUIPMENT_SET_REQ.EndGS_EQUIPMENT_SET_REQ(builder);
  }

  public static void StartGS_EQUIPMENT_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddEQUIPID(FlatBufferBuilder builder, long EQUIPID) { builder.AddLong(0, EQUIPID, 0); }
  public static void AddUNEQUIPID(FlatBufferBuilder builder, long UNEQUIPID) { builder.AddLong(1, UNEQUIPID, 0); }
  public static Offset<GS_EQUIPMENT_SET_REQ> EndGS_EQUIPMENT_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_SET_REQ>(o);
  }
  public static void FinishGS_EQUIPMENT_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
