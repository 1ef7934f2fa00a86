/*
 * Displays one air squadron as a selectable list entry with two layouts, a selected one and an
 * available one, and both receive the same content. OnData reads the squadron from its data object
 * and looks up its grade through AircraftInfo by kind and level. It fills the name, four
 * aircraft-count pips, a durability bar, the level, the unit and type sprites and the grade in
 * both layouts. SetActiveDetail then shows one layout and writes that choice back into the data
 * object's selected flag. Pressing the detail button only raises OnSelectButton; the item leaves
 * its own selection unchanged.
 */
using DEFINE;
using UnityEngine;
using Datas;
using ValtaNix;


public class GridItem_DetailAir : JCGridItem
{
    /// <summary>
    /// Set by OnData. SquadronID and SetActiveDetail read it, so both need OnData to have run with
    /// a GridItem_DetailAirData.
    /// </summary>
    public GridItem_DetailAirData mData;
    
    public delegate void DetailAirSelectHandler(GridItem_DetailAir gridItem);
    
    /// <summary>
    /// Raised from OnClick with this item as the argument.
    /// </summary>
    public event DetailAirSelectHandler OnSelectButton;

    GameObject Detail_Air_Selected;

    UILabel Selected_Info_Label_Name;
    UISprite[] Selected_Air_Amount = new UISprite[4];           // 항공대가 가진 대수

    UILabel Selected_Info_Label_Durability_Number;              // 항공대 내구도 
    UIProgressBar Selected_Info_Durability_Gauge;               // 항공대 내구도 게이지
    UISprite Selected_Info_Gauge_Sprite;
    
    UISprite Selected_Itembox_Sprite_Bunker;                    // 항공대 아이템박스 요새전용
    UILabel Selected_Itembox_Label_Level;                       // 항공대 레벨
    UISprite Selected_Itembox_Unit;                             // 항공대 유닛이미지
    UISprite Selected_Itembox_Type;                             // 항공대 레이 종류
    UILabel Selected_Itembox_Grade;                             // 항공대 등급

    GameObject OutOfRange;

    GameObject Detail_Air_Able;

    UILabel Able_Info_Label_Name;

    UISprite[] Able_Air_Amount = new UISprite[4];

    UILabel Able_Info_Label_Durability_Number;
    UIProgressBar Able_Info_Durability_Gauge;
    UISprite Able_Info_Gauge_Sprite;

    UISprite Able_Itembox_Sprite_Bunker;
    UILabel Able_Itembox_Label_Level;
    UISprite Able_Itembox_Unit;
    UISprite Able_Itembox_Type;
    UILabel Able_Itembox_Grade;

    /// <summary>
    /// Forwards to the bound data, so reading it before OnData has set mData throws.
    /// </summary>
    public long SquadronID
    {
        get
        {
            return  mData.SquadronID;
        }
    }

    /// <summary>
    /// Member order matters here. BindControls reaches the pips as Selected_Air_Amount_1 + i and
    /// Able_Air_Amount_1 + i, so each group of four must stay consecutive and in order.
    /// </summary>
    enum Components
    {
        DetailButton,
        OutOfRange,

        Detail_Air_Selected,

        Selected_Info_Label_Name,

        Selected_Air_Amount_1,
        Selected_Air_Amount_2,
        Selected_Air_Amount_3,
        Selected_Air_Amount_4,

        Selected_Info_Label_Durability_Number,

        Selected_Info_Durability_Gauge,
        Selected_Info_Air_Gauge,

        Selected_Itembox_Sprite_Bunker,
        Selected_Itembox_Label_Level,
        Selected_Itembox_Unit,
        Selected_Itembox_Type,
        Selected_Itembox_Label_Grade,

        Detail_Air_Able,

        Able_Info_Label_Name,

        Able_Air_Amount_1,
        Able_Air_Amount_2,
        Able_Air_Amount_3,
        Able_Air_Amount_4,

        Able_Info_Label_Durability_Number,

        Able_Info_Durability_Gauge,

        Able_Info_Air_Gauge,

        Able_Itembox_Sprite_Bunker,
        Able_Itembox_Label_Level,
        Able_Itembox_Unit,
        Able_Itembox_Type,
        Able_Itembox_Label_Grade,
    }

