/*
 * Client-side handlers for game-server replies and notifications covering the AI tooltip, the
 * guild notice board, the guild log and invitations, new-item marks, GM resets of honor points,
 * lord skills, guild cooldowns and royal-society skills, server errors, and ranking lists. Each
 * handler follows the same pattern: create a typed FlatBuffers packet pool, read the message root
 * from the incoming buffer, apply the data to a singleton manager (GuildManager, Inventory, User,
 * RankManager and others), then refresh only the UI forms that already exist or are visible. The
 * pool is disposed in a finally block, so it is released on early returns and on exceptions too.
 * Handlers that carry a Result field act only when it is 0, and several send positive codes to
 * ErrorNetworkHandler.
 */
namespace PROTOCOL
{
    internal partial class NrReceiveGame
    {
        /// <summary>
        /// Stores the tooltip text at the packet's map cell, then asks the field object at that
        /// cell on the main field map to refresh its info. It returns early and silently at each
        /// missing link: no AIToolTip instance, the territory stage, no main field map, no
        /// FieldManager, or no object at that cell.
        /// </summary>
        public static void GS_AITOOLTIP_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_AITOOLTIP_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_AITOOLTIP_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_AITOOLTIP_ACK gS_AITOOLTIP_ACK = PROTOCOL.FLATBUFFERS.GS_AITOOLTIP_ACK.GetRootAsGS_AITOOLTIP_ACK(byteBuffer, packetPool.NewPacket());
                // Checked before anything else, so without a tooltip singleton the field object is
                // not refreshed either.
                if (NrTSingleton<AIToolTip>.Instance == null)
                {
                    return;
                }
                // An empty message adds no tooltip, but the field object at PosX/PosY is still
                // refreshed below.
                if (gS_AITOOLTIP_ACK.MessageLength > 0)
                {
                    NrTSingleton<AIToolTip>.Instance.Add(gS_AITOOLTIP_ACK.PosX, gS_AITOOLTIP_ACK.PosY, TKString.BytesString(gS_AITOOLTIP_ACK.GetMessageBytes()));
                }
                // The tooltip is already stored by this point; only the field-object refresh is
                // skipped while the territory stage is active.
                if (GameMain.Instance.mainStage == "TerritoryStage")
                {
                    return;
                }
                FieldMapMono fieldMapMono = FieldMapManager.Get(GameLogic.Field.FieldType.Main);
                if (fieldMapMono == null)
                {
                    return;
                }
                GameLogic.Field.FieldManager fManager = fieldMapMono.fManager;
                if (fManager == null)
                {
                    return;
                }
                FieldObject fieldObject = fManager.GetFieldObject(gS_AITOOLTIP_ACK.PosX, gS_AITOOLTIP_ACK.PosY);
                if (null == fieldObject)
                {
                    return;
                }
                // The tooltip was added before this call, so the object's refresh can see the new
                // entry.
                fieldObject._UpdateInfo();
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Merges the received notice-board list into the current guild, then opens the notice
        /// dialog if it is hidden and redraws its list.
        /// </summary>
        public static void GS_GUILD_NOTICE_BOARD_LIST_GET_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_LIST_GET_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_LIST_GET_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_LIST_GET_ACK gS_GUILD_NOTICE_BOARD_LIST_GET_ACK = PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_LIST_GET_ACK.GetRootAsGS_GUILD_NOTICE_BOARD_LIST_GET_ACK(byteBuffer, packetPool.NewPacket());
                // The guild data is updated before the dialog is touched, so SetGuildNoticeList
                // below renders the merged list. GetGuild() is used without a null check, so this
                // assumes the player has a guild loaded.
                NrTSingleton<GuildManager>.Instance.GetGuild().AddGuildNoticeBoardList(gS_GUILD_NOTICE_BOARD_LIST_GET_ACK);
                // GetUIForm is called here without a FindUIForm check first, unlike the other
                // handlers, and the dialog is then opened if it is not visible.
                GuildNoticeDlg_new noticeDlg = UIFormManager.Instance.GetUIForm<GuildNoticeDlg_new>("GuildNoticeDlg_new", "UI Root");
                if (noticeDlg != null)
                {
                    if (!noticeDlg.Visible)
                    {
                        noticeDlg.Open();
                    }
                    noticeDlg.SetGuildNoticeList();
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Handles confirmation that a guild notice was deleted. For Result 0 it removes the notice
        /// locally, updates the notice dialog and the guild menu's notice count, closes the
        /// single-notice popup, and shows a deletion alarm. For any other Result nothing happens,
        /// not even error reporting.
        /// </summary>
        public static void GS_GUILD_NOTICE_BOARD_DEL_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_DEL_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_DEL_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_DEL_ACK gS_GUILD_NOTICE_BOARD_DEL_ACK = PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_DEL_ACK.GetRootAsGS_GUILD_NOTICE_BOARD_DEL_ACK(byteBuffer, packetPool.NewPacket());
                if (gS_GUILD_NOTICE_BOARD_DEL_ACK.Result == 0)
                {
                    // The index is read before DeleteNoticeBoard runs, so the dialog receives the
                    // position the notice held while it was still in the list.
                    int indexOfGuildNotice = NrTSingleton<GuildManager>.Instance.GetGuild().GetIndexOfGuildNotice(gS_GUILD_NOTICE_BOARD_DEL_ACK.NoticeID);
                    NrTSingleton<GuildManager>.Instance.GetGuild().DeleteNoticeBoard(gS_GUILD_NOTICE_BOARD_DEL_ACK.NoticeID);
                    // FindUIForm is checked first, so GetUIForm is reached only for a notice
                    // dialog that FindUIForm already returns.
                    if (null != UIFormManager.Instance.FindUIForm<GuildNoticeDlg_new>("GuildNoticeDlg_new"))
                    {
                        GuildNoticeDlg_new noticeDlg = UIFormManager.Instance.GetUIForm<GuildNoticeDlg_new>("GuildNoticeDlg_new", "UI Root");
                        if (noticeDlg != null)
                        {
                            noticeDlg.DeleteNotice(indexOfGuildNotice);
                        }
                    }
                    if (null != UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
                    {
                        GuildMenuDlg_new guildMenuDlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
                        // The count and notice area of the guild menu are refreshed only while it
                        // is visible. SetNewNoticeCount runs before RefeshNotice, so the refresh
                        // shows the new count.
                        if (guildMenuDlg != null && guildMenuDlg.Visible)
                        {
                            guildMenuDlg.SetNewNoticeCount(NrTSingleton<GuildManager>.Instance.GetGuild());
                            guildMenuDlg.RefeshNotice();
                        }
                    }
                    if (null != UIFormManager.Instance.FindUIForm<Popup_GuildNotice>("Popup_GuildNotice"))
                    {
                        // The popup showing a single notice is closed, whichever notice it was
                        // displaying.
                        UIFormManager.Instance.CloseUIForm<Popup_GuildNotice>("Popup_GuildNotice");
                    }
                    // The alarm form is fetched and used without a null check, so this path
                    // expects GetUIForm to return an instance.
                    PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                    popUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_NOTICE_MESSAGE_DELETE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    popUpAlarmDlg.Open();
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Handles confirmation that a guild notice was registered. For Result 0 it shows a
        /// confirmation alarm, adds the returned notice to the guild, and refreshes the guild menu
        /// count and the notice list when those forms exist and are visible. Any other Result is
        /// ignored.
        /// </summary>
        public static void GS_GUILD_NOTICE_BOARD_SET_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_SET_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_SET_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_SET_ACK gS_GUILD_NOTICE_BOARD_SET_ACK = PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_SET_ACK.GetRootAsGS_GUILD_NOTICE_BOARD_SET_ACK(byteBuffer, packetPool.NewPacket());
                if (gS_GUILD_NOTICE_BOARD_SET_ACK.Result == 0)
                {
                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                    alarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_NOTICE_MESSAGE_REGISTER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    alarmDlg.Open();
                    // The alarm is opened before the notice is stored, but the menu and list
                    // refreshes below run after AddNoticeBoard, so they see the new notice.
                    NrTSingleton<GuildManager>.Instance.GetGuild().AddNoticeBoard(gS_GUILD_NOTICE_BOARD_SET_ACK.GuildNotice, true);
                    if (null != UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
                    {
                        GuildMenuDlg_new guildMenuDlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
                        if (guildMenuDlg != null && guildMenuDlg.Visible)
                        {
                            guildMenuDlg.SetNewNoticeCount(NrTSingleton<GuildManager>.Instance.GetGuild());
                            guildMenuDlg.RefeshNotice();
                        }
                    }
                    if (null != UIFormManager.Instance.FindUIForm<GuildNoticeDlg_new>("GuildNoticeDlg_new"))
                    {
                        GuildNoticeDlg_new guildNoticeDlg = UIFormManager.Instance.GetUIForm<GuildNoticeDlg_new>("GuildNoticeDlg_new", "UI Root");
                        // Unlike the list handler, this one does not open a hidden notice dialog;
                        // it only redraws a visible one.
                        if (guildNoticeDlg != null && guildNoticeDlg.Visible)
                        {
                            guildNoticeDlg.SetGuildNoticeList();
                        }
                    }
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Appends the received guild log entries to the guild, then shows them. If the stored log
        /// list is empty it shows an empty-log alarm; otherwise, while the guild menu is visible,
        /// it opens the log dialog and passes it this packet's entries.
        /// </summary>
        public static void GS_GUILD_LOG_GET_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_LOG_GET_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_LOG_GET_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_GUILD_LOG_GET_ACK gS_GUILD_LOG_GET_ACK = PROTOCOL.FLATBUFFERS.GS_GUILD_LOG_GET_ACK.GetRootAsGS_GUILD_LOG_GET_ACK(byteBuffer, packetPool.NewPacket());
                NrTSingleton<GuildManager>.Instance.GetGuild().AddGuildLogList(gS_GUILD_LOG_GET_ACK);
                // The check uses the stored list after the append, not this packet's length. So an
                // empty packet shows the alarm only when nothing was stored before.
                if (NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLogList().Count <= 0)
                {
                    // OpenUIForm is used here, so the alarm is opened as it is set, with no
                    // separate Open call.
                    PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    popUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_LOG_EMPTY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
                else
                {
                    GuildMenuDlg_new menuDlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
                    // If the guild menu is not visible, the log entries stay stored but no dialog
                    // is shown.
                    if (menuDlg != null && menuDlg.Visible)
                    {
                        GuildLogDlg guildLogDlg = UIFormManager.Instance.GetUIForm<GuildLogDlg>("GuildLogDlg", "UI Root");
                        if (guildLogDlg != null)
                        {
                            // This is reached only when the stored list is non-empty while this
                            // packet carries zero entries; SetMax is called before the list is
                            // set, and SetGuildNoticeList still runs with a length of 0.
                            if (gS_GUILD_LOG_GET_ACK.LogListLength == 0)
                            {
                                guildLogDlg.SetMax();
                            }
                            if (!guildLogDlg.Visible)
                            {
                                guildLogDlg.Open();
                            }
                            // The dialog receives the packet's LogID accessor and count, not the
                            // merged list from the guild.
                            guildLogDlg.SetGuildNoticeList(gS_GUILD_LOG_GET_ACK.LogID, gS_GUILD_LOG_GET_ACK.LogListLength);
                        }
                    }
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Handles the reply to sending a guild invitation. A positive Result goes to the shared
        /// error handler. Zero marks the target user as invited in a visible invitation dialog and
        /// sets the success alarm text. A negative Result falls through both branches and does
        /// nothing.
        /// </summary>
        public static void GS_GUILD_INVITE_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_ACK gS_GUILD_INVITE_ACK = PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_ACK.GetRootAsGS_GUILD_INVITE_ACK(byteBuffer, packetPool.NewPacket());
                if (gS_GUILD_INVITE_ACK.Result > 0)
                {
                    ErrorNetworkHandler.OnError(gS_GUILD_INVITE_ACK.Result);
                }
                else if (gS_GUILD_INVITE_ACK.Result == 0)
                {
                    if (null != UIFormManager.Instance.FindUIForm<GuildInvitationDlg>("GuildInvitationDlg"))
                    {
                        GuildInvitationDlg invitationDlg = UIFormManager.Instance.GetUIForm<GuildInvitationDlg>("GuildInvitationDlg", "UI Root");
                        if (invitationDlg != null && invitationDlg.Visible)
                        {
                            // TUserID from the reply identifies which entry in the invitation
                            // dialog is marked as invited.
                            invitationDlg.SetInvitedUser(gS_GUILD_INVITE_ACK.TUserID);
                        }
                    }
                    PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                    // The format call fills any placeholder in the localized text with an empty
                    // string. The alarm is Set here but not explicitly opened in this handler.
                    popUpAlarmDlg.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_MANAGEMENT_INVITE_SUCCESS"), string.Empty), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Handles the reply to accepting a guild invitation. It reads the buffer with the
        /// GS_GUILD_INVITE_ACK layout and only reports a positive Result as an error. Zero or
        /// negative results cause no local change here.
        /// </summary>
        public static void GS_GUILD_INVITE_ACCEPT_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_ACK gS_GUILD_INVITE_ACK = PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_ACK.GetRootAsGS_GUILD_INVITE_ACK(byteBuffer, packetPool.NewPacket());
                if (gS_GUILD_INVITE_ACK.Result > 0)
                {
                    ErrorNetworkHandler.OnError(gS_GUILD_INVITE_ACK.Result);
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }
        
        /// <summary>
        /// Adds server-announced new-item kinds to the inventory's new marks without clearing the
        /// existing ones, then updates the new-item badges. Each kind is put in the equipment,
        /// material or item list, and package items raise a tutorial event once per packet.
        /// </summary>
        public static void GS_NEWITEM_SET_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_NEWITEM_SET_NFY> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_NEWITEM_SET_NFY>();
            try
            {
                // The root is read without a pooled packet object; the pool is still created and
                // disposed in finally.
                PROTOCOL.FLATBUFFERS.GS_NEWITEM_SET_NFY gS_NEWITEM_SET_NFY = PROTOCOL.FLATBUFFERS.GS_NEWITEM_SET_NFY.GetRootAsGS_NEWITEM_SET_NFY(bytebuff);
                System.Collections.Generic.List<int> newEquipKinds = new System.Collections.Generic.List<int>();
                System.Collections.Generic.List<int> newItemKinds = new System.Collections.Generic.List<int>();
                System.Collections.Generic.List<int> newMaterialKinds = new System.Collections.Generic.List<int>();
                bool hasPackage = false;
                for (int i = 0; i < gS_NEWITEM_SET_NFY.ItemKindLength; i++)
                {
                    int itemKind = gS_NEWITEM_SET_NFY.GetItemKind(i);
                    // Equipment is checked first: any kind the inventory resolves as equipment
                    // goes to the equipment list, and its ItemInfo is never looked up. That also
                    // means equipment never sets the package flag.
                    if (NrTSingleton<Inventory>.Instance.GetEquipment(itemKind) != null)
                    {
                        newEquipKinds.Add(itemKind);
                    }
                    else
                    {
                        // Kinds with no ItemInfo entry are dropped from all three lists.
                        Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(itemKind);
                        if (itemInfoData != null)
                        {
                            // Type 10 goes to materials, types 6 and 7 go to no list, and every
                            // other type goes to items. For example, kinds [A equipment, B type
                            // 10, C type 6 and a package] give equip [A], material [B], item []
                            // and hasPackage true.
                            if (itemInfoData.Type == 10)
                            {
                                newMaterialKinds.Add(itemKind);
                            }
                            else if (itemInfoData.Type != 7 && itemInfoData.Type != 6)
                            {
                                newItemKinds.Add(itemKind);
                            }
                            // The package check runs for every non-equipment kind with ItemInfo,
                            // including types 6 and 7 that were left out of the lists above.
                            if (ItemInfoDataExtensions.IsPackageItem(itemInfoData))
                            {
                                hasPackage = true;
                            }
                        }
                    }
                }
                // The flag collapses any number of package kinds into one OnPackageEvent call,
                // made before the inventory lists are updated.
                if (hasPackage)
                {
                    NrTSingleton<TutorialManager>.Instance.OnPackageEvent();
                }
                // The Add methods are used here, merging with the current marks. The full-list
                // handler below uses the Set methods instead.
                NrTSingleton<Inventory>.Instance.AddNewEquipKind(newEquipKinds);
                NrTSingleton<Inventory>.Instance.AddNewItemKind(newItemKinds);
                NrTSingleton<Inventory>.Instance.AddNewMaterialKind(newMaterialKinds);
                MainBottomDlg bottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
                // The bottom bar count comes from the inventory after all three lists are merged.
                // The bottom dialog is used without a null check.
                bottomDlg.UpdateNewItemCount(NrTSingleton<Inventory>.Instance.NewItemCount());
                MainItemDlg mainItemDlg = UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg");
                // The item dialog gets both its count and its per-item marks refreshed, but only
                // while it is visible.
                if (mainItemDlg != null && mainItemDlg.Visible)
                {
                    mainItemDlg.UpdateNewItemCount();
                    mainItemDlg.UpdateNewMark();
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Replaces the inventory's new-item marks with the full list from the server, classifying
        /// each kind exactly as the incremental handler above does, then updates the counts.
        /// </summary>
        public static void GS_NEWITEM_LIST_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_NEWITEM_LIST_NFY> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_NEWITEM_LIST_NFY>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_NEWITEM_LIST_NFY gS_NEWITEM_LIST_NFY = PROTOCOL.FLATBUFFERS.GS_NEWITEM_LIST_NFY.GetRootAsGS_NEWITEM_LIST_NFY(bytebuff);
                System.Collections.Generic.List<int> newEquipKinds = new System.Collections.Generic.List<int>();
                System.Collections.Generic.List<int> newItemKinds = new System.Collections.Generic.List<int>();
                System.Collections.Generic.List<int> newMaterialKinds = new System.Collections.Generic.List<int>();
                bool hasPackage = false;
                for (int i = 0; i < gS_NEWITEM_LIST_NFY.ItemKindLength; i++)
                {
                    int itemKind = gS_NEWITEM_LIST_NFY.GetItemKind(i);
                    if (NrTSingleton<Inventory>.Instance.GetEquipment(itemKind) != null)
                    {
                        newEquipKinds.Add(itemKind);
                    }
                    else
                    {
                        Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(itemKind);
                        if (itemInfoData != null)
                        {
                            if (itemInfoData.Type == 10)
                            {
                                newMaterialKinds.Add(itemKind);
                            }
                            else if (itemInfoData.Type != 7 && itemInfoData.Type != 6)
                            {
                                newItemKinds.Add(itemKind);
                            }
                            if (ItemInfoDataExtensions.IsPackageItem(itemInfoData))
                            {
                                hasPackage = true;
                            }
                        }
                    }
                }
                if (hasPackage)
                {
                    NrTSingleton<TutorialManager>.Instance.OnPackageEvent();
                }
                // The Set methods replace the current new-mark lists, so a kind not in this packet
                // loses its mark. With an empty packet, all three lists become empty.
                NrTSingleton<Inventory>.Instance.SetNewEquipKinds(newEquipKinds);
                NrTSingleton<Inventory>.Instance.SetNewItemKinds(newItemKinds);
                NrTSingleton<Inventory>.Instance.SetNewMaterialKinds(newMaterialKinds);
                MainBottomDlg bottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
                bottomDlg.UpdateNewItemCount(NrTSingleton<Inventory>.Instance.NewItemCount());
                // Here the item dialog's count is refreshed whenever the form exists, visible or
                // not, and UpdateNewMark is not called.
                if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                {
                    MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
                    mainItemDlg.UpdateNewItemCount();
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Clears the new marks for the kinds the server confirmed as seen, then refreshes the
        /// counts. A nonzero Result returns before any change, and the pool is still disposed
        /// through finally.
        /// </summary>
        public static void GS_NEWITEM_DELETE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_ACK gS_NEWITEM_DELETE_ACK = PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_ACK.GetRootAsGS_NEWITEM_DELETE_ACK(bytebuff);
                if (gS_NEWITEM_DELETE_ACK.Result != 0)
                {
                    return;
                }
                for (int i = 0; i < gS_NEWITEM_DELETE_ACK.ItemKindLength; i++)
                {
                    int itemKind = gS_NEWITEM_DELETE_ACK.GetItemKind(i);
                    // The equipment test uses IsNewEquip, whether the kind is currently marked
                    // new, not GetEquipment as the add handlers do. A kind that is not marked
                    // falls through to the ItemInfo classification.
                    if (NrTSingleton<Inventory>.Instance.IsNewEquip(itemKind))
                    {
                        NrTSingleton<Inventory>.Instance.RemoveNewEquipKind(itemKind);
                    }
                    else
                    {
                        Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(itemKind);
                        if (itemInfoData != null)
                        {
                            // It uses the same split as the add handlers: type 10 clears a
                            // material mark, types 6 and 7 clear nothing, and other types clear an
                            // item mark. Kinds without ItemInfo are skipped.
                            if (itemInfoData.Type == 10)
                            {
                                NrTSingleton<Inventory>.Instance.RemoveNewMaterialKind(itemKind);
                            }
                            else if (itemInfoData.Type != 7 && itemInfoData.Type != 6)
                            {
                                NrTSingleton<Inventory>.Instance.RemoveNewItemKind(itemKind);
                            }
                        }
                    }
                }
                // The count is recomputed after all removals, so the badge is updated once per
                // packet rather than once per kind.
                MainBottomDlg bottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
                bottomDlg.UpdateNewItemCount(NrTSingleton<Inventory>.Instance.NewItemCount());
                if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                {
                    MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
                    mainItemDlg.UpdateNewItemCount();
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Applies a GM-set honor point value to the user and refreshes a visible guild research
        /// dialog.
        /// </summary>
        public static void GS_GM_HONORPOINT_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_HONORPOINT_SET_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_HONORPOINT_SET_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_GM_HONORPOINT_SET_ACK gS_GM_HONORPOINT_SET_ACK = PROTOCOL.FLATBUFFERS.GS_GM_HONORPOINT_SET_ACK.GetRootAsGS_GM_HONORPOINT_SET_ACK(bytebuff);
                // ShowHonorPoint runs before HonorPoint is assigned, so during that call the user
                // still holds the old value while the new one comes in as the argument.
                NrTSingleton<User>.Instance.ShowHonorPoint(gS_GM_HONORPOINT_SET_ACK.HonorCur);
                NrTSingleton<User>.Instance.HonorPoint = gS_GM_HONORPOINT_SET_ACK.HonorCur;
                if (null != UIFormManager.Instance.FindUIForm<GuildResearchDlg>("GuildResearchDlg"))
                {
                    GuildResearchDlg researchDlg = UIFormManager.Instance.GetUIForm<GuildResearchDlg>("GuildResearchDlg", "UI Root");
                    // The dialog is tested through the type's implicit bool conversion rather than
                    // a null comparison.
                    if (researchDlg && researchDlg.Visible)
                    {
                        researchDlg.UIUpdate();
                    }
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the lord skill tree from a GM reset reply: it clears the tree, re-adds each
        /// skill kind, copies the skill points, then refreshes the tree dialog and the top-bar
        /// skill count and shows an alarm. Non-zero results are ignored.
        /// </summary>
        public static void GS_GM_LORDSKILL_INIT_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_LORDSKILL_INIT_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_LORDSKILL_INIT_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_GM_LORDSKILL_INIT_ACK gS_GM_LORDSKILL_INIT_ACK = PROTOCOL.FLATBUFFERS.GS_GM_LORDSKILL_INIT_ACK.GetRootAsGS_GM_LORDSKILL_INIT_ACK(bytebuff);
                if (gS_GM_LORDSKILL_INIT_ACK.Result == 0)
                {
                    int skillKindLength = gS_GM_LORDSKILL_INIT_ACK.SkillKindLength;
                    // The tree is cleared before the loop, so the result holds exactly the kinds
                    // in this packet. With zero kinds it ends up empty.
                    NrTSingleton<User>.Instance._lordSkillTree.Clear();
                    for (int i = 0; i < skillKindLength; i++)
                    {
                        NrTSingleton<User>.Instance._lordSkillTree.AddSkill(gS_GM_LORDSKILL_INIT_ACK.GetSkillKind(i), 0, true, true);
                    }
                    // The bound is 1, so this loop runs once with b = 0 and copies only skill
                    // point index 0.
                    for (byte b = 0; b < 1; b += 1)
                    {
                        NrTSingleton<User>.Instance.LORD.SetSkillPoint(b, gS_GM_LORDSKILL_INIT_ACK.GetSkillPoint(b));
                    }
                    if (null != UIFormManager.Instance.FindUIForm<LordTreeDlg>("LordTreeDlg"))
                    {
                        LordTreeDlg treeDlg = UIFormManager.Instance.GetUIForm<LordTreeDlg>("LordTreeDlg", "UI Root");
                        if (treeDlg && treeDlg.Visible)
                        {
                            treeDlg.GoldInitTree();
                        }
                    }
                    if (null != UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg"))
                    {
                        MainTopDlg mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                        if (mainTopDlg)
                        {
                            // RemainSkillPoint is read after SetSkillPoint above, so the badge
                            // reflects the points from this packet. The top dialog is updated
                            // whether or not it is visible.
                            mainTopDlg.UpdateNewSkillCount(NrTSingleton<User>.Instance.LORD.RemainSkillPoint());
                        }
                    }
                    // OpenUIForm opens the alarm, so Set alone is enough to show the message.
                    PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    popUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_LORD_SKILL_UPGRADE_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Resets the local player's guild cooldowns after a GM reset. The player's member entry is
        /// found by the user's UID, and the current and last time for building, skill and buff
        /// skill are zeroed. If no member entry matches, nothing changes, and no UI is refreshed
        /// here.
        /// </summary>
        public static void GS_GM_GUILD_COOLTIME_INIT_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_GUILD_COOLTIME_INIT_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_GUILD_COOLTIME_INIT_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_GM_GUILD_COOLTIME_INIT_ACK gS_GM_GUILD_COOLTIME_INIT_ACK = PROTOCOL.FLATBUFFERS.GS_GM_GUILD_COOLTIME_INIT_ACK.GetRootAsGS_GM_GUILD_COOLTIME_INIT_ACK(bytebuff);
                GuildMember memberInfoFromPersonID = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);
                if (memberInfoFromPersonID != null)
                {
                    memberInfoFromPersonID.BuildCoolTime = 0L;
                    memberInfoFromPersonID.BuildLastCoolTime = 0L;
                    memberInfoFromPersonID.SkillCoolTime = 0L;
                    memberInfoFromPersonID.SkillLastCoolTime = 0L;
                    memberInfoFromPersonID.BuffSkillCoolTime = 0L;
                    memberInfoFromPersonID.BuffSkillLastCoolTime = 0L;
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Handles a GM reset of royal-society skills. For Result 0 it queues a research-complete
        /// alarm, clears the user's royal-society skill tree, and refreshes the royal-society and
        /// royal-tree dialogs if they exist and are visible.
        /// </summary>
        public static void GS_GM_ROYALSOCIETY_SKILL_INIT_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_ROYALSOCIETY_SKILL_INIT_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_GM_ROYALSOCIETY_SKILL_INIT_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_GM_ROYALSOCIETY_SKILL_INIT_ACK gS_GM_ROYALSOCIETY_SKILL_INIT_ACK = PROTOCOL.FLATBUFFERS.GS_GM_ROYALSOCIETY_SKILL_INIT_ACK.GetRootAsGS_GM_ROYALSOCIETY_SKILL_INIT_ACK(bytebuff);
                if (gS_GM_ROYALSOCIETY_SKILL_INIT_ACK.Result == 0)
                {
                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                    // The format call gets an empty argument array, so it only passes the
                    // localized text through string.Format.
                    string msg = string.Format(ValtaNix.NTextManager.Instance.GetText("PUSH_MESSAGE_RESEARCH_COMPLETE"), new object[0]);
                    // Add is used instead of Set, and there is no Open call in this handler.
                    alarmDlg.Add(msg, "Round_Alarm", "Atlas_Common", false);
                    // The tree is cleared before the dialogs refresh, so they redraw from an empty
                    // tree.
                    NrTSingleton<User>.Instance._rsSkillTree.Clear();
                    // Both forms are looked up under names with a "_2" suffix; FindUIForm and
                    // GetUIForm must use the same name to find the same instance.
                    if (null != UIFormManager.Instance.FindUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2"))
                    {
                        RoyalSocietyDlg royalSocietyDlg = UIFormManager.Instance.GetUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2", "UI Root");
                        if (null != royalSocietyDlg && royalSocietyDlg.Visible)
                        {
                            royalSocietyDlg.Refresh();
                        }
                    }
                    if (null != UIFormManager.Instance.FindUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2"))
                    {
                        MainRoyalTreeDlg mainRoyalTreeDlg = UIFormManager.Instance.GetUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2", "UI Root");
                        if (null != mainRoyalTreeDlg && mainRoyalTreeDlg.Visible)
                        {
                            mainRoyalTreeDlg.Refresh();
                        }
                    }
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        public static void GS_DRADEVO_USERKEY_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
        }

        /// <summary>
        /// Forwards the server's error code to the shared error handler, with no local state
        /// change.
        /// </summary>
        public static void GS_ERROR_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_ERROR_NFY> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_ERROR_NFY>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_ERROR_NFY gS_ERROR_NFY = PROTOCOL.FLATBUFFERS.GS_ERROR_NFY.GetRootAsGS_ERROR_NFY(bytebuff);
                ErrorNetworkHandler.OnError(gS_ERROR_NFY.ErrorCode);
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Converts a ranking reply into RankingInfo records, stores the player's rank and the list
        /// in RankManager under the ranking set kind, and opens the rank detail dialog if it is not
        /// already present. A nonzero Result goes to the error handler instead.
        /// </summary>
        public static void GS_RANKING_LIST_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_RANKING_LIST_GET_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_RANKING_LIST_GET_ACK>();
            try
            {
                PROTOCOL.FLATBUFFERS.GS_RANKING_LIST_GET_ACK gS_RANKING_LIST_GET_ACK = PROTOCOL.FLATBUFFERS.GS_RANKING_LIST_GET_ACK.GetRootAsGS_RANKING_LIST_GET_ACK(bytebuff);
                if (gS_RANKING_LIST_GET_ACK.Result != 0)
                {
                    ErrorNetworkHandler.OnError(gS_RANKING_LIST_GET_ACK.Result);
                }
                else
                {
                    // The list stays null when the packet has no entries, so RenewRankingList
                    // receives null rather than an empty list.
                    System.Collections.Generic.List<RANKING.RankingInfo> rankingList = null;
                    if (gS_RANKING_LIST_GET_ACK.RankingInfoLength != 0)
                    {
                        rankingList = new System.Collections.Generic.List<RANKING.RankingInfo>();
                        for (int i = 0; i < gS_RANKING_LIST_GET_ACK.RankingInfoLength; i++)
                        {
                            PROTOCOL.FLATBUFFERS.RANKERINFO rankerInfo = gS_RANKING_LIST_GET_ACK.GetRankingInfo(i);
                            RANKING.RankingInfo rankingInfo = new RANKING.RankingInfo();
                            rankingInfo.GuildID = rankerInfo.GuildID;
                            rankingInfo.GuildNickName = TKString.BytesString(rankerInfo.GetNickNameBytes());
                            rankingInfo.Name = TKString.BytesString(rankerInfo.GetNameBytes());
                            rankingInfo.UserID = rankerInfo.UserID;
                            rankingInfo.ImageID = rankerInfo.MainImage;
                            // MyRanking is the packet-level rank of the local player, copied into
                            // every entry, not the entry's own position.
                            rankingInfo.MyRanking = gS_RANKING_LIST_GET_ACK.MyRank;
                            // Point becomes Value and SubImage becomes FlagSymbolID. MainImage
                            // fills ImageID.
                            rankingInfo.Value = rankerInfo.Point;
                            rankingInfo.FlagSymbolID = rankerInfo.SubImage;
                            rankingInfo.profilePath = TKString.BytesString(rankerInfo.GetProfilePathBytes());
                            rankingList.Add(rankingInfo);
                        }
                    }
                    // The player's rank is updated before the list is renewed, for the same set
                    // kind.
                    NrTSingleton<RANKING.RankManager>.Instance.UpdateMyRank(gS_RANKING_LIST_GET_ACK.RankingSetKind, gS_RANKING_LIST_GET_ACK.MyRank);
                    NrTSingleton<RANKING.RankManager>.Instance.RenewRankingList(gS_RANKING_LIST_GET_ACK.RankingSetKind, rankingList);
                    RankDetailDlg rankDetailDlg = UIFormManager.Instance.FindUIForm<RankDetailDlg>("RankDetailDlg");
                    // An already open detail dialog is not told to refresh here. Only a newly
                    // opened one is sent to the page for this set kind.
                    if (rankDetailDlg == null)
                    {
                        rankDetailDlg = UIFormManager.Instance.OpenUIForm<RankDetailDlg>("RankDetailDlg", "UI Root", true);
                        // The set kind is cast to RANK_TYPE for the page, and its tab name key
                        // from RankManager is resolved through the text manager for the title.
                        rankDetailDlg.OpenPage((RANKING.RANK_TYPE)gS_RANKING_LIST_GET_ACK.RankingSetKind, ValtaNix.NTextManager.Instance.GetText(NrTSingleton<RANKING.RankManager>.Instance.GetRankTapName(gS_RANKING_LIST_GET_ACK.RankingSetKind)));
                    }
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }
    }
}
