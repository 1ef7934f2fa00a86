/*
 * Handles incoming server packets for GM item grants, guild asset bonus options, guild cannon
 * tower angles, guild building deletion and updates, warehouse item lists, and trade item listing
 * and selling. Every handler creates a FlatBuffers packet pool, reads the message root over the
 * incoming buffer, and disposes the pool in a finally block, so the pool is released on every
 * exit, including early returns on error results. The handlers keep no state of their own. They
 * write into singleton managers (Inventory, GuildManager, User, FieldMapManager) and then refresh,
 * open or close UI forms that are already showing.
 */
using System.Collections.Generic;
using System.Text;
using GameLogic.Field;
using NDream;
using ValtaNix;
using PROTOCOL.COMMON;

namespace PROTOCOL {
    internal partial class NrReceiveGame
    {
/// <summary>
/// GM 유저 아이템 지급 알림
/// </summary>
/// <param name="bytebuff"> :</param>
public static void GS_GM_USERITEM_SEND_NFY(FlatBuffers.ByteBuffer bytebuff)
{
    // The pool is created per call and disposed in the finally block below, whichever path the
    // method leaves by.
    FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_USERITEM_SEND_NFY> objFsPacketPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_USERITEM_SEND_NFY>();
    try
    {
        PROTOCOL.FLATBUFFERS.GS_GM_USERITEM_SEND_NFY objFlatMessage = PROTOCOL.FLATBUFFERS.GS_GM_USERITEM_SEND_NFY.GetRootAsGS_GM_USERITEM_SEND_NFY(bytebuff, objFsPacketPool.NewPacket());
        // Only kinds below 1000000 get the gain popup; larger kinds skip straight to the inventory
        // update.
        if (objFlatMessage.ItemKind < 1000000)
        {
            // ItemCount is the new total from the server, so the gain is that total minus the
            // count held now. This must be read before SetItemNum overwrites it. Example: holding
            // 3, server sends 5, the popup shows +2. If the server total is lower, the result is
            // negative and no popup opens.
            int iItemCount = objFlatMessage.ItemCount - Inventory.Instance.GetItemNum(objFlatMessage.ItemKind);
            if (iItemCount >= 0)
            {
                // The popup is opened before the item lookup so that both branches below have a
                // dialog to fill.
                PopUpAlarmDlg objDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

                Datas.ItemInfoData objInfo = Datas.ItemInfo.Find(objFlatMessage.ItemKind);
                if (objInfo != null)
                {                    
                    objDlg.Set(string.Format("{0} : +{1}", NTextManager.Instance.GetText(objInfo.Name), iItemCount), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
                else
                {                    
                    // When the item table has no entry for this kind, the raw kind number is shown
                    // instead of a localized name.
                    objDlg.Set(string.Format("ITEM {0} : +{1}", objFlatMessage.ItemKind, iItemCount), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
            }
        }

        // The count is overwritten with the server total, not added to, so this must follow the
        // difference computed above.
        Inventory.Instance.SetItemNum(objFlatMessage.ItemKind, objFlatMessage.ItemCount);

        // Each of these lists receives at most this one kind. They are passed to the AddNew calls
        // below so the item can be flagged as new in its category.
        List<int> kEquipKindList = new List<int>();
        List<int> kItemKindList = new List<int>();
        List<int> kMaterialKindList = new List<int>();

        // 개별 아이템에 대한 새로운 아이템 주기위한 처리 코드
        if (Inventory.Instance.GetEquipment(objFlatMessage.ItemKind) != null)
        {
            // Equipment is checked first, so an equipped kind never reaches the item-type tests
            // below.
            kEquipKindList.Add(objFlatMessage.ItemKind);
        }
        else
        {
            Datas.ItemInfoData objItemInfo = Datas.ItemInfo.Find(objFlatMessage.ItemKind);
            if(objItemInfo != null)
            {
                // Materials and ordinary items go to separate lists, and the two recipe types are
                // added to none. If the item table has no entry, the kind is added to no list at
                // all.
                if(objItemInfo.Type == ITEM_TYPE.ITEM_TYPE_MATERIAL)
                {
                    kMaterialKindList.Add(objFlatMessage.ItemKind);
                }//제작 레시피
                else if (objItemInfo.Type == ITEM_TYPE.ITEM_TYPE_REPSE ||
                        objItemInfo.Type == ITEM_TYPE.ITEM_TYPE_REPSE_SOUL)
                {

                }
                else
                {
                    kItemKindList.Add(objFlatMessage.ItemKind);
                }
            }
           
        }

        // All three AddNew calls run even when their lists are empty.
        Inventory.Instance.AddNewEquipKind(kEquipKindList);
        Inventory.Instance.AddNewItemKind(kItemKindList);
        Inventory.Instance.AddNewMaterialKind(kMaterialKindList);

        MainItemDlg objMainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
        if (objMainItemDlg != null && objMainItemDlg.Visible)
        {
            // The item window is refreshed only when it exists and is visible; otherwise nothing
            // is redrawn.
            objMainItemDlg.AckAddItem();
        }
        // The resource headup is shown for every grant, whatever the item kind or count.
        TerritoryBuildingController.ShowHeadupDlg((int)REWARD_TYPE.REWARD_TYPE_RESOURCE_GET);
    }
    finally
    {
        objFsPacketPool.Dispose();
    }
}
/// <summary>
/// 길드 에셋보너스 - 옵션
/// </summary>
/// <param name="bytebuff"> :</param>
public static void GS_GUILD_ASSET_BONUS_OPTION_NFY(FlatBuffers.ByteBuffer bytebuff)
{
    FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_ASSET_BONUS_OPTION_NFY> objFsPacketPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_ASSET_BONUS_OPTION_NFY>();
    try
    {
        PROTOCOL.FLATBUFFERS.GS_GUILD_ASSET_BONUS_OPTION_NFY objFlatMessage = PROTOCOL.FLATBUFFERS.GS_GUILD_ASSET_BONUS_OPTION_NFY.GetRootAsGS_GUILD_ASSET_BONUS_OPTION_NFY(bytebuff, objFsPacketPool.NewPacket());
        // The option is stored on the member record whose person ID matches the local user's UID.
        GuildMember guildMember = GuildManager.Instance.GetMemberInfoFromPersonID(User.Instance.UID);
        guildMember.SetAssetBonusOption(objFlatMessage.AssetSupportOption);

        // Each dialog is first checked for existence with FindUIForm, then fetched, and refreshed
        // only while visible so the new option value shows at once.
        if (UIFormManager.Instance.FindUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2"))
        {
            GuildBuildSupportDlg2 objDlg = UIFormManager.Instance.GetUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2", "UI Root");
            if (objDlg != null && objDlg.Visible)
            {
                objDlg.Refresh();
            }
        }

        if (UIFormManager.Instance.FindUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2"))
        {
            GuildResearchDetailDlg2 objDlg = UIFormManager.Instance.GetUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2", "UI Root");
            if (objDlg != null && objDlg.Visible)
            {
                objDlg.Refresh();
            }
        }
    }
    finally
    {
        objFsPacketPool.Dispose();
    }
}


		/// <summary>
		/// 길드포탑 각도 변경 ACK
		/// </summary>
		/// <param name="bytebuff"> :</param>
		public static void GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK> objFsPacketPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK>();
			try
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK objFlatMessage = PROTOCOL.FLATBUFFERS.GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK.GetRootAsGS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK(bytebuff, objFsPacketPool.NewPacket());

				// Any result other than success goes to the shared error handler and stops here.
				// The finally block still disposes the pool.
				if (objFlatMessage.Result != (ushort)eRESULT.SUCC)
				{
					ErrorNetworkHandler.OnError(objFlatMessage.Result);
					return;
				}

				// The in-field map must be loaded. Without it the handler logs and returns before
				// touching any guild data.
				FieldType fieldType = FieldType.FT_INFIELD;
				if (FieldMapManager.Get(fieldType) == null)
				{
					WDebug.FLogError("GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK");
					return;
				}

				// Only cannon towers of the local user's guild are handled here; updates for other
				// guilds change nothing.
				if (objFlatMessage.FieldObjectGuild.GuildID == User.Instance.GUILDID)
				{
					PopUpAlarmDlg objDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
					objDlg.Set(NTextManager.Instance.GetText("UI_GUILD_CHANGE_ANGLE_GUILDCANNONTOWER_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					// The stored building entry is found by its cell coordinates, not by field
					// object ID.
					FIELD_GUILD_INFO CannonInfo = GuildManager.Instance.GetLocationBuildInfoFromCell(objFlatMessage.FieldObjectGuild.CellX, objFlatMessage.FieldObjectGuild.CellY);

					if (CannonInfo != null)
					{

						// All five stored values and the dispose time are overwritten with the
						// server's copy.
						CannonInfo.Value[0] = objFlatMessage.FieldObjectGuild.Value1;
						CannonInfo.Value[1] = objFlatMessage.FieldObjectGuild.Value2;
						CannonInfo.Value[2] = objFlatMessage.FieldObjectGuild.Value3;
						CannonInfo.Value[3] = objFlatMessage.FieldObjectGuild.Value4;
						CannonInfo.Value[4] = objFlatMessage.FieldObjectGuild.Value5;
                        CannonInfo.DisposTime = objFlatMessage.FieldObjectGuild.DisposTime;

                        // The work info dialog is closed if open, after the cannon values have
                        // changed.
                        if (null != UIFormManager.Instance.FindUIForm<N3DWorkInfoDlg>("N3DWorkInfoDlg"))
                        {
                            UIFormManager.Instance.CloseUIForm<N3DWorkInfoDlg>("N3DWorkInfoDlg");
                        }
					}
				}

			}
			finally
			{
				objFsPacketPool.Dispose();
			}

		}

		/// <summary>
		/// 길드건물삭제 타유저 전부 알림 ACK
		/// </summary>
		/// <param name="bytebuff"> :</param>
		public static void GS_GUILD_BUILD_DELETE_NFY(FlatBuffers.ByteBuffer bytebuff)
		{
			FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_DELETE_NFY> objFsPacketPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_DELETE_NFY>();
			try
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_DELETE_NFY objFlatMessage = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_DELETE_NFY.GetRootAsGS_GUILD_BUILD_DELETE_NFY(bytebuff, objFsPacketPool.NewPacket());

				FieldType fieldType = FieldType.FT_INFIELD;
				if (FieldMapManager.Get(fieldType) == null)
				{
					WDebug.FLogError("GS_GUILD_BUILD_DELETE_ACK");
					return;
				}
				// The field object is looked up before the cell is deleted, because its region
				// entry is removed by the build's uid and position, which are read from that
				// object.
				FieldObject fo = FieldMapManager.Get(fieldType).fManager.GetFieldObject(objFlatMessage.CellX, objFlatMessage.CellY);
				if (fo != null)
				{
					FieldMapManager.Get(fieldType).DelRegionObjectIntance(fo.foBuild.uid, fo.foBuild.x, fo.foBuild.y);
				}
				// The field object instance and the guild's build record are removed even when no
				// field object was found at the cell.
				FieldMapManager.Get(fieldType).DeleteFieldObjectInstance(objFlatMessage.CellX, objFlatMessage.CellY);
				GuildManager.Instance.RemoveBuild(objFlatMessage.CellX, objFlatMessage.CellY);
				// The required-asset entry is removed for the local user's guild ID, with 1 and
				// the build kind and object ID from the message.
				GuildManager.Instance.DeleteRequireAsset(User.Instance.GUILDID, 1, objFlatMessage.BuildKind, objFlatMessage.FieldObjectID);

				// Deleting a warehouse returns deposited resources. Members that are null or have
				// person ID 0 are skipped. Only the local user's resource totals are increased,
				// but every remaining member's depot and daily total are cleared.
				if (objFlatMessage.BuildKind == PROTOCOL.COMMON.GUILD_BUILD_KIND.GUILD_BUILD_KIND_WAREHOUSE)
				{
					// 자원 원상복구
					Guild localGuild = GuildManager.Instance.GetGuild();
					for (int i = 0; i < localGuild.GetMemberCount(); ++i)
					{
						GuildMember member = localGuild.GetMemberInfoFromIndex(i);
						if (member == null || member.GetPersonID() == 0)
							continue;

						if (User.Instance.UID == member.GetPersonID())
						{
							User.Instance.Food += member.DepotAsset.i64Food;
							User.Instance.Oil += member.DepotAsset.i64Oil;
							User.Instance.Iron += member.DepotAsset.i64Iron;
							User.Instance.Silver += member.DepotAsset.i64Silver;
							// Gold is the only resource cast from the 64-bit depot field to int
							// before it is added.
							User.Instance.Gold += (int)(member.DepotAsset.i64Gold);
						}

						member.DepotAsset.Clear();
						member.DepotDayTotalAsset.Clear();
					}
				}

				// The destruction popup opens for every deletion, whatever the building kind.
				PopUpAlarmDlg objDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
				objDlg.Set(NTextManager.Instance.GetText("UI_GUILD_DESTRUCTION_GUILDBUILDING_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			finally
			{
				objFsPacketPool.Dispose();
			}
		}


		/// <summary>
		/// 길드건물생성 및 업그레이드 정보 ACK
		/// </summary>
		/// <param name="bytebuff"> :</param>
		public static void GS_GUILD_BUILD_UPDATE_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_ACK> objFsPacketPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_ACK>();

			try
			{
				PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_ACK objFlatMessage = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_ACK.GetRootAsGS_GUILD_BUILD_UPDATE_ACK(bytebuff, objFsPacketPool.NewPacket());

				// Local state changes only on success. Any other result falls to the error popup
				// at the end.
				if (objFlatMessage.Result == (ushort)eRESULT.SUCC)
				{
					// A nonzero AssetIndex resets the required asset for this building. The same
					// flag later gates the construction-complete popup.
					if (objFlatMessage.AssetIndex != 0)
					{
						GuildManager.Instance.ReSetRequireAsset(objFlatMessage.GuildID, 1, objFlatMessage.BuildKind, objFlatMessage.FieldObjectID);
					}

					if (GuildManager.Instance.GetGuild() != null)
					{
						// Relocation point and time are stored only when the local guild is
						// loaded.
						GuildManager.Instance.GetGuild().SetRelocationPoint(objFlatMessage.RelocationPoint);
						GuildManager.Instance.GetGuild().SetRelocationTime(objFlatMessage.RelocationTime);
					}

					// The table row for kind and level is used only for the building name in the
					// completion popup.
					Datas.GuildBuildingInfoData data = Datas.GuildBuildingInfo.Find(objFlatMessage.BuildKind, objFlatMessage.Level);
					// A null entry here means the building is not yet known locally; the
					// complete-status branch below creates it.
					FIELD_GUILD_INFO FieldGuildInfo = GuildManager.Instance.GetBuildInfoFromFieldObjectID(objFlatMessage.FieldObjectID);

					// 건설 완료처리( 랩업, 알림, 헤드업 )
					if (FieldGuildInfo != null && FieldGuildInfo.Level != objFlatMessage.Level)
					{
						// The level comparisons here read the stored Level before the writes
						// further down overwrite it, so these checks must stay ahead of them.
						if (objFlatMessage.AssetIndex != 0)
						{
							PopUpAlarmDlg objDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
							objDlg.Set(string.Format(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_CONSTRUCT"), NTextManager.Instance.GetText(data.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}

						// 건물 지원하기 창 닫기
						if (null != UIFormManager.Instance.FindUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2"))
						{
							GuildBuildSupportDlg2 objDlg = UIFormManager.Instance.GetUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2", "UI Root");
							// The support dialog is closed only when it is visible and shows this
							// same field object.
							if (null != objDlg && objDlg.Visible && objDlg.GetFieldObjectID() == objFlatMessage.FieldObjectID)
							{
								objDlg.Close();
							}
						}
					}

					if (FieldGuildInfo != null)
					{
						// When the level is unchanged, a Durability above the stored HP counts as
						// a repair. Example: HP 500 and Durability 800 gives the repair popup,
						// shown only to the user named in UserID.
						if (FieldGuildInfo.Level != objFlatMessage.Level)
						{
							if (objFlatMessage.AssetIndex != 0)
							{
								PopUpAlarmDlg objDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
								objDlg.Set(string.Format(NTextManager.Instance.GetText("UI_MESSAGE_COMPLETE_CONSTRUCT"), NTextManager.Instance.GetText(data.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							}
						}
						else if (FieldGuildInfo.HP < objFlatMessage.Durability)
						{
							// 보수 완료 처리( 헤드업 )
							if (objFlatMessage.UserID == User.Instance.UID)
							{
								PopUpAlarmDlg objDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
								objDlg.Set(NTextManager.Instance.GetText("UI_GUILDBUILDING_ENDURANCE_INCREASE_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							}
						}
					}

					// For complete status, a missing entry is created and registered. An existing
					// entry has its status, level, HP, cell and first three values updated.
					if (objFlatMessage.Status == (byte)GUILD_BUILD_STATUS.STATUS_COMPLETE)
					{
						if (FieldGuildInfo == null)
						{
							// The new entry takes the local guild's ID rather than a guild ID from
							// the message, and only Value[0] to Value[2] are filled.
							FIELD_GUILD_INFO fieldInfo = new FIELD_GUILD_INFO();
							fieldInfo.GuildID = GuildManager.Instance.GetGuildID();
							fieldInfo.FieldObjectID = objFlatMessage.FieldObjectID;
							fieldInfo.Cell_X = objFlatMessage.CellX;
							fieldInfo.Cell_Y = objFlatMessage.CellY;
							fieldInfo.Kind = objFlatMessage.BuildKind;
							fieldInfo.Level = objFlatMessage.Level;
							fieldInfo.HP = objFlatMessage.Durability;
							fieldInfo.Status = (byte)objFlatMessage.Status;
							fieldInfo.Value[0] = objFlatMessage.Value1;
							fieldInfo.Value[1] = objFlatMessage.Value2;
							fieldInfo.Value[2] = objFlatMessage.Value3;

							GuildManager.Instance.AddBuildInfo(fieldInfo);
							// Only the user named in UserID sends the guild auto-chat, so other
							// members receiving this ACK do not repeat it.
							if (objFlatMessage.UserID == User.Instance.UID)
							{
								StringBuilder autoChatMessage = new StringBuilder();
								// The fields are joined with '&'. Example: a text key, then the
								// lord name, kind 3, level 2 and object 77 become KEY&Name&3&2&77.
								autoChatMessage.AppendFormat("{0}&{1}&{2}&{3}&{4}", "UI_GUILD_AUTOCHAT_CONSTRUCTION_START", User.Instance.LORD.GetName(), objFlatMessage.BuildKind, objFlatMessage.Level, objFlatMessage.FieldObjectID);
								CHAT.ChatManager.Instance.SendChatToGuild(string.Empty, autoChatMessage.ToString(), (int)DEFINE.GameDefine.eCHAT_TYPE.GUILD_BUILDING_BUILD_SUPPORT_REQUEST);
							}
						}
						else
						{
							// These writes come after the level and HP checks above, which compare
							// against the old values.
							FieldGuildInfo.Status = (byte)objFlatMessage.Status;
							FieldGuildInfo.Level = objFlatMessage.Level;
							FieldGuildInfo.HP = objFlatMessage.Durability;
							FieldGuildInfo.Cell_X = objFlatMessage.CellX;
							FieldGuildInfo.Cell_Y = objFlatMessage.CellY;
							FieldGuildInfo.Value[0] = objFlatMessage.Value1;
							FieldGuildInfo.Value[1] = objFlatMessage.Value2;
							FieldGuildInfo.Value[2] = objFlatMessage.Value3;
						}
					}
					else
					{
						// For statuses other than complete, an entry for this object ID is
						// updated when one exists; it is fetched again here.
						FIELD_GUILD_INFO FieldInfo = GuildManager.Instance.GetBuildInfoFromFieldObjectID(objFlatMessage.FieldObjectID);
						// For other statuses no entry is created; only an existing one is updated.
						if (FieldInfo != null)
						{
							FieldInfo.Level = objFlatMessage.Level;
							FieldInfo.HP = objFlatMessage.Durability;
							FieldInfo.Cell_X = objFlatMessage.CellX;
							FieldInfo.Cell_Y = objFlatMessage.CellY;
							FieldInfo.Status = (byte)objFlatMessage.Status;
							FieldInfo.Value[0] = objFlatMessage.Value1;
							FieldInfo.Value[1] = objFlatMessage.Value2;
							FieldInfo.Value[2] = objFlatMessage.Value3;
						}
						// A destroy status also shows the demolition popup, whether or not a local
						// entry existed.
						if (objFlatMessage.Status == (byte)PROTOCOL.COMMON.GUILD_BUILD_STATUS.STATUS_DESTROY)
						{
							PopUpAlarmDlg objDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
							objDlg.Set(NTextManager.Instance.GetText("UI_GUILD_DEMOLISH_GUILDBUILDING_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}

						// Uses the cell from the message, so the repair button
						// follows the building's current position.
						FieldObject fo = FieldMapManager.Get(FieldType.FT_INFIELD).fManager.GetFieldObject(objFlatMessage.CellX, objFlatMessage.CellY);
						// The repair button is set only when both a field object at the cell and a
						// stored entry exist.
						if (null != fo && null != FieldInfo)
						{
							fo.Set_GuildBuildingRepairBtn(FieldInfo);
						}
					}

					// The building list dialog is redrawn only while it is visible.
					GuildBuildingListDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new", "UI Root");
					if (dlg && dlg.Visible)
					{
						dlg.UpdateMainUI();
						dlg.UpdateGridItem();
					}

					N3DWorkInfoDlg WorkInfoDlg = UIFormManager.Instance.FindUIForm<N3DWorkInfoDlg>("N3DWorkInfoDlg");

					if (null != WorkInfoDlg)
					{
						// GuildBuildingCancel is called whenever the work info dialog exists after
						// a successful update.
						WorkInfoDlg.GuildBuildingCancel();
					}

				}
				else
				{
					PopUpAlarmDlg objDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
					// Four result codes map to text keys. Other codes reach the default case,
					// which sets no text.
					switch ((eRESULT)objFlatMessage.Result)
					{
						case eRESULT.ERROR_GUILDBUILDING_INVALID_LOCATION:
							objDlg.Set(NTextManager.Instance.GetText("ERROR_LOCATION_CANT_BUILD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							break;
						case eRESULT.ERROR_GUILDBUILDING_CONSTRUCT_IN_GUILDTERRITORY:
							objDlg.Set(NTextManager.Instance.GetText("ERROR_GUILDBUILDING_CONSTRUCT_IN_GUILDTERRITORY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							break;
						case eRESULT.ERROR_GUILDBUILDING_NOT_ENOUGH_RELOCATION_POINT:
							objDlg.Set(NTextManager.Instance.GetText("ERROR_GUILDBUILDING_NOT_ENOUGH_RELOCATION_POINT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							break;
						case eRESULT.ERROR_GUILD_AUTHORITY_NOT_CONTROL_AREA:
							objDlg.Set(NTextManager.Instance.GetText("UI_GUILD_RESEARCH_NO_OPEN_AUTHORITY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							break;
						default:
							break;
					}
				}
			}
			finally
			{
				objFsPacketPool.Dispose();
			}
		}

		/// <summary>
		/// 창고 목록 가져오기 ACK
		/// </summary>
		/// <param name="bytebuff"> :</param>
		public static void GS_WAREHOUSE_ITEM_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WAREHOUSE_ITEM_GET_ACK> objFsPacketPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_WAREHOUSE_ITEM_GET_ACK>();
			try
			{
				PROTOCOL.FLATBUFFERS.GS_WAREHOUSE_ITEM_GET_ACK objFlatMessage = PROTOCOL.FLATBUFFERS.GS_WAREHOUSE_ITEM_GET_ACK.GetRootAsGS_WAREHOUSE_ITEM_GET_ACK(bytebuff, objFsPacketPool.NewPacket());

				// The list is cleared first, so afterwards it holds only this packet's contents.
				User.Instance.ListWareHouseTradeItem.Clear();

				for (int i = 0; i < objFlatMessage.WareHouseItemLength; i++)
				{
					PROTOCOL.FLATBUFFERS.WAREHOUSE_ITEM item = objFlatMessage.GetWareHouseItem(i);

					// Null entries in the message vector are skipped.
					if (item == null)
						continue;

					WAREHOUSE_TRADEITEM _item = null;
					// Because the list was just cleared, this search only finds entries added
					// earlier in the same packet. Example: two entries with TradeID 9 and counts 4
					// then 6 leave one entry with count 6 and the first entry's other fields.
					int index = User.Instance.ListWareHouseTradeItem.FindIndex(Result =>
					{
						return (Result.TradeID == item.TradeID);
					});

					if (index == -1)
					{
						_item = new WAREHOUSE_TRADEITEM();

						_item.TradeItemKind = item.TradeItemKind;
						_item.TradeItemCount = item.TradeItemCount;
						_item.TradeID = item.TradeID;
						_item.BuyPrice = item.BuyPrice;
						_item.BuyTimeUTC = item.BuyTime;
						_item.BuyTradeCityKind = item.BuyCityKind;

						User.Instance.ListWareHouseTradeItem.Add(_item);
					}
					else
					{
						_item = User.Instance.ListWareHouseTradeItem[index];

						_item.TradeItemCount = item.TradeItemCount;
					}
				}

				// The warehouse headup is shown after the list is rebuilt, even when the packet
				// held no items.
				TerritoryBuildingController.ShowHeadupDlg((int)REWARD_TYPE.REWARD_TYPE_WAREHOUSE_GET);
			}
			finally
			{
				objFsPacketPool.Dispose();
			}
		}

		/// <summary>
		/// TradeItemGet ACK
		/// </summary>
		/// <param name="bytebuff"> :</param>
		public static void GS_TRADE_ITEM_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_GET_ACK> objFsPacketPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_GET_ACK>();
			try
			{
				PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_GET_ACK objFlatMessage = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_GET_ACK.GetRootAsGS_TRADE_ITEM_GET_ACK(bytebuff, objFsPacketPool.NewPacket());
				// 특정 도시창의 정보만 지운다.
				User.Instance.ClearTradeItemInfo(objFlatMessage.CityKind);
				// 교역품은 전부 지운다.
				User.Instance.ClearTradeItem();

				for (int i = 0; i < objFlatMessage.TradeItemLength; i++)
				{
					PROTOCOL.FLATBUFFERS.TRADEITEM item = objFlatMessage.GetTradeItem(i);

					if (item == null)
						continue;

					// Each non-null item is added to both the city info and the trade item list,
					// in message order.
					User.Instance.AddTradeItemInfo(objFlatMessage.CityKind, item);
					User.Instance.AddTradeItem(item);

				}

				// The lobby dialog takes priority. The detail dialog gets the callback only when
				// no lobby form is found.
				TradeCityLobbyDlg homeDlg = UIFormManager.Instance.FindUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg");
				if (homeDlg != null)
				{
					homeDlg.Callback_Trade_Buy_Tab(objFlatMessage);
				}
				else
				{
					TradeCityDetailDlg detailDlg = UIFormManager.Instance.FindUIForm<TradeCityDetailDlg>("TradeCityDetailDlg");
					if (detailDlg != null)
					{
						detailDlg.Callback_Trade_Manage(objFlatMessage);
					}
				}
			}
			finally
			{
				objFsPacketPool.Dispose();
			}
		}

		/// <summary>
		/// Callback_Trade_SellItem ACK
		/// </summary>
		/// <param name="bytebuff"> :</param>
		public static void GS_TRADE_ITEM_SELL_ACK(FlatBuffers.ByteBuffer bytebuff)
		{
			FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_ACK> objFsPacketPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_ACK>();
			try
			{
				PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_ACK objFlatMessage = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_ACK.GetRootAsGS_TRADE_ITEM_SELL_ACK(bytebuff, objFsPacketPool.NewPacket());

				// The lobby callback runs only if that form exists. The popup, the message and the
				// tutorial step below run regardless.
				TradeCityLobbyDlg dlg = UIFormManager.Instance.FindUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg");
				if (dlg != null)
				{
					dlg.Callback_Trade_Sell(objFlatMessage);
				}

				PopUpAlarmDlg objDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
				if (objDlg != null)
				{
					// Add is used here instead of Set, with only a text and an icon name.
					objDlg.Add(NTextManager.Instance.GetText("UI_TRADE_MESSAGE_SELL_GOODS"), "Round_Alarm");
				}

				// This handler reads no result field, so the trade-city tutorial step is
				// force-completed on every sell ACK.
				NrTSingleton<TutorialManager>.Instance.CompleteTutorialForce((int)DEFINE.GameDefine.eTUTORIAL_TYPE.TRADECITY_CELL);

			}
			finally
			{
				objFsPacketPool.Dispose();
			}
		}
    } // end of class NrReceiveGame
} // end of namespace PROTOCOL
