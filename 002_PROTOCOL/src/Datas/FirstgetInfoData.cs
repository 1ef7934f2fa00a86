/*
 * Maps a FlatBuffers table with two int fields, UnitType and UnitKind, and a vector of strings
 * called Desc. Reading resolves each field through the vtable, returning 0, null or length 0 when
 * the field is missing. Building needs every string made with builder.CreateString, then
 * CreateDescVector over those offsets, and only then CreateFirstgetInfoData, since nothing else
 * may be written while the table is open.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class FirstgetInfoData : Table {
  public static FirstgetInfoData GetRootAsFirstgetInfoData(ByteBuffer _bb) { return GetRootAsFirstgetInfoData(_bb, new FirstgetInfoData()); }
  public static FirstgetInfoData GetRootAsFirstgetInfoData(ByteBuffer _bb, FirstgetInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public FirstgetInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int UnitType { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UnitKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Each vector slot holds a 4-byte offset to a string, so entry j is read at the vector start
  /// plus j*4; j must stay below DescLength.
  /// </summary>
  public string GetDesc(int j) { int o = __offset(8); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int DescLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<FirstgetInfoData> CreateFirstgetInfoData(FlatBufferBuilder builder,
      int unitType = 0,
      int unitKind = 0,
      VectorOffset descOffset = default(VectorOffset)) {
    builder.StartObject(3);
    FirstgetInfoData.AddDesc(builder, descOffset);
    FirstgetInfoData.AddUnitKind(builder, unitKind);
    FirstgetInfoData.AddUnitType(builder, unitType);
    return FirstgetInfoData.EndFirstgetInfoData(builder);
  }

  public static void StartFirstgetInfoData(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUnitType(FlatBufferBuilder builder, int unitType) { builder.AddInt(0, unitType, 0); }
  public static void AddUnitKind(FlatBufferBuilder builder, int unitKind) { builder.AddInt(1, unitKind, 0); }
  public static void AddDesc(FlatBufferBuilder builder, VectorOffset descOffset) { builder.AddOffset(2, descOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed from the last index down because the builder grows backwards, leaving
  /// data[0] as entry 0.
  /// </summary>
  public static VectorOffset CreateDescVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDescVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<FirstgetInfoData> EndFirstgetInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FirstgetInfoData>(o);
  }
};


}
