/// <summary>
/// Where the shop stands with the platform SDK's billing, in the order LorrorixShop goes through
/// it: nothing yet (the default), billing starting and started, the inventory query sent and
/// answered.
/// </summary>
public enum DradevoShopStatus
{
    eDradevoShopNone,
    eDradevoShopStartUpStart,
    eDradevoShopStartUp,
    eDradevoShopQueryInventoryStart,
    eDradevoShopQueryInventory
}
