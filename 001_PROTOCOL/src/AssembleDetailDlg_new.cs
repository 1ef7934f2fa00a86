/*
 * Shows the troop composition of a guild rally, lets its leader disband it or shorten its
 * preparation time, and lets other members join it. SetRallyID stores the rally ID and sends
 * GS_RALLY_TROOP_GET_REQ. The reply is passed to SetAssembleDetailData, which rebuilds _rallyInfo
 * and the member grid and then calls InitUI and SetGuildBattleList. UIUpdate runs every frame: it
 * closes the dialog once the rally's completion time has passed and updates the shorten button's
 * gray state. CloseProcess clears the rally state and both grids, so the next Open starts empty
 * until a new reply arrives.
 */
using fastJSON;
using FlatBuffers;
using System;
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using DEFINE;
using Datas;
using UnityEngine;
using GameLogic.Field;


/// <summary>
/// Dialog form whose lifecycle overrides (BindUIControls, BindUIEvents, Init, Open, UIUpdate,
/// CloseProcess, Close) are called by the UIForm framework.
/// </summary>
public class AssembleDetailDlg_new : UIForm
{
    public const string DLG_NAME = "AssembleDetailDlg_new";
    #region NGUI Component Define
    /// <summary>
    /// Each value is the index passed to GetControl and BindEvent after
    /// BindControl&lt;Components&gt;() binds the controls, so a value must not be reused or
    /// renumbered on its own.
    /// </summary>
    public enum Components
    {
        Button_Return = 0,
        Button_Dissolution = 1,
        Button_Shortened = 2,
        Label_TotalPopulation_Num = 3,
        Label_TotalShip_Num = 4,
        Label_TotalSquadron_Num = 5,
        Label_TotalTroops_Num = 6,
        Label_Destination = 7,
        Grid_AssembleList = 8,
        Label_Dissolution = 9,
        Label_Shortened = 10,
        Background_Dissolution = 11,
        Background_Shortened = 12,
        Grid_GuildRally = 13,
    }
    #endregion
    #region Private Var
    /// <summary>
    /// Grid of rally members; Init binds it to listGridItem with GridItem_RallyDetail rows.
    /// </summary>
    ScrollGrid.InfinityGrid _grid;
    /// <summary>
    /// Grid for the guild battle report of the requested rally; it holds zero or one
    /// GridItem_GuildRally row.
    /// </summary>
    ScrollGrid.InfinityGrid _gridBattle;
    /// <summary>
    /// Backing list for _grid: one RallyDetailGiridItemInfo per joined troop, followed by empty
    /// placeholder entries for the open slots.
    /// </summary>
    private List<object> listGridItem = new List<object>();
    /// <summary>
    /// Backing list for _gridBattle, refilled by SetGuildBattleList.
    /// </summary>
    private List<object> listGridBattleReport = new List<object>();
    /// <summary>
    /// Rally state built from the last accepted GS_RALLY_TROOP_GET_ACK; null until the first reply
    /// arrives and again after CloseProcess, which is why most handlers check it first.
    /// </summary>
    private RallyInfo _rallyInfo;
    /// <summary>
    /// Rally ID passed to SetRallyID. The disband request and the battle report lookup use this ID,
    /// not _rallyInfo.RallyID; 0 means nothing has been requested.
    /// </summary>
    private long _reqRallyID = 0;
    /// <summary>
    /// True when the local user's UID equals the rally's LeaderUID. InitUI sets it, and it chooses
    /// between the disband and join behaviour of the dissolution button.
    /// </summary>
    private bool m_bLeaderUI = false;
    private const int m_ciDisableAccelTime = 10;

    /// <summary>
    /// Label colours read at bind time, so the labels can be restored after being set to
    /// Color.gray.
    /// </summary>
    private Color m_dissolutionOriginColor;
    private Color m_shortenedOriginColor;
    #endregion

