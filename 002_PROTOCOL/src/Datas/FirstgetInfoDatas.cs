/*
 * Wraps a FlatBuffers root table that carries one vector, slot 0, of FirstgetInfoData tables.
 * GetRootAsFirstgetInfoDatas resolves the root from the buffer, and GetFirstgetInfos with
 * FirstgetInfosLength walk the entries. Writers finish each FirstgetInfoData, collect them with
 * CreateFirstgetInfosVector, then call CreateFirstgetInfoDatas and FinishFirstgetInfoDatasBuffer.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class FirstgetInfoDatas : Table {
  public static FirstgetInfoDatas GetRootAsFirstgetInfoDatas(ByteBuffer _bb) { return GetRootAsFirstgetInfoDatas(_bb, new FirstgetInfoDatas()); }
  public static FirstgetInfoDatas GetRootAsFirstgetInfoDatas(ByteBuffer _bb, FirstgetInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Sets the table start and buffer on this instance and returns it, which lets accessors re-point
  /// one wrapper at many tables.
  /// </summary>
  public FirstgetInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public FirstgetInfoData GetFirstgetInfos(int j) { return GetFirstgetInfos(new FirstgetInfoData(), j); }
  public FirstgetInfoData GetFirstgetInfos(FirstgetInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int FirstgetInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<FirstgetInfoDatas> CreateFirstgetInfoDatas(FlatBufferBuilder builder,
      VectorOffset firstgetInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    FirstgetInfoDatas.AddFirstgetInfos(builder, firstgetInfosOffset);
    return FirstgetInfoDatas.EndFirstgetInfoDatas(builder);
  }

  public static void StartFirstgetInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A default VectorOffset has Value 0, and AddOffset skips a value equal to the default 0, so the
  /// vector is left out and FirstgetInfosLength reads 0.
  /// </summary>
  public static void AddFirstgetInfos(FlatBufferBuilder builder, VectorOffset firstgetInfosOffset) { builder.AddOffset(0, firstgetInfosOffset.Value, 0); }
  public static VectorOffset CreateFirstgetInfosVector(FlatBufferBuilder builder, Offset<FirstgetInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartFirstgetInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<FirstgetInfoDatas> EndFirstgetInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FirstgetInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsFirstgetInfoDatas reads at the buffer's Position; call it
  /// once, after the root table is ended.
  /// </summary>
  public static void FinishFirstgetInfoDatasBuffer(FlatBufferBuilder builder, Offset<FirstgetInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
