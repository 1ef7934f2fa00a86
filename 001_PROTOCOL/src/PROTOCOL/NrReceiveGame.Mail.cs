/*
 * Handles incoming game-server packets for mail, manual battles and masters. Each handler reads
 * the raw ByteBuffer as its FlatBuffers table, pushes the values into client state held by
 * NrTSingleton singletons such as User, Territory, Inventory and TutorialManager, and then
 * refreshes or opens forms through UIFormManager. Most handlers create a PacketPool for their
 * packet type, pass pool.NewPacket() into the GetRootAs call, and dispose the pool in a finally
 * block, so it is released on early return or exception as well. Two mail count handlers are split
 * into a ByteBuffer overload that only parses and a typed overload that applies the counts. Manual
 * battle handlers depend on tutorial state, and the wait notification can answer itself with a
 * cancel request whose ack is the empty cancel handler.
 */
using PROTOCOL;
using System;
using System.Collections.Generic;
using FlatBuffers;
using DEFINE;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using UnityEngine;

namespace PROTOCOL
{
internal partial class NrReceiveGame
{
    #region mail

    /// <summary>
    /// Raw-buffer entry point that parses the table and passes it to the typed overload below,
    /// which does the state update.
    /// </summary>
    public static void GS_MAIL_COUNT_GET_ACK(ByteBuffer bytebuff)
    {
        PacketPool<GS_MAIL_COUNT_GET_ACK> pool = new PacketPool<GS_MAIL_COUNT_GET_ACK>();
        try
        {
            GS_MAIL_COUNT_GET_ACK ack = FLATBUFFERS.GS_MAIL_COUNT_GET_ACK.GetRootAsGS_MAIL_COUNT_GET_ACK(bytebuff);
            GS_MAIL_COUNT_GET_ACK(ack);
        }
        finally
        {
            pool.Dispose();
        }
    }

    /// <summary>
    /// Writes the four per-category totals into the mailbox through NfyCount. The aggregate MAIL
    /// category is not touched here; the new-count handler fills it with a sum instead.
    /// </summary>
    public static void GS_MAIL_COUNT_GET_ACK(GS_MAIL_COUNT_GET_ACK ack)
    {
        NrTSingleton<User>.Instance.mailBox.NfyCount(GameDefine.eMAIL_CATEGORY.REPORT, ack.CountReport);
        NrTSingleton<User>.Instance.mailBox.NfyCount(GameDefine.eMAIL_CATEGORY.MESSAGE, ack.CountMessage);
        NrTSingleton<User>.Instance.mailBox.NfyCount(GameDefine.eMAIL_CATEGORY.NOTICE, ack.CountNotice);
        NrTSingleton<User>.Instance.mailBox.NfyCount(GameDefine.eMAIL_CATEGORY.GUILD, ack.CountGuild);
    }

    /// <summary>
    /// Removes each mail ID listed in the notification from the local mailbox, then redraws the
    /// mail list once if it is open.
    /// </summary>
    public static void GS_MAIL_DELETE_NFY(ByteBuffer bytebuff)
    {
        PacketPool<GS_MAIL_DELETE_NFY> pool = new PacketPool<GS_MAIL_DELETE_NFY>();
        try
        {
            GS_MAIL_DELETE_NFY nfy = FLATBUFFERS.GS_MAIL_DELETE_NFY.GetRootAsGS_MAIL_DELETE_NFY(bytebuff,pool.NewPacket());
            for (int i = 0; i < nfy.DeletedMailIDsLength; i++)
            {
                // IDs of zero or below are skipped, so zero entries in the list remove nothing.
                if (nfy.GetDeletedMailIDs(i) <= 0)
                    continue;
                // Incrementing the enum visits every integer value from MAIL to GUILD, so the ID
                // is removed without knowing which category holds it. RemoveMail is therefore also
                // called for categories that do not contain the ID.
                for (GameDefine.eMAIL_CATEGORY j = GameDefine.eMAIL_CATEGORY.MAIL; j <= GameDefine.eMAIL_CATEGORY.GUILD; ++j)
                    NrTSingleton<User>.Instance.mailBox.RemoveMail(j, nfy.GetDeletedMailIDs(i));
                // The same ID is also cleared from the mailbox's selection.
                NrTSingleton<User>.Instance.mailBox.DeselectMail(nfy.GetDeletedMailIDs(i));
            }

            // The refresh sits after the loop, so it runs once per notification rather than once
            // per deleted ID. It runs only when the form is found and visible.
            MailListDlg dlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
            if (dlg && dlg.Visible)
                dlg.Refresh();
        }
        finally
        {
            pool.Dispose();
        }
    }

