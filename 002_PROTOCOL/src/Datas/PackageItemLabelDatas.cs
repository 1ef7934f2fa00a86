/*
 * Reads and builds a FlatBuffers root table whose one field is a vector of PackageItemLabelData
 * tables. Reading starts with GetRootAsPackageItemLabelDatas, which places a view over the shared
 * ByteBuffer, and elements are then fetched by index as further views. Building needs the element
 * tables created first, then the vector, then this table, and last
 * FinishPackageItemLabelDatasBuffer to write the root offset.
 */
using FlatBuffers;

namespace Datas
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class PackageItemLabelDatas : Table {
  public PackageItemLabelDatas() { }
  public static PackageItemLabelDatas GetRootAsPackageItemLabelDatas(ByteBuffer _bb) { return GetRootAsPackageItemLabelDatas(_bb, new PackageItemLabelDatas()); }
  /// <summary>
  /// The first 4 bytes at the buffer's Position hold the root table's offset relative to Position;
  /// for example, Position 0 holding 12 places the table at byte 12.
  /// </summary>
  public static PackageItemLabelDatas GetRootAsPackageItemLabelDatas(ByteBuffer _bb, PackageItemLabelDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PackageItemLabelDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public PackageItemLabelData GetPackageItemLabels(int j) { return GetPackageItemLabels(new PackageItemLabelData(), j); }
  /// <summary>
  /// Vector slots hold 4-byte relative offsets, so element j sits at vector start plus j*4 and
  /// __indirect follows it; j is not bounds-checked, so keep it below PackageItemLabelsLength.
  /// Passing obj reuses one instance across calls.
  /// </summary>
  public PackageItemLabelData GetPackageItemLabels(PackageItemLabelData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PackageItemLabelsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<PackageItemLabelDatas> CreatePackageItemLabelDatas(FlatBufferBuilder builder,
      VectorOffset packageItemLabelsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddPackageItemLabels(builder, packageItemLabelsOffset);
    return EndPackageItemLabelDatas(builder);
  }

  public static void StartPackageItemLabelDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddPackageItemLabels(FlatBufferBuilder builder, VectorOffset packageItemLabelsOffset) { builder.AddOffset(0, packageItemLabelsOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so elements are added from last to first to keep the order
  /// of data when read.
  /// </summary>
  public static VectorOffset CreatePackageItemLabelsVector(FlatBufferBuilder builder, Offset<PackageItemLabelData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPackageItemLabelsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<PackageItemLabelDatas> EndPackageItemLabelDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PackageItemLabelDatas>(o);
  }
  public static void FinishPackageItemLabelDatasBuffer(FlatBufferBuilder builder, Offset<PackageItemLabelDatas> offset) { builder.Finish(offset.Value); }
};


}
