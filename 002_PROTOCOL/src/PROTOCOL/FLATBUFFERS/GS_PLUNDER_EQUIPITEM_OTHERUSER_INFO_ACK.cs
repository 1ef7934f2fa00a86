/*
 * Reads and writes a reply table whose single field is a vector of PLUNDER_EQUIP_INFO tables.
 * Readers bind the table with GetRootAs and walk the vector by index. Writers first finish every
 * element table and build the vector. They then open this table with Start or Create, add the
 * vector offset, call End, and finally call Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK : Table
{
  public static GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK GetRootAsGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK(_bb, new GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK()); }
  public static GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK GetRootAsGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK(ByteBuffer _bb, GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public PLUNDER_EQUIP_INFO GetPlunderEquipInfo(int j) { return GetPlunderEquipInfo(new PLUNDER_EQUIP_INFO(), j); }
  /// <summary>
  /// Passing an existing obj rebinds it with __init instead of creating a new object. Every read
  /// goes back to the buffer, so later changes to those bytes show up through the returned object.
  /// </summary>
  public PLUNDER_EQUIP_INFO GetPlunderEquipInfo(PLUNDER_EQUIP_INFO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PlunderEquipInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK> CreateGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK(FlatBufferBuilder builder,
      VectorOffset PlunderEquipInfoOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK.AddPlunderEquipInfo(builder, PlunderEquipInfoOffset);
    return GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK.EndGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK(builder);
  }

  public static void StartGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// An offset of 0 is the default and is skipped, so a default VectorOffset leaves the field
  /// absent and PlunderEquipInfoLength reads 0.
  /// </summary>
  public static void AddPlunderEquipInfo(FlatBufferBuilder builder, VectorOffset PlunderEquipInfoOffset) { builder.AddOffset(0, PlunderEquipInfoOffset.Value, 0); }
  /// <summary>
  /// StartVector(4, count, 4) reserves slots of 4 bytes each with 4-byte alignment. The reverse
  /// loop puts data[0] at index 0, because the builder fills from the end.
  /// </summary>
  public static VectorOffset CreatePlunderEquipInfoVector(FlatBufferBuilder builder, Offset<PLUNDER_EQUIP_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPlunderEquipInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK> EndGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK>(o);
  }
  public static void FinishGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK> offset) { builder.Finish(offset.Value); }
};


}
