/*
 * Fills one row of a daily reward grid. SetGridData takes its info from obj[1], then for each
 * reward entry i looks up the item and writes its icon, grade colour, volume text and count into
 * the i-th slot of the six-slot control groups, using the plain labels or the B labels depending
 * on IsClickMore. It then sets the day label and calls SetSpriteToday, which marks today and saved
 * days from the user's MonthRewardShop entry for the row's ShopKind.
 */
using DEFINE;
using Datas;
using ValtaNix;
using UnityEngine;

public class GridItem_Goods : InfinityGridItem
{
    /// <summary>
    /// Slots are reached as group start plus index, so each group's six members must stay
    /// consecutive and in order; Sprite_ReceiveGrade_01 + 2 is Sprite_ReceiveGrade_03.
    /// </summary>
    public enum Components 
    {
        Label_Days,
        Sprite_Check,
        Sprite_Today,

        Sprite_ReceiveItemIcon_01,
        Sprite_ReceiveItemIcon_02,
        Sprite_ReceiveItemIcon_03,
        Sprite_ReceiveItemIcon_04,
        Sprite_ReceiveItemIcon_05,
        Sprite_ReceiveItemIcon_06,

        Sprite_ReceiveGrade_01,
        Sprite_ReceiveGrade_02,
        Sprite_ReceiveGrade_03,
        Sprite_ReceiveGrade_04,
        Sprite_ReceiveGrade_05,
        Sprite_ReceiveGrade_06,

        Label_Volum_01,
        Label_Volum_02,
        Label_Volum_03,
        Label_Volum_04,
        Label_Volum_05,
        Label_Volum_06,

        Label_IconNum_01,
        Label_IconNum_02,
        Label_IconNum_03,
        Label_IconNum_04,
        Label_IconNum_05,
        Label_IconNum_06,

        Label_BVolum_01,
        Label_BVolum_02,
        Label_BVolum_03,
        Label_BVolum_04,
        Label_BVolum_05,
        Label_BVolum_06,

        Label_BIconNum_01,
        Label_BIconNum_02,
        Label_BIconNum_03,
        Label_BIconNum_04,
        Label_BIconNum_05,
        Label_BIconNum_06,
    }

    private GridItem_GoodsInfo _info;
    public int day;

    public GridItem_Goods()
    {
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_GoodsInfo;
           
        // A null or mistyped entry stops here, leaving every control and day as they were while
        // _info is now null.
        if (_info == null)
            return;

        day = _info.Day;
        // RewardItems must hold at most six entries, since index 6 would address the first member
        // of the next control group.
        for (int i = 0; i < _info.RewardItems.ValuesLength; i++)
        {
            ItemInfoData itemData = Datas.ItemInfo.Find(_info.RewardItems.GetValues(i).Key);

            // An unknown item key skips only that slot, leaving its controls as before.
            if (itemData == null)
                continue;

            var atlas = AtlasManager.Instance.Get(itemData.IconAtlas);
            // Without the atlas the icon is left alone, but the grade colour and labels are still
            // set.
            if (atlas != null)
                SetSprite((Components)((int)Components.Sprite_ReceiveItemIcon_01 + i), atlas, itemData.Icon, false);
            
            GetControl<UISprite>((Components)((int)Components.Sprite_ReceiveGrade_01 + i)).color = PublicUIMethod.GetEquipmentGradeColor(itemData.Grade);
            
            if (!_info.IsClickMore)
            {
                SetText((Components)((int)Components.Label_Volum_01 + i), itemData.GetItemVolumnText());
                SetText((Components)((int)Components.Label_IconNum_01 + i),
                    _info.RewardItems.GetValues(i).Value.ToString());
            }
            else
            {
                SetText((Components)((int)Components.Label_BVolum_01 +i),itemData.GetItemVolumnText());
                SetText((Components)((int)Components.Label_BIconNum_01 + i),
                    _info.RewardItems.GetValues(i).Value.ToString());
            }
        }

        var textDay= string.Format(NTextManager.Instance.GetText("UI_MONTHLYBONUCE_RECEIPT_LOG_DATE_FORMAT"), day);
        SetText( Components.Label_Days,textDay);
        SetSpriteToday();
    }

    /// <summary>
    /// Reads _info without a null check, so it must only run after SetGridData has stored a
    /// non-null info.
    /// </summary>
    public void SetSpriteToday()
    {
        if (!_info.IsClickMore)
        {
            // Turns the 1-based day into a count compared with RemainDay: Day 1 gives 30, Day 5
            // gives 26, Day 30 gives 1.
            int currentDay = 30- (_info.Day -1);

            var isTodaySprite =
                currentDay ==
                NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(_info.ShopKind).RemainDay;

            if (GetGameObject(Components.Sprite_Today) != null)
                SetActive(Components.Sprite_Today, isTodaySprite);

            if (GetGameObject(Components.Sprite_Check) != null)
            {
                var findday =
                    NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(_info.ShopKind).SaveMonthRewardDays.
                        Find(i => i == _info.Day);
                // A zero result counts as not found, so only a positive Day can show the check.
                var isCheckSprite = findday > 0;
                SetActive(Components.Sprite_Check, isCheckSprite);
            }
        }
        else
        {
            if (GetGameObject(Components.Sprite_Today) != null)
                SetActive(Components.Sprite_Today, false);

            if (GetGameObject(Components.Sprite_Check) != null)
                SetActive(Components.Sprite_Check, false);
        }
    }

    public GridItem_GoodsInfo getInfo()
    {
        return _info;
    }
}
