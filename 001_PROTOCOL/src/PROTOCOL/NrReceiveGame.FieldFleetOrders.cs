/*
 * Handles the server's replies and notifications for field fleet commands: attack, carrier moves,
 * supply, forward and outstation deployment, rallies, scouting, resource gathering, trade and
 * deploy searches. A handler typically creates a PacketPool, reads the FlatBuffers root into a
 * pooled packet, acts on it, and disposes the pool in a finally block, so early returns still
 * release it. Most handlers pass the result code, a command or move-goto constant and the packet's
 * Data to the shared GS_FIELD_COMMAND_ACK routine. The carrier move and outstation handlers handle
 * their own errors, then update payment, carrier status and a static camera flag. Shared state is
 * reached through NrTSingleton instances of User, Inventory and Territory and through
 * ErrorNetworkHandler.DEFAULTPARAM.
 */
using UnityEngine;
using System;
using ValtaNix;
using PROTOCOL;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using DEFINE;

namespace PROTOCOL
{
    internal partial class NrReceiveGame
    {
        /// <summary>
        /// Parses the attack reply and passes its result and Data to GS_FIELD_COMMAND_ACK with
        /// eFIELDCOMMAND.ATTACK as the command type; success and failure take the same path, so any
        /// handling that depends on the result happens inside that routine.
        /// </summary>
        static public void GS_FIELD_COMMAND_BATTLEUSER_ACK( ByteBuffer bytebuff )
        {
            // The pool is created for each call and supplies the packet object that GetRootAs
            // fills; the finally block below releases it.
            PacketPool<GS_FIELD_COMMAND_BATTLEUSER_ACK> pool = new PacketPool<GS_FIELD_COMMAND_BATTLEUSER_ACK>();
            try
            {
                // GetRootAs binds the pooled object to the root table in bytebuff; FlatBuffers
                // accessors then read each field from the buffer when it is accessed.
                GS_FIELD_COMMAND_BATTLEUSER_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_BATTLEUSER_ACK.GetRootAsGS_FIELD_COMMAND_BATTLEUSER_ACK(bytebuff, pool.NewPacket());

                GameDefine.eFIELD_MOVE_GOTO eGoTo = (GameDefine.eFIELD_MOVE_GOTO)packet.MoveType;

                GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELDCOMMAND.ATTACK, packet.Data);
            }
            finally
            {
                // Dispose sits in finally, so the pool is released even if parsing or the
                // forwarded call throws.
                pool.Dispose();
            }
        }