    /// <summary>
    /// Builds a COMMON.MAIL_GUILD_OBJECT from each guild object entry and passes it to the mailbox
    /// in packet order. An empty list changes nothing.
    /// </summary>
    public static void GS_MAIL_GUILD_OBJECT_LIST_GET_NFY(ByteBuffer bytebuff)
    {
        PacketPool<GS_MAIL_GUILD_OBJECT_LIST_GET_NFY> pool = new PacketPool<GS_MAIL_GUILD_OBJECT_LIST_GET_NFY>();
        try
        {
            GS_MAIL_GUILD_OBJECT_LIST_GET_NFY nfy = FLATBUFFERS.GS_MAIL_GUILD_OBJECT_LIST_GET_NFY.GetRootAsGS_MAIL_GUILD_OBJECT_LIST_GET_NFY(bytebuff, pool.NewPacket());
            for (int i = 0; i < nfy.GuildObjectLength; ++i)
            {
                COMMON.MAIL_GUILD_OBJECT guildObject = new COMMON.MAIL_GUILD_OBJECT(nfy.GetGuildObject(i));
                NrTSingleton<User>.Instance.mailBox.AckGuildObjectNew(guildObject);
            }
        }
        finally
        {
            pool.Dispose();
        }
    }

    public static void GS_MAIL_ISBILLING_SET_ACK(ByteBuffer bytebuff)
    {
        PacketPool<GS_MAIL_ISBILLING_SET_ACK> pool = new PacketPool<GS_MAIL_ISBILLING_SET_ACK>();
        try
        {
            // The loading spinner is hidden before parsing and before the result check, so it is
            // cleared for failure results as well as for success.
            PublicUIMethod.ShowLoadingSpin(false);
            GS_MAIL_ISBILLING_SET_ACK ack = FLATBUFFERS.GS_MAIL_ISBILLING_SET_ACK.GetRootAsGS_MAIL_ISBILLING_SET_ACK(bytebuff, pool.NewPacket());
            // Only a zero result updates the open list. Any other result leaves the list as it was
            // and shows nothing here.
            if (ack.Result == 0)
            {
                MailListDlg dlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
                if (dlg != null && dlg.Visible == true)
                {
                    // Passes the mail ID with its new billing flag, so the open list can update
                    // that one entry.
                    dlg.RefeshSelfBillingMail(ack.MailID, ack.IsBilling);
                }
            }
        }
        finally
        {
            pool.Dispose();
        }
    }

    /// <summary>
    /// Raw-buffer entry point that parses the table and passes it to the typed overload below.
    /// </summary>
    public static void GS_MAIL_NEW_COUNT_GET_ACK(ByteBuffer bytebuff)
    {
        PacketPool<GS_MAIL_NEW_COUNT_GET_ACK> pool = new PacketPool<GS_MAIL_NEW_COUNT_GET_ACK>();
        try
        {
            GS_MAIL_NEW_COUNT_GET_ACK ack = FLATBUFFERS.GS_MAIL_NEW_COUNT_GET_ACK.GetRootAsGS_MAIL_NEW_COUNT_GET_ACK(bytebuff);
            GS_MAIL_NEW_COUNT_GET_ACK(ack);
        }
        finally
        {
            pool.Dispose();
        }
    }

