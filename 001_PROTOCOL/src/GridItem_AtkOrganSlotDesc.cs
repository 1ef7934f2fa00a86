/*
 * Shows one unit row as a caption and a current/maximum count, where the current count is the sum
 * of the values in a list of key/value pairs. OnData takes the caption, the list and the maximum
 * from its data object. Set recounts from a new list but still reads the caption and the maximum
 * from the data that OnData stored, so it must run after OnData.
 */
using DEFINE;
using System.Collections.Generic;
using UnityEngine;

public class GridItem_AtkOrganSlotDesc : JCGridItem
{
    UILabel Label_Unit;
    UILabel Label_Unit_Number;

    GridItem_AtkOrganSlotDescData mData;

    enum Components
    {
        Label_Unit,
        Label_Unit_Number,
    }

    public override void BindControls()
    {
        base.BindControls();

        BindControl<Components>();

        Label_Unit = GetControl<UILabel>(Components.Label_Unit);
        Label_Unit_Number = GetControl<UILabel>(Components.Label_Unit_Number);
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    protected override void OnData(GridItemData data)
    {
        base.OnData(data);

        // Data of any other type is ignored, and the labels and mData keep their previous content.
        if (data is GridItem_AtkOrganSlotDescData)
        {
            mData = data as GridItem_AtkOrganSlotDescData;

            List<KeyValuePair<int, int>> armyList = mData.mArmyList;

            int count = 0;
            int maxCount = mData.mMaxUnitCount;
            
            // Only the values are summed and the keys are ignored. For example, pairs (1, 300) and
            // (2, 1200) give a count of 1500.
            foreach (KeyValuePair<int, int> tier in armyList)
            {
                count += tier.Value;
            }

            Label_Unit.text = mData.mStrUnit;
            // The count and the maximum each pass through ThousandSeparateString before they are
            // joined with the fixed bracketed tag and a slash.
            Label_Unit_Number.text = string.Format("{0}[ADB8CCFF]/{1}", PublicUIMethod.ThousandSeparateString(count), PublicUIMethod.ThousandSeparateString(maxCount));
        }
    }

    /// <summary>
    /// Caption and maximum come from mData, so this throws a null reference if OnData has not yet
    /// stored a GridItem_AtkOrganSlotDescData.
    /// </summary>
    internal void Set(List<KeyValuePair<int, int>> list)
    {
        int count = 0;

        foreach (KeyValuePair<int, int> tier in list)
        {
            count += tier.Value;
        }

        Label_Unit.text = mData.mStrUnit;
        Label_Unit_Number.text = string.Format("{0}[ADB8CCFF]/{1}", PublicUIMethod.ThousandSeparateString(count), PublicUIMethod.ThousandSeparateString(mData.mMaxUnitCount));
    }
}
