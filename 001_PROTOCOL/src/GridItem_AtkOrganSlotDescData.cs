/*
 * Holds what a slot-description row displays: caption text, a departure side, the key/value pairs
 * whose values are summed, and the maximum count. The list is kept by reference, so later changes
 * to it show up when the row is next bound.
 */
using DEFINE;
using Datas;
using System.Collections.Generic;
using UnityEngine;

public class GridItem_AtkOrganSlotDescData : GridItemData
{
    public GameDefine.eDEPARTURE_SIDE mBeginPos;
    public string mStrUnit = string.Empty;
    public List<KeyValuePair<int, int>> mArmyList;
    public int mMaxUnitCount;

    public GridItem_AtkOrganSlotDescData(string strUnit, GameDefine.eDEPARTURE_SIDE pos, List<KeyValuePair<int, int>> armyList, int maxCount)
    {
        mStrUnit = strUnit;
        mBeginPos = pos;
        mArmyList = armyList;
        mMaxUnitCount = maxCount;
    }
}
