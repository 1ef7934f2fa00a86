/*
 * Handles server replies and notifications for squadrons, the black-market NPC, temporary events,
 * territory info, trade cities and treasure use. Most handlers decode a FlatBuffers message from
 * the ByteBuffer into a packet from a per-call PacketPool, and dispose the pool in a finally
 * block. They then write the result into shared NrTSingleton state (User, Inventory, Territory,
 * QuestManager) and refresh only those UI forms that exist and, in most cases, are visible. Two
 * handlers chain to others: GS_SQUADRON_SLOT_CREATE_ACK passes its nested data to
 * GS_SQUADRON_GET_ACK, and GS_TREASURE_USE_ALL_ACK hands its buffer to GS_TREASURE_USE_ACK.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;
using ValtaNix;
using EVENT;
using BUILD_INFO = PROTOCOL.COMMON.BUILD_INFO;

namespace PROTOCOL
{
	internal partial class NrReceiveGame
	{
 #region  GS_SQUADRON
		/// <summary>
		/// Applies a squadron sale. The resource amounts in the ack are credited before the result
		/// is checked, so a failed sale also adds them. On success the squadron is refreshed from
		/// the packet, a sale message is shown, and the squadron is removed from either the bunker
		/// or the territory, with its plate hidden. Returns silently if the squadron ID is not
		/// found.
		/// </summary>
		public static void GS_SQUADRON_SELL_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
            // The pool is disposed in finally, so this also runs on the early returns and on
            // exceptions.
            FlatBuffers.PacketPool<GS_SQUADRON_SELL_ACK> pool = new FlatBuffers.PacketPool<GS_SQUADRON_SELL_ACK>();

            try
            {
                // Decode
                GS_SQUADRON_SELL_ACK ack = FLATBUFFERS.GS_SQUADRON_SELL_ACK.GetRootAsGS_SQUADRON_SELL_ACK(bytebuff, pool.NewPacket());
                // Adds the ack's four resource amounts to the User totals and then redraws the
                // resource display. It is invoked exactly once on either path.
                System.Action actionClear0 = delegate()
                {
                    NrTSingleton<User>.Instance.Food += ack.Food;
                    NrTSingleton<User>.Instance.Oil += ack.Oil;
                    NrTSingleton<User>.Instance.Iron += ack.Iron;
                    NrTSingleton<User>.Instance.Silver += ack.Silver;
                    PublicUIMethod.UpdateResources();
                };

                if (ack.Result != 0)
                {
                    actionClear0();
                    // Result 6064 gets the capacity-limit dialog. Any other nonzero code gets the
                    // generic selling-error alarm.
                    if (ack.Result == 6064)
                    {
                        MessageBoxDlg.Open_ResourceCapacityLimit();
                    }
                    else
                    {
                        PopUpAlarmDlg kAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        kAlarmDlg.Set(NTextManager.Instance.GetText("UI_SQUADRON_SELLING_ERROR"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                    return;
                }

                actionClear0();

                SQUADRON squadron = ack.Squadron;

                // GetSearchSquadronInfo is used here, not GetSquadron, so bunker squadrons can
                // also be found. IsBunkerUnit is checked further down.
                Squadron kSquadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(squadron.SquadronID);
                if (kSquadron == null)
                    return;

                // Both values are read before SetSquadronData applies the packet, so the hide
                // animation uses the squadron's pre-update aircraft kind and position. For
                // example, aircraft kind 3 looks up key 153 under recycle type 1.
                int DummyIndex = Recycler.KindId.GetKindValue((Recycler.RecycleType)1, 150 + kSquadron.m_iAircraftKind);
                int nSquadronPosition = kSquadron.m_sSquadronPosition;

                kSquadron.SetSquadronData(squadron);
                // The sound plays only on the success path. The failure branches return before
                // reaching it.
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_usegold", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

                PopUpAlarmDlg AlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                //취룡 테이블 네임
                Datas.AircraftInfoData aircraftInfo = Datas.AircraftInfo.Find(kSquadron.m_iAircraftKind, kSquadron.m_sSquadronLevel);
                // If no aircraft data exists for this kind and level, the raw message text is
                // shown without the name substituted.
                if (aircraftInfo != null)
                    AlarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_MESSAGE_SQUADRON_SELL_COMPLETE"), NTextManager.Instance.GetText(aircraftInfo.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                else
                    AlarmDlg.Set(NTextManager.Instance.GetText("UI_MESSAGE_SQUADRON_SELL_COMPLETE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);


                // Bunker squadrons only need their bunker entry cleared. Hangar squadrons also
                // affect the hangar UI, the repair building icon, the territory list and the plate
                // model.
                if (kSquadron.IsBunkerUnit == true)
                    NrTSingleton<User>.Instance.ClearBunkerSquadronInfo(squadron.SquadronID);
                else
                {
                    {
                        MainHangarDlg Dlg = UIFormManager.Instance.GetUIForm<MainHangarDlg>("MainHangarDlg", "UI Root");
                        if (null != Dlg)
                        {
                            // The hangar is rebuilt only while it is showing. A hidden or absent
                            // dialog is left alone.
                            if (Dlg.Visible == true)
                            {
                                Dlg.Open();
                                Dlg.SetHangarAllInfo(0);
                            }
                        }
                    }
                    {
                        // Building kind 22's repair icon is refreshed, because its state can
                        // depend on the remaining squadrons.
                        TerritoryBuildingController kBuilding = TerritoryController.Instance.GetBuildingController_ByKind(22);
                        if (kBuilding != null)
                        {
                            kBuilding.SetSquadronRepairN3DIcon();
                        }
                    }

                    // Removes the squadron from the territory by its long ID. The plate lookup
                    // below uses the position captured before SetSquadronData.
                    NrTSingleton<Territory>.Instance.DeleteTerritorySquadrons(kSquadron.m_lSquadronID);

                    //기지의 조각상 사라지는거 처리.
                    SquadronPlate kSquadronPlate = TerritoryController.Instance.GetSquadronPositionDummy(nSquadronPosition);
                    if (null != kSquadronPlate)
                    {
                        GameObject _parentObj = kSquadronPlate.gameObject;
                        if (null != _parentObj)
                        {
                            // The launcher component is added on demand when the plate object does
                            // not already carry one.
                            SquadronLauncherController DummyController = _parentObj.GetComponent<SquadronLauncherController>();
                            if (DummyController == null)
                            {
                                DummyController = _parentObj.AddComponent<SquadronLauncherController>();
                            }
                            // All squadron animations are stopped first, and only then does the
                            // hide start at the old position with the recycle index computed
                            // above.
                            TerritoryController.Instance.StopSquadronAnimationAll();
                            DummyController.HideStart(nSquadronPosition, DummyIndex);
                        }
                    }
                }

                // Runs for both bunker and hangar sales. A visible under-bunker dialog is reopened
                // on the squadron tab so the sold squadron drops out of its list.
                UnderBunkerDlg Dlg2 = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");
                if (Dlg2 != null)
                {
                    if (Dlg2.Visible == true)
                    {
                        Dlg2.Open();
                        Dlg2.SetTabButton(UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON);
                    }
                }
            }
            finally
            {
                pool.Dispose();
            }
		}

		/// <summary>
		/// Applies updated squadron data without checking a result code. The squadron is looked up
		/// with GetSquadron, and an unknown ID returns with nothing changed. After the data is
		/// applied, the attack organization is reset and the territory's squadron list is
		/// refreshed, in that order.
		/// </summary>
		public static void GS_SQUADRON_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
            FlatBuffers.PacketPool<GS_SQUADRON_SET_ACK> pool = new FlatBuffers.PacketPool<GS_SQUADRON_SET_ACK>();

            try
            {
                // Decode
                GS_SQUADRON_SET_ACK ack = FLATBUFFERS.GS_SQUADRON_SET_ACK.GetRootAsGS_SQUADRON_SET_ACK(bytebuff, pool.NewPacket());
                SQUADRON flatSquadron = ack.Squadron;

                Squadron unitSquadron = NrTSingleton<User>.Instance.GetSquadron(flatSquadron.SquadronID);
                if (unitSquadron == null)
                    return;

                unitSquadron.SetSquadronData(flatSquadron);
                AttackOrganizationReset();
                NrTSingleton<Territory>.Instance.UpdateTerritorySquadrons();
            }
            finally
            {
                pool.Dispose();
            }
		}

		/// <summary>
		/// Result 0 forwards the nested Data to GS_SQUADRON_GET_ACK so that the new slot is loaded
		/// through the normal squadron-get path. Result 1 and any other code are ignored.
		/// </summary>
		public static void GS_SQUADRON_SLOT_CREATE_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
            FlatBuffers.PacketPool<GS_SQUADRON_SLOT_CREATE_ACK> pool = new FlatBuffers.PacketPool<GS_SQUADRON_SLOT_CREATE_ACK>();

            try
            {
                // Decode
                GS_SQUADRON_SLOT_CREATE_ACK ack = FLATBUFFERS.GS_SQUADRON_SLOT_CREATE_ACK.GetRootAsGS_SQUADRON_SLOT_CREATE_ACK(bytebuff, pool.NewPacket());

                switch (ack.Result)
                {
                    case 0:
                        {
                            GS_SQUADRON_GET_ACK(ack.Data);
                        }
                        break;
                    case 1:
                        break;
                    default:
                        break;
                }
            }
            finally
            {
                pool.Dispose();
            }
		}


		/// <summary>
		/// On result 0, loops over the stamina entries and uses only each entry's SquadronID. For
		/// every entry that matches a known squadron, a visible hangar list is redrawn, so three
		/// known entries redraw it three times. A nonzero result shows the recovery-failed alarm
		/// instead.
		/// </summary>
		public static void GS_SQUADRON_STAMINA_SET_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
            FlatBuffers.PacketPool<GS_SQUADRON_STAMINA_SET_NFY> pool = new FlatBuffers.PacketPool<GS_SQUADRON_STAMINA_SET_NFY>();

            try
            {
                // Decode
                GS_SQUADRON_STAMINA_SET_NFY nfy = FLATBUFFERS.GS_SQUADRON_STAMINA_SET_NFY.GetRootAsGS_SQUADRON_STAMINA_SET_NFY(bytebuff, pool.NewPacket());

                if (nfy.Result == 0)
                {
                    for (int i = 0; i < nfy.SquadronStaminaLength; ++i)
                    {
                        SQUADRON_STAMINA staminaData = nfy.GetSquadronStamina(i);

                        Squadron kSquadron = NrTSingleton<User>.Instance.GetSquadron(staminaData.SquadronID);
                        if (kSquadron != null)
                        {
                            Hangar_Dlg kHangarDlg = UIFormManager.Instance.FindUIForm<Hangar_Dlg>("Hangar_Dlg");
                            if (kHangarDlg != null)
                            {
                                if (kHangarDlg.Visible == true)
                                {
                                    kHangarDlg.SetHangarList(false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    PopUpAlarmDlg POP = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    POP.Set(NTextManager.Instance.GetText("ERROR_ACTINGPOWER_RECOVER_FAIL"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
            }
            finally
            {
                pool.Dispose();
            }
		}

		/// <summary>
		/// Applies a squadron upgrade. Unlike the sale, the resource values here are assigned, not
		/// added, so the ack carries the new totals. On failure only the fail message is shown and
		/// no state changes. On success, state is updated before any UI, and a squadron ID that
		/// cannot be found returns after the resources and sound have already been applied.
		/// </summary>
		public static void GS_SQUADRON_UPGRADE_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
            FlatBuffers.PacketPool<GS_SQUADRON_UPGRADE_ACK> pool = new FlatBuffers.PacketPool<GS_SQUADRON_UPGRADE_ACK>();

            try
            {
                // Decode
                GS_SQUADRON_UPGRADE_ACK ack = FLATBUFFERS.GS_SQUADRON_UPGRADE_ACK.GetRootAsGS_SQUADRON_UPGRADE_ACK(bytebuff, pool.NewPacket());

                if (ack.Result == 0)
                {
                    NrTSingleton<User>.Instance.Food = ack.Food;
                    NrTSingleton<User>.Instance.Oil = ack.Oil;
                    NrTSingleton<User>.Instance.Iron = ack.Iron;
                    NrTSingleton<User>.Instance.Silver = ack.Silver;
                    PublicUIMethod.UpdateResources();

                    // An ItemKind of zero or below means the ack carries no item change.
                    if (ack.ItemKind > 0)
                        NrTSingleton<Inventory>.Instance.SetItem(ack.ItemKind, ack.ItemCount);

                    AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_usegold", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

                    SQUADRON squadron = ack.Squadron;
                    Squadron kSquadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(squadron.SquadronID);
                    if (kSquadron == null)
                        return;

                    kSquadron.SetSquadronData(squadron);

                    // Bunker squadrons are pushed back into the bunker list. Other squadrons
                    // refresh only their own entry in a visible main hangar.
                    if (kSquadron.IsBunkerUnit == true)
                    {
                        NrTSingleton<User>.Instance.UpdateBunkerSquadron(squadron.SquadronID, kSquadron);
                    }
                    else
                    {
                        {
                            MainHangarDlg kMainHangarDlg = UIFormManager.Instance.FindUIForm<MainHangarDlg>("MainHangarDlg");
                            if (kMainHangarDlg != null && kMainHangarDlg.Visible == true)
                            {
                                kMainHangarDlg.Update_HangarSquadronInfo(squadron.SquadronID);
                            }
                        }
                    }

                    {
                        // Both upgrade popups are told independently. The completion alarm appears
                        // only when the upgrade-aircraft popup is not visible, so the message is
                        // not shown on top of that popup.
                        Popup_Hangar kPopup_Hangar = UIFormManager.Instance.FindUIForm<Popup_Hangar>("Popup_Hangar_2");
                        if (kPopup_Hangar != null && kPopup_Hangar.Visible == true)
                        {
                            kPopup_Hangar.UpgradComplete(squadron.SquadronID);
                        }
                    }
                    {
                        Popup_UpgradeAircraft kPopupUpgradeAircraft = UIFormManager.Instance.FindUIForm<Popup_UpgradeAircraft>("Popup_UpgradeAircraft");
                        if (kPopupUpgradeAircraft != null && kPopupUpgradeAircraft.Visible == true)
                        {
                            kPopupUpgradeAircraft.UpgradComplete(squadron.SquadronID);
                        }
                        else
                        {
                            PopUpAlarmDlg kAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                            Datas.AircraftInfoData aircraftInfo = Datas.AircraftInfo.Find(kSquadron.m_iAircraftKind, kSquadron.m_sSquadronLevel);
                            if (aircraftInfo != null)
                                kAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_MESSAGE_SQUADRON_UPGRADE_COMPLETE"), NTextManager.Instance.GetText(aircraftInfo.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                            else
                                kAlarmDlg.Set(NTextManager.Instance.GetText("UI_MESSAGE_SQUADRON_UPGRADE_COMPLETE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        }
                    }

                    // A visible under-bunker dialog is reopened on the squadron tab after every
                    // successful upgrade, whether or not the unit is in the bunker.
                    UnderBunkerDlg Dlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");
                    if (Dlg != null)
                    {
                        if (Dlg.Visible == true)
                        {
                            Dlg.Open();
                            Dlg.SetTabButton(UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON);
                        }
                    }

                    // The early return keeps the success path from falling into the failure block
                    // below.
                    return;
                }

                // fail case
                {
                    PopUpAlarmDlg kAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    kAlarmDlg.Set(NTextManager.Instance.GetText("UI_MESSAGE_SQUADRON_UPGRADE_FAIL"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
            }
            finally
            {
                pool.Dispose();
            }
		}
        #endregion

        #region GS_TDSHOP
        /// <summary>
        /// Result 0 and 9994 are both treated as success: the black-market NPC is cleared and an
        /// existing dialog redraws its NPC. Every other code goes to ErrorNetworkHandler.
        /// </summary>
        public static void GS_TDSHOP_NPC_TIMEOVER_ACK( FlatBuffers.ByteBuffer bytebuff )
        {
            FlatBuffers.PacketPool<GS_TDSHOP_NPC_TIMEOVER_ACK> pool = new FlatBuffers.PacketPool<GS_TDSHOP_NPC_TIMEOVER_ACK>();

            try
            {
                // Decode
                GS_TDSHOP_NPC_TIMEOVER_ACK ack = FLATBUFFERS.GS_TDSHOP_NPC_TIMEOVER_ACK.GetRootAsGS_TDSHOP_NPC_TIMEOVER_ACK(bytebuff, pool.NewPacket());

                if (ack.Result == 0 ||
                    ack.Result == 9994)
                {
                    NrTSingleton<User>.Instance.BlackMarket.ClearNpc();
                    
                    BlackMarketDlg kBlack = UIFormManager.Instance.GetUIForm<BlackMarketDlg>();
                    // The Unity object bool check also treats a destroyed dialog as absent.
                    if( kBlack )
                    {
                        kBlack.UpdateNPC();
                    }
                }
                else
                {
                    ErrorNetworkHandler.OnError(ack.Result);
                }
            }
            finally
            {
                pool.Dispose();
            }
        }
        #endregion

        #region GS_TEMP_EVENT
        /// <summary>
        /// On result 0, wraps each event item in a TempEventItem and hands it to the quest
        /// manager's temp-event store. A nonzero result leaves everything unchanged.
        /// </summary>
        public static void GS_TEMP_EVENT_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<GS_TEMP_EVENT_ACK> pool = new FlatBuffers.PacketPool<GS_TEMP_EVENT_ACK>();

            try
            {
                // Decode
                GS_TEMP_EVENT_ACK nfy = FLATBUFFERS.GS_TEMP_EVENT_ACK.GetRootAsGS_TEMP_EVENT_ACK(bytebuff, pool.NewPacket());

                if (nfy.Result == 0)
                {
                    for (int i = 0; i < nfy.ItemsLength; ++i)
                    {
                        TEMP_EVENT_ITEM eventItem = nfy.GetItems(i);

                        int nKind = eventItem.Kind;
                        byte nFlag = eventItem.Flag;
                        long nEvnetTIme = eventItem.EventTime;

                        NrTSingleton<QuestManager>.Instance.TempEvent.UpdateEvent(new TempEventItem(eventItem));
                    }
                }
                else
                {
                }
            }
            finally
            {
                pool.Dispose();
            }
        }

        /// <summary>
        /// Applies a single temp-event change. When MailID is 0 and rewards are present, the
        /// rewards are shown in a popup and added to the inventory right away. A nonzero MailID
        /// skips both the popup and the inventory step. The bottom menu is refreshed after any
        /// successful update, with or without rewards.
        /// </summary>
        public static void GS_TEMP_EVENT_SET_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<GS_TEMP_EVENT_SET_NFY> pool = new FlatBuffers.PacketPool<GS_TEMP_EVENT_SET_NFY>();

            try
            {
                // Decode
                GS_TEMP_EVENT_SET_NFY nfy = FLATBUFFERS.GS_TEMP_EVENT_SET_NFY.GetRootAsGS_TEMP_EVENT_SET_NFY(bytebuff, pool.NewPacket());

                if (nfy.Result == 0)
                {
                    TempEventItem item = new TempEventItem(nfy.EventItem);
                    NrTSingleton<QuestManager>.Instance.TempEvent.UpdateEvent(item);
                    if (nfy.MailID == 0 && nfy.RewardItemLength > 0)
                    {
                        {
                            // The popup is filled before Open is called, and its depth is set
                            // above the current top form. For example, a LastDepth of 40 gives 50.
                            GetItemPackageDlg dlg = UIFormManager.Instance.OpenUIForm<GetItemPackageDlg>("GetItemPopupDlg", "UI Root", true);
                            if (dlg)
                            {
                                dlg.gameObject.SetActive(true);
                                for (int i = 0; i < nfy.RewardItemLength; ++i)
                                {
                                    dlg.AddItem(nfy.GetRewardItem(i).ItemKind, nfy.GetRewardItem(i).ItemNum, true);
                                }
                                dlg.Open();
                                dlg.SetPanelDepth((UIFormManager.Instance.LastDepth + 10));

                                dlg.SetTitle( NTextManager.Instance.GetText("MAIL_GUILD_JOIN_REWARD_TITLE") );

                                // Only event kind 3 attaches a callback, which opens and refreshes
                                // the guild menu.
                                if ( nfy.EventItem.Kind == 3 )
                                {
                                    dlg.SetCallback(delegate()
                                        {
                                            GuildMenuDlg_new guildDlg1 = UIFormManager.Instance.OpenUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root", true);
                                            guildDlg1.Refresh();
                                        }
                                    );
                                }
                            }
                        }
                        // The inventory update runs whether or not the popup could be opened, so
                        // the items are granted either way. The collected kinds are registered
                        // together in one AddNewItemKind call.
                        List<int> newItemKindList = new List<int>();
                        for (int i = 0; i < nfy.RewardItemLength; ++i)
                        {
                            ITEM kItemInfo = nfy.GetRewardItem(i);
                            NrTSingleton<Inventory>.Instance.AddItemNum(kItemInfo.ItemKind, kItemInfo.ItemNum);
                            newItemKindList.Add(kItemInfo.ItemKind);
                        }
                        NrTSingleton<Inventory>.Instance.AddNewItemKind(newItemKindList);
                    }
                    MainBottomDlg mainBottom = UIFormManager.Instance.FindUIForm<MainBottomDlg>(string.Empty);
                    if (mainBottom)
                    {
                        mainBottom.Refresh();
                    }
                }
            }
            finally
            {
                pool.Dispose();
            }
        }
        #endregion

        #region GS_TERRITORY
        public static void GS_TERRITORY_OBJECT_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {

        }
        public static void GS_TERRITORY_SELECT_ACK(FlatBuffers.ByteBuffer bytebuff)
        {

        }

        /// <summary>
        /// The whole decoded notification is passed to User.Set, which reads whatever territory
        /// fields it needs.
        /// </summary>
        public static void GS_TERRITORYINFO_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<GS_TERRITORYINFO_NFY> pool = new FlatBuffers.PacketPool<GS_TERRITORYINFO_NFY>();

            try
            {
                // Decode
                GS_TERRITORYINFO_NFY nfy = FLATBUFFERS.GS_TERRITORYINFO_NFY.GetRootAsGS_TERRITORYINFO_NFY(bytebuff, pool.NewPacket());
                NrTSingleton<User>.Instance.Set(nfy);
            }
            finally
            {
                pool.Dispose();
            }
        }
        #endregion

        #region GS_TRADECITY
        /// <summary>
        /// Replaces one trade city's occupation-time list with the ack's entries. An unknown
        /// CityKind returns without touching the UI.
        /// </summary>
        public static void GS_TRADECITY_OCCUPATION_TIME_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<GS_TRADECITY_OCCUPATION_TIME_GET_ACK> pool = new FlatBuffers.PacketPool<GS_TRADECITY_OCCUPATION_TIME_GET_ACK>();

            try
            {
                // Decode
                GS_TRADECITY_OCCUPATION_TIME_GET_ACK ack = FLATBUFFERS.GS_TRADECITY_OCCUPATION_TIME_GET_ACK.GetRootAsGS_TRADECITY_OCCUPATION_TIME_GET_ACK(bytebuff, pool.NewPacket());

                TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity( ack.CityKind );
                if( tradeCity == null)
                    return;

                // Clearing before refilling drops entries that the server no longer sends. An
                // empty list in the ack leaves the city with none.
                tradeCity.ClearTradeCityOccupationTimeInfos();

                for(int i=0; i<ack.TradeCityOccupationTimeInfosLength; ++i)
                {
                    TRADECITY_OCCUPATION_TIME_INFO_GS timeInfo = ack.GetTradeCityOccupationTimeInfos(i);
                    tradeCity.SetTradeCityOccupationTimeInfo( timeInfo );
                }

                //해당 무역도시 정보를 보고 있는 중이라면 리프레쉬 한다.
                TradeCityDetailDlg cDlg = UIFormManager.Instance.GetUIForm<TradeCityDetailDlg>("TradeCityDetailDlg", "UI Root");
                // The detail dialog refreshes only if it exists and is currently showing this same
                // city kind.
                if(cDlg && cDlg.GetSelectedTradeCityKind() == ack.CityKind)
                    cDlg.Refresh();

            }
            finally
            {
                pool.Dispose();
            }
        }

        /// <summary>
        /// Only failure is handled here: a nonzero result goes to ErrorNetworkHandler. A successful
        /// cancel changes no client state in this handler.
        /// </summary>
        public static void GS_TRADECITY_TROOP_CANCLE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<GS_TRADECITY_TROOP_CANCLE_ACK> pool = new FlatBuffers.PacketPool<GS_TRADECITY_TROOP_CANCLE_ACK>();

            try
            {
                // Decode
                GS_TRADECITY_TROOP_CANCLE_ACK ack = FLATBUFFERS.GS_TRADECITY_TROOP_CANCLE_ACK.GetRootAsGS_TRADECITY_TROOP_CANCLE_ACK(bytebuff);

                if(ack.Result != 0)
                {
                    ErrorNetworkHandler.OnError( ack.Result );
                    return;
                }
            }
            finally
            {
                pool.Dispose();
            }


        }

        /// <summary>
        /// Replaces one trade city's troop list with the ack's troops, using the same
        /// clear-then-refill approach as the occupation-time handler. The detail dialog refreshes
        /// only when it is showing this city.
        /// </summary>
        public static void GS_TRADECITY_TROOP_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<GS_TRADECITY_TROOP_GET_ACK> pool = new FlatBuffers.PacketPool<GS_TRADECITY_TROOP_GET_ACK>();

            try
            {
                // Decode
                GS_TRADECITY_TROOP_GET_ACK ack = FLATBUFFERS.GS_TRADECITY_TROOP_GET_ACK.GetRootAsGS_TRADECITY_TROOP_GET_ACK(bytebuff, pool.NewPacket());

                TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity( ack.CityKind );
                if( tradeCity == null)
                    return;

                tradeCity.ClearTradeCityTroopInfo();

                for(int i=0; i<ack.TroopLength; ++i)
                {
                    TROOP_USER troopUserInfo = ack.GetTroop(i);
                    tradeCity.SetTradeCityTroopInfo(troopUserInfo);
                }

                //해당 무역도시 정보를 보고 있는 중이라면 리프레쉬 한다.
                TradeCityDetailDlg cDlg = UIFormManager.Instance.GetUIForm<TradeCityDetailDlg>("TradeCityDetailDlg", "UI Root");
                if(cDlg && cDlg.GetSelectedTradeCityKind() == ack.CityKind)
                    cDlg.Refresh();

            }
            finally
            {
                pool.Dispose();
            }
        }
        #endregion

        #region GS_TREASURE
        // The use-all answer (to GS_TREASURE_USE_ALL_REQ, the only treasure use sent) is laid out
        // as the single use's: Result, UseItem, GetItem.
        public static void GS_TREASURE_USE_ALL_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            GS_TREASURE_USE_ACK(byteBuffer);
        }

        /// <summary>
        /// Applies a treasure use. On a nonzero result it returns silently. It measures the
        /// treasure collection level before and after the inventory change, and if the level rose
        /// but is capped by the kind-14 building, it tells the player that the building must be
        /// upgraded. Building 14's headup is refreshed on every successful use.
        /// </summary>
        public static void GS_TREASURE_USE_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            FlatBuffers.PacketPool<GS_TREASURE_USE_ACK> pool = new FlatBuffers.PacketPool<GS_TREASURE_USE_ACK>();

            try
            {
                GS_TREASURE_USE_ACK ack = FLATBUFFERS.GS_TREASURE_USE_ACK.GetRootAsGS_TREASURE_USE_ACK(byteBuffer, pool.NewPacket());

                if (ack.Result != 0)
                    return;

                // For each collection set, the lowest treasure level among its positions is taken,
                // and the highest of those per-set minimums becomes nCheckLevel. For example, a
                // set at levels 3 and 5 gives 3, a set at 4 and 4 gives 4, so nCheckLevel is 4.
                // This must run before UseTreasure so it records the old level.
                int nCheckLevel = 0;
                for(int i = 0; i < Datas.TreasureCollectionInfo.Length; ++i)
                {
                    Datas.TreasureCollectionInfoData _tcInfo = Datas.TreasureCollectionInfo.Get(i);

                    if( _tcInfo == null )
                        continue;

                    int nMinLevelForSet = int.MaxValue;
                    for(int posCount = 0; posCount < _tcInfo.PositionLength; ++posCount)
                    {
                        int nPosition = _tcInfo.GetPosition(posCount);
                        int nLevelForPos = NrTSingleton<Inventory>.Instance.TreasureInven.GetTreasureLevel(nPosition);
                        if(nMinLevelForSet > nLevelForPos)
                            nMinLevelForSet = nLevelForPos;
                    }

                    if(nCheckLevel < nMinLevelForSet)
                        nCheckLevel = nMinLevelForSet;
                }


                // Each item kind from FromItemKind through ToItemKind inclusive is used. A range
                // of 5 to 7 uses kinds 5, 6 and 7, and From greater than To uses none.
                for (int i = ack.UseItem.FromItemKind; i <= ack.UseItem.ToItemKind; ++i)
                {
                    NrTSingleton<Inventory>.Instance.TreasureInven.UseTreasure(i);
                }

                // Give-item kinds of zero or below are skipped. Kinds 100000 to 199999 take the
                // first branch (for example, 100250 / 100000 = 1) and all others take the second.
                // Both branches call SetItem with the given count and differ only in the log tag,
                // and a toast is logged only for kinds below 1000.
                for (int i = 0; i < ack.GetItem.GiveItemKindLength; ++i)
                {
                    if( ack.GetItem.GetGiveItemKind(i) <= 0 )
                        continue;

                    if ((ack.GetItem.GetGiveItemKind(i) / 100000) == 1)
                    {
                        if (ack.GetItem.GetGiveItemKind(i) < 1000)
                            NrTSingleton<Inventory>.Instance.LogToast(ack.GetItem.GetGiveItemKind(i), ack.GetItem.GetGiveItemCnt(i), "GS_TREASURE_USE_ACK1");
                        NrTSingleton<Inventory>.Instance.SetItem(ack.GetItem.GetGiveItemKind(i), ack.GetItem.GetGiveItemCnt(i));
                    }
                    else
                    {
                        if (ack.GetItem.GetGiveItemKind(i) < 1000)
                            NrTSingleton<Inventory>.Instance.LogToast(ack.GetItem.GetGiveItemKind(i), ack.GetItem.GetGiveItemCnt(i), "GS_TREASURE_USE_ACK2");
                        NrTSingleton<Inventory>.Instance.SetItem(ack.GetItem.GetGiveItemKind(i), ack.GetItem.GetGiveItemCnt(i));
                    }
                }

                // The same per-set minimum and overall maximum are recomputed, now after
                // UseTreasure and SetItem, so the two values can be compared.
                int nCheckLevelForSystem = 0;

                for(int i = 0; i < Datas.TreasureCollectionInfo.Length; ++i)
                {
                    Datas.TreasureCollectionInfoData _tcInfo = Datas.TreasureCollectionInfo.Get(i);

                    if( _tcInfo == null )
                        continue;

                    int nMinLevelForSet = int.MaxValue;
                    for(int posCount = 0; posCount < _tcInfo.PositionLength; ++posCount)
                    {
                        int nPosition = _tcInfo.GetPosition(posCount);
                        int nLevelForPos = NrTSingleton<Inventory>.Instance.TreasureInven.GetTreasureLevel(nPosition);
                        if(nMinLevelForSet > nLevelForPos)
                            nMinLevelForSet = nLevelForPos;
                    }

                    if(nCheckLevelForSystem < nMinLevelForSet)
                        nCheckLevelForSystem = nMinLevelForSet;
                }

                if (nCheckLevel < nCheckLevelForSystem) //보물 레벨이 제한 보고 증가시에 일 경우에 체크...
                {
                    // Building kind 14's current level and its level data decide the cap, which is
                    // read from Value2. At level 30 or above, or when no data exists, no check or
                    // message happens.
                    BUILD_INFO kInfo = NrTSingleton<Territory>.Instance.GetBuildInfo(14);
                    if (kInfo != null)
                    {
                        Datas.BuildingInfoData info = Datas.BuildingInfo.Find(14, kInfo.i32Level);
                        if (kInfo.i32Level < 30 && info != null) //건설본부 레벨 30 까지 밖에 안만듬..
                        {
                            int nMaxLevel = (int)info.Value2;
                            // Both levels are clamped to the cap before comparing. With a cap of
                            // 10, before 9 and after 12 become 9 and 10, so the notice shows.
                            // Before 10 and after 12 both become 10, so nothing shows.
                            nCheckLevel = Mathf.Min(nMaxLevel, nCheckLevel);
                            nCheckLevelForSystem = Mathf.Min(nMaxLevel, nCheckLevelForSystem);
                            if (nCheckLevel < nCheckLevelForSystem) //건설 본부에 의해서 최대치가 제한 됨..
                            {
                                // The notice appears only when the new level reaches the cap
                                // exactly, meaning the rise was stopped by the building.
                                if (nMaxLevel == nCheckLevelForSystem)
                                {
                                    MessageBoxDlg kMessageDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                                    kMessageDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
                                                    NTextManager.Instance.GetText("UI_NEED_TREASURESTORE_LEVEL"),
                                                    NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                                    null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                                }
                            }
                        }
                    }
                }

                // Runs after every successful use, whether or not any level changed.
                TerritoryBuildingController.ShowHeadupDlg(14);
            }
            finally
            {
                pool.Dispose();
            }
        }
        #endregion
	}
}