    public static void GS_MAIL_NEW_COUNT_GET_ACK(GS_MAIL_NEW_COUNT_GET_ACK ack)
    {
        // MAIL acts as a total: it gets the sum of the four unread counts. For example, 2
        // messages, 1 report, 0 notices and 3 guild mails give 6. Each real category then gets its
        // own value through SetUnreadCount rather than NfyCount.
        int newCount = ack.CountMessage + ack.CountReport + ack.CountNotice + ack.CountGuild;
        NrTSingleton<User>.Instance.mailBox.NfyCount(GameDefine.eMAIL_CATEGORY.MAIL,newCount);
        NrTSingleton<User>.Instance.mailBox.SetUnreadCount(GameDefine.eMAIL_CATEGORY.REPORT, ack.CountReport);
        NrTSingleton<User>.Instance.mailBox.SetUnreadCount(GameDefine.eMAIL_CATEGORY.MESSAGE, ack.CountMessage);
        NrTSingleton<User>.Instance.mailBox.SetUnreadCount(GameDefine.eMAIL_CATEGORY.NOTICE, ack.CountNotice);
        NrTSingleton<User>.Instance.mailBox.SetUnreadCount(GameDefine.eMAIL_CATEGORY.GUILD, ack.CountGuild);

        // The form returned by GetUIForm for "UI Root" is used without a null check, so the bottom
        // bar's mail count is updated right after the mailbox values change.
        UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg","UI Root").UpdateMailCount();
    }

    public static void GS_MAIL_NEW_SYSTEM_NFY(ByteBuffer bytebuff)
    {
        // The payload is never parsed. The notification only triggers a fresh new-count request
        // through HttpMail.
        HttpMail.Instance.RequestMailNewCountGet();
    }

