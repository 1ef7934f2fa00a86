using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Banner over a castle: a territory building, a lord or NPC of the territory, an object of the
/// field map, or a server of the world map. It shows a name plate (with the guild's flag and
/// nick name on the field and the world map), the countdown of the object's repair or battle
/// (TimeInfo), and the head-up icons of the player's own isle and carrier on the field: plunder
/// of an equipment, ship cave, finished carrier upgrade, rally assembling, carrier and isle
/// repair. Every banner alive is listed, so UpdateAllData redraws them all.
/// </summary>
public class CastleInfoDlg : UIForm
{
    public enum Components
    {
        Tween_Name,
        Label_Name,
        Sprite_GuildFlag,
        Sprite_Guild_Symbol,
        Sprite_Upgrade,

        Slider_Time,
        Label_Time,

        Tooltip,

        Icon_PlunderEquip,
        Icon_ShipCave,
        Icon_CarrierUpgraded,
        Icon_Assemble,
        Icon_CarrierRepair,
        Icon_IsleRepair,
    }

    private static List<CastleInfoDlg> s_listDlg = new List<CastleInfoDlg>();

    private TerritoryBuildingController _territory = null;
    private TerritoryUnit _territoryUnit = null;
    private string _nameKey = null;
    private GameLogic.Field.FieldObjBuilder _field;
    private bool _hasField = false;
    private GAMESERVER_INFO _worldMap = null;
    private TimeInfo _timeInfo = null;

    private UISlider _sliderTime = null;
    private UILabel _labelTime = null;
    private GameObject _nameObject = null;

    public Transform TooltipTransform
    {
        get
        {
            GameObject tooltipObject = GetGameObject(Components.Tooltip);
            return tooltipObject != null ? tooltipObject.transform : null;
        }
    }

    public override void Awake()
    {
        base.Awake();
        s_listDlg.Add(this);
    }

    private void OnDestroy()
    {
        s_listDlg.Remove(this);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _sliderTime = GetControl<UISlider>(Components.Slider_Time);
        _labelTime = GetControl<UILabel>(Components.Label_Time);
        _nameObject = GetGameObject(Components.Tween_Name);
    }

    /// <summary>
    /// A banner stays over its object, so it is static; all icons and the countdown start hidden.
    /// </summary>
    public override void Init()
    {
        base.Init();
        IsStatic = true;

        SetActive(Components.Slider_Time, false);
        SetActive(Components.Sprite_Upgrade, false);
        ShowAndHidePlunderEquipItemIcon(false);
        SetActive(Components.Icon_ShipCave, false);
        HideCarrierUpgradedIcon();
        HideAssembleIcon();
        HideCarrierRepairIcon();
        HideIsleRepairIcon();
    }

    /// <summary>
    /// Binds a banner on a pooled object the first time the recycler hands it out.
    /// </summary>
    public static void SetDlg(GameObject pooledObject)
    {
        if (pooledObject == null || pooledObject.GetComponent<CastleInfoDlg>() != null)
            return;

        CastleInfoDlg dlg = pooledObject.AddComponent<CastleInfoDlg>();
        dlg.Owner = UIFormManager.Instance;
        dlg.BindUIControls();
        dlg.BindUIEvents();
        dlg.Init();
        dlg.SetControl();
    }

    /// <summary>
    /// Redraws every banner from what it was last given.
    /// </summary>
    public static void UpdateAllData()
    {
        foreach (CastleInfoDlg dlg in new List<CastleInfoDlg>(s_listDlg))
        {
            if (dlg != null)
                dlg.UpdateData();
        }
    }

    private void UpdateData()
    {
        if (_territory != null)
            SetTerritory(_territory);
        else if (_hasField)
            SetField(_field);
        else if (_worldMap != null)
            SetWorldMap(_worldMap);
        else if (_nameKey != null)
            SetName(_nameKey);
    }

    public override void OnLanguageChange()
    {
        base.OnLanguageChange();
        UpdateData();
    }

