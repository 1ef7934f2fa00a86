// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a list of ShopPackageInfoData tables in a one-slot root whose field is a vector of 4-byte
/// offsets. Element tables are built first, their offsets are packed with
/// CreateShopPackageInfosVector, and the vector is attached by CreateShopPackageInfoDatas. Readers
/// pair ShopPackageInfosLength with GetShopPackageInfos.
/// </summary>
public sealed class ShopPackageInfoDatas : Table {
  public static ShopPackageInfoDatas GetRootAsShopPackageInfoDatas(ByteBuffer _bb) { return GetRootAsShopPackageInfoDatas(_bb, new ShopPackageInfoDatas()); }
  public static ShopPackageInfoDatas GetRootAsShopPackageInfoDatas(ByteBuffer _bb, ShopPackageInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShopPackageInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ShopPackageInfoData GetShopPackageInfos(int j) { return GetShopPackageInfos(new ShopPackageInfoData(), j); }
  /// <summary>
  /// Index 1 reads at vector start + 4 and follows that offset with __indirect. j is not checked
  /// against ShopPackageInfosLength. Null when the vector is absent.
  /// </summary>
  public ShopPackageInfoData GetShopPackageInfos(ShopPackageInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 for a missing vector, so an unwritten list reads as empty.
  /// </summary>
  public int ShopPackageInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// The default offset of 0 is skipped, giving an empty list.
  /// </summary>
  public static Offset<ShopPackageInfoDatas> CreateShopPackageInfoDatas(FlatBufferBuilder builder,
      VectorOffset ShopPackageInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    ShopPackageInfoDatas.AddShopPackageInfos(builder, ShopPackageInfosOffset);
    return ShopPackageInfoDatas.EndShopPackageInfoDatas(builder);
  }

  public static void StartShopPackageInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddShopPackageInfos(FlatBufferBuilder builder, VectorOffset ShopPackageInfosOffset) { builder.AddOffset(0, ShopPackageInfosOffset.Value, 0); }
  /// <summary>
  /// Adds offsets last-to-first because the builder writes backwards, so data[0] becomes index 0.
  /// An empty array yields a zero-length vector.
  /// </summary>
  public static VectorOffset CreateShopPackageInfosVector(FlatBufferBuilder builder, Offset<ShopPackageInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// The caller must then add numElems offsets in reverse and finish with builder.EndVector.
  /// </summary>
  public static void StartShopPackageInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ShopPackageInfoDatas> EndShopPackageInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShopPackageInfoDatas>(o);
  }
};


}
