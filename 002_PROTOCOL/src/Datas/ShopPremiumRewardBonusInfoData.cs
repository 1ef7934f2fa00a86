// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class ShopPremiumRewardBonusInfoData : Table {
  public static ShopPremiumRewardBonusInfoData GetRootAsShopPremiumRewardBonusInfoData(ByteBuffer _bb) { return GetRootAsShopPremiumRewardBonusInfoData(_bb, new ShopPremiumRewardBonusInfoData()); }
  public static ShopPremiumRewardBonusInfoData GetRootAsShopPremiumRewardBonusInfoData(ByteBuffer _bb, ShopPremiumRewardBonusInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShopPremiumRewardBonusInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<ShopPremiumRewardBonusInfoData> CreateShopPremiumRewardBonusInfoData(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return ShopPremiumRewardBonusInfoData.EndShopPremiumRewardBonusInfoData(builder);
  }

  public static void StartShopPremiumRewardBonusInfoData(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<ShopPremiumRewardBonusInfoData> EndShopPremiumRewardBonusInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShopPremiumRewardBonusInfoData>(o);
  }
};


}
