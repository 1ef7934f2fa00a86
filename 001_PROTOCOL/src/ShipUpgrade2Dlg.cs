/*
 * Drives the ship upgrade screen for one selected ship. It fills a scrolling grid of four rows
 * with four upgrade slots each, sums the red and blue enchant points already spent to pick the
 * active passive bonus, and places the score gauges. Init binds the controls and the grid prefab,
 * Open builds the rows with CreateList, and resource changes call RefreshWithoutCreate to update
 * the existing rows in place. Grid items call SetInfoData to choose the slot that the Upgrade
 * button acts on. The selected ship is _SelectShipID, or the current territory object's ship while
 * that ID is 0.
 */
using UnityEngine;
using System.Collections.Generic;

using ScrollGrid;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.GAME;
using Datas;
using System;
using FlatBuffers;
using GameLogic.BuffEx;
using PROTOCOL.FLATBUFFERS;
using DEFINE;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

//==================================================================
// ShipUpgrade2Dlg
//==================================================================
public class ShipUpgrade2Dlg : UIForm
{
    #region public field
    /// <summary>
    /// Names every control this form looks up; BindUIControls calls BindControl&lt;Components&gt;()
    /// so that GetControl, GetGameObject, SetText and BindEvent can resolve each member.
    /// </summary>
    public enum Components
    { 
        Label_UpgradeScoreValue = 0,
        Label_Red_Value ,
        Label_Blue_Value,
        Grid_Upgrade,
        Button_Return,

        Button_Gold,
        Sprite_Goldbox,

        Slider_Progress,
        Label_LeftTime,
        Label_NoUpgrade,

        Label_UpgradePoint,
        Label_ShipName,
        Label_ShipTier,
        Sprite_SelectUnitType,
        Label_SelectUnitType,

        Button_Left,
        Button_Right,
        Texture_Ship,
        Transition_Effect,

        Slider_Red,
        Slider_Blue,
        Slider_Current,
        Slider_Next,

        Label_Skill_Name,
        Label_Skill_Info,
        Label_Passive_Name,
        Label_Passive_Info,
        Button_Upgrade,
        Label_Upgrade,
        Button_Reset,
        
        Sprite_Left_Icon,
        Sprite_Right_Icon,
        Sprite_Center_Icon,
        Sprite_SkillInfo_Bg,

        FX_ON_left,
        FX_ON_mid,
        FX_ON_right,

        //보너스
        Sprite_Bonus_BG,
        Sprite_Bonus_Line,
        Sprite_Bonus_Glow,

        ScrollView_ShipUpgarde,
    }

    public enum MaterialType
    {
        Normal = 0,
        Silhouette,
    }

    /// <summary>
    /// Run by Close_End after the main UI header is restored, so the form that opened this dialog
    /// can pick up where it left off.
    /// </summary>
    public EventDelegate.Callback _PrevUIFormShow = null;
    #endregion

    #region private field
    /// <summary>
    /// Holds the four GridItem_ShipUpgradeInfo2 row objects. RefreshWithoutCreate,
    /// CheckIsMasterUpgrade, CheckIsLowPoint and the quest guide lookup all read its data list
    /// rather than any separate copy.
    /// </summary>
    private ScrollGrid.InfinityGrid _GridInfinity = null;
    private UIPanel _panel = null;
    private UIScrollView _scrollView = null;

    private UILabel labelUpgradeScore = null;
    /// <summary>
    /// Shows the absolute value of the score range's lower bound (Key), which sits on the red side
    /// of the gauge.
    /// </summary>
    private UILabel labelUpgradeScoreMin = null;
    /// <summary>
    /// Shows the score range's upper bound (Value), which sits on the blue side of the gauge.
    /// </summary>
    private UILabel labelUpgradeScoreMax = null;
    private UISlider sliderRed = null;
    private UISlider sliderBlue = null;
    /// <summary>
    /// Marks where the current score falls on the red to blue range, as a 0..1 fraction.
    /// </summary>
    private UISlider sliderCurrent = null;
    /// <summary>
    /// Preview gauge; SetNextScoreValue moves it to where the score would land after one more red
    /// or blue upgrade.
    /// </summary>
    private UISlider sliderNext = null;
    private UILabel _lblRemainTime = null;
    private UILabel labelPassiveName = null;
    private UILabel labelPassiveInfo = null;
    private UISprite spriteLeftIcon = null;
    private UISprite spriteCenterIcon = null;
    private UISprite spriteRightIcon = null;
    private UILabel _lblShipName = null;
    private UILabel labelShipTier = null;
    private UILabel labelShipType = null;
    private UISprite spriteShipType = null;

    /// <summary>
    /// One instance is reused for the life of the form. CreateList and UpdatePassiveData overwrite
    /// its points, kinds, icons and gauges, and OnClick_PassivePopup hands this same object to the
    /// popup.
    /// </summary>
    private ShipPassiveSkillInfo passiveInfoData = new ShipPassiveSkillInfo();

    /// <summary>
    /// Source of the start and complete times for Update_TimeProgress; while it is null no
    /// remaining time is shown.
    /// </summary>
    private WORK_INFO _workInfo = null;
    public WORK_INFO WorkInfo { get { return _workInfo; } set { _workInfo = value; } }
    #endregion

    #region public field
    public Animator shipSelectAni = null;
    /// <summary>
    /// These three hold the last computed score and range bounds; SetNextScoreValue reads them
    /// instead of recomputing from ship data.
    /// </summary>
    public int currentUpgradeScore = 0;
    public int currentUpgradeScoreMax = 0;
    public int currentUpgradeScoreMin = 0;
    public int redUpgradeScore = 0;
    public int blueUpgradeScore = 0;

    /// <summary>
    /// Step size for one upgrade preview: a red upgrade moves the previewed score down by 200 and a
    /// blue upgrade moves it up by 200.
    /// </summary>
    private int _iLowestUpgradePoint = 200;
    public int LowestUpgradePoint { get { return _iLowestUpgradePoint; } }

    GameObject _upgradeEffect = null;
    GameObject _goldBoxEffect = null;

    private TopResourceBar _topResourceBar = null;
    /// <summary>
    /// Cached result of the last CheckIsMasterUpgrade call; it is not updated anywhere else.
    /// </summary>
    bool _bUpgradeMaster = false;
    public bool UpgradeMaster { get { return _bUpgradeMaster; } }
    /// <summary>
    /// Cached result of the last CheckIsLowPoint call.
    /// </summary>
    bool _bLowUpgradePoint = false;
    public bool LowUpgradePoint { get { return _bLowUpgradePoint; } }

    /// <summary>
    /// A value of 0 means no explicit selection, so GetSelectShipID and GetSelectShipKind fall back
    /// to the current territory object.
    /// </summary>
    public long _SelectShipID = 0;
    public int _SelectShipKind = 0;

