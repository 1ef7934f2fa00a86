/*
 * Fills a row of up to seven reward items. The Info class wraps the item list, and the item class
 * sets an icon, a count and a tier label for each entry. SetInfo first hides all seven icon and
 * count slots, then shows one per list entry and fills it from that item's ItemInfo data and
 * atlas. Slot controls are found by adding the index to the first member of each enum group, so
 * Components must keep its groups in order and equal in size.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PROTOCOL.COMMON;
using UnityEngine;
using Datas;
using ValtaNix;


public class ExtWindowItem_GetItemRankingPopupInfo : ExtensionWindowItemInfo
{
    public List<ITEM_INFO> items = new List<ITEM_INFO>();

    public ExtWindowItem_GetItemRankingPopupInfo(List<ITEM_INFO> _items)
    {
        items = _items;
        return;
    }

}

public class ExtWindowItem_GetItemRankingPopup : ExtensionWindowItem
{
    private static System.Text.StringBuilder localstr = new System.Text.StringBuilder(16);

    public enum Components
    {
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

    private ExtWindowItem_GetItemRankingPopupInfo _info = null;

    public ExtWindowItem_GetItemRankingPopup()
    {
        return;
    }


    #region Public properties

    public ExtWindowItem_GetItemRankingPopupInfo info
    {
        get { return _info; }
    }

    #endregion


    #region Extension methods

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();
    }


    protected override void BindEvents()
    {
        base.BindEvents();
        return;
    }

    public override void SetInfo(ExtensionWindowItemInfo pInfo)
    {
        base.SetInfo(pInfo);
        _info = (ExtWindowItem_GetItemRankingPopupInfo)pInfo;
        if (_info == null)
            return;


        // Every call starts with all slots hidden, so only entries of the current list appear.
        for (int i = 0; i < 7; i++)
        {
            SetActive((Components)((int)Components.Sprite_Icon1 + i), false);
            SetActive((Components)((int)Components.Label_Reward1Num + i), false);
        }

        // Needs a non-null list of at most seven entries; entry 6 maps to Sprite_Icon7,
        // Label_Reward7Num and Label_tier_7.
        for (int i = 0; i < _info.items.Count; i++)
        {
            SetActive((Components)((int)Components.Sprite_Icon1 + i), true);
            SetActive((Components)((int)Components.Label_Reward1Num + i), true);

            Datas.ItemInfoData itemInfo = ItemInfo.Find(_info.items[i].ItemKind);
            // The tier label is filled only when it exists and the item data is found.
            UILabel txt_spriteTooltip = GetControl<UILabel>((Components)((int)Components.Label_tier_1 + i));

            if (itemInfo != null)
            {
                if (txt_spriteTooltip != null)
                {
                    PublicUIMethod.SetCommonItemInfo(itemInfo, txt_spriteTooltip);
                }

                // A missing atlas or sprite control skips the icon and tooltip, but the count
                // label is still set.
                UIAtlas atlas = AtlasManager.Instance.Get(itemInfo.IconAtlas);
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

                // The count comes from the list entry, not from the ItemInfo data.
                SetText((Components)((int)Components.Label_Reward1Num + i), PublicUIMethod.ThousandSeparateString(info.items[i].ItemNum));
            }
        }

        return;
    }

    #endregion
}