    /// <summary>
    /// A territory building: its table name and level, and the upgrade mark while the next level
    /// exists and its resources and required buildings are there.
    /// </summary>
    public void SetTerritory(TerritoryBuildingController territory)
    {
        _territory = territory;
        if (territory == null || territory.BuildingData == null)
            return;

        TerritoryBuilding building = territory.BuildingData;
        Datas.BuildingInfoData curData = Datas.BuildingInfo.Find(building.kind, building.Level);
        Datas.BuildingInfoData nextData = Datas.BuildingInfo.Find(building.kind, building.Level + 1);

        string name = curData != null ? ValtaNix.NTextManager.Instance.GetText(curData.Name) : string.Empty;
        SetText(Components.Label_Name, building.Level > 0 ? string.Format("{0} {1}", PublicUIMethod.GetLevelString(building.Level), name) : name);
        SetActive(Components.Sprite_GuildFlag, false);

        bool upgradable = curData != null && nextData != null && TerritoryController.Instance != null
            && TerritoryController.Instance.IsEnableResource(curData)
            && TerritoryController.Instance.IsEnableUpgrade_ExistBuilding(curData);
        SetActive(Components.Sprite_Upgrade, upgradable);
    }

    public void SetTerritoryUnit(TerritoryUnit unit)
    {
        _territoryUnit = unit;
    }

    /// <summary>
    /// The plate shows the text of the key.
    /// </summary>
    public void SetName(string nameKey)
    {
        _nameKey = nameKey;
        SetText(Components.Label_Name, string.IsNullOrEmpty(nameKey) ? string.Empty : ValtaNix.NTextManager.Instance.GetText(nameKey));
        SetActive(Components.Sprite_GuildFlag, false);
    }

    /// <summary>
    /// A field object: "Lv N [guild]name" (an NPC's composed name read through the name table),
    /// and the guild's flag while it has a guild.
    /// </summary>
    public void SetField(GameLogic.Field.FieldObjBuilder field)
    {
        _field = field;
        _hasField = true;

        string title = Datas.AiNameInfo.Parse(field.title);

        string name = string.IsNullOrEmpty(field.guidNickName) ? title : string.Format("[{0}]{1}", field.guidNickName, title);
        SetText(Components.Label_Name, field.level > 0 ? string.Format("{0} {1}", PublicUIMethod.GetLevelString(field.level), name) : name);

        SetGuildFlag(!string.IsNullOrEmpty(field.guidNickName), field.flagID, field.symbolID);
    }

    /// <summary>
    /// A server of the world map: the ruling guild and its lord, or nothing while no guild rules.
    /// </summary>
    public void SetWorldMap(GAMESERVER_INFO info)
    {
        _worldMap = info;
        if (info == null)
            return;

        SetText(Components.Label_Name, string.IsNullOrEmpty(info.m_strGuildName) ? string.Empty : PublicUIMethod.MergeGuildAndLordName(info.m_strGuildNickName, info.m_strGuildLordName));
        SetActive(Components.Sprite_GuildFlag, false);
    }

    private void SetGuildFlag(bool show, int flagID, int symbolID)
    {
        SetActive(Components.Sprite_GuildFlag, show);
        if (!show)
            return;

        Datas.GuildFlagData flag = Datas.GuildFlag.Find(flagID);
        if (flag != null)
            SetSprite(Components.Sprite_GuildFlag, flag.SprName);

        Datas.GuildFlagSymbolData symbol = Datas.GuildFlagSymbol.Find(symbolID);
        if (symbol != null)
            SetSprite(Components.Sprite_Guild_Symbol, symbol.SprName);
    }

    /// <summary>
    /// The countdown runs while the time has not come; null hides it.
    /// </summary>
    public void SetTimeInfo(TimeInfo timeInfo)
    {
        _timeInfo = timeInfo;
        UpdateTime();
    }

    private void UpdateTime()
    {
        long remain = _timeInfo != null ? PublicMethod.leftUTCDueDay(_timeInfo.progressCompleateTime) : 0;
        bool show = remain > 0;
        if (_sliderTime != null && _sliderTime.gameObject.activeSelf != show)
            _sliderTime.gameObject.SetActive(show);
        if (!show)
            return;

        if (_sliderTime != null)
            _sliderTime.value = _timeInfo.progressTotalSecond > 0 ? 1f - Mathf.Clamp01((float)remain / _timeInfo.progressTotalSecond) : 0f;
        if (_labelTime != null)
            _labelTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", remain / 3600, (remain / 60) % 60, remain % 60);
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        if (_timeInfo != null)
            UpdateTime();
    }

