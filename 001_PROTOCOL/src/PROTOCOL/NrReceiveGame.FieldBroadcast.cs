/*
 * Handlers for server packets about the HEAVEN field map, each decoding a FlatBuffers table from
 * the incoming ByteBuffer and applying it to client state. Every handler opens a PacketPool in a
 * using block, reads the root table into pool.NewPacket() and does all its work inside that block.
 * The decoded data goes into shared singletons (Territory, User, GuildManager, Inventory), into
 * the map object returned by FieldMapManager.Get(HEAVEN), and into UI forms found through
 * UIFormManager. Most field-window handlers first check that the HEAVEN map exists and log an
 * error and return if it does not.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.COMMON;
using ValtaNix;
using DEFINE;

namespace PROTOCOL
{
	// flatbuffers 포팅
	partial class NrReceiveGame
	{
		/// <summary>
		/// Handles a forced removal of a forward deployment. It deletes the ship group's fleet
		/// command from the map, applies any ticket count, clears the carrier's freight, and
		/// reloads unit counts from the packet's army freight. It then resets the forward deploy
		/// state and always ends by showing the assault-failed alarm popup.
		/// </summary>
		public static void GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK(ByteBuffer bytebuff)
		{
			using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK>())
			{
				var packet = PROTOCOL.FLATBUFFERS.GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK.GetRootAsGS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK(bytebuff, pool.NewPacket());

                FieldMapManager.Get(GameLogic.Field.FieldType.HEAVEN).DeleteFleetCommandInstance(packet.ShipGroupID);
                // Both the ticket kind and the count must be positive, so a packet with count 0 or
                // kind 0 leaves the inventory, the item dialog and the UI refresh untouched.
                if (packet.ItemTicketCount > 0 && packet.ItemTicketKind > 0)
                {
                    NrTSingleton<Inventory>.Instance.SetItemNum(packet.ItemTicketKind, packet.ItemTicketCount);
                    // FindUIForm is tried first so GetUIForm is only reached when the item dialog
                    // is already found, and it is updated only while visible.
                    if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                    {
                        var dlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");

                        if (dlg != null && dlg.Visible)
                            dlg.UpdateItemData(packet.ItemTicketKind);
                    }

                    // The general refresh runs whenever ticket data was applied, whether or not
                    // the item dialog was open.
                    UIFormManager.Instance.Refresh();
                }

                // A carrier ID the user does not know returns null and simply skips the clear,
                // while the freight loop below still runs.
                var carrier = NrTSingleton<User>.Instance.GetCarrierInfo(packet.CarrierID);

                if (carrier != null)
                    carrier.ArmyFreightClear();

                for (int i = 0; i < packet.ArmyFreightLength; ++i)
                {
                    var unit = packet.GetArmyFreight(i);
                    // Null freight entries are skipped before any animation is stopped or unit is
                    // updated.
                    if (null == unit) continue;

                    // This runs once for each non-null freight entry and not at all when the list
                    // is empty, so an empty freight list leaves any vehicle animation playing.
                    TerritoryController.Instance.StopVehicleAnimation(); // 재생중이라도 일단 듬

                    NrTSingleton<Territory>.Instance.UpdateUnitInfo(unit.UnitKind, unit.UnitCount);
                    NrTSingleton<Territory>.Instance.UpdateTerritoryVehicle(unit.UnitKind);
                }

                // The troop dummy is refreshed only while the main stage is TerritoryStage. Other
                // stages skip it.
                if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                    TerritoryTroopsEmptyDummy.UpdateTroops();

                // Runs after the unit counts are updated, so the reset sees the new values.
                NrTSingleton<Territory>.Instance.ResetForwardDeploy();

                var popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

                if (popup != null)
                    popup.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_ASSAULT_FAILED"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            }
        }

        /// <summary>
        /// Applies guild building level-ups. The guild's relocation point and time are set only
        /// when the player has a guild. Then each building listed in the packet gets its level and
        /// HP, provided the client can find it by field object ID.
        /// </summary>
        public static void GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK>())
            {
                var packet = PROTOCOL.FLATBUFFERS.GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK.GetRootAsGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(bytebuff, pool.NewPacket());

                if (NrTSingleton<GuildManager>.Instance.GetGuild() != null)
                {
                    NrTSingleton<GuildManager>.Instance.GetGuild().SetRelocationPoint(packet.RelocationPoint);
                    NrTSingleton<GuildManager>.Instance.GetGuild().SetRelocationTime(packet.Relocationtime);
                }


                for (int i = 0; i < packet.GuildObjectInfoLength; ++i)
                {
                    var data = Datas.GuildBuildingInfo.Find(packet.GetGuildObjectInfo(i).Kind, packet.GetGuildObjectInfo(i).Level);
                    // Buildings are matched by FieldObjectID, and any ID the GuildManager does not
                    // know is skipped without error.
                    var building = NrTSingleton<GuildManager>.Instance.GetBuildInfoFromFieldObjectID(packet.GetGuildObjectInfo(i).FieldObjectID);

                    if (null == building)
                        continue;

                    building.Level = packet.GetGuildObjectInfo(i).Level;
                    building.HP = packet.GetGuildObjectInfo(i).HP;
                }
            }
        }

        /// <summary>
        /// Decides whether the resource attack setup may open. A Result of 0 with a remaining count
        /// of 0 or less shows the occupied-site notice instead. Any other combination opens the
        /// attack dialog, including a nonzero Result: for example, Result 3 with Count 0 still
        /// opens it, and so does Result 0 with Count 2.
        /// </summary>
        public static void GS_FIELD_RESOURCE_REMAIN_COUNT_ACK(ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_RESOURCE_REMAIN_COUNT_ACK>())
            {
                var packet = PROTOCOL.FLATBUFFERS.GS_FIELD_RESOURCE_REMAIN_COUNT_ACK.GetRootAsGS_FIELD_RESOURCE_REMAIN_COUNT_ACK(bytebuff, pool.NewPacket());

                bool bIsLoadDlg = true;

                if (0 == packet.Result)
                {
                    if (packet.Count <= 0)
                    {
                        bIsLoadDlg = false;

                        // 자원지가 남아 있지 않을시 로딩하지 않는다.
                        MessageBoxDlg msgBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");

                        // If the message box form cannot be obtained, nothing is shown, but
                        // bIsLoadDlg is already false, so the attack dialog still stays closed.
                        if (msgBoxDlg != null)
                        {
                            msgBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
                                          NTextManager.Instance.GetText("ERROR_RESOURSE_SITE_OCCUPIED"),
                                          NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                          null, null, null,
                                          MessageBoxDlg.DlgTypeFlag.None, null);
                            msgBoxDlg.Open();
                        }
                    }
                }

                if (bIsLoadDlg)
                {
                    // OpenUI receives a callback and an AttackOrganizationData in RESOURCE mode.
                    // The callback opens the resource variant under the "AttackOrganizationDlg"
                    // name and passes data and side in that order to SetUI_Resource.
                    AttackOrganizationDlg.OpenUI((side, data) =>
                    {
                        var dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Resource>("AttackOrganizationDlg", "UI Root", true);

                        if (null != dlg)
                            dlg.SetUI_Resource(data, side);
                    }, new AttackOrganizationData(Datas.eATTACK_MODE.RESOURCE));
                }
            }
        }

        /// <summary>
        /// Scout results are delivered only to an existing, visible FieldScoutDlg_2. Otherwise the
        /// packet is dropped with no other effect.
        /// </summary>
        public static void GS_FIELD_SCOUT_INFO_ACK(ByteBuffer byteBuffer)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_SCOUT_INFO_ACK>())
            {
                var packet = PROTOCOL.FLATBUFFERS.GS_FIELD_SCOUT_INFO_ACK.GetRootAsGS_FIELD_SCOUT_INFO_ACK(byteBuffer, pool.NewPacket());

                if (null != UIFormManager.Instance.FindUIForm<FieldScoutDlg>("FieldScoutDlg_2"))
                {
                    var dlg = UIFormManager.Instance.GetUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root");

                    if (dlg && dlg.Visible)
                        dlg.SetScoutInfo(packet);
                }
            }
        }

        public static void GS_FIELD_WINDOW_ASSAULT_ISLE_BROADCASTING_NFY(ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_ASSAULT_ISLE_BROADCASTING_NFY>())
            {
            }
        }

        /// <summary>
        /// Handles a carrier deployment broadcast in one of two modes chosen by the cell
        /// coordinates. The first mode updates an existing carrier's visual state from its status
        /// bits. The second clears the target cell and, for an assault, starts the forward-deploy
        /// move.
        /// </summary>
        public static void GS_FIELD_WINDOW_CARRIER_DEPLOY_BROADCASTING_NFY(ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_CARRIER_DEPLOY_BROADCASTING_NFY>())
            {
                var packet = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_CARRIER_DEPLOY_BROADCASTING_NFY.GetRootAsGS_FIELD_WINDOW_CARRIER_DEPLOY_BROADCASTING_NFY(bytebuff, pool.NewPacket());
                if (null == FieldMapManager.Get(GameLogic.Field.FieldType.HEAVEN))
                {
                    NDream.WDebug.FLogError("GS_FIELD_WINDOW_CARRIER_DEPLOY_BROADCASTING_NFY");
                    return;
                }

                // Both coordinates must be negative to take the status-update branch. For example,
                // (-1,-1) updates the carrier in place, while (-1,5) or (3,4) goes to the cell
                // branch.
                if (packet.CellX < 0 && packet.CellY < 0)
                {
                    // The carrier is looked up by CarrierID, not by cell, and an unknown ID leaves
                    // the map and the user data unchanged.
                    var fObj = FieldMapManager.Get(GameLogic.Field.FieldType.HEAVEN).fManager.GetFieldObject_Carrier(packet.Carrier.CarrierID);

                    if (null != fObj)
                    {
                        GameLogic.Field.FieldObjBuilder fInfo = new GameLogic.Field.FieldObjBuilder();

                        fInfo = fObj.foBuild;

                        // Fire and smoke come from the PublicMethod helpers, and the following
                        // lines test single bits directly.
                        fInfo.cell.fire = PublicMethod.UsingCarrierFireFlag((uint)packet.Carrier.Status);
                        fInfo.cell.smoke = PublicMethod.UsingIsleSmokeFlag((uint)packet.Carrier.Status);
                        // Bit masks 1, 4 and 8 map to assault, shield and IsShieldSystem. For
                        // example, Status 13 (1+4+8) sets all three true, while Status 4 sets only
                        // shield.
                        fInfo.cell.assault = ((packet.Carrier.Status & 1) == 0) ? false : true;
                        fInfo.cell.shield = ((packet.Carrier.Status & 4) == 0) ? false : true;
                        fInfo.IsShieldSystem = ((packet.Carrier.Status & 8) == 0) ? false : true;

                        // An empty name leaves the existing title as it was, rather than clearing
                        // it.
                        if (packet.Carrier.CharNameLength > 0)
                            fInfo.title = TKString.BytesString(packet.Carrier.GetCharNameBytes());

						fInfo.airStrikeDefenceFailTime = packet.Carrier.AirStrikeDefenceFailTime;
						fInfo.airStrikeDefenceFailCount = packet.Carrier.AirStrikeDefenceFailCount;

						CARRIER_SAIL_PAINTING_INFO CarrierPainting = packet.Carrier.CarrierPainting;
                        // The painting is copied into fObj.foBuild directly before UpdateState, so
                        // the state refresh sees the new painting.
                        fObj.foBuild.carrierPainting.Set(ref CarrierPainting);

						// The state is refreshed after all builder fields are written, and the
						// explosion effect is updated afterwards using the same builder.
						fObj.UpdateState();

                        // 폭파 이펙트 처리
                        fObj.UpdateCarrierExplosionEffect(fInfo);

                        // The status is also stored on the user's own carrier record when this
                        // carrier belongs to the user. For other players' carriers this returns
                        // null and is skipped.
                        var carrierData = NrTSingleton<User>.Instance.GetCarrierInfo(packet.Carrier.CarrierID);
                        if (null != carrierData)
                        {
                            carrierData.m_iCarrierStatus = packet.Carrier.Status;
                        }
                    }
                }
                else
                {
                    var fObj = FieldMapManager.Get(GameLogic.Field.FieldType.HEAVEN).fManager.GetFieldObject(packet.CellX, packet.CellY);

                    // Whatever sits on the target cell is removed unless it is an NPC carrier, and
                    // this happens whether or not the broadcast is an assault.
                    if (null != fObj && fObj.occupancy != GameLogic.Field.Field.Occupancy.NPC_CARRIER)
                        FieldMapManager.Get(GameLogic.Field.FieldType.HEAVEN).DeleteFieldObjectInstance(packet.CellX, packet.CellY);

                    // Only assault broadcasts move a carrier. The whole packet is handed to
                    // MoveCarrierForwardDeploy.
                    if (packet.Assault)
                        FieldMapManager.Get(GameLogic.Field.FieldType.HEAVEN).MoveCarrierForwardDeploy(packet);
                }
            }
        }

        /// <summary>
        /// Handles the end of a field work. The fireworks marker at the end cell is removed
        /// unconditionally. A positive ShipGroupIDX also removes the local and server field-work
        /// entries, refreshes the field-work UI, deletes the fleet command and drops the resource
        /// data at the end cell.
        /// </summary>
        public static void GS_FIELD_WINDOW_DELETE_FIELDWORK_BROADCASTING_NFY(ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_DELETE_FIELDWORK_BROADCASTING_NFY>())
            {
                var packet = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_DELETE_FIELDWORK_BROADCASTING_NFY.GetRootAsGS_FIELD_WINDOW_DELETE_FIELDWORK_BROADCASTING_NFY(bytebuff, pool.NewPacket());

                GameLogic.Field.FieldType type = GameLogic.Field.FieldType.HEAVEN;

                if (null == FieldMapManager.Get(type))
                {
                    NDream.WDebug.FLogError("GS_FIELD_WINDOW_DELETE_FIELDWORK_BROADCASTING_NFY");
                    return;
                }

                // The int cell coordinates are converted to a Vector2, so the removal matches
                // entries stored by position.
                NrTSingleton<Territory>.Instance.RemoveFireWorksIslePosition(new Vector2(packet.EndCellX, packet.EndCellY));

                // A ShipGroupIDX of 0 or less removes only the fireworks marker.
                if (0 < packet.ShipGroupIDX)
                {
                    NrTSingleton<Territory>.Instance.RemoveFieldWork(packet.ShipGroupIDX);
                    NrTSingleton<Territory>.Instance.RemoveServerFieldWork(packet.ShipGroupIDX);
                    NrTSingleton<Territory>.Instance.FieldWorkStateShowUI(true);
                    FieldMapManager.Get(type).DeleteFleetCommandInstance(packet.ShipGroupIDX);
                    FieldMapManager.Get(type).fManager.DelFieldResourceData(packet.EndCellX, packet.EndCellY, packet.ShipGroupIDX);
                }
            }
        }

        /// <summary>
        /// Shows or removes the emperor monster. When it appears, a MONSTER builder is placed
        /// through MoveIsle and then shows the appearance tooltip. When it leaves, the existing
        /// object is removed, given the tooltip, and sent away by MoveIsle from its position to a
        /// builder at (-50,-50).
        /// </summary>
        public static void GS_FIELD_WINDOW_EMPEROR_BROADCASTING_ACK(ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_EMPEROR_BROADCASTING_ACK>())
            {
                var packet = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_EMPEROR_BROADCASTING_ACK.GetRootAsGS_FIELD_WINDOW_EMPEROR_BROADCASTING_ACK(bytebuff, pool.NewPacket());

                var ftype = GameLogic.Field.FieldType.HEAVEN;

                if (null == FieldMapManager.Get(ftype))
                {
                    NDream.WDebug.FLogError("GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY");
                    return;
                }

                var monster = packet.Monster;

                if (packet.IsAppear)
                {
                    var cInfo = new GameLogic.Field.FieldObjBuilder();
                    cInfo.cell.occupancy = GameLogic.Field.Field.Occupancy.MONSTER;

                    cInfo.x = monster.PosX;
                    cInfo.y = monster.PosY;
                    cInfo.ndtKind = monster.Kind;

                    // If the kind is not in MonsterInfo, the level, title, variation and size stay
                    // at the builder's defaults, but the object is still placed.
                    var data = Datas.MonsterInfo.Find(monster.Kind);

                    if (data != null)
                    {
                        cInfo.level = (short)data.Level;
                        // realKind is derived from 1000 plus the monster level. For example, level
                        // 7 asks GetKindValue for 1007 in the FIELD_OBJ range.
                        cInfo.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_OBJ, 1000 + data.Level);

                        cInfo.uid = 0;
                        cInfo.title = NTextManager.Instance.GetText(data.Name);
                        cInfo.titleTextKey = data.Name;
                        cInfo.variation = data.Variation;
                        cInfo.size = data.Size;
                    }

                    cInfo.fieldType = ftype;
                    cInfo.lordImgIdx = -1;
                    cInfo.UnconditionalGiveItemKind = monster.GiveItemKind;

                    // The flags are copied into locals so the callback, which may run later from
                    // FieldStage, captures plain bool values instead of reading the packet.
                    var isAppear = packet.IsAppear;
                    var isWin = packet.IsWin;

                    // 황제 포스 등장 메시지
                    Action ActionCallBack = new Action(() =>
                    {
                        Action action = () =>
                        {
                            var fo = FieldMapManager.Get(ftype).fManager.GetFieldObject(cInfo.x, cInfo.y);
                            NrTSingleton<AIToolTip>.Instance.Add(cInfo.x, cInfo.y, NTextManager.Instance.GetText(Datas.AiMessageInfo.GetEmperorMessage(isAppear, isWin)));
                            if (null != fo) fo._UpdateInfo();
                        };
                        // The tooltip and _UpdateInfo are passed to MoveIsle as its last argument
                        // instead of running here, so they depend on MoveIsle invoking that
                        // action.
                        FieldMapManager.Get(ftype).MoveIsle(0, 0, cInfo, 0, action);
                    });

                    // 소환유저일 경우 강제 이동
                    if (packet.SummonUserID == NrTSingleton<User>.Instance.UID && GameMain.Instance.mainStage.Equals("TerritoryStage"))
                    {
                        // Only the summoning user, and only while in TerritoryStage, is moved to
                        // the field stage. There the placement is stored in
                        // FieldStage._FuncOnInitComplete instead of running immediately.
                        NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(monster.PosX, 0, monster.PosY));
                        FieldStage._FuncOnInitComplete = ActionCallBack;
                    }
                    else
                    {
                        // Every other user, and a summoner already outside TerritoryStage, runs
                        // the placement immediately.
                        ActionCallBack();
                    }
                }
                else
                {
                    // Removal happens only if an object exists at the monster's position.
                    // Otherwise the broadcast has no effect.
                    var fieldObject = FieldMapManager.Get(ftype).fManager.GetFieldObject(packet.Monster.PosX, packet.Monster.PosY);
                    if (null != fieldObject)
                    {
                        var posX = packet.Monster.PosX;
                        var posY = packet.Monster.PosY;

                        // The object is removed first and the tooltip and info refresh are applied
                        // afterwards to the same fieldObject reference.
                        FieldMapManager.Get(ftype).RemoveMonsterAfter(posX, posY, false);

                        NrTSingleton<AIToolTip>.Instance.Add(packet.Monster.PosX, packet.Monster.PosY, NTextManager.Instance.GetText(Datas.AiMessageInfo.GetEmperorMessage(packet.IsAppear, packet.IsWin)));
                        fieldObject._UpdateInfo();

                        var cInfo = new GameLogic.Field.FieldObjBuilder();
                        cInfo.cell.occupancy = GameLogic.Field.Field.Occupancy.MONSTER;
                        cInfo.x = -50;
                        cInfo.y = -50;
                        // The kind comes from the existing object's builder, not from the packet,
                        // while the give-item kind still comes from the packet.
                        cInfo.ndtKind = fieldObject.foBuild.ndtKind;

                        var data = Datas.MonsterInfo.Find(fieldObject.foBuild.ndtKind);
                        if (data != null)
                        {
                            cInfo.level = (short)data.Level;
                            cInfo.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_OBJ, 1000 + data.Level);

                            cInfo.uid = 0;
                            cInfo.title = NTextManager.Instance.GetText(data.Name);
                            cInfo.titleTextKey = data.Name;
                            cInfo.variation = data.Variation;
                            cInfo.size = data.Size;
                        }

                        cInfo.fieldType = ftype;
                        cInfo.lordImgIdx = -1;
                        cInfo.UnconditionalGiveItemKind = monster.GiveItemKind;

                        // This MoveIsle call passes the monster position and 2f and no completion
                        // action, unlike the appearance path.
                        FieldMapManager.Get(ftype).MoveIsle(packet.Monster.PosX, packet.Monster.PosY, cInfo, 2f);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a fleet field-work broadcast. It builds the path, ship lists, durability ratios,
        /// paintings and squadron lists from the packet, then registers the work with Territory and
        /// forwards the same data to the HEAVEN map's Revc_GS_FIELD_COMMAND_ACK.
        /// DUMMY_RESERVE_SATELLITE moves are ignored entirely.
        /// </summary>
        public static void GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY(ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY>())
            {
                var packet = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY.GetRootAsGS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY(bytebuff, pool.NewPacket());

                GameLogic.Field.FieldType fieldType = GameLogic.Field.FieldType.HEAVEN;

                if (null == FieldMapManager.Get(fieldType))
                {
                    NDream.WDebug.FLogError("GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY");
                    return;
                }

                if (packet.Work.MoveType == (byte)eFleetMoveType.DUMMY_RESERVE_SATELLITE)
                {
                    return;
                }

                if (0 < packet.Work.ShipGroupIDX ||
                    FieldMapManager.Get(fieldType))
                {
                    // The path list is supplied by the field map and cleared before filling, so it
                    // holds only this packet's points when passed on below.
                    var path = FieldMapManager.Get(fieldType).GetCleanCachedPaths();

                    path.Clear();

                    for (int i = 0; i < packet.Work.PathsLength; ++i)
                    {
                        var p = packet.Work.GetPaths(i);
                        path.Add(new Vector2(p.XPos, p.YPos));
                    }

                    var percents = new List<float>();
                    var ShipIndices = new List<long>();

                    int slot = 0;
                    for (int i = 0; i < packet.Work.ShipIDXLength; ++i)
                    {
                        // Ship IDs of 0 or less are skipped, so ShipIndices keeps only positive
                        // IDs in packet order.
                        if (packet.Work.GetShipIDX(i) > 0)
                        {
                            ShipIndices.Add(packet.Work.GetShipIDX(i));
                            float percent = 0f;

                            var funit = NrTSingleton<User>.Instance.GetShipInfoAll(packet.Work.GetShipIDX(i));

                            // A durability ratio is added only when the ship is known to the user,
                            // so percents can be shorter than ShipIndices. For example, 300 of
                            // 1000 gives 0.3. Because this is float division, a maximum of 0 gives
                            // infinity or NaN, not an exception.
                            if (null != funit)
                            {
                                percent = funit.ShipDuability / (float)funit.GetMaxDurability();
                                percents.Add(percent);
                            }

                            ++slot;
                        }
                    }

                    var shipKinds = new List<int>();

                    for (int i = 0; i < packet.Work.ShipKindLength; ++i)
                    {
                        // Kinds of 0 or less are dropped.
                        if (packet.Work.GetShipKind(i) > 0)
                        {
                            shipKinds.Add(packet.Work.GetShipKind(i));
                        }
                    }
                    // 전함 스킨 처리
                    var SailPainting = new List<SHIP_SAIL_PAINTING>();

                    SailPainting.Clear();

                    for (int i = 0; i < packet.ShipSailPaintingInfoLength; ++i)
                    {
                        // Entries with ShipID 0 or less are skipped, and each kept entry is copied
                        // into a new SHIP_SAIL_PAINTING.
                        if (packet.GetShipSailPaintingInfo(i).ShipID > 0)
                        {
                            SHIP_SAIL_PAINTING SailInfo = new SHIP_SAIL_PAINTING(0);
                            SailInfo.Set(packet.GetShipSailPaintingInfo(i));
                            SailPainting.Add(SailInfo);
                        }
                    }
                    CARRIER_SAIL_PAINTING CarrierPainting = new CARRIER_SAIL_PAINTING();
                    // When CarrierID is 0 or less, the default CARRIER_SAIL_PAINTING is passed on.
                    if (packet.CarrierSailPaintingInfo.CarrierID > 0)
                    {
                        CARRIER_SAIL_PAINTING_INFO getInfo = packet.CarrierSailPaintingInfo;
                        CarrierPainting.Set(ref getInfo);
                    }

                    // 이동 취소인 경우 이동함에 있는 비행기를 보충훈련 징집서 보여줄 수 있도록
                    if (packet.Work.MoveType == (byte)DEFINE.eFleetMoveType.MOVE_CANCEL)
                    {
                        // Value4 is cast to int and appended after the real ship kinds, so on
                        // MOVE_CANCEL shipKinds has one extra trailing entry.
                        shipKinds.Add((int)packet.Work.Value4);
                    }
                    int squadronRedIdx = 0;
                    Squadron squadron = null;
                    // The squadrons array has a fixed size of 7. Slots not filled below stay 0.
                    long[] squadrons = new long[7];

                    List<FleetCommand.AircraftsInfo> squadronKinds = new List<FleetCommand.AircraftsInfo>();

                    int maxShipSlot = 7;

					for (int i = 0; i < packet.Work.SquadronsLength; ++i)
					{
						var data = packet.Work.GetSquadrons(i);

						// Skipping a null entry does not advance squadronRedIdx, so the array is
						// packed. For example, entries {A, null, B} give {A, B, 0, 0, 0, 0, 0}.
						if (null == data) continue;

						// Raw indices 7 and above are ignored. Since squadronRedIdx never exceeds
						// i, the write below always stays inside the 7-slot array.
						if (i >= maxShipSlot) continue;

						squadron = NrTSingleton<User>.Instance.GetSquadron(data.SquadronID);

						// A squadron the user does not know is built as a new local Squadron,
						// filled from the packet and not stored back on the user.
						if (squadron == null)
							squadron = new Squadron();

						squadron.SetSquadronData(data);

						squadrons[squadronRedIdx] = squadron.m_lSquadronID;
						squadronKinds.Add(new FleetCommand.AircraftsInfo(squadron.m_iAircraftKind, squadron.m_sAircraftCount, squadron.m_iHPRate));
						++squadronRedIdx;
					}

                    // Territory receives the ship IDs, the squadron ID array, both cell pairs, the
                    // times and Value1 to Value4, in addition to what the map receives below.
                    NrTSingleton<Territory>.Instance.AddServerFieldWork(
                        packet.Work.ShipGroupIDX,
                        ShipIndices.ToArray(),
                        squadrons,
                        packet.Work.CommandType,
                        packet.Work.MoveType,
                        packet.Work.StartCellX,
                        packet.Work.StartCellY,
                        packet.Work.EndCellX,
                        packet.Work.EndCellY,
                        packet.Work.StartTime,
                        packet.Work.CompleteTime,
                        packet.Work.Value1,
                        packet.Work.Value2,
                        packet.Work.Value3,
                        packet.Work.Value4,
                        packet.Work.UID,
                        ((byte)packet.CarrierKind),
												packet.Work.AutoRepair,
												CarrierPainting
                    );
                    // The four values are packed in order Value1 to Value4, and the guild nickname
                    // bytes are converted to a string with TKString.
                    FieldMapManager.Get(fieldType).Revc_GS_FIELD_COMMAND_ACK(
                        packet.Work.CommandType,
                        packet.Work.MoveType,
                        packet.Work.ShipGroupIDX,
                        packet.Work.StartCellX,
                        packet.Work.StartCellY,
                        packet.Work.EndCellX,
                        packet.Work.EndCellY,
                        packet.Work.StartTime,
                        packet.Work.CompleteTime,
                        packet.Work.UID,
                        new long[] { packet.Work.Value1, packet.Work.Value2, packet.Work.Value3, packet.Work.Value4 },
                        path,
                        shipKinds,
                        percents,
                        SailPainting,
                        squadronKinds,
                        CarrierPainting,
                        TKString.BytesString(packet.Work.GetGuildNickNameBytes()),
                        packet.Work.AccRatio,
                        packet.Work.AccPosition,
                        0,
                        false,
                        null,
                        packet.CarrierKind,
												packet.Work.AutoRepair);

                    // 주력함 소환 이동취소되면 강제로 창을 닫는다.
                    if (packet.Work.UID == NrTSingleton<User>.Instance.UID &&
                       packet.Work.CommandType == (byte)eFleetType.NONE &&
                       packet.Work.MoveType == (byte)DEFINE.eFleetMoveType.SUMMON_MOVE_CANCEL)
                    {
                        // FindUIForm only looks up the dialog, and it is closed only when it is
                        // found and visible.
                        var dlg = UIFormManager.Instance.FindUIForm<ManualBattleDecisionDlg>("ManualBattleDecisionDlg");
                        if (null != dlg && dlg.Visible)
                        {
                            dlg.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds or removes a guild structure on the HEAVEN map. GuildID 0 means removal at the
        /// given cell. Otherwise a builder is filled from the packet and GuildBuildingInfo, the
        /// occupancy is chosen by kind, and the object is added to both the field and region
        /// layers.
        /// </summary>
        public static void GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY(ByteBuffer bytebuff)
        {
            using (var pool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY>())
            {
                var packet = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY.GetRootAsGS_FIELD_WINDOW_GUILD_BROADCASTING_NFY(bytebuff, pool.NewPacket());

                GameLogic.Field.FieldType ftype = GameLogic.Field.FieldType.HEAVEN;

                if (null == FieldMapManager.Get(ftype))
                {
                    NDream.WDebug.FLogError("GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY");
                    return;
                }

                if (packet.Guild.GuildID == 0)
                {
                    // The region object and the field object at the cell are both deleted, so both
                    // layers are cleared together.
                    FieldMapManager.Get(ftype).DelRegionObjectIntance(packet.Guild.CellX, packet.Guild.CellY);
                    FieldMapManager.Get(ftype).DeleteFieldObjectInstance(packet.Guild.CellX, packet.Guild.CellY);
                }
                else
                {
                    // 자기 길드의 포드, 포스가 아니면 찍지 않는다
                    if (packet.Guild.GuildID != NrTSingleton<GuildManager>.Instance.GetGuildID() && packet.Guild.Kind == 1601)
                        return;

                    GameLogic.Field.FieldObjBuilder cInfo = new GameLogic.Field.FieldObjBuilder();

                    cInfo.x = packet.Guild.CellX;
                    cInfo.y = packet.Guild.CellY;

                    // If no info row matches the kind and level, the title, nickname and max
                    // durability stay unset, but the object is still added.
                    Datas.GuildBuildingInfoData data = Datas.GuildBuildingInfo.Find(packet.Guild.Kind, packet.Guild.Level);
                    if (data != null)
                    {
                        var nick = TKString.BytesString(packet.Guild.GetGuildNickNameBytes());
                        // The title is the nickname in brackets followed by the localized name.
                        // For example, nickname "AB" and name "Tower" give "[AB]Tower".
                        cInfo.title = string.Format("[{0}]{1}", nick, NTextManager.Instance.GetText(data.Name));
                        cInfo.titleTextKey = data.Name;
                        cInfo.guidNickName = nick;
                        cInfo.maxDurability = data.Durability;
                    }

                    cInfo.ndtKind = packet.Guild.Kind;
                    cInfo.level = (short)packet.Guild.Level;
                    // Here realKind comes straight from the building kind, not from 1000 plus the
                    // level as for monsters.
                    cInfo.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_OBJ, packet.Guild.Kind);

                    cInfo.uid = packet.Guild.GuildID;
                    cInfo.guildID = packet.Guild.GuildID;

                    cInfo.lordImgIdx = -1;
                    cInfo.durability = packet.Guild.Durability;
                    cInfo.IsGuildRegion = (byte)packet.Guild.IsGuildRegion;
                    cInfo.flagID = packet.Guild.FlagInfo.FlagID;
                    cInfo.symbolID = packet.Guild.FlagInfo.SymbolID;
                    cInfo.nationalID = packet.Guild.GuildNation;
                    cInfo.userSN = 0;

                    // Only the listed kinds set an occupancy. Any other kind keeps the builder's
                    // default occupancy and is still added.
                    if (packet.Guild.Kind == 1401)
                        cInfo.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_POD;
                    else if (packet.Guild.Kind == 1421)
                        cInfo.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_COMMAND;
                    else if (packet.Guild.Kind == 1411)
                        cInfo.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_RADAR;
                    else if (packet.Guild.Kind == 1431)
                        cInfo.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_FACTORY;
                    else if (packet.Guild.Kind == 1441)
                        cInfo.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_TRANSPORT;
                    else if (packet.Guild.Kind == 1601)
                        cInfo.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_SIEGE;
                    else if (packet.Guild.Kind == 1701)
                        cInfo.cell.occupancy = GameLogic.Field.Field.Occupancy.GUILD_GASCHARGER;

                    cInfo.fieldType = ftype;

                    // The same builder is added to the field layer and then to the region layer,
                    // matching the paired deletion above.
                    FieldMapManager.Get(ftype).fManager.AddFieldObjectInstance(cInfo);
                    FieldMapManager.Get(ftype).fManager.AddRegionObjectInstance(cInfo);
                }
            }
        }
    }
}
