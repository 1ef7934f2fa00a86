/*
 * Handles a set of server packets: each public static method reads a FlatBuffers root table from
 * the ByteBuffer, through a PacketPool in a using block or directly, then updates the field map,
 * singletons such as Inventory, Territory and GuildManager, or open UI forms. Monster broadcasts
 * share CreateMonster. Removal either calls RemoveMonsterAfter at once or, for a house at the
 * stored manual-battle position before that battle starts, goes through CoRemoveMonster, which
 * recreates the house, waits one second and then removes it. Error results go to
 * ErrorNetworkHandler, sometimes with a custom popup set on its shared static DEFAULTPARAM.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using GameLogic.Field;
using ValtaNix;
using Datas;
using Recycler;
using PROTOCOL;
using DEFINE;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using static Util;
using FlatBuffers;
using NDream;
using Vector3 = UnityEngine.Vector3;
using static DEFINE.GameDefine;


namespace PROTOCOL
{
    partial class NrReceiveGame
    {
        #region MY
        /// <summary>
        /// Applies a monster-house broadcast. When CreateMonster is set, the house is added to the
        /// field. Otherwise the house at PosX/PosY is removed, and an open MonsterInfo_Dlg is told
        /// about the deletion first.
        /// </summary>
        public static void GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY(ByteBuffer bytebuff)
        {
            // The packet object comes from packet_pool.NewPacket(), and the pool is disposed when
            // the using block ends, including on the early returns below.
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY> packet_pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY>())
            {
                PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY packet = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY.GetRootAsGS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY(bytebuff, packet_pool.NewPacket());

                // With no current field map there is nothing to add to or remove from, so the
                // packet is dropped. Get() is called again further down rather than cached.
                if (FieldMapManager.Get() == null)
                {
                    return;
                }

                PROTOCOL.FLATBUFFERS.FIELD_MONSTER_HOUSE monsterHouse = packet.MonsterHouse;
                if (packet.CreateMonster)
                {
                    CreateMonster(monsterHouse);
                }
                else
                {
                    // GetUIForm is given the form name and the "UI Root" parent. The null check
                    // means a closed dialog simply misses the notice.
                    MonsterInfo_Dlg monsterInfoDlg = UIFormManager.Instance.GetUIForm<MonsterInfo_Dlg>("MonsterInfo_Dlg", "UI Root");
                    if (monsterInfoDlg != null)
                    {
                        monsterInfoDlg.MonsterHouseDeleteNfy(packet.MonsterHouse.PosX, packet.MonsterHouse.PosY);
                    }

                    // A house at the recorded manual-battle cell, with no manual battle started
                    // yet, is handed to the coroutine. The coroutine creates it again and removes
                    // it one second later instead of removing it now. The return still runs the
                    // using block's disposal.
                    if (FieldMapManager.CheckManualBattleMonsterPos(packet.MonsterHouse.PosX, packet.MonsterHouse.PosY) &&
                        !ManualBattleManager.IsStartManualBattle)
                    {
                        StaticCoroutine.DoCoroutine(CoRemoveMonster(monsterHouse));
                        return;
                    }
                    else
                    {
                        // Immediate removal passes the packet's Effect value. The coroutine path
                        // calls the two-argument overload instead.
                        FieldMapManager.Get().RemoveMonsterAfter(packet.MonsterHouse.PosX, packet.MonsterHouse.PosY, packet.Effect);
                    }
                }
            }
        }
        /// <summary>
        /// Clears the stored manual-battle position to (0, 0) before anything else, so a later
        /// broadcast for the same cell no longer matches and takes the immediate path. The
        /// coroutine ends at once unless the current coroutine state is a FieldStage.
        /// </summary>
        private static IEnumerator CoRemoveMonster(PROTOCOL.FLATBUFFERS.FIELD_MONSTER_HOUSE monsterHouse)
        {
            FieldMapManager.SetManualBattleMonsterPos(0, 0);

            if (GameMain.Instance.GetCurCoState().GetType() != typeof(FieldStage))
            {
                yield break;
            }

            // Polls once per frame until the field map component is active and enabled. Creating
            // and removing the object before then would act on an inactive map.
            while (!FieldMapManager.Get().isActiveAndEnabled)
            {
                yield return null;
            }

            CreateMonster(monsterHouse);

            // WaitForSeconds uses scaled game time, so a changed time scale stretches or shrinks
            // this one-second gap.
            yield return new WaitForSeconds(1.0f);

            FieldMapManager.Get().RemoveMonsterAfter(monsterHouse.PosX, monsterHouse.PosY);
        }

        /// <summary>
        /// Builds a field object for a monster house at PosX/PosY and adds it to the field manager
        /// of FieldMapManager.Get(). Callers reach this only after Get() has returned non-null,
        /// either in the handler's check or in the coroutine's wait loop. The server's Level is
        /// used both as ndtKind and as the key into MonsterHouseInfo.
        /// </summary>
        private static void CreateMonster(PROTOCOL.FLATBUFFERS.FIELD_MONSTER_HOUSE monsterHouse)
        {
            FieldObjBuilder bulider = new FieldObjBuilder();
            bulider.cell.occupancy = Field.Occupancy.MONSTER;
            bulider.x = monsterHouse.PosX;
            bulider.y = monsterHouse.PosY;
            bulider.ndtKind = monsterHouse.Level;
            bulider.withdrawtime = monsterHouse.WithdrawTime;
            bulider.variation = 0;
            // When no MonsterHouseInfo row matches, level, realKind, uid, title, titleTextKey and
            // size are left at whatever FieldObjBuilder sets by default, and the object is still
            // added.
            Datas.MonsterHouseInfoData monsterlistInfo = Datas.MonsterHouseInfo.Find(monsterHouse.Level);
            if (monsterlistInfo != null)
            {
                bulider.level = (short)monsterlistInfo.MonsterHouseLevel;
                //몬스터 축사 비주얼시작 : 몬스터 축사레벨별 비주얼
                int level = monsterlistInfo.MonsterHouseLevel / 5;
                // The visual tier is MonsterHouseLevel / 5, clamped to 1..6. For example, level 17
                // gives 3, level 3 gives 0 which becomes 1, and level 40 gives 8 which becomes 6.
                if (level <= 0) level = 1;
                else if (level >= 7) level = 6;

                // The kind id is looked up under RecycleType.MONSTERHOUSE with 1100 plus the tier,
                // so the six tiers map to 1101 through 1106. Level 17 therefore uses 1103.
                bulider.realKind = Recycler.KindId.GetKindValue(RecycleType.MONSTERHOUSE, 1100 + level);
                //몬스터 축사 비주얼 끝
                bulider.uid = 0;
                // title holds the localized text and titleTextKey keeps the raw key it came from.
                bulider.title = NTextManager.Instance.GetText(monsterlistInfo.MonsterHouseName);
                bulider.titleTextKey = monsterlistInfo.MonsterHouseName;
                bulider.size = monsterlistInfo.BuildingSize;
            }
            // Monster houses are always built for the World field type, with lordImgIdx -1 and
            // variation 0.
            bulider.fieldType = GameLogic.Field.FieldType.World;
            bulider.lordImgIdx = -1;
            bulider.UnconditionalGiveItemKind = 0;
            FieldMapManager.Get().fManager.AddFieldObjectInstance(bulider);
        }

        /// <summary>
        /// Updates or deletes a resource tile on the World field map, depending on the resource's
        /// Num.
        /// </summary>
        public static void GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY(ByteBuffer bytebuff) {
            using(PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY> packet_pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY>()) {
                PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY packet = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY.GetRootAsGS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY(bytebuff, packet_pool.NewPacket());

                // The World map is requested explicitly here. The monster handler uses the default
                // Get() instead.
                FieldType type = FieldType.World;
                if (FieldMapManager.Get(type) == null) {
                    // Logs the packet name and drops the packet when no World map exists.
                    WDebug.FLogError("GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY");
                    return;
                }

                // A Num of zero or below deletes the object at the cell. Any positive Num passes
                // the whole Resource table to UpdateFieldResourceInstance.
                if (packet.Resource.Num <= 0) {
                    MultipleGatherDlg multipleGatherDlg = UIFormManager.Instance.FindUIForm<MultipleGatherDlg>("MultipleGatherDlg");
                    // An open MultipleGatherDlg is closed only when its _field coordinates equal
                    // the deleted cell, so a dialog showing another tile stays open.
                    if (multipleGatherDlg != null && multipleGatherDlg._field.x == packet.Resource.PosX && multipleGatherDlg._field.y == packet.Resource.PosY) {
                        multipleGatherDlg.Close();
                    }

                    FieldMapManager.Get(type).DeleteFieldObjectInstance(packet.Resource.PosX, packet.Resource.PosY);
                } else {
                    FieldMapManager.Get(type).UpdateFieldResourceInstance(packet.Resource);
                }
            }

        }

        /// <summary>
        /// Reads no result field. It only forwards the embedded ChallengeGateInfo to the
        /// GS_CHALLENGE_GATE_INFO_NFY overload that accepts that table.
        /// </summary>
        public static void GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK(ByteBuffer bytebuff) {
            using(PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK> packet_pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK>()) {
                PROTOCOL.FLATBUFFERS.GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK.GetRootAsGS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK(bytebuff, packet_pool.NewPacket());

                GS_CHALLENGE_GATE_INFO_NFY(packet.ChallengeGateInfo);
            }

        }

        /// <summary>
        /// On Result 0, centres the camera on the found cell and opens a world-positioned work-info
        /// dialog set up as a guild isle move. Results 6326, 6327 and 6328 each get their own popup
        /// text through ErrorNetworkHandler. Any other value does nothing in this handler.
        /// </summary>
        public static void GS_FIND_GUILD_EMPTY_LOCATION_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FIND_GUILD_EMPTY_LOCATION_ACK> packet_pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FIND_GUILD_EMPTY_LOCATION_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_FIND_GUILD_EMPTY_LOCATION_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIND_GUILD_EMPTY_LOCATION_ACK.GetRootAsGS_FIND_GUILD_EMPTY_LOCATION_ACK(bytebuff, packet_pool.NewPacket());


                if (packet.Result == 0)
                {
                    // Cell coordinates go on the ground plane: CellX becomes x, CellY becomes z,
                    // and y is 0.
                    GameCameraController.Instance.SetTargetPos(new Vector3(packet.CellX, 0, packet.CellY), true, true);
                    N3DWorkInfo info = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.IsleMove, 0L);
                    info.guildMove = true;
                    FieldType fType = NrTSingleton<User>.Instance.Field_Type;
                    // The dialog is anchored to the map of the user's current Field_Type, which
                    // may differ from World.
                    N3DWorkInfoDlg workInfo = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(fType).gameObject, new Vector3(packet.CellX, 0, packet.CellY), "UI Root");
                    workInfo.SetWorkInfo(info);
                    // The building kind is CASTLE 1000 plus the castle level, so castle level 5
                    // gives kind 1005.
                    workInfo.SetBuildingInfo(Recycler.KindId.GetKindValue(RecycleType.CASTLE, 1000 + NrTSingleton<Territory>.Instance.GetCastleLevel()), 2, 0);
                }
                else if (packet.Result == 6326)
                {
                    // DEFAULTPARAM is a shared static object, so Clear is called on it before
                    // customFunc is assigned. OnError then receives it together with the result
                    // code.
                    ErrorNetworkHandler.DEFAULTPARAM.Clear();
                    // The popup opens only when ErrorNetworkHandler invokes customFunc. The
                    // trailing return has no effect.
                    ErrorNetworkHandler.DEFAULTPARAM.customFunc = () => {
                        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        dlg.Set(NTextManager.Instance.GetText("ERROR_NOT_JOIN_GUILD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

                        return;
                    };
                    ErrorNetworkHandler.OnError(packet.Result, ErrorNetworkHandler.DEFAULTPARAM);
                }
                else if (packet.Result == 6327)
                {
                    // Same pattern as the branch above, with a different text key for this result
                    // code.
                    ErrorNetworkHandler.DEFAULTPARAM.Clear();
                    ErrorNetworkHandler.DEFAULTPARAM.customFunc = () => {
                        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        dlg.Set(NTextManager.Instance.GetText("ERROR_ALLIANCE_BASE_MOVE_NOT_ENOUGH_SPACE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

                        return;
                    };
                    ErrorNetworkHandler.OnError(packet.Result, ErrorNetworkHandler.DEFAULTPARAM);
                }
                else if (packet.Result == 6328)
                {
                    // 영토내가 혹은 영토 주위
                    ErrorNetworkHandler.DEFAULTPARAM.Clear();
                    // Same pattern again, with its own text key.
                    ErrorNetworkHandler.DEFAULTPARAM.customFunc = () => {
                        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        dlg.Set(NTextManager.Instance.GetText("ERROR_ALLIANCE_BASE_MOVE_ALREADY_IN_TERRITORY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

                        return;
                    };
                    ErrorNetworkHandler.OnError(packet.Result, ErrorNetworkHandler.DEFAULTPARAM);
                }
            }
        }

        /// <summary>
        /// Registers one field work with Territory for each FLEET_SUPPORT_INFO, then refreshes the
        /// field-work UI.
        /// </summary>
        public static void GS_FLEET_SUPPORT_RALLY_INFO_NFY(ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_RALLY_INFO_NFY> packet_pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_RALLY_INFO_NFY>())
            {
                PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_RALLY_INFO_NFY packet = PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_RALLY_INFO_NFY.GetRootAsGS_FLEET_SUPPORT_RALLY_INFO_NFY(bytebuff);

                for (int i = 0; i < packet.FLEETSUPPORTINFOSLength; i++)
                {
                    // Every entry gets a fresh, empty freight list, so these works carry no
                    // freight.
                    List<ARMY_FREIGHT_INFO> army_freight_info_list = new List<ARMY_FREIGHT_INFO>();
                    army_freight_info_list.Clear();

                    FLEET_SUPPORT_INFO info = packet.GetFLEETSUPPORTINFOS(i);

                    // Without a field map every entry is skipped and no work is added. The UI
                    // refresh below still runs.
                    if (FieldMapManager.Get() == null)
                        continue;

                    FieldObject fieldTarget = FieldMapManager.Get().fManager.GetFieldObject(info.TargetX, info.TargetY);
                    eFIELD_MOVE_GOTO MoveType = eFIELD_MOVE_GOTO.MOVING;

                    // The move type follows the object at the target cell. FIELD_WORK gives
                    // SUPPORT_FARM, WORLDMAP_CHALLENGE gives SUPPORT_RALLY_INFO, and an empty cell
                    // or any other occupancy stays MOVING.
                    if (fieldTarget != null && fieldTarget.occupancy == Field.Occupancy.FIELD_WORK)
                        MoveType = eFIELD_MOVE_GOTO.SUPPORT_FARM;
                    else if (fieldTarget != null && fieldTarget.occupancy == Field.Occupancy.WORLDMAP_CHALLENGE)
                        MoveType = eFIELD_MOVE_GOTO.SUPPORT_RALLY_INFO;
                    // Passes ShipGroupID, empty id arrays, the start and target cells, RallyID and
                    // the current user's UID. Every other numeric argument is 0.
                    NrTSingleton<Territory>.Instance.AddFieldWork(info.ShipGroupID, new long[] { }, new long[] { }, 0, (byte)MoveType, 0, info.StartX, info.StartY,
                                                                  info.TargetX, info.TargetY, 0, 0, info.RallyID, 0, 0, 0, NrTSingleton<User>.Instance.UID, 0, army_freight_info_list);
                }

                // The works are already added at this point. The UI refresh is skipped only when
                // MainTopDlg is not present.
                MainTopDlg dlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                if (dlg == null)
                    return;
                NrTSingleton<Territory>.Instance.FieldWorkStateShowUI();
            }

        }

        /// <summary>
        /// Hands the troop packet to an open FleetSupportDlg and to
        /// TerritoryUnit_MilitarySupport.instance. Both may receive it, and either one may be
        /// absent.
        /// </summary>
        public static void GS_FLEET_SUPPORT_TROOP_GET_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_TROOP_GET_ACK> packet_pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_TROOP_GET_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_TROOP_GET_ACK packet = PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_TROOP_GET_ACK.GetRootAsGS_FLEET_SUPPORT_TROOP_GET_ACK(bytebuff);

                FleetSupportDlg dlg = UIFormManager.Instance.FindUIForm<FleetSupportDlg>("FleetSupportDlg");
                if (dlg != null)
                {
                    dlg.SetFleetSupportTroopInfo(packet);
                }

                if (TerritoryUnit_MilitarySupport.instance != null)
                {
                    TerritoryUnit_MilitarySupport.instance.UpdateHeadupDlg(packet);
                }
            }
        }

        public static void GS_FORGE_DELETE_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FORGE_DELETE_ACK> packet_pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FORGE_DELETE_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_FORGE_DELETE_ACK packet = PROTOCOL.FLATBUFFERS.GS_FORGE_DELETE_ACK.GetRootAsGS_FORGE_DELETE_ACK(bytebuff, packet_pool.NewPacket());

                // A nonzero Result goes to OnError and leaves the inventory untouched.
                if (packet.Result != 0)
                {
                    ErrorNetworkHandler.OnError(packet.Result);
                    return;
                }
                
                // Kinds below 1000 also log a toast. SetItem runs for every kind and stores
                // ItemCountCur as the new count.
                if (packet.ItemKind < 1000)            
                {
                    NrTSingleton<Inventory>.Instance.LogToast(packet.ItemKind, packet.ItemCountCur, "GS_FORGE_DELETE_ACK");
                }
                NrTSingleton<Inventory>.Instance.SetItem(packet.ItemKind, packet.ItemCountCur);

                string strName = string.Empty;
                ItemInfoData iData = ItemInfo.Find(packet.ItemKind);
                int type = 0;
                if(iData != null)
                {
                    strName = iData.Name;

                    // type is 1 for weapon, head or armor use types, 2 for cannons, and stays 0
                    // for unknown items or any other use type.
                    if (iData.UseType == (int)eITEMUSE_TYPE.USETYPE_WEAPON ||
                        iData.UseType == (int)eITEMUSE_TYPE.USETYPE_HEAD ||
                        iData.UseType == (int)eITEMUSE_TYPE.USETYPE_ARMOR)
                        type = 1;
                    else if (iData.UseType == (int)eITEMUSE_TYPE.USETYPE_CANON)
                        type = 2;
                }

                string szText = string.Empty;

                // The message uses the localized item name and ItemCountSub. When type is 0,
                // szText stays empty, yet the popup below still opens with that empty text.
                switch(type)
                {
                    case 1:
                        szText = string.Format(NTextManager.Instance.GetText("UI_REVIEWINGSTAND_DESTRUCTION_WEAPON_MESSAGE"), NTextManager.Instance.GetText(strName), packet.ItemCountSub);
                        break;
                    case 2:
                        szText = string.Format(NTextManager.Instance.GetText("UI_REVIEWINGSTAND_DESTRUCTION_WEAPON_CANNON"), NTextManager.Instance.GetText(strName), packet.ItemCountSub);
                        break;
                    default:
                        break;
                }

                PopUpAlarmDlg alramDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                alramDlg.Set(szText, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

                // Runs after the inventory change, so war-item displays see the new count.
                TerritoryWarItemEmptyDummy.UpdateWarItem();
            }
        }

        /// <summary>
        /// Only error results are acted on. A Result of 0 leaves everything unchanged.
        /// </summary>
        public static void GS_GAMBLE_FREE_ADD_CHECK_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_GAMBLE_FREE_ADD_CHECK_ACK> packet_pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GAMBLE_FREE_ADD_CHECK_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_GAMBLE_FREE_ADD_CHECK_ACK packet = PROTOCOL.FLATBUFFERS.GS_GAMBLE_FREE_ADD_CHECK_ACK.GetRootAsGS_GAMBLE_FREE_ADD_CHECK_ACK(bytebuff, packet_pool.NewPacket());
                if (packet.Result != 0)
                {
                    ErrorNetworkHandler.OnError(packet.Result);
                    return;
                }
            }
        }

        /// <summary>
        /// Has an empty body, so receiving this packet changes nothing here.
        /// </summary>
        static public void GS_GAMELOGIN_ACK(ByteBuffer bytebuff)
        {
        }

        /// <summary>
        /// Sends SailingTime to the organization dialog that matches the attack mode:
        /// CarrierSupplyOrganizationDlg for CARRIER_SUPPLY and AttackOrganizationDlg for every
        /// other mode. FindObjectOfType searches only active loaded objects. Unity's bool test also
        /// treats destroyed objects as absent.
        /// </summary>
        public static void GS_GET_ORGANIZATION_INFO_ACK(ByteBuffer bytebuff)
        {
            using(PacketPool<PROTOCOL.FLATBUFFERS.GS_GET_ORGANIZATION_INFO_ACK> packet_pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GET_ORGANIZATION_INFO_ACK>()) {
                PROTOCOL.FLATBUFFERS.GS_GET_ORGANIZATION_INFO_ACK packet = PROTOCOL.FLATBUFFERS.GS_GET_ORGANIZATION_INFO_ACK.GetRootAsGS_GET_ORGANIZATION_INFO_ACK(bytebuff, packet_pool.NewPacket());
                eATTACK_MODE attackMode = (eATTACK_MODE)packet.AttackMode;
                if (attackMode == eATTACK_MODE.CARRIER_SUPPLY) {
                    CarrierSupplyOrganizationDlg carrierDlg = UnityEngine.Object.FindObjectOfType<CarrierSupplyOrganizationDlg>();
                    if (carrierDlg) {
                        carrierDlg.SetSailingTime(packet.SailingTime);
                    }
                } else {
                    AttackOrganizationDlg attackOrganizationdlg = UnityEngine.Object.FindObjectOfType<AttackOrganizationDlg>();
                    if (attackOrganizationdlg) {
                        attackOrganizationdlg.SetSailingTime(packet.SailingTime);
                    }
                }
            }
        }

        /// <summary>
        /// Has an empty body.
        /// </summary>
        public static void GS_GM_DAILY_QUEST_ACK(ByteBuffer bytebuff)
        {
        }

        /// <summary>
        /// On Result 0, adds one Buff to the current guild for each Kind entry, with the level
        /// taken from the same index, so the Level vector must be at least as long as Kind.
        /// OwnerKind is shared by all entries.
        /// </summary>
        public static void GS_GM_GUILD_ACTIVESKILL_COOLTIME_SET_ACK(ByteBuffer bytebuff)
        {
            
            PROTOCOL.FLATBUFFERS.GS_GM_GUILD_ACTIVESKILL_COOLTIME_SET_ACK packet = PROTOCOL.FLATBUFFERS.GS_GM_GUILD_ACTIVESKILL_COOLTIME_SET_ACK.GetRootAsGS_GM_GUILD_ACTIVESKILL_COOLTIME_SET_ACK(bytebuff);

            int result = packet.Result;
            long lGuildID = packet.GuildID;
            int listLength = packet.KindLength;

            if (result == 0)
            {
                // These lookups only decide whether to refresh. Inside the loop each form is
                // fetched again with GetUIForm and updated only while Visible.
                GuildFortBuffDlg buffDlg = UIFormManager.Instance.FindUIForm<GuildFortBuffDlg>("GuildFortBuffDlg");
                GuildMenuDlg_new guildMenuDlg = UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");

                for (int i = 0; i < listLength; ++i)
                {
                    int kind = packet.GetKind(i);
                    int level = packet.GetLevel(i);

                    // The level is narrowed to short. A level above 32767 would wrap.
                    Buff buff = new Buff(0, lGuildID, kind, (byte)packet.OwnerKind, 0, 0,0, (short)level );
                    NrTSingleton<GuildManager>.Instance.GetGuild().AddBuff(buff);
   
                    if (guildMenuDlg)
                    {
                        guildMenuDlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
                        if(guildMenuDlg != null && guildMenuDlg.Visible == true)
                            guildMenuDlg.UpdateGuildMenuHonors();
                    }

                    if (null != buffDlg )
                    {
                        buffDlg = UIFormManager.Instance.GetUIForm<GuildFortBuffDlg>("GuildFortBuffDlg", "UI Root");
                        if(buffDlg != null && buffDlg.Visible == true)
                            buffDlg.UpdateGridItem(kind);
                    }
                }
            }
            
        }

        /// <summary>
        /// On Result 0, and only for a user in a guild, sets the guild honor to GuildHonorPoint. It
        /// then shows that number alone as popup text.
        /// </summary>
        public static void GS_GM_GUILD_HONOR_POINT_SET_ACK(ByteBuffer bytebuff)
        {
            PROTOCOL.FLATBUFFERS.GS_GM_GUILD_HONOR_POINT_SET_ACK packet = PROTOCOL.FLATBUFFERS.GS_GM_GUILD_HONOR_POINT_SET_ACK.GetRootAsGS_GM_GUILD_HONOR_POINT_SET_ACK(bytebuff);
            if (packet.Result == 0)
            {
                if (NrTSingleton<User>.Instance.HasGuild())
                {
                    Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
                    if (guild != null)
                    {
                        guild.SetGuildHonor(packet.GuildHonorPoint);
                        PublicUIMethod.SetPopUpAlarmMsg(string.Format("{0}", packet.GuildHonorPoint));
                    }
                }
            }
        }

        /// <summary>
        /// Reads no result. ItemKind 0 calls ItemClear with 1000 and 100000. Any other kind has its
        /// count set to 0.
        /// </summary>
        public static void GS_GM_ITEM_DELETE_ACK(ByteBuffer bytebuff)
        {

            PROTOCOL.FLATBUFFERS.GS_GM_ITEM_DELETE_ACK packet = PROTOCOL.FLATBUFFERS.GS_GM_ITEM_DELETE_ACK.GetRootAsGS_GM_ITEM_DELETE_ACK(bytebuff);
            int itemKind = packet.ItemKind;


            if (itemKind == 0)
            {
                NrTSingleton<Inventory>.Instance.ItemClear(1000, 100000);
            }
            else
            {
                NrTSingleton<Inventory>.Instance.SetItemNum(itemKind, 0);
            }

        }

        /// <summary>
        /// When Type equals RELOGIN_TYPE.DISCONNECT, starts the automatic relogin through
        /// CAutoRelogin. Other types do nothing.
        /// </summary>
        public static void GS_GM_RELOGIN_TEST_NFY(ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_RELOGIN_TEST_NFY> packet_pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_RELOGIN_TEST_NFY>())
            {
                PROTOCOL.FLATBUFFERS.GS_GM_RELOGIN_TEST_NFY packet = PROTOCOL.FLATBUFFERS.GS_GM_RELOGIN_TEST_NFY.GetRootAsGS_GM_RELOGIN_TEST_NFY(bytebuff, packet_pool.NewPacket());
                if(packet.Type == (byte)RELOGIN_TYPE.DISCONNECT)
                {
                    // 여기에서 강제 종료로 판단해서 auto relogin을 요청함
                    NrTSingleton<CAutoRelogin>.Instance.GoRelogin();
                    for (float fTime = 0.0f; fTime <= 10.0f; fTime += Time.deltaTime)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// On Result 0 with a guild, scans the attendance entries. Only the current user's entry,
        /// and only when that user is found as a member, can stop the handler. If its
        /// AttendanceTime exceeds StandardAttendanceTime, the handler returns without sending. In
        /// every other case the set request is sent.
        /// </summary>
        public static void GS_GUILD_ATTENDANCETIME_GET_ACK(ByteBuffer bytebuff)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_ATTENDANCETIME_GET_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_ATTENDANCETIME_GET_ACK.GetRootAsGS_GUILD_ATTENDANCETIME_GET_ACK(bytebuff);
            if (packet.Result == 0)
            {
                Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
                if (guild != null)
                {
                    for (int i = 0; i < packet.GuildMemberAttendanceTimeLength; ++i)
                    {
                        PROTOCOL.FLATBUFFERS.GUILDMEMBER_ATTENDANCETIME memberAttendance = packet.GetGuildMemberAttendanceTime(i);
                        if (memberAttendance == null) continue;
                        // The lookup key is UserID narrowed to int. The UID comparison below uses
                        // the full value.
                        GuildMember guildInfo = guild.GetMemberInfoFromPersonID((int)memberAttendance.UserID);
                        if (guildInfo == null) continue;
                        if (memberAttendance.UserID != NrTSingleton<User>.Instance.UID) continue;
                        if (memberAttendance.AttendanceTime > packet.StandardAttendanceTime) return;
                    }

                    // The request is built inside a Func handed to SendBytes, together with the
                    // ACK id it expects. It carries the user's UID, GUILDID and 0.
                    Func<object> CreateRequest = () => {
                        object request = PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_ATTENDANCETIME_SET_REQ.CreateGS_GUILD_MEMBER_ATTENDANCETIME_SET_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID, NrTSingleton<User>.Instance.GUILDID, 0);
                        return request;
                    };

                    NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_ATTENDANCETIME_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_ATTENDANCETIME_SET_REQ, (PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_ATTENDANCETIME_SET_ACK), CreateRequest);
                }
            }
        }

        /// <summary>
        /// On Result 0, State 0 shows either a completion message, when UserID is the current user,
        /// or a message formatted with the sender name decoded by TKString.BytesString. State 1
        /// shows the limit-time message. Any other state shows nothing.
        /// </summary>
        public static void GS_GUILD_ATTENDANCETIME_REQUEST_ACK(ByteBuffer bytebuff)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_ATTENDANCETIME_REQUEST_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_ATTENDANCETIME_REQUEST_ACK.GetRootAsGS_GUILD_ATTENDANCETIME_REQUEST_ACK(bytebuff);

            if (packet.Result == 0)
            {
                short state = packet.State;
                if (state == 0)
                {
                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    if (packet.UserID == NrTSingleton<User>.Instance.UID)
                    {
                        dlg.Set(NTextManager.Instance.GetText("MESSAGE_GUILD_ATTENDANCE_REQUEST_COMPLETE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    else
                    {
                        dlg.Set(string.Format(NTextManager.Instance.GetText("MESSAGE_GUILD_ATTENDANCE_REQUEST"), TKString.BytesString(packet.GetSendUserNameBytes())), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                }
                else if (state == 1)
                {
                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    dlg.Set(NTextManager.Instance.GetText("MESSAGE_GUILD_ATTENDANCE_LIMIT_TIME"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
            }
        }

        /// <summary>
        /// Ignores the packet when UserID is 0. The current user's own id also triggers
        /// GuildBuffSkillEffect. For any nonzero id, the effect plays at each listed cell on the
        /// current field map, skipping null entries. Without a map only the user effect runs.
        /// </summary>
        public static void GS_GUILD_BUFF_BUILDING_POS_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_BUILDING_POS_ACK> packet_pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_BUILDING_POS_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_BUILDING_POS_ACK packet = PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_BUILDING_POS_ACK.GetRootAsGS_GUILD_BUFF_BUILDING_POS_ACK(bytebuff, packet_pool.NewPacket());
                long userId = packet.UserID;

                if (userId != 0)
                {
                    if (userId == NrTSingleton<User>.Instance.UID)
                    {
                        NrTSingleton<GuildManager>.Instance.GuildBuffSkillEffect(userId);
                    }

                    FieldMapMono monoField = FieldMapManager.Get();

                    if (monoField != null)
                    {
                        int nCount = packet.FieldPosInfoLength;
                        for (int i = 0; i < nCount; ++i)
                        {
                            PROTOCOL.FLATBUFFERS.GUILD_BUFF_FIELD_POS info = packet.GetFieldPosInfo(i);
                            if (info == null) continue;
                            monoField.fManager.Play_GuildBuffSkillEffect(userId, info.CellX, info.CellY);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