        /// <summary>
        /// Handles the carrier move reply. A nonzero result is reported and ends the method. A zero
        /// result charges the move's cost, stores the carrier's new status and raises the carrier
        /// camera flag. The outstation handler below repeats these steps with different packet
        /// field names.
        /// </summary>
        static public void GS_FIELD_COMMAND_CARRIER_MOVE_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_CARRIER_MOVE_ACK> pool = new PacketPool<GS_FIELD_COMMAND_CARRIER_MOVE_ACK>();
            try
            {
                GS_FIELD_COMMAND_CARRIER_MOVE_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_CARRIER_MOVE_ACK.GetRootAsGS_FIELD_COMMAND_CARRIER_MOVE_ACK(bytebuff, pool.NewPacket());

                // Any nonzero result counts as an error, and every branch inside reaches the
                // return below, so payment, carrier status and the camera flag change only on
                // success.
                if (packet.Result != 0)
                {
                    if (packet.Result == (int)eRESULTCODE.eRESULT_FAIL_FIELD_COMMAND_MOVE_TO_TARGET_SHIP_ARRIVED)
                    {                                               
                        // DEFAULTPARAM is a shared static, so it is cleared before customFunc is
                        // set; without the clear, options left from an earlier error could carry
                        // into this one.
                        ErrorNetworkHandler.DEFAULTPARAM.Clear();
                        // The lambda opens the alarm popup with the localized text for a fleet
                        // that cannot move; it is only stored here and runs when OnError invokes
                        // customFunc.
                        ErrorNetworkHandler.DEFAULTPARAM.customFunc = () => {
                            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_CANT_MOVE_FLEET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        };
                        ErrorNetworkHandler.OnError(packet.Result, ErrorNetworkHandler.DEFAULTPARAM);                                               

                    }
                    else if ( packet.Result == (int)eRESULTCODE.eRESULT_FAIL_FIELD_COMMAND_MOVE_TO_TARGET_SAME )
                    {
                        // Same clear-then-set pattern, with the text key for a target that already
                        // has a fleet sailing toward it.
                        ErrorNetworkHandler.DEFAULTPARAM.Clear();
                        ErrorNetworkHandler.DEFAULTPARAM.customFunc = () => {
                            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_TARGET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        };
                        ErrorNetworkHandler.OnError(packet.Result, ErrorNetworkHandler.DEFAULTPARAM); 
                    }
                    // 캐리어 행동력 부족시 걸림
                    else if (packet.Result == (int)eRESULTCODE.eRESULT_FAIL_FIELD_COMMAND_NOT_ENOUGH_ACTION)
                    {
                        // Same pattern again, with the carrier durability text key; the Korean
                        // note above ties this result to the carrier running short of action
                        // points.
                        ErrorNetworkHandler.DEFAULTPARAM.Clear();
                        ErrorNetworkHandler.DEFAULTPARAM.customFunc = () => {
                            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_CARRIER_NOT_ENOUGH_DURABILITY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        };
                        ErrorNetworkHandler.OnError(packet.Result, ErrorNetworkHandler.DEFAULTPARAM);
                    }
                    else if (packet.Result == (int)eRESULTCODE.eRESULT_COMMAND_NOT_TARGET_MOVABLE_AREA)
                    {
					}
		            else
			        {
                        // Results without their own branch go to OnError with no custom
                        // parameters. The not-movable-area result has an empty branch above, so it
                        // shows nothing and still reaches the return.
                        ErrorNetworkHandler.OnError(packet.Result);
			        }
                    return;
               }

               // The Korean note says this block settles the cost when the command was paid for;
               // when IsFree holds any other value, no currency or item count changes.
               if (packet.IsFree == (int)eRESOURCE_PAY_KIND.RESOURCE_PAY_KIND_NO)	// 비용지불형식이 있다면 사용한걸 처리
               {
                    if (packet.TicketKind == (int)DEFINE.Const.GOLD)
                    {
                        // Gold is assigned from TicketCount rather than reduced, so the server's
                        // number replaces the local total; a TicketCount of 900 sets Gold to 900
                        // whatever it was before.
                        NrTSingleton<User>.Instance.Gold = packet.TicketCount;
                    }
                    else
                    {
                        // For a non-gold ticket, the local count is read and written back one
                        // lower, so 3 tickets become 2; TicketCount is not used on this path.
                        NrTSingleton<Inventory>.Instance.SetItemNum(packet.TicketKind, NrTSingleton<Inventory>.Instance.GetItemKindNum(packet.TicketKind) - 1);

                        // The item dialog is located with Find first and updated only when it
                        // exists and is visible; the general UI refresh below runs either way.
                        if ( null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg") )
                        {
                            MainItemDlg dlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
                            if (null != dlg && true == dlg.Visible)
                            {
                                dlg.UpdateItemData(packet.TicketKind);
                            }
                        }
                        UIFormManager.Instance.Refresh(false);
                    }
               }

               // CarrierID is cast to int for the lookup; when the user holds no carrier with that
               // id, the status update is skipped without an error.
               Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo((int)packet.CarrierID);
               if (carrier != null)
               {
                   carrier.SetCarrierStatus(packet.CarrierStatus);
                   // After its status is set, the carrier is handed back to User through
                   // AddCarrierInfo.
                   NrTSingleton<User>.Instance.AddCarrierInfo(carrier);
               }

               // The static camera flag is raised only on this success path, after the carrier's
               // status has been stored.
               FieldMapManager.m_bIsCarrierMoveCamera = true;
            }
            finally
            {
                pool.Dispose();
            }

        }