    public override void BindControls()
    {
        base.BindControls();

        BindControl<Components>();
        
        Detail_Air_Selected = GetGameObject(Components.Detail_Air_Selected);

        Selected_Info_Label_Name = GetControl<UILabel>(Components.Selected_Info_Label_Name);
        for(int i = 0; i < Selected_Air_Amount.Length; i++)
        {
            Selected_Air_Amount[i] = GetControl<UISprite>(Components.Selected_Air_Amount_1 + i);
        }
        Selected_Info_Label_Durability_Number = GetControl<UILabel>(Components.Selected_Info_Label_Durability_Number);
        Selected_Info_Durability_Gauge = GetControl<UIProgressBar>(Components.Selected_Info_Durability_Gauge);
        Selected_Info_Gauge_Sprite = GetControl<UISprite>(Components.Selected_Info_Air_Gauge);

        Selected_Itembox_Sprite_Bunker = GetControl<UISprite>(Components.Selected_Itembox_Sprite_Bunker);
        Selected_Itembox_Label_Level = GetControl<UILabel>(Components.Selected_Itembox_Label_Level);
        Selected_Itembox_Unit = GetControl<UISprite>(Components.Selected_Itembox_Unit);
        Selected_Itembox_Type = GetControl<UISprite>(Components.Selected_Itembox_Type);
        Selected_Itembox_Grade = GetControl<UILabel>(Components.Selected_Itembox_Label_Grade);

        OutOfRange = GetGameObject(Components.OutOfRange);

        Detail_Air_Able = GetGameObject(Components.Detail_Air_Able);

        Able_Info_Label_Name = GetControl<UILabel>(Components.Able_Info_Label_Name);
        for (int i = 0; i < Able_Air_Amount.Length; i++)
        {
            Able_Air_Amount[i] = GetControl<UISprite>(Components.Able_Air_Amount_1 + i);
        }
        Able_Info_Label_Durability_Number = GetControl<UILabel>(Components.Able_Info_Label_Durability_Number);

        Able_Info_Durability_Gauge = GetControl<UIProgressBar>(Components.Able_Info_Durability_Gauge);
        Able_Info_Gauge_Sprite = GetControl<UISprite>(Components.Able_Info_Air_Gauge);

        Able_Itembox_Sprite_Bunker = GetControl<UISprite>(Components.Able_Itembox_Sprite_Bunker);
        Able_Itembox_Label_Level = GetControl<UILabel>(Components.Able_Itembox_Label_Level);
        Able_Itembox_Unit = GetControl<UISprite>(Components.Able_Itembox_Unit);
        Able_Itembox_Type = GetControl<UISprite>(Components.Able_Itembox_Type);
        Able_Itembox_Grade = GetControl<UILabel>(Components.Able_Itembox_Label_Grade);
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        // Only the detail button gets a handler, and it routes to the OnClick override.
        BindEvent<UIButton>(Components.DetailButton, OnClick);
    }