    public AssembleDetailDlg_new()
    {
        
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_AssembleList);
        _gridBattle = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_GuildRally);

        // The colours are read before any graying happens, so these are the prefab's own label
        // colours.
        m_dissolutionOriginColor = GetControl<UILabel>(Components.Label_Dissolution).color;
        m_shortenedOriginColor = GetControl<UILabel>(Components.Label_Shortened).color;
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, OnClick_Close);
        // The same button disbands the rally for its leader and joins it for other users;
        // OnClick_Dissolution decides which at click time.
        BindEvent<UIButton>(Components.Button_Dissolution, OnClick_Dissolution);
        BindEvent<UIButton>(Components.Button_Shortened, OnClick_AssembleAccel);
    }

    public override void Init()
    {
        base.Init();

        // Grids are set up once here; Open and CloseProcess only clear their contents.
        InitGrid();
    }

    public override void Open()
    {
        base.Open();
        PublicUIMethod.HideBackUI();

        // Blanks every label so values from a previously shown rally are not visible until
        // SetAssembleDetailData fills them.
        SetText(Components.Label_Dissolution, string.Empty);
        SetText(Components.Label_Shortened, string.Empty);

        SetText(Components.Label_TotalPopulation_Num, string.Empty);
        SetText(Components.Label_TotalShip_Num, string.Empty);
        SetText(Components.Label_TotalSquadron_Num, string.Empty);
        SetText(Components.Label_TotalTroops_Num, string.Empty);
        SetText(Components.Label_Destination, string.Empty);
    }

    /// <summary>
    /// Restores the back UI hidden in Open and resets the rally state. After this,
    /// SetAssembleDetailData treats the next reply as a first reply, and SetGuildBattleList does
    /// nothing until SetRallyID is called again.
    /// </summary>
    public override void CloseProcess()
    {
        base.CloseProcess();
        PublicUIMethod.ShowBackUI();
        _rallyInfo = null;
        _reqRallyID = 0;

        listGridItem.Clear();
        // RemoveRange over the grid's full data count empties the displayed rows to match the
        // cleared list.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        listGridBattleReport.Clear();
        _gridBattle.RemoveRange(0, _gridBattle._dataManager._TotalDataCount);
    }

    public override void Close()
    {
        base.Close();
        // Also closes WatchtowerDetail3Dlg, so that dialog closes whenever this one does.
        UIFormManager.Instance.CloseUIForm<WatchtowerDetail3Dlg>("WatchtowerDetail3Dlg");
    }

    public override void Refresh()
    {
        base.Refresh();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        // Runs every frame, so the dialog closes within a frame of the rally's completion time.
        UpdateRallyDetailDlg();

        // Re-evaluated every frame so the shorten button follows changes to m_bLeaderUI and
        // CurUserCount without a separate refresh.
        CheckShortenedButtonGray();
    }

    /// <summary>
    /// Closes the dialog once the rally is due. For example, if CompleteTime passed one second ago,
    /// leftUTCDueDay is expected to return -1, the span is negative and Close is called; a
    /// remaining time of exactly 0 keeps the dialog open.
    /// </summary>
    private void UpdateRallyDetailDlg()
    {
        if (_rallyInfo != null)
        {
            long leftSeconds = PublicMethod.leftUTCDueDay(_rallyInfo.CompleteTime);
            TimeSpan leftTimeSpan = TimeSpan.FromSeconds(leftSeconds);
            float totalSeconds = _rallyInfo.CompleteTime - _rallyInfo.StartTime;

            if(leftTimeSpan.TotalSeconds < 0)
            {
                Close();
            }
        }
    }

    /// <summary>
    /// Rebuilds _rallyInfo and the member list from the server reply and then refreshes the labels
    /// and both grids. It must run before the join, disband, shorten and accel-time handlers can
    /// act, because they all require a non-null _rallyInfo.
    /// </summary>
    public void SetAssembleDetailData(PROTOCOL.FLATBUFFERS.GS_RALLY_TROOP_GET_ACK ack)
    {
        // Accepts the reply when no rally is loaded yet or when it is for the rally already shown.
        // A reply for a different rally, arriving while one is loaded, is ignored entirely.
        if (_rallyInfo == null || _rallyInfo.RallyID == ack.RallyID)
        {   //// 최초 데이터 요청을 받았을 경우, 기존 데이터 초기화

            long lTotalArmy = 0;

            // The list and grid are emptied before rebuilding, so troops from an earlier reply are
            // not duplicated.
            listGridItem.Clear();
            _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

            // A new RallyInfo is created for each reply. The Cur* counters incremented in the
            // troop loop below therefore add onto this object, not onto the previous reply's
            // totals.
            _rallyInfo = new RallyInfo();
            _rallyInfo.RallyID    = ack.RallyID;    //길드 결집 ID
            // Each string field is only decoded when its byte length is non-zero; otherwise the
            // field keeps the default that RallyInfo gives it.
            if (0 != ack.GuildNameLength)
            {
                _rallyInfo.GuildName  = TKString.BytesStringDiscard0(ack.GetGuildNameBytes());                    //문투이름
            }
            if ( 0 != ack.GuildNickNameLength )
            {
                _rallyInfo.GuildNickName = TKString.BytesStringDiscard0(ack.GetGuildNickNameBytes());
            }
            _rallyInfo.StartTime  = ack.StartTime;    //결집 시작 시간
            _rallyInfo.CompleteTime = ack.CompleteTime; //결집 완료시간
            _rallyInfo.eTarget    = (GameDefine.eBattleUserType)ack.TargetType; ;       //목표 유저 타입
            _rallyInfo.LeaderX   = ack.LeaderCellX;      //결집 리더 위치 X
            _rallyInfo.LeaderY   = ack.LeaderCellY;      //결집 리더 위치 Y
            _rallyInfo.TargetX  = ack.TargetCellX;     //목표 유저 X
            _rallyInfo.TargetY  = ack.TargetCellY;     //목표 유저 Y
            _rallyInfo.LimitUserCount  = ack.LimitUserCount; //최대 참여 가능 인원
            _rallyInfo.Joinable  = ack.Joinable; //참여 가능 여부
            _rallyInfo.ResourceKind = ack.TargetResourceKind;
            _rallyInfo.ResourceBonusRatio = ack.TargetResourceBonusRatio;
            _rallyInfo.TargetSN = ack.TargetSN; // 유저 SN
            _rallyInfo.TargetGuildID = ack.TargetGuildID; // PvP일 때 대상의 길드 아이디
            if ( 0 != ack.TargetNameLength )
            {
                string name = TKString.BytesStringDiscard0(ack.GetTargetNameBytes());
                _rallyInfo.TargetName = AiNameInfo.Parse(name);//목표 유저 이름
            }
            if (0 != ack.TargetGuildNickNameLength)
            {
                _rallyInfo.TargetGuildNickName = TKString.BytesStringDiscard0(ack.GetTargetGuildNickNameBytes());//대상 길드 닉네임
            }
            _rallyInfo.TargetLevel  = ack.TargetLevel; //목표 유저 레벨
            _rallyInfo.TargetKind  = ack.TargetKind; //목표 유저 몬스터는 몬스터 구분, PvP면 길드 구분
            
            for ( int iTroop = 0 ; iTroop < ack.TroopLength ; iTroop++ )
            {
                PROTOCOL.FLATBUFFERS.TROOP_USER troop = ack.GetTroop(iTroop);

                RallyDetailGiridItemInfo itemInfo = new RallyDetailGiridItemInfo();
                itemInfo.UserID = troop.UserID;
                itemInfo.armyTotalCount = troop.ArmyTotalCount;
                if (0 != troop.UserNameLength)
                {
                    itemInfo.UserName = TKString.BytesStringDiscard0(troop.GetUserNameBytes()); //유저이름
                }
                // Every member row shows the rally's guild nickname, not a per-troop guild.
                itemInfo.GuildName = _rallyInfo.GuildNickName; //길드이름
                itemInfo.Leader = troop.Leader;             //대장 여부
                itemInfo.ShipBattlePower = troop.ShipBattlePower; //함정 전투력
                itemInfo.UnitBattlePower = troop.UnitBattlePower; //병력 전투력
                itemInfo.LordImageID = troop.LordImageID; //주공이미지 index
                itemInfo.Level = troop.Level;           //주공 레벨
                itemInfo.profilePath = TKString.BytesStringDiscard0(troop.GetProfilePathBytes());
                // The leader UID comes from the troop that carries the Leader flag. If several
                // troops carry it, the last one wins; if none does, LeaderUID is not set, and
                // InitUI compares the local UID against whatever default it has.
                if (itemInfo.Leader)
                {
                    _rallyInfo.LeaderUID = itemInfo.UserID;
                }

                // Ships are keyed by ShipID. Entries with ShipID <= 0 or a negative ShipKind are
                // skipped. A repeated ShipID reuses the first Ship created, and only its upgrade
                // entries are applied again.
                for (int iShip = 0 ; iShip < troop.ShipLength ; iShip ++)
                {
                    PROTOCOL.FLATBUFFERS.SHIP ship = troop.GetShip(iShip);
                    if (ship == null)
                        continue;

                    if (0 >= ship.ShipID || 0 > ship.ShipKind)
                        continue;

                    Ship itemShipInfo;
                    if (itemInfo.Ships.TryGetValue(ship.ShipID, out itemShipInfo) == false)
                    {
                        itemShipInfo = new Ship();
                        itemShipInfo.SetShipInfo(
                            ship.ShipID, 
                            ship.ShipKind, 
                            ship.ShipDuarbility, 
                            ship.ShipGroupID, 
                            ship.CarrierID, 
                            ship.ShipPositionIndex,
                            ship.ShipStatus);
                                                            
                        itemInfo.Ships.Add(ship.ShipID, itemShipInfo);
                    }

                    // Upgrades with a negative kind or level are skipped; the rest are applied to
                    // the ship found or created above.
                    for ( int iUpgrade = 0 ; iUpgrade < ship.ShipUpgradeLength ; iUpgrade ++ )
                    {
                        PROTOCOL.FLATBUFFERS.SHIP_UPGRADE upgrade = ship.GetShipUpgrade(iUpgrade);
                        if (upgrade == null)
                            continue;
                        
                        if (0 > upgrade.UpgradeKind || 0 > upgrade.UpgradeLevel)
                            continue;

                        itemShipInfo.SetShipUpgradeInfo(ship.ShipID, upgrade.UpgradeKind, upgrade.UpgradeLevel);
                    }
                }

                // Squadrons are keyed by SquadronID and use the same validity rule as ships. A
                // repeated SquadronID is ignored completely, because nothing is done when
                // TryGetValue finds an existing entry.
                for ( int iSquad = 0 ; iSquad < troop.SquadronLength ; iSquad ++ )
                {
                    PROTOCOL.FLATBUFFERS.SQUADRON squad = troop.GetSquadron(iSquad);
                    if (squad == null)
                        continue;

                    if (0 >= squad.SquadronID || 0 > squad.AircraftKind)
                        continue;

                    Squadron itemSquadInfo = null;
                    if (itemInfo.Squadrons.TryGetValue(squad.SquadronID, out itemSquadInfo) == false)
                    {
                        itemSquadInfo = new Squadron();
                        itemSquadInfo.SetSquadronData(squad);


                        itemInfo.Squadrons.Add(squad.SquadronID, itemSquadInfo);
                    }
                }

                for(int iArmy=0; iArmy< troop.ArmyFreightLength; iArmy++)
                {
                    PROTOCOL.FLATBUFFERS.ARMY army = troop.GetArmyFreight(iArmy);
                    if (army == null)
                        continue;
                    // Each army freight entry is stored under its FreightKind, and its CurLodage
                    // is added to the rally-wide troop total.
                    itemInfo.Armys.Add(army.FreightKind, new PROTOCOL.COMMON.ARMY_FREIGHT_INFO(army.ShipGroupID, army.FreightType, army.FreightKind, army.CurLodage, army.MaxLodage));

                    // lTotalArmy is summed across all troops in the reply; it is written to the
                    // troops label at the end of this method.
                    lTotalArmy += army.CurLodage;
                }


                // The ship and squadron counts are the number of distinct valid IDs kept, not the
                // raw list lengths from the packet.
                itemInfo.TroopShipNum = itemInfo.Ships.Count;
                _rallyInfo.CurShipCount += itemInfo.TroopShipNum;
                itemInfo.TroopSquadronNum = itemInfo.Squadrons.Count;
                _rallyInfo.CurSquadronCount += itemInfo.TroopSquadronNum;
                // Gives each row a panel depth 100 above this dialog's panel depth.
                itemInfo.PanelDepth = GetPanelDepth() + 100;            
                // Each troop in the reply counts as one joined user; InitUI shows this against
                // GetRallyLimitCount.
                _rallyInfo.CurUserCount++; //현재 결집 인원 수

                listGridItem.Add(itemInfo);
            }

            
            // Pads the list with empty rows up to the limit. For example, LimitUserCount 4 gives a
            // limit of 5; with 2 troops, 3 placeholder rows are appended. If the troop count
            // already meets or exceeds the limit, none are added.
            for(int iCurCount = _rallyInfo.CurUserCount; iCurCount < GetRallyLimitCount(); iCurCount ++)
            {
                RallyDetailGiridItemInfo itemInfo = new RallyDetailGiridItemInfo();
                listGridItem.Add(itemInfo);
            }

            // InitUI runs before the grid insert, so m_bLeaderUI and the button states are set
            // when the rows are built.
            InitUI();
            // Inserts the whole list, real troops first and placeholders after, starting at row 0.
            _grid.InsertRangeImmediate(0, listGridItem);

            SetGuildBattleList();

            // This is set after InitUI, so the troops label shows the freight sum computed here,
            // replacing the TotalUnitCount value that InitUI wrote.
            GetControl<UILabel>(Components.Label_TotalTroops_Num).text = lTotalArmy.ToString();
        }
    }

    /// <summary>
    /// Shows the guild's battle report entry for the requested rally, but only while that report's
    /// completion time is still ahead. Otherwise the battle grid is left empty.
    /// </summary>
    private void SetGuildBattleList()
    {
        // Without a requested rally ID there is nothing to look up, and the existing battle rows
        // are kept.
        if ( _reqRallyID <= 0 ) return;

        listGridBattleReport.Clear();
        _gridBattle.RemoveRange(0, _gridBattle._dataManager._TotalDataCount);

        GuildBattleReport guildRally = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildBattleReportByRallyID(_reqRallyID);

        if ( guildRally == null ) return;

        // A report whose completion time has passed is not added, so the grid ends up with no
        // rows.
        if (PublicMethod.leftUTCDueDay(guildRally.CompleteTime) > 0)
        {
            listGridBattleReport.Add(new GridItem_GuildBattleInfo(guildRally, this));
        }

        _gridBattle.InsertRange(0, listGridBattleReport);
    }

    /// <summary>
    /// Updates the shown rally's times after a preparation speed-up, but only when the ID matches.
    /// It dereferences _rallyInfo, so it must be called only after SetAssembleDetailData has loaded
    /// a rally.
    /// </summary>
    public void SetAssembleAccelAfterTime( long lRallyID, long lStartTime, long lCompleteTime)
    {
        if (_rallyInfo.RallyID == lRallyID)
        {
            _rallyInfo.StartTime = lStartTime;
            _rallyInfo.CompleteTime = lCompleteTime;
        }
    }

    /// <summary>
    /// Turns each grid's serialized template into a hidden prototype carrying its row component,
    /// then binds the grid to its backing list. Later calls only add or remove data.
    /// </summary>
    private void InitGrid()
    {
        // The template is renamed, given its row script and deactivated, so the template itself is
        // never shown as a row.
        _grid._serializeInfo.item.name = "GridItem_RallyDetail";
        _grid._serializeInfo.item.AddComponent<GridItem_RallyDetail>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(listGridItem, _grid._serializeInfo.item);

        _gridBattle._serializeInfo.item.name = "GridItem_GuildRally";
        _gridBattle._serializeInfo.item.AddComponent<GridItem_GuildRally>();
        _gridBattle._serializeInfo.item.SetActive(false);
        _gridBattle.Init(listGridBattleReport, _gridBattle._serializeInfo.item);
        
    }

    /// <summary>
    /// Applies the loaded rally to the labels and buttons: leader detection, the disband or join
    /// caption, the totals, the destination and the enabled state of the shorten and join buttons.
    /// </summary>
    private void InitUI()
    {
        if (_rallyInfo != null)
        {
            // Leadership is decided only by comparing UIDs, so the leader flag changes whenever a
            // new reply changes LeaderUID.
            if (_rallyInfo.LeaderUID == NrTSingleton<User>.Instance.UID)
            {
                m_bLeaderUI = true;
            }
            else
            {
                m_bLeaderUI = false;
            }

            if (m_bLeaderUI)    // 결집리더(방장)일 경우 해산하기
            {
                SetText(Components.Label_Dissolution, NTextManager.Instance.GetText("UI_BATTLE_RALLY_DISBAND"));
            }
            else // 리더가 아닐경우 참여하기
            {
                SetText(Components.Label_Dissolution, NTextManager.Instance.GetText("UI_BATTLE_RALLY_JOIN"));
            }

            SetText(Components.Label_Shortened, NTextManager.Instance.GetText("UI_POPUP_GANGUP_DEPARTURE_TITLE"));

            // Shown as current/limit, for example "2/5" with two troops and LimitUserCount 4.
            SetText(Components.Label_TotalPopulation_Num, string.Format("{0}/{1}",_rallyInfo.CurUserCount , GetRallyLimitCount()));
            SetText(Components.Label_TotalShip_Num, string.Format("{0}", _rallyInfo.CurShipCount));
            SetText(Components.Label_TotalSquadron_Num, string.Format("{0}", _rallyInfo.CurSquadronCount));
            SetText(Components.Label_TotalTroops_Num, string.Format("{0}", _rallyInfo.TotalUnitCount));
            SetText(Components.Label_Destination, string.Format("{0}",GetTargetName(_rallyInfo)));

            CheckShortenedButtonGray();

            // 대장이 아닌 유저가 결집 가능 여부를 체크하여 버튼 활성화/비활성화
            if (!m_bLeaderUI)
            {
                // For non-leaders the join button is disabled and grayed when the rally is not
                // joinable, and its original colour is restored when it is. The leader's button
                // state is not changed here.
                if (!_rallyInfo.Joinable)
                {
                    GetControl<UIButton>(Components.Button_Dissolution).enabled = false;
                    GetControl<UISprite>(Components.Background_Dissolution).gray = true;
                    GetControl<UILabel>(Components.Label_Dissolution).color = Color.gray;
                }
                else
                {
                    GetControl<UIButton>(Components.Button_Dissolution).enabled = true;
                    GetControl<UISprite>(Components.Background_Dissolution).gray = false;
                    GetControl<UILabel>(Components.Label_Dissolution).color = m_dissolutionOriginColor;
                }
            }
        }
    }

    /// <summary>
    /// Builds the destination caption from the target type. Players and S_CHAMPION targets show
    /// level, optional [guild nickname] and name. Monsters and trade cities are looked up by
    /// TargetKind, and resource targets by ResourceKind. Any other type falls back to the raw
    /// TargetName.
    /// </summary>
    private string GetTargetName( RallyInfo rallyInfo )
    {
        if ( rallyInfo.eTarget == GameDefine.eBattleUserType.PLAYER)
        {
            if ( String.IsNullOrEmpty(rallyInfo.TargetGuildNickName) )
            {
                return string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), rallyInfo.TargetLevel, rallyInfo.TargetName);
            }
            else
            {
                return string.Format("{0}{1} [{2}]{3}", PublicUIMethod.GetLevelString(), rallyInfo.TargetLevel, rallyInfo.TargetGuildNickName , rallyInfo.TargetName);
            }
        }
        else if (rallyInfo.eTarget == GameDefine.eBattleUserType.MONSTER)
        {
            // A monster or trade city kind missing from its table gives an empty caption, not the
            // raw name.
            var monsterInfo = MonsterInfo.Find(rallyInfo.TargetKind);
            if(monsterInfo != null)
            {
                return string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), rallyInfo.TargetLevel, monsterInfo.Name);
            }
            return string.Empty;
        }
        else if (rallyInfo.eTarget == GameDefine.eBattleUserType.RESOURCE)
        {
            string nameString = string.Empty;
            // Any positive bonus ratio selects the bonus name and the bonus colour; zero or a
            // negative value uses the normal name and colour.
            bool bonus = rallyInfo.ResourceBonusRatio > 0;
            var fleetInfo = ResourceFleetInfo.Find(rallyInfo.ResourceKind);
            if(bonus)
            {
                // The ratio is divided by 100 and rounded up before being put into the bonus text.
                // For example, a ratio of 250 gives Math.Ceiling(2.5) = 3, and a ratio of 1 gives
                // 1.
                string bonusName = string.Format(NTextManager.Instance.GetText(fleetInfo.BonusName), Math.Ceiling(rallyInfo.ResourceBonusRatio / 100.0));
                nameString = PublicUIMethod.GetNGUIColorString(string.Format("{0}{1} {2}" , PublicUIMethod.GetLevelString(), fleetInfo.Level, bonusName), PublicUIMethod.COLOR_FIELD_RESOURCE_BONUS);
            }
            else
            {
                nameString = PublicUIMethod.GetNGUIColorString(string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), fleetInfo.Level, NTextManager.Instance.GetText(fleetInfo.Name)), PublicUIMethod.COLOR_FIELD_RESOURCE_NORMAL);
            }
            
            return nameString;
        }
        else if(rallyInfo.eTarget == GameDefine.eBattleUserType.TRADE_CITY)
        {
            // Trade city captions carry only the localized name, with no level prefix.
            var tradeCityInfo = TradecityInfo.Find(rallyInfo.TargetKind);
            if(tradeCityInfo != null)
            {
                return string.Format("{0}", NTextManager.Instance.GetText(tradeCityInfo.Name));
            }
            return string.Empty;
        }
        else if(rallyInfo.eTarget == GameDefine.eBattleUserType.S_CHAMPION)
        {
            if ( String.IsNullOrEmpty(rallyInfo.TargetGuildNickName) )
            {
                return string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), rallyInfo.TargetLevel, rallyInfo.TargetName);
            }
            else
            {
                return string.Format("{0}{1} [{2}]{3}", PublicUIMethod.GetLevelString(), rallyInfo.TargetLevel, rallyInfo.TargetGuildNickName , rallyInfo.TargetName);
            }
        }

        // Fallback for target types not handled above.
        return string.Format("{0}", rallyInfo.TargetName);
    }

    /// <summary>
    /// Entry point for showing a rally: it stores the ID that later requests use and asks the
    /// server for the rally's troop data.
    /// </summary>
    public void SetRallyID(long rallyID)
    {
        _reqRallyID = rallyID;
        SetAssembleDetailDlg();
    }

    /// <summary>
    /// Sends GS_RALLY_TROOP_GET_REQ for _reqRallyID; an ID of 0 or less sends nothing. The packet
    /// is built lazily by the sendFunc delegate that SendBytes receives.
    /// </summary>
    private void SetAssembleDetailDlg()
    {
        if (_reqRallyID > 0)
        {
            // 결집 정보를 요청한다.
            Func<object> sendFunc = () =>
            {
                var send = PROTOCOL.FLATBUFFERS.GS_RALLY_TROOP_GET_REQ.CreateGS_RALLY_TROOP_GET_REQ(NFlatBufferBuilder.FBB, _reqRallyID);
                return send;
            };

            NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_RALLY_TROOP_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_RALLY_TROOP_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_RALLY_TROOP_GET_REQ, sendFunc, false);
        }
    }

    private void OnClick_Close()
    {
        PublicSoundMethod.PlayClickCommon();

        Close();

        // After closing, optionally asks for the guild battle report list of the user's own guild,
        // passing 0 as its first argument.
        if ( _backToGuildReportDlg )
        {
            Func<object> sendFunc = () =>
            {
                var req = PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_REQ.CreateGS_GUILD_BATTLE_REPORT_REQ(NFlatBufferBuilder.FBB, 0, NrTSingleton<User>.Instance.GUILDID);
                return req;
            };

            NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BATTLE_REPORT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BATTLE_REPORT_REQ, sendFunc, false);
        }
    }

    /// <summary>
    /// 리더가 아닌 타 유저가 결집기관으로 이동하기 위해서 결집 참여하기 버튼 클릭
    /// </summary>
    private void OnClick_RallyJoin()
    {
        // Leaders cannot join their own rally. If MessageBoxDlg.Check_CreateFleet fails, this
        // dialog is closed instead. A joinable rally opens the fleet organization flow; otherwise
        // an already-rallied alarm is shown.
        if (_rallyInfo != null)
        {
            if (m_bLeaderUI)
            {
                return;
            }

            if (! MessageBoxDlg.Check_CreateFleet())
            {
                UIFormManager.Instance.CloseUIForm<AssembleDetailDlg_new>(string.Empty);
                return;
            }

            if (_rallyInfo.Joinable)
            {
                // The callback runs after a departure side is chosen. It opens the rally variant
                // of the organization form and hands it the AttackOrganizationData_Rally built
                // here, which wraps this dialog's current _rallyInfo.
                AttackOrganizationDlg.OpenUI(delegate (GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
                {
                    AttackOrganizationDlg_Rally attackDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Rally>("AttackOrganizationDlg", "UI Root", true);
                    if (attackDlg)
                    {
                        AttackOrganizationData_Rally dataRally = data as AttackOrganizationData_Rally;
                        attackDlg.SetUI_RallyJoin(dataRally, dataRally._rallyInfo.RallyID, dataRally._rallyInfo, side);
                    }
                }, new AttackOrganizationData_Rally(_rallyInfo));

                Close();
            }
            else
            {
                PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                dlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_ALREADY_RALLIED"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            }
        }
    }

    /// <summary>
    ///  결집기관 참여 해체 버튼 처리
    /// </summary>
    private void OnClick_Dissolution()
    {
        PublicSoundMethod.PlayClickCommon();

        if(_rallyInfo != null)
        {
            // Leaders get a confirmation box, and confirming sends GS_RALLY_CANCEL_REQ. Other
            // users follow the same join path as OnClick_RallyJoin, with an extra shield warning.
            if (m_bLeaderUI)
            {
                // 리더 유저라면 해산
                MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                dlg.Set( NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
                        NTextManager.Instance.GetText("UI_POPUP_WARN_MASSATTACK_SEPARATION"),
                        NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                        delegate ()
                        {
                            // The cancel request uses _reqRallyID, the ID passed to SetRallyID,
                            // not _rallyInfo.RallyID.
                            Func<object> sendFunc = () =>
                            {
                                var send = PROTOCOL.FLATBUFFERS.GS_RALLY_CANCEL_REQ.CreateGS_RALLY_CANCEL_REQ(NFlatBufferBuilder.FBB, _reqRallyID);
                                return send;
                            };

                            NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_RALLY_CANCEL_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_RALLY_CANCEL_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_RALLY_CANCEL_REQ, sendFunc, false);

                            // Closing goes through OnClick_Close, so the click sound plays again
                            // and the guild report request is sent when _backToGuildReportDlg is
                            // set.
                            OnClick_Close();
                        },
                        NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
                        null);
            }
            else
            {
                // 다른 유저라면 결집 대열로 참여
                if (!MessageBoxDlg.Check_CreateFleet())
                {
                    UIFormManager.Instance.CloseUIForm<AssembleDetailDlg_new>(string.Empty);
                    return;
                }

                if (_rallyInfo.Joinable)
                {
                    // Decides whether to warn before joining. A resource target warns only if its
                    // field cell has an enemy fleet. Otherwise, a TargetGuildID strictly between 1
                    // and 2000 (for example 1500) does not warn, while any other ID (for example 1
                    // or 2000) does.
                    bool bNeedAlarm = false;
                    if (_rallyInfo.eTarget == GameDefine.eBattleUserType.RESOURCE)
                    {
                        // The resource is looked up on the CASTLE field map at the target cell,
                        // and its result is used without a null check.
                        FieldResource resource = FieldMapManager.Get(FieldType.CASTLE).fManager.GetFieldResourceData(_rallyInfo.TargetX, _rallyInfo.TargetY);
                        if (resource.HasEnemyFleet())
                        {
                            bNeedAlarm = true;
                        }
                    }
                    else if ((_rallyInfo.TargetGuildID > 1 && _rallyInfo.TargetGuildID < 2000))
                    {
                        bNeedAlarm = false;
                    }
                    else
                    {
                        bNeedAlarm = true;
                    }

                    // The warning appears only when it is needed and IsleStateShield reports that
                    // the local user's island is shielded. Confirming continues into the same
                    // organization flow as the branch without a warning.
                    if (bNeedAlarm &&
                        NrTSingleton<Territory>.Instance.IsleStateShield())
                    {   
                        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                        dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
                                NTextManager.Instance.GetText("UI_ITEM_PROTECT_CONFIRM_CLEAR_ALERT"),
                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                delegate ()
                                {
                                    AttackOrganizationDlg.OpenUI(delegate (GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
                                    {
                                        AttackOrganizationDlg_Rally attackDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Rally>("AttackOrganizationDlg", "UI Root", true);
                                        if (attackDlg)
                                        {
                                            AttackOrganizationData_Rally dataRally = data as AttackOrganizationData_Rally;
                                            attackDlg.SetUI_RallyJoin(dataRally, dataRally._rallyInfo.RallyID, dataRally._rallyInfo, side);
                                        }
                                    }, new AttackOrganizationData_Rally(_rallyInfo));

                                    Close();
                                },
                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
                                null, MessageBoxDlg.DlgTypeFlag.NoButtonBlue);
                    }
                    else
                    {
                        AttackOrganizationDlg.OpenUI(delegate (GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
                        {
                            AttackOrganizationDlg_Rally attackDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Rally>("AttackOrganizationDlg", "UI Root", true);
                            if (attackDlg)
                            {
                                AttackOrganizationData_Rally dataRally = data as AttackOrganizationData_Rally;
                                attackDlg.SetUI_RallyJoin(dataRally, dataRally._rallyInfo.RallyID, dataRally._rallyInfo, side);
                            }
                        }, new AttackOrganizationData_Rally(_rallyInfo));

                        Close();
                    }
                }
                else
                {
                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    dlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_ALREADY_RALLIED"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                }
            }
        }
    }

    
    /// <summary>
    /// 출격계획 단계 단축 버튼 처리
    /// </summary>
    private void OnClick_AssembleAccel()
    {
        PublicSoundMethod.PlayClickCommon();

        if(_rallyInfo != null)
        {
            // Only the rally leader may shorten the preparation time. For others the button is
            // also grayed by CheckShortenedButtonGray.
            if (!m_bLeaderUI)
            {
                return;
            }

            // A rally that only the leader has joined (CurUserCount 0 or 1) cannot be shortened,
            // and an alarm is shown instead.
            if(_rallyInfo.CurUserCount <= 1)
            {
                PopUpAlarmDlg cannotShortenAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                cannotShortenAlarm.Set(NTextManager.Instance.GetText("UI_MASSATTACK_CANNOT_SHORTEN_TIME"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                return;
            }
            
            // Item kind sent in the acceleration request.
            int itemKind = 4016;

            MessageBoxDlg shortenConfirmBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            string strTitle = NTextManager.Instance.GetText("UI_POPUP_GANGUP_DEPARTURE_TITLE");              //1회 출병 준비 진행 단축하기
            string strContent = NTextManager.Instance.GetText("UI_POPUP_GANGUP_DEPARTURE_CONTENT");           //연합 원정의 출병시간이 단축됩니다.비용을 지불 하시겠습니까? ?
            string strCheck = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK");
            string strCancle = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL");


            shortenConfirmBox.Set(strTitle, strContent, strCheck,
                     delegate ()
                     {
                         // Re-checked when the confirm button is pressed, because the dialog may
                         // have been closed and _rallyInfo nulled by CloseProcess while the box
                         // was open.
                         if (_rallyInfo == null || _rallyInfo.RallyID <= 0)
                             return;

                         Func<object> sendFunc = () =>
                         {
                             // Requests a rally-ID-based acceleration for _rallyInfo.RallyID with
                             // the item kind above, sending the user's current Gold along with it.
                             var send = PROTOCOL.FLATBUFFERS.GS_WORK_ASSEMBLE_ACCELERATION_REQ.CreateGS_WORK_ASSEMBLE_ACCELERATION_REQ(NFlatBufferBuilder.FBB, _rallyInfo.RallyID, itemKind, (byte) PROTOCOL.FLATBUFFERS.GS_WORK_ACCELARATION_TYPE.WORK_ASSEMBLE_ACCELARATION_TYPE_RALLYID, 0, NrTSingleton<User>.Instance.Gold, 0);
                             return send;
                         };

                         NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_WORK_ASSEMBLE_ACCELERATION_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_ASSEMBLE_ACCELERATION_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_ASSEMBLE_ACCELERATION_REQ, sendFunc, true);
                     },
                     strCancle,
                     null, MessageBoxDlg.DlgTypeFlag.None, null);
        }
    }

    /// <summary>
    /// Maximum number of member rows: LimitUserCount plus one, for example 4 gives 5. It
    /// dereferences _rallyInfo, so it is only valid after a rally has loaded.
    /// </summary>
    private int GetRallyLimitCount()
    {
        return (_rallyInfo.LimitUserCount + 1);
    }

    /// <summary>
    /// Disables or re-enables the shorten button and switches its sprite and label between gray and
    /// the colour captured in BindUIControls.
    /// </summary>
    private void ShortenedButtonGray(bool bGray)
    {
        if (bGray)
        {
            // 버튼을 Gray로 변경한다.
            GetControl<UIButton>(Components.Button_Shortened).enabled = false;
            GetControl<UISprite>(Components.Background_Shortened).gray = true;
            GetControl<UILabel>(Components.Label_Shortened).color = Color.gray;
        }
        else
        {
            GetControl<UIButton>(Components.Button_Shortened).enabled = true;
            GetControl<UISprite>(Components.Background_Shortened).gray = false;
            GetControl<UILabel>(Components.Label_Shortened).color = m_shortenedOriginColor;
        }
    }

    /// <summary>
    /// The shorten button is enabled only for the leader of a rally with at least two joined users.
    /// In every other case, including a non-leader of any size rally, it is grayed. It does nothing
    /// while no rally is loaded.
    /// </summary>
    private void CheckShortenedButtonGray()
    {
        if (_rallyInfo == null)
            return;

        //만약 리더가 아니거나 초대한 인원이 한명도 없을때 버튼을 Gray로 만든다.
        if ( !m_bLeaderUI || (m_bLeaderUI && _rallyInfo.CurUserCount <= 1) )
        {
            // For example, a leader with CurUserCount 1 or a non-leader both reach this branch; a
            // leader with CurUserCount 2 reaches the else branch.
            ShortenedButtonGray(true);
        }
        else
        {
            ShortenedButtonGray(false);
        }
    }

    /// <summary>
    /// 공격할 대상에 대한 정보
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public void SetFieldObject(int x, int y, FieldType fldType = FieldType.CASTLE)
    {
        // Looks up the object at cell (x, y) on the given field map; the default map is CASTLE.
        var fieldObj = FieldMapManager.Get(fldType).fManager.GetFieldObject(x, y);
        // FieldObject.CurFieldObject is a static shared selection; it is only replaced when an
        // object exists at the cell, so a miss keeps the previous selection.
        if (null != fieldObj)
        {
            FieldObject.CurFieldObject = fieldObj;
        }
    }

    /// <summary>
    /// When true, closing through OnClick_Close also sends GS_GUILD_BATTLE_REPORT_REQ for the
    /// user's guild.
    /// </summary>
    private bool _backToGuildReportDlg = false;
}
