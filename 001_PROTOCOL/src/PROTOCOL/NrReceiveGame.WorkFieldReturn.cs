/*
 * Handles server packets about field and building work: guild work completion, fleet return, the
 * full field-work list, guild active skill completion, hospital cure completion, master buff
 * support and work rewards. Each ByteBuffer handler opens a FlatBuffers PacketPool in a using
 * block, reads the packet root from the buffer, and reads all fields inside that block. The
 * handlers then update shared singleton state (Guild, Territory, User, Inventory) and refresh any
 * UI forms that UIFormManager has open. Both hospital completion packets, the ACK and the NFY,
 * pass their data to one overload that does the work.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.GAME;
using ValtaNix;
using PROTOCOL.COMMON;

namespace PROTOCOL
{
    partial class NrReceiveGame
    {

        /// <summary>
        /// Applies a guild work-completion notice to the main field. CommandType 21 sets a guild
        /// skill level and refreshes the research dialogs. CommandType 17 or 18 builds a field
        /// object for a guild building at the reported cell and records the building in the guild's
        /// list. Any other CommandType only passes the field-map check and changes nothing.
        /// </summary>
        public static void GS_WORK_FIELD_GUILD_COMPLETE_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_GUILD_COMPLETE_NFY>())
            {
                // rev reads straight from bytebuff through the FlatBuffers accessor, so every
                // field read below happens while the pool is still in scope.
                var rev = PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_GUILD_COMPLETE_NFY.GetRootAsGS_WORK_FIELD_GUILD_COMPLETE_NFY(bytebuff, pool.NewPacket());
                // Only the main field is handled. If its map is not loaded, the notice is logged
                // and dropped, so neither guild state nor UI changes.
                GameLogic.Field.FieldType t = GameLogic.Field.FieldType.MAIN_FIELD;

                if (FieldMapManager.Get(t) == null)
                {
                    NDream.WDebug.FLogError("GS_WORK_FIELD_GUILD_COMPLETE_NFY");
                    return;
                }

                // The current guild gets the new skill level in the first branch and the building
                // records in the second.
                Guild g = NrTSingleton<GuildManager>.Instance.GetGuild();

                //연구
                if (rev.CommandType == 21)
                {
                    // Status is narrowed to a byte before it is stored. Ship stats are
                    // recalculated right after SetSkill, so the refresh runs after the new level
                    // is set.
                    g.SetSkill(rev.Kind, rev.Level, (byte)rev.Status);

                    NrTSingleton<User>.Instance.RefreshShipStat();

                    // Kinds of 20000 and above are looked up in the research UI table, lower kinds
                    // in the skill UI table. For example, Kind 20005 uses GuildResearchUiInfo and
                    // Kind 150 uses GuildSkillUiInfo. Both branches fill the same message key with
                    // the entry's translated Name, and the popup appears only when the lookup
                    // finds an entry.
                    if (20000 <= rev.Kind)
                    {
                        var resInfo = Datas.GuildResearchUiInfo.Find(rev.Kind);

                        if (resInfo != null)
                        {
                            var popUpAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                            popUpAlarm.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_RESEARCH_COMPLETE_MESSAGE"), NTextManager.Instance.GetText(resInfo.Name)),
                        "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                        }
                    }
                    else
                    {
                        var skillInfo = Datas.GuildSkillUiInfo.Find(rev.Kind);

                        if (skillInfo != null)
                        {
                            var popUpAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                            popUpAlarm.Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_RESEARCH_COMPLETE_MESSAGE"), NTextManager.Instance.GetText(skillInfo.Name)),
                            "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                        }                        
                    }
                    
                    // When the older research dialog exists, the five resource amounts of the
                    // required-asset record for this kind are zeroed. The dialog is then refreshed
                    // only if it is visible, and the detail dialog is closed.
                    if (null != UIFormManager.Instance.FindUIForm<GuildResearchDlg>("GuildResearchDlg"))
                    {
                        var research = NrTSingleton<GuildManager>.Instance.GetRequreAsset(NrTSingleton<User>.Instance.GUILDID, 2, rev.Kind, 0);
                        research.i64Food = 0;
                        research.i64Oil = 0;
                        research.i64Iron = 0;
                        research.i64Silver = 0;
                        research.i64Gold = 0;

                        GuildResearchDlg dlg = UIFormManager.Instance.GetUIForm<GuildResearchDlg>("GuildResearchDlg");
                        if (null != dlg && true == dlg.Visible)
                        {
                            dlg.Refresh();
                        }
                        if (null != UIFormManager.Instance.FindUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2"))
                        {
                            GuildResearchDetailDlg2 resDetailDlg = UIFormManager.Instance.GetUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2");
                            if (null != resDetailDlg && true == dlg.Visible)
                            {
                                resDetailDlg.Close();
                            }
                        }
                    }
                    // Does the same for the newer research dialog but calls RefreshControl. Here
                    // the detail dialog is closed whenever it exists, with no visibility check.
                    if (null != UIFormManager.Instance.FindUIForm<GuildResearchDlg_new>("GuildResearchDlg_new"))
                    {
                        var research = NrTSingleton<GuildManager>.Instance.GetRequreAsset(NrTSingleton<User>.Instance.GUILDID, 2, rev.Kind, 0);
                        research.i64Food = 0;
                        research.i64Oil = 0;
                        research.i64Iron = 0;
                        research.i64Silver = 0;
                        research.i64Gold = 0;

                        GuildResearchDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildResearchDlg_new>("GuildResearchDlg_new");
                        if (null != dlg && true == dlg.Visible)
                        {
                            dlg.RefreshControl();
                        }
                        if (null != UIFormManager.Instance.FindUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2"))
                        {
                            GuildResearchDetailDlg2 resDetailDlg = UIFormManager.Instance.GetUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2");
                            if (null != resDetailDlg)
                            {
                                resDetailDlg.Close();
                            }
                        }
                    }
                }
                else if (rev.CommandType == 17 || rev.CommandType == 18)
                {
                    // Builds the field object for a guild building. Occupancy is set only for the
                    // seven kinds listed; any other kind keeps the value FieldObjBuilder starts
                    // with.
                    GameLogic.Field.FieldObjBuilder fieldObj = new GameLogic.Field.FieldObjBuilder();
                    //리얼의 occupancy.
                    if (rev.Kind == 1411)
                        fieldObj.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_FLAG;
                    else if (rev.Kind == 1421)
                        fieldObj.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_BATTLE;
                    else if (rev.Kind == 1401)
                        fieldObj.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_ENERGY;
                    else if (rev.Kind == 1431)
                        fieldObj.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_ENERGYSTORE;
                    else if (rev.Kind == 1441)
                        fieldObj.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_PORT;
                    else if (rev.Kind == 1601)
                        fieldObj.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_WARMONUMENT;
                    else if (rev.Kind == 1701)
                        fieldObj.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_TOWER;

                    // The object sits at the reported cell. userSN is zero and uid carries the
                    // guild ID.
                    fieldObj.x = rev.CellX;
                    fieldObj.y = rev.CellY;
                    fieldObj.userSN = 0;

                    // The title is set only when building data exists for this kind and level, in
                    // the form "[GuildName]BuildingName". titleTextKey keeps the untranslated key.
                    var building = Datas.GuildBuildingInfo.Find(rev.Kind, rev.Level);
                    if (building != null)
                    {
                        fieldObj.title = string.Format("[{0}]{1}", NrTSingleton<GuildManager>.Instance.GetGuildName(), NTextManager.Instance.GetText(building.Name));
                        fieldObj.titleTextKey = building.Name;
                    }

                    fieldObj.level = rev.Level;
                    fieldObj.ndtKind = rev.Kind;
                    // ndtKind keeps the raw packet kind, while realKind is converted through
                    // Recycler using the Guild recycle type.
                    fieldObj.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Guild, rev.Kind);
                    fieldObj.fieldType = t;
                    fieldObj.uid = rev.GuildID;

                    // 신규건설일경우
                    if (rev.Level == 0)
                    {
                        // Level 0 is a new build: a fresh record is added to the guild and the
                        // object is always placed. For higher levels, the existing record at the
                        // same cell is overwritten in place, and the object is placed only when
                        // such a record is found.
                        FIELD_GUILD_INFO guildBuildInfo = new FIELD_GUILD_INFO();
                        guildBuildInfo.Kind = rev.Kind;
                        guildBuildInfo.Level = rev.Level;
                        guildBuildInfo.Cell_X = rev.CellX;
                        guildBuildInfo.Cell_Y = rev.CellY;
                        guildBuildInfo.HP = rev.HP;
                        guildBuildInfo.Status = (byte)rev.Status;
                        guildBuildInfo.DisposTime = rev.DisposTime;
                        g.AddBuildInfo(guildBuildInfo);

                        FieldMapManager.Get(t).fManager.AddFieldObjectInstance(fieldObj);
                    }
                    else
                    {
                        FIELD_GUILD_INFO guildBuildInfo = g.GetLocationBuildInfoFromCell(rev.CellX, rev.CellY);
                        if (guildBuildInfo != null)
                        {
                            guildBuildInfo.Kind = rev.Kind;
                            guildBuildInfo.Level = rev.Level;
                            guildBuildInfo.Cell_X = rev.CellX;
                            guildBuildInfo.Cell_Y = rev.CellY;
                            guildBuildInfo.HP = rev.HP;
                            guildBuildInfo.Status = (byte)rev.Status;
                            guildBuildInfo.DisposTime = rev.DisposTime;

                            FieldMapManager.Get(t).fManager.AddFieldObjectInstance(fieldObj);
                        }
                    }

                    // The building list grid is updated only when that dialog exists and is
                    // visible.
                    if (null != UIFormManager.Instance.FindUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new"))
                    {
                        GuildBuildingListDlg_new buildingListDlg = UIFormManager.Instance.GetUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
                        if (buildingListDlg && buildingListDlg.Visible)
                        {
                            buildingListDlg.UpdateGridItem();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the server's reply to a fleet-return command. It copies the new command state
        /// into the ship group's local and server field-work records, then gathers path points,
        /// ship kinds, sail paintings, durability rates and aircraft. These go to the main field
        /// map to start the movement. Last, it charges the item or gold cost and closes the fleet
        /// selection dialog.
        /// </summary>
        public static void GS_WORK_FIELD_RETURN_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_RETURN_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_RETURN_ACK rev = PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_RETURN_ACK.GetRootAsGS_WORK_FIELD_RETURN_ACK(bytebuff, pool.NewPacket());
                // Any result other than success ends handling at once. No error handler is called,
                // unlike in GS_WORK_REWARD_ACK.
                if (eRESULT.SUCC != (eRESULT)rev.Result)
                {
                    return;
                }

                // 함대귀환
                FieldWorkInfo itsFieldWork = NrTSingleton<Territory>.Instance.GetMyFieldWorkFromShipGroupIDX(rev.ShipGroupID);
                // Without a local field work for this ship group there is nothing to move, so the
                // packet is ignored even if a server copy exists.
                if (itsFieldWork == null)
                {
                    return;
                }

                // The local record gets only command, move type and times; its start and end cells
                // stay unchanged, and those are the cells the field map receives below.
                itsFieldWork.commandType = (byte)rev.CommandType;
                itsFieldWork.moveType = (byte)rev.MoveType;
                itsFieldWork.startTime = (int)rev.StartTime;
                itsFieldWork.compleateTime = (int)rev.CompleteTime;

                // The server copy also takes the cells and the auto-repair flag. If it is missing,
                // the rally step below is skipped.
                FieldWorkInfo itsFieldServerWork = NrTSingleton<Territory>.Instance.GetServerFieldWorkFromShipGroupIDX(rev.ShipGroupID);
                if (itsFieldServerWork != null)
                {
                    itsFieldServerWork.commandType = (byte)rev.CommandType;
                    itsFieldServerWork.moveType = (byte)rev.MoveType;
                    itsFieldServerWork.startTime = (int)rev.StartTime;
                    itsFieldServerWork.compleateTime = (int)rev.CompleteTime;
                    itsFieldServerWork.start_cell_X = rev.StartCellX;
                    itsFieldServerWork.start_cell_Y = rev.StartCellY;
                    itsFieldServerWork.end_cell_X = rev.EndCellX;
                    itsFieldServerWork.end_cell_Y = rev.EndCellY;
                    itsFieldServerWork.autoRepair = rev.AutoRepair;
                }

                GameLogic.Field.FieldType t = GameLogic.Field.FieldType.MAIN_FIELD;
                FieldMapMono fieldMapMono = FieldMapManager.Get(t);

                List<int> itsShipKindList = new List<int>();
                List<float> itsShipHpRateList = new List<float>();

                // The map's cached path list is reused: it is cleared, filled with the packet's
                // points in order, and that same list instance is passed to the field map.
                List<Vector2> itsPaths = fieldMapMono.GetCleanCachedPaths();
                itsPaths.Clear();
                for (int i = 0; i < rev.PathsLength; ++i)
                {
                    PROTOCOL.FLATBUFFERS.VECTOR2 possitionInDLL_BaseStructure = rev.GetPaths(i);
                    itsPaths.Add(new Vector2(possitionInDLL_BaseStructure.XPos, possitionInDLL_BaseStructure.YPos));
                }

                // Ship kinds of zero or less count as empty slots and are dropped, so the list can
                // be shorter than ShipKindLength.
                for (int i = 0; i < rev.ShipKindLength; ++i)
                {
                    if (rev.GetShipKind(i) > 0)
                    {
                        itsShipKindList.Add(rev.GetShipKind(i));
                    }
                }

                List<SHIP_SAIL_PAINTING> itsSailPaintings = new List<SHIP_SAIL_PAINTING>();
                itsSailPaintings.Clear();
                // Paintings whose ShipID is zero or less are dropped in the same way; each kept
                // one is copied into a new SHIP_SAIL_PAINTING.
                for (int i = 0; i < rev.ShipSailPaintingInfoLength; ++i)
                {
                    if (rev.GetShipSailPaintingInfo(i).ShipID > 0)
                    {

                        SHIP_SAIL_PAINTING itsSailPainting = new SHIP_SAIL_PAINTING(0);
                        itsSailPainting.Set(rev.GetShipSailPaintingInfo(i));
                        itsSailPaintings.Add(itsSailPainting);
                    }
                }
                List<CARRIER_SAIL_PAINTING> itsCarrierPaintings = new List<CARRIER_SAIL_PAINTING>();
                itsCarrierPaintings.Clear();

                // Durability comes from the client's own ship data for the group, not from the
                // packet.
                List<long> shipGroup_ShipIDs = NrTSingleton<User>.Instance.GetShipIDFromGroupID(rev.ShipGroupID);

                List<float> ship_durability_rate = new List<float>();
                // Each rate is current durability divided by maximum as a float; for example, 750
                // of 1000 gives 0.75. Ships that are not found are skipped, so this list can have
                // fewer entries than shipGroup_ShipIDs.
                for (int i = 0; i < shipGroup_ShipIDs.Count; ++i)
                {
                    float itsShipHpRate = 0;
                    Ship itsShip = NrTSingleton<User>.Instance.GetShipInfo(shipGroup_ShipIDs[i]);
                    if (itsShip != null)
                    {
                        //[page : 서버=>클라이언트]함대 데이타가 갱신되는 시점이 다른 곳은 잘못된 값이 출력됨. (Battle 진입전 잘못된 hp 계산시시작)
                        itsShipHpRate = itsShip.ShipDuability / (float)itsShip.GetMaxDurability();
                        ship_durability_rate.Add(itsShipHpRate);
                    }
                }

                List<long> squadronIDs = NrTSingleton<User>.Instance.GetSquadronIDFromGroupID(rev.ShipGroupID);
                List<FleetCommand.AircraftsInfo> shipAircrafts = new List<FleetCommand.AircraftsInfo>();
                // Each squadron that is found adds its aircraft kind, count and HP rate; squadrons
                // that are not found are skipped.
                if(squadronIDs.Count > 0)
                {
                    for(int i=0; i<squadronIDs.Count; ++i)
                    {
                        Squadron squadron = NrTSingleton<User>.Instance.GetSquadron(squadronIDs[i]);
                        if (squadron != null)
                        {
                            shipAircrafts.Add(new FleetCommand.AircraftsInfo
                                (squadron.m_iAircraftKind
                                , squadron.m_sAircraftCount
                                , squadron.m_iHPRate));
                        }
                    }
                }
                List<ARMY_FREIGHT_INFO> plans = new List<ARMY_FREIGHT_INFO>();
                plans.Clear();


                // 랠리 이동명령일 경우에
                if (rev.RallyID > 0 && itsFieldServerWork != null)
                {
                    // For a rally move that has a server copy, the server record's fields, the
                    // packet's four values and an empty freight list are passed to AddFieldWork.
                    NrTSingleton<Territory>.Instance.AddFieldWork(itsFieldServerWork.shipGroupIDX, itsFieldServerWork.ShipID.ToArray(),
                        itsFieldServerWork.m_lSquadronIDs, itsFieldServerWork.commandType, itsFieldServerWork.moveType, itsFieldServerWork.storyID,
                        itsFieldServerWork.start_cell_X, itsFieldServerWork.start_cell_Y, itsFieldServerWork.end_cell_X, itsFieldServerWork.end_cell_Y,
                        itsFieldServerWork.startTime, itsFieldServerWork.compleateTime, rev.Value1, rev.Value2, rev.Value3, rev.Value4,
                        itsFieldServerWork.userID, itsFieldServerWork.autoRepair, plans);
                }

                // The field map gets the local record's cells and times, the packet's four values
                // as an array, and the collected lists. The carrier painting is a new default
                // instance, and the other trailing arguments are fixed literals.
                fieldMapMono.Revc_GS_FIELD_COMMAND_ACK(
                    itsFieldWork.commandType, itsFieldWork.moveType, itsFieldWork.shipGroupIDX,
                    itsFieldWork.start_cell_X, itsFieldWork.start_cell_Y, itsFieldWork.end_cell_X, itsFieldWork.end_cell_Y,
                    itsFieldWork.startTime, itsFieldWork.compleateTime, itsFieldWork.userID,
                    new long[] { 
                        rev.Value1, rev.Value2, rev.Value3, rev.Value4 }, itsPaths, itsShipKindList, ship_durability_rate
                    , itsSailPaintings, shipAircrafts, new CARRIER_SAIL_PAINTING(), "", 0.0f, 0.0f, 0.0f
                    , true, null, 1, itsFieldWork.autoRepair);

                // If MainTopDlg cannot be obtained, the move has already started, but the cost and
                // dialog updates below are skipped.
                MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg");

                if (mainTopDlg == null)
                {
                    return;
                }

                // When ItemKind is positive, ItemCount is taken off the held count; for example,
                // 10 held and ItemCount 3 leaves 7. Otherwise gold is overwritten with the
                // packet's total, cast to int, and the resource display is updated.
                NrTSingleton<Territory>.Instance.FieldWorkStateShowUI(false);
                if (0 < rev.ItemKind)
                {
                    NrTSingleton<Inventory>.Instance.SetItemNum(rev.ItemKind,
                        NrTSingleton<Inventory>.Instance.GetItemKindNum(rev.ItemKind) - rev.ItemCount);
                }
                else
                {
                    NrTSingleton<User>.Instance.Gold = (int)rev.Gold;
                    PublicUIMethod.UpdateResources();
                }

                // The fleet selection dialog is closed if it exists.
                if(null != UIFormManager.Instance.FindUIForm<FleetSelectDlg>("FleetSelectDlg"))
                {
                    FleetSelectDlg fleetSelectDlg = UIFormManager.Instance.GetUIForm<FleetSelectDlg>("FleetSelectDlg");
                    if (fleetSelectDlg)
                    {
                        fleetSelectDlg.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the whole local field-work list with the server's copy: ClearFieldWork runs
        /// first, then AddFieldWork runs once per entry, with storyID passed as 0. For MoveType 78
        /// it also sends a trade request for that ship group. After all entries are added, the
        /// fleet-trade tutorial starts if IsTradecityTroop is true.
        /// </summary>
        public static void GS_WORK_FIELD_USER_GET_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_USER_GET_NFY>())
            {
                PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_USER_GET_NFY rev = PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_USER_GET_NFY.GetRootAsGS_WORK_FIELD_USER_GET_NFY(bytebuff, pool.NewPacket());
                // Because the list is cleared before the loop, a WorkCnt of zero leaves no field
                // works.
                NrTSingleton<Territory>.Instance.ClearFieldWork();

                for (int j = 0; j < rev.WorkCnt; j++)
                {
                    PROTOCOL.FLATBUFFERS.FIELD_WORK work_info = rev.GetFieldWorkInfo(j);

                    // Ships are always read into 5 fixed slots and squadrons into 7, whatever the
                    // entry holds.
                    long[] ships = new long[5];
                    for (int s = 0; s < 5; ++s)
                    {
                        ships[s] = work_info.GetShipIDX(s);
                    }

                    long[] squadrons = new long[7];
                    for (int a = 0; a < 7; ++a)
                    {
                        squadrons[a] = work_info.GetSquadronID(a);
                    }
                    List<ARMY_FREIGHT_INFO> itsArmyFreights = new List<ARMY_FREIGHT_INFO>();
                    itsArmyFreights.Clear();
                    // Freight entries that read as null are skipped. Each kept entry becomes an
                    // ARMY_FREIGHT_INFO with group, type, kind and current and maximum lodage.
                    for (int i = 0; i < work_info.ArmyFreightLength; ++i)
                    {
                        PROTOCOL.FLATBUFFERS.ARMY itsArmy = work_info.GetArmyFreight(i);
                        if (itsArmy == null)
                        {
                            continue;
                        }

                        itsArmyFreights.Add(new ARMY_FREIGHT_INFO(itsArmy.ShipGroupID, itsArmy.FreightType, itsArmy.FreightKind, itsArmy.CurLodage, itsArmy.MaxLodage));
                    }

                    NrTSingleton<Territory>.Instance.AddFieldWork(work_info.ShipGroupIDX, ships, squadrons, work_info.CommandType, work_info.MoveType, 0,
                        work_info.StartCellX, work_info.StartCellY, work_info.EndCellX, work_info.EndCellY, work_info.StartTime, work_info.CompleteTime, work_info.Value1, work_info.Value2, work_info.Value3, work_info.Value4, work_info.UID, work_info.AutoRepair, itsArmyFreights);

                    if (78 == work_info.MoveType)
                    {
                        // The lambda captures this iteration's work_info and builds the request
                        // when SendBytes calls it, using Value1 cast to int, the ship group index,
                        // and 0. SendBytes takes the ACK id first and the REQ id second.
                        System.Func<object> sendMessage = () =>
                                {
                                    // 함대 교역소 Pic 받기
                                    FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ> req = PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ.CreateGS_SHIPGROUP_TRADE_GET_REQ(NFlatBufferBuilder.FBB,
                                        (int)work_info.Value1,
                                        work_info.ShipGroupIDX,
                                        0);
                                    return req;
                                };
                        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIPGROUP_TRADE_GET_ACK, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIPGROUP_TRADE_GET_REQ, sendMessage);
                    }

                    // This runs once per entry, so with no entries it is never called.
                    NrTSingleton<Territory>.Instance.FieldWorkStateShowUI(false);
                }

                // The tutorial check runs only after every entry has been added, so it sees the
                // full new list.
                if (NrTSingleton<Territory>.Instance.IsTradecityTroop())
                {
                    NrTSingleton<TutorialManager>.Instance.OnNewTutorial((int)TUTORIAL_TYPE.FLEET_TRADE);
                }
            }
        }


        /// <summary>
        /// On success, removes the guild buff, the work data and the instant work for the WorkID,
        /// then recalculates ship stats. A failed result changes nothing.
        /// </summary>
        public static void GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY>())
            {
                var rev = PROTOCOL.FLATBUFFERS.GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY.GetRootAsGS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY(bytebuff, pool.NewPacket());
                if (eRESULT.SUCC == (eRESULT)rev.Result)
                {
                    NrTSingleton<User>.Instance.RemoveGuildActiveBuff(rev.BuffKind);
                    NrTSingleton<Territory>.Instance.RemoveWorkData(rev.WorkID);
                    NrTSingleton<Territory>.Instance.RemoveWorkInstant(rev.WorkID);
                    NrTSingleton<User>.Instance.RefreshShipStat();
                }
            }
        }


        public static void GS_WORK_HOSPITAL_COMPLETE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_HOSPITAL_COMPLETE_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_WORK_HOSPITAL_COMPLETE_ACK ack = PROTOCOL.FLATBUFFERS.GS_WORK_HOSPITAL_COMPLETE_ACK.GetRootAsGS_WORK_HOSPITAL_COMPLETE_ACK(bytebuff, pool.NewPacket());
                // Parsing and handling are split so the NFY handler can reuse the same logic with
                // its nested Data.
                GS_WORK_HOSPITAL_COMPLETE_ACK(ack);
            }
        }

        /// <summary>
        /// Shared by the hospital completion ACK and NFY. The reward-standby entry is removed
        /// first, so that step happens even when the early returns below stop the rest because
        /// User, the kind-19 building controller or the hospital is missing.
        /// </summary>
        public static void GS_WORK_HOSPITAL_COMPLETE_ACK(PROTOCOL.FLATBUFFERS.GS_WORK_HOSPITAL_COMPLETE_ACK ack)
        {
            if (null != NrTSingleton<Territory>.Instance)
            {
                NrTSingleton<Territory>.Instance.RemoveWorkRewardStandby(ack.WorkID);
            }

            if (null == NrTSingleton<User>.Instance)
            {
                return;
            }

            TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind(19);

            if (null == buildingController)
            {
                return;
            }

            Hospital hospital = NrTSingleton<User>.Instance._Hospital;
            if (null == hospital)
            {
                return;
            }

            // Unit kinds and counts are parallel arrays, and the loop stops at the shorter one.
            // Entries with kind zero or less, or a negative count, are skipped.
            for (int i = 0; i < ack.UnitKindLength; ++i)
            {
                if (i >= ack.UnitCountLength)
                {
                    break;
                }
                if (ack.GetUnitKind(i) <= 0 || ack.GetUnitCount(i) < 0)
                {
                    continue;
                }

                int patientCnt = 0;
                UNIT_INFO unitInfo = NrTSingleton<Territory>.Instance.GetUnitData(ack.GetUnitKind(i));
                if (null != unitInfo)
                {
                    // The cured amount is the new count minus the stored count. For example, 40
                    // stored and 55 in the packet passes 15 to CompleteCure and stores 55. With no
                    // unit data, CompleteCure gets 0.
                    patientCnt = ack.GetUnitCount(i) - unitInfo.i32Cnt;
                    unitInfo.i32Cnt = ack.GetUnitCount(i);
                }
                hospital.CompleteCure(ack.GetUnitKind(i), patientCnt);
            }

            WORK_INFO itsWork = buildingController.BuildingData.workInfo;
            if (null != itsWork)
            {
                // Setting the completion time equal to the start time before SetWorking passes the
                // work on as already ended.
                itsWork.COMPLETETIME = itsWork.STARTTIME;
                buildingController.SetWorking(itsWork);
            }

            // If no patients remain, the free-working state is deleted; otherwise only the head-up
            // dialog is hidden.
            if (hospital.HasPatient() == false)
            {
                buildingController.DeleteFreeWorking();
            }
            else
            {
                buildingController.ShowHeadupDlg(false);
            }

            // The acceleration dialog reloads its data only if it exists and is visible.
            if (null != UIFormManager.Instance.FindUIForm<AccelerationDlg>("AccelerationDlg"))
            {
                AccelerationDlg dlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg");
                if (dlg != null && true == dlg.Visible)
                {
                    dlg.UpdateData();
                }
            }

            // The work's UI state is hidden and its record removed by IDX. This runs after
            // SetWorking and the dialog refresh above, which still use the work.
            if (null != itsWork)
            {
                NrTSingleton<Territory>.Instance.WorkStateHideUI(itsWork.IDX);
                NrTSingleton<Territory>.Instance.RemoveWorkData(itsWork.IDX);
            }

            // Finally asks the server for fresh hospital data with argument 0, passing
            // GS_HOSPITAL_GET_ACK as the expected reply id.
            System.Func<object> sendMessage = () =>
            {
                FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GS_HOSPITAL_GET_REQ> req = PROTOCOL.FLATBUFFERS.GS_HOSPITAL_GET_REQ.CreateGS_HOSPITAL_GET_REQ(NFlatBufferBuilder.FBB,
                    0);
                return req;
            };

            NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_HOSPITAL_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_HOSPITAL_GET_ACK, PROTOCOL.GAME.ID.ePACKET_ID.GS_HOSPITAL_GET_REQ, sendMessage);
        }

        public static void GS_WORK_HOSPITAL_COMPLETE_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_HOSPITAL_COMPLETE_NFY>())
            {
                PROTOCOL.FLATBUFFERS.GS_WORK_HOSPITAL_COMPLETE_NFY nfy = PROTOCOL.FLATBUFFERS.GS_WORK_HOSPITAL_COMPLETE_NFY.GetRootAsGS_WORK_HOSPITAL_COMPLETE_NFY(bytebuff, pool.NewPacket());
                GS_WORK_HOSPITAL_COMPLETE_ACK(nfy.Data);
            }
        }

        public static void GS_WORK_HOSPITAL_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_HOSPITAL_SET_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_WORK_HOSPITAL_SET_ACK ack = PROTOCOL.FLATBUFFERS.GS_WORK_HOSPITAL_SET_ACK.GetRootAsGS_WORK_HOSPITAL_SET_ACK(bytebuff, pool.NewPacket());
                // The set acknowledgement's nested Data goes to the treatment-type handler.
                GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK(ack.Data);
            }
        }

        /// <summary>
        /// On success, updates the supported master with kind, level and experience, plus 0 and
        /// long.MaxValue as the last two arguments, then recomputes the supported-master buff.
        /// </summary>
        public static void GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY>())
            {
                var rev = PROTOCOL.FLATBUFFERS.GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY.GetRootAsGS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY(bytebuff, pool.NewPacket());
                if (eRESULT.SUCC == (eRESULT)rev.Result)
                {
                    NrTSingleton<User>.Instance.SupportedMasters.UpdateMaster(
                        rev.Master.Kind,
                        rev.Master.Level,
                        rev.Master.Exp,
                        0,
                        long.MaxValue);
                    NrTSingleton<User>.Instance.SupportedMasters.UpdateBuff();
                }
            }
        }

        public static void GS_WORK_POWCAMP_COMPLETE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_POWCAMP_COMPLETE_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_WORK_POWCAMP_COMPLETE_ACK rev = PROTOCOL.FLATBUFFERS.GS_WORK_POWCAMP_COMPLETE_ACK.GetRootAsGS_WORK_POWCAMP_COMPLETE_ACK(bytebuff);
            }
        }


        /// <summary>
        /// A failed result is passed to ErrorNetworkHandler.OnError; a successful one needs no
        /// further handling here.
        /// </summary>
        public static void GS_WORK_REWARD_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WORK_REWARD_ACK>())
            {
                var rev = PROTOCOL.FLATBUFFERS.GS_WORK_REWARD_ACK.GetRootAsGS_WORK_REWARD_ACK(bytebuff, pool.NewPacket());
                if (rev.Result != (int)eRESULT.SUCC)
                {
                    ErrorNetworkHandler.OnError(rev.Result);
                    return;
                }
            }
        }
    }
}
