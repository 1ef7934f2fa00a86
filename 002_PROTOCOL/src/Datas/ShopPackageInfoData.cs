// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class ShopPackageInfoData : Table {
  public static ShopPackageInfoData GetRootAsShopPackageInfoData(ByteBuffer _bb) { return GetRootAsShopPackageInfoData(_bb, new ShopPackageInfoData()); }
  public static ShopPackageInfoData GetRootAsShopPackageInfoData(ByteBuffer _bb, ShopPackageInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShopPackageInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Price { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<ShopPackageInfoData> CreateShopPackageInfoData(FlatBufferBuilder builder,
      int price = 0) {
    builder.StartObject(1);
    ShopPackageInfoData.AddPrice(builder, price);
    return ShopPackageInfoData.EndShopPackageInfoData(builder);
  }

  public static void StartShopPackageInfoData(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddPrice(FlatBufferBuilder builder, int price) { builder.AddInt(0, price, 0); }
  public static Offset<ShopPackageInfoData> EndShopPackageInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShopPackageInfoData>(o);
  }
};


}
