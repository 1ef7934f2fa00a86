/*
 * Shows one resource delivery note in a recycled grid row: the island title, the send time and the
 * delivered resource with name, icon, count and tooltip. GridItem_Note_ResourceInfo carries the
 * picking info into SetGridData, which stores it and calls SetInfo to fill each part. A bonus
 * ratio above zero changes both the title and the count color.
 */
using System;
using DEFINE;
using UnityEngine;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;

#region [ InfinityGridItem interface ]


/// <summary>
/// 자원 전달
/// </summary>
public class GridItem_Note_ResourceInfo : InfinityGridItemInfo
{
    /// <summary>
    /// Picking info passed in by the grid; GridItem_Note_Resource reads it from obj[1].
    /// </summary>
    public MAIL_PICKING_INFO PickingInfo;

    public GridItem_Note_ResourceInfo(MAIL_PICKING_INFO pickingInfo)
    {
        PickingInfo = pickingInfo;
    }
}

public class GridItem_Note_Resource : InfinityGridItem
{
    public enum Components
    {
        Label_Item_Name_00,
        Label_Item_Number_00,
        Sprite_Item_00,

        Label_Time_00,
        Label_Title_00,
    }

    private MAIL_PICKING_INFO _info;

    public GridItem_Note_Resource()
    {

    }

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        // obj[1] must be a GridItem_Note_ResourceInfo; any other value leaves u null and the next
        // line throws.
        var u = obj[1] as GridItem_Note_ResourceInfo;
        _info = u.PickingInfo;

        SetInfo();
    }

    #region [ SetMethod ]
    private void SetInfo()
    {
        SetTitle();
        SetTime();
        SetResourceInfo();
        SetItemInfo();
    }

    private void SetTitle()
    {
        // With a bonus, the bonus name is formatted with the ratio divided by 100 and rounded up:
        // 250 gives 2.5, shown as 3. The whole title is in the bonus color.
        if (0 < _info.ResourcehasBonusRatio)
        {
            var info = Datas.ResourceFleetInfo.Find(_info.ResourceNdtKind);
            string bonusText = string.Format(NTextManager.Instance.GetText(info.BonusName), Math.Ceiling(_info.ResourcehasBonusRatio / 100d));
            SetText(Components.Label_Title_00, PublicUIMethod.GetNGUIColorString(string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), _info.ResourceIsleLevel, bonusText), PublicUIMethod.COLOR_FIELD_RESOURCE_BONUS));

        }
        else
        {
            SetText(Components.Label_Title_00, string.Format("{0} {1}", PublicUIMethod.GetLevelString(_info.ResourceIsleLevel), _info.ResourceIsleType.GetResourceIsleName()));
        }
    }

    private void SetTime()
    {
        SetText(Components.Label_Time_00, string.Format(NTextManager.Instance.GetText("UI_CHAT_MEASURE_TIME_COUNT"), PublicUIMethod.GetRelativePressedTime(_info.SendTime), PublicUIMethod.GetRelativeTimeUnit(_info.SendTime)));
    }

    private void SetResourceInfo()
    {
        // The resource type's int value is also used as its item info key for the tooltip.
        GameDefine.eRESOURCE_TYPE type = _info.ResourceType;

        SetItemName(type.GetResourceTypeName2());
        SetItemIcon(type.GetItemSpriteName());
        SetItemCount(_info.ResourceCnt);

        var infoData = Datas.ItemInfo.Find((int)type);
        SetTooltip(GetControl<UISprite>(Components.Sprite_Item_00), infoData.Name, infoData.Instruction, Datas.eHelpPivot.BUTTUM_CENTER, false);
    }

    private void SetItemInfo()
    {

    }

    private void SetItemName(string name)
    {
        SetText(Components.Label_Item_Name_00, name);
    }

    private void SetItemIcon(string iconname)
    {
        // The icon is only changed when the item atlas is found.
        UIAtlas atlas = AtlasManager.Instance.Get("Atlas_Item_new");
        if (atlas != null)
        {
            SetSprite(Components.Sprite_Item_00, atlas, iconname);
        }
    }

    private void SetItemCount(int count)
    {
        // The same bonus test as the title picks the count color, so title and count agree.
        Color color = (0 < _info.ResourcehasBonusRatio) ? PublicUIMethod.COLOR_FIELD_RESOURCE_BONUS : PublicUIMethod.COLOR_FIELD_RESOURCE_NORMAL;
        SetText(Components.Label_Item_Number_00, PublicUIMethod.GetNGUIColorString(count.ToString(), color));
    }

    #endregion
}
#endregion
