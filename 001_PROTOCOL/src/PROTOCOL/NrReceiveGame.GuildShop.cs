/*
 * Handlers for guild server packets, each reading a FlatBuffers root from the received buffer and
 * then updating client singletons (User, GuildManager, Territory, Inventory) and the matching UI
 * form. Most handlers take the packet object from a PacketPool inside a using block, so the parsed
 * table is only read inside that block. Every handler that checks Result treats 0 as success;
 * failure paths do nothing, show an error, or reset state. The guild shop handlers build
 * User.GuildShop by joining server slots with the GuildShopListInfo table. The purchase and
 * refresh handlers work out resource deltas by subtracting the current User values before
 * overwriting them, and pass those deltas to the market dialog.
 */
using DEFINE;
using PROTOCOL.FLATBUFFERS;
using System.Collections.Generic;
namespace PROTOCOL
{
    partial class NrReceiveGame
    {
		public static void GS_GUILD_BUFF_CURE_HOSPITAL_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			// The packet table comes from the pool's NewPacket and the pool is disposed when the
			// using block ends, so kRecv is only read inside this block.
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_BUFF_CURE_HOSPITAL_ACK>())
			{
				GS_GUILD_BUFF_CURE_HOSPITAL_ACK kRecv = FLATBUFFERS.GS_GUILD_BUFF_CURE_HOSPITAL_ACK.GetRootAsGS_GUILD_BUFF_CURE_HOSPITAL_ACK(bytebuff, pkt.NewPacket());
				// Only a zero Result applies the cure; any other Result is dropped without a
				// message.
				if (kRecv.Result == 0)
				{
					// With no hospital building controller or no hospital record the whole packet
					// is dropped before any unit count changes.
					TerritoryBuildingController haspital_controller = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.HOSPITAL);
					if (haspital_controller == null)
						return;

					Hospital hospital = NrTSingleton<User>.Instance._Hospital;
					if (hospital == null)
						return;

					// Each entry returns UnitCount units of UnitKind to the territory and removes
					// them from the hospital; e.g. 5 units of kind 3 add 5 to the territory count
					// for kind 3 and complete a cure of 5 of that kind.
					for (int i = 0; i < kRecv.UserUnitInfoLength; ++i)
					{
						GUILD_BUFF_SKILL_UNIT_INFO unit_info = kRecv.GetUserUnitInfo(i);
						if (unit_info == null)
							continue;

						// If the territory has no entry for this kind the count is not added, but
						// the hospital still completes the cure.
						COMMON.UNIT_INFO territory_unit_info = NrTSingleton<Territory>.Instance.GetUnitData(unit_info.UnitKind);
						if (territory_unit_info != null)
							territory_unit_info.i32Cnt += unit_info.UnitCount;

						hospital.CompleteCure(unit_info.UnitKind, unit_info.UnitCount);
					}

					// Once no patients remain the building's free-working state is deleted;
					// otherwise only the head-up dialog is shown with false.
					if (!hospital.HasPatient())
						haspital_controller.DeleteFreeWorking();
					else
						if (haspital_controller != null)
							haspital_controller.ShowHeadupDlg(false);
				}
			}
		}

		public static void GS_GUILD_BUILD_MINE_INFO_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_BUILD_MINE_INFO_ACK>())
			{
				GS_GUILD_BUILD_MINE_INFO_ACK kRecv = FLATBUFFERS.GS_GUILD_BUILD_MINE_INFO_ACK.GetRootAsGS_GUILD_BUILD_MINE_INFO_ACK(bytebuff, pkt.NewPacket());
				GuildMineDlg kGuildMineDlg = UIFormManager.Instance.GetUIForm<GuildMineDlg>("GuildMineDlg", "UI Root");
				// OwerType is cast to eGUILDTYPE, and the cell is filled before Open so the dialog
				// opens with these values.
				kGuildMineDlg.SetCell((DEFINE.GameDefine.eGUILDTYPE)kRecv.OwerType, kRecv.Level, kRecv.GUNPOWERSHIP, kRecv.GUNPOWERTROOP, kRecv.RELOADTIME, kRecv.PosX, kRecv.PosY);
				kGuildMineDlg.Open();
			}
		}

		public static void GS_GUILD_BUILD_RADAR_INFO_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_BUILD_RADAR_INFO_ACK>())
			{
				GS_GUILD_BUILD_RADAR_INFO_ACK kRecv = FLATBUFFERS.GS_GUILD_BUILD_RADAR_INFO_ACK.GetRootAsGS_GUILD_BUILD_RADAR_INFO_ACK(bytebuff, pkt.NewPacket());
				GuildRadarDlg kGuildRadarDlg = UIFormManager.Instance.GetUIForm<GuildRadarDlg>("GuildRadarDlg", "UI Root");
				// Same pattern as the mine handler: fill the radar cell from the packet, then open
				// the dialog.
				kGuildRadarDlg.SetCell((DEFINE.GameDefine.eGUILDTYPE)kRecv.OwerType, kRecv.RadarLevel, kRecv.PosX, kRecv.PosY, kRecv.ReLoadTime);
				kGuildRadarDlg.Open();
			}
		}

		public static void GS_GUILD_MEMBER_APPLYED_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_MEMBER_APPLYED_NFY>())
			{
				GS_GUILD_MEMBER_APPLYED_NFY kRecv = FLATBUFFERS.GS_GUILD_MEMBER_APPLYED_NFY.GetRootAsGS_GUILD_MEMBER_APPLYED_NFY(bytebuff, pkt.NewPacket());
				// Applicant notices are ignored when the user has no guild, i.e. GUILDID is 0.
				if (NrTSingleton<User>.Instance.GUILDID == 0)
					return;

				Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
				if (guild != null)
				{
					// Each applicant is appended to the local guild's list; if GetGuild returns
					// null the applicants are skipped but the menu refresh below still runs.
					for (short i = 0; i < kRecv.ApplicantsLength; i++)
					{
						GUILDMEMBER_APPLICANT applicant = kRecv.GetApplicants(i);
						guild.AddApplicantInfo(applicant);
					}
				}

				GuildMenuDlg_new newDlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
				// The guild menu is refreshed only when it exists and is visible, so a closed menu
				// is left untouched.
				if (newDlg != null && newDlg.Visible)
					newDlg.Refresh();
			}
		}

		public static void GS_GUILD_MEMBER_ATTENDANCETIME_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			GS_GUILD_MEMBER_ATTENDANCETIME_SET_ACK kRecv = FLATBUFFERS.GS_GUILD_MEMBER_ATTENDANCETIME_SET_ACK.GetRootAsGS_GUILD_MEMBER_ATTENDANCETIME_SET_ACK(bytebuff);
			// The outcome depends on Result and State together: Result 0 with State 0 shows the
			// attendance reward alarm, a nonzero Result with State 1 shows the time-limit message,
			// and every other pairing shows nothing.
			if (kRecv.Result == 0)
			{
				if (kRecv.State == 0)
				{
					PopUpAlarmDlg kPopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
					kPopUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("GUILD_ATTENDANCE_REWARD_ALARM"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				}
			}
			else if (kRecv.State == 1)
			{
				PopUpAlarmDlg kPopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				kPopUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("MESSAGE_GUILD_ATTENDANCE_LIMIT_TIME"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
		}

		public static void GS_GUILD_MEMBER_COMRADESHIP_NFY(FlatBuffers.ByteBuffer byteBuffer)
		{
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_MEMBER_COMRADESHIP_NFY>())
			{
				GS_GUILD_MEMBER_COMRADESHIP_NFY kRecv = FLATBUFFERS.GS_GUILD_MEMBER_COMRADESHIP_NFY.GetRootAsGS_GUILD_MEMBER_COMRADESHIP_NFY(byteBuffer, pkt.NewPacket());
				Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
			}
		}


		public static void GS_GUILD_MINE_UPDATE_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_MINE_UPDATE_NFY>())
			{
				GS_GUILD_MINE_UPDATE_NFY kRecv = FLATBUFFERS.GS_GUILD_MINE_UPDATE_NFY.GetRootAsGS_GUILD_MINE_UPDATE_NFY(bytebuff, pkt.NewPacket());

				GameLogic.Field.FieldType kBattleFieldType = GameLogic.Field.FieldType.NORMAL_FIELD;
				// The normal field map must be loaded; otherwise an error is logged and the update
				// is dropped.
				if (FieldMapManager.Get(kBattleFieldType) == null)
				{
					NDream.WDebug.FLogError("GS_GUILD_MINE_UPDATE_NFY");
					return;
				}

				// Only updates for buildings of the user's own guild are applied, and the cached
				// build info is looked up by cell coordinates.
				if (kRecv.FieldObjectGuild.GuildID == NrTSingleton<User>.Instance.GUILDID)
				{
					COMMON.FIELD_GUILD_INFO guildBuildInfo = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(kRecv.FieldObjectGuild.CellX, kRecv.FieldObjectGuild.CellY);
					if (guildBuildInfo != null)
					{
						// Value1 to Value5 go into Value[0] to Value[4] in order, and DisposTime
						// is copied, so the cached info matches the server before the field object
						// is touched.
						guildBuildInfo.Value[0] = kRecv.FieldObjectGuild.Value1;
						guildBuildInfo.Value[1] = kRecv.FieldObjectGuild.Value2;
						guildBuildInfo.Value[2] = kRecv.FieldObjectGuild.Value3;
						guildBuildInfo.Value[3] = kRecv.FieldObjectGuild.Value4;
						guildBuildInfo.Value[4] = kRecv.FieldObjectGuild.Value5;
						guildBuildInfo.DisposTime = kRecv.FieldObjectGuild.DisposTime;
						FieldMapMono battleFieldMap = FieldMapManager.Get(kBattleFieldType);
						FieldObject fieldObj = battleFieldMap.fManager.GetFieldObject(kRecv.FieldObjectGuild.CellX, kRecv.FieldObjectGuild.CellY);
						// If no field object stands at that cell the cached info stays updated and
						// the handler ends.
						if (fieldObj == null)
							return;

						// The field object at the same cell reacquires its real GameObject from
						// the pool after the cache has been written.
						fieldObj._AcquireFromPoolRealGo();
					}
				}
			}
		}

		public static void GS_GUILD_SHOP_LIST_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_SHOP_LIST_GET_ACK>())
			{
				GS_GUILD_SHOP_LIST_GET_ACK kRecv = FLATBUFFERS.GS_GUILD_SHOP_LIST_GET_ACK.GetRootAsGS_GUILD_SHOP_LIST_GET_ACK(bytebuff);
				if (kRecv.Result == 0)
				{
					List<GuildShop.GuildShopItem> items = new List<GuildShop.GuildShopItem>();

					// 아이템 슬롯 번호 순서대로 정보를 가져 오기 위한 딜리게이트
					System.Comparison<GUILD_SHOP_ITEM_DB> slotSortDelegate =
						(GUILD_SHOP_ITEM_DB x, GUILD_SHOP_ITEM_DB y) => { return x.SlotIndex.CompareTo(y.SlotIndex); };

					// Server items are gathered and sorted by SlotIndex so that list position
					// follows slot order; e.g. slots arriving as 2, 0, 1 end up at positions 0, 1,
					// 2.
					List<GUILD_SHOP_ITEM_DB> sortInfos = new List<GUILD_SHOP_ITEM_DB>();
					for (int i = 0; i < kRecv.ShopItemsLength; ++i)
					{
						GUILD_SHOP_ITEM_DB item = kRecv.GetShopItems(i);
						sortInfos.Add(item);
					}

					sortInfos.Sort(slotSortDelegate);

					for (short i = 0; i < sortInfos.Count; i++)
					{
						GUILD_SHOP_ITEM_DB item = sortInfos[i];
						Datas.GuildShopListInfoData listInfo = Datas.GuildShopListInfo.Find(item.ShopItemIndex);
						// If any item index is missing from GuildShopListInfo the handler returns
						// at once, so GuildShop.Set is never called and the previous list stays.
						if (listInfo == null)
							return;

						// The slot stored is the position after sorting, not SlotIndex itself; the
						// two agree only when slots run 0 to n-1 without gaps.
						items.Add(new GuildShop.GuildShopItem((short)i, listInfo.Index, listInfo.NeedShopLevel, listInfo.ProductKind, listInfo.ProductValue, (DEFINE.GameDefine.eRESOURCE_TYPE)listInfo.PriceKind, listInfo.Price, listInfo.Prob));
					}

					// Set replaces the refresh count, last refresh date, free count and items
					// together; the market dialog is refreshed only if it already exists.
					NrTSingleton<User>.Instance.GuildShop.Set(kRecv.RefreshCount, kRecv.LastRefreshDate, kRecv.FreeGetCount, items);

					GuildMarketDlg kGuildMarketDlg = UIFormManager.Instance.FindUIForm<GuildMarketDlg>("GuildMarketDlg");
					if (kGuildMarketDlg != null)
						kGuildMarketDlg.Refresh();
				}
			}
		}

		public static void GS_GUILD_SHOP_PURCHASE_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_SHOP_PURCHASE_ACK>())
			{
				GS_GUILD_SHOP_PURCHASE_ACK kRecv = FLATBUFFERS.GS_GUILD_SHOP_PURCHASE_ACK.GetRootAsGS_GUILD_SHOP_PURCHASE_ACK(bytebuff);
				if (kRecv.Result == 0)
				{
					// The shop state is updated from the whole packet before any user assets
					// change.
					NrTSingleton<User>.Instance.GuildShop.Update_Purchase(kRecv);

					Datas.ItemInfoData purchaseItem = Datas.ItemInfo.Find(kRecv.GetItemID);
					if (purchaseItem != null)
					{
						// The inventory is set to ResultItemCount, a total rather than an
						// increment, only when the item is in the item table, the count is
						// positive and the ID is 1000 or more.
						if (kRecv.GetItemCount > 0 && kRecv.GetItemID >= 1000)
						{
							if (kRecv.GetItemID < 1000)
								NrTSingleton<Inventory>.Instance.LogToast(kRecv.GetItemID, kRecv.ResultItemCount, "GS_TDSHOP_PURCHASE_ACK");

							NrTSingleton<Inventory>.Instance.SetItem(kRecv.GetItemID, kRecv.ResultItemCount);
						}
					}

					// Each delta is the server total minus the current client value and must be
					// taken before the assignments below; e.g. Food 1,200 now and 1,500 in the
					// packet gives 300, while doing the assignments first would make every delta
					// 0.
					long Resource_food = kRecv.ResultAsset.Food - NrTSingleton<User>.Instance.Food;
					long Resource_oil = kRecv.ResultAsset.Oil - NrTSingleton<User>.Instance.Oil;
					long Resource_zeolite = kRecv.ResultAsset.Iron - NrTSingleton<User>.Instance.Iron;
					long Resource_ore = kRecv.ResultAsset.Silver - NrTSingleton<User>.Instance.Silver;
					long Resource_gold = kRecv.ResultAsset.Gold - NrTSingleton<User>.Instance.Gold;
					long Resource_honor = kRecv.ResultHonorPoint - NrTSingleton<User>.Instance.HonorPoint;
					long Resource_exp = kRecv.ResultExp - NrTSingleton<User>.Instance.Exp;

					NrTSingleton<User>.Instance.Food = kRecv.ResultAsset.Food;
					NrTSingleton<User>.Instance.Oil = kRecv.ResultAsset.Oil;
					NrTSingleton<User>.Instance.Iron = kRecv.ResultAsset.Iron;
					NrTSingleton<User>.Instance.Silver = kRecv.ResultAsset.Silver;
					// Gold is narrowed to int when stored, while its delta above uses the packet's
					// value as a long.
					NrTSingleton<User>.Instance.Gold = (int)kRecv.ResultAsset.Gold;
					NrTSingleton<User>.Instance.Exp = kRecv.ResultExp;
					// ShowHonorPoint receives the new total while User.HonorPoint still holds the
					// old one, since the assignment comes after it.
					NrTSingleton<User>.Instance.ShowHonorPoint(kRecv.ResultHonorPoint);
					NrTSingleton<User>.Instance.HonorPoint = kRecv.ResultHonorPoint;
					NrTSingleton<User>.Instance.BACPoint = kRecv.ResultBacPoint;

					Datas.GuildShopListInfoData listInfo = Datas.GuildShopListInfo.Find((long)kRecv.ShopItemID);
					if (listInfo != null)
					{

						Datas.ItemInfoData productInfo = Datas.ItemInfo.Find(listInfo.ProductKind);
						if (productInfo != null)
						{
							// The popup amount depends on the product's kind: for a resource kind
							// it is that resource's delta, e.g. 300 for a food product in the
							// example above, and for any other kind it is GetItemCount, so the
							// starting value is always overwritten.
							long itemCount = kRecv.ResultItemCount;
							switch ((DEFINE.GameDefine.eRESOURCE_TYPE)productInfo.Kind)
							{
								case DEFINE.GameDefine.eRESOURCE_TYPE.RT_FOOD: itemCount = Resource_food; break;
								case DEFINE.GameDefine.eRESOURCE_TYPE.RT_OIL: itemCount = Resource_oil; break;
								case DEFINE.GameDefine.eRESOURCE_TYPE.RT_IRON: itemCount = Resource_zeolite; break;
								case DEFINE.GameDefine.eRESOURCE_TYPE.RT_SILVER: itemCount = Resource_ore; break;
								case DEFINE.GameDefine.eRESOURCE_TYPE.RT_GOLD: itemCount = Resource_gold; break;
								case DEFINE.GameDefine.eRESOURCE_TYPE.RT_EXP: itemCount = Resource_exp; break;
								default: itemCount = kRecv.GetItemCount; break;
							}

							PublicSoundMethod.PlayBuyGold();

							AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_market", AudioManager.ePlayType.OVERLAP);

							PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
							if (popUpAlarmDlg != null)
							{
								// The amount is formatted with the current culture's group
								// separator, e.g. 12345 as 12,345.
								popUpAlarmDlg.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_DELEGATION_BUY_ITEM"), ValtaNix.NTextManager.Instance.GetText(productInfo.Name), itemCount.ToString("#,##0")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							}
						}
					}


					// A visible market receives the food, iron, oil, silver, gold and honor deltas
					// through Purchase with 0 last, and the exp delta is not passed; a hidden or
					// absent market is opened instead.
					if (null != UIFormManager.Instance.FindUIForm<GuildMarketDlg>("GuildMarketDlg"))
					{
						GuildMarketDlg kGuildMarketDlg = UIFormManager.Instance.GetUIForm<GuildMarketDlg>("GuildMarketDlg", "UI Root");
						if (kGuildMarketDlg.Visible)
							kGuildMarketDlg.Purchase(Resource_food, Resource_zeolite, Resource_oil, Resource_ore, Resource_gold, Resource_honor, 0);
						else
							kGuildMarketDlg.Open();
					}
					else
					{
						GuildMarketDlg kGuildMarketDlg = UIFormManager.Instance.GetUIForm<GuildMarketDlg>("GuildMarketDlg", "UI Root");
						kGuildMarketDlg.Open();
					}
				}
				else
				{
					// && binds tighter than ||, so this matches Results 8 through 12 and 14, which
					// go to the shared network error handler and end the method.
					if (kRecv.Result >= 8 && kRecv.Result <= 12 || kRecv.Result == 14) // 자원부족
					{
						ErrorNetworkHandler.OnError(kRecv.Result);
						return;
					}
					else if (kRecv.Result == 6024)
					{
						// Result 6024 ends the handler with no message.
						return;
					}
					else if (kRecv.Result == 6064)
					{
						// Result 6064 shows the resource capacity limit box, and Result 23 below
						// shows nothing.
						MessageBoxDlg.Open_ResourceCapacityLimit();
					}
					else if (kRecv.Result == 23)
					{
					}
					else
					{
						// Any other failure shows the wrong-request text followed by the numeric
						// Result, e.g. "text : 57".
						MessageBoxDlg Dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
						if (Dlg != null)
						{
							Dlg.Set(string.Empty, string.Format("{0} : {1}", ValtaNix.NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_REQUEST"), kRecv.Result), null, null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
							Dlg.Open();
						}
					}
				}

			}
		}

		public static void GS_GUILD_SHOP_REFRESH_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_SHOP_REFRESH_ACK>())
			{
				GS_GUILD_SHOP_REFRESH_ACK kRecv = FLATBUFFERS.GS_GUILD_SHOP_REFRESH_ACK.GetRootAsGS_GUILD_SHOP_REFRESH_ACK(bytebuff);
				if (kRecv.Result == 0)
				{
					List<GuildShop.GuildShopItem> items = new List<GuildShop.GuildShopItem>();
					// Unlike the list handler, items keep server order and the slot is the loop
					// index; a missing table entry returns before Set and leaves the previous
					// list.
					for (short i = 0; i < kRecv.ShopItemsLength; i++)
					{
						GUILD_SHOP_ITEM_DB item = kRecv.GetShopItems(i);
						Datas.GuildShopListInfoData listInfo = Datas.GuildShopListInfo.Find(item.ShopItemIndex);
						if (listInfo == null)
							return;

						items.Add(new GuildShop.GuildShopItem(i, listInfo.Index, listInfo.NeedShopLevel, listInfo.ProductKind, listInfo.ProductValue, (DEFINE.GameDefine.eRESOURCE_TYPE)listInfo.PriceKind, listInfo.Price, listInfo.Prob));
					}
					// Shop state is replaced before the gold update and the UI work, so any dialog
					// opened below reads the new list.
					NrTSingleton<User>.Instance.GuildShop.Set(kRecv.CurRefreshCount, kRecv.RefreshDate, kRecv.CurFreeCount, items);

					AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_market", AudioManager.ePlayType.OVERLAP);

					// The gold delta is taken before the new gold is stored, then the top bar
					// redraws with the new value.
					long Resource_gold = kRecv.ResultGold - NrTSingleton<User>.Instance.Gold;
					NrTSingleton<User>.Instance.Gold = (int)kRecv.ResultGold;
					MainTopDlg kMainTop_Dlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
					if (kMainTop_Dlg != null)
						kMainTop_Dlg.UpdateData();

					if (null != UIFormManager.Instance.FindUIForm<GuildMarketDlg>("GuildMarketDlg"))
					{
						GuildMarketDlg kGuildMarketDlg = UIFormManager.Instance.GetUIForm<GuildMarketDlg>("GuildMarketDlg", "UI Root");
						// A visible market shows the refresh alarm, reloads its items and animates
						// only the gold delta; a hidden or absent market is just opened.
						if (kGuildMarketDlg.Visible)
						{
							PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
							if (popUpAlarmDlg != null)
							{
								popUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_DELEGATION_ITEM_REFRESH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							}
							kGuildMarketDlg.Refresh();
							kGuildMarketDlg.ResourceChange(0, 0, 0, 0, Resource_gold, 0, 0);
						}
						else
							kGuildMarketDlg.Open();
					}
					else
					{
						GuildMarketDlg kGuildMarketDlg = UIFormManager.Instance.GetUIForm<GuildMarketDlg>("GuildMarketDlg", "UI Root");
						kGuildMarketDlg.Open();
					}
				}
				else
				{
					// 리스트 초기화
					if (kRecv.Result == 6253)
					{
						// Result 6253 clears the refresh count, date, free count and items to
						// empty; this and every other failure are then passed to OnError.
						NrTSingleton<User>.Instance.GuildShop.Set(0, 0, 0, new List<GuildShop.GuildShopItem>());
					}

					ErrorNetworkHandler.OnError(kRecv.Result);
				}

			}
		}

		public static void GS_GUILD_SUPPORT_REQUEST_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_SUPPORT_REQUEST_ACK>())
			{
				GS_GUILD_SUPPORT_REQUEST_ACK kRecv = FLATBUFFERS.GS_GUILD_SUPPORT_REQUEST_ACK.GetRootAsGS_GUILD_SUPPORT_REQUEST_ACK(bytebuff, pkt.NewPacket());

				if (kRecv.Result == 0)
				{
					// Type 0 updates the building support dialog keyed by FieldObjectID and Type 1
					// updates the research detail dialog keyed by Kind; the time is set only when
					// that form exists and is visible, and any other Type is ignored.
					if (kRecv.Type == 0)
					{
						//건물지원
						if (UIFormManager.Instance.FindUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2"))
						{
							GuildBuildSupportDlg2 kGuildBuildSupportDlg2 = UIFormManager.Instance.GetUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2", "UI Root");
							if (kGuildBuildSupportDlg2 != null && kGuildBuildSupportDlg2.Visible)
								kGuildBuildSupportDlg2.SetSupportRequestTime(kRecv.RequestTime, kRecv.FieldObjectID);
						}
					}
					else if (kRecv.Type == 1)
					{
						//연구지원
						if (UIFormManager.Instance.FindUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2"))
						{
							GuildResearchDetailDlg2 kGuildResearchDetailDlg2 = UIFormManager.Instance.GetUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2", "UI Root");
							if (kGuildResearchDetailDlg2 != null && kGuildResearchDetailDlg2.Visible)
								kGuildResearchDetailDlg2.SetSupportRequestTime(kRecv.RequestTime, kRecv.Kind);
						}
					}
				}
			}
		}

		public static void GS_GUILD_SUPPORT_REQUEST_TIME_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_SUPPORT_REQUEST_TIME_ACK>())
			{
				GS_GUILD_SUPPORT_REQUEST_TIME_ACK kRecv = FLATBUFFERS.GS_GUILD_SUPPORT_REQUEST_TIME_ACK.GetRootAsGS_GUILD_SUPPORT_REQUEST_TIME_ACK(bytebuff, pkt.NewPacket());
				if (kRecv.Result == 0)
				{
					// Same dispatch as the support request reply: Type 0 goes to the building
					// support dialog, Type 1 to the research detail dialog, and only when the form
					// exists and is visible.
					if (kRecv.Type == 0)
					{
						//건물지원
						if (UIFormManager.Instance.FindUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2"))
						{
							GuildBuildSupportDlg2 kGuildBuildSupportDlg2 = UIFormManager.Instance.GetUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2", "UI Root");
							if (kGuildBuildSupportDlg2 != null && kGuildBuildSupportDlg2.Visible)
								kGuildBuildSupportDlg2.SetSupportRequestTime(kRecv.RequestTime, kRecv.FieldObjectID);
						}
					}
					else if (kRecv.Type == 1)
					{
						//연구지원
						if (UIFormManager.Instance.FindUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2"))
						{
							GuildResearchDetailDlg2 kGuildResearchDetailDlg2 = UIFormManager.Instance.GetUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2", "UI Root");
							if (kGuildResearchDetailDlg2 != null && kGuildResearchDetailDlg2.Visible)
								kGuildResearchDetailDlg2.SetSupportRequestTime(kRecv.RequestTime, kRecv.Kind);
						}
					}
				}
			}
		}


		public static void GS_GUILD_WORK_LIST_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (var pkt = new FlatBuffers.PacketPool<GS_GUILD_WORK_LIST_NFY>())
			{
				GS_GUILD_WORK_LIST_NFY kRecv = FLATBUFFERS.GS_GUILD_WORK_LIST_NFY.GetRootAsGS_GUILD_WORK_LIST_NFY(bytebuff, pkt.NewPacket());

				// Each work entry is handed to AddGuildWork in packet order; nothing here clears
				// the manager's existing works first.
				for (int i = 0; i < kRecv.GuildWorksLength; i++)
				{
					NrTSingleton<GuildManager>.Instance.AddGuildWork(kRecv.GetGuildWorks(i));
				}
			}


		}
	}
}
