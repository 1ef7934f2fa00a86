/*
 * Handles server replies for instant completion of missile production, royal society research and
 * ship upgrades, plus equipment creation and item count notices. Each handler reads its
 * FlatBuffers packet from the byte buffer inside a PacketPool using block. The instant-completion
 * handlers first copy the five resource totals into the User singleton and redraw the resource
 * display, whatever the result. On Result 0 they update Territory, Inventory or User state and
 * refresh whichever dialogs are open. Other result codes are sorted into popups, message boxes or
 * ErrorNetworkHandler.OnError.
 */
using System.Collections.Generic;

namespace PROTOCOL
{
	internal partial class NrReceiveGame
	{
		/// <summary>
		/// Resources are written and redrawn before Result is checked, so the server's totals
		/// replace the local ones on failure as well as on success.
		/// </summary>
		public static void GS_IMMEDIATE_COMMAND_MISSILE_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<FLATBUFFERS.GS_IMMEDIATE_COMMAND_ARMY_ACK> pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_IMMEDIATE_COMMAND_ARMY_ACK>())
			{
				FLATBUFFERS.GS_IMMEDIATE_COMMAND_ARMY_ACK packet =  FLATBUFFERS.GS_IMMEDIATE_COMMAND_ARMY_ACK.GetRootAsGS_IMMEDIATE_COMMAND_ARMY_ACK(bytebuff);

				NrTSingleton<User>.Instance.Food = packet.Food;
				NrTSingleton<User>.Instance.Oil = packet.Oil;
				NrTSingleton<User>.Instance.Iron = packet.Iron;
				NrTSingleton<User>.Instance.Silver = packet.Silver;
				NrTSingleton<User>.Instance.Gold = packet.Gold;

				// Runs after all five fields are assigned so the display reads the new totals
				// together.
				PublicUIMethod.UpdateResources();

				if (packet.Result == 0)
				{
					// A missing MissileInfo entry only skips the completion alarm; the missile
					// count and UI refresh below still run.
					Datas.MissileInfoData missileInfo = Datas.MissileInfo.Find(packet.Kind);
					if (missileInfo != null)
					{
						PopUpAlarmDlg trainCompleteAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

						// The localized missile name is formatted into the
						// UI_MESSAGE_COMPLETE_TRAIN_FORMAT text for the alarm.
						string name = string.Format("{0}", ValtaNix.NTextManager.Instance.GetText(missileInfo.Name));
						trainCompleteAlarm.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_TRAIN_FORMAT"), name), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}

					// 이번에 추가한 미사일 치수 구하기
					int nAdd = 0;
					// nAdd starts as the count held before the update and stays 0 when no entry
					// exists yet for this kind.
					PROTOCOL.COMMON.MISSILE_INFO missile = NrTSingleton<Territory>.Instance.GetMissileData(packet.Kind);
					if (missile != null)
						nAdd = missile.i32Cnt;
					NrTSingleton<Territory>.Instance.UpdateMissileInfo(packet.Kind, packet.Cnt);
					missile = NrTSingleton<Territory>.Instance.GetMissileData(packet.Kind);
					// The difference between the counts after and before the update gives the
					// number gained, e.g. 3 held before and 5 after gives nAdd = 2.
					nAdd = missile.i32Cnt - nAdd;

					// UI 갱신
					if (null != UIFormManager.Instance.FindUIForm<MissileFactoryDlg>(typeof(MissileFactoryDlg).Name))
					{
						// The factory dialog is told production finished only if it is currently
						// open; FindUIForm returns null otherwise.
						UIFormManager.Instance.FindUIForm<MissileFactoryDlg>(typeof(MissileFactoryDlg).Name).ProduceComplete();
					}

					// The territory's missile display is refreshed on every success, whether or
					// not the factory dialog is open.
					TerritoryController.Instance.RefreshMissile();
				}
				else
				{
					// Since && binds tighter than ||, each range test is one term, and the ranges
					// are inclusive: 8 through 12 and 6111 through 6114 all go to the shared error
					// handler.
					if (packet.Result >= 8 && packet.Result <= 12 ||
						packet.Result == 14 ||
						packet.Result == 18 ||
						packet.Result == 19 ||
						packet.Result == 6070 ||
						packet.Result >= 6111 && packet.Result <= 6114 ||
						packet.Result == 6059 ||
						packet.Result == 6060)
					{
						ErrorNetworkHandler.OnError(packet.Result);
					}
					else if (packet.Result == 6063)
					{
						// Result 6063 shows the ERROR_NOT_COMPLETE_RESEARCH text in a popup alarm.
						PopUpAlarmDlg researchIncompleteAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						researchIncompleteAlarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}
					else if (packet.Result == 6122)
					{
						PopUpAlarmDlg noEmptyPlateAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						noEmptyPlateAlarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}
					else if (packet.Result == 6068)
					{
						// Result 6068 shows a try-again alarm and also closes the barrack dialog
						// if it is open.
						PopUpAlarmDlg tryAgainAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						tryAgainAlarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_TRY_AGAIN_LATER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

						MainBarrackDlg mainBarrackDlg = UIFormManager.Instance.FindUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name);
						if (null != mainBarrackDlg)
						{
							mainBarrackDlg.Close();
						}
					}
					else if (packet.Result == -10 ||
						packet.Result == -20 ||
						packet.Result == -30)
					{
						// Results -10, -20 and -30 share one not-enough-resource message box.
						MessageBoxDlg.OpenMessageBox(ValtaNix.NTextManager.Instance.GetText("ERROR_FAIL"), ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"),
							ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
					}
					else if (packet.Result == -40)
					{
						MessageBoxDlg.OpenMessageBox(ValtaNix.NTextManager.Instance.GetText("ERROR_FAIL"), ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_SILVER"),
							ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
					}
					else if (packet.Result == -50)
					{
						MessageBoxDlg.OpenMessageBox(ValtaNix.NTextManager.Instance.GetText("ERROR_FAIL"), ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_CASH"),
							ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
					}
					else
					{
						// Any code not matched above falls back to the shared error handler.
						ErrorNetworkHandler.OnError(packet.Result);
						return;
					}
				}
			}
		}
		/// <summary>
		/// The resource update and the re-enabling of the detail dialog's immediate button happen
		/// before Result is checked, so the button comes back after a failure too.
		/// </summary>
		public static void GS_IMMEDIATE_COMMAND_RSSKILL_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<FLATBUFFERS.GS_IMMEDIATE_COMMAND_RSSKILL_ACK> pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_IMMEDIATE_COMMAND_RSSKILL_ACK>())
			{
				FLATBUFFERS.GS_IMMEDIATE_COMMAND_RSSKILL_ACK packet = FLATBUFFERS.GS_IMMEDIATE_COMMAND_RSSKILL_ACK.GetRootAsGS_IMMEDIATE_COMMAND_RSSKILL_ACK(bytebuff);

				NrTSingleton<User>.Instance.Food = packet.Food;
				NrTSingleton<User>.Instance.Oil = packet.Oil;
				NrTSingleton<User>.Instance.Iron = packet.Iron;
				NrTSingleton<User>.Instance.Silver = packet.Silver;
				NrTSingleton<User>.Instance.Gold = packet.Gold;

				PublicUIMethod.UpdateResources();

				MainRoyalDetailDlg mainRoyalDetailDlg = UIFormManager.Instance.GetUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2", "UI Root");
				if (mainRoyalDetailDlg != null)
					mainRoyalDetailDlg.SetIsEnableImmeButton(true);

				if (packet.Result == 0)
				{
					// Applies every returned item; kinds below 1000 also raise a toast before
					// their count is set.
					for (int i = 0; i < packet.ItemsLength; i++)
					{
						PROTOCOL.FLATBUFFERS.ITEM info = packet.GetItems(i);
						if (info.ItemKind < 1000)
						{
							NrTSingleton<Inventory>.Instance.LogToast(info.ItemKind, info.ItemNum, "GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK");
						}
						// SetItem runs for each item whether or not a toast was shown.
						NrTSingleton<Inventory>.Instance.SetItem(info.ItemKind, info.ItemNum);
					}

					// The research count is cast to short for AddSkill; in an unchecked context a
					// value outside the short range would wrap. The rest of the success path needs
					// the returned node and is skipped when it is null.
					RSNode node = NrTSingleton<User>.Instance._rsSkillTree.AddSkill(packet.Kind, (short)packet.Cnt, false, true);
					if (node != null)
					{
						Datas.RoyalsocietyUiInfoData royalSocietyUiInfoData = Datas.RoyalsocietyUiInfo.Find(node.STOCK._kind);
						if (royalSocietyUiInfoData != null)
						{
							PopUpAlarmDlg researchCompleteAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

							// The alarm text is "group : name", placed into the
							// UI_MESSAGE_COMPLETE_RESEARCH_FORMAT string.
							string owner = string.Format("{0} : {1}", royalSocietyUiInfoData.GetGroupName(), ValtaNix.NTextManager.Instance.GetText(royalSocietyUiInfoData.Name));
							string msg = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_RESEARCH_FORMAT"), owner);
							researchCompleteAlarm.Set(msg, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}

						// The stock's work index is reset to 0 once the research has completed
						// instantly.
						Skill.Tree.RSStock stock = node.STOCK as Skill.Tree.RSStock;
						stock._workIDX = 0;

						// Ship stats are recomputed after the skill tree changes.
						NrTSingleton<User>.Instance.RefreshShipStat();

						// Below the maximum level the open detail dialog is rebound to the node
						// and redrawn; at the maximum it is closed, e.g. level 5 with a max of 5
						// closes it.
						if (node.STOCK._level < Datas.RoyalsocietyInfo.GetMaxLevel(node.STOCK._kind))
						{
							MainRoyalDetailDlg royalSocietyDetail = UIFormManager.Instance.FindUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2");
							if (royalSocietyDetail != null)
							{
								royalSocietyDetail.SetNode(node);
								royalSocietyDetail.UpdateData();
							}
						}
						else
						{
							UIFormManager.Instance.CloseUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2");
						}
					}

					// The society and tree dialogs are refreshed only when they exist and are
					// visible.
					if (null != UIFormManager.Instance.FindUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2"))
					{
						RoyalSocietyDlg royalSociety = UIFormManager.Instance.GetUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2", "UI Root");
						if (null != royalSociety && royalSociety.Visible)
						{
							royalSociety.Refresh();
						}
					}

					if (null != UIFormManager.Instance.FindUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2"))
					{
						MainRoyalTreeDlg mainRoyal = UIFormManager.Instance.GetUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2", "UI Root");
						if (null != mainRoyal && mainRoyal.Visible)
						{
							mainRoyal.Refresh();
						}
					}

					// 튜토리얼 클리어
					TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
					// Only tutorial guide kind 35 is reset by this reply.
					if (guide != null && guide.Kind == 35)
					{
						NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
					}
				}
				else
				{
					// Unlike the missile and ship handlers, 6068 is in the shared-error group
					// here.
					if (packet.Result >= 8 && packet.Result <= 12 ||
						packet.Result == 14 ||
						packet.Result == 18 ||
						packet.Result == 19 ||
						packet.Result == 6068 ||
						packet.Result == 6070 ||
						packet.Result >= 6111 && packet.Result <= 6114 ||
						packet.Result == 6059 ||
						packet.Result == 6060)
					{
						ErrorNetworkHandler.OnError(packet.Result);
					}
					else if (packet.Result == 6063)
					{
						PopUpAlarmDlg researchIncompleteAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						researchIncompleteAlarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}
					else if (packet.Result == 6122)
					{
						PopUpAlarmDlg noEmptyPlateAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						noEmptyPlateAlarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}
					else if (packet.Result == -5)
					{
						// Result -5 shows an already-researching popup; codes not listed in this
						// chain show nothing.
						PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_ROYALSOCIETY_ALREADY_RESEARCH"));
					}
					// Returning here keeps failures from reaching the tutorial OnClear call below,
					// so only a success clears that step.
					return;
				}
				// Clears the WAITFORWORK tutorial step with the id string "13".
				NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAITFORWORK, 13.ToString());
			}
		}
		/// <summary>
		/// Resources, the resource display and a visible status dialog's grid are all updated
		/// before Result is checked.
		/// </summary>
		public static void GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<FLATBUFFERS.GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK> pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK>())
			{
				FLATBUFFERS.GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK packet = FLATBUFFERS.GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.GetRootAsGS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK(bytebuff, pool.NewPacket());

				NrTSingleton<User>.Instance.Food = packet.Food;
				NrTSingleton<User>.Instance.Oil = packet.Oil;
				NrTSingleton<User>.Instance.Iron = packet.Iron;
				NrTSingleton<User>.Instance.Silver = packet.Silver;
				NrTSingleton<User>.Instance.Gold = packet.Gold;

				PublicUIMethod.UpdateResources();

				if (null != UIFormManager.Instance.FindUIForm<StatusDlg>(typeof(StatusDlg).Name))
				{
					StatusDlg statusDlg = UIFormManager.Instance.GetUIForm<StatusDlg>(typeof(StatusDlg).Name, "UI Root");
					if (null != statusDlg && statusDlg.Visible)
					{
						statusDlg.UpdateGridItem();
					}
				}

				// 즉시 완료 성공
				if (packet.Result == 0)
				{
					PublicSoundMethod.PlayWorkCompleteSound(DEFINE.GameDefine.eCOMMAND_TYPE.eCOMMAND_SHIP_UPGRADE, 0);

					// Sets the used item's count to the server's current count instead of
					// subtracting locally.
					NrTSingleton<Inventory>.Instance.SetItem(packet.DeleteItemKind, packet.CurItemCnt);

					// The alarm form is fetched here but its message is set only when the ship is
					// found below.
					PopUpAlarmDlg upgradeCompleteAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

					//동기화
					Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(packet.ShipID);
					if (ship != null)
					{
						// Upgrade point and upgrade info are stored before the upgrade and passive
						// buffs are applied from them.
						ship.m_upgradePoint = packet.CurUpgradePoint;
						ship.SetShipUpgradeInfo(packet.ShipID, packet.UpgradeKind, packet.UpgradeLevel);

						upgradeCompleteAlarm.Set(ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_SHIPUPGRADE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

                        ship.SetShipUpgradeBuff(packet.UpgradeKind);
                        ship.SetPassiveSkillBuff();

						// Durability grows only for a positive bonus; zero or negative values
						// leave it unchanged.
						if (packet.AddDurability > 0)
							ship.ShipDuability += packet.AddDurability;
						

						// 지붕에 업그레이드 이펙트 종료
						TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind(7);
						// Hides the headup dialog on the building of kind 7 when that building's
						// controller exists.
						if (buildingController != null)
							buildingController.ShowHeadupDlg(false);

						ShipUpgrade2Dlg shipUpgradeDlg = UIFormManager.Instance.FindUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg");
						if (null != shipUpgradeDlg)
						{
							// The immediate-upgrade wait flag is cleared before the dialog is
							// redrawn.
							shipUpgradeDlg.WaitImmUpgradeComplete = false;
							shipUpgradeDlg.RefreshWithoutCreate(true);

							// 내정보창 초기화위해 호출
							shipUpgradeDlg.UpdatePassiveData();
						}

						TerritoryObjectController controller = TerritoryController.Instance.GetShipController(packet.ShipID);
						// The ship's upgrade state on the territory object is removed only when a
						// controller exists for this ship.
						if (controller)
							controller.DeleteShipUpgrade();
						// In FieldStage the unit setting dialog and the carrier upgrade dialog are
						// also brought up to date.
						if(GameMain.Instance.mainStage.Equals("FieldStage"))
						{
							UnitSettingDlg unitSettingDlg = UIFormManager.Instance.GetUIForm<UnitSettingDlg>("UnitSetting_Dlg", "UI Root");
							if (null != unitSettingDlg && unitSettingDlg.Visible)
								unitSettingDlg.UpdateShipInfo();
                            //필드전에서 모항 업그레이드창 갱신 
                            ShipUpgradeInCarrierDlg carrierDlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
                            // The carrier dialog is redrawn only when it is visible and showing
                            // the ship that was upgraded.
                            if (carrierDlg.Visible && carrierDlg._SelectShipID == packet.ShipID)
                                carrierDlg.RefreshWithoutCreate(true);
						}
					}
				}
				else
				{
					// Same shared-error grouping as the missile handler, with inclusive ranges.
					if (packet.Result >= 8 && packet.Result <= 12 ||
						packet.Result == 14 ||
						packet.Result == 18 ||
						packet.Result == 19 ||
						packet.Result == 6070 ||
						packet.Result >= 6111 && packet.Result <= 6114 ||
						packet.Result == 6059 ||
						packet.Result == 6060)
					{
						ErrorNetworkHandler.OnError(packet.Result);
					}
					else if (packet.Result == 6063)
					{
						PopUpAlarmDlg researchIncompleteAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						researchIncompleteAlarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_COMPLETE_RESEARCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}
					else if (packet.Result == 6122)
					{
						PopUpAlarmDlg noEmptyPlateAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						noEmptyPlateAlarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}
					else if (packet.Result == 6068)
					{
						PopUpAlarmDlg tryAgainAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						tryAgainAlarm.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_TRY_AGAIN_LATER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

						MainBarrackDlg mainBarrackDlg = UIFormManager.Instance.FindUIForm<MainBarrackDlg>(typeof(MainBarrackDlg).Name);
						if (null != mainBarrackDlg)
						{
							mainBarrackDlg.Close();
						}
					}
					else if (packet.Result == -10 ||
						packet.Result == -20 ||
										packet.Result == -30)
					{
						MessageBoxDlg.OpenMessageBox(ValtaNix.NTextManager.Instance.GetText("ERROR_FAIL"), ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"),
							ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
					}
					else if (packet.Result == -40)
					{
						MessageBoxDlg.OpenMessageBox(ValtaNix.NTextManager.Instance.GetText("ERROR_FAIL"), ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_SILVER"),
							ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
					}
					else if (packet.Result == -50)
					{
						// Here -50 shows the wrong-request text, unlike the missile handler's
						// not-enough-cash message.
						MessageBoxDlg.OpenMessageBox(ValtaNix.NTextManager.Instance.GetText("ERROR_FAIL"), ValtaNix.NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_REQUEST"),
							ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
					}
					else
					{
						ErrorNetworkHandler.OnError(packet.Result);
					}
					return;
				}
			}
		}
		public static void GS_IMMEDIATELY_COMPLETE_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<FLATBUFFERS.GS_IMMEDIATELY_COMPLETE_NFY> pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_IMMEDIATELY_COMPLETE_NFY>())
			{
			}
		}

		/// <summary>
		/// A nonzero Result reports the error and returns before any inventory or equipment change.
		/// </summary>
		public static void GS_ITEM_CREATE_EQUIPMENTS_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<FLATBUFFERS.GS_ITEM_CREATE_EQUIPMENTS_ACK> pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_ITEM_CREATE_EQUIPMENTS_ACK>())
			{
				FLATBUFFERS.GS_ITEM_CREATE_EQUIPMENTS_ACK packet = FLATBUFFERS.GS_ITEM_CREATE_EQUIPMENTS_ACK.GetRootAsGS_ITEM_CREATE_EQUIPMENTS_ACK(bytebuff, pool.NewPacket());

				if (packet.Result != 0)
				{
					ErrorNetworkHandler.OnError(packet.Result);
					return;
				}

				PROTOCOL.FLATBUFFERS.USE_ITEM item = packet.DeleteItem;
				// The consumed material is removed by adding its negated count, e.g. 3 used
				// becomes AddItemNum(kind, -3).
				NrTSingleton<Inventory>.Instance.AddItemNum(item.ItemKind, -item.ItemNum);

				// The item dialog redraws the consumed kind only if it is open and visible.
				if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>(typeof(MainItemDlg).Name))
				{
					MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>(typeof(MainItemDlg).Name, "UI Root");
					if (null != mainItemDlg && mainItemDlg.Visible)
					{
						mainItemDlg.UpdateItemData(item.ItemKind);
					}
				}

				// The created equipment is copied from the packet and stored in the inventory
				// before the equip and unequip IDs are looked up.
				PROTOCOL.COMMON.EQUIPMENT_INFO equip = new PROTOCOL.COMMON.EQUIPMENT_INFO();
				equip.Set(packet.Info);
					
				NrTSingleton<Inventory>.Instance.SetEquipment(equip);

				// The unequip runs before the equip, so when both pieces use the same slot type
				// the slot ends up holding the new ID rather than 0.
				PROTOCOL.COMMON.EQUIPMENT_INFO unEquipInfo = NrTSingleton<Inventory>.Instance.GetEquipment(packet.UnequipID);
				if (unEquipInfo != null)
				{
					NrTSingleton<Inventory>.Instance.SetEquipmentState(unEquipInfo, Inventory.EQUIPMENT_STATE.EQUIP_STATE_NOT_EQUIP);
					// The slot type comes from the equipment's _type, and setting 0 empties that
					// slot on the lord.
					NrTSingleton<User>.Instance.LORD.SetSlotItem((Character.SLOT_TYPE)unEquipInfo._type, 0);
					// 버프 해제
					NrTSingleton<Inventory>.Instance.DeleteEquipmentBuffData(unEquipInfo);
				}

				PROTOCOL.COMMON.EQUIPMENT_INFO equipInfo = NrTSingleton<Inventory>.Instance.GetEquipment(packet.EquipID);
				if (equipInfo != null)
				{
					NrTSingleton<Inventory>.Instance.SetEquipmentState(equipInfo, Inventory.EQUIPMENT_STATE.EQUIP_STATE_EQUIP);
					// The equipped piece's _id is written into its slot and its buff data is
					// added.
					NrTSingleton<User>.Instance.LORD.SetSlotItem((Character.SLOT_TYPE)equipInfo._type, equipInfo._id);
					// 버프 추가
					NrTSingleton<Inventory>.Instance.SetEquipmentBuffData(equipInfo);
				}
			
				// The item dialog receives both IDs so it can redraw the piece taken off and the
				// piece put on.
				if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>(typeof(MainItemDlg).Name))
				{
					MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>(typeof(MainItemDlg).Name, "UI Root");
					if (null != mainItemDlg && mainItemDlg.Visible)
					{
						mainItemDlg.UpdateEquipItemData(packet.EquipID, packet.UnequipID);
					}
				}

