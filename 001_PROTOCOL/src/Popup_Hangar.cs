/*
 * Runs one hangar popup that switches between aircraft detail views and the sell, repair and
 * carrier-repair confirmations, and also holds helpers that price and send aircraft production.
 * Callers pick a mode with an InitPopUp overload or InitAllSquadronRepair. SetPopUpContent then
 * hides the shared sections, records the previous and new mode, and runs the builder for that
 * mode. Builders read m_Squadron and m_AircraftInfoData and fill the shared cost and time fields
 * through the Calc methods. Button handlers bound in BindUIEvents check the squadron's placement
 * again, then switch mode or send a FlatBuffers request through NFlatBufferBuilder and close.
 * Refresh and RefreshResources rebuild the current mode in place, so costs shown follow the user's
 * current assets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using ValtaNix;
using ValtaNix.Net;
using DEFINE;
using Datas;
using ScrollGrid;
using Vector3 = UnityEngine.Vector3;

public class Popup_Hangar : UIForm
{
    /// <summary>
    /// Names of the child controls. BindControl&lt;Components&gt;() in BindUIControls registers
    /// them, and every GetControl, GetGameObject, SetActive, SetText and BindEvent call in this
    /// class addresses a control through one of these members.
    /// </summary>
    public enum Components
    {
        // 팝업 현재상태...?
        MoreInfo_Popup,

        // 버튼
        Btn_Sell_popup,
        Label_Sell,

        Btn_Upgrade_popup,
        Label_Upgrade,
        //오른쪽 중앙 판매/정비 팝업
        SellFix_Popup,
        Label_Title,


        // 항공기 MoreInfo
        Sprite_AirCraft,

        // MoreInfo 중 항공기 상태~!
        Label_Tier,          // 등급텍스트

        Label_Name_00, // 이름

        // 사기 전투력
        Btn_Charge_01,
        Btn_Charge_02,
        ProgressBar_ActinPower01,
        Label_ActionPowder01,

        // 건강도
        ProgressBar_HP01,
        Label_HP01,

        Label_DetailInfo,

        // 닫기 버튼
        Popup_Hangar_Btn_Close,

        Label_Grade_Info,

        Sprite_Grade_Info,

        MoreInfo_Popup_Grid_Info,

        /// <summary>
        /// Row template for the stat grid. Init attaches GridItem_PopUpHangar to it, hides it and
        /// hands it to the grid as its item.
        /// </summary>
        MoreInfo_GridItem,


        Label_Title03,

        SellFix_Popup_Btn_Close,


        Label_Question02,
        Label_ItmeName5,
        Label_ItmeName6,
        Label_ItmeName7,
        Label_ItmeName8,

        Btn_No02,
        Label_No02,


        /// <summary>
        /// Have/need resource block in the sell/repair panel. Both repair views show it and the
        /// sell view hides it.
        /// </summary>
        Fix_RssCheck,

        /// <summary>
        /// Shortcut buttons that open the purchase dialog for food, iron, oil and silver. A repair
        /// view hides each shortcut whose resource the user already has enough of.
        /// </summary>
        Btn_Item5_Moveto,
        Btn_Item6_Moveto,
        Btn_Item7_Moveto,
        Btn_Item8_Moveto,

        /// <summary>
        /// Tick sprites paired with the shortcut buttons above. A repair view hides the tick when
        /// the user is short of that resource, so each line keeps only one of the pair visible.
        /// </summary>
        Sprite_Item5_Ok,
        Sprite_Item6_Ok,
        Sprite_Item7_Ok,
        Sprite_Item8_Ok,


        /// <summary>
        /// Timed repair button. It shares ClickSellFixBtn02 with Btn_Yes02, and that handler picks
        /// the action from m_eCurrentType.
        /// </summary>
        Btn_Repair,
        Label_Repair,

        Label_YesTime02,

        /// <summary>
        /// Instant repair button that pays gold. SetContentsRepair disables and grays it when the
        /// gold cost exceeds the user's gold or when no gold cost was computed.
        /// </summary>
        Btn_Immrepair,
        Label_ImmRepairCost01,

        // 둘다 쓰는 버튼!~!~!~
        Btn_Yes02,
        Label_Yes02,


        // Debuff info
        Debuff_Having,

        Sprite_DebuffIcon,
        Label_DebuffName,
        Label_DebuffInfo,

        Debuff_NoHaving,
        Label_DebuffNohavingInfo,


        Button_Debuff,
        Debuff_Tooltip,

        Sprite_Bg,

        Ship_Info,

        /// <summary>
        /// Full-screen collider behind the panel. A tap on it runs OnClick_EmptySpace, which closes
        /// the popup.
        /// </summary>
        Back_Collider,

        Skill,

        Sprite_Btn_Bg,

    }


    /// <summary>
    /// Popup modes handled by SetPopUpContent. eTypeMax stands for no mode after Open. If
    /// SetPopUpContent receives it, as UpdateResource does when a refresh comes before any
    /// InitPopUp, no case matches and every section listed at the top of that method stays hidden.
    /// </summary>
    public enum eCurrentType
    {
        eTypeMoreInfoHaveSquadron,      // 소유한 비행대 더 자세한 정보 참조
        eTypeMoreInfoNoHaveSquadron,    // 소유하지 않은 비행대 더 자세한 장비 정보 참조
        eTypeSell,                      // 매각 참조
        eTypeRepair,                    // 수리 참조
        eTypeAllRepair,                 // 전체 수리 참조
        eTypeRepairInCarrier,           // 함재기 수리 참조
        eTypeHangarSquadronDetail,      // 격납고에서 선택하여 디테일정보 보기
        eTypeBunkerSquadronDetail,      // 벙커에 있는 비행대 디테일 정보 보기
        eTypeCarrierSquadronDetail,     // 길드에 있는 비행대 디테일 정보 보기
        eTypeMax,
    }

    /// <summary>
    /// Mode shown before the current one. OnClick_Return reads it to step back from the sell
    /// confirmation to the hangar detail instead of closing.
    /// </summary>
    eCurrentType    m_eBeforeType;
    /// <summary>
    /// Mode on screen now. ClickSellFixBtn02, Click_Immediately, OnClick_Return and
    /// SetGridAircraftStatus all branch on it.
    /// </summary>
    eCurrentType    m_eCurrentType;
    /// <summary>
    /// Squadron being shown or acted on. Most builders and handlers dereference it without a null
    /// check, so it must be set for every mode except all-repair and the not-owned detail.
    /// </summary>
    Squadron        m_Squadron;
    /// <summary>
    /// Static data for the aircraft at the shown level. It supplies the icon, name, grade,
    /// description and the base stats the grid compares against.
    /// </summary>
    AircraftInfoData m_AircraftInfoData;
    Ship            m_Ship;             // 시련의 탑을 위한것~!


    //광석갯수
    long m_lResourceFood;
    /// <summary>
    /// Scratch amounts shared by the Calc methods, the builders and the senders. Each Calc method
    /// zeroes them first and then fills the ones it computes. The sell flow stores amounts
    /// returned, while the repair and production flows store amounts needed.
    /// </summary>
    long m_lResourceIron;
    long m_lResourceOil;
    long m_lResourceSilver;
    /// <summary>
    /// Gold price to finish at once, from User.CalcNeedGoldFromMyAssets. SetContentsRepair compares
    /// it with the user's gold to enable the instant button.
    /// </summary>
    long m_lResourceGold;
    /// <summary>
    /// Production time after buffs, taken from RequireToProduce.TimeSec by
    /// CalcNeedResourceMakeSquadron.
    /// </summary>
    long m_lBuildTime;
    /// <summary>
    /// Repair duration shown through PublicMethod.TimeToString. For all-repair it holds the longest
    /// single repair time among the squadrons.
    /// </summary>
    long m_lRepairTime;

    /// <summary>
    /// Stat comparison grid. SetGridAircraftStat clears and refills its rows on every detail
    /// display.
    /// </summary>
    private InfinityGrid m_MoreInfoStatusGrid;

    /// <summary>
    /// Background sprite that AdjustHeight resizes. If it is null, AdjustHeight does nothing.
    /// </summary>
    public UISprite _popupBG;
    /// <summary>
    /// Background height captured in Init. AdjustHeight always offsets from this value, so repeated
    /// mode switches do not add up.
    /// </summary>
    float _originBGPosY;
    /// <summary>
    /// Local y of the grid's grandparent, captured in Init. AdjustHeight shifts the grid from this
    /// baseline.
    /// </summary>
    float _originpopupGridPosY;

    /// <summary>
    /// Prepares the stat grid and records both layout baselines. It must run before any
    /// SetPopUpContent call that reaches AdjustHeight, because that method reads the grid and the
    /// baselines.
    /// </summary>
    public override void Init()
    {
        base.Init();

        m_MoreInfoStatusGrid = GetControl<InfinityGrid>(Components.MoreInfo_Popup_Grid_Info);

        // The template row comes from the prefab. It gets the row component and is hidden before
        // it is handed to the grid through both _serializeInfo and Init.
        GameObject item = GetGameObject(Components.MoreInfo_GridItem);
        item.AddComponent<GridItem_PopUpHangar>();
        item.SetActive(false);

        var info = item.transform.FindChildRecursive("Info");
        if (info)
        {
            // Turning off the Info child's collider keeps the stat rows from taking touches. The
            // guard skips templates that have no such child.
            info.GetComponent<BoxCollider>().enabled = false;
        }
        m_MoreInfoStatusGrid._serializeInfo.item = item;

        List<object> addList = new List<object>();

        // The grid starts with an empty list. Rows arrive later through SetGridAircraftStat.
        m_MoreInfoStatusGrid.Init(addList, item);


        _popupBG = GetControl<UISprite>(Components.Sprite_Bg);
        // Stores the sprite's height, not a position, as the baseline for AdjustHeight.
        _originBGPosY = _popupBG.gameObject.GetComponent<UISprite>().height;

        // The grid's parent's parent is the object that AdjustHeight moves vertically.
        var grid = m_MoreInfoStatusGrid.transform.parent.gameObject;
        _originpopupGridPosY =  grid.transform.parent.localPosition.y;
    }

    /// <summary>
    /// Registers every Components control, then turns on the description label, which the detail
    /// builders fill later.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        SetActive(Components.Label_DetailInfo, true);
    }

    /// <summary>
    /// Empty override, so a call that reaches BindHelp on this form does nothing. SetPopUpContent
    /// calls the base version directly with index 2 each time the mode changes.
    /// </summary>
    protected override void BindHelp(int index = 1)
    {
    }


    public override void BindUIEvents()
    {
        base.BindUIEvents();
        //팝업뒤 창누르면 없어지도록..ㅇ
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
        // Both close buttons and the No button share OnClick_Return. From the sell view reached
        // through hangar detail, that handler steps back instead of closing.
        BindEvent<UIButton>(Components.Popup_Hangar_Btn_Close, this.OnClick_Return);
        BindEvent<UIButton>(Components.SellFix_Popup_Btn_Close, this.OnClick_Return);



        //항공기 정비 창 !~!~!~
        BindEvent<UIButton>(Components.Btn_No02, this.OnClick_Return);

        BindEvent<UIButton>(Components.Btn_Charge_01, ClickRecoveryStamina);
        // The second charge button opens the timed repair view through ClickChangeTypeRepair and
        // its placement and HP checks.
        BindEvent<UIButton>(Components.Btn_Charge_02, ClickChangeTypeRepair);

        // Yes and the timed Repair button share one handler, which decides between sell, repair,
        // carrier repair and all-repair from m_eCurrentType.
        BindEvent<UIButton>(Components.Btn_Yes02, ClickSellFixBtn02);
        BindEvent<UIButton>(Components.Btn_Repair, ClickSellFixBtn02);
        BindEvent<UIButton>(Components.Btn_Immrepair, Click_Immediately);

        // Each shortcut opens the purchase dialog for the resource shown on the same line of the
        // have/need block.
        BindEvent<UIButton>(Components.Btn_Item5_Moveto, OnClick_ButtonResourceFood);
        BindEvent<UIButton>(Components.Btn_Item6_Moveto, OnClick_ButtonResourceIron);
        BindEvent<UIButton>(Components.Btn_Item7_Moveto, OnClick_ButtonResourceOil);
        BindEvent<UIButton>(Components.Btn_Item8_Moveto, OnClick_ButtonResourceSilver);


        BindEvent<UIButton>(Components.Btn_Sell_popup, this.OnClick_Squadron_Sell);

        BindEvent<UIButton>(Components.Btn_Upgrade_popup, this.OnClick_Squadron_Upgrade);

        // Builds a three-entry help list for flooding, leakage and fire, with explanations from
        // CrowdControlInfo.GetCrowdString for kinds 1, 2 and 3, and shows it in HelpPopupDlg. A
        // fresh GridItem_HelpInfo is made for each entry because the list stores references.
        BindEvent<UIButton>(Components.Button_Debuff, ()=>
        {
            List<GridItem_HelpInfo> helpInfo = new List<GridItem_HelpInfo>();

            GridItem_HelpInfo info = new GridItem_HelpInfo();

            //침수
            info._iconname = "icon_effect_flooding";
            info._title = string.Format("{0}", NTextManager.Instance.GetText("CROWD_CONTROL_NAME_01_FLOODING"));
            info._explanation = Datas.CrowdControlInfo.GetCrowdString(1);
            helpInfo.Add(info);


            //장전 불능
            info = new GridItem_HelpInfo();

            info._iconname = "icon_effect_electrical";
            info._title = string.Format("{0}", NTextManager.Instance.GetText("CROWD_CONTROL_NAME_02_LEAKAGE"));
            info._explanation = Datas.CrowdControlInfo.GetCrowdString(2);
            helpInfo.Add(info);

            //화재
            info = new GridItem_HelpInfo();

            info._iconname = "icon_effect_fire";
            info._title = string.Format("{0}", NTextManager.Instance.GetText("CROWD_CONTROL_NAME_03_FIRE"));
            info._explanation = Datas.CrowdControlInfo.GetCrowdString(3);
            helpInfo.Add(info);

            HelpPopupDlg Form = UIFormManager.Instance.OpenUIForm<HelpPopupDlg>("HelpPopupDlg", "UI Root", true);

            // When OpenUIForm returns null, the help list is dropped and nothing else happens.
            if (Form != null)
            {
                Form.SetHelpPopup(helpInfo);
            }


            return;
        });


    }

    /// <summary>
    /// Bound to Back_Collider, so a tap outside the panel closes the popup straight away, even from
    /// the sell view.
    /// </summary>
    void OnClick_EmptySpace()
    {
        Close();
    }

    /// <summary>
    /// Resets mode tracking to eTypeMax and zeroes the cost fields. The squadron, aircraft data and
    /// ship references keep their earlier values until an InitPopUp call replaces them.
    /// </summary>
    public override void Open()
    {
        base.Open();

        //초기화
        m_eBeforeType = eCurrentType.eTypeMax;
        m_eCurrentType = eCurrentType.eTypeMax;

        m_lResourceFood = 0;
        m_lResourceIron = 0;
        m_lResourceOil = 0;
        m_lResourceSilver = 0;
        m_lResourceGold = 0;
        m_lBuildTime = 0;
        m_lRepairTime = 0;
    }


    public override void Show()
    {
        base.Show();
    }


    /// <summary>
    /// Closes through the form manager under the name "Popup_Hangar_2" rather than calling Close on
    /// this instance.
    /// </summary>
    public void CloseUI()
    {
        UIFormManager.Instance.CloseUIForm<Popup_Hangar>("Popup_Hangar_2");
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    /// <summary>
    /// Rebuilds the whole current mode, so have/need colors, shortcut buttons and gold availability
    /// follow any change in the user's assets.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();

        UpdateResource();
    }

    /// <summary>
    /// Same rebuild as Refresh, but without the base refresh.
    /// </summary>
    public override void RefreshResources()
    {
        UpdateResource();
    }

    /// <summary>
    /// Main entry for squadron views. Both references are stored before SetPopUpContent because the
    /// builders it runs read them straight away.
    /// </summary>
    public void InitPopUp(eCurrentType eCurType, Squadron squadron, AircraftInfoData aircraftInfoData)
    {
       
        m_Squadron = squadron;
        m_AircraftInfoData = aircraftInfoData;
        SetPopUpContent(eCurType);
    }

    /// <summary>
    /// Stores only the ship before building. The builders read m_Squadron and m_AircraftInfoData,
    /// which keep whatever the previous call set.
    /// </summary>
    public void InitPopUp(eCurrentType eCurType, Ship ship)
    {
        //시련의 탑을 위한것~
        m_Ship = ship;
        SetPopUpContent(eCurType);
    }

    /// <summary>
    /// All-repair needs no squadron, because costs come from the user's whole territory repair
    /// list.
    /// </summary>
    public void InitAllSquadronRepair()
    {
        SetPopUpContent(eCurrentType.eTypeAllRepair);
    }

    /// <summary>
    /// Each call moves the current mode into the previous one. Two calls in a row therefore lose
    /// the older mode, which is why UpdateResource restores it around its own call.
    /// </summary>
    public void SetPopUpContent(eCurrentType eCurType)
    {
        m_eBeforeType = m_eCurrentType;
        m_eCurrentType = eCurType;

        // Hides the listed panels and action buttons first, so each case turns on only what it
        // needs. Sprite_Btn_Bg and the sell and upgrade buttons are not in this list and are set
        // by the detail cases.
        SetActive(Components.MoreInfo_Popup, false);
        SetActive(Components.SellFix_Popup, false);
        SetActive(Components.Btn_Immrepair, false);
        SetActive(Components.Btn_Yes02, false);
        SetActive(Components.Btn_Repair, false);
        SetActive(Components.Ship_Info, false);
        SetActive(Components.Skill, false);


        // Rebinds help with index 2 on every mode change, going past this class's empty override.
        base.BindHelp(2);

        switch (eCurType)
        {
            // Hangar detail keeps full height and shows the sell/upgrade bar. Carrier, owned-info
            // and not-owned modes shrink the panel by 100 and hide the bar. Bunker keeps full
            // height and hides the bar background but still gets the sell and upgrade buttons.
            case eCurrentType.eTypeHangarSquadronDetail:
                AdjustHeight(0);
                SetActive(Components.Sprite_Btn_Bg, true);
                SetContentsHangarSquadronDetail();
                break;

            case eCurrentType.eTypeCarrierSquadronDetail:
                AdjustHeight(-100);
                // The shared detail builder turns sell and upgrade on, so this case turns them off
                // only after the builder has run. Swapping the order would leave them visible.
                SetContentsHangarSquadronDetail();
                SetActive(Components.Sprite_Btn_Bg, false);
                SetActive(Components.Btn_Sell_popup, false);
                SetActive(Components.Btn_Upgrade_popup, false);
                break;

            case eCurrentType.eTypeMoreInfoHaveSquadron:
                AdjustHeight(-100);
                SetContentsMoreInfoHaveSquadron();
                SetActive(Components.Sprite_Btn_Bg, false);
                SetActive(Components.Btn_Sell_popup, false);
                SetActive(Components.Btn_Upgrade_popup, false);
                break;

            case eCurrentType.eTypeBunkerSquadronDetail:
                AdjustHeight(0);
                SetActive(Components.Sprite_Btn_Bg, false);
                SetContentsHangarSquadronDetail();
                break;

            case eCurrentType.eTypeMoreInfoNoHaveSquadron:          //도크팝업
                AdjustHeight(-100);
                SetContentsMoreInfoNoHaveSquadron();
                SetActive(Components.Sprite_Btn_Bg, false);
                SetActive(Components.Btn_Sell_popup, false);
                SetActive(Components.Btn_Upgrade_popup, false);
                break;

            // Sell, repair and carrier-repair modes do not call AdjustHeight, so the panel keeps
            // whatever height the last detail mode set.
            case eCurrentType.eTypeSell:                //매각완료
                SetContentsSell();
                break;

            case eCurrentType.eTypeRepair:              //단일정비
                SetContentsRepair(false);
                break;

            case eCurrentType.eTypeRepairInCarrier:     //단일정비
                SetContentsRepairInCarrier(false);
                break;

            case eCurrentType.eTypeAllRepair:           //전체정비
                SetContentsRepair(true);
                break;
        }
    }

    /// <summary>
    /// Saves the previous mode around SetPopUpContent, which would otherwise record the current
    /// mode as the previous one. Example: after hangar detail then sell, a refresh keeps the
    /// previous mode as hangar detail, so OnClick_Return still goes back.
    /// </summary>
    public void UpdateResource()
    {
        eCurrentType beforeType = m_eBeforeType;
        SetPopUpContent(m_eCurrentType);
        m_eBeforeType = beforeType;
    }

    public void OnClick_Return(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Only the sell view entered from hangar detail steps back. If either reference is null in
        // that case, the click does nothing. Every other mode closes the popup.
        if (m_eCurrentType == eCurrentType.eTypeSell && m_eBeforeType == eCurrentType.eTypeHangarSquadronDetail)
        {
            if (m_Squadron != null && m_AircraftInfoData != null)
            {
                InitPopUp(eCurrentType.eTypeHangarSquadronDetail, m_Squadron, m_AircraftInfoData);
            }
        }
        else
        {
            Close();
        }
    }

    //항공기 버튼 매각
    public void OnClick_Squadron_Sell(GameObject sender)
    {
        ClickChangeTypeSell();
    }

    //항공기 버튼 업그레이드
    public void OnClick_Squadron_Upgrade(GameObject sender)
    {
        ClickChangeTypeUpgrade();
    }

    /// <summary>
    /// Reports whether the next level is reachable and affordable in upgrade items. Example: level
    /// 3 of a max-5 aircraft looks up level-4 data; with 10 items needed and 7 held, it returns
    /// false. It also returns false at max level or when next-level data is missing.
    /// </summary>
    public bool IsUpgradeSquadron()
    {
        int aircraftKind = m_Squadron.m_iAircraftKind;
        int maxLevel = AircraftInfo.GetAircraftMaxLevel(aircraftKind);
        if (maxLevel <= m_Squadron.m_sSquadronLevel)
        {
            return false;
        }

        int level = m_Squadron.m_sSquadronLevel + 1;
        AircraftInfoData afterAircraftData = AircraftInfo.Find(aircraftKind, (short)level);
        if (afterAircraftData == null)
        {
            return false;
        }

        int itemNum = NrTSingleton<Inventory>.Instance.GetItemKindNum(afterAircraftData.UpgradeItemKind);
        int needItemNum = afterAircraftData.UpgradeItemCount;
        if (itemNum < needItemNum)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Returns true while the squadron is below its aircraft's max level and false once the level
    /// reaches it. SetContentsHangarSquadronDetail grays the upgrade button on false.
    /// </summary>
    public bool IsUpgradeMaxLv()
    {
        int aircraftKind = m_Squadron.m_iAircraftKind;
        int maxLevel = AircraftInfo.GetAircraftMaxLevel(aircraftKind);
        if (maxLevel <= m_Squadron.m_sSquadronLevel)
        {
            return false;
        }
        return true;
    }

    //기존 정보 보고잇는 항공기
    public void SetContentsHangarSquadronDetail()
    {
        // Without a squadron nothing is built, so every section hidden by SetPopUpContent stays
        // hidden.
        if (m_Squadron == null)
        {
            return;
        }

        SetContentsMoreInfoHaveSquadron();

        SetText(Components.Label_Sell, string.Format(NTextManager.Instance.GetText("UI_HANGAR_ROLLDOWNMENU_BUTTON_SELL")));


        //build

        SetText(Components.Label_Upgrade, string.Format(NTextManager.Instance.GetText("UI_GUILD_BUILDING_BUTTON_BUILD")));


        // Both buttons are reset to normal and clickable on every build, so a squadron shown after
        // a placed one starts from a clean state before the checks below.
        SetActive(Components.Btn_Sell_popup, true);
        SetActive(Components.Btn_Upgrade_popup, true);

        SetNormal(GetGameObject(Components.Btn_Sell_popup), true);
        SetNormal(GetGameObject(Components.Btn_Upgrade_popup), true);
        GetGameObject(Components.Btn_Upgrade_popup).GetComponent<BoxCollider>().enabled = true;
        GetGameObject(Components.Btn_Sell_popup).GetComponent<BoxCollider>().enabled = true;


        //비활성화 
        bool isLocate = (m_Squadron.m_lCarrierID > 0 || m_Squadron.m_lShipGroupID > 0 || m_Squadron.IsSquadronRepairing());
        if (IsUpgradeMaxLv() == false || isLocate)
        {
            SetGray(GetGameObject(Components.Btn_Upgrade_popup), true);
            GetGameObject(Components.Btn_Upgrade_popup).GetComponent<BoxCollider>().enabled = false;
        }

        if (isLocate)
        {
            //guild에 있는 항공기로 넘어 가면 그레이 비활성화
            SetGray(GetGameObject(Components.Btn_Sell_popup), true);
            GetGameObject(Components.Btn_Sell_popup).GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// Fills the detail view for an owned squadron. It needs both m_Squadron and m_AircraftInfoData
    /// set, since it dereferences both.
    /// </summary>
    public void SetContentsMoreInfoHaveSquadron()
    {

        SetActive(Components.MoreInfo_Popup, true);

        SetActive(Components.Debuff_Having, true);
        SetActive(Components.Debuff_NoHaving, false);


        SetSprite(Components.Sprite_AirCraft, m_AircraftInfoData.Icon);

        SetActive(Components.Label_Name_00, true);
        SetText(Components.Label_Name_00, NTextManager.Instance.GetText(m_AircraftInfoData.Name));


        SetActive(Components.Label_Tier, true);
        SetText(Components.Label_Tier, string.Format(NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), m_Squadron.m_sSquadronLevel));

        SetActive(Components.Label_Grade_Info, true);
        SetText(Components.Label_Grade_Info, PublicUIMethod.GetSquadronGradeStringKey(m_AircraftInfoData.Grade));
        SetTextColor(Components.Label_Grade_Info, PublicUIMethod.GetColor(m_AircraftInfoData.GradeColor));

        SetText(Components.Label_DetailInfo, NTextManager.Instance.GetText(m_AircraftInfoData.Instruction));




        // SetDebuff below replaces the icon, name and info when the squadron's crowd index matches
        // crowd data. When it does not match, these level texts and the grade icon stay on screen.
        SetSprite(Components.Sprite_DebuffIcon, PublicUIMethod.GetAircraftRankSpriteName(m_AircraftInfoData.Grade));
        SetText(Components.Label_DebuffName, string.Format(NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"),m_Squadron.m_sSquadronLevel));
        SetText(Components.Label_DebuffInfo, string.Format(NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), m_Squadron.m_sSquadronLevel));
        

        SetGridAircraftStatus(m_MoreInfoStatusGrid);

        SetDebuff(m_Squadron.m_CrowdIndex);
    }

    /// <summary>
    /// Shows base data for an aircraft the user does not own. The debuff block becomes a build hint
    /// and the level label is hidden. The grid gets base stats only, because this mode maps to
    /// eTypeNoneAdd.
    /// </summary>
    public void SetContentsMoreInfoNoHaveSquadron()
    {
        SetActive(Components.MoreInfo_Popup, true);

        SetActive(Components.Debuff_Having, false);
        SetActive(Components.Debuff_NoHaving, true);


        SetSprite(Components.Sprite_AirCraft, m_AircraftInfoData.Icon);

        SetActive(Components.Label_Name_00, true);
        SetText(Components.Label_Name_00, NTextManager.Instance.GetText(m_AircraftInfoData.Name));

        SetText(Components.Label_DebuffNohavingInfo, NTextManager.Instance.GetText("CROWD_CONTROL_INSTRUCTION_BUILD"));
        SetActive(Components.Label_Tier, false);

        SetActive(Components.Label_Grade_Info, true);
        SetText(Components.Label_Grade_Info, PublicUIMethod.GetSquadronGradeStringKey(m_AircraftInfoData.Grade));
        SetTextColor(Components.Label_Grade_Info, PublicUIMethod.GetColor(m_AircraftInfoData.GradeColor));

        SetText(Components.Label_DetailInfo, NTextManager.Instance.GetText(m_AircraftInfoData.Instruction));
        

        SetGridAircraftStatus(m_MoreInfoStatusGrid);
    }


    /// <summary>
    /// Re-reads the squadron by id and loads static data for its new level, then refreshes. The id
    /// must resolve, since the result is dereferenced straight away. Refresh rebuilds whatever mode
    /// is current through UpdateResource.
    /// </summary>
    public void UpgradComplete(long squadronId)
    {
        Squadron squadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(squadronId);

        m_Squadron = squadron;
        m_AircraftInfoData = AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);

        Refresh();      // 내용 갱신
    }


    //판매 수리
    public void SetContentsSell()
    {
        // Sell confirmation. The amounts are what the sale returns, so the have/need block is
        // hidden and plain unitized numbers are printed.
        SetActive(Components.Btn_Yes02, true);
        SetActive(Components.SellFix_Popup, true);
        SetActive(Components.Btn_No02, true);

        SetText(Components.Label_Title03, NTextManager.Instance.GetText("UI_HANGAR_ROLLDOWNMENU_BUTTON_SELL"));
        SetText(Components.Label_Question02, string.Format(NTextManager.Instance.GetText("UI_HANGAR_POPUP_MESSAGE_SELL"), NTextManager.Instance.GetText(m_AircraftInfoData.Name)));

        //자원 가져오는곳
        CalcAddResourceSquadronSell();

        SetActive(Components.Fix_RssCheck, false);
        SetText(Components.Label_ItmeName5, string.Format("{0}", PublicUIMethod.GetUnitizedString(m_lResourceFood)));
        SetText(Components.Label_ItmeName6, string.Format("{0}", PublicUIMethod.GetUnitizedString(m_lResourceIron)));
        SetText(Components.Label_ItmeName7, string.Format("{0}", PublicUIMethod.GetUnitizedString(m_lResourceOil)));
        SetText(Components.Label_ItmeName8, string.Format("{0}", PublicUIMethod.GetUnitizedString(m_lResourceSilver)));

        SetText(Components.Label_No02, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"));
        SetText(Components.Label_Yes02, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
    }


    //함재기 정비
    public void SetContentsRepairInCarrier(bool isAllRepair)
    {
        // Carrier repair confirmation. It is built like SetContentsRepair, but with the Yes button
        // and without the timer or the instant option.
        SetActive(Components.SellFix_Popup, true);
        SetActive(Components.Btn_Yes02, true);


        if (isAllRepair)
        {
            SetText(Components.Label_Title03, NTextManager.Instance.GetText("UI_AIRCRAFT_POPUP_ALLREPAIR_TITLE"));
        }
        else
        {
            SetText(Components.Label_Title03, NTextManager.Instance.GetText("UI_WORK_CONDITION_REPAIR"));
        }


        //정비 할 건지
        if (isAllRepair)
        {
            SetText(Components.Label_Question02, NTextManager.Instance.GetText("UI_AIRCRAFT_POPUP_ALLREPAIR_CONTENTS"));
        }
        else
        {
            SetText(Components.Label_Question02, string.Format(NTextManager.Instance.GetText("UI_HANGAR_POPUP_MESSAGE_REPAIR"), NTextManager.Instance.GetText(m_AircraftInfoData.Name)));
        }

        CalcNeedResourceSquadronRepair(isAllRepair);

        SetActive(Components.Fix_RssCheck, true);
        // Each resource line shows have / need. The held part is wrapped in the NGUI color tag
        // [FF6A4C]…[-] when it is short. Example: 800 food held against 1,000 needed prints the
        // 800 in that color.
        if (NrTSingleton<User>.Instance.Food < m_lResourceFood)
        {
            SetText(Components.Label_ItmeName5, string.Format("[FF6A4C]{0}[-] / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food), PublicUIMethod.GetUnitizedString(m_lResourceFood)));
        }
        else
        {
            SetText(Components.Label_ItmeName5, string.Format("{0} / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food), PublicUIMethod.GetUnitizedString(m_lResourceFood)));
        }

        if (NrTSingleton<User>.Instance.Iron < m_lResourceIron)
        {
            SetText(Components.Label_ItmeName6, string.Format("[FF6A4C]{0}[-] / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron), PublicUIMethod.GetUnitizedString(m_lResourceIron)));
        }
        else
        {
            SetText(Components.Label_ItmeName6, string.Format("{0} / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron), PublicUIMethod.GetUnitizedString(m_lResourceIron)));
        }

        if (NrTSingleton<User>.Instance.Oil < m_lResourceOil)
        {
            SetText(Components.Label_ItmeName7, string.Format("[FF6A4C]{0}[-] / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil), PublicUIMethod.GetUnitizedString(m_lResourceOil)));
        }
        else
        {
            SetText(Components.Label_ItmeName7, string.Format("{0} / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil), PublicUIMethod.GetUnitizedString(m_lResourceOil)));
        }

        if (NrTSingleton<User>.Instance.Silver < m_lResourceSilver)
        {
            SetText(Components.Label_ItmeName8, string.Format("[FF6A4C]{0}[-] / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver), PublicUIMethod.GetUnitizedString(m_lResourceSilver)));
        }
        else
        {
            SetText(Components.Label_ItmeName8, string.Format("{0} / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver), PublicUIMethod.GetUnitizedString(m_lResourceSilver)));
        }



        // A covered resource hides its buy shortcut and a short one hides its tick, so exactly one
        // of each pair is turned off per line.
        if (NrTSingleton<User>.Instance.Food >= m_lResourceFood)
            SetActive(Components.Btn_Item5_Moveto, false);
        else
            SetActive(Components.Sprite_Item5_Ok, false);

        if (NrTSingleton<User>.Instance.Iron >= m_lResourceIron)
            SetActive(Components.Btn_Item6_Moveto, false);
        else
            SetActive(Components.Sprite_Item6_Ok, false);

        if (NrTSingleton<User>.Instance.Oil >= m_lResourceOil)
            SetActive(Components.Btn_Item7_Moveto, false);
        else
            SetActive(Components.Sprite_Item7_Ok, false);

        if (NrTSingleton<User>.Instance.Silver >= m_lResourceSilver)
            SetActive(Components.Btn_Item8_Moveto, false);
        else
            SetActive(Components.Sprite_Item8_Ok, false);

        SetText(Components.Label_No02, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"));
        SetText(Components.Label_Yes02, NTextManager.Instance.GetText("UI_HANGAR_ROLLDOWNMENU_BUTTON_REPAIR"));
    }

    /// <summary>
    /// Timed repair view for one squadron or all. The calc runs first so every text below reads
    /// fresh cost fields. Its result records whether a gold price was computed, which later gates
    /// the instant button.
    /// </summary>
    public void SetContentsRepair(bool isAllRepair)
    {
        SetActive(Components.SellFix_Popup, true);
        SetActive(Components.Btn_Repair, true);

        bool isApplyHaveResource = false;
        if (CalcNeedResourceSquadronRepair(isAllRepair) == true)
        {
            isApplyHaveResource = true;
        }

        if (isAllRepair)
        {
            SetText(Components.Label_Title03, NTextManager.Instance.GetText("UI_AIRCRAFT_POPUP_ALLREPAIR_TITLE"));
        }
        else
        {
            SetText(Components.Label_Title03, NTextManager.Instance.GetText("UI_WORK_CONDITION_REPAIR"));
        }

        //정비 할건지
        if (isAllRepair)
        {
            SetText(Components.Label_Question02, NTextManager.Instance.GetText("UI_AIRCRAFT_POPUP_ALLREPAIR_CONTENTS"));
        }
        else
        {
            SetText(Components.Label_Question02, string.Format(NTextManager.Instance.GetText("UI_HANGAR_POPUP_MESSAGE_REPAIR"), NTextManager.Instance.GetText(m_AircraftInfoData.Name)));
        }

        SetActive(Components.Fix_RssCheck, true); //자원필요갯수
        // Same have/need display and coloring as the carrier repair view.
        if (NrTSingleton<User>.Instance.Food < m_lResourceFood)
        {
            SetText(Components.Label_ItmeName5, string.Format("[FF6A4C]{0}[-] / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food), PublicUIMethod.GetUnitizedString(m_lResourceFood)));
        }
        else
        {
            SetText(Components.Label_ItmeName5, string.Format("{0} / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food), PublicUIMethod.GetUnitizedString(m_lResourceFood)));
        }

        if (NrTSingleton<User>.Instance.Iron < m_lResourceIron)
        {
            SetText(Components.Label_ItmeName6, string.Format("[FF6A4C]{0}[-] / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron), PublicUIMethod.GetUnitizedString(m_lResourceIron)));
        }
        else
        {
            SetText(Components.Label_ItmeName6, string.Format("{0} / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron), PublicUIMethod.GetUnitizedString(m_lResourceIron)));
        }

        if (NrTSingleton<User>.Instance.Oil < m_lResourceOil)
        {
            SetText(Components.Label_ItmeName7, string.Format("[FF6A4C]{0}[-] / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil), PublicUIMethod.GetUnitizedString(m_lResourceOil)));
        }
        else
        {
            SetText(Components.Label_ItmeName7, string.Format("{0} / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil), PublicUIMethod.GetUnitizedString(m_lResourceOil)));
        }

        if (NrTSingleton<User>.Instance.Silver < m_lResourceSilver)
        {
            SetText(Components.Label_ItmeName8, string.Format("[FF6A4C]{0}[-] / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver), PublicUIMethod.GetUnitizedString(m_lResourceSilver)));
        }
        else
        {
            SetText(Components.Label_ItmeName8, string.Format("{0} / {1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver), PublicUIMethod.GetUnitizedString(m_lResourceSilver)));
        }


        if (NrTSingleton<User>.Instance.Food >= m_lResourceFood)
            SetActive(Components.Btn_Item5_Moveto, false);
        else
            SetActive(Components.Sprite_Item5_Ok, false);

        if (NrTSingleton<User>.Instance.Iron >= m_lResourceIron)
            SetActive(Components.Btn_Item6_Moveto, false);
        else
            SetActive(Components.Sprite_Item6_Ok, false);

        if (NrTSingleton<User>.Instance.Oil >= m_lResourceOil)
            SetActive(Components.Btn_Item7_Moveto, false);
        else
            SetActive(Components.Sprite_Item7_Ok, false);

        if (NrTSingleton<User>.Instance.Silver >= m_lResourceSilver)
            SetActive(Components.Btn_Item8_Moveto, false);
        else
            SetActive(Components.Sprite_Item8_Ok, false);

        // This view swaps the No button for the instant-repair button and enables the timed Repair
        // button on every build.
        SetActive(Components.Btn_No02, false);
        SetActive(Components.Btn_Immrepair, true);
        GetControl<UIButton>(Components.Btn_Repair).enabled = true;


        SetText(Components.Label_Repair, NTextManager.Instance.GetText("UI_HANGAR_ROLLDOWNMENU_BUTTON_REPAIR"));

        // Shows m_lRepairTime from the calc. It stays zero when the single squadron qualifies for
        // immediate repair.
        SetText(Components.Label_YesTime02, PublicMethod.TimeToString(m_lRepairTime));

        SetText(Components.Label_ImmRepairCost01, PublicUIMethod.GetUnitizedString(m_lResourceGold));

        // Instant repair needs enough gold and a computed price; otherwise the button is disabled
        // and grayed. Example: a cost of 500 with 300 gold disables it, and so does a calc that
        // returned false.
        if (m_lResourceGold > NrTSingleton<User>.Instance.Gold || isApplyHaveResource == false)
        {
            GetControl<UIButton>(Components.Btn_Immrepair).enabled = false;
            GetControl<UISprite>(Components.Btn_Immrepair).color = Color.gray;
        }
        else
        {
            GetControl<UIButton>(Components.Btn_Immrepair).enabled = true;
        }
    }



    public void ClickRecoveryStamina()
    {
    }

    /// <summary>
    /// Accepts only a squadron that has an aircraft and a position, sits on a carrier and is not in
    /// a ship group. Any other squadron gets an alarm and the popup closes.
    /// </summary>
    public void ClickChangeTypeRepairInCarrier()
    {
        if (m_Squadron.m_iAircraftKind <= 0 ||
            m_Squadron.m_lShipGroupID > 0 ||
            m_Squadron.m_lCarrierID <= 0 ||
            m_Squadron.m_sSquadronPosition <= 0)
        {
            PopUpAlarmDlg Form = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

            if (Form != null)
            {
                Form.Set(string.Format(NTextManager.Instance.GetText("ERROR_DONT_REPAIR")),
                    "Round_Alarm",
                    UICom_AlarmInfo.ALARM_TYPE.NONE);
            }
            Close();
            return;
        }

        // Within that, the repair view opens only below ConstInfo.SquadronHpMaxRate. At full HP an
        // alarm shows and the mode stays as it was.
        if (m_Squadron.m_iHPRate < ConstInfo.SquadronHpMaxRate)
        {
            SetPopUpContent(eCurrentType.eTypeRepairInCarrier);
        }
        else
        {
            PopUpAlarmDlg Form = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

            if (Form != null)
            {
                Form.Set(string.Format(NTextManager.Instance.GetText("ERROR_FULL_HP")),
                    "Round_Alarm",
                    UICom_AlarmInfo.ALARM_TYPE.NONE);
            }
        }
    }
    //항공기 수리로 이동
    public void ClickChangeTypeRepair()
    {
        //정비할 수 있는 비행대인지 확인
        if (m_Squadron.m_iAircraftKind <= 0 ||
            m_Squadron.m_lShipGroupID > 0 ||
            m_Squadron.m_lCarrierID > 0 ||
            m_Squadron.m_sSquadronPosition <= 0)
        {
            // Repair is refused for a squadron on a carrier, in a ship group, or without aircraft
            // or position. Unlike the carrier variant, the refusal only shows the alarm and keeps
            // the popup open.
            PopUpAlarmDlg Form = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

            if (Form != null)
            {
                Form.Set(string.Format(NTextManager.Instance.GetText("ERROR_DONT_REPAIR")),
                    "Round_Alarm",
                    UICom_AlarmInfo.ALARM_TYPE.NONE);
            }
            return;
        }

        // Below the max HP rate the timed repair view opens. At full HP the ERROR_FULL_HP alarm
        // shows.
        if (m_Squadron.m_iHPRate < ConstInfo.SquadronHpMaxRate)
        {
            SetPopUpContent(eCurrentType.eTypeRepair);
        }
        else
        {
            PopUpAlarmDlg Form = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

            if (Form != null)
            {
                Form.Set(string.Format(NTextManager.Instance.GetText("ERROR_FULL_HP")),
                    "Round_Alarm",
                    UICom_AlarmInfo.ALARM_TYPE.NONE);
            }
        }
    }

    //항공기 매각으로 이동
    public void ClickChangeTypeSell()
    {
        // Sell needs an aircraft, a position and no carrier. The ship group and territory defense
        // are checked later in ClickSellFixBtn02.
        if (m_Squadron.m_iAircraftKind > 0 &&
            m_Squadron.m_sSquadronPosition > 0 &&
            m_Squadron.m_lCarrierID == 0)
        {
            SetPopUpContent(eCurrentType.eTypeSell);
        }
        else
        {
            PopUpAlarmDlg Form = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

            if (Form != null)
            {
                Form.Set(string.Format(NTextManager.Instance.GetText("ERROR_DONT_SELL_SQUADRON")),
                    "Round_Alarm",
                    UICom_AlarmInfo.ALARM_TYPE.NONE);
            }
        }

    }

    //항공기 업그레이드로 이동
    public void ClickChangeTypeUpgrade()
    {
        // Opens the upgrade popup 50 depth units above this panel so it draws on top, and passes
        // both references. A refusal shows the ERROR_DONT_SELL_SQUADRON alarm.
        int maxLevel = AircraftInfo.GetAircraftMaxLevel(m_Squadron.m_iAircraftKind);
        if (m_Squadron.m_iAircraftKind > 0 &&
            m_Squadron.m_sSquadronPosition > 0 &&
            m_Squadron.m_sSquadronLevel < maxLevel &&
            m_Squadron.m_lCarrierID == 0)
        {
            Popup_UpgradeAircraft Form = UIFormManager.Instance.OpenUIForm<Popup_UpgradeAircraft>("Popup_UpgradeAircraft", "UI Root", true);
            Form.SetPanelDepth(GetPanelDepth() + 50);
            Form.InitPopUp(m_Squadron, m_AircraftInfoData);
            return;
        }
        else
        {
            PopUpAlarmDlg Form = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

            if (Form != null)
            {
                Form.Set(string.Format(NTextManager.Instance.GetText("ERROR_DONT_SELL_SQUADRON")),
                    "Round_Alarm",
                    UICom_AlarmInfo.ALARM_TYPE.NONE);
            }
        }
    }

    public void ClickSellFixBtn02()
    {
        // Acts on the current mode and closes at the end in every branch that did not return
        // early. Each squadron branch repeats its placement check, because the squadron may have
        // changed since the view was built.
        if (m_eCurrentType == eCurrentType.eTypeSell)
        {
            if (m_Squadron.m_iAircraftKind <= 0 ||
                m_Squadron.m_lShipGroupID > 0 ||
                m_Squadron.m_lCarrierID > 0 ||
                m_Squadron.m_sSquadronPosition <= 0)
            {
                PopUpAlarmDlg Form = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                if (Form != null)
                {
                    Form.Set(string.Format(NTextManager.Instance.GetText("ERROR_DONT_SELL")),
                        "Round_Alarm",
                        UICom_AlarmInfo.ALARM_TYPE.NONE);
                }

                Close();
                return;
            }

            // Selling adds the computed amounts to storage, so a sale that would go over capacity
            // is refused before anything is sent, and the popup closes.
            if (NrTSingleton<Territory>.Instance.IsOverResouce(m_lResourceFood, m_lResourceIron, m_lResourceOil, m_lResourceSilver))
            {
                MessageBoxDlg.Open_ResourceCapacityLimit();
                Close();
                return;
            }


            // A squadron placed in territory air defense needs confirmation, and the request is
            // sent from the dialog's confirm callback. The Close at the end of this method still
            // runs at once, so the popup is gone while the dialog waits.
            if (m_Squadron.m_byTerritoryDefPos > 0)
            {
                MessageBoxDlg _dlg;
                _dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                _dlg.Set(NTextManager.Instance.GetText("UI_AIRDEFENSE_POPUP_RELIEVE_TITLE"), NTextManager.Instance.GetText("UI_AIRDEFENSE_POPUP_SELL_CONTENT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), delegate ()
                {
                    SendSellSquadron();
                    return;
                }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), delegate ()
                {
                    return;
                });
            }
            else
            {
                SendSellSquadron();
            }

        }
        else if (m_eCurrentType == eCurrentType.eTypeRepair)
        {
            if (m_Squadron.m_iAircraftKind <= 0 ||
                m_Squadron.m_lShipGroupID > 0 ||
                m_Squadron.m_lCarrierID > 0 ||
                m_Squadron.m_sSquadronPosition <= 0)
            {
                PopUpAlarmDlg Form = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                if (Form != null)
                {
                    Form.Set(string.Format(NTextManager.Instance.GetText("ERROR_DONT_REPAIR")),
                        "Round_Alarm",
                        UICom_AlarmInfo.ALARM_TYPE.NONE);
                }
                Close();
                return;
            }

            double needTime = 0;
            // IsImmediateRepair decides whether the request asks for an immediate repair of this
            // single squadron.
            bool isImmediately = m_Squadron.IsImmediateRepair(out needTime);

            List<long> selectSquadronIDList = new List<long>();
            selectSquadronIDList.Add(m_Squadron.m_lSquadronID);
            // The lambda builds both vectors with the shared builder before the request table, as
            // FlatBuffers needs nested objects finished before the table that refers to them. The
            // ship list stays empty because only one squadron is sent.
            NFlatBufferBuilder.SendBytes<GS_UNIT_REPAIR_REQ>(ePACKET_ID.GS_UNIT_REPAIR_REQ,
                                                                    ePACKET_ID.GS_UNIT_REPAIR_ACK,
                                                                    () =>
                                                                    {
                                                                        List<Offset<UNIT_REPAIR_INFO>> shipRepairList = new List<Offset<UNIT_REPAIR_INFO>>();
                                                                        List<Offset<UNIT_REPAIR_INFO>> squadronRepairList = new List<Offset<UNIT_REPAIR_INFO>>();
                                                                        NrTSingleton<User>.Instance.GetSquadronRepairList(squadronRepairList, selectSquadronIDList, isImmediately);
                                                                        var shipList = GS_UNIT_REPAIR_REQ.CreateShipRepairListVector(NFlatBufferBuilder.FBB, shipRepairList.ToArray());
                                                                        var squadronList = GS_UNIT_REPAIR_REQ.CreateSquadronRepairListVector(NFlatBufferBuilder.FBB, squadronRepairList.ToArray());
                                                                        return GS_UNIT_REPAIR_REQ.CreateGS_UNIT_REPAIR_REQ(NFlatBufferBuilder.FBB, shipList, squadronList, isImmediately);
                                                                    }
                                                                    , true);
        }
        else if (m_eCurrentType == eCurrentType.eTypeRepairInCarrier)
        {
            if (m_Squadron.m_iAircraftKind <= 0 ||
                m_Squadron.m_lShipGroupID > 0 ||
                m_Squadron.m_lCarrierID <= 0 ||
                m_Squadron.m_sSquadronPosition <= 0)
            {
                PopUpAlarmDlg Form = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                if (Form != null)
                {
                    Form.Set(string.Format(NTextManager.Instance.GetText("ERROR_DONT_REPAIR")),
                        "Round_Alarm",
                        UICom_AlarmInfo.ALARM_TYPE.NONE);
                }
                Close();
                return;
            }


            // Carrier repair asks to restore the squadron to the max HP rate in the carrier group,
            // and sends the four resource fields left by the last calc.
            NFlatBufferBuilder.SendBytes<GS_SQUADRON_REPAIR_REQ>(ePACKET_ID.GS_SQUADRON_REPAIR_REQ,
                                                                    ePACKET_ID.GS_SQUADRON_REPAIR_ACK,
                                                                    () =>
                                                                    {
                                                                        var builder = NFlatBufferBuilder.FBB;
                                                                        Offset<SQUADRON_REPAIR> squadron = SQUADRON_REPAIR.CreateSQUADRON_REPAIR(builder
                                                                                                                                               , m_Squadron.m_lSquadronID
                                                                                                                                               , (short)ConstInfo.SquadronHpMaxRate
                                                                                                                                               , (short)eSQUADRON_REPAIR_GROUP.CARRIER_GROUP);


                                                                        return GS_SQUADRON_REPAIR_REQ.CreateGS_SQUADRON_REPAIR_REQ(builder, squadron, m_lResourceFood, m_lResourceIron, m_lResourceOil, m_lResourceSilver);
                                                                    }
                                                                    , false);
        }
        else if (m_eCurrentType == eCurrentType.eTypeAllRepair)
        {
            // All-repair hands off to User with the normal repair type, and User gathers the
            // squadrons itself.
            NrTSingleton<User>.Instance.OnClick_UnitRepair(DEFINE.GameDefine.eREPAIR_TYPE.NORMAL);
        }
        // Reached by every branch that did not return early, including a sell that is still
        // waiting on the defense confirmation.
        Close();
    }

    public void SendSellSquadron()
    {
        // Sends the sell request with the hangar building's position index. The lambda reads
        // m_Squadron and the hangar controller when it builds the request.
        TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDINGKIND.HANGAR);
        NFlatBufferBuilder.SendBytes<GS_SQUADRON_SELL_REQ>(ePACKET_ID.GS_SQUADRON_SELL_REQ,
                                                           ePACKET_ID.GS_SQUADRON_SELL_ACK,
                                                           () =>
                                                           {
                                                               return GS_SQUADRON_SELL_REQ.CreateGS_SQUADRON_SELL_REQ(NFlatBufferBuilder.FBB,
                                                                                                                      m_Squadron.m_lSquadronID,
                                                                                                                      controller.BuildingData.posIndex);
                                                           }
                                                          , true);
    }

    public void Click_Immediately()
    {
        // Instant repair acts only in single repair mode, with the same placement check as the
        // timed path. It sets the immediate flag itself instead of asking the squadron. In any
        // other mode it just closes.
        if (m_eCurrentType == eCurrentType.eTypeRepair)
        {
            if (m_Squadron.m_iAircraftKind <= 0 ||
                m_Squadron.m_lShipGroupID > 0 ||
                m_Squadron.m_lCarrierID > 0 ||
                m_Squadron.m_sSquadronPosition <= 0)
            {
                PopUpAlarmDlg Form = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                if (Form != null)
                {
                    Form.Set(string.Format(NTextManager.Instance.GetText("ERROR_DONT_REPAIR")),
                        "Round_Alarm",
                        UICom_AlarmInfo.ALARM_TYPE.NONE);
                }
                Close();
                return;
            }

            bool isImmediately = true;

            List<long> selectSquadronIDList = new List<long>();
            selectSquadronIDList.Add(m_Squadron.m_lSquadronID);
            NFlatBufferBuilder.SendBytes<GS_UNIT_REPAIR_REQ>(ePACKET_ID.GS_UNIT_REPAIR_REQ,
                                                                    ePACKET_ID.GS_UNIT_REPAIR_ACK,
                                                                    () =>
                                                                    {
                                                                        List<Offset<UNIT_REPAIR_INFO>> shipRepairList = new List<Offset<UNIT_REPAIR_INFO>>();
                                                                        List<Offset<UNIT_REPAIR_INFO>> squadronRepairList = new List<Offset<UNIT_REPAIR_INFO>>();
                                                                        NrTSingleton<User>.Instance.GetSquadronRepairList(squadronRepairList, selectSquadronIDList, isImmediately);
                                                                        var shipList = GS_UNIT_REPAIR_REQ.CreateShipRepairListVector(NFlatBufferBuilder.FBB, shipRepairList.ToArray());
                                                                        var squadronList = GS_UNIT_REPAIR_REQ.CreateSquadronRepairListVector(NFlatBufferBuilder.FBB, squadronRepairList.ToArray());
                                                                        return GS_UNIT_REPAIR_REQ.CreateGS_UNIT_REPAIR_REQ(NFlatBufferBuilder.FBB, shipList, squadronList, isImmediately);
                                                                    }
                                                                    , true);
        }

        Close();
    }


    /// <summary>
    /// Production shortcuts send the command with or without the immediate flag, then close even
    /// when the send method returned early.
    /// </summary>
    public void ClickProduceBtnImm()
    {
        Send_GS_COMMAND_SQUADRON_TYPE_REQ_Imm_MakeAircraft();

        Close();
    }
    public void ClickProduceMakeBtnYes03()
    {
        Send_GS_COMMAND_SQUADRON_TYPE_REQ_MakeAircraft();

        Close();
    }

    public void ClickUpgradeBtnNo01()
    {
    }


    /// <summary>
    /// Computes what selling returns from the squadron's build cost at its level and the hangar
    /// building's level data. The hangar controller and both data lookups are dereferenced
    /// directly.
    /// </summary>
    public void CalcAddResourceSquadronSell()
    {
        //광석 갯수 초기화
        m_lResourceFood = 0;
        m_lResourceIron = 0;
        m_lResourceOil = 0;
        m_lResourceSilver = 0;
        m_lResourceGold = 0;

        m_lBuildTime = 0;

        AircraftInfoData aircraftData = AircraftInfo.Find(m_Squadron.m_iAircraftKind, m_Squadron.m_sSquadronLevel);
        var territoryController = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDINGKIND.HANGAR);
        BuildingInfoData buildingInfoData = BuildingInfo.Find(territoryController.BuildingData.kind, territoryController.BuildingData.Level);
        // The base return is 30 percent, and the hangar's Value1 adds 1 percent per 100. Example:
        // Value1 500 gives 30 + 5 = 35, so BuildFood 1,000 returns 350. The long cast truncates,
        // so 999 returns 349.
        int rate = 30;
        rate = (int)(rate + ((buildingInfoData.Value1 / 10000f) * 100f)); //100단위를 1퍼센트로 변환
        m_lResourceFood = (long)((float)aircraftData.BuildFood * rate / 100f);          //식량
        m_lResourceIron = (long)((float)aircraftData.BuildIron * rate / 100f);          //철
        m_lResourceOil = (long)((float)aircraftData.BuildOil * rate / 100f);            //기름
        m_lResourceSilver = (long)((float)aircraftData.BuildSilver * rate / 100f);      //은
    }

    //소요자원 계산
    public bool CalcNeedResourceSquadronRepair(bool isAllRepair)
    {
        //광석 갯수 초기화
        m_lResourceFood = 0;
        m_lResourceIron = 0;
        m_lResourceOil = 0;
        m_lResourceSilver = 0;
        m_lResourceGold = 0;

        m_lBuildTime = 0;
        m_lRepairTime = 0;

        double tempTime = 0;
        double temp2Time = 0;
        // Computes repair time and gold price and returns true when a gold price was computed. For
        // one squadron that happens only when it is not immediately repairable; otherwise it
        // returns false with time and gold at zero. The four resource fields stay zero in both
        // branches, and the resource totals feed only the gold price.
        if (isAllRepair == false)
        {
            var res = m_Squadron.CalcRepairResource();
            if (m_Squadron.IsImmediateRepair(out tempTime) == false)
            {
                m_lRepairTime = (long)tempTime;
                m_lResourceGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(res.food, res.iron, res.oil, res.silver, m_lRepairTime);
                return true;
            }
        }
        else    //전체 정비의 경우
        {
            long calrepairfood = 0;
            long calrepairiron = 0;
            long calrepairoil = 0;
            long calrepairsilver = 0;
            // Sums the costs of every territory repair squadron and skips ids that no longer
            // resolve. Time is the longest among squadrons not immediately repairable. Example:
            // 120 s, 300 s and one immediate squadron give 300.
            List<long> squadronList = NrTSingleton<User>.Instance.GetRepairSquadronIDList(Squadron.eSquadronRepairType.eTypeTerritory);
            for (int i = 0; i < squadronList.Count; ++i)
            {
                Squadron squ = NrTSingleton<User>.Instance.GetSquadron(squadronList[i]);

                if (squ != null)
                {
                    //소요자원계산
                    var res = squ.CalcRepairResource();

                    calrepairfood += res.food;
                    calrepairiron += res.iron;
                    calrepairoil += res.oil;
                    calrepairsilver += res.silver;

                    if (squ.IsImmediateRepair(out tempTime) == false)
                    {
                        // For a squadron that is not immediately repairable, calRepairTime
                        // replaces the time IsImmediateRepair wrote.
                        tempTime = squ.calRepairTime();
                        if (temp2Time < tempTime)
                        {
                            temp2Time = tempTime;
                        }
                    }
                }
            }

            m_lRepairTime = (long)temp2Time;
            m_lResourceGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(calrepairfood, calrepairiron, calrepairoil, calrepairsilver, m_lRepairTime);
            return true;
        }

        return false;

    }

    //소요자원 계산
    public bool CalcNeedResourceMakeSquadron()
    {
        // Checks and prices building one aircraft of m_AircraftInfoData's kind. The unlock
        // condition is read from the level-1 data, and missing level-1 data returns false at once.
        TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDINGKIND.SQUADRON_PRODUCTION);
        BuildingInfoData buildingInfoData = BuildingInfo.Find(controller.BuildingData.kind, controller.BuildingData.Level);

        AircraftInfoData needskillCheck = AircraftInfo.Find(m_AircraftInfoData.Kind, 1);

        if (needskillCheck == null)
            return false;

        bool canBuild = true;
        int skillKind = needskillCheck.UnlockCondition.Key;
        int needSkillLevel = needskillCheck.UnlockCondition.Value;

        RSNode child = NrTSingleton<User>.Instance._rsSkillTree.GetNode(skillKind);

        // A missing skill node fails only when a skill is required, meaning kind above 0. With a
        // node present, its stock level must reach the needed level. Example: needed level 3 with
        // the node at 2 raises the alarm.
        if (child == null)
        {
            if (0 < skillKind)
                canBuild = false;
        }
        else
        {
            if (child.STOCK._level < needSkillLevel)
                canBuild = false;
        }

        // canBuild only raises this alarm. The cost calculation and the later checks still run,
        // and the return value does not depend on canBuild.
        if (canBuild == false)
        {
            //비행대를 제작하기에 길드 연구소 레벨이 낮음
            PopUpAlarmDlg Form = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

            if (Form != null)
            {
                Form.Set(string.Format(NTextManager.Instance.GetText("ERROR_DONT_MAKE_SQUADRON_BY_SKILL")),
                    "Round_Alarm",
                    UICom_AlarmInfo.ALARM_TYPE.NONE);
            }
        }


        //계산
        BuffAssistant.RequireToProduce param = new BuffAssistant.RequireToProduce(m_AircraftInfoData.BuildFood, m_AircraftInfoData.BuildIron, m_AircraftInfoData.BuildOil, m_AircraftInfoData.BuildSilver, m_AircraftInfoData.BuildTime);

        // BuffAssistant adjusts the base costs and time in place through ref. The results then
        // fill the shared fields and the gold price.
        NrTSingleton<BuffAssistant>.Instance.CalcToProduceAircraft(ref param);

        m_lResourceFood = param.Food;
        m_lResourceIron = param.Iron;
        m_lResourceOil = param.Oil;
        m_lResourceSilver = param.Silver;
        m_lBuildTime = param.TimeSec;

        m_lResourceGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(param);

        // Each refusal below opens its alarm through OpenUIForm and returns false: no free slot, a
        // squadron already in launch ceremony, or fewer blueprint items than BuildItemCount.
        if (NrTSingleton<User>.Instance.CheckMakeableSquadron() == false)
        {
            //OS 슬롯 부족으로 이하 생략
            PopUpAlarmDlg Form = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            Form.Set(NTextManager.Instance.GetText("ERROR_AIRCRAFT_PRODUCTION_FAIL_NOSLOT"),
                "Round_Alarm",
                UICom_AlarmInfo.ALARM_TYPE.NONE);
            return false;
        }

        if (NrTSingleton<User>.Instance.GetLaunchingCeremonySquadron() != null)
        {
            // 태평양 OS 이륙식 이하 생략
            PopUpAlarmDlg Form = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            Form.Set(NTextManager.Instance.GetText("ERROR_AIRCRAFT_PRODUCTION_FAIL_NOW_LAUNCHING"),
                "Round_Alarm",
                UICom_AlarmInfo.ALARM_TYPE.NONE);
            return false;
        }

        if (NrTSingleton<Inventory>.Instance.GetItemNum(m_AircraftInfoData.BuildItemKind) < m_AircraftInfoData.BuildItemCount
            )
        {
            // 설계도 이하 생략
            PopUpAlarmDlg Form = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            Form.Set(NTextManager.Instance.GetText("ERROR_AIRCRAFT_PRODUCTION_FAIL_NOBLUEPRINT"),
                "Round_Alarm",
                UICom_AlarmInfo.ALARM_TYPE.NONE);
            return false;
        }

        return true;
    }

    //선택된 계급의 격납고 레벨을 반환한다.
    public int FindHangarLevel(int selectTier)
    {
        // Returns the hangar level tied to a tier, delegating to BuildingInfo.GetLevelForTier.
        return BuildingInfo.GetLevelForTier((int)eBUILDINGKIND.HANGAR, selectTier);
    }

    void Send_GS_COMMAND_SQUADRON_TYPE_REQ_Imm_MakeAircraft()
    {
        Send_GS_COMMAND_SQUADRON_TYPE_REQ_MakeSquadron(true);
    }

    void Send_GS_COMMAND_SQUADRON_TYPE_REQ_MakeAircraft()
    {
        Send_GS_COMMAND_SQUADRON_TYPE_REQ_MakeSquadron(false);
    }

    void Send_GS_COMMAND_SQUADRON_TYPE_REQ_MakeSquadron(bool isImmediatly)
    {
        // Sends nothing without a production building.
        TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDINGKIND.SQUADRON_PRODUCTION);
        if (null == controller)
            return;

        sbyte commandType = (sbyte)eCOMMAND_TYPE_ID.SQUADRON_PRODUCTION;

        // The command goes out only when CheckAreadyRegistWorkAndErrorMessage returns true for the
        // building's idx.
        if (NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(controller.BuildingData.idx))
        {
            NFlatBufferBuilder.SendBytes<GS_COMMAND_SQUADRON_TYPE_REQ>(ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_REQ,
                                                                       ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_ACK,
                                                                       () =>
                                                                       {
                                                                           var builder = NFlatBufferBuilder.FBB;

                                                                           // A snapshot of the user's five assets travels with
                                                                           // the command, together with the held blueprint
                                                                           // count. Convert.ToSByte turns the immediate flag
                                                                           // into 1 or 0.
                                                                           Offset<ASSET> asset = ASSET.CreateASSET(builder,
                                                                                                                  NrTSingleton<User>.Instance.Food,
                                                                                                                  NrTSingleton<User>.Instance.Iron,
                                                                                                                  NrTSingleton<User>.Instance.Oil,
                                                                                                                  NrTSingleton<User>.Instance.Silver,
                                                                                                                  NrTSingleton<User>.Instance.Gold);
                                                                           return GS_COMMAND_SQUADRON_TYPE_REQ.CreateGS_COMMAND_SQUADRON_TYPE_REQ(builder,
                                                                                                                                                    commandType,
                                                                                                                                                    m_AircraftInfoData.Kind,
                                                                                                                                                    (int)m_AircraftInfoData.BuildItemCount,
                                                                                                                                                    (short)controller.BuildingData.posIndex,
                                                                                                                                                    System.Convert.ToSByte(isImmediatly),
                                                                                                                                                    m_AircraftInfoData.BuildItemKind,
                                                                                                                                                    NrTSingleton<Inventory>.Instance.GetItemNum(m_AircraftInfoData.BuildItemKind),
                                                                                                                                                    asset);
                                                                       }
                                                                       , true);
        }
    }

    /// <summary>
    /// Each shortcut opens the purchase dialog for its resource, always with the arguments 0 and
    /// true.
    /// </summary>
    void OnClick_ButtonResourceFood()
    {
        PurchaseResourceDlg.OpenFood(0, true);
    }

    void OnClick_ButtonResourceOil()
    {
        PurchaseResourceDlg.OpenOil(0, true);
    }

    void OnClick_ButtonResourceIron()
    {
        PurchaseResourceDlg.OpenIron(0, true);
    }

    void OnClick_ButtonResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver(0, true);
    }

    void SetGridAircraftStatus(InfinityGrid statusGrid)
    {
        AircraftInfoData targetAircraftData = null;
        AircraftInfoData afterAircraftData = null;

        GridItem_PopUpHangarInfo.GridItem_PopUpHangarType eType = GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeNoneAdd;

        int targetKind = 0;

        short targetLevel =0;

        // Kind and level come from the squadron when one is set, otherwise from the static data.
        // This lets the not-owned view work without a squadron.
        if (m_Squadron != null)
        {
            targetKind = m_Squadron.m_iAircraftKind;
            targetLevel = m_Squadron.m_sSquadronLevel;
        }
        else
        {
            targetKind = m_AircraftInfoData.Kind;
            targetLevel = m_AircraftInfoData.Level;
        }


        // Owned-squadron modes use rows with buffed values and bonuses, and the not-owned mode
        // uses base values only.
        switch (m_eCurrentType)
        {

            case eCurrentType.eTypeHangarSquadronDetail:
            case eCurrentType.eTypeBunkerSquadronDetail:
            case eCurrentType.eTypeCarrierSquadronDetail:
            case eCurrentType.eTypeMoreInfoHaveSquadron:

                eType = GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeAdd;
                break;
            case eCurrentType.eTypeMoreInfoNoHaveSquadron:
                eType = GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeNoneAdd;
                break;

            default:
                Close();
                break;
        }


        targetAircraftData = m_AircraftInfoData;
        if (null == targetAircraftData)
        {
            Close();
        }

        // Outside the not-owned mode, data for the current kind and level is looked up and passed
        // on as afterAircraftData.
        if (eCurrentType.eTypeMoreInfoNoHaveSquadron != m_eCurrentType)
        {
            afterAircraftData = AircraftInfo.Find(targetKind, targetLevel);
            if (null == afterAircraftData)
            {
                Close();
            }
        }

        SetGridAircraftStat(statusGrid, eType, targetAircraftData, afterAircraftData);
    }

    public void SetGridAircraftStat(InfinityGrid statusGrid, GridItem_PopUpHangarInfo.GridItem_PopUpHangarType eType, AircraftInfoData targetAircraftData, AircraftInfoData afterAircraftData = null)
    {
        // Empties the grid before refilling, so each display replaces rather than adds rows.
        statusGrid.Clear();
        statusGrid.RemoveRange(0, statusGrid._dataManager._TotalDataCount);

        int index;

        GridItem_PopUpHangarInfo gridItem;
        List<object> addList = new List<object>();
        addList.Clear();

        // Eight rows follow in fixed order: gun power against aircraft, army and ship, then
        // critical ratio, armor, durability, turning and distance. They are numbered 1 to 8, and
        // the last row uses index without incrementing.
        index = 1;

        // Not-owned rows carry the base value from static data and a bonus of 0.
        if (eType == GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeNoneAdd)
        {
            int beforevalue;
            string inst;

            beforevalue = targetAircraftData.SpecGunpowerToAircraft;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_GUNPOWER_TO_AIRCRAFT");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, beforevalue, 0, inst);
            addList.Add(gridItem);

            beforevalue = targetAircraftData.SpecGunpowerToArmy;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_GUNPOWER_TO_ARMY");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, beforevalue, 0, inst);
            addList.Add(gridItem);

            beforevalue = targetAircraftData.SpecGunpowerToShip;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_GUNPOWER_TO_SHIP");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, beforevalue, 0, inst);
            addList.Add(gridItem);

            beforevalue = targetAircraftData.CriticalRatio;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_CRITICAL_RATIO");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, beforevalue, 0, inst);
            addList.Add(gridItem);

            beforevalue = targetAircraftData.SpecArmor;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_ARMOR");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, beforevalue, 0, inst);
            addList.Add(gridItem);

            beforevalue = targetAircraftData.SpecDurability;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_DURABILITY");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, beforevalue, 0, inst);
            addList.Add(gridItem);

            beforevalue = targetAircraftData.SpecTurn;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_TURNING_ABILITY");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, beforevalue, 0, inst);
            addList.Add(gridItem);

            beforevalue = targetAircraftData.DistanceLimit;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_DISTANCE");
            gridItem = new GridItem_PopUpHangarInfo(index, eType, beforevalue, 0, inst);
            addList.Add(gridItem);

   
        }
        else if (eType == GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeAdd)
        {
            // Owned rows show the squadron's current value and its gain over the base spec.
            // Example: armor 120 against SpecArmor 100 gives a row of 120 with +20. Both values
            // are cast from long to int.
            long beforevalue;
            long addvalue;
            string inst;


            beforevalue = m_Squadron.GetGunPowerToAircraft();
            addvalue = beforevalue - targetAircraftData.SpecGunpowerToAircraft;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_GUNPOWER_TO_AIRCRAFT");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, (int)beforevalue, (int)addvalue, inst);
            addList.Add(gridItem);

            beforevalue = m_Squadron.GetGunPowerToArmy();
            addvalue = beforevalue - targetAircraftData.SpecGunpowerToArmy;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_GUNPOWER_TO_ARMY");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, (int)beforevalue, (int)addvalue, inst);
            addList.Add(gridItem);

            beforevalue = m_Squadron.GetGunPowerToShip();
            addvalue = beforevalue - targetAircraftData.SpecGunpowerToShip;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_GUNPOWER_TO_SHIP");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, (int)beforevalue, (int)addvalue, inst);
            addList.Add(gridItem);

            beforevalue = m_Squadron.GetCritical();
            addvalue = beforevalue - targetAircraftData.CriticalRatio;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_CRITICAL_RATIO");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, (int)beforevalue, (int)addvalue, inst);
            addList.Add(gridItem);

            beforevalue = m_Squadron.GetArmor();
            addvalue = beforevalue - targetAircraftData.SpecArmor;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_ARMOR");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, (int)beforevalue, (int)addvalue, inst);
            addList.Add(gridItem);

            beforevalue = m_Squadron.GetMaxDurability();
            addvalue = beforevalue - targetAircraftData.SpecDurability;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_DURABILITY");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, (int)beforevalue, (int)addvalue, inst);
            addList.Add(gridItem);

            beforevalue = m_Squadron.GetTurn();
            addvalue = beforevalue - targetAircraftData.SpecTurn;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_TURNING_ABILITY");
            gridItem = new GridItem_PopUpHangarInfo(index++, eType, (int)beforevalue, (int)addvalue, inst);
            addList.Add(gridItem);

            beforevalue = m_Squadron.GetBuffedDistanceLimit();
            addvalue = beforevalue - targetAircraftData.DistanceLimit;
            inst = NTextManager.Instance.GetText("UI_AIRCRAFT_DISTANCE");
            gridItem = new GridItem_PopUpHangarInfo(index, eType, (int)beforevalue, (int)addvalue, inst);
            addList.Add(gridItem);
  
        }
        // Inserted at position 0 of the cleared grid, so list order is display order.
        statusGrid.InsertRange(0, addList);
    }
    
    
    void SetDebuff(int Index)
    {
        string kind = string.Empty;
        string instruction = string.Empty;
        string build = string.Empty;

        // Crowd-control data for the squadron's index. When no data matches, the method returns
        // and leaves the labels as SetContentsMoreInfoHaveSquadron set them.
        CrowdControlInfoData crowData = Datas.CrowdControlInfo.Find(Index);

        if (null == crowData) return;

        // Stored values are scaled by ten. Flooding and leakage divide both value and rate by 10,
        // while fire divides only the rate. Example: a flooding m_CrowdValue of 155 prints 15.50
        // with F2.
        float tempDurability = m_Squadron.m_CrowdValue;
        float tempRate = m_Squadron.m_CrowdRate;


        GameDefine.eCROWD_CONTROL_KIND kindType = (GameDefine.eCROWD_CONTROL_KIND)crowData.Kind;

        CrowdControlUiInfoData crowDataUi = CrowdControlUiInfo.Find(crowData.Kind);
        if (crowDataUi != null)
        {
            SetSprite(Components.Sprite_DebuffIcon, crowDataUi.Icon);
        }

        // Kinds outside these three cases keep empty strings, so both the name and info labels end
        // up empty.
        switch (kindType)
        {
            case GameDefine.eCROWD_CONTROL_KIND.CCKIND_FLOODING:
                kind = NTextManager.Instance.GetText("CROWD_CONTROL_NAME_01_FLOODING");
                build = NTextManager.Instance.GetText("CROWD_CONTROL_BUILD_INSTRUCTION_01_FLOODING");
                tempDurability /= 10;
                tempRate /= 10;
                break;

            case GameDefine.eCROWD_CONTROL_KIND.CCKIND_LEAKAGE:
                kind = NTextManager.Instance.GetText("CROWD_CONTROL_NAME_02_LEAKAGE");
                build = NTextManager.Instance.GetText("CROWD_CONTROL_BUILD_INSTRUCTION_02_LEAKAGE");
                tempDurability /= 10;
                tempRate /= 10;
                break;

            case GameDefine.eCROWD_CONTROL_KIND.CCKIND_FIRE:
                kind = NTextManager.Instance.GetText("CROWD_CONTROL_NAME_03_FIRE");
                build = NTextManager.Instance.GetText("CROWD_CONTROL_BUILD_INSTRUCTION_03_FIRE");
                tempRate /= 10;
                break;
        }

        SetText(Components.Label_DebuffName, string.Format("{0}", kind));

        string durability = string.Format("{0:F2}",tempDurability);
        string rate = string.Format("{0:F2}", tempRate);

        // The build text's {0}, {1} and {2} receive the maintain turns, durability and rate.
        instruction = string.Format(build, crowData.MaintainTurn,durability,rate);

        SetText(Components.Label_DebuffInfo, instruction);

    }

    public void AdjustHeight(float h)
    {
        if (null == _popupBG)
        {
            return;
        }

        // Sets the background to its Init height plus h. Example: a baseline height of 600 with h
        // -100 gives 500.
        _popupBG.gameObject.GetComponent<UISprite>().height = (int)(_originBGPosY + h);


        Vector3 pos = Vector3.zero;
        var grid = m_MoreInfoStatusGrid.transform.parent.gameObject;

        // Moves the grid's grandparent by half of h from its Init y. Example: y 20 with h -100
        // gives -30.
        pos = grid.transform.parent.localPosition;
        pos.y = _originpopupGridPosY + (h / 2);

        grid.transform.parent.localPosition = pos;
    }
}