    private void Update()
    {
        UIUpdate();
    }

    /// <summary>
    /// The name plate tweens in or out.
    /// </summary>
    public void ShowNameTween(bool show)
    {
        if (_nameObject == null)
            return;

        UITweener[] tweens = _nameObject.GetComponents<UITweener>();
        if (tweens.Length == 0)
        {
            _nameObject.SetActive(show);
            return;
        }

        _nameObject.SetActive(true);
        foreach (UITweener tween in tweens)
            tween.Play(show);
    }

    /// <summary>
    /// The name plate shows or hides at once.
    /// </summary>
    public void ShowNameImmed(bool show)
    {
        if (_nameObject == null)
            return;

        foreach (UITweener tween in _nameObject.GetComponents<UITweener>())
        {
            tween.enabled = false;
            tween.tweenFactor = show ? 1f : 0f;
        }
        _nameObject.SetActive(show);
    }

    /// <summary>
    /// Shown while the field object holds a plundered equipment (IsPlunderEquipItem).
    /// </summary>
    public void ShowAndHidePlunderEquipItemIcon(bool show = true)
    {
        SetActive(Components.Icon_PlunderEquip, show && _hasField && _field.IsPlunderEquipItem != 0);
    }

    /// <summary>
    /// A ship cave was found at the object.
    /// </summary>
    public void ShowShipCaveIcon()
    {
        SetActive(Components.Icon_ShipCave, true);
    }

    /// <summary>
    /// The carrier deployed at (x, y) has finished its upgrade, which waits for its reward.
    /// </summary>
    public bool ShowCarrierUpgradedIcon(short posX, short posY)
    {
        bool show = IsMyCarrierAt(posX, posY) && NrTSingleton<Territory>.Instance.IsCarrierUpgradeCompleted();
        SetActive(Components.Icon_CarrierUpgraded, show);
        return show;
    }

    public void HideCarrierUpgradedIcon()
    {
        SetActive(Components.Icon_CarrierUpgraded, false);
    }

    /// <summary>
    /// A rally led by the object's owner is assembling at (x, y).
    /// </summary>
    public bool ShowAssembleIcon(long uid, short posX, short posY)
    {
        bool show = false;
        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
        if (guild != null)
        {
            GuildBattleReport report = guild.GetRallyReportFromMyPos(posX, posY, true);
            show = report != null && report.LeaderUserID == uid;
        }

        SetActive(Components.Icon_Assemble, show);
        return show;
    }

    public void HideAssembleIcon()
    {
        SetActive(Components.Icon_Assemble, false);
    }

    /// <summary>
    /// The carrier deployed at (x, y) has its army under repair.
    /// </summary>
    public void ShowCarrierRepairIcon(short posX, short posY)
    {
        Territory territory = NrTSingleton<Territory>.Instance;
        SetActive(Components.Icon_CarrierRepair, IsMyCarrierAt(posX, posY) && (territory.IsCarrierArmyRepairing() || territory.GetCarrierRepairWorkCount() > 0));
    }

    public void HideCarrierRepairIcon()
    {
        SetActive(Components.Icon_CarrierRepair, false);
    }

    /// <summary>
    /// The player's isle at (x, y) has repairs running.
    /// </summary>
    public void UpdataIsleRepairIcon(short posX, short posY)
    {
        User user = NrTSingleton<User>.Instance;
        bool myIsle = user.GetHomeBaseFieldPosX == posX && user.GetHomeBaseFieldPosY == posY;
        SetActive(Components.Icon_IsleRepair, myIsle && NrTSingleton<Territory>.Instance.GetTerritoryRepairWorkCount() > 0);
    }

    public void HideIsleRepairIcon()
    {
        SetActive(Components.Icon_IsleRepair, false);
    }

    private static bool IsMyCarrierAt(short posX, short posY)
    {
        Territory territory = NrTSingleton<Territory>.Instance;
        return territory.GetForwardDeployFieldPosX() == posX && territory.GetForwardDeployFieldPosY() == posY;
    }
}