    /// <summary>
    /// Upgrade kind and group of the slot chosen through SetInfoData; OnClick_Upgrade passes both
    /// to the upgrade popup and IsMaxUpgradeLevel looks up the level by skillGroup.
    /// </summary>
    public int skillKind = 0;
    public int skillGroup = 0;

    /// <summary>
    /// True only after SetInfoData ran with a nonzero group and a true toggle; while false, the
    /// Upgrade button shows a hint instead of opening the popup.
    /// </summary>
    public bool isSelect = false;
    /// <summary>
    /// Set by SetInfoData and read by IsMaxUpgradeLevel, so SetInfoData with a nonzero group has to
    /// run before IsMaxUpgradeLevel is called.
    /// </summary>
    private Ship curShipInfo = null;
    #endregion

    #region override method
    /// <summary>
    /// Registers for user resource changes while the form is active; OnDisable removes the same
    /// handler so the User singleton keeps no callback into a disabled form.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }

    /// <summary>
    /// Updates the resource bar first, then re-reads every slot against the new totals. Passing
    /// false plays no completion effects and leaves WaitImmUpgradeComplete unchanged.
    /// </summary>
    private void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
        RefreshWithoutCreate(false);
    }

    public GameObject UpgradeEffect { get { return _upgradeEffect; } set { _upgradeEffect = value; } }
    /// <summary>
    /// While true, OnClick_Upgrade ignores clicks. RefreshWithoutCreate with its default argument
    /// of true clears it.
    /// </summary>
    public bool WaitImmUpgradeComplete { get; set; }

    public override void Init()
    {
        base.Init();

        // The prefab comes from the grid's serialized info; it gets the row view component and is
        // deactivated before the grid is initialised with an empty data list, so rows only appear
        // once CreateList inserts data.
        _GridInfinity = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Upgrade);
        GameObject objItemPrefab = _GridInfinity._serializeInfo.item;

        objItemPrefab.AddComponent<GridItem_ShipUpgrade2>();

        objItemPrefab.SetActive(false);

        _GridInfinity.Init(new List<System.Object>(), objItemPrefab, new Type[0]);

        labelUpgradeScore = GetControl<UILabel>(Components.Label_UpgradeScoreValue);
        labelUpgradeScoreMin = GetControl<UILabel>(Components.Label_Red_Value);
        labelUpgradeScoreMax = GetControl<UILabel>(Components.Label_Blue_Value);
        sliderRed = GetControl<UISlider>(Components.Slider_Red);
        sliderBlue = GetControl<UISlider>(Components.Slider_Blue);
        sliderCurrent = GetControl<UISlider>(Components.Slider_Current);
        sliderNext = GetControl<UISlider>(Components.Slider_Next);
        spriteLeftIcon = GetControl<UISprite>(Components.Sprite_Left_Icon);
        spriteRightIcon = GetControl<UISprite>(Components.Sprite_Right_Icon);
        spriteCenterIcon = GetControl<UISprite>(Components.Sprite_Center_Icon);

        ChangeShipTexture(1, false);

        _lblRemainTime = GetControl<UILabel>(Components.Label_LeftTime);

        _lblShipName = GetControl<UILabel>(Components.Label_ShipName);
        labelShipTier = GetControl<UILabel>(Components.Label_ShipTier);
        labelShipType = GetControl<UILabel>(Components.Label_SelectUnitType);
        spriteShipType = GetControl<UISprite>(Components.Sprite_SelectUnitType);

        labelPassiveName = GetControl<UILabel>(Components.Label_Passive_Name);
        labelPassiveInfo = GetControl<UILabel>(Components.Label_Passive_Info);

        //이펙트
        Transform fxTransform = base.transform.FindChildRecursive("FX_UI_Strengthen");

        // The strengthen effect may be absent from the hierarchy; it then stays null, and Open
        // checks for null before touching it.
        if (fxTransform != null)
        {
            _upgradeEffect = fxTransform.gameObject;
            _upgradeEffect.SetActive(false);
        }

        // Reuses a TopResourceBar already on this object and adds one only when none exists, so
        // repeated Init calls do not stack components.
        _topResourceBar = base.gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)
        {
            _topResourceBar = base.gameObject.AddComponent<TopResourceBar>();
        }
        _topResourceBar.Init(base.gameObject);

        // The ship texture's Animator is what ChangeShipTexture drives with its "selected" flag.
        shipSelectAni = GetGameObject(Components.Texture_Ship).GetComponent<Animator>();
        _panel = GetControl<UIPanel>(Components.ScrollView_ShipUpgarde);
        _scrollView = GetControl<UIScrollView>(Components.ScrollView_ShipUpgarde);

        // Updating the panel before ResetPosition lets the scroll view measure the current layout
        // before it snaps back to its start.
        _panel.Update();
        _scrollView.ResetPosition();
    }

    /// <summary>
    /// Sets the ship animator's "selected" bool to isSelect; nothing happens when no Animator was
    /// found.
    /// </summary>
    public void ChangeShipTexture(int index, bool isSelect)
    {
        if (shipSelectAni != null)
        {
            shipSelectAni.SetBool("selected", isSelect);
        }
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        // Must run before any GetControl call that uses the Components enum, because this is where
        // those controls get bound.
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        // Each button maps to one handler. The skill info background is bound as a button as well,
        // so tapping the passive area opens the passive popup.
        BindEvent<UIButton>(Components.Button_Return, () => Click_Return());
        BindEvent<UIButton>(Components.Button_Right, () => Click_Right());
        BindEvent<UIButton>(Components.Button_Left, () => Click_Left());

        BindEvent<UIButton>(Components.Button_Gold, () => OnClick_GoldBox());
        BindEvent<UIButton>(Components.Button_Upgrade, () => OnClick_Upgrade());
        BindEvent<UIButton>(Components.Button_Reset, () => OnClick_Reset());

        BindEvent<UIButton>(Components.Sprite_SkillInfo_Bg, () => OnClick_PassivePopup());
    }

    public override void Open()
    {
        // Hides the upgrade effect left from a previous session, builds the rows, then fills the
        // name and resource bar. CreateList appends rows, and CloseProcess empties the grid on
        // close, so each Open starts from an empty grid.
        base.Open();
        if (_upgradeEffect != null)
        {
            _upgradeEffect.SetActive(false);
        }
        CreateList();
        SetShipName();
        _topResourceBar.UpdateResource();

        // 헤더 비표시 요청
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    /// <summary>
    /// 패시브 영역을 누르면 패시브 정보 팝업을 연다
    /// </summary>
    public void OnClick_PassivePopup()
    {
        // Looks up an existing form named "Gauge_Info_Popup"; when none is found the click only
        // plays the sound.
        PublicSoundMethod.PlayClickCommon();

        // The popup receives the shared passiveInfoData object, so it shows whatever CreateList or
        // UpdatePassiveData last wrote there.
        ShipUpgradePassivePopupDlg shipUpgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgradePassivePopupDlg>("Gauge_Info_Popup", "UI Root");
        if (shipUpgradeDlg != null)
        {
            shipUpgradeDlg.SetInfoData(passiveInfoData);
            shipUpgradeDlg.Open();
        }
    }

    // 첫번째 아이템
    private GridItem_ShipUpgrade2 GetFirstItem()
    {
        // Walks the recycled row objects and returns the view bound to data index 0. Slots with
        // _idx -1 are not bound to any data and are skipped. The result is null when row 0 has no
        // live view.
        foreach (RollingObject rollingObj in _GridInfinity._rollingObjManager.RollingObjList)
        {
            if (rollingObj == null || rollingObj._idx == -1 || rollingObj._obj == null)
                continue;

            if (rollingObj._idx == 0)
            {
                GridItem_ShipUpgrade2 item = rollingObj._obj.GetComponent<GridItem_ShipUpgrade2>();

                if (item != null)
                    return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first row's upgrade item object, or null when the first row has no live view.
    /// </summary>
    public GameObject GetFirstUpgradeItem()
    {
        GridItem_ShipUpgrade2 item = GetFirstItem();

        if (item != null)
            return item.GetUpgradeItem();

        return null;
    }

    /// <summary>
    /// Returns the first row's upgrade button, or null when the first row has no live view.
    /// </summary>
    public GameObject GetFirstUpgradeButton()
    {
        GridItem_ShipUpgrade2 item = GetFirstItem();

        if (item != null)
            return item.GetUpgradeButton();

        return null;
    }

    /// <summary>
    /// Stores the ship to show; a ShipID of 0 turns the territory fallback in GetSelectShipID and
    /// GetSelectShipKind back on.
    /// </summary>
    public void SetSelectShipInfo(long ShipID, int ShipKind)
    {
        _SelectShipID = ShipID;
        _SelectShipKind = ShipKind;
    }

    public long GetSelectShipID()
    {
        // With no explicit selection (ID 0), the ship of the current territory object is used when
        // one exists; otherwise the stored value, possibly 0, is returned.
        if (_SelectShipID == 0 && TerritoryObjectController.CurTerritoryObjectController != null && TerritoryObjectController.CurTerritoryObjectController.ObjectData != null)
        {
            return TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID;
        }

        return _SelectShipID;
    }

    public int GetSelectShipKind()
    {
        // Falls back on the same condition as GetSelectShipID (the stored ID being 0), so kind and
        // ID always come from the same source.
        if(_SelectShipID == 0 && TerritoryObjectController.CurTerritoryObjectController !=null && TerritoryObjectController.CurTerritoryObjectController.ObjectData != null)
        {
            return TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipKind;
        }

        return _SelectShipKind;
    }

    /// <summary>
    /// Builds the row data and all score displays for the selected ship, then inserts the rows into
    /// the grid. Callers must empty the grid first, as Refresh does, or rows would be appended
    /// twice.
    /// </summary>
    private void CreateList()
    {
        List<System.Object> _listAttr = new List<System.Object>();
        // Four rows, each with four slots, for sixteen upgrade kinds in all.
        int n = 4;

        // The string.Format calls receive plain number strings with no placeholders, so the label
        // reads ": current / total".
        SetText(Components.Label_UpgradePoint, ": " + string.Format(GetUpgradePoint().ToString()) + " / " + string.Format(GetTotalUpgradePoint().ToString()));

        GridItem_ShipUpgradeInfo2[] items = new GridItem_ShipUpgradeInfo2[n];

        for (int i = 0; i < n; i++)
        {
            items[i] = new GridItem_ShipUpgradeInfo2();

            _listAttr.Add(items[i]);
        }

        Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(GetSelectShipID());
        // When the ship or its static data is missing, the method returns before InsertRange, so
        // the grid stays empty while the point label has already been set.
        if (shipInfo == null)
        {
            return;
        }

        ShipInfoData shipInfoData = ShipInfo.Find(shipInfo.ShipKind);
        if (shipInfoData == null)
        {
            return;
        }

        SHIP_UPGRADEINFO shipUpgradeInfo = null;
        int currentLvl = 0;
        int kind = 1;

        List<ShipUpgradePassiveInfoData> listShipUpgradePassiveInfoData = null;
        listShipUpgradePassiveInfoData = shipInfo.ShipKind.GetDatas();
        KeyValuePair<int, int> minMaxScore = shipInfo.ShipKind.GetScoreMinMax();

        List<ShipUpgradeInfoData> listShipUpgradeInfoData = null;
        ShipUpgradeInfoData shipUpgradeInfoData = null;
        int upgradePoint = 0, red = 0, blue = 0;
        // Index x covers slot kinds 0..15. The row is x / 4 and the column is x % 4; for example x
        // = 9 goes to row 2, slot 1.
        for (int x = 0; x < 4 * 4; ++x)
        {
            listShipUpgradeInfoData = shipInfoData.GetUpgradeKind(x).GetGroup();
            int lineIndex = x / 4;
            items[lineIndex].SetLineNumber(lineIndex);

            // A kind with no upgrade group locks its slot and adds nothing to the red or blue
            // totals.
            if (listShipUpgradeInfoData == null || listShipUpgradeInfoData.Count <= 0)
            {
                items[x / 4].SetLock(x % 4, true);
                continue;
            }

            shipUpgradeInfo = shipInfo.GetShipUpgradeInfo_FromKindGroup(shipInfoData.GetUpgradeKind(x));

            if (shipUpgradeInfo == null)
                currentLvl = 0;
            else
                currentLvl = shipUpgradeInfo.UpgradeLevel;

            // The owned level is capped at the ship's UpgradeMaxLv, so the sum below never reads
            // past the levels the ship allows.
            currentLvl = shipInfoData.UpgradeMaxLv < currentLvl ? shipInfoData.UpgradeMaxLv : currentLvl;

            // Adds the points spent on each level already bought, by type: with levels of type 1,
            // 1, 2 costing 100, 100, 200 and currentLvl 3, red gains 200 and blue gains 200. Other
            // types add nothing.
            for (int tempLv = 0; tempLv < currentLvl; tempLv++)
            {
                switch (listShipUpgradeInfoData[tempLv].UpgradeType)
                {
                    case 1: // red
                        red += listShipUpgradeInfoData[tempLv].SpendEnchantPoint;
                        break;
                    case 2: // blue
                        blue += listShipUpgradeInfoData[tempLv].SpendEnchantPoint;
                        break;
                }
            }

            kind = -1;

            int upgradelvl = 0;
            for (int j = 0; j < listShipUpgradeInfoData.Count; ++j)
            {
                upgradelvl = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(0, 0, default(BuffCondition), null);
                if (upgradelvl >= 0)
                    kind = j;
            }

            if (kind < 0)
                continue;

            // The slot shows the data for the next level (currentLvl + 1), that is, the upgrade
            // the player would buy next.
            shipUpgradeInfoData = ShipUpgradeInfoExtensions.Get(listShipUpgradeInfoData[kind].Kind, currentLvl + 1);
            items[x / 4].SetData(x % 4, shipUpgradeInfoData);
        }

        redUpgradeScore = red;
        blueUpgradeScore = blue;

        // Picks the passive entry that matches the red and blue totals; when nothing matches, the
        // passive labels, icon and colours keep their previous values.
        ShipUpgradePassiveInfoData shipUpgradePassiveInfoData = ShipUpgradePassiveInfoExtensions.GetScoreType(listShipUpgradePassiveInfoData, redUpgradeScore, blueUpgradeScore);
        if (shipUpgradePassiveInfoData != null)
        {
            BuffInfoData buffInfoData = BuffInfo.Find(shipUpgradePassiveInfoData.BuffUid);
            // The buff quantity is divided by 100 and placed into the short description's format
            // string.
            double quantity = buffInfoData.MakeQuantity(shipUpgradePassiveInfoData.BuffLevel) / 100.0d;
            labelPassiveName.text = NTextManager.Instance.GetText(shipUpgradePassiveInfoData.Name);
            labelPassiveInfo.text = string.Format(NTextManager.Instance.GetText(shipUpgradePassiveInfoData.DescShort), quantity);
            //패시브 이펙트
            SetActive(Components.FX_ON_mid, true);
            spriteCenterIcon.spriteName = shipUpgradePassiveInfoData.Icon;

            // Type 0 uses neutral greys, type 1 uses red tones and type 2 uses blue tones on the
            // bonus background, line and glow; any other type leaves the colours as they are.
            switch (shipUpgradePassiveInfoData.UpgradeType)
            {
                case 0:
                    GetControl<UISprite>(Components.Sprite_Bonus_BG).color = new Color32(68, 68, 68, 68);
                    GetControl<UISprite>(Components.Sprite_Bonus_Line).color = new Color32(255, 255, 255, 255);
                    GetControl<UISprite>(Components.Sprite_Bonus_Glow).color = new Color32(221, 221, 221, 221);
                    break;
                case 1:
                    GetControl<UISprite>(Components.Sprite_Bonus_BG).color = new Color32(142, 52, 44, 255);
                    GetControl<UISprite>(Components.Sprite_Bonus_Line).color = new Color32(142, 52, 44, 255);
                    GetControl<UISprite>(Components.Sprite_Bonus_Glow).color = new Color32(142, 52, 44, 255);
                    break;
                case 2:
                    GetControl<UISprite>(Components.Sprite_Bonus_BG).color = new Color32(41, 86, 143, 255);
                    GetControl<UISprite>(Components.Sprite_Bonus_Line).color = new Color32(41, 86, 143, 255);
                    GetControl<UISprite>(Components.Sprite_Bonus_Glow).color = new Color32(41, 86, 143, 255);
                    break;
            }
        }

        passiveInfoData.currentPoint = Mathf.Abs(upgradePoint);
        passiveInfoData.redPoint = red;
        passiveInfoData.bluePoint = blue;
        labelUpgradeScore.text = Mathf.Abs(upgradePoint).ToString();
        // Abs lets the range's lower bound be stored either signed or unsigned and still display
        // as a magnitude.
        labelUpgradeScoreMin.text = Mathf.Abs(minMaxScore.Key).ToString();
        labelUpgradeScoreMax.text = (minMaxScore.Value).ToString();
        passiveInfoData.needRedPoint = red;
        passiveInfoData.needBluePoint = blue;
        currentUpgradeScore = upgradePoint;
        currentUpgradeScoreMin = Mathf.Abs(minMaxScore.Key);
        currentUpgradeScoreMax = minMaxScore.Value;

        float[] valueSlider = new float[2] { 0, 0 };
        // Copies kind and icon for the centre, red and blue passives into passiveInfoData, and
        // turns each coloured passive's threshold into a gauge fraction of its side's bound.
        for (int i = 0; i < listShipUpgradePassiveInfoData.Count; i++)
        {
            switch (listShipUpgradePassiveInfoData[i].UpgradeType)
            {
                case 0: //center
                    passiveInfoData.centerUpgradeKind = listShipUpgradePassiveInfoData[i].Kind;
                    passiveInfoData.centerIconName = listShipUpgradePassiveInfoData[i].Icon;
                    break;
                case 1: //red
                    passiveInfoData.redUpgradeKind = listShipUpgradePassiveInfoData[i].Kind;
                    // Red threshold as a fraction of the lower bound (Key), taken from the upper
                    // end of the red passive's sum range.
                    valueSlider[0] = (float)(listShipUpgradePassiveInfoData[i].UpgradeSumRange.Value) / (minMaxScore.Key);
                    passiveInfoData.redIconName = listShipUpgradePassiveInfoData[i].Icon;
                    break;
                case 2: //blue
                    passiveInfoData.blueUpgradeKind = listShipUpgradePassiveInfoData[i].Kind;
                    // Blue threshold as a fraction of the upper bound (Value), taken from the
                    // lower end of the blue passive's sum range.
                    valueSlider[1] = (float)(listShipUpgradePassiveInfoData[i].UpgradeSumRange.Key) / (minMaxScore.Value);
                    passiveInfoData.blueIconName = listShipUpgradePassiveInfoData[i].Icon;
                    break;
            }
        }

        sliderRed.value = valueSlider[0];
        sliderBlue.value = valueSlider[1];

        passiveInfoData.redGauge = valueSlider[0];
        passiveInfoData.blueGauge = valueSlider[1];

        if (sliderCurrent != null)
        {
            // Maps a score in [-|Key|, Value] onto 0..1: with Key -1000, Value 1000 and a score of
            // 0, the gauge sits at 1000 / 2000 = 0.5.
            sliderCurrent.value = (float)(upgradePoint + Mathf.Abs(minMaxScore.Key)) / (Mathf.Abs(minMaxScore.Key) + minMaxScore.Value);
            passiveInfoData.currentGauge = sliderCurrent.value;
        }

        if (sliderNext != null)
        {
            // Starts the preview gauge at the current position; SetNextScoreValue moves it later.
            sliderNext.value = (float)(upgradePoint + Mathf.Abs(minMaxScore.Key)) / (Mathf.Abs(minMaxScore.Key) + minMaxScore.Value);
        }

        // Rows go in at index 0 and the grid jumps to the first one, then the panel is updated
        // before the scroll position is reset, as in Init.
        _GridInfinity.InsertRange(0, _listAttr);
        _GridInfinity.JumpOnTarget(0, false, true);

        _panel.Update();
        _scrollView.ResetPosition();
    }

    /// <summary>
    /// Forces the scroll panel to recompute its layout without moving the scroll position.
    /// </summary>
    public void ScrollUpdate()
    {
        GetControl<UIPanel>(Components.ScrollView_ShipUpgarde).Update();
    }

    /// <summary>
    /// Recomputes the red and blue totals, passive display, score labels and gauges with the same
    /// rules as CreateList, but leaves the grid rows untouched. It does not lock slots or refresh
    /// the passive kinds and icons.
    /// </summary>
    public void UpdatePassiveData()
    {
        Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(GetSelectShipID());
        if (shipInfo == null)
        {
            return;
        }

        ShipInfoData shipInfoData = ShipInfo.Find(shipInfo.ShipKind);
        if (shipInfoData == null)
        {
            return;
        }

        SHIP_UPGRADEINFO shipUpgradeInfo = null;
        int currentLvl = 0;
        int kind = 1;

        List<ShipUpgradePassiveInfoData> listShipUpgradePassiveInfoData = null;
        listShipUpgradePassiveInfoData = shipInfo.ShipKind.GetDatas();
        KeyValuePair<int, int> minMaxScore = shipInfo.ShipKind.GetScoreMinMax();

        List<ShipUpgradeInfoData> listShipUpgradeInfoData = null;
        ShipUpgradeInfoData shipUpgradeInfoData = null;
        int upgradePoint = 0, red = 0, blue = 0;
        // Same 16-kind walk as CreateList: empty groups are skipped and owned levels are capped at
        // UpgradeMaxLv before their spent points are added by type.
        for (int x = 0; x < 4 * 4; ++x)
        {
            listShipUpgradeInfoData = shipInfoData.GetUpgradeKind(x).GetGroup();
            if (listShipUpgradeInfoData == null || listShipUpgradeInfoData.Count <= 0)
                continue;
            shipUpgradeInfo = shipInfo.GetShipUpgradeInfo_FromKindGroup(shipInfoData.GetUpgradeKind(x));

            if (shipUpgradeInfo == null)
                currentLvl = 0;
            else
                currentLvl = shipUpgradeInfo.UpgradeLevel;

            currentLvl = shipInfoData.UpgradeMaxLv < currentLvl ? shipInfoData.UpgradeMaxLv : currentLvl;

            for (int tempLv = 0; tempLv < currentLvl; tempLv++)
            {
                switch (listShipUpgradeInfoData[tempLv].UpgradeType)
                {
                    case 1: // red
                        red += listShipUpgradeInfoData[tempLv].SpendEnchantPoint;
                        break;
                    case 2: // blue
                        blue += listShipUpgradeInfoData[tempLv].SpendEnchantPoint;
                        break;
                }
            }

            kind = -1;

            int upgradelvl = 0;
            for (int j = 0; j < listShipUpgradeInfoData.Count; ++j)
            {
                upgradelvl = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(0, 0, default(BuffCondition), null);
                if (upgradelvl >= 0)
                    kind = j;
            }

            if (kind < 0)
                continue;

            shipUpgradeInfoData = ShipUpgradeInfoExtensions.Get(listShipUpgradeInfoData[kind].Kind, currentLvl + 1);
        }

        // The passive entry is chosen from the freshly summed totals, not from the fields
        // CreateList stored.
        ShipUpgradePassiveInfoData shipUpgradePassiveInfoData = ShipUpgradePassiveInfoExtensions.GetScoreType(listShipUpgradePassiveInfoData, red, blue);
        if (shipUpgradePassiveInfoData != null)
        {
            BuffInfoData buffInfoData = BuffInfo.Find(shipUpgradePassiveInfoData.BuffUid);
            double quantity = buffInfoData.MakeQuantity(shipUpgradePassiveInfoData.BuffLevel) / 100.0d;
            labelPassiveName.text = NTextManager.Instance.GetText(shipUpgradePassiveInfoData.Name);
            labelPassiveInfo.text = string.Format(NTextManager.Instance.GetText(shipUpgradePassiveInfoData.DescShort), quantity);
            //패시브 이펙트
            SetActive(Components.FX_ON_mid, true);
            spriteCenterIcon.spriteName = shipUpgradePassiveInfoData.Icon;

            switch (shipUpgradePassiveInfoData.UpgradeType)
            {
                case 0:
                    GetControl<UISprite>(Components.Sprite_Bonus_BG).color = new Color32(68, 68, 68, 68);
                    GetControl<UISprite>(Components.Sprite_Bonus_Line).color = new Color32(255, 255, 255, 255);
                    GetControl<UISprite>(Components.Sprite_Bonus_Glow).color = new Color32(221, 221, 221, 221);
                    break;
                case 1:
                    GetControl<UISprite>(Components.Sprite_Bonus_BG).color = new Color32(142, 52, 44, 255);
                    GetControl<UISprite>(Components.Sprite_Bonus_Line).color = new Color32(142, 52, 44, 255);
                    GetControl<UISprite>(Components.Sprite_Bonus_Glow).color = new Color32(142, 52, 44, 255);
                    break;
                case 2:
                    GetControl<UISprite>(Components.Sprite_Bonus_BG).color = new Color32(41, 86, 143, 255);
                    GetControl<UISprite>(Components.Sprite_Bonus_Line).color = new Color32(41, 86, 143, 255);
                    GetControl<UISprite>(Components.Sprite_Bonus_Glow).color = new Color32(41, 86, 143, 255);
                    break;
            }
        }

        passiveInfoData.currentPoint = Mathf.Abs(upgradePoint);
        passiveInfoData.redPoint = red;
        passiveInfoData.bluePoint = blue;

        labelUpgradeScore.text = Mathf.Abs(upgradePoint).ToString();
        labelUpgradeScoreMin.text = Mathf.Abs(minMaxScore.Key).ToString();
        labelUpgradeScoreMax.text = (minMaxScore.Value).ToString();

        currentUpgradeScore = upgradePoint;
        currentUpgradeScoreMin = Mathf.Abs(minMaxScore.Key);
        currentUpgradeScoreMax = minMaxScore.Value;

    // Only the red and blue gauge fractions are recomputed here; the centre entry is not read.
    float[] valueSlider = new float[2] { 0, 0 };
        for (int i = 0; i < listShipUpgradePassiveInfoData.Count; i++)
        {
            switch (listShipUpgradePassiveInfoData[i].UpgradeType)
            {
                case 1: //red
                    valueSlider[0] = (float)(listShipUpgradePassiveInfoData[i].UpgradeSumRange.Value) / (minMaxScore.Key);
                    break;
                case 2: //blue
                    valueSlider[1] = (float)(listShipUpgradePassiveInfoData[i].UpgradeSumRange.Key) / (minMaxScore.Value);
                    break;
            }
        }

        sliderRed.value = valueSlider[0];
        sliderBlue.value = valueSlider[1];

        passiveInfoData.redGauge = valueSlider[0];
        passiveInfoData.blueGauge = valueSlider[1];

        if (sliderCurrent != null)
        {
            sliderCurrent.value = (float)(upgradePoint + Mathf.Abs(minMaxScore.Key)) / (Mathf.Abs(minMaxScore.Key) + minMaxScore.Value);
            passiveInfoData.currentGauge = sliderCurrent.value;
        }

        if (sliderNext != null)
        {
            sliderNext.value = (float)(upgradePoint + Mathf.Abs(minMaxScore.Key)) / (Mathf.Abs(minMaxScore.Key) + minMaxScore.Value);
        }

        // The point label is updated last, from GetUpgradePoint and GetTotalUpgradePoint, in the
        // same format CreateList uses.
        SetText(Components.Label_UpgradePoint, ": " + string.Format(GetUpgradePoint().ToString()) + " / " + string.Format(GetTotalUpgradePoint().ToString()));
    }

    /// <summary>
    /// Shows or hides the preview gauge and places it as if one upgrade of the given type were
    /// applied, then restores currentUpgradeScore, so the preview changes no stored score. With
    /// score 0 and bounds 1000 and 1000, a blue preview gives (200 + 1000) / 2000 = 0.6 and a red
    /// one gives 0.4; type 0 leaves the position at the current score.
    /// </summary>
    public void SetNextScoreValue(bool isOn, int upgradeType)
    {
        int currentScore = currentUpgradeScore;
        switch(upgradeType)
        {
        case 0: break;
        case 1: currentUpgradeScore -= LowestUpgradePoint; break;
        case 2: currentUpgradeScore += LowestUpgradePoint; break;
        default: break;
        }
        sliderNext.gameObject.SetActive(isOn);
        sliderNext.value = (float)(currentUpgradeScore + currentUpgradeScoreMin) / (currentUpgradeScoreMin + currentUpgradeScoreMax);
        currentUpgradeScore = currentScore;
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Restores the main UI header hidden by Open before running the previous form's chain, then
    /// returns the gold box effect to the FX pool when one is held.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        // 이전에 띄워진 폼이 함수 체인이 걸려있다면
        if (_PrevUIFormShow != null)
        {
            //   해당 체인 실행
            _PrevUIFormShow();
        }

        //  #35661 업그레이드 강화 이펙트 중첩시 코스튬 이펙트 증발하는 현상 조치
        if(null != _goldBoxEffect)
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.ETC_2343, _goldBoxEffect);
    }


    /// <summary>
    /// Empties the grid when the form closes, so the next Open or Refresh does not append to old
    /// rows.
    /// </summary>
    public override void CloseProcess()
    {
        base.CloseProcess();

        _GridInfinity.RemoveRange(0, _GridInfinity._dataManager._TotalDataCount);
    }

    public override void RefreshResources()
    {

    }

    /// <summary>
    /// Removes every row before rebuilding; CreateList only ever inserts.
    /// </summary>
    public override void Refresh()
    {
        _GridInfinity.RemoveRange(0, _GridInfinity._dataManager._TotalDataCount);
        CreateList();
    }

    /// <summary>
    /// Updates the slot data of the rows already in the grid instead of rebuilding them. For each
    /// slot that has data, it looks up the owned level of that slot's group, caps it at
    /// UpgradeMaxLv, stores the next-level data, and refreshes the row's view when one is bound.
    /// With immUpgradeComplete true it also clears WaitImmUpgradeComplete and plays the completion
    /// effect for each updated slot.
    /// </summary>
    public void RefreshWithoutCreate(bool immUpgradeComplete = true)
    {
        int numSlot = 4; //4개 강화 칸
        Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(GetSelectShipID());
        if (shipInfo == null)
            return;

        ShipInfoData shipInfoData = ShipInfo.Find(shipInfo.ShipKind);
        if (shipInfoData == null)
            return;

        SHIP_UPGRADEINFO shipUpgradeInfo = null;
        List<ShipUpgradeInfoData> listShipUpgradeInfoData = null;
        ShipUpgradeInfoData shipUpgradeInfoData = null;
        int currentLvl = 0;
        int kind = 1;

        if (immUpgradeComplete)
            WaitImmUpgradeComplete = false;

        for (int i = 0; i < _GridInfinity._dataManager._TotalDataCount; i++)
        {
            GridItem_ShipUpgradeInfo2 oGridItem_ShipUpgradeInfo2 = _GridInfinity._dataManager._TotalDataList[i] as GridItem_ShipUpgradeInfo2;

            if (oGridItem_ShipUpgradeInfo2 == null)
                continue;

            // 강화칸 4칸
            for (int j = 0; j < numSlot; j++)
            {
                // Slots without data, such as locked slots, are skipped and keep their current
                // display.
                if (oGridItem_ShipUpgradeInfo2.shipUpgradeData[j] == null)
                    continue;

                listShipUpgradeInfoData = ShipUpgradeInfoExtensions.GetGroup(oGridItem_ShipUpgradeInfo2.shipUpgradeData[j].Group);
                shipUpgradeInfo = shipInfo.GetShipUpgradeInfo_FromKindGroup(oGridItem_ShipUpgradeInfo2.shipUpgradeData[j].Group);

                if (shipUpgradeInfo == null)
                    currentLvl = 0;
                else
                    currentLvl = shipUpgradeInfo.UpgradeLevel;

                currentLvl = shipInfoData.UpgradeMaxLv < currentLvl ? shipInfoData.UpgradeMaxLv : currentLvl;

                kind = -1;

                int upgradelvl = 0;

                if (listShipUpgradeInfoData != null)
                {
                    for (int k = 0; k < listShipUpgradeInfoData.Count; ++k)
                    {
                        upgradelvl = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(0, 0, default(BuffCondition), null);
                        if (upgradelvl >= 0)
                            kind = k;
                    }
                }

                // When no entry of the group qualifies, the slot keeps its old data.
                if (kind < 0)
                    continue;

                shipUpgradeInfoData = ShipUpgradeInfoExtensions.Get(listShipUpgradeInfoData[kind].Kind, currentLvl + 1);
                oGridItem_ShipUpgradeInfo2.SetData(j, shipUpgradeInfoData);

                // Only rows that currently have a view bound (gridItem) are redrawn; rows scrolled
                // out of view keep just their updated data.
                if (null != oGridItem_ShipUpgradeInfo2.gridItem)
                {
                    GridItem_ShipUpgrade2 itemShipUpgrade2 = oGridItem_ShipUpgradeInfo2.gridItem as GridItem_ShipUpgrade2;

                    if (null != itemShipUpgrade2)
                    {
                        itemShipUpgrade2.Refresh_WithoutCreate();

                        if (immUpgradeComplete)
                            itemShipUpgrade2.OnCompleteEffect(j);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the click sound and closes the form; Close_End then restores the main UI.
    /// </summary>
    private void Click_Return()
    {
        PublicSoundMethod.PlayClickCommon();
        Close();
    }
    #endregion override method

    #region private method    Update_RemainTime
    /// <summary>
    /// Shows the time left until the work's COMPLETETIME; once that time has passed the label keeps
    /// its last text.
    /// </summary>
    private void Update_TimeProgress()
    {
        if (_workInfo == null)
            return;

        long TotalTime = _workInfo.COMPLETETIME - _workInfo.STARTTIME;
        double remainTime = PublicMethod.leftUTCDueDay(_workInfo.COMPLETETIME);

        if (remainTime <= 0)
            return;

        _lblRemainTime.text = PublicMethod.TimeToString((long)remainTime);
    }

    /// <summary>
    /// Opens a notice message box built from text keys with a single confirm button and no
    /// callbacks.
    /// </summary>
    private void Click_Left()
    {
        PublicSoundMethod.PlayClickCommon();
        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE")
            , NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_YET"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
            , null, null, null, MessageBoxDlg.DlgTypeFlag.None);
    }

    /// <summary>
    /// Shows the same notice box as Click_Left.
    /// </summary>
    private void Click_Right()
    {
        PublicSoundMethod.PlayClickCommon();
        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE")
            , NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_YET"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
            , null, null, null, MessageBoxDlg.DlgTypeFlag.None);
    }

    /// <summary>
    /// Checks run in order: no slot selected shows a hint alarm; a slot already at max level does
    /// nothing; a pending immediate upgrade does nothing; otherwise the upgrade popup opens for the
    /// selected ship, kind and group.
    /// </summary>
    private void OnClick_Upgrade()
    {
        PublicSoundMethod.PlayClickCommon();

        if (isSelect == false)
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            dlg.Set(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_DETAIL_DESC"), "Round_Alarm"
                , UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return;
        }

        if (IsMaxUpgradeLevel())
            return;

        // The wait flag is read from the form registered as "ShipUpgradeDlg", looked up through
        // UIFormManager.
        ShipUpgrade2Dlg upgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg", "UI Root");
        if (upgradeDlg.WaitImmUpgradeComplete)
            return;

        ShipUpgradePopupDlg shipUpgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgradePopupDlg>("SkillUpgrade_popup", "UI Root");

        if (shipUpgradeDlg != null)
        {
            shipUpgradeDlg.SetInfoData(GetSelectShipID(), skillKind, skillGroup);
            shipUpgradeDlg.Open();
        }
    }

    /// <summary>
    /// Resetting gives back the spent upgrade points for gold. When the current points equal the
    /// total, nothing has been spent and an alarm is shown instead of the reset.
    /// </summary>
    private void OnClick_Reset()
    {
        if (GetUpgradePoint() == GetTotalUpgradePoint())
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            dlg.Set(string.Format(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_ERROR_NOT_ENOUGH_GOLD"), Datas.ConstInfo.ShipUpgradeResetCost), "Round_Alarm"
            , UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
        }
        else
        {
            // The confirm callback builds and sends the reset request with the user ID, ship,
            // current gold and reset cost. The builder runs only when the request is sent, so it
            // reads the gold and selected ship as they stand at that time.
            MessageBoxDlg.VoidDelegate _okDelegate = delegate ()
            {
                Func<object> protoSendFunc = delegate
                {
                    return GS_Ship_Init_Upgrade_Point_REQ.CreateGS_Ship_Init_Upgrade_Point_REQ(NFlatBufferBuilder.FBB,
                        NrTSingleton<User>.Instance.UID,
                        GetSelectShipID(),
                        NrTSingleton<User>.Instance.Gold,
                        ConstInfo.ShipUpgradeResetCost,
                        0);
                };

                NFlatBufferBuilder.SendBytes<GS_Ship_Init_Upgrade_Point_REQ>(
                    PROTOCOL.GAME.ID.ePACKET_ID.GS_Ship_Init_Upgrade_Point_REQ,
                    PROTOCOL.GAME.ID.ePACKET_ID.GS_Ship_Init_Upgrade_Point_ACK,
                    protoSendFunc);
            };

            string title = NTextManager.Instance.GetText("UI_SHIP_UPGRADE_RESET_POPUP_TITLE");
            string desc = string.Format(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_RESET_DESC"), new object[] { });
            string ok = NTextManager.Instance.GetText("UI_SHIP_UPGRADE_RESET_CONFIRM");

            // When gold is below the reset cost the standard gold warning is shown; otherwise a
            // purchase dialog states the cost and runs the callback on confirm.
            if (NrTSingleton<User>.Instance.Gold < ConstInfo.ShipUpgradeResetCost)
            {
                PublicUIMethod.WarningEnoughGold();
            }
            else
            {
                MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
                dlg.SetPurchase(title, desc, ConstInfo.ShipUpgradeResetCost, GameDefine.eRESOURCE_TYPE.GOLD, ok, _okDelegate, null, null);
            }
        }
    }

    /// <summary>
    /// Asks the server for the gold shop list, tagged with the gold button as the entry route.
    /// </summary>
    private void OnClick_GoldBox()
    {
        // 골드버튼 품목 리스트 보이기.
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    #endregion private method

    /// <summary>
    /// Fills the name, tier and class label and icon, then loads the transition material named
    /// after the ship kind as two digits: kind 7 loads "...UITex_Trans_Ship_07.mat".
    /// </summary>
    public void SetShipName()
    {
        Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(GetSelectShipID());
        if (shipInfo == null)
            return;

        _lblShipName.text = shipInfo.GetShipName(false);

        labelShipTier.text = PublicUIMethod.GetTierString(shipInfo.ShipKind);
        labelShipType.text = PublicUIMethod.GetShipTypeString_Common((int)shipInfo.GetClass());
        spriteShipType.spriteName = PublicUIMethod.GetShipTypeIconName_Common(shipInfo.GetClass());

        MeshRenderer texture_Ship = GetGameObject(Components.Transition_Effect).GetComponent<MeshRenderer>();
        if (texture_Ship != null)
        {
            const string matPath = "Assets/Bundles/UI/Texture/Ship_Tex/Materials/UITex_Trans_Ship_{0}.mat";
            Material mat = Assets.Bundles.Load<Material>(string.Format(matPath, shipInfo.ShipKind.ToString("D2")));
            texture_Ship.material = mat;
        }
    }

    /// <summary>
    /// Points still available: the stat total for the ship class's upgrade point stat, starting
    /// from SpecEnchantPoint, minus the points already spent (m_upgradePoint). For example, a total
    /// of 1000 with 400 spent gives 600. With no ship it returns 0.
    /// </summary>
    public int GetUpgradePoint()
    {
        int upgradePoint = 0;
        Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(GetSelectShipID());
        if (shipInfo == null)
            return upgradePoint;

        ShipInfoData shipInfoData = ShipInfo.Find(shipInfo.ShipKind);
        upgradePoint = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)ShipInfoDataExtensions.GetUpgradePointStatKind(shipInfoData.UnitClass), shipInfoData.SpecEnchantPoint, default(BuffCondition), null);
        upgradePoint -= shipInfo.m_upgradePoint;

        return upgradePoint;
    }

    /// <summary>
    /// Total points, counting the spent ones too: the same stat total as GetUpgradePoint without
    /// the subtraction.
    /// </summary>
    public int GetTotalUpgradePoint()
    {
        int totalUpgradePoint = 0;
        Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(GetSelectShipID());
        if (shipInfo == null)
            return totalUpgradePoint;

        ShipInfoData shipInfoData = ShipInfo.Find(shipInfo.ShipKind);
        totalUpgradePoint = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)ShipInfoDataExtensions.GetUpgradePointStatKind(shipInfoData.UnitClass), shipInfoData.SpecEnchantPoint, default(BuffCondition), null);

        return totalUpgradePoint;
    }

    /// <summary>
    /// Returns false when the selected group has no upgrade record (level 0). It returns true when
    /// the ship or its data cannot be found, which keeps the Upgrade button disabled, and true when
    /// the level has reached UpgradeMaxLv.
    /// </summary>
    public bool IsMaxUpgradeLevel()
    {
        SHIP_UPGRADEINFO shipUpgradeInfo = null;
        shipUpgradeInfo = curShipInfo.GetShipUpgradeInfo_FromKindGroup(skillGroup);
        if (shipUpgradeInfo == null)
            return false;

        Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(GetSelectShipID());
        if (shipInfo == null)
            return true;

        ShipInfoData shipInfoData = ShipInfo.Find(shipInfo.ShipKind);
        if (shipInfoData == null)
            return true;

        if (shipUpgradeInfo.UpgradeLevel >= shipInfoData.UpgradeMaxLv)
            return true;
        else
            return false;
    }

    /// <summary>
    /// True only when every row reports that it is fully upgraded for the selected ship; with no
    /// rows in the grid it stays true.
    /// </summary>
    public bool CheckIsMasterUpgrade()
    {
        _bUpgradeMaster = true;

        for (int i = 0; i < _GridInfinity._dataManager._TotalDataCount; i++)
        {
            GridItem_ShipUpgradeInfo2 item = _GridInfinity._dataManager._TotalDataList[i] as GridItem_ShipUpgradeInfo2;

            if (item == null)
                continue;

            if (item.IsUpgradeMaster(GetSelectShipID()) == false)
            {
                _bUpgradeMaster = false;
            }
        }

        return _bUpgradeMaster;
    }

    /// <summary>
    /// Finds the cheapest upgrade over all rows and marks points as low when the available points
    /// are below it. With no rows the minimum stays int.MaxValue, so any point count counts as low.
    /// </summary>
    public bool CheckIsLowPoint()
    {
        int upgradePoint = GetUpgradePoint();
        _bLowUpgradePoint = false;
        int lowestPoint = int.MaxValue;

        for (int i = 0; i < _GridInfinity._dataManager._TotalDataCount; i++)
        {
            GridItem_ShipUpgradeInfo2 item = _GridInfinity._dataManager._TotalDataList[i] as GridItem_ShipUpgradeInfo2;

            if (item == null)
                continue;

            if (item.GetLowestPoint() < lowestPoint)
                lowestPoint = item.GetLowestPoint();
        }

        if (upgradePoint < lowestPoint)
            _bLowUpgradePoint = true;

        return _bLowUpgradePoint;
    }

    /// <summary>
    /// Ship and kind are always stored. A group of 0 returns before the selection flag, group, ship
    /// cache or labels change, so the previous selection remains on screen.
    /// </summary>
    public void SetInfoData(long shipId, int kind, int group, bool toggleValue)
    {
        _SelectShipID = shipId;

        skillKind = kind;

        if (group == 0)
        {
            return;
        }

        isSelect = toggleValue;
        skillGroup = group;

        ChangeShipTexture(1, isSelect);

        curShipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(shipId);
        int currentLvl = 0;
        SHIP_UPGRADEINFO shipUpgradeInfo = null;
        shipUpgradeInfo = curShipInfo.GetShipUpgradeInfo_FromKindGroup(group);
        if (shipUpgradeInfo != null)
            currentLvl = shipUpgradeInfo.UpgradeLevel;

        ShipUpgradeInfoData shipUpgradeInfoData = null;
        // Looks up the next level (current + 1) of the chosen kind, whose name and description the
        // labels show when the slot is selected.
        shipUpgradeInfoData = ShipUpgradeInfoExtensions.Get(skillKind, currentLvl + 1);

        if (isSelect)
        {
            GetControl<UILabel>(Components.Label_Skill_Name).text = NTextManager.Instance.GetText(shipUpgradeInfoData.Name);
            GetControl<UILabel>(Components.Label_Skill_Info).text = NTextManager.Instance.GetText(shipUpgradeInfoData.Desc);

            // The button is enabled only for a selected slot that is below the max level; an
            // unselected slot shows the hint text and a disabled button.
            SetUpgradeButton(IsMaxUpgradeLevel() ? false : true);
        }
        else
        {
            GetControl<UILabel>(Components.Label_Skill_Name).text = string.Empty;
            GetControl<UILabel>(Components.Label_Skill_Info).text = NTextManager.Instance.GetText("UI_SHIP_UPGRADE_DETAIL_DESC");

            SetUpgradeButton(false);
        }
    }

    /// <summary>
    /// Changes the label colour, the sprite's gray state and the button's enabled flag together, so
    /// the look always matches whether the button responds.
    /// </summary>
    private void SetUpgradeButton(bool enable)
    {
        GetControl<UILabel>(Components.Label_Upgrade).color = enable ? Color.white : Color.gray;
        GetControl<UISprite>(Components.Button_Upgrade).gray = !enable;
        GetControl<UIButton>(Components.Button_Upgrade).enabled = enable;
    }


    #region -- Quest Guide --

    /// <summary>
    /// Lets the quest guide reach this form's grid.
    /// </summary>
    public override ScrollGrid.InfinityGrid GetInfinityGrid()
    {
        return _GridInfinity;
    }

    /// <summary>
    /// Searches the rows in order and each row's slots in order, and returns (row, slot) of the
    /// first slot whose data Kind matches; (-1, -1) means no match or no grid.
    /// </summary>
    public override KeyValuePair<int, int> GetInfinityGridItemIndexByKind(ScrollGrid.InfinityGrid infinityGrid, int itemKind)
    {
        if (infinityGrid == null)
        {
            return new KeyValuePair<int, int>(-1, -1);
        }

        for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; i++)
        {
            GridItem_ShipUpgradeInfo2 sourceGridItem = infinityGrid._dataManager._TotalDataList[i] as GridItem_ShipUpgradeInfo2;

            if (sourceGridItem == null)
            {
                continue;
            }

            for (int j = 0; j < sourceGridItem.shipUpgradeData.Length; j++)
            {
                if (sourceGridItem.shipUpgradeData[j] == null)
                {
                    continue;
                }

                if (sourceGridItem.shipUpgradeData[j].Kind == itemKind)
                {
                    return new KeyValuePair<int, int>(i, j);
                }
            }
        }

        return new KeyValuePair<int, int>(-1, -1);
    }

    /// <summary>
    /// Updates the scroll panel and resets the scroll view to its start position.
    /// </summary>
    public override void OnGridJumpTargetFromQuestGuide(int index)
    {
        UIPanel panel = GetControl<UIPanel>(Components.ScrollView_ShipUpgarde);
        panel.Update();

        UIScrollViewEx scrollView = GetControl<UIScrollViewEx>(Components.ScrollView_ShipUpgarde);
        scrollView.ResetPosition();
    }

    #endregion
}
