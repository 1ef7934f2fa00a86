/*
 * Pop-up showing one carrier's details: portrait, grade, level, name, description, up to three
 * buff rows and a scrolling info grid. BindUIControls caches the widgets and builds one
 * SkillComponent per slot, each hidden until it is filled. Open attaches the grid item script and
 * starts the grid with no rows. SetCarrier fills the header from the carrier's static row, writes
 * each buff value plus any bonus from the user's buff stats, and refills the grid through
 * SetDetailTerritoryCarrier. Close empties the grid, and each button or background tap only
 * closes.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarrierPopupDetailDlg : UIForm
{
    private enum Components
    {
        Back_Collider,

        Sprite_Carrier_Portrait,
        Label_Grade,
        Label_Level,
        Label_CarrierName,
        Label_CarrierDetail,

        Skill_01,
        Skill_02,
        Skill_03,

        Sprite_SkillIcon_01,
        Sprite_SkillIcon_02,
        Sprite_SkillIcon_03,

        Label_SkillName_01,
        Label_SkillName_02,
        Label_SkillName_03,

        Label_SkillDetail_01,
        Label_SkillDetail_02,
        Label_SkillDetail_03,

        ScrollView_Info,
        Grid_Info,

        Button_Yes,
        Btn_Close,
    }

    private UISprite Sprite_Carrier_Portrait;
    private UILabel Label_Grade;
    private UILabel Label_Level;
    private UILabel Label_CarrierName;
    private UILabel Label_CarrierDetail;

    private UIScrollView scrollView;
    private ScrollGrid.InfinityGrid gridDetail;

    /// <summary>
    /// One entry per skill slot. The length 3 matches the _01 to _03 enum members, which
    /// BindUIControls indexes by offset, and the buff index i used in SetCarrier.
    /// </summary>
    private SkillComponent[] SkillComponents = new SkillComponent[3];
    /// <summary>
    /// Groups one skill slot's root object and widgets. The constructor hides the slot, and
    /// SetSkill shows it again when a buff is written into it.
    /// </summary>
    public struct SkillComponent
    {
        private GameObject Skill;
        private UISprite Sprite_SkillIcon;
        private UILabel Label_SkillName;
        private UILabel Label_SkillDetail;

        public SkillComponent(GameObject skill, UISprite sprite_SkillIcon, UILabel label_SkillName, UILabel label_SkillDetail)
        {
            Skill = skill;
            Sprite_SkillIcon = sprite_SkillIcon;
            Label_SkillName = label_SkillName;
            Label_SkillDetail = label_SkillDetail;

            Skill.SetActive(false);
        }
        internal void SetSkill(string icon, string skillName, string perString)
        {
            Skill.SetActive(true);

            Sprite_SkillIcon.spriteName = icon;
            Label_SkillName.text = skillName;
            Label_SkillDetail.text = perString;
        }
    }

    public CarrierPopupDetailDlg()
    {
    }
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        Sprite_Carrier_Portrait = GetControl<UISprite>(Components.Sprite_Carrier_Portrait);
        Label_Grade = GetControl<UILabel>(Components.Label_Grade);
        Label_Level = GetControl<UILabel>(Components.Label_Level);
        Label_CarrierName = GetControl<UILabel>(Components.Label_CarrierName);
        Label_CarrierDetail = GetControl<UILabel>(Components.Label_CarrierDetail);
        for (int i = 0; i < SkillComponents.Length; ++i)
        {
            // Enum arithmetic depends on each group's three members being declared in a row, so
            // Skill_01 + 1 is Skill_02 and Label_SkillName_01 + 2 is Label_SkillName_03.
            SkillComponents[i] = new SkillComponent(GetGameObject(Components.Skill_01 + i),
                GetControl<UISprite>(Components.Sprite_SkillIcon_01 + i),
                GetControl<UILabel>(Components.Label_SkillName_01 + i),
                GetControl<UILabel>(Components.Label_SkillDetail_01 + i));
        }

        scrollView = GetControl<UIScrollViewEx>(Components.ScrollView_Info);
        gridDetail = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Info);
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Btn_Close, () => Close());
        BindEvent<UIButton>(Components.Button_Yes, () => Close());
        BindEvent<UIButton>(Components.Back_Collider, () => OnClick_EmptySpace());
    }
    public override void Open()
    {
        base.Open();
        // The grid's template item gets GridItem_MainDetailCarrier only if it lacks one. It is
        // then deactivated as a template before the grid starts with an empty row list.
        GameObject gridItem = gridDetail._serializeInfo.item;
        if (gridItem.GetComponent<GridItem_MainDetailCarrier>() == null)
            gridItem.AddComponent<GridItem_MainDetailCarrier>();
        gridItem.SetActive(false);

        List<object> emptyRows = new List<object>();
        gridDetail.Init(emptyRows, gridItem);
    }
    public override void Close()
    {
        base.Close();

        gridDetail.Clear();
        // Removes every row the data manager counts, so the next SetCarrier starts from an empty
        // grid.
        gridDetail.RemoveRange(0, gridDetail._dataManager._TotalDataCount);
    }
    public void SetCarrier(Carrier carrier)
    {
        // A null carrier closes the pop-up. A kind missing from the table only returns, which
        // leaves the previous contents on screen.
        if (carrier == null)
        {
            Close();
            return;
        }

        var info = Datas.CarrierInfo.Find(carrier.m_iCarrierKind);
        if (info == null)
            return;

        Label_CarrierName.text = ValtaNix.NTextManager.Instance.GetText(info.Name);
        Label_CarrierDetail.text = ValtaNix.NTextManager.Instance.GetText(info.Instruction);

        Sprite_Carrier_Portrait.spriteName = info.Icon;
        Label_Grade.text = PublicUIMethod.GetSquadronGradeStringKey(info.Grade);
        Label_Grade.color = PublicUIMethod.GetColorAircraftGrade((short)info.Grade);
        Label_Level.text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), info.Level);

        var ui = Datas.CarrierUiInfo.Find(carrier.m_iCarrierKind);

        for (int i = 0; i < info.BuffKindLength; ++i)
        {
            string perString = string.Empty;

            Datas.BuffInfoData buffInfo = Datas.BuffInfo.Find(info.GetBuffKind(i));
            // The shown value is the quantity at buff level 1. For a percentage buff it is scaled
            // by 0.01 and followed by the percent string; for example, a quantity of 500 becomes
            // 5.
            float fValue = (float)buffInfo.GetLevelData(1).quantity;

            if (buffInfo.IsPercentage())
            {
                fValue *= 0.01f;
                perString = PublicUIMethod.GetPercentString();
            }

            // The user's buff stat manager returns the total for the BUFF type applied to fValue.
            // The bonus is that total minus fValue, with both truncated to long. For example,
            // fValue 5 and a total of 7.8 give 7 - 5 = 2, shown as 5 followed by (+2).
            double fBuffValue = NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)GameLogic.BuffEx.eBUFF_TYPE.BUFF, fValue, default(GameLogic.BuffEx.BuffCondition));

            long iBuffValue = (long)fBuffValue - (long)fValue;

            string addPerString = string.Empty;

            if (iBuffValue != 0)
            {
                // The [5ce55c] ... [-] tags are NGUI colour markup that wrap only the bonus part.
                addPerString = fValue.ToString("N0") + perString + "[5ce55c](+" + iBuffValue.ToString("N0") + perString + ")[-]";
            }
            else
            {
                addPerString = fValue.ToString("N0") + perString;
            }

            // The value is computed for every buff kind, but only buffs that have both a name and
            // an icon in the UI table row are written into a skill slot.
            if (i >= ui.BuffNameLength || i >= ui.IconLength)
                continue;

            string skillName = ValtaNix.NTextManager.Instance.GetText(ui.GetBuffName(i));
            SkillComponents[i].SetSkill(ui.GetIcon(i), skillName, addPerString);
        }

        SetDetailTerritoryCarrier(carrier);
    }
    /// <summary>
    /// Replaces all grid rows with the list that Carrier.GetCarrierInfo builds for this carrier
    /// (second argument false). It inserts the list at index 0 and resets the scroll view to its
    /// start.
    /// </summary>
    public void SetDetailTerritoryCarrier(Carrier carrier)
    {
        List<object> new_list = new List<object>();

        new_list.Clear();
        gridDetail.RemoveRange(0, gridDetail._dataManager._TotalDataCount);
        Carrier.GetCarrierInfo(carrier, false, out new_list);
        gridDetail.InsertRange(0, new_list);
        gridDetail.GetUIScrollViewEx().ResetPosition();
    }

    private void OnClick_EmptySpace()
    {
        Close();
    }
}
