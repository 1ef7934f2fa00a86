/*
 * Holds a vector of PrevOrganInfo tables as a buffer root. GetRootAsPrevOrganInfos reads the root
 * offset at the buffer's Position, and GetDatas returns each element as a view that shares the
 * ByteBuffer. Writing creates every PrevOrganInfo first, then CreateDatasVector, then this table,
 * and finally FinishPrevOrganInfosBuffer.
 */
using FlatBuffers;

namespace Datas
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class PrevOrganInfos : Table {
  public PrevOrganInfos() { }
  public static PrevOrganInfos GetRootAsPrevOrganInfos(ByteBuffer _bb) { return GetRootAsPrevOrganInfos(_bb, new PrevOrganInfos()); }
  public static PrevOrganInfos GetRootAsPrevOrganInfos(ByteBuffer _bb, PrevOrganInfos obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PrevOrganInfos __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public PrevOrganInfo GetDatas(int j) { return GetDatas(new PrevOrganInfo(), j); }
  /// <summary>
  /// Element j is a 4-byte relative offset at vector start plus j*4, and __indirect turns it into
  /// the table's position. j is not checked against DatasLength.
  /// </summary>
  public PrevOrganInfo GetDatas(PrevOrganInfo obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int DatasLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<PrevOrganInfos> CreatePrevOrganInfos(FlatBufferBuilder builder,
      VectorOffset datasOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddDatas(builder, datasOffset);
    return EndPrevOrganInfos(builder);
  }

  public static void StartPrevOrganInfos(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddDatas(FlatBufferBuilder builder, VectorOffset datasOffset) { builder.AddOffset(0, datasOffset.Value, 0); }
  public static VectorOffset CreateDatasVector(FlatBufferBuilder builder, Offset<PrevOrganInfo>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For building the vector by hand: add each offset last to first, then end the vector on the
  /// builder.
  /// </summary>
  public static void StartDatasVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<PrevOrganInfos> EndPrevOrganInfos(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PrevOrganInfos>(o);
  }
  public static void FinishPrevOrganInfosBuffer(FlatBufferBuilder builder, Offset<PrevOrganInfos> offset) { builder.Finish(offset.Value); }
};


}
