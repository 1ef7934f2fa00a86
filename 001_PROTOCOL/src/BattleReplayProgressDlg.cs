/*
 * Shows the result screen for one phase of a battle replay: air, sea, landing or monster fleet.
 * SetUser must be called before Open, because Open and SetTopInfo read the stored step and both
 * users without null checks. Open picks one of two layouts. The normal layout lists each side's
 * squadrons, ships, units and missiles as gauge rows. The rally layout lists one row per lord from
 * the replay's ally and enemy lists, with that lord's rows attached. The MakeBattleInfo overloads
 * turn report objects into BattleInfo rows and return null when a check or lookup fails, and
 * MakeBattleInfoList drops those nulls. Closing empties the grids, clears each user's dead report
 * ships and sets Time.timeScale back to 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ScrollGrid;
using DEFINE;
using Datas;
using ValtaNix;

public class BattleReplayProgressDlg : UIForm
{
    /// <summary>
    /// BindControl&lt;Components&gt;() binds this enum in BindUIControls, and every later
    /// GetControl, SetActive, SetText and SetSprite call in the class addresses its widget through
    /// one of these members.
    /// </summary>
    public enum Components
    {
        Button_Confirm,
        Label_Title,
        Label_Attacker,
        Label_Enemy,

        Grid_Attacker_Gage,
        Grid_Defender_Gage,
        Scroll_Position_01,
        Scroll_Position_02,
      
        /// <summary>
        /// The lord grids and the two assemble scroll views below are shown only when
        /// ReplayBattle.isRallyCombat is true; the gauge grids and position scroll views above
        /// serve every other replay.
        /// </summary>
        Grid_Assemble_01,
        Grid_Assemble_02,
        Scroll_AssembleAttacker,
        Scroll_AssembleEnemy,

        Sprite_AttackerTop_GuildMark,
        Sprite_AttackerTop_Guild_Symbol,
        Label_AttackerTop_Level,
        Label_AttackerTop_Name,
        Sprite_AttackerTop_Img,
        Sprite_DefenderTop_GuildMark,
        Sprite_DefenderTop_Guild_Symbol,
        Label_DefenderTop_Level,
        Label_DefenderTop_Name,
        Sprite_DefenderTop_Img,
    }

    /// <summary>
    /// The Lord grids are bound to Grid_Assemble_01/02 and hold per-lord rows, while the plain
    /// grids are bound to the gage grids and hold per-unit rows.
    /// </summary>
    InfinityGrid _gridBattleInfo_Lord_Attacker;
    InfinityGrid _gridBattleInfo_Attacker;

    InfinityGrid _gridBattleInfo_Lord_Defender;
    InfinityGrid _gridBattleInfo_Defender;
    /// <summary>
    /// The step, both users and the carrier flag are stored by SetUser and read later by Open, the
    /// two Add methods, SetTopInfo and Close_End.
    /// </summary>
    GameDefine.ReplayStep _replayStep;

    BattleUser _attacker;
    BattleUser _defender;
    /// <summary>
    /// Chooses the carrier title only in the normal layout; the rally layout decides it from
    /// _defender.GetCarrierID() instead.
    /// </summary>
    bool _isCarrierBattle;

    /// <summary>
    /// Static, so one list is shared by every instance of this dialog; Open clears it each time the
    /// dialog opens.
    /// </summary>
    public static List<string> listName = new List<string>();

    /// <summary>
    /// Each side's list is handed to both of that side's grids in InitGrid, the gauge grid and the
    /// lord grid. Whichever Add method Open picks refills it, with GridItem_BattleInfo items in the
    /// normal layout or GridItem_BattleLordInfo items in the rally layout.
    /// </summary>
    List<object> listGridItemAttacker = new List<object>();
    List<object> listGridItemDefender = new List<object>();

    struct unitBackup
    {
        public string name;
        public int curCnt;
        public int maxCnt;
    }

    /// <summary>
    /// InitGrid dereferences the four grid fields resolved here, so this binding has to happen
    /// before Init runs.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        _gridBattleInfo_Attacker = GetControl<InfinityGrid>(Components.Grid_Attacker_Gage);
        _gridBattleInfo_Defender = GetControl<InfinityGrid>(Components.Grid_Defender_Gage);

        _gridBattleInfo_Lord_Attacker = GetControl<InfinityGrid>(Components.Grid_Assemble_01);
        _gridBattleInfo_Lord_Defender = GetControl<InfinityGrid>(Components.Grid_Assemble_02);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Confirm, Click_Exit);
    }

    public override void Init()
    {
        base.Init();
  
        InitGrid();
    }

    /// <summary>
    /// Prepares each grid's template item: it renames it, adds the row component, hides the
    /// template itself and then initializes the grid with that side's list. The gauge grids get
    /// GridItem_BattleProgress and the lord grids get GridItem_BattleLordProgress. All four scroll
    /// views start hidden until Open shows one pair.
    /// </summary>
    void InitGrid()
    {
        _gridBattleInfo_Attacker._serializeInfo.item.name = "GridItem_Gage";
        _gridBattleInfo_Attacker._serializeInfo.item.AddComponent<GridItem_BattleProgress>();
        _gridBattleInfo_Attacker._serializeInfo.item.SetActive(false);
        _gridBattleInfo_Attacker.Init(listGridItemAttacker, _gridBattleInfo_Attacker._serializeInfo.item);

        _gridBattleInfo_Lord_Attacker._serializeInfo.item.name = "GridItem_Lord_Gage";
        _gridBattleInfo_Lord_Attacker._serializeInfo.item.AddComponent<GridItem_BattleLordProgress>();
        _gridBattleInfo_Lord_Attacker._serializeInfo.item.SetActive(false);
        _gridBattleInfo_Lord_Attacker.Init(listGridItemAttacker, _gridBattleInfo_Lord_Attacker._serializeInfo.item);

        _gridBattleInfo_Defender._serializeInfo.item.name = "GridItem_Gage";
        _gridBattleInfo_Defender._serializeInfo.item.AddComponent<GridItem_BattleProgress>();
        _gridBattleInfo_Defender._serializeInfo.item.SetActive(false);
        _gridBattleInfo_Defender.Init(listGridItemDefender, _gridBattleInfo_Defender._serializeInfo.item);

        _gridBattleInfo_Lord_Defender._serializeInfo.item.name = "GridItem_Lord_Gage";
        _gridBattleInfo_Lord_Defender._serializeInfo.item.AddComponent<GridItem_BattleLordProgress>();
        _gridBattleInfo_Lord_Defender._serializeInfo.item.SetActive(false);
        _gridBattleInfo_Lord_Defender.Init(listGridItemDefender, _gridBattleInfo_Lord_Defender._serializeInfo.item);

        // 정상 - Scroll_Position_01이 공격자, Scroll_Position_02가 방어자
        SetActive(Components.Scroll_Position_01, false);
        SetActive(Components.Scroll_Position_02, false);

        SetActive(Components.Scroll_AssembleAttacker, false);
        SetActive(Components.Scroll_AssembleEnemy, false);
    }

    public override void SetControl()
    {
        base.SetControl();
    }

    // on open dialog:
    public override void Open()
    {
        base.Open();
        // Cleared on every open, so names gathered during an earlier showing do not carry over.
        listName.Clear();

        // Rally combat fills the per-lord grids and any other replay fills the per-unit gauge
        // grids; SetTopInfo runs in both cases and needs both users from SetUser.
        if (!ReplayBattle.isRallyCombat)
        {
            AddItemsNormal();
        }
        else
        {
            AddItemsAssemble();
        }

        SetTopInfo();
    }

    // on close dialog:
    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Runs once the close has finished. It empties all four grids, clears dead report ships on
    /// each stored user that is set, and resets Time.timeScale to 1, the same value SetUser sets.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();
        ClearGridItem();

        if (_attacker != null)
        {
            _attacker.ClearDeadReportShip();
        }

        if (_defender != null)
        {
            _defender.ClearDeadReportShip();
        }

        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Target of the Invoke string in SetUser; Unity finds the method by name, so renaming it stops
    /// the automatic close for the monster fleet step.
    /// </summary>
    void CloseDlg()
    {
        Close();
    }

    // 클릭.
    void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Open turns the needed pair back on, so all four views are hidden here just as InitGrid
        // hides them.
        SetActive(Components.Scroll_Position_01, false);
        SetActive(Components.Scroll_Position_02, false);

        SetActive(Components.Scroll_AssembleAttacker, false);
        SetActive(Components.Scroll_AssembleEnemy, false);

        Close();
    }

    /// <summary>
    /// Fills the two header blocks. The lambdas share wrapName, wrapImageID and wrapType through
    /// the closure. SetTopInfoItem writes them, and the label and image lambdas called right after
    /// it read them, so each side must call SetTopInfoItem first. wrapType is 0 for a player, -1
    /// for an AI name, -2 for a monster and -3 for the reinforcement entry.
    /// </summary>
    public void SetTopInfo()
    {
        string wrapName = string.Empty;
        int wrapImageID = 0;
        int wrapType = 0;

        Action<long, string, string, int> SetTopInfoItem = (uid, name, guildName, imageID) =>
        {
            wrapName = PublicUIMethod.MergeGuildAndLordName(guildName, name);
            wrapImageID = imageID;

            // AI와 몬스터는 특이 케이스다.
            if (name.IndexOf('@') == 0)
            {
                wrapName = PublicUIMethod.MergeGuildAndLordName(guildName, AiNameInfo.Parse(name));
                wrapType = -1;

            }
            else if (uid == 0 && name.IndexOf("MONSTER_KIND_") >= 0)
            {
                wrapType = -2;
                
                string keyword = "MONSTER_KIND_";

                // The shown name is the localized text for the whole key, not the parsed kind
                // number.
                wrapName = NTextManager.Instance.GetText(name);

                int monsterStartIndex = name.IndexOf(keyword) + keyword.Length;
                int monsterEndIndex = name.IndexOf("_NAME", monsterStartIndex);
                string monsterKind = name.Substring(monsterStartIndex, monsterEndIndex - monsterStartIndex);
                MonsterInfoData monsterInfoData = MonsterInfo.Find(Convert.ToInt32(monsterKind));

                // If no monster data is found, wrapImageID keeps the lord image id that was passed
                // in.
                if (monsterInfoData != null)
                {
                    wrapImageID = monsterInfoData.RecyclerKind;
                }

            }
            else if (uid == 0 && name == string.Empty)
            {
                // 이름이 비어있고 uid 도 0 인 경우는 지원군이다.
                wrapName = NTextManager.Instance.GetText("EMPIRE_GUARD");               
                wrapType = -3;
            }

            else
            {
                wrapType = 0;
            }
        };

        Action<Components, String> SetTopInfoLabel = (comp, name) =>
        {
            // 유저 이름
            SetActive(comp, true);
            SetText(comp, name);
        };

        Action<Components, int> SetTopInfoLevel = (comp, level) =>
        {
            //Lv(%d) 유저 레벨
            SetActive(comp, true);
            // The level text is GetLevelString() followed directly by the number, with no
            // separator added here.
            SetText(comp, string.Format("{0}{1}", PublicUIMethod.GetLevelString(), level));
        };


        Action<Components, int, int> SetTopInfoLordImage = (comp, type, id) =>
        {
            // AI 이름인 경우.
            if (type == -1)
            {
                SetActive(comp, true);
                SetSprite(comp, "Monster_00");
            }
            // 몬스터인 경우.
            else if (type == -2)
            {
                SetActive(comp, true);
                // The id is formatted with at least two digits, so kind 5 gives Monster_05 and
                // kind 12 gives Monster_12; the bust shot below follows the same rule.
                SetSprite(comp, string.Format("Monster_{0:d2}", id));
            }
            else if (type == -3)
            {
                // 지원군.
                SetActive(comp, true);
                SetSprite(comp, "Flag_EastIndiaCompany");
            }
            // 그 외에는 유저인 경우다.
            else
            {
                SetActive(comp, true);
                SetSprite(comp, string.Format("Lord_BustShot_{0:d2}", id));
            }
        };

        // guild mark
        Action<Components, Components, int> SetTopInfoGuildMark = (comp1, comp2, id) =>
        {
            // Only a positive flag id shows the mark. For zero or less the mark object is hidden
            // and the symbol sprite keeps whatever it showed before.
            if (id > 0)
            {
                // show guild mark
                SetActive(comp1, true);
                // set guild flag symbol
                SetSprite(comp2, string.Format("Guild_Flag_{0:d2}", id));
            }
            // 없으면 안보여준다.
            else
            {
                SetActive(comp1, false);
            }
        };

        {
            // SetTopInfoItem must run before the three calls that read the shared wrap values; the
            // second block then overwrites those values for the enemy side.
            SetTopInfoItem(_attacker.m_uid, _attacker.m_lordname, _attacker.m_guildname, _attacker.m_lordImageID);
            SetTopInfoLabel(Components.Label_AttackerTop_Name, wrapName);
            SetTopInfoLevel(Components.Label_AttackerTop_Level, (int)this._attacker.m_lordlevel);
            SetTopInfoLordImage(Components.Sprite_AttackerTop_Img, wrapType, wrapImageID);
            SetTopInfoGuildMark(Components.Sprite_AttackerTop_GuildMark, Components.Sprite_AttackerTop_Guild_Symbol, _attacker.m_guildFlagID);
        }

        {
            SetTopInfoItem(_defender.m_uid, _defender.m_lordname, _defender.m_guildname, _defender.m_lordImageID);
            SetTopInfoLabel(Components.Label_DefenderTop_Name, wrapName);
            SetTopInfoLevel(Components.Label_DefenderTop_Level, (int)this._defender.m_lordlevel);
            SetTopInfoLordImage(Components.Sprite_DefenderTop_Img, wrapType, wrapImageID);
            SetTopInfoGuildMark(Components.Sprite_DefenderTop_GuildMark, Components.Sprite_DefenderTop_Guild_Symbol, _defender.m_guildFlagID);
        }
    }

    /// <summary>
    /// Removes every item from each grid using that grid's current data count, so grids the other
    /// layout never filled are included as well.
    /// </summary>
    void ClearGridItem()
    {
        _gridBattleInfo_Attacker.RemoveRange(0, _gridBattleInfo_Attacker._dataManager._TotalDataCount);
        _gridBattleInfo_Defender.RemoveRange(0, _gridBattleInfo_Defender._dataManager._TotalDataCount);

        _gridBattleInfo_Lord_Attacker.RemoveRange(0, _gridBattleInfo_Lord_Attacker._dataManager._TotalDataCount);
        _gridBattleInfo_Lord_Defender.RemoveRange(0, _gridBattleInfo_Lord_Defender._dataManager._TotalDataCount);
    }

    /// <summary>
    /// Stores everything Open, SetTopInfo and Close_End read, so it has to be called before the
    /// dialog opens.
    /// </summary>
    public void SetUser(GameDefine.ReplayStep replayStep, BattleUser attacker, BattleUser defender, bool isCarrierBattle)
    {
        _replayStep = replayStep;
        _attacker = attacker;
        _defender = defender;
        _isCarrierBattle = isCarrierBattle;

        Time.timeScale = 1.0f;

        // Only the monster fleet step closes itself. The delay in seconds is the manual battle's
        // remaining play time minus ConstInfo.ManualBattleAutoEndtime, raised to at least 3: 20
        // left with 5 reserved gives 15, and 6 with 5 gives 1, which becomes 3. Invoke counts
        // scaled time, which was just set to 1.
        if (_replayStep == GameDefine.ReplayStep.REPLAY_FLEET_MONSTER)
        {

            long autoTime = ManualBattleManager.Instance.manualBattle.m_lLeftPlayTime - Datas.ConstInfo.ManualBattleAutoEndtime;
            if (autoTime < 3)
            { autoTime = 3; }

            Invoke("CloseDlg", autoTime);

        }
    }
    /// <summary>
    /// Shows the gauge scroll views, empties both lists and both gauge grids, sets the side labels
    /// and the title, then builds each side's rows and inserts them at index 0 in list order.
    /// </summary>
    public void AddItemsNormal()
    {
        SetActive(Components.Scroll_Position_01, true);
        SetActive(Components.Scroll_Position_02, true);
        SetActive(Components.Scroll_AssembleAttacker, false);
        SetActive(Components.Scroll_AssembleEnemy, false);

        listGridItemAttacker.Clear();
        _gridBattleInfo_Attacker.RemoveRange(0, _gridBattleInfo_Attacker._dataManager._TotalDataCount);

        listGridItemDefender.Clear();
        _gridBattleInfo_Defender.RemoveRange(0, _gridBattleInfo_Defender._dataManager._TotalDataCount);

        GetControl<UILabel>(Components.Label_Attacker).text = NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_ALLY_FORCE"); // 아군
        GetControl<UILabel>(Components.Label_Enemy).text = NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_ENEMY_FORCE"); // 적군

        // 제목 변경

        switch (_replayStep)
        {
            case GameDefine.ReplayStep.REPLAY_FLIGHT_OWNSHIP:
                GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_BATTLE_AIR_FIREFIGHT_RESULT");
                break;
            case GameDefine.ReplayStep.REPLAY_FLEET_OWNSHIP:
                // The carrier choice here follows the flag passed to SetUser, unlike the rally
                // layout.
                if (_isCarrierBattle)   // 항모 교전.
                {
                    GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_BATTLE_SEA_CARRIER_FIREFIGHT_RESULT");
                }
                else
                {
                    GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_BATTLE_SEA_FIREFIGHT_RESULT");
                }
                break;
            case GameDefine.ReplayStep.REPLAY_LAND_COMBAT:
                GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_BATTLE_LANDING_COMBAT_RESULT");
                break;
            case GameDefine.ReplayStep.REPLAY_FLEET_MONSTER:
                GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_BATTLE_SEA_FIREFIGHT_RESULT");
                break;
        }
            
        List<BattleInfo> listAttacker = MakeBattleInfoList(_attacker, _replayStep, true, _isCarrierBattle);
        foreach (var info in listAttacker)
        {
            var item = MakeGridItem(info);
            // MakeGridItem returns null only for a null info, and MakeBattleInfoList has already
            // removed those.
            if (item != null)
                listGridItemAttacker.Add(item);
        }
        _gridBattleInfo_Attacker.InsertRange(0, listGridItemAttacker);

        List<BattleInfo> listDefender = MakeBattleInfoList(_defender, _replayStep, false, _isCarrierBattle);
        foreach (var info in listDefender)
        {
            var item = MakeGridItem(info);
            if (item != null)
                listGridItemDefender.Add(item);
        }
        _gridBattleInfo_Defender.InsertRange(0, listGridItemDefender);
    }

    /// <summary>
    /// Builds the rally layout: one lord row per BattleUser, each carrying that user's own
    /// BattleInfo list from the same MakeBattleInfoList the normal layout uses. A side's grid gets
    /// an insert only when that side has at least one row.
    /// </summary>
    public void AddItemsAssemble()
    {
        SetActive(Components.Scroll_Position_01, false);
        SetActive(Components.Scroll_Position_02, false);
        SetActive(Components.Scroll_AssembleAttacker, true);
        SetActive(Components.Scroll_AssembleEnemy, true);

        listGridItemAttacker.Clear();
        _gridBattleInfo_Lord_Attacker.RemoveRange(0, _gridBattleInfo_Lord_Attacker._dataManager._TotalDataCount);

        listGridItemDefender.Clear();
        _gridBattleInfo_Lord_Defender.RemoveRange(0, _gridBattleInfo_Lord_Defender._dataManager._TotalDataCount);

        GetControl<UILabel>(Components.Label_Attacker).text = NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_ALLY_FORCE"); // 아군
        GetControl<UILabel>(Components.Label_Enemy).text = NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_ENEMY_FORCE"); // 적군

        // 제목 변경

        switch (_replayStep)
        {
            case GameDefine.ReplayStep.REPLAY_FLIGHT_OWNSHIP:
                GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_BATTLE_AIR_FIREFIGHT_RESULT");
                break;
            case GameDefine.ReplayStep.REPLAY_FLEET_OWNSHIP:
                // The carrier title follows _defender.GetCarrierID() > 0 here, not
                // _isCarrierBattle.
                if(_defender.GetCarrierID() > 0)
                {
                    GetControl<UILabel>(Components.Label_Title).text= NTextManager.Instance.GetText("UI_BATTLE_SEA_CARRIER_FIREFIGHT_RESULT");
                }
                else
                {
                    GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_BATTLE_SEA_FIREFIGHT_RESULT");
                }
                break;
            case GameDefine.ReplayStep.REPLAY_LAND_COMBAT:
                GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_BATTLE_LANDING_COMBAT_RESULT");
                break;
            case GameDefine.ReplayStep.REPLAY_FLEET_MONSTER:
                GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_BATTLE_SEA_FIREFIGHT_RESULT");
                break;
        }

        // The rows come from ReplayManager's replay lists rather than from the users passed to
        // SetUser, which here feed only the title check and, later, the header.
        List<BattleUser> listAttacker = ReplayManager.Instance.replayBattle.Allys;
        List<BattleUser> listDefender = ReplayManager.Instance.replayBattle.Enemys;

        foreach (var user in listAttacker)
        {
            var listBattleInfo = MakeBattleInfoList(user, _replayStep, true, _isCarrierBattle);
            GridItem_BattleLordInfo item = MakeGridLordItem(user, _replayStep);
            // Records which side the row belongs to, for the lord row component to read.
            item._isAlly = true;
            item.listBattleInfo = listBattleInfo;
            listGridItemAttacker.Add(item);
        }
        if (listGridItemAttacker.Count > 0)
            _gridBattleInfo_Lord_Attacker.InsertRange(0, listGridItemAttacker);

        foreach (var user in listDefender)
        {
            var listBattleInfo = MakeBattleInfoList(user, _replayStep, false, _isCarrierBattle);
            GridItem_BattleLordInfo item = MakeGridLordItem(user, _replayStep);
            item._isAlly = false;
            item.listBattleInfo = listBattleInfo;
            listGridItemDefender.Add(item);
        }
        if (listGridItemDefender.Count > 0)
            _gridBattleInfo_Lord_Defender.InsertRange(0, listGridItemDefender);
    }

    /// <summary>
    /// Builds one lord row. AI names (with '@' first) get a parsed name, and the reinforcement
    /// entry (uid 0 with an empty name) gets the EMPIRE_GUARD text; both set the image id to -1.
    /// Monsters get no special case here. Ship, aircraft and unit counts are always filled, while
    /// the phase battle power depends on the step and keeps its default for any other step.
    /// </summary>
    static GridItem_BattleLordInfo MakeGridLordItem(BattleUser user, GameDefine.ReplayStep _replayStep)
    {
        GridItem_BattleLordInfo item = new GridItem_BattleLordInfo();
        item._loardName = PublicUIMethod.MergeGuildAndLordName(user.m_guildname, user.m_lordname);
        int lordImageID = user.m_lordImageID;

        if (user.m_lordname.IndexOf('@') == 0)
        {
            lordImageID = -1;
            item._loardName = PublicUIMethod.MergeGuildAndLordName(user.m_guildname, AiNameInfo.Parse(user.m_lordname));
        }

        else if (user.m_uid == 0 && string.IsNullOrEmpty(user.m_lordname))
        {
            item._loardName = NTextManager.Instance.GetText("EMPIRE_GUARD");
            lordImageID = -1;
        }

        item._lordImgId = lordImageID;
        item._maxShipCnt = user.GetShipCount();
        item._maxAircraftCnt = user.GetAliveAircraftCount();
        item._maxUnitCnt = user.GetTotalUnitCount(GameDefine.eUNIT_CLASS_TYPE.NONE);
        if (_replayStep == GameDefine.ReplayStep.REPLAY_FLIGHT_OWNSHIP)
        {
            item._phaseBattlePower = user.GetSquadronReportBattlePower();
        }
        else if (_replayStep == GameDefine.ReplayStep.REPLAY_FLEET_OWNSHIP ||
                 _replayStep == GameDefine.ReplayStep.REPLAY_FLEET_MONSTER)
        {
            item._phaseBattlePower = user.GetShipReportBattlePower();
        }
        else if (_replayStep == GameDefine.ReplayStep.REPLAY_LAND_COMBAT)
        {
            item._phaseBattlePower = user.GetUnitReportBattlePower();
        }
        return item;
    }

    /// <summary>
    /// Groups ship rows by each ship's m_lordUid and creates the list on a lord's first ship. Ships
    /// with a uid or kind of zero or less, or without ShipInfo data, are skipped. For example,
    /// durability 30 of 120 gives a ratio of 0.25, and a max of zero or less gives 0.
    /// </summary>
    static void AddShips(Dictionary<long, List<BattleInfo>> battleInfoList, BattleUser user)
    {
        for (int i = 0; i < user.m_ReportShips.Count; i++)
        {
            CombatShip combatShip = user.m_ReportShips[i];
            if (combatShip.GetUID() <= 0)
            {
                continue;
            }

            if (combatShip.GetKind() <= 0)
            {
                continue;
            }

            ShipInfoData shipInfoData = ShipInfo.Find(combatShip.GetKind());
            if (shipInfoData == null)
            {
                continue;
            }

            BattleInfo info = new BattleInfo();
            info.itemType = BattleInfo.Type.Ship;
            info.shipType = (GameDefine.eSHIP_CLASS_TYPE)shipInfoData.UnitClass;
            info.name = NTextManager.Instance.GetText(shipInfoData.Name) ;
            info.kind = shipInfoData.ModelIndex;
            info.curSliderCnt = combatShip.GetCurDurability();
            info.maxSliderCnt = combatShip.GetMaxDurability();
            info.sliderRatio = info.maxSliderCnt <= 0 ? 0.0f : info.curSliderCnt / (float)info.maxSliderCnt;

            if (battleInfoList.ContainsKey(combatShip.m_lordUid))
            {
                battleInfoList[combatShip.m_lordUid].Add(info);
            }
            else
            {
                battleInfoList.Add(combatShip.m_lordUid, new List<BattleInfo>());
                battleInfoList[combatShip.m_lordUid].Add(info);
            }

            // BattleInfo is a reference type, since it is created with new and returned as null
            // elsewhere, so setting the powder after the Add still changes the stored row.
            info.m_iCapPowder = combatShip.GetCurCapGunpowder();
        }
    }

    /// <summary>
    /// Groups squadron rows by combatSquadron.LordUid in the same way as AddShips. The first report
    /// aircraft alone decides the name and grade, and a null first aircraft or missing AircraftInfo
    /// skips the squadron.
    /// </summary>
    static void AddSquadrons(Dictionary<long, List<BattleInfo>> battleInfoList, BattleUser user)
    {
        for (int i = 0; i < user.m_ReportSquadron.Count; i++)
        {
            CombatSquadron combatSquadron = user.m_ReportSquadron[i];
            CombatAircraft combatAircraft = combatSquadron.m_ReportAircrafts[0];
            if (combatAircraft == null)
            {
                continue;
            }

            AircraftInfoData aircraftInfoData = AircraftInfo.Find(combatAircraft.GetKind(), combatAircraft.GetLevel());
            if (aircraftInfoData == null)
            {
                continue;
            }

            BattleInfo info = new BattleInfo();
            info.itemType = BattleInfo.Type.Aircraft;
            info.name = NTextManager.Instance.GetText(aircraftInfoData.Name);
            info.kind = aircraftInfoData.Grade;
            info.curSliderCnt = combatSquadron.GetCurDurability();
            info.maxSliderCnt = combatSquadron.GetMaxDurability();
            info.sliderRatio = info.maxSliderCnt <= 0 ? 0.0f : info.curSliderCnt / (float)info.maxSliderCnt;

            if (battleInfoList.ContainsKey(combatSquadron.LordUid))
            {
                battleInfoList[combatSquadron.LordUid].Add(info);
            }
            else
            {
                battleInfoList.Add(combatSquadron.LordUid, new List<BattleInfo>());
                battleInfoList[combatSquadron.LordUid].Add(info);
            }
        }
    }

    /// <summary>
    /// Wraps one BattleInfo in a grid row item and returns null only for a null info.
    /// </summary>
    GridItem_BattleInfo MakeGridItem(BattleInfo info)
    {
        if (info == null) return null;

        GridItem_BattleInfo item = new GridItem_BattleInfo();
        item.battleInfo = info;
        return item;
    }

    /// <summary>
    /// Collects rows for the current step: squadrons for the air step, ships for the sea and
    /// monster fleet steps, and units followed by missiles for the landing step. Either value of
    /// isAttacker adds the same collections in the same order. Rows that failed a check are null
    /// and are removed at the end, so the result can be shorter than the report lists, or empty.
    /// </summary>
    static List<BattleInfo> MakeBattleInfoList(BattleUser user, GameDefine.ReplayStep _replayStep, bool isAttacker, bool isCarrierBattle)
    {
        List<BattleInfo> listBattleInfo = new List<BattleInfo>();

        if (isAttacker)
        {
            if (_replayStep == GameDefine.ReplayStep.REPLAY_FLIGHT_OWNSHIP)
            {
                 for (int i = 0; i < user.m_ReportSquadron.Count; i++)
                 {
                     listBattleInfo.Add(MakeBattleInfo(user.m_ReportSquadron[i]));
                 }
            }

            if (_replayStep == GameDefine.ReplayStep.REPLAY_FLEET_OWNSHIP || _replayStep == GameDefine.ReplayStep.REPLAY_FLEET_MONSTER)
            {
                for (int i = 0; i < user.m_ReportShips.Count; i++)
                {
                    listBattleInfo.Add(MakeBattleInfo(user.m_ReportShips[i]));
                }
            }

            if (_replayStep == GameDefine.ReplayStep.REPLAY_LAND_COMBAT)
            {
                foreach (var item in user.m_ReportUnits)
                {
                    listBattleInfo.Add(MakeBattleInfo(item));
                }
            }
            if (_replayStep == GameDefine.ReplayStep.REPLAY_LAND_COMBAT)
            {
                foreach (var item in user.m_ReportMissile)
                {
                    listBattleInfo.Add(MakeBattleInfo(item));
                }
            }

        }
        else
        {
            if (_replayStep == GameDefine.ReplayStep.REPLAY_FLIGHT_OWNSHIP)
            {
                for (int i = 0; i < user.m_ReportSquadron.Count; i++)
                {
                    listBattleInfo.Add(MakeBattleInfo(user.m_ReportSquadron[i]));
                }
            }

            if (_replayStep == GameDefine.ReplayStep.REPLAY_FLEET_OWNSHIP || _replayStep == GameDefine.ReplayStep.REPLAY_FLEET_MONSTER)
            {
                for (int i = 0; i < user.m_ReportShips.Count; i++)
                {
                    listBattleInfo.Add(MakeBattleInfo(user.m_ReportShips[i]));
                }
            }

            if (_replayStep == GameDefine.ReplayStep.REPLAY_LAND_COMBAT)
            {
                foreach (var item in user.m_ReportUnits)
                {
                    listBattleInfo.Add(MakeBattleInfo(item));
                }
            }

            if (_replayStep == GameDefine.ReplayStep.REPLAY_LAND_COMBAT)
            {
                foreach (var item in user.m_ReportMissile)
                {
                    listBattleInfo.Add(MakeBattleInfo(item));
                }
            }

        }

        listBattleInfo.RemoveAll(p => { return p == null; });
        return listBattleInfo;
    }

    static BattleInfo MakeBattleInfo<T>(T combatSquadron, BattleInfo info)
    {
        return null;
    }

    /// <summary>
    /// Returns null for a null squadron, a uid of zero or less, an empty aircraft list, a null
    /// first aircraft, or no AircraftInfo for that kind and level. In strike replays, current
    /// durability is the sum of each aircraft's left durability rather than the squadron's own
    /// value. For example, aircraft at 40, 25 and 0 against a max of 200 give 65 and a ratio of
    /// 0.325.
    /// </summary>
    static BattleInfo MakeBattleInfo(CombatSquadron combatSquadron)
    {
        if (combatSquadron == null)
        {
            return null;
        }

        if (combatSquadron.GetSquadronUID() <= 0)
        {
            return null;
        }

        if (combatSquadron.m_ReportAircrafts.Count <= 0)
        {
            return null;
        }

        CombatAircraft combatAircraft = combatSquadron.m_ReportAircrafts[0];
        if (combatAircraft == null)
        {
            return null;
        }

        AircraftInfoData aircraftInfoData = AircraftInfo.Find(combatAircraft.GetKind(), combatAircraft.GetLevel());
        if (aircraftInfoData == null)
        {
            return null;
        }

        BattleInfo info = new BattleInfo();
        info.name = NTextManager.Instance.GetText(aircraftInfoData.Name);
        info.kind = aircraftInfoData.Grade;
        info.itemType = BattleInfo.Type.Aircraft;
        info.curSliderCnt = (ReplayManager.IsStrike) ? GetLeftDurability(combatSquadron) : combatSquadron.GetCurDurability(); 
        info.maxSliderCnt = combatSquadron.GetMaxDurability();
        info.sliderRatio = info.maxSliderCnt <= 0 ? 0.0f : info.curSliderCnt / (float)info.maxSliderCnt;
        info.curCnt = combatSquadron.GetCurUnitCount();
        info.maxCnt = 4;	// 기체 숫자는 항상 4다.
        return info;
    }

    /// <summary>
    /// Sums m_leftDurability over every report aircraft, so an empty list gives 0.
    /// </summary>
    static int GetLeftDurability(CombatSquadron combatSquadron)
    {
        int LeftdurabilityByAircraft = 0;
        foreach(CombatAircraft A in combatSquadron.m_ReportAircrafts)
        {
            LeftdurabilityByAircraft += A.m_leftDurability;
        }
        return LeftdurabilityByAircraft;
    }

    /// <summary>
    /// Applies the same checks as AddShips but returns one row without grouping by lord, and a null
    /// ship returns null.
    /// </summary>
    static BattleInfo MakeBattleInfo(CombatShip combatShip)
    {
        if (combatShip == null)
        {
            return null;
        }

        if (combatShip.GetUID() <= 0)
        {
            return null;
        }

        if (combatShip.GetKind() <= 0)
        {
            return null;
        }

        ShipInfoData shipInfoData = ShipInfo.Find(combatShip.GetKind());
        if (shipInfoData == null)
        {
            return null;
        }

        BattleInfo info = new BattleInfo();
        info.name = NTextManager.Instance.GetText(shipInfoData.Name) ;
        info.itemType = BattleInfo.Type.Ship;
        info.shipType = (GameDefine.eSHIP_CLASS_TYPE)shipInfoData.UnitClass;
        info.kind = shipInfoData.ModelIndex;
        info.curSliderCnt = combatShip.GetCurDurability();
        info.maxSliderCnt = combatShip.GetMaxDurability();
        info.sliderRatio = info.maxSliderCnt <= 0 ? 0.0f : info.curSliderCnt / (float)info.maxSliderCnt;	// ex 체력을 쓰자.

        info.m_iCapPowder = combatShip.GetCurCapGunpowder();

        return info;
    }

    /// <summary>
    /// Unit rows carry counts instead of durability, so sliderRatio keeps its default. A null unit,
    /// a kind of zero or less, or missing ArmyInfo data returns null.
    /// </summary>
    static BattleInfo MakeBattleInfo(CombatUnit combatUnit)
    {
        if (combatUnit == null)
        {
            return null;
        }

        if (combatUnit.GetUnitKind() <= 0)
        {
            return null;
        }

        ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(combatUnit.GetUnitKind());
        if (armyInfoData == null)
        {
            return null;
        }

        return new BattleInfo()
        {
            name = NTextManager.Instance.GetText(armyInfoData.Name),
            kind = armyInfoData.Kind,
            itemType = BattleInfo.Type.Unit,
            unitType = (GameDefine.eUNIT_CLASS_TYPE)armyInfoData.ArmyClass,
            curCnt = combatUnit.GetUnitCount(),
            maxCnt = combatUnit.GetMaxUnitCount()
        };
    }

    /// <summary>
    /// Missile rows also carry counts and a target type but no durability. A null missile, a kind
    /// of zero or less, or missing MissileInfo data returns null.
    /// </summary>
    static BattleInfo MakeBattleInfo(CombatMissile combatMissile)
    {
        if (combatMissile == null)
        {
            return null;
        }

        if (combatMissile.GetKind() <= 0)
        {
            return null;
        }

        MissileInfoData missileInfoData = MissileInfo.Find(combatMissile.GetKind());
        if (missileInfoData == null)
        {
            return null;
        }

        return new BattleInfo()
        {
            name = NTextManager.Instance.GetText(missileInfoData.Name),
            kind = missileInfoData.Kind,
            missileTargetType = (GameDefine.eMISSILE_TARGET_TYPE)missileInfoData.MissileTarget,
            itemType = BattleInfo.Type.Missile,
            curCnt = combatMissile.GetMissileCount(),
            maxCnt = combatMissile.GetMaxMissileCount()
        };
    }
}
