/*
 * Wraps one ShipUpgradeInfoData row so that it can travel in a grid item's data array.
 */
using UnityEngine;
using Datas;

public class GridItem_ShipUpgradeInfo
{
    public ShipUpgradeInfoData shipUpgradeData;

    public GridItem_ShipUpgradeInfo(ShipUpgradeInfoData shipUpgradeDataInfo)
    {
        shipUpgradeData = shipUpgradeDataInfo;
    }
}
