/*
 * Handles server packets about the lord: each ByteBuffer handler reads its FlatBuffers packet
 * inside a PacketPool using block, checks Result, then writes the new values into the NrTSingleton
 * User, Inventory, GuildManager or skill-tree state and refreshes the dialogs that are open. A
 * non-zero Result usually ends the handler early, and some handlers show a warning box or pass the
 * code to ErrorNetworkHandler. In most handlers the shared state is written before dialogs are
 * refreshed, so the refreshes read the new values. Level-up rewards go through the event-direction
 * queue for the territory field.
 */
namespace PROTOCOL
{
    using DEFINE;
    using EVENT;
    using FlatBuffers;
    using PROTOCOL.FLATBUFFERS;
    using PROTOCOL.COMMON;
    using GameLogic.Field;
    using NDream;
    using ValtaNix;
    using System;
    using System.Collections.Generic;
    using TKString = global::TKString;
    using UnityEngine;
    using UserProfile;

	internal partial class NrReceiveGame
	{
        /// <summary>
        /// Applies a lord name and portrait change. The change is mirrored into the guild member
        /// list for any user, but inventory, gold, profile image, field titles and dialogs are only
        /// updated when the packet is about the local user.
        /// </summary>
        public static void GS_LORD_BASE_SET_ACK(ByteBuffer byteBuffer)
        {
            using (PacketPool<GS_LORD_BASE_SET_ACK> pool = new PacketPool<GS_LORD_BASE_SET_ACK>())
            {
                GS_LORD_BASE_SET_ACK guildKickOutReqAck = FLATBUFFERS.GS_LORD_BASE_SET_ACK.GetRootAsGS_LORD_BASE_SET_ACK(byteBuffer, pool.NewPacket());

                // Result -60 and -61 each open a warning box with their own text key. Any other
                // non-zero code returns without showing anything.
                if (0 != guildKickOutReqAck.Result)
                {
                    if (guildKickOutReqAck.Result == -60)
                    {
                        MessageBoxDlg mb = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                        mb.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_LORD_DUPLICATION_CHECK_NAME"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                    }

                    if (guildKickOutReqAck.Result == -61)
                    {
                        MessageBoxDlg mb = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                        mb.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_NAME_INVALID"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                    }

                    return;
                }

                // Runs before the UID check, so a rename by another guild member also refreshes
                // that member's cached face and name.
                GuildMember otherMember = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(guildKickOutReqAck.UserID);
                if (null != otherMember)
                {
                    otherMember.m_iFaceCharKind = guildKickOutReqAck.ImageID;
                    otherMember.m_strCharName = TKString.BytesStringDiscard0(guildKickOutReqAck.GetNameBytes());
                }

                if (guildKickOutReqAck.UserID != NrTSingleton<User>.Instance.UID)
                {
                    return;
                }

                // The new name is read before LORD.SetName below, so the comparison with the
                // current name still sees the old value. The success popup appears only when the
                // name really changed; a portrait-only change shows none.
                string name = TKString.BytesString(guildKickOutReqAck.GetNameBytes());
                if (NrTSingleton<User>.Instance.LORD.GetName() != name)
                {
                    PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_LORD_NAME_CHANGE_SUCCESS_MESSAGE"), name));
                }

                // Sets the count of the used item to the value the server sent rather than
                // subtracting locally.
                NrTSingleton<Inventory>.Instance.SetItemNum(guildKickOutReqAck.UseItemKind, guildKickOutReqAck.UseCount);

                // GoldCur is narrowed to int when it is stored.
                NrTSingleton<User>.Instance.Gold = (int)guildKickOutReqAck.GoldCur;
                NrTSingleton<User>.Instance.LORD.SetName(name);
                NrTSingleton<User>.Instance.LORD.SetImage(guildKickOutReqAck.ImageID);

				// The same ProfileImage, with an empty path and the new image ID, is written as
				// both the own and the other profile image.
				ProfileImageManager profileImageManager = new ProfileImageManager();
				ProfileImage profileImage = new ProfileImage();
				profileImage.profilePath = string.Empty;
				profileImage.imageID = guildKickOutReqAck.ImageID;
				profileImageManager.SetMyProfileImage(profileImage);
				profileImageManager.SetOtherProfileImage(profileImage);

                var fieldType = FieldType.TERRITORY;
                // Without a territory map the handler logs and returns here. The lord data above
                // is already updated, but the field titles and the dialog refreshes below are
                // skipped.
                if (FieldMapManager.Get(fieldType) == null)
                {
                    WDebug.FLogError("GS_LORD_BASE_SET_ACK");
                    return;
                }

                // Two field objects carry the lord name as their title: the one at the player's
                // territory position and the one at the pick-jewel departure position. Each is
                // renamed and redrawn only if an object exists at that cell.
                FieldObject playerInfo = FieldMapManager.Get(fieldType).fManager.GetFieldObject(NrTSingleton<User>.Instance.Field_Pos_X(fieldType), NrTSingleton<User>.Instance.Field_Pos_Y(fieldType));
                if (null != playerInfo)
                {
                    playerInfo.foBuild.title = NrTSingleton<User>.Instance.LORD.GetName();
                    playerInfo._UpdateInfo();
                }

                FieldObject pickInfo = FieldMapManager.Get(fieldType).fManager.GetFieldObject(NrTSingleton<User>.Instance.Field_Pos_X(fieldType, GameDefine.eDEPARTURE_SIDE.eDS_PICK_JEWEL), NrTSingleton<User>.Instance.Field_Pos_Y(fieldType, GameDefine.eDEPARTURE_SIDE.eDS_PICK_JEWEL));
                if (null != pickInfo)
                {
                    pickInfo.foBuild.title = NrTSingleton<User>.Instance.LORD.GetName();
                    pickInfo._UpdateInfo();
                }

				// FindUIForm first checks that the form exists, so GetUIForm only fetches it. The
				// item list is refreshed only while it is visible.
				if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
				{
					MainItemDlg pmid = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
					if (pmid != null)
					{
						if (pmid.Visible)
						{
							pmid.UpdateItemData(guildKickOutReqAck.UseItemKind);
						}
					}
				}

                MainTopDlg mdlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                if (mdlg != null)
                {
                    mdlg.UpdateData();
                }

				if (null != UIFormManager.Instance.FindUIForm<LordInfoDlg>("LordInfoDlg"))
				{
					LordInfoDlg lordInfoDlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root");
					if (null != lordInfoDlg)
					{
						lordInfoDlg.Refresh();
					}
				}
				
				// A successful change closes the rename and portrait dialogs if they are open.
				if (null != UIFormManager.Instance.FindUIForm<LordReNameDlg>("LordReNameDlg"))
				{
					UIFormManager.Instance.CloseUIForm<LordReNameDlg>("LordReNameDlg");
				}

				if (null != UIFormManager.Instance.FindUIForm<LordPortraitDlg>("LordPortraitDlg"))
				{
					UIFormManager.Instance.CloseUIForm<LordPortraitDlg>("LordPortraitDlg");
				}
			}
		}

        /// <summary>
        /// Stores a new battle-power breakdown for the local lord and refreshes the resource
        /// display.
        /// </summary>
        public static void GS_LORD_BATTLEPOWER_NFY(ByteBuffer byteBuffer)
        {
            using (PacketPool<GS_LORD_BATTLEPOWER_NFY> pool = new PacketPool<GS_LORD_BATTLEPOWER_NFY>())
            {
                GS_LORD_BATTLEPOWER_NFY battleSetAck = FLATBUFFERS.GS_LORD_BATTLEPOWER_NFY.GetRootAsGS_LORD_BATTLEPOWER_NFY(byteBuffer, pool.NewPacket());
            
                long Preval = NrTSingleton<User>.Instance.LORD.GetBattlePower();
                // The difference is taken before SetAllBattlePower overwrites the stored value.
                // For example, 1,000 stored and 1,200 received gives diff 200.
                long diff = battleSetAck.BattlePower.BattlePower - NrTSingleton<User>.Instance.LORD.GetBattlePower();

                NrTSingleton<User>.Instance.LORD.SetAllBattlePower(battleSetAck.BattlePower.BattlePower, 
                                                                                       battleSetAck.BattlePower.ShipPower,
                                                                                       battleSetAck.BattlePower.StrikingPower,
                                                                                       battleSetAck.BattlePower.HousePower,
                                                                                       battleSetAck.BattlePower.LordPower,
                                                                                       battleSetAck.BattlePower.MakingPower,
                                                                                       battleSetAck.BattlePower.ReserchEPower,
                                                                                       battleSetAck.BattlePower.MissilePower,
                                                                                       battleSetAck.BattlePower.SquadronPower,
                                                                                       battleSetAck.BattlePower.CarrierPower);

                // A gain refreshes resources and the top bar, but only when the top bar exists. No
                // change or a drop refreshes resources only.
                if (0 < diff)
                {
                    MainTopDlg mdlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                    if (mdlg != null)
                    {
                        PublicUIMethod.UpdateResources();
                        mdlg.UpdateData();
                    }
                }
                else
                {
                    PublicUIMethod.UpdateResources();
                }
            }
        }
        
        /// <summary>
        /// Shows another player's lord in GuildLordInfoDlg_2. It builds a temporary Character.Lord
        /// from the packet and does not touch the local user's lord.
        /// </summary>
        public static void GS_LORD_GET_ACK(ByteBuffer byteBuffer)
        {
            using (PacketPool<GS_LORD_GET_ACK> pool = new PacketPool<GS_LORD_GET_ACK>())
            {
                GS_LORD_GET_ACK guildLordInfoReqAck = FLATBUFFERS.GS_LORD_GET_ACK.GetRootAsGS_LORD_GET_ACK(byteBuffer, pool.NewPacket());

                if (0 != guildLordInfoReqAck.Result)
                {
                    return;
                }
            
                GuildLordInfoDlg_2 LordInfoDlg = UIFormManager.Instance.GetUIForm<GuildLordInfoDlg_2>("GuildLordInfoDlg_2", "UI Root");

                // The same name bytes are used for both the lord name and the nickname passed to
                // Initialize.
                string nickName = TKString.BytesString(guildLordInfoReqAck.GetNameBytes());
                Character.Lord lordinfo = new Character.Lord();
                lordinfo.Initialize(TKString.BytesString(guildLordInfoReqAck.GetNameBytes()), guildLordInfoReqAck.Stamina, guildLordInfoReqAck.ImageID, nickName);

                ProfileImageManager profileImageManager = new ProfileImageManager();
                ProfileImage profileImage = new ProfileImage();
                profileImage.imageID = guildLordInfoReqAck.ImageID;
                // The nickname is stored as the profile path of the other-player image, together
                // with the image ID.
                profileImage.profilePath = nickName;
                profileImageManager.SetOtherProfileImage(profileImage);

                lordinfo.SetLevel(guildLordInfoReqAck.Level);
                lordinfo.SetExp(guildLordInfoReqAck.Exp);

                List<EQUIPMENT_INFO> equips = new List<EQUIPMENT_INFO>();
                // Each equipment entry in the packet is copied into its own EQUIPMENT_INFO, in
                // packet order.
                for (int i = 0; i < guildLordInfoReqAck.EquipInfosLength; ++i)
                {
                    EQUIPMENT_INFO equipInfo = new EQUIPMENT_INFO();
                    equipInfo.Set(guildLordInfoReqAck.GetEquipInfos(i));
                    equips.Add(equipInfo);
                }

                // Any non-zero OpenPrivacy value counts as open.
                bool isPrivacyOpen = guildLordInfoReqAck.OpenPrivacy == 0 ? false : true;

                lordinfo.SetEquipments(equips);
                lordinfo.SetRegion(guildLordInfoReqAck.Region);

                LordInfoDlg.SetLord(guildLordInfoReqAck.UseID, lordinfo, guildLordInfoReqAck.GuildID, TKString.BytesStringDiscard0(guildLordInfoReqAck.GetGuildNickNameBytes()), isPrivacyOpen, guildLordInfoReqAck.GuildFlagID, guildLordInfoReqAck.GuildSymbolID);
                LordInfoDlg.Open();

                // Called after the dialog opens to switch the main UI.
                PublicUIMethod.MainUI(false, true);
            }
        }

		/// <summary>
		/// Applies a lord level-up. It shows the experience gained, reports the item used, updates
		/// inventory and level, refreshes dialogs, and hands any reward items to a level-up event
		/// direction.
		/// </summary>
		public static void GS_LORD_LEVELUP_ACK(ByteBuffer byteBuffer)
		{
            using (PacketPool<GS_LORD_LEVELUP_ACK> pool = new PacketPool<GS_LORD_LEVELUP_ACK>())
            {
                GS_LORD_LEVELUP_ACK ack = FLATBUFFERS.GS_LORD_LEVELUP_ACK.GetRootAsGS_LORD_LEVELUP_ACK(byteBuffer, pool.NewPacket());

                if (0 != ack.Result)
                {
                    return;
                }

                // The gain is measured against the experience still stored, before SetExp below.
                // For example, 500 stored and 800 received shows "+300"; {0:n0} adds group
                // separators, so 12345 shows as "12,345".
                long diff = ack.Exp - NrTSingleton<User>.Instance.LORD.GetExp();
                if (0 < diff)
                {                    
                    PopUpBattlePowerDlg pBattlePowerInfoDlg = UIFormManager.Instance.GetUIForm<PopUpBattlePowerDlg>("PopUpBattlePowerDlg", "UI Root");
                    // Reuses the popup if it already exists, otherwise opens it. Either way it
                    // gets the same text.
                    if (pBattlePowerInfoDlg == null)
                    {
                        pBattlePowerInfoDlg = UIFormManager.Instance.OpenUIForm<PopUpBattlePowerDlg>("PopUpBattlePowerDlg", "UI Root", true);
                        pBattlePowerInfoDlg.Set("[99ff00]+" + string.Format("{0:n0}", diff), PopUpBattlePowerDlg.BattlePowerType.eExp);
                    }
                    else
                    {
                        pBattlePowerInfoDlg.Set("[99ff00]+" + string.Format("{0:n0}", diff), PopUpBattlePowerDlg.BattlePowerType.eExp);
                    }
                }

                // 사용한 아이템 
                if (0 < ack.UseItemKind)
                {
                    // Computed from the inventory count before SetItemNum below. For example, 10
                    // owned and UseCount 3 gives 7.
                    int remainedItemCount = NrTSingleton<Inventory>.Instance.GetItemNum(ack.UseItemKind) - ack.UseCount;
                    var ItemInfo = Datas.ItemInfo.Find(ack.UseItemKind);

                    string sText = string.Empty;

                    // Only feed and exp-up items build a message. Feed reports Value2 times the
                    // remaining count (Value2 50 and 7 left gives 350), and exp-up reports the
                    // remaining count. Other item types leave sText empty and no alarm is shown.
                    switch ((GameDefine.eITEM_TYPE)ItemInfo.Type)
                    {
                        case GameDefine.eITEM_TYPE.eIT_FEED:
                            sText = string.Format(NTextManager.Instance.GetText("UI_ITEM_RESOURCE_USE_SUCCESS_MESSAGE"), NTextManager.Instance.GetText(ItemInfo.Name), PublicUIMethod.ThousandSeparateString(ItemInfo.Value2*remainedItemCount));
                            break;
                        case GameDefine.eITEM_TYPE.eIT_USE_EXP_UP:
                            sText = string.Format(NTextManager.Instance.GetText("UI_ITEM_USE_SUCCESS_MESSAGE"), NTextManager.Instance.GetText(ItemInfo.Name), remainedItemCount);
                            break;
                    }

                    if (!string.IsNullOrEmpty(sText))
                    {
                        PopUpAlarmDlg alarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                        alarmDlg.Set(sText, ItemInfo.Icon, UICom_AlarmInfo.ALARM_TYPE.NONE, ItemInfo.IconAtlas, string.Empty);
                    }
                }

                // 업데이트
                NrTSingleton<Inventory>.Instance.SetItemNum(ack.UseItemKind, ack.UseCount);
                // Each reward is added to what is owned. For example, 5 owned plus AddItemCount 2
                // stores 7.
                for (int i = 0; i < ack.AddItemKindLength; ++i)
                {
                    NrTSingleton<Inventory>.Instance.SetItemNum(ack.GetAddItemKind(i), NrTSingleton<Inventory>.Instance.GetItemNum(ack.GetAddItemKind(i)) + ack.GetAddItemCount(i));
                }

                // Level and experience are stored only after the diff and the messages above have
                // read the old values.
                NrTSingleton<User>.Instance.LORD.SetLevel(ack.Level);
                NrTSingleton<User>.Instance.LORD.SetExp(ack.Exp);

                if (null != UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg"))
                {
                    MainTopDlg mainTop = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                    if (null != mainTop)
                    {
                        mainTop.UpdateLordExp();
                    }
                }

                if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                {
                    MainItemDlg pmid = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
                    if (pmid != null)
                    {
                        if (pmid.Visible)
                        {
                            pmid.UpdateItemData(ack.UseItemKind);

                            // The used item and every reward item get their slot refreshed, but
                            // only while the item list is visible.
                            for (int i = 0; i < ack.AddItemKindLength; ++i)
                            {
                                pmid.UpdateItemData(ack.GetAddItemKind(i));
                            }
                        }
                    }
                }
                
                MainTopDlg dlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                if (dlg != null)
                {
                    dlg.UpdateData();
                }

                if (null != UIFormManager.Instance.FindUIForm<LordInfoDlg>("LordInfoDlg"))
                {
                    LordInfoDlg lordinfoDlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root");
                    if (null != lordinfoDlg)
                    {
                        lordinfoDlg.Refresh();
                    }
                }

                // Rewards are attached to a LordLevelUpDirection already waiting in the territory
                // tutorial list if one exists. Otherwise a new direction holding all rewards is
                // queued.
                if (0 < ack.AddItemKindLength)
                {
                    bool bEventDir = false;
                    List<EventDirection> wait_list = NrTSingleton<EventDirectionQueueManager>.Instance.GetWait_Field_TerritoryTutoEventList();
                    if (wait_list != null)
                    {
                        for (int i = 0; i < wait_list.Count; ++i)
                        {
                            // Entries not flagged as a lord level-up, or not of type
                            // LordLevelUpDirection, are skipped. Every matching entry receives all
                            // reward pairs through SetData.
                            if (!wait_list[i].isLordLevelUp)
                                continue;

                            LordLevelUpDirection dir = wait_list[i] as LordLevelUpDirection;
                            if (dir == null)
                                continue;

                            bEventDir = true;
                            for (int j = 0; j < ack.AddItemKindLength; ++j)
                            {
                                dir.SetData(ack.GetAddItemKind(j), ack.GetAddItemCount(j));
                            }
                        }
                    }
                    
                    if (!bEventDir)
                    {
                        // The two lists are filled in parallel, so index i of itemkind and
                        // itemCount describe the same reward.
                        List<int> itemkind = new List<int>();
                        List<int> itemCount = new List<int>();

                        for (int i = 0; i < ack.AddItemKindLength; ++i)
                        {
                            itemkind.Add(ack.GetAddItemKind(i));
                            itemCount.Add(ack.GetAddItemCount(i));
                        }

                        NrTSingleton<EventDirectionQueueManager>.Instance.Add_Field_Territory_WaitEvent(new LordLevelUpDirection(itemkind, itemCount));
                    }
                }
            }
        }

        /// <summary>
        /// Reads the packet from the buffer and hands it to the overload below.
        /// </summary>
        public static void GS_LORD_PRIVACY_SET_ACK(ByteBuffer bytebuff)
        {
            using (PacketPool<GS_LORD_PRIVACY_SET_ACK> pool = new PacketPool<GS_LORD_PRIVACY_SET_ACK>())
            {
                GS_LORD_PRIVACY_SET_ACK ack = FLATBUFFERS.GS_LORD_PRIVACY_SET_ACK.GetRootAsGS_LORD_PRIVACY_SET_ACK(bytebuff);
                GS_LORD_PRIVACY_SET_ACK(ack);
            }
        }

        /// <summary>
        /// Shared by the ack and the notification. A non-zero Result goes to ErrorNetworkHandler,
        /// and success changes no local state.
        /// </summary>
        public static void GS_LORD_PRIVACY_SET_ACK(GS_LORD_PRIVACY_SET_ACK ack)
        {
            if (0 != ack.Result)
            {
                ErrorNetworkHandler.OnError(ack.Result);
                return;
            }
        }

        public static void GS_LORD_PRIVACY_SET_NFY(ByteBuffer bytebuff)
        {
            using (PacketPool<GS_LORD_PRIVACY_SET_NFY> pool = new PacketPool<GS_LORD_PRIVACY_SET_NFY>())
            {
                GS_LORD_PRIVACY_SET_NFY nfy = FLATBUFFERS.GS_LORD_PRIVACY_SET_NFY.GetRootAsGS_LORD_PRIVACY_SET_NFY(bytebuff);
                // The notification carries an ack as its Data field and reuses the ack handling.
                GS_LORD_PRIVACY_SET_ACK(nfy.Data);
            }
        }

        /// <summary>
        /// On success stores the sack value on the local lord. No dialog is refreshed.
        /// </summary>
        public static void GS_LORD_SACK_UPDATE_ACK(ByteBuffer byteBuffer)
        {
            using (PacketPool<GS_LORD_SACK_UPDATE_ACK> pool = new PacketPool<GS_LORD_SACK_UPDATE_ACK>())
            {
                GS_LORD_SACK_UPDATE_ACK sackUpdateAck = FLATBUFFERS.GS_LORD_SACK_UPDATE_ACK.GetRootAsGS_LORD_SACK_UPDATE_ACK(byteBuffer, pool.NewPacket());

                if (0 != sackUpdateAck.Result)
                {
                    return;
                }

                NrTSingleton<User>.Instance.LORD.SetSack(sackUpdateAck.Sack);
            }
        }

		public static void GS_LORD_SKILLPOINT_SET_ACK(ByteBuffer byteBuffer)
		{
            using (PacketPool<GS_LORD_SKILLPOINT_SET_ACK> pool = new PacketPool<GS_LORD_SKILLPOINT_SET_ACK>())
            {
                GS_LORD_SKILLPOINT_SET_ACK skillSetAck = FLATBUFFERS.GS_LORD_SKILLPOINT_SET_ACK.GetRootAsGS_LORD_SKILLPOINT_SET_ACK(byteBuffer, pool.NewPacket());

                if (0 != skillSetAck.Result)
                {
                    return;
                }

                // Only index 0 is read from the packet and stored.
                for (int i = 0; i < 1; i++)
                {
                    NrTSingleton<User>.Instance.LORD.SetSkillPoint(i, skillSetAck.GetSkillPoint(i));
                }

                if (null != UIFormManager.Instance.FindUIForm<LordTreeDlg>("LordTreeDlg"))
                {
                    LordTreeDlg pLordTreeDlg = UIFormManager.Instance.GetUIForm<LordTreeDlg>("LordTreeDlg", "UI Root");
                    if (pLordTreeDlg != null && pLordTreeDlg.Visible)
                    {
                        // The skill tree refreshes slot 0 only when it exists and is visible.
                        pLordTreeDlg.UpdateSkillPoint(0);
                    }
                }
                
                if (null != UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg"))
                {
                    MainTopDlg mainTop = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                    // Uses Unity's object-to-bool conversion, which is false for a null or
                    // destroyed component.
                    if (mainTop)
                    {
                        mainTop.UpdateNewSkillCount(NrTSingleton<User>.Instance.LORD.RemainSkillPoint());
                    }
                }

                // The tutorial check runs only when lord data exists for the current level.
                // Tutorial 32 starts when total points equal remaining points, meaning none are
                // spent; otherwise it is force-completed.
                var LordData = Datas.LordInfo.Find(NrTSingleton<User>.Instance.LORD.GetLevel());
                if (LordData != null)
                {
                    if (NrTSingleton<User>.Instance.LORD.GetTotalSkillPoint() == NrTSingleton<User>.Instance.LORD.RemainSkillPoint())
                    {
                        NrTSingleton<TutorialManager>.Instance.OnNewTutorial(32);
                    }
                    else
                    {
                        NrTSingleton<TutorialManager>.Instance.CompleteTutorialForce(32);
                    }
                }
            }
		}

		/// <summary>
		/// Applies a skill upgrade. It stores the category's skill points, adds the skill at its
		/// new level, recomputes the per-category point totals, shows an alarm, and refreshes the
		/// tree and the top bar's count of unspent points.
		/// </summary>
		public static void GS_LORD_SKILLUPGRADE_ACK(ByteBuffer byteBuffer)
		{
            using (PacketPool<GS_LORD_SKILLUPGRADE_ACK> pool = new PacketPool<GS_LORD_SKILLUPGRADE_ACK>())
            {
                GS_LORD_SKILLUPGRADE_ACK skillUpgradeAck = FLATBUFFERS.GS_LORD_SKILLUPGRADE_ACK.GetRootAsGS_LORD_SKILLUPGRADE_ACK(byteBuffer, pool.NewPacket());

                if (0 != skillUpgradeAck.Result)
                {
                    return;
                }

                if (null != NrTSingleton<User>.Instance.LORD)
                {
                    NrTSingleton<User>.Instance.LORD.SetSkillPoint(skillUpgradeAck.SkillCategory, skillUpgradeAck.SkillPoint);
                    NrTSingleton<User>.Instance._lordSkillTree.AddSkill(skillUpgradeAck.SkillKind, skillUpgradeAck.SkillLevel, true, true);
                    // Runs after AddSkill, so the totals include the skill just added.
                    NrTSingleton<User>.Instance._lordSkillTree.SetSkillPointsByCategory();
                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    alarmDlg.Set(NTextManager.Instance.GetText("UI_LORD_SKILL_UPGRADE_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

                    if (null != UIFormManager.Instance.FindUIForm<LordTreeDlg>("LordTreeDlg"))
                    {
                        LordTreeDlg pLordTreeDlg = UIFormManager.Instance.GetUIForm<LordTreeDlg>("LordTreeDlg", "UI Root");
                        if (pLordTreeDlg != null && pLordTreeDlg.Visible)
                        {
                            // Only the upgraded category and skill kind are refreshed in the tree.
                            pLordTreeDlg.UpdateData(skillUpgradeAck.SkillCategory, skillUpgradeAck.SkillKind);
                        }
                    }
                    
                    if (null != UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg"))
                    {
                        MainTopDlg mainTop = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                        if (mainTop)
                        {
                            mainTop.UpdateNewSkillCount(NrTSingleton<User>.Instance.LORD.RemainSkillPoint());
                        }
                    }
                }
            }
		}
		
		/// <summary>
		/// Stores the new stamina and refreshes the top bar, the lord info dialog, and the stamina
		/// purchase dialog if they exist. The purchase dialog must also be active and enabled.
		/// </summary>
		public static void GS_LORD_STAMINA_UPDATE_ACK(ByteBuffer byteBuffer)
		{
            using (PacketPool<GS_LORD_STAMINA_UPDATE_ACK> pool = new PacketPool<GS_LORD_STAMINA_UPDATE_ACK>())
            {
                GS_LORD_STAMINA_UPDATE_ACK staminaUpdateAck = FLATBUFFERS.GS_LORD_STAMINA_UPDATE_ACK.GetRootAsGS_LORD_STAMINA_UPDATE_ACK(byteBuffer, pool.NewPacket());

                if (0 != staminaUpdateAck.Result)
                {
                    return;
                }

                NrTSingleton<User>.Instance.LORD.SetStamina(staminaUpdateAck.Stamina);
                if (null != UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg"))
                {
					MainTopDlg pMainTop = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
					if (null != pMainTop)
					{
						pMainTop.UpdateLordStamina();
					}
                }

				if (null != UIFormManager.Instance.FindUIForm<LordInfoDlg>("LordInfoDlg"))
				{
					LordInfoDlg pLordInfoDlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root");
					if (null != pLordInfoDlg)
					{
						pLordInfoDlg.Refresh();
					}
				}

				if (null != UIFormManager.Instance.FindUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg"))
				{
					PurchaseStaminaDlg pPurchaseStaminaDlg = UIFormManager.Instance.GetUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg", "UI Root");
					if (pPurchaseStaminaDlg != null && pPurchaseStaminaDlg.isActiveAndEnabled)
					{
						pPurchaseStaminaDlg.UpdateData();
					}
				}
            }
		}

		/// <summary>
		/// Handles a paid skill reset. The alarm popup opens before Result is checked, so it opens
		/// on every outcome, but a message is added only on success.
		/// </summary>
		public static void GS_LORDSKILL_INIT_GOLD_ACK(ByteBuffer bytebuff)
		{
            using (PacketPool<GS_LORDSKILL_INIT_GOLD_ACK> pool = new PacketPool<GS_LORDSKILL_INIT_GOLD_ACK>())
            {
                GS_LORDSKILL_INIT_GOLD_ACK ack = FLATBUFFERS.GS_LORDSKILL_INIT_GOLD_ACK.GetRootAsGS_LORDSKILL_INIT_GOLD_ACK(bytebuff, pool.NewPacket());

                // Updates gold and the resource display from the packet. It runs only in the
                // success branch, and inside the using block, while ack is still in scope.
                Action act = () =>
                {
                    NrTSingleton<User>.Instance.Gold = ack.CurUserGold;
                    PublicUIMethod.UpdateResources();
                };

                PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

                if (ack.Result == 0)                //초기화 성공
                {
                    AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_gambling_dice_4", AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
                    act();

                    int length = ack.SkillKindLength;
                    LordTreeDlg lordTreeDlg = UIFormManager.Instance.GetUIForm<LordTreeDlg>("LordTreeDlg", "UI Root");
                    // The tree is cleared, then each skill kind from the packet is added back at
                    // level 0.
                    NrTSingleton<User>.Instance._lordSkillTree.Clear();

                    for (int i = 0; i < length; ++i)
                    {
                        NrTSingleton<User>.Instance._lordSkillTree.AddSkill(ack.GetSkillKind(i), 0, true, true);
                    }

                    // Only skill point index 0 is read and stored, as in
                    // GS_LORD_SKILLPOINT_SET_ACK.
                    for (byte i = 0; i < 1; i++)
                    {
                        NrTSingleton<User>.Instance.LORD.SetSkillPoint(i, ack.GetSkillPoint(i));
                    }

                    if (null != UIFormManager.Instance.FindUIForm<LordTreeDlg>("LordTreeDlg"))
                    {
                        LordTreeDlg pLordTreeDlg = UIFormManager.Instance.GetUIForm<LordTreeDlg>("LordTreeDlg", "UI Root");
                        if (pLordTreeDlg != null && pLordTreeDlg.Visible)
                        {
                            // A visible tree is redrawn through GoldInitTree rather than a
                            // per-skill update.
                            pLordTreeDlg.GoldInitTree();
                        }
                    }
                    
                    if (null != UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg"))
                    {
                        MainTopDlg mainTop = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                        if (mainTop)
                        {
                            mainTop.UpdateNewSkillCount(NrTSingleton<User>.Instance.LORD.RemainSkillPoint());
                        }
                    }

                    alarmDlg.Add(NTextManager.Instance.GetText("UI_ABILITYINFO_CONFRIM_RESET_COMPLET"), "Round_Alarm", "Atlas_Common", false);
                }
                else if (ack.Result == 6087 || ack.Result == 6096)
                { 
					PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                    PublicUIMethod.WarningEnoughGold();
                }
                else
                {
					PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                    ErrorNetworkHandler.OnError(ack.Result);
                }
            }
		}
	}
}