    protected override void OnData(GridItemData data)
    {
        base.OnData(data);

        // Other data types are ignored, which leaves the previous content on screen.
        if (!(data is GridItem_DetailAirData))
            return;

        mData = data as GridItem_DetailAirData;

        Squadron airSquadron = mData.squadron;
        long squadronID = airSquadron.m_lSquadronID;
        string level = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), airSquadron.m_sSquadronLevel);
        int squadronCount = airSquadron.m_sAircraftCount;
        string squadronName = airSquadron.GetName();
        int durable = airSquadron.GetCurDurablilty();
        int durableMax = airSquadron.GetMaxDurability();
        int aircraftKind = airSquadron.m_iAircraftKind;
        // Grade comes from the aircraft table entry for this kind at the squadron's current level,
        // so a level change can change the grade shown.
        AircraftInfoData aircraftInfo = AircraftInfo.Find(aircraftKind, airSquadron.m_sSquadronLevel);
        short grade = aircraftInfo.Grade;
        int range = aircraftInfo.DistanceLimit;

        // This applies the same visibility rule as SetActiveDetail, which runs again at the end.
        if (mData.selected)
        {
            Detail_Air_Selected.SetActive(true);
            Detail_Air_Able.SetActive(false);
        }
        else
        {
            Detail_Air_Selected.SetActive(false);
            Detail_Air_Able.SetActive(true);
        }

        if (!mData.inRange)
        {
            OutOfRange.SetActive(true);
        }



        Selected_Info_Label_Name.text = NTextManager.Instance.GetText(squadronName);

        // Pips are coloured by index. With squadronCount 3, pips 0 to 2 get HP_BG and pip 3 gets
        // PLUS; a count of 4 or more colours all four HP_BG, and 0 or less colours all of them
        // PLUS.
        for(int i = 0; i < Selected_Air_Amount.Length; i++)
        {
            if(i < squadronCount)
            {
                Selected_Air_Amount[i].color = CommonUiColorInfo.Find(COLOR_INDEX.HP_BG);
            }
            else
            {
                Selected_Air_Amount[i].color = CommonUiColorInfo.Find(COLOR_INDEX.PLUS);
            }
        }

        Selected_Info_Label_Durability_Number.text = string.Format("{0} / {1}", durable, durableMax);
        // The float cast keeps the ratio fractional: 45 of 60 gives 0.75, where integer division
        // would give 0.
        Selected_Info_Durability_Gauge.value = (durable / (float)durableMax);

        // The colour test reads the bar's value back. For example, 9 of 100 is 0.09 and gets
        // HP_WARNING, 50 of 100 gets HP_OK, and exactly 0.1 still gets the warning colour.
        if(Selected_Info_Durability_Gauge.value > 0.1f)
        {
            Selected_Info_Gauge_Sprite.color = CommonUiColorInfo.Find(COLOR_INDEX.HP_OK);
        }
        else
        {
            Selected_Info_Gauge_Sprite.color = CommonUiColorInfo.Find(COLOR_INDEX.HP_WARNING);
        }

        Selected_Itembox_Label_Level.text = level;
        // D3 pads the kind to three digits, so kind 7 names the sprite Aircraft_007.
        Selected_Itembox_Unit.spriteName = string.Format("Aircraft_{0:D3}", aircraftKind);
        Selected_Itembox_Sprite_Bunker.SetActive(airSquadron.IsBunkerUnit);
        // Two lookups pick the type icon: the squadron's crowd-control index gives a kind, and
        // that kind selects the icon. The available layout reuses the same icon name.
        int show = Datas.CrowdControlInfo.Find(airSquadron.m_CrowdIndex).Kind;
        Selected_Itembox_Type.spriteName = CrowdControlUiInfo.Find(show).Icon;
        Selected_Itembox_Grade.color = PublicUIMethod.GetColorAircraftGrade(grade);
        Selected_Itembox_Grade.text = PublicUIMethod.GetSquadronGradeStringKey(grade);



        // The available layout repeats the same values, so switching layouts never needs a
        // rebuild.
        Able_Info_Label_Name.text = NTextManager.Instance.GetText(squadronName);

        for (int i = 0; i < Selected_Air_Amount.Length; i++)
        {
            if (i < squadronCount)
            {
                Able_Air_Amount[i].color = CommonUiColorInfo.Find(COLOR_INDEX.HP_BG);
            }
            else
            {
                Able_Air_Amount[i].color = CommonUiColorInfo.Find(COLOR_INDEX.PLUS);
            }
        }

        Able_Info_Label_Durability_Number.text = string.Format("{0} / {1}", durable, durableMax);
        Able_Info_Durability_Gauge.value = (durable / (float)durableMax);

        if (Able_Info_Durability_Gauge.value > 0.1f)
        {
            Able_Info_Gauge_Sprite.color = CommonUiColorInfo.Find(COLOR_INDEX.HP_OK);
        }
        else
        {
            Able_Info_Gauge_Sprite.color = CommonUiColorInfo.Find(COLOR_INDEX.HP_WARNING);
        }

        Able_Itembox_Sprite_Bunker.SetActive(airSquadron.IsBunkerUnit);
        Able_Itembox_Label_Level.text = level;
        Able_Itembox_Unit.spriteName = string.Format("Aircraft_{0:D3}", aircraftKind);
        Able_Itembox_Type.spriteName = CrowdControlUiInfo.Find(show).Icon;
        Able_Itembox_Grade.color = PublicUIMethod.GetColorAircraftGrade(grade);
        Able_Itembox_Grade.text = PublicUIMethod.GetSquadronGradeStringKey(grade);


        // Applies the visibility again and stores the flag back into mData.
        SetActiveDetail(mData.selected);

    }

    /// <summary>
    /// 선택유무에 따라 출력 UI를 바꾼다
    /// </summary>
    public void SetActiveDetail(bool isSelect)
    {
        // Looks the two roots up through GetGameObject rather than the cached fields. True shows
        // only the selected layout and false shows only the available one.
        if (isSelect)
        {
            GetGameObject(Components.Detail_Air_Selected).SetActive(true);
            GetGameObject(Components.Detail_Air_Able).SetActive(false);
        }
        else
        {
            GetGameObject(Components.Detail_Air_Selected).SetActive(false);
            GetGameObject(Components.Detail_Air_Able).SetActive(true);
        }
        // Writing the flag back keeps the data object in step, so the next OnData for the same
        // data restores this selection.
        mData.selected = isSelect;
    }

    protected override void OnClick()
    {
        // With no subscribers, a click does nothing.
        if(OnSelectButton != null)
        {
            OnSelectButton(this);
        }
    }
}
