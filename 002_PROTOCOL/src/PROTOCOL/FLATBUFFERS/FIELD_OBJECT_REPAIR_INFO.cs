/*
 * Serializes a FlatBuffers table of four scalars: a long FieldObjectID, an int UpdateHP and two
 * shorts, CellX and CellY, each read back as zero when absent. Each Add method's slot number n
 * must match the getter's vtable offset, 4 + 2n, so writer and reader find the same field.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class FIELD_OBJECT_REPAIR_INFO : Table {
  public static FIELD_OBJECT_REPAIR_INFO GetRootAsFIELD_OBJECT_REPAIR_INFO(ByteBuffer _bb) { return GetRootAsFIELD_OBJECT_REPAIR_INFO(_bb, new FIELD_OBJECT_REPAIR_INFO()); }
  public static FIELD_OBJECT_REPAIR_INFO GetRootAsFIELD_OBJECT_REPAIR_INFO(ByteBuffer _bb, FIELD_OBJECT_REPAIR_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public FIELD_OBJECT_REPAIR_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) is vtable slot 0; a zero result means the writer left the field out, so 0 is
  /// returned.
  /// </summary>
  public long FieldObjectID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int UpdateHP { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short CellX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<FIELD_OBJECT_REPAIR_INFO> CreateFIELD_OBJECT_REPAIR_INFO(FlatBufferBuilder builder,
      long FieldObjectID = 0,
      int UpdateHP = 0,
      short CellX = 0,
      short CellY = 0) {
    // Fields go in largest first (8-byte, then 4-byte, then the two 2-byte shorts) so the builder
    // needs less alignment padding; the order changes only the layout, not the values read back.
    builder.StartObject(4);
    FIELD_OBJECT_REPAIR_INFO.AddFieldObjectID(builder, FieldObjectID);
    FIELD_OBJECT_REPAIR_INFO.AddUpdateHP(builder, UpdateHP);
    FIELD_OBJECT_REPAIR_INFO.AddCellY(builder, CellY);
    FIELD_OBJECT_REPAIR_INFO.AddCellX(builder, CellX);
    return FIELD_OBJECT_REPAIR_INFO.EndFIELD_OBJECT_REPAIR_INFO(builder);
  }

  public static void StartFIELD_OBJECT_REPAIR_INFO(FlatBufferBuilder builder) { builder.StartObject(4); }
  /// <summary>
  /// With a default of 0, the builder skips writing a zero value unless its force-defaults setting
  /// is on, and readers still see 0.
  /// </summary>
  public static void AddFieldObjectID(FlatBufferBuilder builder, long FieldObjectID) { builder.AddLong(0, (long)FieldObjectID, (long)0); }
  public static void AddUpdateHP(FlatBufferBuilder builder, int UpdateHP) { builder.AddInt(1, (int)UpdateHP, (int)0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(2, (short)CellX, (short)0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(3, (short)CellY, (short)0); }
  public static Offset<FIELD_OBJECT_REPAIR_INFO> EndFIELD_OBJECT_REPAIR_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FIELD_OBJECT_REPAIR_INFO>(o);
  }
}


}