        /// <summary>
        /// Passes the supply reply on under eFIELD_MOVE_GOTO_SUPPLY_CARRIER. Then, whatever the
        /// result was, it closes the carrier detail dialog and centers the camera on the user's
        /// carrier.
        /// </summary>
        static public void GS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_ACK> pool = new PacketPool<GS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_ACK>();
            try
            {
                GS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_ACK.GetRootAsGS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_ACK(bytebuff, pool.NewPacket());

                GameDefine.eFIELD_MOVE_GOTO eGoTo = (GameDefine.eFIELD_MOVE_GOTO)packet.MoveType;
                GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_SUPPLY_CARRIER, packet.Data);

                // Close runs only when GetUIForm returns a form.
                FieldCarrierDetailDlg DetailDlg = UIFormManager.Instance.GetUIForm<FieldCarrierDetailDlg>("CarrierFieldDetailDlg", "UI Root");
                if (DetailDlg != null)
                {
                    DetailDlg.Close();
                }

                // The carrier is found by User's own CARRIERID, not by any id carried in the
                // packet.
                Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo((int)NrTSingleton<User>.Instance.CARRIERID);
                if (carrier != null)
                {
                    // Field coordinates lie on the ground plane: m_iPosX becomes x, m_iPosY
                    // becomes z and y stays 0, so a carrier at (120, 45) centers the camera at
                    // (120, 0, 45).
                    GameCameraController.Instance.SetPosition(new UnityEngine.Vector3(carrier.m_iPosX, 0.0f, carrier.m_iPosY), false);
                }
            }
            finally
            {
                pool.Dispose();
            }
        }

        static public void GS_FIELD_COMMAND_CHECK_BATTLEPOWER_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_CHECK_BATTLEPOWER_ACK> pool = new PacketPool<GS_FIELD_COMMAND_CHECK_BATTLEPOWER_ACK>();
            try
            {
            }
            finally
            {
                pool.Dispose();
            }
        }

        /// <summary>
        /// Handles the forward set reply. A nonzero result goes to the generic OnError and returns.
        /// Success only stores the carrier's new status, with no payment, tutorial or camera
        /// changes.
        /// </summary>
        static public void GS_FIELD_COMMAND_FORWARD_SET_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_FORWARD_SET_ACK> pool = new PacketPool<GS_FIELD_COMMAND_FORWARD_SET_ACK>();
            try
            {
                GS_FIELD_COMMAND_FORWARD_SET_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_FORWARD_SET_ACK.GetRootAsGS_FIELD_COMMAND_FORWARD_SET_ACK(bytebuff, pool.NewPacket());

                if (packet.Result != 0)
                {
                    ErrorNetworkHandler.OnError(packet.Result);
                    return;
                }

                // As in the move handler, a carrier id the user does not hold is skipped silently.
                Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo((int)packet.CarrierID);
                if (carrier != null)
                {
                    carrier.SetCarrierStatus(packet.CarrierStatus);
                    NrTSingleton<User>.Instance.AddCarrierInfo(carrier);
                }

            }
            finally
            {
                pool.Dispose();
            }
        }

        /// <summary>
        /// Forwards the guild depot reply with eFIELDCOMMAND.GUILD_RESOURCE_POINT_MOVE as the
        /// command type, the same constant family the attack handler uses.
        /// </summary>
        static public void GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK> pool = new PacketPool<GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK>();
            try
            {
                GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK.GetRootAsGS_FIELD_COMMAND_GUILD_DEPOT_RESOURCE_ACK(bytebuff, pool.NewPacket());

                GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELDCOMMAND.GUILD_RESOURCE_POINT_MOVE, packet.Data);

            }
            finally
            {
                pool.Dispose();
            }
        }

        /// <summary>
        /// Server-pushed notification. Unlike the replies, the command type passed on comes from
        /// packet.Data.CommandType rather than a fixed constant, so the data itself decides how
        /// GS_FIELD_COMMAND_ACK treats it.
        /// </summary>
        static public void GS_FIELD_COMMAND_NFY(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_NFY> pool = new PacketPool<GS_FIELD_COMMAND_NFY>();
            try
            {
                GS_FIELD_COMMAND_NFY packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_NFY.GetRootAsGS_FIELD_COMMAND_NFY(bytebuff, pool.NewPacket());
                
                GS_FIELD_COMMAND_ACK( packet.Result, packet.Data.CommandType, packet.Data );

            }
            finally
            {
                pool.Dispose();
            }
        }

        /// <summary>
        /// Handles the outstation reply with the same error, payment and carrier steps as the
        /// carrier move handler, reading UseItemKind and UseItemCnt in place of the ticket fields.
        /// On success it also turns on forward deployment and records each squadron's defense slot.
        /// </summary>
        static public void GS_FIELD_COMMAND_OUTSTATION_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_OUTSTATION_ACK> pool = new PacketPool<GS_FIELD_COMMAND_OUTSTATION_ACK>();
            try
            {
                GS_FIELD_COMMAND_OUTSTATION_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_OUTSTATION_ACK.GetRootAsGS_FIELD_COMMAND_OUTSTATION_ACK(bytebuff, pool.NewPacket());

                if (packet.Result != 0)
                {
                    // Any failure first completes the current tutorial guide, before the specific
                    // error is chosen, so the guide step ends whether or not that error has its
                    // own popup.
                    NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
                    
                    if (packet.Result == (int)eRESULTCODE.eRESULT_FAIL_FIELD_COMMAND_MOVE_TO_TARGET_SHIP_ARRIVED )
                    {
                        ErrorNetworkHandler.DEFAULTPARAM.Clear();
                        ErrorNetworkHandler.DEFAULTPARAM.customFunc = () => {
                            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_CANT_MOVE_FLEET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        };
                        ErrorNetworkHandler.OnError(packet.Result, ErrorNetworkHandler.DEFAULTPARAM); 
                    }
                    else if ( packet.Result == (int)eRESULTCODE.eRESULT_FAIL_FIELD_COMMAND_MOVE_TO_TARGET_SAME )
                    {
                        ErrorNetworkHandler.DEFAULTPARAM.Clear();
                        ErrorNetworkHandler.DEFAULTPARAM.customFunc = () => {
                            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_TARGET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        };
                        ErrorNetworkHandler.OnError(packet.Result, ErrorNetworkHandler.DEFAULTPARAM); 
                    }
                    // 캐리어 행동력 부족시 걸림
                    else if (packet.Result == (int)eRESULTCODE.eRESULT_FAIL_FIELD_COMMAND_NOT_ENOUGH_ACTION)
                    {
                        ErrorNetworkHandler.DEFAULTPARAM.Clear();
                        ErrorNetworkHandler.DEFAULTPARAM.customFunc = () => {
                            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_CARRIER_NOT_ENOUGH_DURABILITY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        };
                        ErrorNetworkHandler.OnError(packet.Result, ErrorNetworkHandler.DEFAULTPARAM);
                    }
                    else if (packet.Result == (int)eRESULTCODE.eRESULT_COMMAND_NOT_TARGET_MOVABLE_AREA)
                    {
                    }
		            else
			        {
                        // Same fallback as the move handler. The not-movable-area branch above is
                        // also empty here, so that result only completes the guide and returns.
                        ErrorNetworkHandler.OnError(packet.Result);
			        }
					return;
                }

                // The payment rule matches the move handler: gold is overwritten with UseItemCnt,
                // while any other item kind loses one unit locally.
                if (packet.IsFree == (int)eRESOURCE_PAY_KIND.RESOURCE_PAY_KIND_NO)	// 비용지불형식이 있다면 사용한걸 처리
                {
                    if (packet.UseItemKind == (int)DEFINE.Const.GOLD)
                    {
                        NrTSingleton<User>.Instance.Gold = packet.UseItemCnt;
                    }
                    else
                    {
                        NrTSingleton<Inventory>.Instance.SetItemNum(packet.UseItemKind, NrTSingleton<Inventory>.Instance.GetItemKindNum(packet.UseItemKind) - 1);

                        if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                        {
                            MainItemDlg dlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
                            if (null != dlg && true == dlg.Visible)
                            {
                                dlg.UpdateItemData(packet.UseItemKind);
                            }
                        }
                        UIFormManager.Instance.Refresh(false);
                    }
                }

                // Here CarrierID is passed without a cast. Forward deployment on Territory is
                // switched on only when the carrier is found.
                Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(packet.CarrierID);
                if (carrier != null)
                {
                    carrier.SetCarrierStatus(packet.CarrierStatus);
                    NrTSingleton<User>.Instance.AddCarrierInfo(carrier);
                    NrTSingleton<Territory>.Instance.SetForwardDeploying(true);
                }

                // Each SquadronDefenseInfo entry pairs a squadron id with a slot index; an entry
                // (id 7, index 2) sets squadron 7's m_byCarrierDefPos to 2. Entries for squadrons
                // the user does not hold are skipped, and a length of zero leaves every squadron
                // untouched.
                for (int i = 0; i < packet.SquadronDefenseInfoLength; i++)
                {
                    Squadron squadron = NrTSingleton<User>.Instance.GetSquadron((int)packet.GetSquadronDefenseInfo(i).SquadronID);
                    if ( squadron != null )
                    {
                        squadron.m_byCarrierDefPos = packet.GetSquadronDefenseInfo(i).Index;
                    }
                }

                // As in the move handler, the camera flag is raised only after a successful reply,
                // once carrier and squadron data are stored.
                FieldMapManager.m_bIsCarrierMoveCamera = true;
            }
            finally
            {
                pool.Dispose();
            }
        }

        /// <summary>
        /// The rally, rally recruit and rally join handlers all forward under
        /// eFIELD_MOVE_GOTO_RALLY, so GS_FIELD_COMMAND_ACK sees them as the same move kind.
        /// </summary>
        static public void GS_FIELD_COMMAND_RALLY_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_RALLY_ACK> pool = new PacketPool<GS_FIELD_COMMAND_RALLY_ACK>();
            try
            {
                GS_FIELD_COMMAND_RALLY_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RALLY_ACK.GetRootAsGS_FIELD_COMMAND_RALLY_ACK(bytebuff, pool.NewPacket());

                GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_RALLY, packet.Data);
            }
            finally
            {
                pool.Dispose();
            }

        }

        static public void GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK> pool = new PacketPool<GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK>();
            try
            {
                GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.GetRootAsGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK(bytebuff, pool.NewPacket());

                // A zero result needs no action. A failure goes to
                // GS_FIELD_COMMAND_ACK_ERROR_MESSAGE with zero for its other two arguments, and
                // the method ends in either case.
                if (packet.Result == 0)
                {
                }
                else if (GS_FIELD_COMMAND_ACK_ERROR_MESSAGE(packet.Result, 0, 0L) == true)
                {
                    return;
                }
            }
            finally
            {
                pool.Dispose();
            }
        }

        static public void GS_FIELD_COMMAND_RALLY_FORTRESSFLEETSUPPORT_ACK(ByteBuffer bytebuff)
        {
           
        }

        static public void GS_FIELD_COMMAND_RALLY_JOIN_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_RALLY_JOIN_ACK> pool = new PacketPool<GS_FIELD_COMMAND_RALLY_JOIN_ACK>();
            try
            {
                GS_FIELD_COMMAND_RALLY_JOIN_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RALLY_JOIN_ACK.GetRootAsGS_FIELD_COMMAND_RALLY_JOIN_ACK(bytebuff, pool.NewPacket());

                GameDefine.eFIELD_MOVE_GOTO eGoTo = (GameDefine.eFIELD_MOVE_GOTO)packet.MoveType;

                // The full-member-count result gets its own popup here and is not forwarded; every
                // other result, success included, goes to GS_FIELD_COMMAND_ACK.
                if (packet.Result == (int)eRESULTCODE.eRESULT_LOGIC_JOIN_MEMBER_COUNT_FULL)
                {
                    // The popup is opened directly, not through ErrorNetworkHandler, so
                    // DEFAULTPARAM is neither cleared nor used on this path.
                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    dlg.Set(NTextManager.Instance.GetText("UI_MESSAGE_RESOURCE_ISLAND_FULL_MEMBER_COUNT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
                else
                {

                    GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_RALLY, packet.Data);
                }
            }
            finally
            {
                pool.Dispose();
            }

        }

        static public void GS_FIELD_COMMAND_RALLY_RECRUIT_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_RALLY_RECRUIT_ACK> pool = new PacketPool<GS_FIELD_COMMAND_RALLY_RECRUIT_ACK>();
            try
            {
                GS_FIELD_COMMAND_RALLY_RECRUIT_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RALLY_RECRUIT_ACK.GetRootAsGS_FIELD_COMMAND_RALLY_RECRUIT_ACK(bytebuff, pool.NewPacket());

                GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_RALLY, packet.Data);
            }
            finally
            {
                pool.Dispose();
            }
        }

        static public void GS_FIELD_COMMAND_REONNAISSANCE_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_REONNAISSANCE_ACK> pool = new PacketPool<GS_FIELD_COMMAND_REONNAISSANCE_ACK>();
            try
            {
                GS_FIELD_COMMAND_REONNAISSANCE_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_REONNAISSANCE_ACK.GetRootAsGS_FIELD_COMMAND_REONNAISSANCE_ACK(bytebuff, pool.NewPacket());

                GameDefine.eFIELD_MOVE_GOTO eGoTo = (GameDefine.eFIELD_MOVE_GOTO)packet.MoveType;

                // The scouting reply is forwarded under eFIELD_MOVE_GOTO_SCOUT, and its result is
                // checked inside GS_FIELD_COMMAND_ACK.
                GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_SCOUT, packet.Data);
            }
            finally
            {
                pool.Dispose();
            }
        }

        static public void GS_FIELD_COMMAND_RESOURCE_COLLECT_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_RESOURCE_COLLECT_ACK> pool = new PacketPool<GS_FIELD_COMMAND_RESOURCE_COLLECT_ACK>();
            try
            {
                GS_FIELD_COMMAND_RESOURCE_COLLECT_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_RESOURCE_COLLECT_ACK.GetRootAsGS_FIELD_COMMAND_RESOURCE_COLLECT_ACK(bytebuff, pool.NewPacket());

                GameDefine.eFIELD_MOVE_GOTO eGoTo = (GameDefine.eFIELD_MOVE_GOTO)packet.MoveType;

                // The resource gathering reply is forwarded under
                // eFIELD_MOVE_GOTO_SEARCH_RESOURCE, with no separate result check here.
                GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_SEARCH_RESOURCE, packet.Data);
            }
            finally
            {
                pool.Dispose();
            }
        }

        static public void GS_FIELD_COMMAND_RETURN_SET_ACK(ByteBuffer bytebuff)
        {
            
        }

        /// <summary>
        /// The four trade handlers (trade, trade city and the continue variant of each) have
        /// identical bodies that forward under eFIELD_MOVE_GOTO_TRADE; only the packet type
        /// differs.
        /// </summary>
        static public void GS_FIELD_COMMAND_TRADE_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_TRADE_ACK> pool = new PacketPool<GS_FIELD_COMMAND_TRADE_ACK>();
            try
            {
                GS_FIELD_COMMAND_TRADE_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_TRADE_ACK.GetRootAsGS_FIELD_COMMAND_TRADE_ACK(bytebuff, pool.NewPacket());

                GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_TRADE, packet.Data);
            }
            finally
            {
                pool.Dispose();
            }

        }

        static public void GS_FIELD_COMMAND_TRADE_CONTINUE_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_TRADE_CONTINUE_ACK> pool = new PacketPool<GS_FIELD_COMMAND_TRADE_CONTINUE_ACK>();
            try
            {
                GS_FIELD_COMMAND_TRADE_CONTINUE_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_TRADE_CONTINUE_ACK.GetRootAsGS_FIELD_COMMAND_TRADE_CONTINUE_ACK(bytebuff, pool.NewPacket());

                GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_TRADE, packet.Data);
            }
            finally
            {
                pool.Dispose();
            }

        }

        static public void GS_FIELD_COMMAND_TRADECITY_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_TRADECITY_ACK> pool = new PacketPool<GS_FIELD_COMMAND_TRADECITY_ACK>();

            try
            {
                GS_FIELD_COMMAND_TRADECITY_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_TRADECITY_ACK.GetRootAsGS_FIELD_COMMAND_TRADECITY_ACK(bytebuff, pool.NewPacket());

                GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_TRADE, packet.Data);
            }
            finally
            {
                pool.Dispose();
            }
        }

        static public void GS_FIELD_COMMAND_TRADECITY_CONTINUE_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_TRADECITY_CONTINUE_ACK> pool = new PacketPool<GS_FIELD_COMMAND_TRADECITY_CONTINUE_ACK>();
            try
            {
                GS_FIELD_COMMAND_TRADECITY_CONTINUE_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_TRADECITY_CONTINUE_ACK.GetRootAsGS_FIELD_COMMAND_TRADECITY_CONTINUE_ACK(bytebuff, pool.NewPacket());

                GS_FIELD_COMMAND_ACK(packet.Result, (int)GameDefine.eFIELD_MOVE_GOTO.eFIELD_MOVE_GOTO_TRADE, packet.Data);
            }
            finally
            {
                pool.Dispose();
            }
        }

        static public void GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK(ByteBuffer bytebuff)
        {
        }

        /// <summary>
        /// A nonzero result is reported through OnError and ends the method; a zero result changes
        /// no local state here.
        /// </summary>
        static public void GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK> pool = new PacketPool<GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK>();
            try
            {
                GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK.GetRootAsGS_FIELD_COMMAND_WITHDRAW_TRADE_ACK(bytebuff, pool.NewPacket());

                if (packet.Result != 0)
                {
                    ErrorNetworkHandler.OnError(packet.Result);
                    return;
                }

            }
            finally
            {
                pool.Dispose();
            }
        }



        /// <summary>
        /// 주둔지 찾기
        /// </summary>
        /// <param name="bytebuff"></param>
        static public void GS_FIELD_FIND_DEPLOY_ACK(ByteBuffer bytebuff)
        {
            // Parses the deploy search reply and passes the whole packet to
            // FlatBufferReceiver.OnReceivBuffer. The pool is disposed as soon as that call
            // returns.
            PacketPool<GS_FIELD_FIND_DEPLOY_ACK> pool = new PacketPool<GS_FIELD_FIND_DEPLOY_ACK>();

            try
            {
                GS_FIELD_FIND_DEPLOY_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_ACK.GetRootAsGS_FIELD_FIND_DEPLOY_ACK(bytebuff, pool.NewPacket());

                FlatBufferReceiver.OnReceivBuffer(packet);
            }
            finally
            {
                pool.Dispose();
            }
        }



        // 협동 명령 
        static public void GS_FIELD_GUILD_COMMAND_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_FIELD_GUILD_COMMAND_ACK> pool = new PacketPool<GS_FIELD_GUILD_COMMAND_ACK>();
            try
            {
                GS_FIELD_GUILD_COMMAND_ACK packet = PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK.GetRootAsGS_FIELD_GUILD_COMMAND_ACK(bytebuff, pool.NewPacket());

                // The argument is the parsed packet, not a ByteBuffer, so this resolves to the
                // other GS_FIELD_GUILD_COMMAND_ACK overload instead of recursing into this one.
                GS_FIELD_GUILD_COMMAND_ACK(packet);

            }
            finally
            {
                pool.Dispose();
            }
        }
    }
}
