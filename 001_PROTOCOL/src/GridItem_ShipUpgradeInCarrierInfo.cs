/*
 * Holds up to four ship upgrade entries for one grid row, with a lock flag per slot and the row's
 * line number. SetData pads the list to four nulls before storing. IsUpgradeMaster and
 * GetLowestPoint read slots 0 to 3 directly and skip null ones, so SetData must have run at least
 * once before they are called.
 */
using UnityEngine;
using System.Collections.Generic;

public class GridItem_ShipUpgradeInCarrierInfo : InfinityGridItemInfo
{
    public int linenumber;
    public List<Datas.ShipUpgradeInfoData> shipUpgradeData = new List<Datas.ShipUpgradeInfoData>();

    /// <summary>
    /// One lock flag per slot, set through SetLock, which ignores indexes of 4 or more.
    /// </summary>
    public bool[] isLock = new bool[4];

    public void SetData( int index, Datas.ShipUpgradeInfoData shipUpgradeDataInfo )
    {
        if( index >= 4 )
            return;

        // The list is padded to four slots with null, and the entry is stored at that index.
        while( shipUpgradeData.Count < 4 )
            shipUpgradeData.Add( null );
        shipUpgradeData[index] = shipUpgradeDataInfo;
    }

    public void SetLock( int index,  bool isLock )
    {
        if( index >= 4 )
            return;
        this.isLock[index] = isLock;
    }

    public void SetLineNumber(int line)
    {
        linenumber = line;
    }

    /// <summary>
    /// Returns true only if, for every filled slot, the ship's level in that slot's group has
    /// reached the ship kind's UpgradeMaxLv. A missing ship or ship info gives false, and no filled
    /// slots gives true.
    /// </summary>
    public bool IsUpgradeMaster(long shipID)
    {
        for (int i = 0; i < 4; ++i)
        {
            if (null == shipUpgradeData[i])
                continue;

            Ship _shipData = NrTSingleton<User>.Instance.GetShipInfoAll(shipID);
            if (_shipData == null)
                return false;

            Datas.ShipInfoData _shipInfo = Datas.ShipInfo.Find( _shipData.ShipKind );
            if( _shipInfo == null )
                return false;

            PROTOCOL.COMMON.SHIP_UPGRADEINFO _upgradeInfo
                = _shipData.GetShipUpgradeInfo_FromKindGroup(shipUpgradeData[i].Group);

            int _curLevel = 0;
            int _maxLevel = 0;
            
            // A group with no upgrade info counts as level 0, so with a max of 5 it is not master.
            if( _upgradeInfo != null )
            {
                _curLevel = _upgradeInfo.UpgradeLevel;
            }

            _maxLevel = _shipInfo.UpgradeMaxLv;

            bool _isMasterNow = _curLevel >= _maxLevel;
            if (false == _isMasterNow )
                return false;
        }
        return true;
    }

    /// <summary>
    /// For example, slots with points 30, 10 and 20 give 10. With no filled slots the result stays
    /// int.MaxValue.
    /// </summary>
    public int GetLowestPoint()
    {
        bool _isSet = false;
        int _lowestPoint = int.MaxValue;
        for (int i = 0; i < 4; ++i)
        {
            if (null == shipUpgradeData[i])
                continue;

            if(shipUpgradeData[i].SpendEnchantPoint < _lowestPoint 
                || false == _isSet )
            {
                _isSet = true;
                _lowestPoint = shipUpgradeData[i].SpendEnchantPoint;
            }
        }
        return _lowestPoint;
    }
}
