/*
 * Decodes server replies and notifications for resources, weapons and units, monster search,
 * items, news, quests and production, then writes the results into client singletons and open UI
 * forms. Most handlers take the raw ByteBuffer and decode it inside a PacketPool using block.
 * Where the packet has a Result field, they check it before storing values in User, Territory,
 * Inventory, QuestManager or NewsManager, and then refresh, open or close dialogs. Failures go
 * either to ErrorNetworkHandler.OnError or to an alert dialog built in the handler, depending on
 * the packet. The monster-house notification can hand a monster's defeat to a coroutine that waits
 * for the main field map. The two plunder notifications forward their inner Data table to the
 * matching ACK handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.BASE;
using PROTOCOL.GAME;
using ValtaNix;
using DEFINE;
using UnityEngine;
using ProtoBuf;
using FlatBuffers;

namespace PROTOCOL
{
    // Receive 패킷 처리

    internal partial class NrReceiveGame
    {
		// 민심 업데이트 응답
		public static void GS_MILSPT_UPDATE_RETURN_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			// The decoded packet is used only inside this using block, because the pool is
			// disposed when the block ends.
			using (PacketPool<FLATBUFFERS.GS_MILSPT_UPDATE_RETURN_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_MILSPT_UPDATE_RETURN_ACK>())
			{
				FLATBUFFERS.GS_MILSPT_UPDATE_RETURN_ACK packet = FLATBUFFERS.GS_MILSPT_UPDATE_RETURN_ACK.GetRootAsGS_MILSPT_UPDATE_RETURN_ACK(bytebuff, packetPool.NewPacket());

				// On OK, the four resource values from the reply overwrite the stored totals
				// instead of being added to them.
				if (packet.Result == (int)eRESULT.OK)
				{
					User.Instance.Food = packet.Food;
					User.Instance.Oil = packet.Oil;
					User.Instance.Iron = packet.Iron;
					User.Instance.Silver = packet.Silver;
				}
				else
				{
					// Any non-OK result opens a notice box built here rather than going through
					// ErrorNetworkHandler.
					var dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
					// The raw result code is written into the text. For example, a Result of 5
					// produces the packet name, a newline, then "Result: 5".
					string strMsg = string.Format("GS_MILSPT_UPDATE_RETURN_ACK\n" + "Result: {0}",
												packet.Result);

					dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), strMsg, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
				}
			}
		}

		// 무기 파기 응답
		public static void GS_MISSILE_DELETE_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (PacketPool<FLATBUFFERS.GS_MISSILE_DELETE_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_MISSILE_DELETE_ACK>())
			{
				FLATBUFFERS.GS_MISSILE_DELETE_ACK packet = FLATBUFFERS.GS_MISSILE_DELETE_ACK.GetRootAsGS_MISSILE_DELETE_ACK(bytebuff, packetPool.NewPacket());

				// Any non-OK result is handed to the shared error handler and returns before any
				// local state is touched.
				if (packet.Result != (int)eRESULT.OK)
				{
					ErrorNetworkHandler.OnError(packet.Result);
					return;
				}

				// The server sends the count left after deletion, and Territory stores that
				// absolute value.
				Territory.Instance.UpdateMissileInfo(packet.MissileKind, packet.MissileCountCur);

				// The name starts empty so the text lookup and the alarm still run when the
				// missile kind has no table row.
				string missileName = string.Empty;

				Datas.MissileInfoData missileInfoData = Datas.MissileInfo.Find(packet.MissileKind);
				if (missileInfoData != null)
					missileName = missileInfoData.Name;

				{
					// Resource totals are replaced with the server's values after the deletion.
					User.Instance.Silver = packet.Silver;
					User.Instance.Food = packet.Food;
					User.Instance.Oil = packet.Oil;
					User.Instance.Iron = packet.Iron;

					// The format text gets the localized missile name as argument 0 and
					// MissileCountSub, the number removed, as argument 1. For example, deleting 3
					// passes 3 as argument 1.
					string text = string.Format(NTextManager.Instance.GetText("UI_REVIEWINGSTAND_FIRE_MESSAGE"), NTextManager.Instance.GetText(missileName), packet.MissileCountSub);

					PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
					dlg.Set(text,
						"Round_Alarm",
						UICom_AlarmInfo.ALARM_TYPE.NONE,
						"Atlas_Common", string.Empty);
				}

				{
					// The factory dialog is looked up by its type name and refreshed only if it
					// already exists; this handler never creates it.
					MissileFactoryDlg missileFactoryDlg = UIFormManager.Instance.FindUIForm<MissileFactoryDlg>(typeof(MissileFactoryDlg).Name);

					if (null != missileFactoryDlg)
					{
						missileFactoryDlg.Update_MissileCount();
					}
				}

				// The territory view's missile display is refreshed last, after the stored counts
				// have been updated.
				TerritoryController.Instance.RefreshMissile();
			}
		}

		// 병사 해체 응답: the missile's answer's form, for the barracks' units.
		public static void GS_UNIT_DELETE_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			// The steps match the missile handler, with two differences:
			// PublicUIMethod.UpdateResources refreshes the resource display here, and no factory
			// dialog is refreshed.
			using (PacketPool<FLATBUFFERS.GS_UNIT_DELETE_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_UNIT_DELETE_ACK>())
			{
				FLATBUFFERS.GS_UNIT_DELETE_ACK packet = FLATBUFFERS.GS_UNIT_DELETE_ACK.GetRootAsGS_UNIT_DELETE_ACK(bytebuff, packetPool.NewPacket());
				if (packet.Result != (int)eRESULT.OK)
				{
					ErrorNetworkHandler.OnError(packet.Result);
					return;
				}

				// The unit count stored is the server's current total after the units are removed.
				Territory.Instance.UpdateUnitInfo(packet.UnitKind, packet.UnitCountCur);
				User.Instance.Silver = packet.Silver;
				User.Instance.Food = packet.Food;
				User.Instance.Oil = packet.Oil;
				User.Instance.Iron = packet.Iron;
				PublicUIMethod.UpdateResources();

				Datas.ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(packet.UnitKind);
				// A unit kind with no table row passes an empty name to the text lookup, so the
				// alarm is still shown.
				string text = string.Format(NTextManager.Instance.GetText("UI_REVIEWINGSTAND_FIRE_MESSAGE"), NTextManager.Instance.GetText(armyInfoData != null ? armyInfoData.Name : string.Empty), packet.UnitCountSub);
				PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				dlg.Set(text, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
		}

		// 무기 수령 응답
		public static void GS_MISSILE_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
		}
        
        //! 몬스터 찾기 응답
        public static void GS_MONSTER_FIND_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MONSTER_FIND_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_MONSTER_FIND_ACK>())
            {
                // Unlike most handlers here, this decode passes no pooled object to GetRoot.
                FLATBUFFERS.GS_MONSTER_FIND_ACK packet = FLATBUFFERS.GS_MONSTER_FIND_ACK.GetRootAsGS_MONSTER_FIND_ACK(bytebuff);
                if (packet.Result == (int)eRESULT.OK)
                {
                    // Both conditions must hold: a receiver must be registered for this packet
                    // type and the tutorial guide must be running. Then the packet goes only to
                    // that receiver, and gold, search state and the camera are left unchanged.
                    if (true == FlatBufferReceiver.IsExist<FLATBUFFERS.GS_MONSTER_FIND_ACK>() && TutorialManager.Instance.IsRunningGuide())
                    {
                        FlatBufferReceiver.OnReceivBuffer<FLATBUFFERS.GS_MONSTER_FIND_ACK>(packet);
                        return;
                    }

                    // Gold is overwritten with the server's current value, and the search count
                    // and start time are stored for later searches.
                    User.Instance.Gold = packet.GoldCur;
                    User.Instance.findMonster.UpdateFindMonster(packet.FindCount, packet.FindStartTime);

                    // 첫처치 보상 목록 리스트 닫기 
                    UIFormManager.Instance.CloseUIForm<FirstKillListDlg>("FirstKillListDlg");
                    
                    // The cell X goes to world x and cell Y to world z, with height left at 0. For
                    // example, cell (120, 45) becomes the position (120, 0, 45).
                    Vector3 targetPos = Vector3.zero;
                    targetPos.x = packet.CellX;
                    targetPos.z = packet.CellY;

                    // The selected fleet command and the picked object are cleared before the
                    // camera moves to the found monster.
                    GameCameraController.Instance.SetFieldFleetCommand(null);
                    UIFormManager.Instance.SetPickedGameObject(null);
                    GameCameraController.Instance.SetPosition(targetPos, true);
                }
                else if (packet.Result == 6294) //없음
                {
                    // A result of 6294 shows the fixed no-monster message instead of a text looked
                    // up from the result code.
                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    dlg.Set(NTextManager.Instance.GetText("UI_NAVIGATOR_MESSAGE_NO_MONSTER"),
                        "Round_Alarm",
                         UICom_AlarmInfo.ALARM_TYPE.NONE,
                         "Atlas_Common", string.Empty);
                }
                else
                {
                    // For any other code, the eRESULT name is used as the text key. A value with
                    // no enum member turns into its digits, and those digits become the key.
                    eRESULT eresult = (eRESULT)packet.Result;

                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    dlg.Set(NTextManager.Instance.GetText(eresult.ToString()),
                        "Round_Alarm",
                         UICom_AlarmInfo.ALARM_TYPE.NONE,
                         "Atlas_Common", string.Empty);
                }
            }
        }

        //! 몬스터 하우스 정보
        public static void GS_MONSTER_HOUSE_INFO_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MONSTER_HOUSE_INFO_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_MONSTER_HOUSE_INFO_ACK>())
            {
                FLATBUFFERS.GS_MONSTER_HOUSE_INFO_ACK packet = FLATBUFFERS.GS_MONSTER_HOUSE_INFO_ACK.GetRootAsGS_MONSTER_HOUSE_INFO_ACK(bytebuff);
                // Non-OK results are ignored, with no dialog and no error report.
                if (packet.Result == (int)eRESULT.OK)
                {
                    // The dialog is opened before the packet data is given to it, then the field
                    // selection dialog is closed.
                    MonsterInfo_Dlg dlg = UIFormManager.Instance.GetUIForm<MonsterInfo_Dlg>("MonsterInfo_Dlg", "UI Root");
                    dlg.Open();
                    dlg.OnReceiveMonsterHouseInfo(packet);

                    UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
                }
            }
        }

        //! 몬스터 하우스 정보 변경
        public static void GS_MONSTER_HOUSE_INFO_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MONSTER_HOUSE_INFO_NFY> packetPool = new PacketPool<FLATBUFFERS.GS_MONSTER_HOUSE_INFO_NFY>())
            {
                FLATBUFFERS.GS_MONSTER_HOUSE_INFO_NFY packet = FLATBUFFERS.GS_MONSTER_HOUSE_INFO_NFY.GetRootAsGS_MONSTER_HOUSE_INFO_NFY(bytebuff);
                // The monster info dialog is updated only if it already exists. The defeat check
                // below runs either way.
                MonsterInfo_Dlg dlg = UIFormManager.Instance.FindUIForm<MonsterInfo_Dlg>("MonsterInfo_Dlg");
                if (dlg != null)
                {
                    dlg.UpdateMonsterStatus(packet);
                }

                // Only Status 2 leads to defeat handling; other statuses only update the dialog.
                if (packet.Status == 2)
                {
                    // If the position matches the stored manual-battle monster and no manual
                    // battle has started, the defeat is delayed through the coroutine. Otherwise
                    // the main field map removes the monster at once.
                    if (FieldMapManager.CheckManualBattleMonsterPos(packet.PosX, packet.PosY) && ManualBattleManager.IsStartManualBattle == false)
                    {
                        Util.StaticCoroutine.DoCoroutine(CoDefeatMonster(packet.PosX, packet.PosY));
                    }
                    else
                    {
                        FieldMapManager.Get(GameLogic.Field.FieldType.Main).DefeatMonster(packet.PosX, packet.PosY);
                    }
                }
            }
        }

        /// <summary>
        /// Defeats the monster at (x, y) on the main field once the field stage is current and the
        /// map is active.
        /// </summary>
        static IEnumerator CoDefeatMonster(short x, short y)
        {
            // The stored manual-battle position is reset to (0, 0) before any waiting. The reset
            // happens even if the stage check below ends the coroutine.
            FieldMapManager.SetManualBattleMonsterPos(0, 0);

            // GetType is compared exactly, so a state that derives from FieldStage also ends the
            // coroutine without a defeat.
            if (GameMain.Instance.GetCurCoState().GetType() != typeof(FieldStage))
                yield break;

            // The loop checks once per frame, with no time limit, until the main field map is
            // active and enabled.
            while (!FieldMapManager.Get(GameLogic.Field.FieldType.Main).isActiveAndEnabled)
            {
                yield return null;
            }

            // After the map is active, there is one more second of delay before the defeat is
            // applied.
            yield return new WaitForSeconds(1.0f);

            FieldMapManager.Get(GameLogic.Field.FieldType.Main).DefeatMonster(x, y);
        }

        //! 보유 아이템 변경 NFY
        public static void GS_MT_ITEM_WITHDRAW_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_MT_ITEM_WITHDRAW_NFY> packetPool = new PacketPool<FLATBUFFERS.GS_MT_ITEM_WITHDRAW_NFY>())
            {
                // The item count from the server is an absolute value written over the inventory
                // entry, not a difference.
                FLATBUFFERS.GS_MT_ITEM_WITHDRAW_NFY packet = FLATBUFFERS.GS_MT_ITEM_WITHDRAW_NFY.GetRootAsGS_MT_ITEM_WITHDRAW_NFY(bytebuff, packetPool.NewPacket());

                //아이템 갯수 변경 NFY
                Inventory.Instance.SetItemNum(packet.ItemKind, packet.ItemCount);

                // The list is refreshed only when the item dialog already exists and is visible. A
                // hidden dialog keeps its old data until it refreshes itself.
                if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                {
                    MainItemDlg dlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");

                    if (null != dlg && true == dlg.Visible)
                    {
                        dlg.refreshData();
                    }
                }
            }
        }

		// 최근 동향 - 전체 리스트 NFY
		public static void GS_NEWS_LIST_NFY(FlatBuffers.ByteBuffer bytebuff)
		{

            // The list is built outside the using block, so every field is copied into plain
            // NewsData objects before the pool is disposed. SetNewsList runs after disposal.
            var dataList = new List<NewsData>();
            using (var packetPool = new PacketPool<FLATBUFFERS.GS_NEWS_LIST_NFY>())
            {
                var packet = FLATBUFFERS.GS_NEWS_LIST_NFY.GetRootAsGS_NEWS_LIST_NFY(bytebuff, packetPool.NewPacket());

                for (int i = 0; i < packet.NewsDataLength; i++)
                {
                    // A null entry still adds an empty NewsData. The list always has
                    // NewsDataLength items in the server's order.
                    NewsData news = new NewsData();
                    var listData = packet.GetNewsData(i);

                    if (listData != null)
                    {
                        news.NewsType = listData.NewsType;
                        // Start, end and result times are each converted by
                        // PublicMethod.GetDueDate before being stored.
                        news.StartTime = PublicMethod.GetDueDate(listData.StartTime);
                        news.EndTime = PublicMethod.GetDueDate(listData.EndTime);
                        news.ResultTime = PublicMethod.GetDueDate(listData.ResultTime);
                        news.UserID = listData.UserID;
                        news.GuildID = listData.GuildID;
                        // The name and value strings come from raw byte fields through
                        // TKString.BytesStringDiscard0 rather than from FlatBuffers string
                        // accessors.
                        news.GuildName = TKString.BytesStringDiscard0(listData.GetGuildNameBytes());
                        news.LordName = TKString.BytesStringDiscard0(listData.GetLordNameBytes());
                        news.ReadFlag = listData.ReadFlag;
                        news.ValueInt1 = listData.ValueInt1;
                        news.ValueInt2 = listData.ValueInt2;
                        news.ValueInt3 = listData.ValueInt3;
                        news.ValueStr1 = TKString.BytesStringDiscard0(listData.GetValueStr1Bytes());
                        news.ValueStr2 = TKString.BytesStringDiscard0(listData.GetValueStr2Bytes());
                        news.ValueStr3 = TKString.BytesStringDiscard0(listData.GetValueStr3Bytes());
                    }
                    dataList.Add(news);
                }
            }
            // The whole list is passed to NewsManager in one call after decoding.
            NewsManager.Instance().SetNewsList(dataList);
        }

        // 옵션 업데이트 응답
        public static void GS_OPTION_UPDATE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_OPTION_UPDATE_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_OPTION_UPDATE_ACK>())
            {
                FLATBUFFERS.GS_OPTION_UPDATE_ACK packet = FLATBUFFERS.GS_OPTION_UPDATE_ACK.GetRootAsGS_OPTION_UPDATE_ACK(bytebuff, packetPool.NewPacket());

                if (packet.Result != (int)eRESULT.OK)
                {
                    return;
                }
            }
        }


        //! 결제 로그 조회 응답
        public static void GS_PAYMENT_LOG_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_PAYMENT_LOG_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_PAYMENT_LOG_ACK>())
            {
                FLATBUFFERS.GS_PAYMENT_LOG_ACK packet = FLATBUFFERS.GS_PAYMENT_LOG_ACK.GetRootAsGS_PAYMENT_LOG_ACK(bytebuff, packetPool.NewPacket());
                if (packet.Result != (int)eRESULT.OK)
                {
                    return;
                }
            }
        }

        // 능력추천 초대를 위한 Platform Token 요청 응답
        public static void GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (PacketPool<FLATBUFFERS.GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK>())
			{
				FLATBUFFERS.GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK packet = FLATBUFFERS.GS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK.GetRootAsGS_PLATFORM_RECOMMEND_FRIEND_REQUEST_ACK(bytebuff, packetPool.NewPacket());

				// Failures go to the shared error handler. An OK result needs no more work in this
				// handler.
				if (packet.Result != (int)eRESULT.OK)
				{
					ErrorNetworkHandler.OnError(packet.Result);
					return;
				}
			}
		}

		// 능력추천 하트 보내기를 위한 Platform Token 요청 응답
		public static void GS_PLATFORM_SEND_PRESENT_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (PacketPool<FLATBUFFERS.GS_PLATFORM_SEND_PRESENT_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_PLATFORM_SEND_PRESENT_ACK>())
			{
				FLATBUFFERS.GS_PLATFORM_SEND_PRESENT_ACK packet = FLATBUFFERS.GS_PLATFORM_SEND_PRESENT_ACK.GetRootAsGS_PLATFORM_SEND_PRESENT_ACK(bytebuff, packetPool.NewPacket());

				if (packet.Result != (int)eRESULT.OK)
				{
					ErrorNetworkHandler.OnError(packet.Result);
					return;
				}
			}
		}

		// 약탈 - 장비 아이템 포기 NFY
		public static void GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (PacketPool<FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY> packetPool = new PacketPool<FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY>())
			{
				// The notification carries a plunder equipment give-up result in its Data field.
				FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY packet = FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY.GetRootAsGS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY(bytebuff, packetPool.NewPacket());

				// 장비 아이템 포기 처리 
				NrReceiveGame.GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(packet.Data);
			}
		}

		// 약탈 - 장비 아이템 회수 NFY
		public static void GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (PacketPool<FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY> packetPool = new PacketPool<FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY>())
			{
				// Reclaim notifications are handled the same way: the inner Data goes to the
				// reclaim ACK handler.
				FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY packet = FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY.GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY(bytebuff, packetPool.NewPacket());

				// 장비 아이템 회수 처리 
				NrReceiveGame.GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(packet.Data);
			}
		}

		// 프리미엄 포인트 알림
		public static void GS_PREMIUM_POINT_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (PacketPool<FLATBUFFERS.GS_PREMIUM_POINT_SET_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_PREMIUM_POINT_SET_ACK>())
			{
				FLATBUFFERS.GS_PREMIUM_POINT_SET_ACK packet = FLATBUFFERS.GS_PREMIUM_POINT_SET_ACK.GetRootAsGS_PREMIUM_POINT_SET_ACK(bytebuff, packetPool.NewPacket());

				// On OK, the total stacked points and reward group go to the monthly amount info
				// together. Other results are ignored.
				if (packet.Result == (int)eRESULT.OK)
				{
					int nStackPoint = packet.TotalStackPoint;
					int nRewardGroup = packet.RewardGroup;
					User.Instance.MonthlyAmountInfo.SetStackingInfo(nStackPoint, nRewardGroup);
				}
			}
		}
        public static void GS_PRIMIUM_POINT_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
        }

        #region NFY 목록 (receive)
        // 생산 NFY
        public static void GS_PRODUCTION_ALL_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_PRODUCTION_ALL_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_PRODUCTION_ALL_ACK>())
            {
                FLATBUFFERS.GS_PRODUCTION_ALL_ACK packet = FLATBUFFERS.GS_PRODUCTION_ALL_ACK.GetRootAsGS_PRODUCTION_ALL_ACK(bytebuff, packetPool.NewPacket());

                if (packet.Result == (int)eRESULT.OK)
                {
                    // For each producing building, the production start time is reset by its
                    // position index, its head-up dialog is hidden, and the harvest effect plays.
                    for (int i = 0; i < packet.ProductBuildingLength; i++)
                    {
                        FLATBUFFERS.PRODUCTION_BUILDING building = packet.GetProductBuilding(i);
                        if (building == null)
                            continue;

                        // Buildings the territory controller cannot find by ID are skipped, so
                        // their start time is not updated either.
                        TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByIdx(building.BuildingID);

                        if (null != buildingController)
                        {
                            Territory.Instance.SetProductionStartTime(building.PosIndex, building.ProductionStartTime);
                            buildingController.ShowHeadupDlg(false);

                            // The explicit cast requires headupDlg to be a ResourceFieldHeadupDlg
                            // or null; only null is skipped.
                            var resourceFieldHeadupDlg = (ResourceFieldHeadupDlg)buildingController.headupDlg;
                            if(resourceFieldHeadupDlg != null)
                                resourceFieldHeadupDlg.ShowFxHarvestAll();
                        }
                    }
                    // A stack is used, so amounts are shown in reverse order. If food +100 is
                    // pushed before iron +50, iron goes to slot 0 and food to slot 1.
                    var arrProduct = new System.Collections.Generic.Stack<productFxData>();
                    for(int i = 0; i < packet.ProductKindLength; ++i)
                    {
                        FLATBUFFERS.PRODUCTION_KIND productionKind = packet.GetProductKind(i);

                        if (productionKind == null)
                            continue;

                        // Building kinds 2 to 5 set food, iron, oil and silver. Any other kind
                        // changes no total and keeps FOOD as its display type.
                        DEFINE.GameDefine.eRESOURCE_TYPE resourceType = GameDefine.eRESOURCE_TYPE.FOOD;
                        switch (productionKind.BuildingKind)
                        {
                            case 2:
                                User.Instance.Food = productionKind.TotalCountResult;
                                resourceType = GameDefine.eRESOURCE_TYPE.FOOD;
                                break;

                            case 3:
                                User.Instance.Iron = productionKind.TotalCountResult;
                                resourceType = GameDefine.eRESOURCE_TYPE.IRON;
                                break;

                            case 4:
                                User.Instance.Oil = productionKind.TotalCountResult;
                                resourceType = GameDefine.eRESOURCE_TYPE.OIL;
                                break;

                            case 5:
                                User.Instance.Silver = productionKind.TotalCountResult;
                                resourceType = GameDefine.eRESOURCE_TYPE.SILVER;
                                break;
                        }
                        // Only kinds with a positive added amount get a display slot, so slot
                        // indexes stay packed with no gaps.
                        if (productionKind.TotalCountAdd > 0)
                        {
                            arrProduct.Push(new productFxData(productionKind.TotalCountAdd, resourceType));
                        }
                    }

                    // If there is no harvest center, the gathered amounts are not shown, but the
                    // totals above have already been stored.
                    var territoryHarvestCenter = TerritoryController.Instance.GetTerritoryHarvestCenter();
                    if (territoryHarvestCenter != null)
                    {
                        int slotIndex = 0;
                        while (arrProduct.Count != 0)
                        {
                            var data = arrProduct.Pop();
                            territoryHarvestCenter.ShowResourceCount(slotIndex++, data.eResourceType, data.addCount);
                        }
                        territoryHarvestCenter.ShowHeadUp();
                        territoryHarvestCenter.ShowFx();
                    }

                    //! 성 정보 업데이트
                    MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                    // The top dialog is refreshed last so it shows the resource totals set above.
                    mainTopDlg.UpdateData();
                }
            }
        }
        #endregion
        
        #region REQ 목록 (receive)

        //! 프로필 이미지 변경
        public static void GS_PROFILE_UPDATE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_PROFILE_UPDATE_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_PROFILE_UPDATE_ACK>())
            {
                FLATBUFFERS.GS_PROFILE_UPDATE_ACK packet = FLATBUFFERS.GS_PROFILE_UPDATE_ACK.GetRootAsGS_PROFILE_UPDATE_ACK(bytebuff, packetPool.NewPacket());

                // The profile cool time is stored from the packet without a result check.
                User.Instance.LORD.ProfilePathRefreshTime = packet.ProfileCoolTime;

                Popup_ProfileImgChange popup = UIFormManager.Instance.GetUIForm<Popup_ProfileImgChange>("Popup_ProfileImgChange", "UI Root");
                if (popup != null)
                {
                    popup.SetProfileCoolTime();
                }
            }
        }

        //! 보호막 기록 조회
        public static void GS_PROTECTION_LOG_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_PROTECTION_LOG_GET_ACK> packetPool = new PacketPool<FLATBUFFERS.GS_PROTECTION_LOG_GET_ACK>())
            {
                FLATBUFFERS.GS_PROTECTION_LOG_GET_ACK packet = FLATBUFFERS.GS_PROTECTION_LOG_GET_ACK.GetRootAsGS_PROTECTION_LOG_GET_ACK(bytebuff, packetPool.NewPacket());


                NDream.WDebug.FLogWarning("GS_GUILD_LOG_GET_ACK- : " + packet.LogListLength);

                // The new page of logs is added to the user's list before the checks below.
                User.Instance.AddProtectionLogList(packet);

                // The empty check uses the whole stored list, not just this packet. The no-data
                // alarm appears only when nothing has been received so far.
                if (User.Instance.GetProtectionLogList().Count <= 0)
                {
                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    dlg.Set(NTextManager.Instance.GetText("UI_NO_USE_SHIELD_DATA_MESSAGE"),
                        "Round_Alarm",
                         UICom_AlarmInfo.ALARM_TYPE.NONE,
                        "Atlas_Common", string.Empty);
                }
                else
                {
                    WarProtectionDlg dlg = UIFormManager.Instance.GetUIForm<WarProtectionDlg>("WarProtectionDlg", "UI Root");
                    if (dlg != null)
                    {
                        // An empty page while earlier logs exist calls SetMax before the list is
                        // shown.
                        if (packet.LogListLength == 0)
                            dlg.SetMax();

                        if (!dlg.Visible)
                            dlg.Open();

                        dlg.SetProtectionNoticeList(packet.LogID, packet.LogListLength);
                    }
                }
            }
        }


        //! 퀘스트 모두 업데이트
        public static void GS_QUEST_ALL_SET_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<FLATBUFFERS.GS_QUEST_ALL_SET_NFY> packetPool = new PacketPool<FLATBUFFERS.GS_QUEST_ALL_SET_NFY>())
            {
                // The quest conditions are read straight from the buffer without a pooled packet
                // object.
                FLATBUFFERS.GS_QUEST_ALL_SET_NFY packet = FLATBUFFERS.GS_QUEST_ALL_SET_NFY.GetRootAsGS_QUEST_ALL_SET_NFY(bytebuff);

                FLATBUFFERS.QUEST_CONDITION questCondition = packet.Condition;

                //! 업적 퀘스트
                int cnt = questCondition.NormalQuestsLength;
                for (int i = 0; i < cnt; i++)
                {
                    FLATBUFFERS.QUEST_INTEGRATION_DATA data = questCondition.GetNormalQuests(i);

                    // Normal quests with no quest table row are skipped completely.
                    Datas.QuestInfoData questInfoData = Datas.QuestInfo.Find(data.QuestKind);

                    if (questInfoData == null)
                        continue;

                    // This checks whether the quest is already in the processing list.
                    IQuest Quest = QuestManager.Instance.NormalQuestList.Get(QuestList.QuestCompleteType.PROCESSING, data.QuestKind);

                    // A quest is added only when it is not already processing and its table castle
                    // level is above the current castle level.
                    if (questInfoData.CastleLevel > Territory.Instance.GetCastleLevel() && Quest == null)
                    {
                        QuestManager.Instance.AddQuest(data.QuestKind);
                    }

                    // The table gives the condition kind and target, and the packet gives the
                    // current progress value.
                    QuestManager.Instance.UpdateQuest(data.QuestKind, questInfoData.ConditionKind, questInfoData.ConditionValue, data.QuestValue, false);

                    //! 완료된 퀘스트 이면
                    IQuest CompltedQuest = QuestManager.Instance.NormalQuestList.Get(QuestList.QuestCompleteType.COMPLETED, data.QuestKind);

                    // A quest now found in the completed list notifies the tutorial manager and
                    // refreshes building effects.
                    if (null != CompltedQuest)
                    {
                        TutorialManager.Instance.OnQuestComplete(data.QuestKind);
                        TerritoryController.Instance.UpdateBuldingEffect();
                    }
                }

                //! 일일 퀘스트
                cnt = questCondition.DailyQuestsLength;
                for (int i = 0; i < cnt; ++i)
                {
                    FLATBUFFERS.QUEST_INTEGRATION_DATA data = questCondition.GetDailyQuests(i);

                    // Daily quests skip the table lookup. They pass zero for condition kind and
                    // value, -1 for the last number argument, and false for the flag.
                    QuestManager.Instance.UpdateDailyQuest(data.QuestKind, 0, 0, data.QuestValue, -1, false);
                }

                //! 도전 과제
                cnt = questCondition.ChallengeQuestsLength;
                for (int i = 0; i < cnt; ++i)
                {
                    FLATBUFFERS.QUEST_INTEGRATION_DATA data = questCondition.GetChallengeQuests(i);

                    // Challenge quests are updated the same way as daily ones, with zero for
                    // condition kind and value and -1 for the last argument.
                    QuestManager.Instance.UpdateChallengeQuest(data.QuestKind, 0, 0, data.QuestValue, -1);
                }

                cnt = questCondition.EpicQuestsLength;
                for (int i = 0; i < cnt; ++i)
                {
                    FLATBUFFERS.QUEST_EPIC_INTEGRATION_DATA data = questCondition.GetEpicQuests(i);

                    // Epic quests use their own table, and any without a row are skipped.
                    Datas.QuestEpicInfoData findData = Datas.QuestEpicInfo.FindQuest(data.QuestKind);

                    if (findData == null) continue;

                    // Unlike the other quest lists, epic quests also send their reward level.
                    QuestManager.Instance.UpdateEpicQuest(data.QuestKind, findData.ConditionKind, findData.ConditionValue, data.QuestValue, data.RewardLevel);
                }

                // The quest dialog is refreshed only when it exists and is visible.
                if (null != UIFormManager.Instance.FindUIForm<QuestsDlg>("QuestsDlg"))
                {
                    QuestsDlg dlg = UIFormManager.Instance.GetUIForm<QuestsDlg>("QuestsDlg", "UI Root");

                    if (dlg.Visible)
                    {
                        dlg.UpdateQuestData();
                    }
                }

                MainBottomDlg dlgMainBottom = UIFormManager.Instance.FindUIForm<MainBottomDlg>(string.Empty);

                // The dialog is used as the condition through its implicit bool conversion, so a
                // missing form skips the quest value refresh.
                if (dlgMainBottom)
                {
                    dlgMainBottom.OnChangeQuestValue();
                }
            }
        }
        #endregion
	}
}
