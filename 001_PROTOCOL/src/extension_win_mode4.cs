/*
 * Shows one reward tier. The Info class carries a point value, a gold amount and an item list, and
 * the item class shows either the point and gold texts or up to seven item slots. BindControls
 * hides both groups, and SetInfo turns on just one, chosen by whether the item list has entries.
 * Each slot is found by adding its index to the first member of an enum group, so the order of the
 * groups in Components is part of the layout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PROTOCOL.COMMON;
using UnityEngine;
using Datas;
using ValtaNix;
using Vector3 = UnityEngine.Vector3;


public class ExtWindowItem_DailyEventRewardItemListInfo : ExtensionWindowItemInfo
{
    public int point = 0;
    public int gold = 0;

    public bool isItems = false;
    public List<ITEM_INFO> items = new List<ITEM_INFO>();

    public ExtWindowItem_DailyEventRewardItemListInfo(int _point, int _gold, List<ITEM_INFO> _items)
    {
        point = _point;
        gold = _gold;
        items = _items;

        return;
    }


}

public class ExtWindowItem_DailyEventRewardItemList : ExtensionWindowItem
{
    private static System.Text.StringBuilder localstr = new System.Text.StringBuilder(16);

    public enum Components
    {
        Label_Point,
        Label_Gold,
        PointList,
        Item_Reward,
        Sprite_Icon1,
        Sprite_Icon2,
        Sprite_Icon3,
        Sprite_Icon4,
        Sprite_Icon5,
        Sprite_Icon6,
        Sprite_Icon7,
        Label_Reward1Num,
        Label_Reward2Num,
        Label_Reward3Num,
        Label_Reward4Num,
        Label_Reward5Num,
        Label_Reward6Num,
        Label_Reward7Num,
        Label_tier_1,
        Label_tier_2,
        Label_tier_3,
        Label_tier_4,
        Label_tier_5,
        Label_tier_6,
        Label_tier_7
    }


    #region UI Components

    private UILabel txt_point = null;
    private UILabel txt_gold = null;

    #endregion

    private ExtWindowItem_DailyEventRewardItemListInfo _info = null;

    public ExtWindowItem_DailyEventRewardItemList()
    {
        return;
    }


    #region Public properties

    public ExtWindowItem_DailyEventRewardItemListInfo info
    {
        get { return _info; }
    }

    #endregion


    #region Extension methods

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();

        txt_point = GetControl<UILabel>(Components.Label_Point);
        txt_gold = GetControl<UILabel>(Components.Label_Gold);

        // Both groups start hidden, and SetInfo activates exactly one of them.
        SetActive(Components.PointList, false);
        SetActive(Components.Item_Reward, false);

        Vector3 vtemp = transform.position;
        vtemp.x = 0f;

        transform.position = vtemp;
        return;
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        return;
    }

    public override void SetInfo(ExtensionWindowItemInfo pInfo)
    {
        base.SetInfo(pInfo);
        _info = (ExtWindowItem_DailyEventRewardItemListInfo)pInfo;
        if (_info == null)
            return;

        // A null or empty item list selects the text layout, which fills the two localized format
        // strings with the point and gold values passed through ThousandSeparateString.
        if (_info.items == null || _info.items.Count <= 0)
        {
            SetActive(Components.PointList, true);
            txt_point.text = string.Format(NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD_DESC_S"), PublicUIMethod.ThousandSeparateString(_info.point));
            txt_gold.text = string.Format(NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD_GOLD"), PublicUIMethod.ThousandSeparateString(_info.gold));
        }
        else
        {
            SetActive(Components.Item_Reward, true);

            // Clears all seven slots first, so only the first items.Count slots end up visible.
            for (int i = 0; i < 7; i++)
            {
                SetActive((Components)((int)Components.Sprite_Icon1 + i), false);
                SetActive((Components)((int)Components.Label_Reward1Num + i), false);
            }

            // Slot i is Sprite_Icon1 + i, Label_Reward1Num + i and Label_tier_1 + i, so i = 2
            // gives Sprite_Icon3, Label_Reward3Num and Label_tier_3. The list must hold at most
            // seven items to stay inside each group.
            for (int i = 0; i < _info.items.Count; i++)
            {
                SetActive((Components)((int)Components.Sprite_Icon1 + i), true);
                SetActive((Components)((int)Components.Label_Reward1Num + i), true);

                Datas.ItemInfoData itemInfo = ItemInfo.Find(_info.items[i].ItemKind);
                UILabel txt_spriteTooltip = GetControl<UILabel>((Components)((int)Components.Label_tier_1 + i));

                // If ItemInfo has no entry for the item kind, the slot stays visible but keeps
                // whatever icon and count it showed before.
                if (itemInfo != null)
                {
                    if (txt_spriteTooltip != null)
                    {
                        PublicUIMethod.SetCommonItemInfo(itemInfo, txt_spriteTooltip);
                    }

                    UIAtlas atlas = AtlasManager.Instance.Get(itemInfo.IconAtlas);
                    // The icon and its tooltip are set only when the atlas named by the item data
                    // resolves.
                    if (null != atlas)
                    {
                        UISprite sprite = GetControl<UISprite>((Components)((int)Components.Sprite_Icon1 + i));
                        if (null != sprite)
                        {
                            sprite.atlas = atlas;
                            sprite.spriteName = itemInfo.Icon;

                            SetSpriteTooltip(sprite, itemInfo.Kind);
                        }
                    }

                    // The count shown is the list entry's ItemNum, thousand-separated.
                    SetText((Components)((int)Components.Label_Reward1Num + i), PublicUIMethod.ThousandSeparateString(info.items[i].ItemNum));
                }
            }
        }

        return;
    }

    #endregion
}
