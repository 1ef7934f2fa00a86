/*
 * Handlers for game server packets. Most of them read a FlatBuffers root from the byte buffer,
 * often on a packet from a PacketPool inside a using block, check the Result code, update client
 * singletons such as User, Inventory, Territory, ChatManager and ChatRoomManager, and then refresh
 * any UI form that is found open. Chat notices unwrap their embedded Data and pass it to the
 * matching typed answer handler, so chats pushed by the server and answers to the player's own
 * sends take one path. Four challenge gate packets all end in one typed overload that rewrites the
 * user's gate counts. ChatsOf turns the chat lists the packets carry into CHAT_INFO lists for the
 * older-chat answers.
 */
using UnityEngine;
using ValtaNix;
using PROTOCOL;
using EVENT;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using UNIT_INFO = PROTOCOL.COMMON.UNIT_INFO;

namespace PROTOCOL
{
	internal partial class NrReceiveGame
	{
        
        /// <summary>
        /// Applies a sail paint result to the carrier's stored data, to the visible models and to
        /// the color dialog. A Result of -10 only shows the deck error popup. Otherwise, when
        /// GuildFlag is 0, the painting info goes to the user's Carrier, then to the dye
        /// controllers of the territory carrier object and of the current field object, and the
        /// open color dialog is closed with a completion message.
        /// </summary>
        public static void GS_CARRIER_SAILCOLOR_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            // All fields of the ack are read inside this block, before the pool is disposed at its
            // end.
            using (FlatBuffers.PacketPool<GS_CARRIER_SAILCOLOR_SET_ACK> packetPool = new FlatBuffers.PacketPool<GS_CARRIER_SAILCOLOR_SET_ACK>())
            {
                GS_CARRIER_SAILCOLOR_SET_ACK ack = FLATBUFFERS.GS_CARRIER_SAILCOLOR_SET_ACK.GetRootAsGS_CARRIER_SAILCOLOR_SET_ACK(bytebuff, packetPool.NewPacket());

                // Only -10 is checked here; any other Result goes on to the GuildFlag test below.
                if (ack.Result == -10)
                {
                    PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_PAINT_TAP_DECK_ERROR"));
                    return;
                }

                // A nonzero GuildFlag skips everything below, so neither the data, the models nor
                // the dialog change.
                if (ack.GuildFlag == 0)
                {
                    // An unknown carrier id ends the handler before any model or dialog is
                    // touched, so the color dialog stays open.
                    Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(ack.SailColorInfo.CarrierID);

                    if (carrier == null) return;

                    CARRIER_SAIL_PAINTING_INFO sailPaintingInfo = ack.SailColorInfo;

                    // A negative CPattern leaves the stored painting as it was, but the dye
                    // controllers below still get the new info.
                    if (sailPaintingInfo != null && sailPaintingInfo.CPattern >= 0 && carrier != null)
                    {
                        carrier.SetCarrierSailPaintingInfo(ref sailPaintingInfo);
                    }

                    TerritoryCarrierController carrieController =
                        TerritoryController.Instance.GetCarrierController(ack.SailColorInfo.CarrierID);

                    
                    // The territory may have no controller for this carrier, or its object may not
                    // exist yet; either way this repaint is skipped.
                    if (carrieController != null && carrieController._carrierGameObject != null)
                    {
                        GameObject dyeControllerObject = carrieController._carrierGameObject;
                        CarrierDyeController dyeController = dyeControllerObject.GetComponent<CarrierDyeController>();
                        dyeController.SetPattern(ref sailPaintingInfo);
                    }
                    
                    // The current field object's real object gets the same pattern, so both views
                    // show the new sail.
                    if (FieldObject.CurFieldObject != null)
                    {
                        GameObject dyeControllerObject = FieldObject.CurFieldObject.GetRealObject();
                        if (dyeControllerObject != null)
                        {
                            CarrierDyeController dyeController =
                                dyeControllerObject.GetComponent<CarrierDyeController>();
                            dyeController.SetPattern(ref sailPaintingInfo);
                        }
                    }
                    

                    // The completion message is shown only when the dialog is found; if it is
                    // already closed, the carrier is repainted without a message.
                    CarrierColorDlg dlg = UIFormManager.Instance.FindUIForm<CarrierColorDlg>(string.Empty);
                    if (dlg != null)
                    {
                        PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_PAINT_COMPLETE_MESSAGE"));
                        dlg.Close();
                    }
                }
            }
        }