    /// <summary>
    /// A non-zero result goes to ErrorNetworkHandler and ends the handler, with the pool still
    /// disposed by finally. Otherwise units, ships and squadrons are processed in that order, each
    /// block only when its list is non-empty.
    /// </summary>
    public static void GS_MAIL_UNIT_APPENDING_GET_ACK(ByteBuffer bytebuff)
    {
        PacketPool<GS_MAIL_UNIT_APPENDING_GET_ACK> pool = new PacketPool<GS_MAIL_UNIT_APPENDING_GET_ACK>();
        try
        {
            GS_MAIL_UNIT_APPENDING_GET_ACK ack = FLATBUFFERS.GS_MAIL_UNIT_APPENDING_GET_ACK.GetRootAsGS_MAIL_UNIT_APPENDING_GET_ACK(bytebuff, pool.NewPacket());
            if (ack.Result != 0)
            {
                ErrorNetworkHandler.OnError(ack.Result);
                return;
            }

            if (ack.UnitLength > 0)
            {
                for (int i = 0; i < ack.UnitLength; i++)
                {
                    UNIT data = ack.GetUnit(i);
                    if (data == null) continue;

                    // Null entries and unit kinds with no ArmyInfo entry are both skipped without
                    // error.
                    var unitData = Datas.ArmyInfo.Find(data.UnitKind);
                    if (unitData == null) continue;
                    //지상유닛
                    int prevVehicleTear = NrTSingleton<Territory>.Instance.GetVehicleTier(unitData.ArmyClass);

                    // The vehicle tier has just been read, before the unit count changes. This
                    // lets the launch below compare the tier before and after this delivery;
                    // reading it after UpdateUnitInfo would give the new tier twice. Any running
                    // vehicle animation is stopped before the territory vehicle is replaced.
                    TerritoryController.Instance.StopVehicleAnimation();

                    //유저앞
                    NrTSingleton<Territory>.Instance.UpdateUnitInfo(data.UnitKind, data.UnitCount);
                    //영지앞
                    NrTSingleton<Territory>.Instance.UpdateTerritoryVehicle(unitData.Kind);

                    //생산이벤트
                    int curVehicleTear = NrTSingleton<Territory>.Instance.GetVehicleTier(unitData.ArmyClass);
                    // The controller is looked up for the new tier. If none exists, no launch
                    // plays, but the unit count and territory vehicle are already updated.
                    TerritoryVehicleController tvc = TerritoryController.Instance.GetVehicleController(curVehicleTear);
                    if (tvc)
                    {
                        // The launcher receives the new tier controller's recyclerObject and both
                        // tiers. For example, a delivery that moves the tier from 2 to 3 launches
                        // with 2 and 3; an unchanged tier passes the same value twice.
                        NrTSingleton<VehicleLauncherController>.Instance.LaunchStart (
                                    tvc.recyclerObject, prevVehicleTear, curVehicleTear, data.UnitKind);
                    }
                }
            }
            if (ack.ShipLength > 0)
            {
                // notCreated keeps only the message of the last ship that set one. With several
                // ships, earlier messages are overwritten, and the popup below shows a single
                // text.
                string notCreated = string.Empty;
                for (int i = 0; i < ack.ShipLength; i++)
                {
                    SHIP data = ack.GetShip(i);
                    if (data == null) continue;
                    // The value from ArrangeShip(0) picks the destination. With 0 the ship goes to
                    // the territory dock, with 1 it is stored in the bunker, and any other value
                    // skips the ship without a message.
                    switch (NrTSingleton<User>.Instance.ArrangeShip(0))
                    {
                        case 0:
                            // The ship is created on the territory at the packet's position index.
                            // The dock message takes its name from the User's ship record
                            // afterwards; if that lookup returns null, the message is left
                            // unchanged.
                            NrTSingleton<Territory>.Instance.MakeTerritoryShip(data.ShipID, data.ShipKind, data.ShipDuarbility, 0, 0, 0, true, data.ShipPositionIndex);
                            Ship ship = NrTSingleton<User>.Instance.GetShipInfo(data.ShipID);
                            if (ship != null)
                            {
                                ship.SetShipSailPaintingInfo(data.ShipID);
                                notCreated = string.Format(NTextManager.Instance.GetText("UI_MESSAGE_SHIP_GET_DOCK"), ship.GetShipName(false));
                            }
                            // Durability is written to the User's ship info after the territory
                            // object is made, in both the found and not-found cases.
                            NrTSingleton<User>.Instance.UpdateShipInfo(data.ShipID, data.ShipDuarbility, 0);
                            break;
                        case 1:
                            Ship bunkerShip = new Ship();
                            // Bunker ships get Datas.ConstInfo.CaveShipPositionindex as their
                            // position rather than the packet's ShipPositionIndex.
                            bunkerShip.SetShipInfo(data.ShipID, data.ShipKind, data.ShipDuarbility, 0, 0, Datas.ConstInfo.CaveShipPositionindex);
                            NrTSingleton<User>.Instance.AddBunkerShipInfo(bunkerShip);
                            TerritoryBuildingController bunkerBuilding_ = TerritoryController.Instance.GetBuildingController_ByKind((int)GameDefine.eTER_KIND.BUNKER);
                            if (bunkerBuilding_ != null)
                            {
                                // The camera moves to the bunker building only when one is found.
                                // Without it, the ship is still added to the bunker list.
                                GameCameraController.Instance.SetTargetPos(bunkerBuilding_.transform.position, true, true);
                            }
                            UnderBunkerDlg underBunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg","UI Root");
                            if (underBunkerDlg != null)
                            {
                                underBunkerDlg.SetBuildingState(GameDefine.eCOMMON_UNIT_TYPE.SHIP);
                            }
                            notCreated = NTextManager.Instance.GetText("UI_MESSAGE_SHIP_GET_BUNKER");
                            NrTSingleton<User>.Instance.UpdateBunkerShipInfo(data.ShipID, data.ShipDuarbility, 0);
                            break;
                        default:
                            break;
                    }
                }
                // The popup opens once after the whole ship list, even when no ship set a message;
                // in that case its text is string.Empty.
                PopUpAlarmDlg shipDeliveredAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                shipDeliveredAlarm.Set(notCreated, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }

            if (ack.SquadronLength > 0)
            {
                string notCreated = string.Empty;
                for (int i = 0; i < ack.SquadronLength; i++)
                {
                    SQUADRON data = ack.GetSquadron(i);
                    if (data == null) continue;

                    // Squadrons with a non-positive ID are skipped before ArrangeSquadron is
                    // called.
                    if (data.SquadronID <= 0) continue;
                    // A result of 0 stores the squadron in the hangar, 1 stores it in the bunker,
                    // and any other value skips it.
                    switch (NrTSingleton<User>.Instance.ArrangeSquadron())
                    {
                        case 0:
                            // The hangar message uses the name of a squadron already stored under
                            // this ID, read before SetSquadron replaces it. When no such squadron
                            // exists, the message stays as it was.
                            Squadron hangarSquadron = NrTSingleton<User>.Instance.GetSquadron(data.SquadronID);
                            if (hangarSquadron != null)
                            {
                                notCreated = string.Format(NTextManager.Instance.GetText("UI_MESSAGE_AIRCRAFT_GET_HANGAR"), hangarSquadron.GetName());
                            }

                            Squadron squadron = new Squadron();
                            squadron.SetSquadronData(data);
                            // The squadron is stored under the m_lSquadronID taken from the packet
                            // data. Territory squadrons are then rebuilt so the new one appears.
                            NrTSingleton<User>.Instance.SetSquadron(squadron.m_lSquadronID, squadron);
                            NrTSingleton<Territory>.Instance.UpdateTerritorySquadrons();
                            break;
                        case 1:
                            if (data.SquadronID > 0)
                            {
                                // The bunker path uses the no-slot production error text as its
                                // message.
                                notCreated = NTextManager.Instance.GetText("ERROR_AIRCRAFT_PRODUCTION_FAIL_NOSLOT");
                                Squadron bunkerSquadron = new Squadron();
                                bunkerSquadron.SetSquadronData(data);
                                NrTSingleton<User>.Instance.UpdateBunkerSquadron(bunkerSquadron.m_lSquadronID, bunkerSquadron);
                            }
                            break;
                        default:
                            break;
                    }
                }
                // As with ships, one popup follows the list and shows only the last message set,
                // or an empty text.
                PopUpAlarmDlg squadronDeliveredAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                squadronDeliveredAlarm.Set(notCreated, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
        }
        finally
        {
            pool.Dispose();
        }

    }

    #endregion

    #region 수동전투
    /// <summary>
    /// This is the ack ID named when the wait notification handler sends its automatic cancel
    /// request.
    /// </summary>
    public static void GS_MANUAL_BATTLE_CANCEL_ACK(ByteBuffer bytebuff)
    {
        // do nothing
    }

    public static void GS_MANUAL_BATTLE_COMPLETE_ACK(ByteBuffer bytebuff)
    {
        PacketPool<GS_MANUAL_BATTLE_COMPLETE_ACK> pool = new PacketPool<GS_MANUAL_BATTLE_COMPLETE_ACK>();
        try
        {
            GS_MANUAL_BATTLE_COMPLETE_ACK complete = FLATBUFFERS.GS_MANUAL_BATTLE_COMPLETE_ACK.GetRootAsGS_MANUAL_BATTLE_COMPLETE_ACK(bytebuff);
            // Result gates only the tutorial reset: a loss during the MANUAL_BATTLE tutorial step
            // resets the current guide.
            if (complete.Result == 0)
            {
                //튜토리얼 체크
                TutorialGuide curTutorial = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
                if (curTutorial != null &&
                    curTutorial.Kind == (int)GameDefine.eTUTORIAL.MANUAL_BATTLE)
                {
                    if (complete.IsWin == false)
                    {
                        NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
                    }
                }
            }

            // This loss branch does not depend on Result, so a defeat popup can appear even when
            // Result is non-zero.
            if (complete.IsWin == false)
            {
                // DefeatType selects the message key. Type 5 and any unlisted value show no popup
                // but still reach the flag below.
                switch (complete.DefeatType)
                {
                    case 1:
                        PopUpAlarmDlg defeat1Alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        defeat1Alarm.Set(NTextManager.Instance.GetText("ERROR_MANUAL_BATTLE_DEFEAT_1"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        break;

                    case 2:
                        PopUpAlarmDlg defeat2Alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        defeat2Alarm.Set(NTextManager.Instance.GetText("ERROR_MANUAL_BATTLE_DEFEAT_2"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        break;

                    case 3:
                        PopUpAlarmDlg defeat3Alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        defeat3Alarm.Set(NTextManager.Instance.GetText("ERROR_MANUAL_BATTLE_DEFEAT_3"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        break;

                    case 4:
                        PopUpAlarmDlg defeat4Alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        defeat4Alarm.Set(NTextManager.Instance.GetText("ERROR_MANUAL_BATTLE_DEFEAT_4"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        break;

                    case 5:
                        break;

                    case 6:
                        PopUpAlarmDlg defeat6Alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        defeat6Alarm.Set(NTextManager.Instance.GetText("ERROR_MANUAL_BATTLE_DEFEAT_6"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        break;

                    default:
                        break;
                }
                // IsServerComplete is set only for losses; a win leaves it unchanged here.
                ManualBattleManager.IsServerComplete = true;
            }
        }
        finally
        {
            pool.Dispose();
        }
    }

    public static void GS_MANUAL_BATTLE_NFY(ByteBuffer bytebuff)
    {
        PacketPool<GS_MANUAL_BATTLE_NFY> pool = new PacketPool<GS_MANUAL_BATTLE_NFY>();
        try
        {
            // The bytes from the buffer's Position up to its Length are copied into an array kept
            // on User. For example, Length 120 with Position 8 copies 112 bytes. The table is then
            // read from that copy, so StartManualBattle works on data that does not depend on the
            // incoming ByteBuffer.
            NrTSingleton<User>.Instance.manualBattleNfyBuffer = new byte[bytebuff.Length - bytebuff.Position];
            Buffer.BlockCopy(bytebuff.Data, bytebuff.Position, NrTSingleton<User>.Instance.manualBattleNfyBuffer, 0, bytebuff.Length - bytebuff.Position);
            // The new ByteBuffer starts at offset 0, which matches the old Position, so the root
            // offset still lines up.
            ByteBuffer tmpBuffer = new ByteBuffer(NrTSingleton<User>.Instance.manualBattleNfyBuffer);
            GS_MANUAL_BATTLE_NFY manual_battle_nfy = FLATBUFFERS.GS_MANUAL_BATTLE_NFY.GetRootAsGS_MANUAL_BATTLE_NFY(tmpBuffer);
            GameMain.Instance.StartManualBattle(manual_battle_nfy);

            // The monster target position is set after the battle has been started with the same
            // table.
            FieldMapManager.SetManualBattleMonsterPos(manual_battle_nfy.TargetX, manual_battle_nfy.TargetY);
        }
        finally
        {
            pool.Dispose();
        }
    }

    public static void GS_MANUAL_BATTLE_START_ACK(ByteBuffer bytebuff)
    {
        PacketPool<GS_MANUAL_BATTLE_START_ACK> pool = new PacketPool<GS_MANUAL_BATTLE_START_ACK>();
        try
        {
            GS_MANUAL_BATTLE_START_ACK start = FLATBUFFERS.GS_MANUAL_BATTLE_START_ACK.GetRootAsGS_MANUAL_BATTLE_START_ACK(bytebuff, pool.NewPacket());
            // Only failure is handled: a non-zero result calls BlockEscapeButton(false) to lift
            // the escape-button block. Success changes nothing here.
            if (start.Result != 0)
            {
                UIFormManager.Instance.BlockEscapeButton(false);
            }
        }
        finally
        {
            pool.Dispose();
        }
    }

    public static void GS_MANUAL_BATTLE_WAIT_NFY(ByteBuffer bytebuff)
    {
        PacketPool<GS_MANUAL_BATTLE_WAIT_NFY> pool = new PacketPool<GS_MANUAL_BATTLE_WAIT_NFY>();
        try
        {
            GS_MANUAL_BATTLE_WAIT_NFY nfy = FLATBUFFERS.GS_MANUAL_BATTLE_WAIT_NFY.GetRootAsGS_MANUAL_BATTLE_WAIT_NFY(bytebuff, pool.NewPacket());
            TutorialGuide curGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
            // At the MANUAL_BATTLE_START tutorial step, the wait is cancelled automatically and a
            // cancel popup is shown. Otherwise the player gets the decision dialog.
            if (curGuide != null &&
                NrTSingleton<TutorialManager>.Instance.CurrentGuide.Kind == (int)GameDefine.eTUTORIAL.MANUAL_BATTLE_START)
            {
                // SendBytes receives a builder delegate rather than a finished packet. The
                // delegate creates the cancel request on NFlatBufferBuilder.FBB from the User UID
                // and this notification's ship group ID.
                System.Func<object> fn = delegate()
                {
                    object packet = GS_MANUAL_BATTLE_CANCEL_REQ.CreateGS_MANUAL_BATTLE_CANCEL_REQ(
                        NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID, nfy.ShipGroupID);
                    return packet;
                };
                NFlatBufferBuilder.SendBytes<GS_MANUAL_BATTLE_CANCEL_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_MANUAL_BATTLE_CANCEL_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MANUAL_BATTLE_CANCEL_ACK, fn);

                PopUpAlarmDlg popUpdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                popUpdlg.Set(NTextManager.Instance.GetText("ERROR_MANUAL_BATTLE_CANCEL"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
            else
            {
                // The decision dialog receives the wait window's start and end times and the ship
                // group ID.
                ManualBattleDecisionDlg.OpenMessageBox(nfy.BattleWaitStartTime, nfy.BattleWaitEndTime, nfy.ShipGroupID);
            }
        }
        finally
        {
            pool.Dispose();
        }
    }
    #endregion

    #region Master

    /// <summary>
    /// Compares this client's UID with the receiver ID first and the supporter ID second. A user
    /// who is both takes only the receiver path, and a user who is neither sees no change.
    /// </summary>
    public static void GS_MASTER_BUFF_GIVE_ACK(ByteBuffer bytebuff)
    {
        PacketPool<GS_MASTER_BUFF_GIVE_ACK> pool = new PacketPool<GS_MASTER_BUFF_GIVE_ACK>();
        try
        {
            GS_MASTER_BUFF_GIVE_ACK ack = FLATBUFFERS.GS_MASTER_BUFF_GIVE_ACK.GetRootAsGS_MASTER_BUFF_GIVE_ACK(bytebuff, pool.NewPacket());

            // A name is decoded only when its byte length is positive; otherwise an empty string
            // goes into the popup format.
            string receiver = (ack.LordNameLength > 0 ? TKString.BytesString(ack.GetLordNameBytes()) : string.Empty);
            string supporter = (ack.LordNameSupporterLength > 0 ? TKString.BytesString(ack.GetLordNameSupporterBytes()) : string.Empty);

            if (ack.UserID == NrTSingleton<User>.Instance.UID) //수령측
            {
                //msg 출력.
                PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("MASTER_MSG_BUFF_RECEIVE"), supporter));

                // Each non-null buff updates SupportedMasters with experience 0 and its start and
                // expiry game times. UpdateBuff runs once after the loop, not per buff.
                for (int i = 0; i < ack.MasterBuffsLength; ++i)
                {
                    MASTER_BUFF buff = ack.GetMasterBuffs(i);
                    if (buff == null) continue;
                                        
                    NrTSingleton<User>.Instance.SupportedMasters.UpdateMaster(buff.Kind, buff.Level, 0, buff.StartGameTime, buff.ExpireGameTime);
                }
                NrTSingleton<User>.Instance.SupportedMasters.UpdateBuff();
            }
            else if (ack.UserIDSupporter == NrTSingleton<User>.Instance.UID) //지원측
            {
                //msg 출력.
                PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("MASTER_MSG_BUFF_SUPPORT"), receiver));

                UIFormManager.Instance.CloseUIForm<MasterSupportDlg>("MasterSupportDlg"); //마스터 지원 팝업 닫기
                UIFormManager.Instance.CloseUIForm<MasterLvDlg>("MasterLvDlg"); //마스터 레벨정보 닫기
            }            
        }
        finally
        {
            pool.Dispose();
        }
    }

    public static void GS_MASTER_EXP_UP_ACK(ByteBuffer bytebuff)
    {
        PacketPool<GS_MASTER_EXP_UP_ACK> pool = new PacketPool<GS_MASTER_EXP_UP_ACK>();
        try
        {
            GS_MASTER_EXP_UP_ACK ack = FLATBUFFERS.GS_MASTER_EXP_UP_ACK.GetRootAsGS_MASTER_EXP_UP_ACK(bytebuff, pool.NewPacket());

            // Overwrites the master's level and experience with the values from the ack.
            NrTSingleton<User>.Instance.MasterContainer.UpdateMaster(ack.MasterKind, ack.LevelCur, ack.ExpCur);
        }
        finally
        {
            pool.Dispose();
        }
    }

    /// <summary>
    /// Returns immediately and schedules the popup by running the coroutine through
    /// GameMain.UpdateCoroutine.
    /// </summary>
    public static void PopUpAfterSec(string message, float sec)
    {
        GameMain.Instance.UpdateCoroutine(CoPopUpAfterSec(message, sec));
    }

    public static System.Collections.IEnumerator CoPopUpAfterSec(string message, float sec)
    {
        // Suspends for sec seconds on the cached yield instruction before showing the message.
        yield return YieldInstructionCache.WaitForSeconds(sec);
        PublicUIMethod.SetPopUpAlarmMsg(message); 
    }

    public static void GS_MASTER_LEVEL_UP_ACK(ByteBuffer bytebuff)
    {
        PacketPool<GS_MASTER_LEVEL_UP_ACK> pool = new PacketPool<GS_MASTER_LEVEL_UP_ACK>();
        try
        {
            GS_MASTER_LEVEL_UP_ACK ack = FLATBUFFERS.GS_MASTER_LEVEL_UP_ACK.GetRootAsGS_MASTER_LEVEL_UP_ACK(bytebuff, pool.NewPacket());

            if (ack.Result == 0)
            {
                // RewardCur is null-checked before use. Its items with a kind above zero are
                // written to the inventory with SetItem, using the packet's item number.
                if (ack.RewardCur != null)
                {
                    for (int i = 0; i < ack.RewardCur.ItemsLength; i++)
                    {
                        ITEM item = ack.RewardCur.GetItems(i);
                        if (item != null && item.ItemKind > 0)
                        {
                            NrTSingleton<Inventory>.Instance.SetItem(item.ItemKind, item.ItemNum);
                        }
                    }
                }

                // The previous experience is read before UpdateMaster, so the new level keeps it.
                // With no prior master record, the experience becomes 0. UpdateBuff then runs on
                // the updated container.
                Master prevMaster = NrTSingleton<User>.Instance.MasterContainer.GetMaster(ack.MasterKind);
                NrTSingleton<User>.Instance.MasterContainer.UpdateMaster(ack.MasterKind, ack.MasterLevelCur, prevMaster == null ? 0 : prevMaster.Exp);
                NrTSingleton<User>.Instance.MasterContainer.UpdateBuff();

                //보상
                List<Item> itemList = new List<Item>();
                for (int i = 0; i < ack.RewardAdd.ItemsLength; i++)
                {
                    ITEM item = ack.RewardAdd.GetItems(i);
                    if (item != null && item.ItemKind > 0)
                    {
                        itemList.Add(new Item(item.ItemKind, item.ItemNum));
                    }
                }
            }
        }
        finally
        {
            pool.Dispose();
        }
    }

    public static void GS_MASTER_LIST_GET_ACK(ByteBuffer bytebuff)
    {
        PacketPool<GS_MASTER_LIST_GET_ACK> pool = new PacketPool<GS_MASTER_LIST_GET_ACK>();
        try
        {
            GS_MASTER_LIST_GET_ACK ack = FLATBUFFERS.GS_MASTER_LIST_GET_ACK.GetRootAsGS_MASTER_LIST_GET_ACK(bytebuff, pool.NewPacket());
            // Each non-null master entry overwrites its kind's level and experience in the
            // container.
            if(ack.MastersLength > 0)
            {
                for (int i = 0; i < ack.MastersLength; i++)
                {
                    MASTER master = ack.GetMasters(i);
                    if(master != null)
                    {
                        NrTSingleton<User>.Instance.MasterContainer.UpdateMaster(master.Kind, master.Level, master.Exp);
                    }
                }
            }
            // UpdateBuff runs even when the list is empty, so buffs are recomputed from whatever
            // the container already holds.
            NrTSingleton<User>.Instance.MasterContainer.UpdateBuff();
        }
        finally
        {
            pool.Dispose();
        }
    }

    #endregion
}
}
