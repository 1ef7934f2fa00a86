/*
 * Shows a subtitle and a holding quantity for a list section. OnData copies both strings from its
 * data object and hides the quantity caption when the quantity string is null or empty. Set
 * replaces the quantity with the plain sum of a list's values and does not depend on mData.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridItem_AtkOrganTitle : JCGridItem
{
    GridItem_AtkOrganTitleData mData;
    
    UILabel Label_Subtitle;
    UILabel Label_HoldingQuantity;
    UILabel Label_HoldingQuantity_Number;

    enum Components
    {
        Label_Subtitle,
        Label_HoldingQuantity,
        Label_HoldingQuantity_Number,
    }

    public override void BindControls()
    {
        base.BindControls();

        BindControl<Components>();

        Label_Subtitle = GetControl<UILabel>(Components.Label_Subtitle);
        Label_HoldingQuantity = GetControl<UILabel>(Components.Label_HoldingQuantity);
        Label_HoldingQuantity_Number = GetControl<UILabel>(Components.Label_HoldingQuantity_Number);
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    protected override void OnData(GridItemData data)
    {
        base.OnData(data);

        if (data is GridItem_AtkOrganTitleData)
        {
            mData = data as GridItem_AtkOrganTitleData;

            Label_Subtitle.text = mData.subTitle;
            Label_HoldingQuantity_Number.text = mData.holdingQuantityNum;

            // The number label still receives the empty string; only the caption label is turned
            // off.
            if (string.IsNullOrEmpty(mData.holdingQuantityNum))
                Label_HoldingQuantity.enabled = false;
        }
    }

    internal void Set(List<KeyValuePair<int, int>> list)
    {
        int count = 0;

        // Only the values add up. For example, values 200 and 50 give the text 250, with no
        // thousands separators, unlike the slot row.
        for (int i = 0; i < list.Count; ++i)
        {
            int key = list[i].Key;
            int value = list[i].Value;
            count += value;
        }

        Label_HoldingQuantity_Number.text = string.Format("{0}", count);
    }
}