                PublicUIMethod.SetPopUpAlarmMsg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_POPUP_NOTICE_GET_UNIQUE_EQUIPMENT")));
			}
		}
		/// <summary>
		/// The packet carries an absolute count for one item kind, which replaces the local count.
		/// </summary>
		public static void GS_ITEM_SET_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			using (FlatBuffers.PacketPool<FLATBUFFERS.GS_ITEM_SET_NFY> pool = new FlatBuffers.PacketPool<FLATBUFFERS.GS_ITEM_SET_NFY>())
			{
				FLATBUFFERS.GS_ITEM_SET_NFY packet = FLATBUFFERS.GS_ITEM_SET_NFY.GetRootAsGS_ITEM_SET_NFY(bytebuff, pool.NewPacket());

				// For kinds below 1000000 the gain is found before SetItemNum overwrites the
				// count, e.g. 3 held and 7 sent shows "+4"; a zero gain shows "+0" and a loss
				// shows no popup.
				if (packet.ItemKind < 1000000)
				{
					int iVal = packet.ItemCnt - NrTSingleton<Inventory>.Instance.GetItemNum(packet.ItemKind);
					if (iVal >= 0)
					{
						PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						Datas.ItemInfoData item = Datas.ItemInfo.Find(packet.ItemKind);
						if (item != null)
						{
							dlg.Set(string.Format("{0} : +{1}", ValtaNix.NTextManager.Instance.GetText(item.Name), iVal), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}
						else
						{
							// Without item data the popup falls back to the numeric kind.
							dlg.Set(string.Format("ITEM {0} : +{1}", packet.ItemKind, iVal), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}
					}
				}

				NrTSingleton<Inventory>.Instance.SetItemNum(packet.ItemKind, packet.ItemCnt);

				// Each list gets at most this one kind: an inventory equipment with this ID goes
				// to the equipment list, otherwise the item data type decides. Materials go to the
				// material list, SUPPORTREPAIR and BUFF items go nowhere, and a kind with no data
				// is not added.
				List<int> listEquip = new List<int>();
				List<int> listItem = new List<int>();
				List<int> listMaterial = new List<int>();
				if (NrTSingleton<Inventory>.Instance.GetEquipment(packet.ItemKind) != null)
					listEquip.Add(packet.ItemKind);
				else
				{
					Datas.ItemInfoData item = Datas.ItemInfo.Find(packet.ItemKind);
					if (item != null)
					{
						if (item.Type == DEFINE.GameDefine.ITEM_TYPE.MATERIAL)
							listMaterial.Add(packet.ItemKind);
						else if (item.Type != DEFINE.GameDefine.ITEM_TYPE.SUPPORTREPAIR &&
							item.Type != DEFINE.GameDefine.ITEM_TYPE.BUFF)
							listItem.Add(packet.ItemKind);
					}
				}
				// All three calls are made even when their list is empty.
				NrTSingleton<Inventory>.Instance.AddNewEquipKind(listEquip);
				NrTSingleton<Inventory>.Instance.AddNewItemKind(listItem);
				NrTSingleton<Inventory>.Instance.AddNewMaterialKind(listMaterial);

				// The item dialog is notified of the added item only when it exists and is
				// visible.
				MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>(typeof(MainItemDlg).Name, "UI Root");
				if (null != mainItemDlg && mainItemDlg.Visible)
				{
					mainItemDlg.AckAddItem();
				}

				TerritoryBuildingController.ShowHeadupDlg(14);
			}
		}
	}
}
