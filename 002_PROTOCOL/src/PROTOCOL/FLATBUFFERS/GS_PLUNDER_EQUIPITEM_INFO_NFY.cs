/*
 * Reads and writes a notification table holding one vector of PLUNDER_EQUIP_INFO tables. Each
 * PLUNDER_EQUIP_INFO table must be finished before the vector is built, and the vector must be
 * built before StartObject, because the builder allows only one open object or vector at a time.
 * Readers go through indices 0 to PlunderEquipInfoLength − 1 with GetPlunderEquipInfo.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_PLUNDER_EQUIPITEM_INFO_NFY : Table
{
  public static GS_PLUNDER_EQUIPITEM_INFO_NFY GetRootAsGS_PLUNDER_EQUIPITEM_INFO_NFY(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPITEM_INFO_NFY(_bb, new GS_PLUNDER_EQUIPITEM_INFO_NFY()); }
  public static GS_PLUNDER_EQUIPITEM_INFO_NFY GetRootAsGS_PLUNDER_EQUIPITEM_INFO_NFY(ByteBuffer _bb, GS_PLUNDER_EQUIPITEM_INFO_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPITEM_INFO_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public PLUNDER_EQUIP_INFO GetPlunderEquipInfo(int j) { return GetPlunderEquipInfo(new PLUNDER_EQUIP_INFO(), j); }
  /// <summary>
  /// The vector stores 4-byte relative offsets. Element j is read at __vector(o) + j * 4 and
  /// followed with __indirect, so for j = 2 the offset sits 8 bytes past the vector start. Returns
  /// null when the field is absent.
  /// </summary>
  public PLUNDER_EQUIP_INFO GetPlunderEquipInfo(PLUNDER_EQUIP_INFO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// An absent vector and an empty one both report a length of 0.
  /// </summary>
  public int PlunderEquipInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_PLUNDER_EQUIPITEM_INFO_NFY> CreateGS_PLUNDER_EQUIPITEM_INFO_NFY(FlatBufferBuilder builder,
      VectorOffset PlunderEquipInfoOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_PLUNDER_EQUIPITEM_INFO_NFY.AddPlunderEquipInfo(builder, PlunderEquipInfoOffset);
    return GS_PLUNDER_EQUIPITEM_INFO_NFY.EndGS_PLUNDER_EQUIPITEM_INFO_NFY(builder);
  }

  public static void StartGS_PLUNDER_EQUIPITEM_INFO_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddPlunderEquipInfo(FlatBufferBuilder builder, VectorOffset PlunderEquipInfoOffset) { builder.AddOffset(0, PlunderEquipInfoOffset.Value, 0); }
  public static VectorOffset CreatePlunderEquipInfoVector(FlatBufferBuilder builder, Offset<PLUNDER_EQUIP_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, callers add the offsets from last to first and close the vector with
  /// builder.EndVector.
  /// </summary>
  public static void StartPlunderEquipInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_PLUNDER_EQUIPITEM_INFO_NFY> EndGS_PLUNDER_EQUIPITEM_INFO_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPITEM_INFO_NFY>(o);
  }
  public static void FinishGS_PLUNDER_EQUIPITEM_INFO_NFYBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPITEM_INFO_NFY> offset) { builder.Finish(offset.Value); }
};


}
