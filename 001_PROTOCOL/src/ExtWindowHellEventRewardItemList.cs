/*
 * Reward row with two layouts. When the entry has no items it shows a point and gold summary with
 * a reward box sprite; otherwise it shows up to seven item slots, each with icon, count and tier
 * label. BindControls caches the point, gold and box controls, hides both layouts and moves the
 * row to world x = 0. SetInfo then turns on the layout that matches its info. Item slots are
 * addressed by adding the slot index to the first enum member of each group.
 */
using UnityEngine;
using System.Collections.Generic;
using Datas;
using ValtaNix;
using PROTOCOL;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class ExtWindowItem_HellEventRewardItemListInfo : ExtensionWindowItemInfo
{
    public int point;
    public int gold;
    public bool isItems;
    public List<PROTOCOL.COMMON.ITEM_INFO> items = new List<PROTOCOL.COMMON.ITEM_INFO>();
    public int index;

    /// <summary>
    /// items takes the argument as is, replacing the empty list from the field initializer; a null
    /// argument leaves it null, which SetInfo treats the same as no items.
    /// </summary>
    public ExtWindowItem_HellEventRewardItemListInfo(int _point, int _gold, List<PROTOCOL.COMMON.ITEM_INFO> _items, int _index = 0)
    {
        point = _point;
        gold = _gold;
        items = _items;
        index = _index;
        
    }
}

public class ExtWindowItem_HellEventRewardItemList : ExtensionWindowItem
{
    public enum Components
    {
        Label_Point,
        Label_Gold,
        PointList,
        Item_Reward,
        Sprite_Item_Reward,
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
        Label_tier_7,
    }

    UILabel txt_point;
    UILabel txt_gold;
    UISprite sprite_reward;

    static System.Text.StringBuilder localstr = new System.Text.StringBuilder(16);
    ExtWindowItem_HellEventRewardItemListInfo _info;

    public ExtWindowItem_HellEventRewardItemListInfo info
    {
        get { return _info; }
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        txt_point = GetControl<UILabel>(Components.Label_Point);
        txt_gold = GetControl<UILabel>(Components.Label_Gold);
        sprite_reward = GetControl<UISprite>(Components.Sprite_Item_Reward);

        SetActive(Components.PointList, false);
        SetActive(Components.Item_Reward, false);

        transform.position = new Vector3(0, transform.position.y, transform.position.z);
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    public override void SetInfo(ExtensionWindowItemInfo pInfo)
    {
        base.SetInfo(pInfo);
        _info = (ExtWindowItem_HellEventRewardItemListInfo)pInfo;

        if (_info == null)
            return;
        

        if(_info.items == null || _info.items.Count <= 0)
        {
            SetActive(Components.PointList, true);

            txt_point.text = string.Format(NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD_DESC_S"), PublicUIMethod.ThousandSeparateString(_info.point));
            txt_gold.text = string.Format(NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD_GOLD"), PublicUIMethod.ThousandSeparateString(_info.gold));
            
            string atlasName = "item_guild_reward_box_1";

            // index 0, 1 or 2 picks box sprite 1, 2 or 3; any other index keeps box 1.
            if (_info.index == 0)
                atlasName = "item_guild_reward_box_1";
            else if (_info.index == 1)
                atlasName = "item_guild_reward_box_2";
            else if (_info.index == 2)
                atlasName = "item_guild_reward_box_3";

            if (sprite_reward != null)
                sprite_reward.spriteName = atlasName;

        }
        else
        {
            SetActive(Components.Item_Reward, true);

            //초기화 시작
            for(int i = 0; i <7; i++)
            {
                SetActive(Components.Sprite_Icon1 + i, false);
                SetActive(Components.Label_Reward1Num + i, false);
            }
            //초기화 끝


            for(int i = 0; i<_info.items.Count; i++)
            {
                SetActive(Components.Sprite_Icon1 + i, true);
                SetActive(Components.Label_Reward1Num + i, true);

                ItemInfoData pItemData = ItemInfo.Find(_info.items[i].ItemKind);

                UILabel lImoge = GetControl<UILabel>(Components.Label_tier_1 + i);
                // When the item kind is not in ItemInfo, the slot is still shown but its icon,
                // tier and count keep whatever they held before.
                if(pItemData != null)
                {
                    if (lImoge != null)
                        PublicUIMethod.SetCommonItemInfo(pItemData, lImoge);

                    // A missing atlas skips only the icon; the count below is still written.
                    UIAtlas apptearItenAtlas = AtlasManager.Instance.Get(pItemData.IconAtlas);
                    if (apptearItenAtlas != null)
                    {
                        UISprite ItemIconSprite = GetControl<UISprite>(Components.Sprite_Icon1 + i);
                        if (ItemIconSprite != null)
                        {
                            ItemIconSprite.atlas = apptearItenAtlas;
                            ItemIconSprite.spriteName = pItemData.Icon;
                            SetSpriteTooltip(ItemIconSprite, pItemData.Kind, Vector2.zero);
                        }
                    }

                    SetText(Components.Label_Reward1Num + i, info.items[i].ItemNum.ThousandSeparateString());
                }
            }


        }
    }
}
