// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds a list of ShopAccumulateRewardInfoData tables behind a one-slot root whose field is a
/// vector of 4-byte offsets. Readers take the root, loop up to ShopAccumulateRewardInfosLength and
/// fetch each entry. Writers finish every element table first. They then pack the offsets with
/// CreateShopAccumulateRewardInfosVector and wrap the vector with
/// CreateShopAccumulateRewardInfoDatas, or with the Start/Add/End trio.
/// </summary>
public sealed class ShopAccumulateRewardInfoDatas : Table {
  public static ShopAccumulateRewardInfoDatas GetRootAsShopAccumulateRewardInfoDatas(ByteBuffer _bb) { return GetRootAsShopAccumulateRewardInfoDatas(_bb, new ShopAccumulateRewardInfoDatas()); }
  public static ShopAccumulateRewardInfoDatas GetRootAsShopAccumulateRewardInfoDatas(ByteBuffer _bb, ShopAccumulateRewardInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShopAccumulateRewardInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ShopAccumulateRewardInfoData GetShopAccumulateRewardInfos(int j) { return GetShopAccumulateRewardInfos(new ShopAccumulateRewardInfoData(), j); }
  /// <summary>
  /// Index 3 reads the stored offset at vector start + 12, and __indirect turns it into the element
  /// table's position. There is no bounds check on j. Returns null if the vector is absent.
  /// </summary>
  public ShopAccumulateRewardInfoData GetShopAccumulateRewardInfos(ShopAccumulateRewardInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Reads 0 when the vector slot is missing.
  /// </summary>
  public int ShopAccumulateRewardInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// The vector must already be finished in this builder. The default offset of 0 is skipped,
  /// leaving an empty list.
  /// </summary>
  public static Offset<ShopAccumulateRewardInfoDatas> CreateShopAccumulateRewardInfoDatas(FlatBufferBuilder builder,
      VectorOffset ShopAccumulateRewardInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    ShopAccumulateRewardInfoDatas.AddShopAccumulateRewardInfos(builder, ShopAccumulateRewardInfosOffset);
    return ShopAccumulateRewardInfoDatas.EndShopAccumulateRewardInfoDatas(builder);
  }

  public static void StartShopAccumulateRewardInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddShopAccumulateRewardInfos(FlatBufferBuilder builder, VectorOffset ShopAccumulateRewardInfosOffset) { builder.AddOffset(0, ShopAccumulateRewardInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets go in from the last index down, because the builder prepends; data[0] therefore reads
  /// back at index 0.
  /// </summary>
  public static VectorOffset CreateShopAccumulateRewardInfosVector(FlatBufferBuilder builder, Offset<ShopAccumulateRewardInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this, add numElems element offsets in reverse order and close with builder.EndVector.
  /// </summary>
  public static void StartShopAccumulateRewardInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ShopAccumulateRewardInfoDatas> EndShopAccumulateRewardInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShopAccumulateRewardInfoDatas>(o);
  }
};


}
