/*
 * Handles server packets for field actions: guild research and building commands, isle state
 * changes, mine hits, move checks, assault moves, isle teleports and object searches. Most
 * handlers parse the incoming FlatBuffers ByteBuffer into a packet object taken from a PacketPool
 * inside a using block. They then update singleton state (GuildManager, User, Inventory,
 * Territory) and refresh a dialog only when FindUIForm shows it exists and it is visible. The move
 * check ack does not finish the move itself; it sends a follow-up request through
 * NFlatBufferBuilder.SendBytes, passing a delegate that builds the message and the ack id that
 * should answer it. Error paths share the static ErrorNetworkHandler.DEFAULTPARAM, so each one
 * clears it before attaching its own popup delegate.
 */
using FlatBuffers;
using ValtaNix;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PROTOCOL
{
    internal partial class NrReceiveGame
    {
        /// <summary>
        /// Takes an already parsed table rather than a buffer, so both the direct ack and
        /// GS_FIELD_GUILD_COMMAND_NFY run this same logic. On success, CommandType 0x15 updates a
        /// guild skill and every other type updates building data. Either way, the related dialogs
        /// are refreshed and ReSetRequireAsset is called once at the end. On failure, only
        /// ERROR_LOCATION_CANT_BUILD shows a popup; any other nonzero result leaves state and UI
        /// untouched.
        /// </summary>
        public static void GS_FIELD_GUILD_COMMAND_ACK(PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK ack)
        {
            if (ack.Result == 0)
            {
                // Both success branches overwrite this value, so ReSetRequireAsset always receives
                // 2 for the skill path or 1 for the building path, never 0.
                byte bActionType = 0;
                if (ack.CommandType == 0x15)
                {
                    // The skill is stored only when the local guild object exists. Ship stats are
                    // recalculated right after, while still inside that check.
                    Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
                    if (guild != null)
                    {
                        guild.SetSkill(ack.Kind, ack.Level, 3);
                        NrTSingleton<User>.Instance.RefreshShipStat();
                    }
                    // The action type is set even when there was no guild object to update.
                    bActionType = 2;
                    // FindUIForm first confirms the form exists, so GetUIForm only fetches a
                    // dialog that is already loaded. The detail dialog is checked only inside this
                    // block, that is, only when the research dialog exists.
                    if (null != UIFormManager.Instance.FindUIForm<GuildResearchDlg>("GuildResearchDlg"))
                    {
                        GuildResearchDlg researchDlg = UIFormManager.Instance.GetUIForm<GuildResearchDlg>("GuildResearchDlg", "UI Root");
                        if ((null != researchDlg) && researchDlg.Visible)
                        {
                            researchDlg.Refresh();
                        }
                        if (null != UIFormManager.Instance.FindUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2"))
                        {
                            GuildResearchDetailDlg2 researchDetailDlg = UIFormManager.Instance.GetUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2", "UI Root");
                            if ((null != researchDetailDlg) && researchDlg.Visible)
                            {
                                // The detail dialog redraws with its own stored _kind, so it keeps
                                // showing the entry it already had, which may differ from
                                // ack.Kind.
                                researchDetailDlg.Refresh(researchDetailDlg._kind);
                            }
                        }
                    }
                }
                else
                {
                    Datas.GuildBuildingInfoData data = Datas.GuildBuildingInfo.Find(ack.Kind, 1);
                    // Status 0 builds a fresh FIELD_GUILD_INFO from the ack fields and the current
                    // guild id, then hands it to AddBuildInfo. Any other status edits the record
                    // already stored for that cell instead.
                    if (ack.Status == 0)
                    {
                        FIELD_GUILD_INFO pstGuildInfo = new FIELD_GUILD_INFO();
                        pstGuildInfo.GuildID = NrTSingleton<GuildManager>.Instance.GetGuildID();
                        pstGuildInfo.Cell_X = ack.CellX;
                        pstGuildInfo.Cell_Y = ack.CellY;
                        pstGuildInfo.Kind = ack.Kind;
                        pstGuildInfo.Level = ack.Level;
                        pstGuildInfo.HP = ack.Durability;
                        // The ack status is narrowed to byte to fit the stored record.
                        pstGuildInfo.Status = (byte) ack.Status;
                        NrTSingleton<GuildManager>.Instance.AddBuildInfo(pstGuildInfo);
                    }
                    else
                    {
                        // The result is used without a null check, so a non-zero status assumes
                        // GuildManager already holds a record at (CellX, CellY).
                        FIELD_GUILD_INFO locationBuildInfoFromCell = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(ack.CellX, ack.CellY);
                        locationBuildInfoFromCell.Level = ack.Level;
                        locationBuildInfoFromCell.HP = ack.Durability;
                        locationBuildInfoFromCell.Status = (byte) ack.Status;
                    }
                    if (null != UIFormManager.Instance.FindUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new"))
                    {
                        GuildBuildingListDlg_new listDlg = UIFormManager.Instance.GetUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new", "UI Root");
                        if ((null != listDlg) && listDlg.Visible)
                        {
                            listDlg.Refresh();
                        }
                    }
                    // The build support dialog is closed, not refreshed, when a building command
                    // completes while it is visible.
                    if (null != UIFormManager.Instance.FindUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2"))
                    {
                        GuildBuildSupportDlg2 buildSupportDlg = UIFormManager.Instance.GetUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2", "UI Root");
                        if ((null != buildSupportDlg) && buildSupportDlg.Visible)
                        {
                            buildSupportDlg.Close();
                        }
                    }
                    bActionType = 1;
                    Datas.GuildBuildingInfoData infoData = Datas.GuildBuildingInfo.Find(ack.Kind, 1);
                    // The completion popup appears only for a nonzero Level. Its text is built by
                    // formatting UI_GUILD_BUILDING_COMPLETE with the localized building name,
                    // looked up for ack.Kind at level 1.
                    if (ack.Level != 0)
                    {
                        UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true).Set(string.Format(NTextManager.Instance.GetText("UI_GUILD_BUILDING_COMPLETE"), NTextManager.Instance.GetText(infoData.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                }
                // Runs for both skill and building successes, after all local updates. It uses the
                // User's GUILDID, not GuildManager's id.
                NrTSingleton<GuildManager>.Instance.ReSetRequireAsset(NrTSingleton<User>.Instance.GUILDID, bActionType, ack.Kind, ack.FieldObjectID);
            }
            else
            {
                // Only this single result code is reported to the player here.
                eRESULT ert = (eRESULT) ack.Result;
                if (ert == eRESULT.ERROR_LOCATION_CANT_BUILD)
                {
                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    alarmDlg.Set(NTextManager.Instance.GetText("ERROR_LOCATION_CANT_BUILD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
            }
        }

        /// <summary>
        /// Parses the notification and forwards its nested Data table to
        /// GS_FIELD_GUILD_COMMAND_ACK. That call completes before the using block disposes the
        /// pool, so the table is read while the packet is still held.
        /// </summary>
        public static void GS_FIELD_GUILD_COMMAND_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_NFY> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_NFY>())
            {
                PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_NFY rootAsGS_FIELD_GUILD_COMMAND_NFY = PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_NFY.GetRootAsGS_FIELD_GUILD_COMMAND_NFY(bytebuff, pool.NewPacket());
                GS_FIELD_GUILD_COMMAND_ACK(rootAsGS_FIELD_GUILD_COMMAND_NFY.Data);
            }
        }

        /// <summary>
        /// Looks up the field object at the packet's cell on the private field map and returns
        /// quietly if none exists. AUTO_WAR, ATTACK_ASSIST_OFFER and ATTACK_ASSIST_REQUEST are the
        /// only states that change the cell's fire flag: Enable == 1 sets it and any other value
        /// clears it. UpdateState is then called for every state, including those that changed
        /// nothing.
        /// </summary>
        public static void GS_FIELD_ISLE_STATE_UPDATE_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_ISLE_STATE_UPDATE_NFY> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_ISLE_STATE_UPDATE_NFY>())
            {
                PROTOCOL.FLATBUFFERS.GS_FIELD_ISLE_STATE_UPDATE_NFY rootAsGS_FIELD_ISLE_STATE_UPDATE_NFY = PROTOCOL.FLATBUFFERS.GS_FIELD_ISLE_STATE_UPDATE_NFY.GetRootAsGS_FIELD_ISLE_STATE_UPDATE_NFY(bytebuff, pool.NewPacket());
                FieldObject fieldObject = FieldMapManager.Get(GameLogic.Field.FieldType.PRIVATE_FIELD).fManager.GetFieldObject(rootAsGS_FIELD_ISLE_STATE_UPDATE_NFY.CellX, rootAsGS_FIELD_ISLE_STATE_UPDATE_NFY.CellY);
                if (fieldObject == null)
                {
                    return;
                }
                switch (((DEFINE.GameDefine.eFIELD_ISLE_STATUS) rootAsGS_FIELD_ISLE_STATE_UPDATE_NFY.State))
                {
                    case DEFINE.GameDefine.eFIELD_ISLE_STATUS.AUTO_WAR:
                    case DEFINE.GameDefine.eFIELD_ISLE_STATUS.ATTACK_ASSIST_OFFER:
                    case DEFINE.GameDefine.eFIELD_ISLE_STATUS.ATTACK_ASSIST_REQUEST:
                        fieldObject.foBuild.cell.fire = rootAsGS_FIELD_ISLE_STATE_UPDATE_NFY.Enable == 1;
                        break;

                    default:
                        break;
                }
                fieldObject.UpdateState();
            }
        }

        /// <summary>
        /// Plays a mine hit effect on one ship of the targeted fleet group, then fetches the mine's
        /// field object at MineCellX/MineCellY. Nothing happens if the fleet command is not found.
        /// </summary>
        public static void GS_FIELD_MINE_LAUNCH_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_MINE_LAUNCH_NFY> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_MINE_LAUNCH_NFY>())
            {
                PROTOCOL.FLATBUFFERS.GS_FIELD_MINE_LAUNCH_NFY rootAsGS_FIELD_MINE_LAUNCH_NFY = PROTOCOL.FLATBUFFERS.GS_FIELD_MINE_LAUNCH_NFY.GetRootAsGS_FIELD_MINE_LAUNCH_NFY(bytebuff, pool.NewPacket());
                GameLogic.Field.FieldType privateField = GameLogic.Field.FieldType.PRIVATE_FIELD;
                FleetCommand fleetCommand = FieldMapManager.Get(privateField).GetFleetCommand(rootAsGS_FIELD_MINE_LAUNCH_NFY.TargetShipGroup);
                if (fleetCommand != null)
                {
                    // Counts ships from the start of shipsTransform and stops at the first null
                    // slot or the first ship without a "DM_FX" child. Ships after that point are
                    // never counted. For example, with [A, B without DM_FX, C], shipNum is 1 and
                    // only A can be picked.
                    int shipNum = 0;
                    for (int i = 0; i < fleetCommand.shipsTransform.Length; i++)
                    {
                        if (fleetCommand.shipsTransform[i] == null)
                        {
                            break;
                        }
                        UnityEngine.Transform shipFx = fleetCommand.shipsTransform[i].transform.FindChildRecursive("DM_FX");
                        if (shipFx == null)
                        {
                            break;
                        }
                        shipNum++;
                    }
                    // The integer form of Random.Range excludes its upper bound, so with shipNum 3
                    // the index is 0, 1 or 2.
                    int targetIdx = UnityEngine.Random.Range(0, shipNum);
                    // The slot and its DM_FX child are looked up again for the chosen index; if
                    // either is missing, the handler returns before playing the effect or touching
                    // the mine object.
                    if (fleetCommand.shipsTransform[targetIdx] == null)
                    {
                        return;
                    }
                    UnityEngine.Transform targetFx = fleetCommand.shipsTransform[targetIdx].transform.FindChildRecursive("DM_FX");
                    if (targetFx == null)
                    {
                        return;
                    }
                    // The mine hit effect is attached to the ship's DM_FX child object.
                    FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_FIELD_MINE_HIT, targetFx.gameObject, true, 1.5f, -1);
                    FieldObject fieldObject = FieldMapManager.Get(GameLogic.Field.FieldType.PRIVATE_FIELD).fManager.GetFieldObject(rootAsGS_FIELD_MINE_LAUNCH_NFY.MineCellX, rootAsGS_FIELD_MINE_LAUNCH_NFY.MineCellY);
                    if (fieldObject != null)
                    {
                        // The mine object is acquired only after the effect has been started, and
                        // only when an object exists at the mine's cell.
                        fieldObject._AcquireFromPoolRealGo();
                    }
                }
            }
        }

        /// <summary>
        /// On success, MoveType chooses the follow-up request: 1 sends an outstation request, 2
        /// sends a carrier move request, and 0 sends an isle teleport request. Any other MoveType
        /// sends nothing. A nonzero Result skips all of these and goes to the error branch instead.
        /// </summary>
        public static void GS_FIELD_MOVE_ABLE_CHECK_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ABLE_CHECK_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ABLE_CHECK_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ABLE_CHECK_ACK rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK = PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ABLE_CHECK_ACK.GetRootAsGS_FIELD_MOVE_ABLE_CHECK_ACK(bytebuff, pool.NewPacket());
                if (rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.Result == 0)
                {
                    // The target cell is copied into locals so the request-building delegates
                    // below close over plain values.
                    short cell_X = rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.CellX;
                    short cell_Y = rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.CellY;
                    string title = null;
                    string msg = null;
                    string enable_string = null;
                    if (rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.MoveType == 1)
                    {
                        // Rather than building the message here, the outstation message is built
                        // inside a delegate that SendBytes invokes. It writes into the shared
                        // NFlatBufferBuilder.FBB.
                        Func<object> createMessageFunc = delegate
                        {
                            GameLogic.Field.FieldType targetFieldType = NrTSingleton<User>.Instance.Field_Type;
                            FlatBuffers.FlatBufferBuilder fBB = NFlatBufferBuilder.FBB;
                            // The start point is the user's DEPARTURE_HOME position for their
                            // current field type.
                            short pos_x = NrTSingleton<User>.Instance.Field_Pos_X(targetFieldType, DEFINE.GameDefine.eDEPARTURE_SIDE.DEPARTURE_HOME);
                            short pos_y = NrTSingleton<User>.Instance.Field_Pos_Y(targetFieldType, DEFINE.GameDefine.eDEPARTURE_SIDE.DEPARTURE_HOME);
                            // Copies ship indices and squadron IDs out of the ack so they can be
                            // written into the new message.
                            long[] shipIdxArray = new long[rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.ShipIDXArrayLength];
                            long[] squadronIdxArray = new long[rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.SquadronIDXArrayLength];
                            for (int j = 0; j < rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.ShipIDXArrayLength; j++)
                            {
                                shipIdxArray[j] = rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.GetShipIDXArray(j);
                            }
                            for (int k = 0; k < rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.SquadronIDXArrayLength; k++)
                            {
                                squadronIdxArray[k] = rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.GetSquadronIDXArray(k).SquadronID;
                            }
                            // Squadron IDs are written with CreateShipIDXVector too, since both
                            // are arrays of long. Every vector here is created before the root
                            // table, because FlatBuffers requires nested objects to be finished
                            // before their parent table starts.
                            VectorOffset shipIdxs = GS_FIELD_COMMAND_OUTSTATION_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, shipIdxArray);
                            VectorOffset squadrons = GS_FIELD_COMMAND_OUTSTATION_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, squadronIdxArray);
                            List<Offset<ARMY>> carrierExpColl = new List<Offset<ARMY>>();
                            // Creates one ARMY entry per departure army info in the ack. Each
                            // entry is tagged with the user's CARRIERID and carries that entry's
                            // FreightKind and CurLodage; the two other fields are sent as 0.
                            carrierExpColl.Clear();
                            for (int i = 0; i < rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.DepatureArmyInfosLength; i++)
                            {
                                Offset<ARMY> armyOffset = ARMY.CreateARMY(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.CARRIERID, 0, rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.GetDepatureArmyInfos(i).FreightKind, rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.GetDepatureArmyInfos(i).CurLodage, 0);
                                carrierExpColl.Add(armyOffset);
                            }
                            VectorOffset indexedOffset = GS_FIELD_COMMAND_OUTSTATION_REQ.CreateArmyFreightVector(NFlatBufferBuilder.FBB, carrierExpColl.ToArray());
                            // The path runs from the home position to the target cell and is
                            // computed with ALLIANCE occupancy on the user's current field map.
                            List<Offset<PROTOCOL.FLATBUFFERS.VECTOR2>> paths = FieldMapManager.Get(targetFieldType).GetPaths4Protocol(pos_x, pos_y, cell_X, cell_Y, GameLogic.Field.Field.Occupancy.ALLIANCE);
                            VectorOffset pathsPosOffset = GS_FIELD_COMMAND_OUTSTATION_REQ.CreatePathsVector(NFlatBufferBuilder.FBB, paths.ToArray());
                            int distance = ((cell_X - pos_x) * (cell_X - pos_x)) + ((cell_Y - pos_y) * (cell_Y - pos_y));
                            DEFINE.GameDefine.eFIELD_CARRIER_MOVE eFIELD_CARRIER_MOVE = DEFINE.GameDefine.eFIELD_CARRIER_MOVE.ISLE_POS_MAX;
                            // ForwardDeployFree from the ack is converted to byte and then sbyte.
                            // The ticket kind and count come straight from ForwardDeploy, with no
                            // fallback.
                            return GS_FIELD_COMMAND_OUTSTATION_REQ.CreateGS_FIELD_COMMAND_OUTSTATION_REQ(NFlatBufferBuilder.FBB, 13, (byte) eFIELD_CARRIER_MOVE, shipIdxs, squadrons, indexedOffset, pos_x, pos_y, cell_X, cell_Y, NrTSingleton<User>.Instance.CARRIERID, ForwardDeploy.GetForwardDeployTicketKind(), ForwardDeploy.GetForwardDeployTicketCount(), (sbyte) Convert.ToByte(rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.ForwardDeployFree), pathsPosOffset, 0);
                        };
                        // The request id is paired with the ack id expected in reply.
                        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_OUTSTATION_REQ>(ePACKET_ID.GS_FIELD_COMMAND_OUTSTATION_REQ, ePACKET_ID.GS_FIELD_COMMAND_OUTSTATION_ACK, createMessageFunc, true);
                    }
                    else if (rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.MoveType == 2)
                    {
                        // Works out which forward deploy ticket to spend. A free deploy sends kind
                        // 0 and count 0. Otherwise the held ticket kind and count are used, and if
                        // the count is zero or less, kind 5 with CarrierAssaultCost replaces them.
                        // For example, with no tickets and a cost of 30, the request carries kind
                        // 5 and count 30.
                        Func<object> createCarrierMoveFunc = delegate {
                            int forwardDeployTicketKind = 0;
                            int forwardDeployTicketCount = 0;
                            if (!ForwardDeploy.IsFreeForwardDeploy())
                            {
                                forwardDeployTicketKind = ForwardDeploy.GetForwardDeployTicketKind();
                                forwardDeployTicketCount = ForwardDeploy.GetForwardDeployTicketCount();
                                if (forwardDeployTicketCount <= 0)
                                {
                                    forwardDeployTicketKind = 5;
                                    forwardDeployTicketCount = Datas.ConstInfo.CarrierAssaultCost;
                                }
                            }
                            GameLogic.Field.FieldType field_Type = NrTSingleton<User>.Instance.Field_Type;
                            FlatBuffers.FlatBufferBuilder builder = NFlatBufferBuilder.FBB;
                            // Unlike the outstation request, the carrier move starts from the
                            // DEPARTURE_ENERMY side position.
                            short pos_x = NrTSingleton<User>.Instance.Field_Pos_X(field_Type, DEFINE.GameDefine.eDEPARTURE_SIDE.DEPARTURE_ENERMY);
                            short pos_y = NrTSingleton<User>.Instance.Field_Pos_Y(field_Type, DEFINE.GameDefine.eDEPARTURE_SIDE.DEPARTURE_ENERMY);
                            DEFINE.GameDefine.eFIELD_CARRIER_MOVE move = DEFINE.GameDefine.eFIELD_CARRIER_MOVE.ISLE_POS_MAX;
                            List<Offset<PROTOCOL.FLATBUFFERS.VECTOR2>> source = FieldMapManager.Get(field_Type).GetPaths4Protocol(pos_x, pos_y, rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.CellX, rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.CellY, GameLogic.Field.Field.Occupancy.ALLIANCE);
                            VectorOffset pathsPosOffset = GS_FIELD_COMMAND_CARRIER_MOVE_REQ.CreatePathsVector(builder, source.ToArray());
                            // The free flag is read from ForwardDeploy again here, so it matches
                            // the branch taken when choosing the ticket above.
                            return GS_FIELD_COMMAND_CARRIER_MOVE_REQ.CreateGS_FIELD_COMMAND_CARRIER_MOVE_REQ(builder, 13, (byte) move, pos_x, pos_y, rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.CellX, rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.CellY, NrTSingleton<User>.Instance.CARRIERID, forwardDeployTicketKind, forwardDeployTicketCount, Convert.ToByte(ForwardDeploy.IsFreeForwardDeploy()), pathsPosOffset);
                        };
                        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_CARRIER_MOVE_REQ>(ePACKET_ID.GS_FIELD_COMMAND_CARRIER_MOVE_REQ, ePACKET_ID.GS_FIELD_COMMAND_CARRIER_MOVE_ACK, createCarrierMoveFunc, true);
                    }
                    else if (rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.MoveType == 0)
                    {
                        // Looks up the item defined for TT_ISLE_MOVE tickets and compares its Kind
                        // with the ack's UseItemKind. A mismatch is reported as an error even
                        // though Result is 0. A match sends a teleport request that spends either
                        // an inventory ticket or gold.
                        title = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
                        msg = NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_TELEPORT");
                        enable_string = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK");
                        Datas.ItemInfoData fromItemTicketType = Datas.ItemInfo.GetFromItemTicketType(DEFINE.GameDefine.eTICKET_TYPE.TT_ISLE_MOVE);
                        int moveItemKind = fromItemTicketType.Kind;
                        if (fromItemTicketType.Kind != rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.UseItemKind)
                        {
                            // DEFAULTPARAM is shared static state, so it is cleared first so that
                            // no settings from an earlier error carry into this one.
                            ErrorNetworkHandler.DEFAULTPARAM.Clear();
                            ErrorNetworkHandler.DEFAULTPARAM.customFunc = delegate {
                                PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                                // The popup is set only if OpenUIForm returned a live dialog,
                                // using Unity's object-to-bool check.
                                if (dlg)
                                {
                                    dlg.Set(NTextManager.Instance.GetText("ERROR_LOCATION_CANT_MOVE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                                }
                            };
                            ErrorNetworkHandler.OnError(rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.Result, ErrorNetworkHandler.DEFAULTPARAM);
                        }
                        else
                        {
                            Item moveInventoryItem = NrTSingleton<Inventory>.Instance.GetTicket(DEFINE.GameDefine.eTICKET_TYPE.TT_ISLE_MOVE);
                            // Without a ticket, the request is sent only if gold covers the item's
                            // Value6. If it does not, nothing is sent and no message appears.
                            if (moveInventoryItem == null)
                            {
                                if (fromItemTicketType.Value6 <= NrTSingleton<User>.Instance.Gold)
                                {
                                    Func<object> createGoldMoveFunc = delegate {
                                        // The gold path sends the current gold and a ticket count
                                        // of 0.
                                        return GS_FIELD_MOVE_ISLE_REQ.CreateGS_FIELD_MOVE_ISLE_REQ(NFlatBufferBuilder.FBB, cell_X, cell_Y, moveItemKind, NrTSingleton<User>.Instance.Gold, 0);
                                    };
                                    NFlatBufferBuilder.SendBytes<GS_FIELD_MOVE_ISLE_REQ>(ePACKET_ID.GS_FIELD_MOVE_ISLE_REQ, ePACKET_ID.GS_FIELD_MOVE_ISLE_ACK, createGoldMoveFunc, true);
                                }
                            }
                            else
                            {
                                Func<object> createTicketMoveFunc = delegate {
                                    // The ticket path sends the held stack's num alongside the
                                    // current gold.
                                    return GS_FIELD_MOVE_ISLE_REQ.CreateGS_FIELD_MOVE_ISLE_REQ(NFlatBufferBuilder.FBB, cell_X, cell_Y, moveItemKind, NrTSingleton<User>.Instance.Gold, moveInventoryItem.num);
                                };
                                NFlatBufferBuilder.SendBytes<GS_FIELD_MOVE_ISLE_REQ>(ePACKET_ID.GS_FIELD_MOVE_ISLE_REQ, ePACKET_ID.GS_FIELD_MOVE_ISLE_ACK, createTicketMoveFunc, true);
                            }
                        }
                    }
                }
                else
                {
                    ErrorNetworkHandler.DEFAULTPARAM.Clear();
                    // Result 1 only opens a PopUpAlarmDlg without setting any text. Every other
                    // nonzero result goes to OnError with the just-cleared parameters, so no
                    // custom popup is attached.
                    if (rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.Result != 1)
                    {
                        ErrorNetworkHandler.OnError(rootAsGS_FIELD_MOVE_ABLE_CHECK_ACK.Result, ErrorNetworkHandler.DEFAULTPARAM);
                    }
                    else
                    {
                        PopUpAlarmDlg los = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    }
                }
            }
        }

        /// <summary>
        /// On success, cell (0,0) clears the assault target. Any other cell first consumes one item
        /// of UseItemKind when that kind is positive, then records the cell with SetAssault. On
        /// failure, OnError runs with a popup delegate showing ERROR_LOCATION_CANT_MOVE.
        /// </summary>
        public static void GS_FIELD_MOVE_ASSAULT_ISLE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ASSAULT_ISLE_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ASSAULT_ISLE_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ASSAULT_ISLE_ACK rootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK = PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ASSAULT_ISLE_ACK.GetRootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK(bytebuff, pool.NewPacket());
                eRESULT ert = (eRESULT) rootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK.Result;
                if (ert == eRESULT.SUCC)
                {
                    if ((rootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK.CellX == 0) && (rootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK.CellY == 0))
                    {
                        NrTSingleton<Territory>.Instance.ResetAssault();
                    }
                    else
                    {
                        if (rootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK.UseItemKind > 0)
                        {
                            // The count is lowered locally by one from the current amount, so 3
                            // becomes 2. No floor is applied in this code.
                            NrTSingleton<Inventory>.Instance.SetItemNum(rootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK.UseItemKind, NrTSingleton<Inventory>.Instance.GetItemKindNum(rootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK.UseItemKind) - 1);
                            if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                            {
                                MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
                                if ((mainItemDlg != null) && mainItemDlg.Visible)
                                {
                                    mainItemDlg.UpdateItemData(rootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK.UseItemKind);
                                }
                            }
                            // After the item dialog update, all open UI is refreshed with
                            // Refresh(false).
                            UIFormManager.Instance.Refresh(false);
                        }
                        NrTSingleton<Territory>.Instance.SetAssault(rootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK.CellX, rootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK.CellY);
                    }
                }
                else
                {
                    ErrorNetworkHandler.DEFAULTPARAM.Clear();
                    ErrorNetworkHandler.DEFAULTPARAM.customFunc = delegate {
                        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        dlg.Set(NTextManager.Instance.GetText("ERROR_LOCATION_CANT_MOVE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    };
                    ErrorNetworkHandler.OnError(rootAsGS_FIELD_MOVE_ASSAULT_ISLE_ACK.Result, ErrorNetworkHandler.DEFAULTPARAM);
                }
            }
        }

        /// <summary>
        /// On success, stores the new position, applies the item and gold changes, and updates
        /// castle durability. On failure, 0x18c1 is ignored, 0x18c0 and 0x18c7 each get their own
        /// popup, and every other code shows ERROR_LOCATION_CANT_MOVE.
        /// </summary>
        public static void GS_FIELD_MOVE_ISLE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_ACK rootAsGS_FIELD_MOVE_ISLE_ACK = PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_ACK.GetRootAsGS_FIELD_MOVE_ISLE_ACK(bytebuff, pool.NewPacket());
                if (rootAsGS_FIELD_MOVE_ISLE_ACK.Result == 0)
                {
                    // The position is written to the backing fields _field_Pos_X and _field_Pos_Y
                    // directly.
                    NrTSingleton<User>.Instance._field_Pos_X = rootAsGS_FIELD_MOVE_ISLE_ACK.CellX;
                    NrTSingleton<User>.Instance._field_Pos_Y = rootAsGS_FIELD_MOVE_ISLE_ACK.CellY;
                    // DeleteItemKind -1 skips the whole inventory, gold and dialog update.
                    // Inventory items are removed only when the kind is above 0x3e8, though gold
                    // and the dialogs are still updated for smaller kinds. For example, kind 1001
                    // with count 2 becomes AddItemNum(1001, -2).
                    if (rootAsGS_FIELD_MOVE_ISLE_ACK.DeleteItemKind != -1)
                    {
                        if (rootAsGS_FIELD_MOVE_ISLE_ACK.DeleteItemKind > 0x3e8)
                        {
                            NrTSingleton<Inventory>.Instance.AddItemNum(rootAsGS_FIELD_MOVE_ISLE_ACK.DeleteItemKind, -rootAsGS_FIELD_MOVE_ISLE_ACK.DeleteItemCount);
                        }
                        // Gold is replaced with the server's GoldCur rather than reduced locally.
                        NrTSingleton<User>.Instance.Gold = rootAsGS_FIELD_MOVE_ISLE_ACK.GoldCur;
                        if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                        {
                            MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
                            if ((mainItemDlg != null) && mainItemDlg.Visible)
                            {
                                mainItemDlg.UpdateItemData(rootAsGS_FIELD_MOVE_ISLE_ACK.DeleteItemKind);
                            }
                        }
                        // MainTopDlg is fetched without a FindUIForm check first and is updated
                        // whenever it is non-null, whether or not it is visible.
                        MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                        if (null != mainTopDlg)
                        {
                            mainTopDlg.UpdateData();
                        }
                    }
                    // Durability is written only when the server sends a positive value, and only
                    // to the building controller of kind 1 when it has BuildingData.
                    if (rootAsGS_FIELD_MOVE_ISLE_ACK.CastleDurability > 0)
                    {
                        TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind(1);
                        if ((null != controller) && (null != controller.BuildingData))
                        {
                            controller.BuildingData.Durability = rootAsGS_FIELD_MOVE_ISLE_ACK.CastleDurability;
                        }
                    }
                }
                else if (rootAsGS_FIELD_MOVE_ISLE_ACK.Result != 0x18c1)
                {
                    if (rootAsGS_FIELD_MOVE_ISLE_ACK.Result == 0x18c0)
                    {
                        ErrorNetworkHandler.DEFAULTPARAM.Clear();
                        ErrorNetworkHandler.DEFAULTPARAM.customFunc = delegate {
                            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            dlg.Set(NTextManager.Instance.GetText("ERROR_CANT_MOVE_FLEET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        };
                        ErrorNetworkHandler.OnError(rootAsGS_FIELD_MOVE_ISLE_ACK.Result, ErrorNetworkHandler.DEFAULTPARAM);
                    }
                    else if (rootAsGS_FIELD_MOVE_ISLE_ACK.Result == 0x18c7)
                    {
                        ErrorNetworkHandler.DEFAULTPARAM.Clear();
                        ErrorNetworkHandler.DEFAULTPARAM.customFunc = delegate {
                            long moveCoolTime = 0L;
                            // The remaining cooldown is read through the out parameter when the
                            // popup is built, and the boolean return is ignored. It is then
                            // formatted by PublicMethod.TimeToString into the
                            // ERROR_TELEPORT_COOLTIME text.
                            NrTSingleton<User>.Instance.IsMoveIsleCoolTimeEnable(out moveCoolTime);
                            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            dlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_TELEPORT_COOLTIME"), PublicMethod.TimeToString(moveCoolTime)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        };
                        ErrorNetworkHandler.OnError(rootAsGS_FIELD_MOVE_ISLE_ACK.Result, ErrorNetworkHandler.DEFAULTPARAM);
                    }
                    else
                    {
                        ErrorNetworkHandler.DEFAULTPARAM.Clear();
                        ErrorNetworkHandler.DEFAULTPARAM.customFunc = delegate {
                            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            dlg.Set(NTextManager.Instance.GetText("ERROR_LOCATION_CANT_MOVE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        };
                        ErrorNetworkHandler.OnError(rootAsGS_FIELD_MOVE_ISLE_ACK.Result, ErrorNetworkHandler.DEFAULTPARAM);
                    }
                }
            }
        }

        /// <summary>
        /// Parses the ack and passes the typed table to FlatBufferReceiver.OnReceivBuffer. No
        /// result handling or UI work happens in this method.
        /// </summary>
        public static void GS_FIELD_OBJECT_FIND_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_OBJECT_FIND_ACK> pool = new PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_OBJECT_FIND_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_FIELD_OBJECT_FIND_ACK rootAsGS_FIELD_OBJECT_FIND_ACK = PROTOCOL.FLATBUFFERS.GS_FIELD_OBJECT_FIND_ACK.GetRootAsGS_FIELD_OBJECT_FIND_ACK(bytebuff);
                FlatBufferReceiver.OnReceivBuffer<PROTOCOL.FLATBUFFERS.GS_FIELD_OBJECT_FIND_ACK>(rootAsGS_FIELD_OBJECT_FIND_ACK);
            }
        }
    }
}