		/// <summary>
		/// Handles the answer to building a carrier. A nonzero Result goes to the error handler. On
		/// success, the carrier table row for ack.Kind is looked up; an unknown kind changes
		/// nothing. Otherwise the shipyard dialog is refreshed, a success popup may appear, the
		/// first acquisition of the kind is recorded and directed, and then resources and used
		/// items are copied from the packet.
		/// </summary>
		public static void GS_CARRIER_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<GS_CARRIER_SET_ACK> packetPool = new FlatBuffers.PacketPool<GS_CARRIER_SET_ACK>())
			{
				GS_CARRIER_SET_ACK ack = FLATBUFFERS.GS_CARRIER_SET_ACK.GetRootAsGS_CARRIER_SET_ACK(bytebuff, packetPool.NewPacket());

				if (ack.Result != 0)
				{
					ErrorNetworkHandler.OnError(ack.Result);
				}
                else
                {
                    Datas.CarrierInfoData cidata = Datas.CarrierInfo.Find(ack.Kind);
                    if (null != cidata)
                    {
                        CarriersShipyardDlg dlg = UIFormManager.Instance.FindUIForm<CarriersShipyardDlg>("CarriersShipyardDlg");
                        if (dlg != null)
                            dlg.Refresh();


                        // The success popup is opened only when HasCarrierCheck reports that the
                        // user has no carrier of this group.
                        if (false == NrTSingleton<User>.Instance.HasCarrierCheck(cidata.Group))
                        {
                            PopUpAlarmDlg alarm =
                                UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

                            alarm.Set(NTextManager.Instance.GetText("UI_CARRIER_CREAT_MESSAGE_SUCCESS"));
                        }

                        // The kind's flag in acquireCarrier makes the first-acquisition direction
                        // play once per kind: a missing flag is added and saved before the event
                        // is queued, so a later ack of the same kind skips this block.
                        Datas.CarrierInfoData pFirstCarrierInfo  = Datas.CarrierInfo.Find(ack.Kind);
                        if (null != pFirstCarrierInfo && !Util.IsFlag(SavedConfig.Data.acquireCarrier, Util.ShiftToFlag(pFirstCarrierInfo.Kind)))
                        {
                            SavedConfig.Data.acquireCarrier =
                                Util.AddFlag(SavedConfig.Data.acquireCarrier, Util.ShiftToFlag(pFirstCarrierInfo.Kind));
                            SavedConfig.Save();
                            GetUnitDirection.FirstCarrier(pFirstCarrierInfo.Group);

                            NrTSingleton<EventDirectionQueueManager>.Instance
                                .Add_Field_Territory_WaitEvent(new GetUnitDirection(pFirstCarrierInfo));
                        }

                        // The shipyard refresh, the popup and the direction above have already run
                        // before this early return.
                        User user = NrTSingleton<User>.Instance;
                        // 건조중일때는 데이터가 변경 안된다.
                        if (ack.MakeType > 0) return;
                        // The four resource totals are replaced by the packet's values, not added
                        // to.
                        user.Food = ack.Asset.Food;
                        user.Oil = ack.Asset.Oil;
                        user.Iron = ack.Asset.Iron;
                        user.Silver = ack.Asset.Silver;
                        // Each used item's count from the packet is written with SetItem under its
                        // kind.
                        for (int i = 0; i < ack.UseItemLength; i++)
                        {
                            NrTSingleton<Inventory>.Instance.SetItem(ack.GetUseItem(i).ItemKind, ack.GetUseItem(i).ItemNum);
                        }
                    }
                }

            }
		}


		/// <summary>
		/// Applies a castle durability repair notice. A nonzero Result ends it quietly, with no
		/// error popup. When a building controller with the packet's BuildID exists, the accelerate
		/// start goes into build info 1 and the durability into the controller's building data, and
		/// then the durability dialog is refreshed if it is found.
		/// </summary>
		public static void GS_CASTLE_DURABILITY_REPAIR_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
            using (FlatBuffers.PacketPool<GS_CASTLE_DURABILITY_REPAIR_NFY> packetPool = new FlatBuffers.PacketPool<GS_CASTLE_DURABILITY_REPAIR_NFY>())
            {
                GS_CASTLE_DURABILITY_REPAIR_NFY ack = FLATBUFFERS.GS_CASTLE_DURABILITY_REPAIR_NFY.GetRootAsGS_CASTLE_DURABILITY_REPAIR_NFY(bytebuff);

                if (ack.Result != 0) { return; }

                TerritoryBuildingController _building_controller = TerritoryController.Instance.GetBuildingController_ByIdx(ack.BuildID);

                if (_building_controller != null)
                {
                    // 성 가속중 체크
                    NrTSingleton<Territory>.Instance.GetBuildInfo(1).accelerate_start = ack.AccelerateStart;

                    // The new durability is in place before refreshData runs below.
                    _building_controller.BuildingData.Durability = ack.BuildDurability;

                    Datas.BuildingInfoData data = Datas.BuildingInfo.Find(1, _building_controller.BuildingData.Level);

                    CastleDurabilityDlg Durability = UIFormManager.Instance.FindUIForm<CastleDurabilityDlg>("CastleDurabilityDlg");

                    if (Durability != null)
                    {
                        Durability.refreshData();
                    }
                }
            }
		}

        /// <summary>
        /// 동굴에서 병력 가져오기
        /// </summary>
        /// <param name="bytebuff"></param>
        public static void GS_CAVE_UNIT_CONVERSION_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            // Moves units out of the cave after a conversion answer. On success, each entry with a
            // positive count is taken out of the shelter's cave and added to the territory's unit
            // data, and then the popup, the tutorial dialogue and the troop update follow. On
            // failure, a click sound and the error handler run. In both cases the cave head-up of
            // the building of kind 63 is checked again.
            using (FlatBuffers.PacketPool<GS_CAVE_UNIT_CONVERSION_ACK> packetPool = new FlatBuffers.PacketPool<GS_CAVE_UNIT_CONVERSION_ACK>())
            {
                GS_CAVE_UNIT_CONVERSION_ACK ack = FLATBUFFERS.GS_CAVE_UNIT_CONVERSION_ACK.GetRootAsGS_CAVE_UNIT_CONVERSION_ACK(
                    bytebuff, packetPool.NewPacket());

                // A missing shelter ends the handler before the result is read, so no sound or
                // error message plays.
                Shelter shelter = NrTSingleton<User>.Instance._Shelter;
                if (shelter == null) return;

                // maxUnitKind ends as the largest UnitKind among entries with a positive count, or
                // 0 when there are none: kinds 3 and 7 with counts 5 and 2 give 7.
                int maxUnitKind = 0; // 귀환시를 선여해서 가장 높은 병종

                if (ack.Result == 0)
                {
                    PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

                    for (int i = 0; i < ack.ConUnitLength; i++)
                    {
                        if (i >= ack.ConUnitLength)
                        {
                            break;
                        }

                        // Entries with a count of 0 or below change neither the cave nor the
                        // territory totals.
                        if (ack.GetConUnit(i).UnitCount <= 0)
                        {
                            continue;
                        }

                        if (maxUnitKind < ack.GetConUnit(i).UnitKind)
                            maxUnitKind = ack.GetConUnit(i).UnitKind;

                        // The count goes in negated to take the units out of the cave: 5 units of
                        // a kind are added as -5.
                        shelter.AddCaveUnit(ack.GetConUnit(i).UnitKind, -ack.GetConUnit(i).UnitCount);

                        // The same count is added to the territory's unit data; a kind with no
                        // UNIT_INFO there is only removed from the cave.
                        if (ack.GetConUnit(i).UnitCount > 0)
                        {
                            UNIT_INFO u = NrTSingleton<Territory>.Instance.GetUnitData(ack.GetConUnit(i).UnitKind);
                            if (null != u) u.i32Cnt += ack.GetConUnit(i).UnitCount;
                        }
                    }

                    // The alarm is opened, not only found, so it appears after every successful
                    // conversion.
                    PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                    alarm.Add(NTextManager.Instance.GetText("UI_CAVE_RETURN_REVIEWINGSTAND_MESSAGE"));

                    //대화관련 튜토리얼
                    Tutorial_DialogueDlg instDlg = UIFormManager.Instance.GetUIForm<Tutorial_DialogueDlg>("Tutorial_Dialogue", "UI Root");
                    // When the tutorial dialogue form exists, it is opened if hidden, set to its
                    // default character and given the return-troop script, in that order.
                    if(instDlg != null)
                    {
                        if(instDlg.Visible == false)
                            instDlg.Open();
                    }
                    if (instDlg != null)
                        instDlg.SetDefaultCharacter();
                    
                    if (instDlg != null)
                        instDlg.SetScript(new StoryScript(0, "UI_QUEST_NPC_NAME_MARYGOLD", NTextManager.Instance.GetText("UI_CAVE_RETURN_TROOP_DIALOGUE")));
                    // Troops are updated after the cave and territory counts above have changed.
                    TerritoryTroopsEmptyDummy.UpdateTroops();
                }
                else
                {
                    PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

                    ErrorNetworkHandler.OnError(ack.Result);
                }

                // This check runs after success and failure alike; a missing controller or a
                // missing building of kind 63 ends quietly.
                if (TerritoryController.Instance == null)
                    return;
                TerritoryBuildingController tsc =
                    TerritoryController.Instance.GetBuildingController_ByKind(63);
                if (tsc == null) return;
                tsc.CheckShowCaveHeadUpDlg();
            }
        }

        /// <summary>
        /// 동굴에 있는 유닛 정보 요청
        /// </summary>
        /// <param name="bytebuff"></param>
        public static void GS_CAVE_UNIT_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            // Fills the shelter's cave from the server's list. The shelter is cleared first and
            // then set from the packet's entries alone, and the cave head-up is checked only when
            // HasCave reports a cave.
            using (FlatBuffers.PacketPool<GS_CAVE_UNIT_GET_ACK> packetPool = new FlatBuffers.PacketPool<GS_CAVE_UNIT_GET_ACK>())
            {
                GS_CAVE_UNIT_GET_ACK ack = FLATBUFFERS.GS_CAVE_UNIT_GET_ACK.GetRootAsGS_CAVE_UNIT_GET_ACK(bytebuff, packetPool.NewPacket());

                // A missing user or shelter ends the handler before anything is cleared.
                if (NrTSingleton<User>.Instance == null) return;
                Shelter _Shelter = NrTSingleton<User>.Instance._Shelter;
                if (_Shelter == null) return;

                _Shelter.Clear();

                for (int i = 0; i < ack.ConUnitLength; i++)
                {
                    if (i >= ack.ConUnitLength)
                    {
                        break;
                    }

                    // Unlike the conversion handler, a count of 0 is kept here; only a kind of 0
                    // or below or a negative count is skipped.
                    if (ack.GetConUnit(i).UnitKind <= 0 || ack.GetConUnit(i).UnitCount < 0)
                    {
                        continue;
                    }

                    _Shelter.SetCaveUnit(ack.GetConUnit(i).UnitKind, ack.GetConUnit(i).UnitCount);
                }

                // A missing controller or a missing building of kind 63 ends the handler quietly.
                if (_Shelter.HasCave())
                {
                    if (TerritoryController.Instance == null)
                        return;
                    TerritoryBuildingController tsc =
                        TerritoryController.Instance.GetBuildingController_ByKind(63);
                    if (tsc == null) return;
                    tsc.CheckShowCaveHeadUpDlg();
                }
            }
        }

        /// <summary>
        /// Adds challenge gate uses from an item. The gate counts are rewritten first, then the
        /// current item's count is set in the Inventory, the main item dialog is updated if
        /// visible, and a use-success message names the sub item when the item table has it.
        /// </summary>
        public static void GS_CHALLENGE_GATE_COUNT_ADD_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_CHALLENGE_GATE_COUNT_ADD_NFY> packetPool = new FlatBuffers.PacketPool<GS_CHALLENGE_GATE_COUNT_ADD_NFY>())
            {
                GS_CHALLENGE_GATE_COUNT_ADD_NFY ack = FLATBUFFERS.GS_CHALLENGE_GATE_COUNT_ADD_NFY.GetRootAsGS_CHALLENGE_GATE_COUNT_ADD_NFY(bytebuff, packetPool.NewPacket());

                GS_CHALLENGE_GATE_INFO_NFY(ack.ChallengeGateInfo);

                NrTSingleton<Inventory>.Instance.SetItemNum(ack.ItemCur.ItemKind, ack.ItemCur.ItemNum);
                MainItemDlg mainItemDlg = UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg");
                if (mainItemDlg != null && mainItemDlg.Visible)
                {
                    // When the packet has no sub item, the dialog is updated with kind 0 and the
                    // message below is skipped.
                    mainItemDlg.UpdateItemData(ack.ItemSub != null ? ack.ItemSub.ItemKind : 0);
                }

                // 경기장 이용권 추가하였습니다!
                Datas.ItemInfoData itemData = ack.ItemSub != null ? Datas.ItemInfo.Find(ack.ItemSub.ItemKind) : null;
                if (itemData != null)
                {
                    // The text is formatted with the item's localized name and the sub item's
                    // ItemNum as its two arguments.
                    PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_ITEM_USE_SUCCESS_MESSAGE"), NTextManager.Instance.GetText(itemData.Name), ack.ItemSub.ItemNum));
                }
            }
        }

        /// <summary>
        /// A free count answer only rewrites the gate counts from the info it carries; no Result is
        /// checked.
        /// </summary>
        public static void GS_CHALLENGE_GATE_FREECOUNT_ADD_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_CHALLENGE_GATE_FREECOUNT_ADD_ACK> packetPool = new FlatBuffers.PacketPool<GS_CHALLENGE_GATE_FREECOUNT_ADD_ACK>())
            {
                GS_CHALLENGE_GATE_FREECOUNT_ADD_ACK ack = FLATBUFFERS.GS_CHALLENGE_GATE_FREECOUNT_ADD_ACK.GetRootAsGS_CHALLENGE_GATE_FREECOUNT_ADD_ACK(bytebuff, packetPool.NewPacket());

                GS_CHALLENGE_GATE_INFO_NFY(ack.ChallengeGateInfo);
            }
        }

        /// <summary>
        /// Reads a gate info notice from the buffer and passes it to the typed overload below.
        /// </summary>
        public static void GS_CHALLENGE_GATE_INFO_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_CHALLENGE_GATE_INFO_NFY> packetPool = new FlatBuffers.PacketPool<GS_CHALLENGE_GATE_INFO_NFY>())
            {
                GS_CHALLENGE_GATE_INFO_NFY ack = FLATBUFFERS.GS_CHALLENGE_GATE_INFO_NFY.GetRootAsGS_CHALLENGE_GATE_INFO_NFY(bytebuff, packetPool.NewPacket());

                GS_CHALLENGE_GATE_INFO_NFY(ack);
            }
        }

        /// <summary>
        /// The shared end of the four gate packets: all four counts in the user's ChallengeGateInfo
        /// are replaced together by the packet's values.
        /// </summary>
        public static void GS_CHALLENGE_GATE_INFO_NFY(GS_CHALLENGE_GATE_INFO_NFY ack)
        {
            NrTSingleton<User>.Instance.ChallengeGateInfo.Update(ack.AvailableCount, ack.PlayedCount, ack.FreeChargedCount, ack.LastFreeChargedCount);
        }

        /// <summary>
        /// An init answer likewise only rewrites the gate counts from the info it carries.
        /// </summary>
        public static void GS_CHALLENGE_GATE_INIT_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_CHALLENGE_GATE_INIT_ACK> packetPool = new FlatBuffers.PacketPool<GS_CHALLENGE_GATE_INIT_ACK>())
            {
                GS_CHALLENGE_GATE_INIT_ACK ack = FLATBUFFERS.GS_CHALLENGE_GATE_INIT_ACK.GetRootAsGS_CHALLENGE_GATE_INIT_ACK(bytebuff, packetPool.NewPacket());

                GS_CHALLENGE_GATE_INFO_NFY(ack.ChallengeGateInfo);
            }
        }

        /// <summary>
        /// The packet is received and nothing is done with it.
        /// </summary>
        public static void GS_CHAOPOINT_UPDATE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
        }

        /// <summary>
        /// On a Result of 0, the management dialog clears the territory of DeleteUID; any other
        /// Result is dropped quietly.
        /// </summary>
        public static void GS_CHAR_DELETE_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_CHAR_DELETE_SET_ACK> packetPool = new FlatBuffers.PacketPool<GS_CHAR_DELETE_SET_ACK>())
            {
                GS_CHAR_DELETE_SET_ACK ack = FLATBUFFERS.GS_CHAR_DELETE_SET_ACK.GetRootAsGS_CHAR_DELETE_SET_ACK(bytebuff, packetPool.NewPacket());

                if (ack.Result == 0)
                {
                    // ManagementDlg 초기화
                    ManagementDlg dlg = UIFormManager.Instance.GetUIForm<ManagementDlg>("ManagementDlg", "UI Root");
                    if (null != dlg)
                    {
                        dlg.ClearTerritry(ack.DeleteUID);
                    }
                }
            } // using
        }

        /// <summary>
        /// The packet is received and nothing is done with it.
        /// </summary>
        public static void GS_CHAT_GM_COMMAND_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
        }

        /// <summary>
        /// The group chat in the notice's Data goes through the same handler as the answer to the
        /// player's own send.
        /// </summary>
        public static void GS_CHAT_GROUP_SEND_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
            using (FlatBuffers.PacketPool<GS_CHAT_GROUP_SEND_NFY> packetPool = new FlatBuffers.PacketPool<GS_CHAT_GROUP_SEND_NFY>())
            {
                GS_CHAT_GROUP_SEND_NFY ack = FLATBUFFERS.GS_CHAT_GROUP_SEND_NFY.GetRootAsGS_CHAT_GROUP_SEND_NFY(bytebuff);

                GS_CHAT_GROUP_SEND_ACK(ack.Data);
            }
		}

        /// <summary>
        /// Each chat notice below passes its Data to the typed handler of the matching answer,
        /// which checks Result and stores the chats.
        /// </summary>
        public static void GS_CHAT_GUILD_GET_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<GS_CHAT_GUILD_GET_NFY> packetPool = new FlatBuffers.PacketPool<GS_CHAT_GUILD_GET_NFY>())
			{
				GS_CHAT_GUILD_GET_NFY ack = FLATBUFFERS.GS_CHAT_GUILD_GET_NFY.GetRootAsGS_CHAT_GUILD_GET_NFY(bytebuff, packetPool.NewPacket());

				GS_CHAT_GUILD_GET_ACK(ack.Data);
			}
		}

		public static void GS_CHAT_GUILD_SEND_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<GS_CHAT_GUILD_SEND_NFY> packetPool = new FlatBuffers.PacketPool<GS_CHAT_GUILD_SEND_NFY>())
			{
				GS_CHAT_GUILD_SEND_NFY ack = FLATBUFFERS.GS_CHAT_GUILD_SEND_NFY.GetRootAsGS_CHAT_GUILD_SEND_NFY(bytebuff, packetPool.NewPacket());

				GS_CHAT_GUILD_SEND_ACK(ack.Data);
			}
		}

		public static void GS_CHAT_NATION_GET_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<GS_CHAT_NATION_GET_NFY> packetPool = new FlatBuffers.PacketPool<GS_CHAT_NATION_GET_NFY>())
			{
				GS_CHAT_NATION_GET_NFY ack = FLATBUFFERS.GS_CHAT_NATION_GET_NFY.GetRootAsGS_CHAT_NATION_GET_NFY(bytebuff, packetPool.NewPacket());

				GS_CHAT_NATION_GET_ACK(ack.Data);
			}
		}

		public static void GS_CHAT_NATION_SEND_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<GS_CHAT_NATION_SEND_NFY> packetPool = new FlatBuffers.PacketPool<GS_CHAT_NATION_SEND_NFY>())
			{
				GS_CHAT_NATION_SEND_NFY ack = FLATBUFFERS.GS_CHAT_NATION_SEND_NFY.GetRootAsGS_CHAT_NATION_SEND_NFY(bytebuff, packetPool.NewPacket());

				GS_CHAT_NATION_SEND_ACK(ack.Data);
			}
		}

		public static void GS_CHAT_PERSONAL_SEND_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<GS_CHAT_PERSONAL_SEND_NFY> packetPool = new FlatBuffers.PacketPool<GS_CHAT_PERSONAL_SEND_NFY>())
			{
				GS_CHAT_PERSONAL_SEND_NFY ack = FLATBUFFERS.GS_CHAT_PERSONAL_SEND_NFY.GetRootAsGS_CHAT_PERSONAL_SEND_NFY(bytebuff);

				GS_CHAT_PERSONAL_SEND_ACK(ack.Data);
			}
		}

		/// <summary>
		/// A leave notice goes through the same handler as the answer to the player's own leave.
		/// </summary>
		public static void GS_CHATROOM_LEAVE_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<GS_CHATROOM_LEAVE_NFY> packetPool = new FlatBuffers.PacketPool<GS_CHATROOM_LEAVE_NFY>())
			{
				GS_CHATROOM_LEAVE_NFY ack = FLATBUFFERS.GS_CHATROOM_LEAVE_NFY.GetRootAsGS_CHATROOM_LEAVE_NFY(bytebuff);

				GS_CHATROOM_LEAVE_ACK(ack.Data);
			}
		}

        // The answers' entry points: each reads its packet and hands it on as the notices above do.
        public static void GS_CHAT_GROUP_SEND_ACK(FlatBuffers.ByteBuffer bytebuff) { GS_CHAT_GROUP_SEND_ACK(FLATBUFFERS.GS_CHAT_GROUP_SEND_ACK.GetRootAsGS_CHAT_GROUP_SEND_ACK(bytebuff)); }
        public static void GS_CHAT_GUILD_GET_ACK(FlatBuffers.ByteBuffer bytebuff) { GS_CHAT_GUILD_GET_ACK(FLATBUFFERS.GS_CHAT_GUILD_GET_ACK.GetRootAsGS_CHAT_GUILD_GET_ACK(bytebuff)); }
        public static void GS_CHAT_GUILD_SEND_ACK(FlatBuffers.ByteBuffer bytebuff) { GS_CHAT_GUILD_SEND_ACK(FLATBUFFERS.GS_CHAT_GUILD_SEND_ACK.GetRootAsGS_CHAT_GUILD_SEND_ACK(bytebuff)); }
        public static void GS_CHAT_NATION_GET_ACK(FlatBuffers.ByteBuffer bytebuff) { GS_CHAT_NATION_GET_ACK(FLATBUFFERS.GS_CHAT_NATION_GET_ACK.GetRootAsGS_CHAT_NATION_GET_ACK(bytebuff)); }
        public static void GS_CHAT_PERSONAL_SEND_ACK(FlatBuffers.ByteBuffer bytebuff) { GS_CHAT_PERSONAL_SEND_ACK(FLATBUFFERS.GS_CHAT_PERSONAL_SEND_ACK.GetRootAsGS_CHAT_PERSONAL_SEND_ACK(bytebuff)); }
        public static void GS_CHATROOM_LEAVE_ACK(FlatBuffers.ByteBuffer bytebuff) { GS_CHATROOM_LEAVE_ACK(FLATBUFFERS.GS_CHATROOM_LEAVE_ACK.GetRootAsGS_CHATROOM_LEAVE_ACK(bytebuff)); }

        /// <summary>
        /// A group room's chat, sent by the player or pushed: kept under its room id.
        /// </summary>
        public static void GS_CHAT_GROUP_SEND_ACK(GS_CHAT_GROUP_SEND_ACK ack)
        {
            // A failed send is reported and ends here, so nothing is added to the room's list.
            if (ack.Result != 0)
            {
                ErrorNetworkHandler.OnError(ack.Result, ErrorNetworkHandler.DEFAULTPARAM);
                return;
            }
            // An answer without a chat is accepted quietly.
            if (ack.Chat != null)
                NrTSingleton<CHAT.ChatManager>.Instance.AckNewChat(DEFINE.GameDefine.eCHAT_CATEGORY.GROUP, ack.ChatRoomID, new CHAT_INFO(ack.Chat));
        }

        /// <summary>
        /// The guild's older chats asked for: put in front of the guild list.
        /// </summary>
        public static void GS_CHAT_GUILD_GET_ACK(GS_CHAT_GUILD_GET_ACK ack)
        {
            if (ack.Result != 0)
            {
                ErrorNetworkHandler.OnError(ack.Result, ErrorNetworkHandler.DEFAULTPARAM);
                return;
            }
            // The guild list has no room id, so 0L is its key; ChatsOf leaves out null entries and
            // keeps the packet's order.
            NrTSingleton<CHAT.ChatManager>.Instance.AckOldChats(DEFINE.GameDefine.eCHAT_CATEGORY.GUILD, 0L, ChatsOf(ack.ChatInfoListLength, ack.GetChatInfoList));
        }

        /// <summary>
        /// A guild chat, sent by the player or pushed: kept in the guild list.
        /// </summary>
        public static void GS_CHAT_GUILD_SEND_ACK(GS_CHAT_GUILD_SEND_ACK ack)
        {
            if (ack.Result != 0)
            {
                ErrorNetworkHandler.OnError(ack.Result, ErrorNetworkHandler.DEFAULTPARAM);
                return;
            }
            if (ack.ChatInfo != null)
                NrTSingleton<CHAT.ChatManager>.Instance.AckNewChat(DEFINE.GameDefine.eCHAT_CATEGORY.GUILD, 0L, new CHAT_INFO(ack.ChatInfo));
        }

        /// <summary>
        /// The public channel's older chats asked for: put in front of the general list.
        /// </summary>
        public static void GS_CHAT_NATION_GET_ACK(GS_CHAT_NATION_GET_ACK ack)
        {
            // Unlike the other chat answers, no Result is checked before the chats are stored.
            NrTSingleton<CHAT.ChatManager>.Instance.AckOldChats(DEFINE.GameDefine.eCHAT_CATEGORY.GENERAL, 0L, ChatsOf(ack.ChatInfoListLength, ack.GetChatInfoList));
        }

        /// <summary>
        /// A public chat, sent by the player or pushed: kept in the general list.
        /// </summary>
        public static void GS_CHAT_NATION_SEND_ACK(GS_CHAT_NATION_SEND_ACK ack)
        {
            if (ack.Result != 0)
            {
                ErrorNetworkHandler.OnError(ack.Result, ErrorNetworkHandler.DEFAULTPARAM);
                return;
            }
            if (ack.ChatInfo != null)
                NrTSingleton<CHAT.ChatManager>.Instance.AckNewChat(DEFINE.GameDefine.eCHAT_CATEGORY.GENERAL, 0L, new CHAT_INFO(ack.ChatInfo));
        }

        /// <summary>
        /// A one-to-one chat, sent by the player or pushed: kept under the other user's id, the key
        /// the personal tab shows a conversation by and the local store reads it back by.
        /// </summary>
        public static void GS_CHAT_PERSONAL_SEND_ACK(GS_CHAT_PERSONAL_SEND_ACK ack)
        {
            if (ack.Result != 0)
            {
                ErrorNetworkHandler.OnError(ack.Result, ErrorNetworkHandler.DEFAULTPARAM);
                return;
            }
            CHAT_INFO_BASE chat = ack.ChatInfo;
            if (chat == null)
                return;
            CHAT_INFO chatInfo = new CHAT_INFO(chat);
            NrTSingleton<CHAT.ChatRoomManager>.Instance.AddPersonalChat(chatInfo);
            // The key is whichever id is not the player's: if the player with UID 100 writes to
            // 200, the key is 200, and a reply from 200 to 100 is also keyed 200, so both land in
            // one conversation.
            NrTSingleton<CHAT.ChatManager>.Instance.AckNewChat(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, chat.UserIDSender == NrTSingleton<User>.Instance.UID ? chat.UserIDReceiver : chat.UserIDSender, chatInfo);
        }

        /// <summary>
        /// A user left a group room. When it is the player, the room goes and the whisper window
        /// showing it closes.
        /// </summary>
        public static void GS_CHATROOM_LEAVE_ACK(GS_CHATROOM_LEAVE_ACK ack)
        {
            if (ack.Result != 0)
            {
                ErrorNetworkHandler.OnError(ack.Result, ErrorNetworkHandler.DEFAULTPARAM);
                return;
            }
            // The room drops any user who leaves; only the player's own leave reaches the whisper
            // window, and only while it is visible.
            NrTSingleton<CHAT.ChatRoomManager>.Instance.LeaveChatRoom(ack.ChatRoomID, ack.UserID);

            if (ack.UserID == NrTSingleton<User>.Instance.UID)
            {
                ChatIndividualDlg dlg = UIFormManager.Instance.FindUIForm<ChatIndividualDlg>("ChatIndividualDlg");
                if (dlg != null && dlg.Visible)
                    dlg.NfyLeaveChatRoom(ack.ChatRoomID);
            }
        }

        /// <summary>
        /// The room the player made: kept with the player as its member, and the room list shows it.
        /// </summary>
        public static void GS_CHATROOM_CREATE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            GS_CHATROOM_CREATE_ACK ack = FLATBUFFERS.GS_CHATROOM_CREATE_ACK.GetRootAsGS_CHATROOM_CREATE_ACK(bytebuff);
            if (ack.Result != 0)
            {
                ErrorNetworkHandler.OnError(ack.Result, ErrorNetworkHandler.DEFAULTPARAM);
                return;
            }
            // The player is the new room's first member, with guild name, lord name and image id
            // from the packet; the byte fields are turned into strings by TKString.BytesString.
            NrTSingleton<CHAT.ChatRoomManager>.Instance.AddChatRoom(ack.ChatRoomID, TKString.BytesString(ack.GetTitleBytes()),
                new CHAT.ChatRoomMember(NrTSingleton<User>.Instance.UID, TKString.BytesString(ack.GetGuildNameBytes()), TKString.BytesString(ack.GetLordNameBytes()), ack.LordImgID));

            ChatIndividualDlg dlg = UIFormManager.Instance.FindUIForm<ChatIndividualDlg>("ChatIndividualDlg");
            if (dlg != null && dlg.Visible)
                dlg.Refresh();
        }

        /// <summary>
        /// The group rooms the server lists for the player (he was asked into one): the room list
        /// shows them.
        /// </summary>
        public static void GS_CHATROOM_LIST_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            // No Result is checked; each listed room is stored with its title and member count,
            // and the room list is refreshed once after the loop.
            GS_CHATROOM_LIST_NFY nfy = FLATBUFFERS.GS_CHATROOM_LIST_NFY.GetRootAsGS_CHATROOM_LIST_NFY(bytebuff);
            for (int i = 0; i < nfy.ChatRoomsLength; i++)
            {
                CHATROOM_INITIAL room = nfy.GetChatRooms(i);
                NrTSingleton<CHAT.ChatRoomManager>.Instance.ListChatRoom(room.ChatRoomID, TKString.BytesString(room.GetTitleBytes()), room.MemberCount);
            }

            ChatIndividualDlg dlg = UIFormManager.Instance.FindUIForm<ChatIndividualDlg>("ChatIndividualDlg");
            if (dlg != null && dlg.Visible)
                dlg.Refresh();
        }

        /// <summary>
        /// The player asked another into a group room: the room has him.
        /// </summary>
        public static void GS_CHATROOM_INVITE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            // No Result is checked; the packet's Member is handed on as it is.
            GS_CHATROOM_INVITE_ACK ack = FLATBUFFERS.GS_CHATROOM_INVITE_ACK.GetRootAsGS_CHATROOM_INVITE_ACK(bytebuff);
            NrTSingleton<CHAT.ChatRoomManager>.Instance.NfyMemberJoin(ack.ChatRoomID, ack.Member);
        }

        /// <summary>
        /// The player put a member out of a group room: the room loses him.
        /// </summary>
        public static void GS_CHATROOM_KICK_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            GS_CHATROOM_KICK_ACK ack = FLATBUFFERS.GS_CHATROOM_KICK_ACK.GetRootAsGS_CHATROOM_KICK_ACK(bytebuff);
            if (ack.Result != 0)
            {
                ErrorNetworkHandler.OnError(ack.Result, ErrorNetworkHandler.DEFAULTPARAM);
                return;
            }
            // A kick answer without a member leaves the room unchanged.
            if (ack.Member != null)
                NrTSingleton<CHAT.ChatRoomManager>.Instance.LeaveChatRoom(ack.ChatRoomID, ack.Member.UserID);
        }

        /// <summary>
        /// A group room's older chats asked for: put in front of the room's list.
        /// </summary>
        public static void GS_CHAT_GROUP_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            GS_CHAT_GROUP_GET_ACK ack = FLATBUFFERS.GS_CHAT_GROUP_GET_ACK.GetRootAsGS_CHAT_GROUP_GET_ACK(bytebuff);
            // Older group chats are keyed by the packet's ChatRoomID, where the guild and general
            // lists use 0L.
            NrTSingleton<CHAT.ChatManager>.Instance.AckOldChats(DEFINE.GameDefine.eCHAT_CATEGORY.GROUP, ack.ChatRoomID, ChatsOf(ack.ChatsLength, ack.GetChats));
        }

        // The chats of a list the packet carries, in its order.
        static System.Collections.Generic.List<CHAT_INFO> ChatsOf(int count, System.Func<int, CHAT_INFO_BASE> get)
        {
            // The getter lets one helper read either list accessor; null entries are left out, so
            // the list can be shorter than count, and a count of 0 gives an empty list.
            var chats = new System.Collections.Generic.List<CHAT_INFO>(count);
            for (int i = 0; i < count; i++)
            {
                CHAT_INFO_BASE chat = get(i);
                if (chat != null)
                    chats.Add(new CHAT_INFO(chat));
            }
            return chats;
        }

        public static void GS_CHECK_NEED_SHIP_RESOURCE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_CHECK_NEED_SHIP_RESOURCE_ACK> packetPool = new FlatBuffers.PacketPool<GS_CHECK_NEED_SHIP_RESOURCE_ACK>())
            {
                GS_CHECK_NEED_SHIP_RESOURCE_ACK ack = FLATBUFFERS.GS_CHECK_NEED_SHIP_RESOURCE_ACK.GetRootAsGS_CHECK_NEED_SHIP_RESOURCE_ACK(bytebuff, packetPool.NewPacket());

                ShipRepairDlg shipRepairDlg = UIFormManager.Instance.FindUIForm<ShipRepairDlg>("ShipRepairDlg");

                // The whole ack is handed to the repair dialog only while it is visible; otherwise
                // the answer changes nothing.
                if (shipRepairDlg != null && shipRepairDlg.Visible)
                {
                    shipRepairDlg.RefreshNeedResource(ack);
                }
            }
        }

        
	}
}
