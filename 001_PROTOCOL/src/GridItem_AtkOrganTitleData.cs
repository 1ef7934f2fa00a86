/*
 * Carries the subtitle and an already formatted quantity string for the title row; an empty
 * quantity hides the quantity caption.
 */
using DEFINE;
using Datas;
using UnityEngine;

public class GridItem_AtkOrganTitleData : GridItemData
{
    public string subTitle = string.Empty;
    public string holdingQuantityNum = string.Empty;

    public GridItem_AtkOrganTitleData(string _title, string _quanNum)
    {
        subTitle = _title;
        holdingQuantityNum = _quanNum;
    }
}
