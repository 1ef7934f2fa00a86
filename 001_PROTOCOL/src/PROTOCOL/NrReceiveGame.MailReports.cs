/*
 * Handlers for server packets about mail and events: claiming mail attachments, hunting and
 * picking report lists and new-report notices, bulk deletions, guild object and guild cannon mail,
 * event messages and AI info. Each handler opens a PacketPool in a using block, reads the
 * FlatBuffers root table from the incoming ByteBuffer, and copies the fields it needs into
 * client-side COMMON structures or straight into game state. State is shared through singletons:
 * the mail box and resource totals on NrTSingleton<User>, item counts on NrTSingleton<Inventory>,
 * and the event manager. After the state changes, a handler looks up a related dialog through
 * UIFormManager and refreshes it, usually only when that dialog exists and is visible, so the mail
 * box is always updated before the UI reads it.
 */
#region USING

using UnityEngine;
using System.Collections.Generic;

using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;

#endregion

namespace PROTOCOL
{
    partial class NrReceiveGame
    {

        #region 메일 보상 받기 ACK

        /// <summary>
        /// Applies the result of claiming attachments from one or more mails. It adds the granted
        /// resources, adds each item to the inventory, and picks one of three popups by item count.
        /// It then marks each mail's attachment as taken, refreshes the mail list, and shows one
        /// final alarm message chosen by several rules.
        /// </summary>
        public static void GS_MAIL_APPENDING_GET_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            // The pool supplies the packet object that GetRootAs fills in, and the using block
            // limits its use to this handler.
            using (FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_ACK> packetPool = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_ACK>())
            {
                PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_ACK pacekt = PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_ACK.GetRootAsGS_MAIL_APPENDING_GET_ACK(bytebuff, packetPool.NewPacket());
                string resultText = string.Empty;

                // A non-zero Result means the claim failed. The handler shows the failure text and
                // returns before any resource, inventory, mail box or UI change, so nothing is
                // applied partially.
                if (pacekt.Result != 0)
                {
                    resultText = "ERROR_ITEM_OBTAIN_FAIL";
                    PopUpAlarmDlg.SetPoupAlramDlg(ValtaNix.NTextManager.Instance.GetText(resultText));
                    return;
                }

                // AddAsset is an optional table. When it is null, no resources are added, and the
                // gold-only message further down cannot be chosen.
                if (null != pacekt.AddAsset)
                {
                    NrTSingleton<User>.Instance.Food += pacekt.AddAsset.Food;
                    NrTSingleton<User>.Instance.Oil += pacekt.AddAsset.Oil;
                    NrTSingleton<User>.Instance.Iron += pacekt.AddAsset.Iron;
                    NrTSingleton<User>.Instance.Silver += pacekt.AddAsset.Silver;
                    // The packet's Gold field is narrowed with an explicit int cast before it is
                    // added, while the other four resources are added without a cast.
                    NrTSingleton<User>.Instance.Gold += (int)pacekt.AddAsset.Gold;
                }

                // The first pass over every item of every mail only updates inventory counts. The
                // popup is built in separate passes below, so all counts are already set when a
                // dialog opens.
                for (int i = 0; i < pacekt.MailItemLength; ++i)
                {
                    for (int j = 0; j < pacekt.GetMailItem(i).ItemsLength; ++j)
                    {
                        ITEM item = pacekt.GetMailItem(i).GetItems(j);
                        // A null item entry is skipped. The counting and display loops apply the
                        // same skip, so all four passes see the same set of items.
                        if (null == item)
                            continue;

                        int itemNum = NrTSingleton<Inventory>.Instance.GetItemNum(item.ItemKind);
                        // The new total is the held count plus the received count. For example,
                        // holding 3 of a kind and receiving 2 stores 5, and that same 5 is passed
                        // to the use request below.
                        int sum = itemNum + item.ItemNum;
                        NrTSingleton<Inventory>.Instance.SetItemNum(item.ItemKind, sum);

                        // 즉시 사용처리.
                        Datas.ItemInfoData data = Datas.ItemInfo.Find(item.ItemKind);
                        // Items with no ItemInfo entry are never auto-used. Items whose gain type
                        // is USE_ON_BACKPACK trigger a use request right away for the quantity
                        // just received.
                        if (null != data && data.GainType == (int)eItemGainType.USE_ON_BACKPACK)
                            NrTSingleton<Inventory>.Instance.SEND_ITEM_USE_REQ(item.ItemKind, item.ItemNum, sum);
                    }
                }

                // Counts the non-null items across all claimed mails. Only this number chooses the
                // popup type, and it is never shown to the player.
                int packagePopCnt = 0;

                // 패키지로 보내는 팝업의 카운트 구하기.
                for (int i = 0; i < pacekt.MailItemLength; ++i)
                {
                    for (int j = 0; j < pacekt.GetMailItem(i).ItemsLength; ++j)
                    {
                        ITEM item = pacekt.GetMailItem(i).GetItems(j);
                        if (null == item)
                            continue;

                        packagePopCnt++;
                    }
                }

                // 아이템을 획득해서 팝업으로 출력해주는데 그때, 아이템 갯수에 따른 팝업창 구분
                // 1개 일때는 연출 팝업, 5개 미만일때는 다건 팝업(아이템 5개까지 출력 가능한 팝업
                // 나머지는 아이템 패키지 팝업
                int packageCount = 0;
                // Exactly one item opens the single-item popup, and 2 to 4 items open the short
                // popup. Any other count, meaning 0 or 5 and above, falls to the package popup.
                // For example, 3 items open the short popup and 5 open the package popup.
                if (1 == packagePopCnt)
                {
                    // An existing instance is reused when found. GetUIForm is only called when
                    // FindUIForm returns null.
                    GetItemOnly1PopupDlg itemDlg = UIFormManager.Instance.FindUIForm<GetItemOnly1PopupDlg>("GetItemOnly1PopupDlg");
                    if (itemDlg == null)
                        itemDlg = UIFormManager.Instance.GetUIForm<GetItemOnly1PopupDlg>("GetItemOnly1PopupDlg");

                    if (null != itemDlg)
                    {
                        for (int i = 0; i < pacekt.MailItemLength; ++i)
                        {
                            for (int j = 0; j < pacekt.GetMailItem(i).ItemsLength; ++j)
                            {
                                ITEM item = pacekt.GetMailItem(i).GetItems(j);
                                if (null == item)
                                    continue;

                                // Because the count is exactly one, this runs once, and it sets
                                // the item and the title text key before Open.
                                itemDlg.SetItemOnlyOneInfo(item.ItemKind, item.ItemNum, "UI_INVENTORY_ITEM_OBTAIN_POPUP_TITLE");
                                packageCount++;
                            }
                        }

                        itemDlg.Open();
                    }
                }
                else if (packagePopCnt > 1 && packagePopCnt < 5)
                {
                    GetItemShortPopupDlg itemDlg = UIFormManager.Instance.FindUIForm<GetItemShortPopupDlg>("GetItemShortPopupDlg");
                    if (itemDlg == null)
                        itemDlg = UIFormManager.Instance.GetUIForm<GetItemShortPopupDlg>("GetItemShortPopupDlg");

                    if (null != itemDlg)
                    {
                        for (int i = 0; i < pacekt.MailItemLength; ++i)
                        {
                            for (int j = 0; j < pacekt.GetMailItem(i).ItemsLength; ++j)
                            {
                                ITEM item = pacekt.GetMailItem(i).GetItems(j);
                                if (null == item)
                                    continue;

                                itemDlg.AddItem(item.ItemKind, item.ItemNum);
                                packageCount++;
                            }
                        }

                        // Open runs before SetTitle here, so the title is applied to the dialog
                        // after it is shown.
                        itemDlg.Open();

                        itemDlg.SetTitle(ValtaNix.NTextManager.Instance.GetText("UI_INVENTORY_ITEM_OBTAIN_POPUP_TITLE"));
                    }
                }
                else
                {
                    GetItemPackageDlg itemDlg = UIFormManager.Instance.FindUIForm<GetItemPackageDlg>("GetItemPackageDlg");
                    if (itemDlg == null)
                        itemDlg = UIFormManager.Instance.GetUIForm<GetItemPackageDlg>("GetItemPopupDlg");

                    if (itemDlg != null)
                    {
                        for (int i = 0; i < pacekt.MailItemLength; ++i)
                        {
                            for (int j = 0; j < pacekt.GetMailItem(i).ItemsLength; ++j)
                            {
                                ITEM item = pacekt.GetMailItem(i).GetItems(j);
                                if (null == item)
                                    continue;

                                // The package popup's AddItem takes a third argument, true, which
                                // the other two popup types do not pass.
                                itemDlg.AddItem(item.ItemKind, item.ItemNum, true);
                                packageCount++;
                            }
                        }

                        // The click sound is forced before the package popup opens. The
                        // single-item and short popup branches play no sound.
                        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                        itemDlg.Open();

                        itemDlg.SetTitle(ValtaNix.NTextManager.Instance.GetText("UI_INVENTORY_ITEM_OBTAIN_POPUP_TITLE"));
                    }
                }

                // Each claimed mail's title is marked as having its attachment taken. IDs that the
                // mail box does not know are skipped without error.
                for (int i = 0; i < pacekt.MailItemLength; ++i)
                {
                    IMailTitle title = NrTSingleton<User>.Instance.mailBox.GetTitle(pacekt.GetMailItem(i).MailID);
                    if (null != title)
                        title.GetAppending();
                }


                MailListDlg mailListDlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
                // The mail list is refreshed only when that dialog already exists. The handler
                // never opens it.
                if (null != mailListDlg)
                {
                    bool bShopMail = false;
                    {
                        // 최근 구매 내역 알림
                        // 1. 구매 내역인지 
                        // 2. 요청 메일카운트 1개 인지
                        // 동시 만족시 갱신

                        if (pacekt.MailItemLength == 1)
                        {
                            IMailTitle title = NrTSingleton<User>.Instance.mailBox.GetTitle(pacekt.GetMailItem(0).MailID);
                            if (null != title)
                                bShopMail = (title is MailTitle_Shop);

                        }

                        // The shop mail selection is cleared before either refresh path, so
                        // neither path starts with an earlier selection.
                        mailListDlg.UnSelectShopMail();

                        if (bShopMail)
                        {
                            mailListDlg.RefeshSelfBillingMail(pacekt.GetMailItem(0).MailID);
                        }
                        else
                        {
                            mailListDlg.Refresh();
                        }
                    }
                }


                // The resource message is chosen only when AddAsset exists, no item was placed in
                // a popup, and Gold is positive, meaning the claim gave resources but showed no
                // item popup.
                if (null != pacekt.AddAsset && 0 == packageCount && 0 < pacekt.AddAsset.Gold)
                    resultText = "UI_SHOP_USE_CONFIRM_CONTENTS_RESOURCE";

                // 복원 우편물이면 메세지 변경.
                if (1 == pacekt.MailItemLength)
                {
                    IMailTitle title = NrTSingleton<User>.Instance.mailBox.GetMailTitle(DEFINE.GameDefine.eMAIL_CATEGORY.APPENDING, pacekt.GetMailItem(0).MailID);
                    if(null != title && title.mailType == DEFINE.GameDefine.eMAIL_TYPE.WOTB)
                        resultText = "UI_RESTORATION_MESSAGE_GET_DONE";
                }

                // A mismatch between requested and acknowledged mail counts replaces every earlier
                // choice with the failure text. Rewards from the mails that did succeed have
                // already been applied by this point.
                if (pacekt.ReqMailCnt != pacekt.AckMailCnt)
                    resultText = "ERROR_ITEM_OBTAIN_FAIL";

                // resultText starts empty, so a popup appears only when one of the rules above
                // chose a text key. A claim that gives items and no qualifying gold shows only the
                // item popup.
                if (string.Empty != resultText)
                    PopUpAlarmDlg.SetPoupAlramDlg(ValtaNix.NTextManager.Instance.GetText(resultText));
            }

        }

        #endregion

        #region 전투 수행 보고서 리스트 ACK

        /// <summary>
        /// Rebuilds the hunting report list from the server's full response. Each FlatBuffers entry
        /// is copied into a COMMON.MAIL_HUNTING_INFO, and the complete list is handed to the mail
        /// box in a single call.
        /// </summary>
        public static void GS_MAIL_REPORT_HUNTING_LIST_GET_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            using (PacketPool<GS_MAIL_REPORT_HUNTING_LIST_GET_ACK> packetPool = new PacketPool<GS_MAIL_REPORT_HUNTING_LIST_GET_ACK>())
            {
                GS_MAIL_REPORT_HUNTING_LIST_GET_ACK pacekt = FLATBUFFERS.GS_MAIL_REPORT_HUNTING_LIST_GET_ACK.GetRootAsGS_MAIL_REPORT_HUNTING_LIST_GET_ACK(byteBuffer, packetPool.NewPacket());

                // An empty list returns early, so the mail box keeps its current hunting mails and
                // the bottom dialog is not rechecked.
                if (0 == pacekt.ContentsLength)
                    return;

                var huntingMails = new List<COMMON.MAIL_HUNTING_INFO>();
                for (int i = 0; i < pacekt.ContentsLength; ++i)
                {
                    FLATBUFFERS.MAILCONTENTS_HUNTING mailFlatInfo = pacekt.GetContents(i);

                    COMMON.MAIL_HUNTING_INFO mailInfo = new COMMON.MAIL_HUNTING_INFO();
                    mailInfo.MailID = mailFlatInfo.MailID;
                    mailInfo.SendTime = mailFlatInfo.SendTime;
                    mailInfo.IsRead = mailFlatInfo.IsRead;

                    mailInfo.IsWin = mailFlatInfo.IsWin;
                    mailInfo.MonsterKind = mailFlatInfo.MonsterKind;
                    mailInfo.Cell_X = mailFlatInfo.CellX;
                    mailInfo.Cell_Y = mailFlatInfo.CellY;
                    mailInfo.BattleID = mailFlatInfo.BattleID;

                    // The attachment bytes are turned into a string and parsed into
                    // mailInfo.Appendings. The same call appears in the other report handlers
                    // below.
                    PublicMethod.ParseAppedings(mailFlatInfo.GetAppendingsBytes().BytesString(), mailInfo.Appendings);

                    // The battle statistics are copied one field to one field. The new-report
                    // handler further down copies the same set, so a field added to one should be
                    // added to the other.
                    mailInfo.LostBattlePower = mailFlatInfo.LostBattlePower;
                    mailInfo.TotalUnitCount = mailFlatInfo.TotalUnitCount;
                    mailInfo.DeadUnitCount = mailFlatInfo.DeadUnitCount;
                    mailInfo.InjuredUnitCount = mailFlatInfo.InjuredUnitCount;
                    mailInfo.SurvivedUnitCount = mailFlatInfo.SurvivedUnitCount;
                    mailInfo.AcquiredExp = mailFlatInfo.AcquiredExp;
                    mailInfo.ShipDurability = mailFlatInfo.ShipDurability;
                    mailInfo.AccumulateDamage = mailFlatInfo.AccumulateDamage;

                    huntingMails.Add(mailInfo);
                }

                // The whole list is passed at once after the loop, so the mail box receives the
                // complete set rather than entries one by one.
                NrTSingleton<User>.Instance.mailBox.AckHuntingList(huntingMails);

                MainBottomDlg dlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
                // The report mail indicator is rechecked only when the bottom dialog exists and is
                // visible.
                if (null != dlg && dlg.Visible == true)
                    dlg.CheckReportMail();
            }
        }

        #endregion

        #region 사냥 결과 우편 수신

        /// <summary>
        /// Adds one newly arrived hunting report. It plays the new-mail alert, copies the report
        /// the same way the list handler does, stores it, and refreshes the report UI.
        /// </summary>
        public static void GS_MAIL_REPORT_HUNTING_NEW_NFY(FlatBuffers.ByteBuffer byteBuffer)
        {
            // The alert sound plays at the camera position before the packet is decoded, with the
            // OVERLAP play type.
            AudioManager.Instance.PlaySFX(GameCameraController.Instance.CamPosition, "alarm_newmail", AudioManager.ePlayType.OVERLAP, 0.0f, 1.0f, true);

            using (PacketPool<GS_MAIL_REPORT_HUNTING_NEW_NFY> packetPool = new PacketPool<GS_MAIL_REPORT_HUNTING_NEW_NFY>())
            {
                GS_MAIL_REPORT_HUNTING_NEW_NFY pacekt = FLATBUFFERS.GS_MAIL_REPORT_HUNTING_NEW_NFY.GetRootAsGS_MAIL_REPORT_HUNTING_NEW_NFY(byteBuffer, packetPool.NewPacket());

                FLATBUFFERS.MAILCONTENTS_HUNTING mailFlatInfo = pacekt.Contents;

                COMMON.MAIL_HUNTING_INFO mailInfo = new COMMON.MAIL_HUNTING_INFO();
                mailInfo.MailID = mailFlatInfo.MailID;
                mailInfo.SendTime = mailFlatInfo.SendTime;
                mailInfo.IsRead = mailFlatInfo.IsRead;

                mailInfo.IsWin = mailFlatInfo.IsWin;
                mailInfo.MonsterKind = mailFlatInfo.MonsterKind;
                mailInfo.Cell_X = mailFlatInfo.CellX;
                mailInfo.Cell_Y = mailFlatInfo.CellY;
                mailInfo.BattleID = mailFlatInfo.BattleID;

                PublicMethod.ParseAppedings(mailFlatInfo.GetAppendingsBytes().BytesString(), mailInfo.Appendings);

                mailInfo.LostBattlePower = mailFlatInfo.LostBattlePower;
                mailInfo.TotalUnitCount = mailFlatInfo.TotalUnitCount;
                mailInfo.DeadUnitCount = mailFlatInfo.DeadUnitCount;
                mailInfo.InjuredUnitCount = mailFlatInfo.InjuredUnitCount;
                mailInfo.SurvivedUnitCount = mailFlatInfo.SurvivedUnitCount;
                mailInfo.AcquiredExp = mailFlatInfo.AcquiredExp;
                mailInfo.ShipDurability = mailFlatInfo.ShipDurability;
                mailInfo.AccumulateDamage = mailFlatInfo.AccumulateDamage;

                // The new report goes to the mail box before any dialog refresh, so the dialogs
                // below read the updated contents.
                NrTSingleton<User>.Instance.mailBox.AckHuntingNew(mailInfo);

                MainBottomDlg dlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
                // Unlike the other report handlers, this recheck does not require the bottom
                // dialog to be visible, only to exist.
                if (null != dlg)
                    dlg.CheckReportMail();

                MailReport_MonterNoteDlg montorDlg = UIFormManager.Instance.FindUIForm<MailReport_MonterNoteDlg>("MailReport_MonterNoteDlg");
                if (null != montorDlg && montorDlg.Visible == true)
                {
                    // When the monster note dialog is visible, its grid is cleared and then
                    // rebuilt so the new report appears in it.
                    montorDlg.ClearGrid();

                    montorDlg.UpdateGrid();
                }
            }
        }

        #endregion

        #region 황금섬 결과 보고서 리스트 ACK

        /// <summary>
        /// Rebuilds the picking report list from the server's response. It follows the same pattern
        /// as the hunting list: return on empty, convert each entry, then pass the whole list to
        /// the mail box.
        /// </summary>
        public static void GS_MAIL_REPORT_PICKING_LIST_GET_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            using (PacketPool<GS_MAIL_REPORT_PICKING_LIST_GET_ACK> packetPool = new PacketPool<GS_MAIL_REPORT_PICKING_LIST_GET_ACK>())
            {
                GS_MAIL_REPORT_PICKING_LIST_GET_ACK pacekt = FLATBUFFERS.GS_MAIL_REPORT_PICKING_LIST_GET_ACK.GetRootAsGS_MAIL_REPORT_PICKING_LIST_GET_ACK(byteBuffer, packetPool.NewPacket());
                if (0 == pacekt.ContentsLength)
                    return;

                var pickingMails = new List<COMMON.MAIL_PICKING_INFO>();
                for (int i = 0; i < pacekt.ContentsLength; ++i)
                {
                    FLATBUFFERS.MAILCONTENTS_PICKING mailFlatInfo = pacekt.GetContents(i);

                    COMMON.MAIL_PICKING_INFO mailInfo = new COMMON.MAIL_PICKING_INFO();
                    mailInfo.MailID = mailFlatInfo.MailID;
                    mailInfo.SendTime = mailFlatInfo.SendTime;
                    mailInfo.IsRead = mailFlatInfo.IsRead;
                    // The raw numeric resource type and isle type are cast directly to the game's
                    // enums. No range check is done on them.
                    mailInfo.ResourceType = (DEFINE.GameDefine.eRESOURCE_TYPE)mailFlatInfo.ResourceType;
                    mailInfo.ResourceCnt = mailFlatInfo.ResourceCnt;
                    mailInfo.Cell_X = mailFlatInfo.CellX;
                    mailInfo.Cell_Y = mailFlatInfo.CellY;
                    mailInfo.ResourceIsleType = (DEFINE.GameDefine.eRESOURCE_ISLE_TYPE)mailFlatInfo.IsleType;
                    mailInfo.ResourceIsleLevel = mailFlatInfo.IsleLevel;
                    mailInfo.ResourceRewardExp = mailFlatInfo.RewardExp;

                    PublicMethod.ParseAppedings(mailFlatInfo.GetAppendingsBytes().BytesString(), mailInfo.Appendings);

                    pickingMails.Add(mailInfo);

                }

                // The complete list is handed over in one call, mirroring AckHuntingList for
                // hunting reports.
                NrTSingleton<User>.Instance.mailBox.AckPickingList(pickingMails);

                MainBottomDlg dlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
                if (null != dlg && dlg.Visible == true)
                    dlg.CheckReportMail();
            }
        }

        #endregion

        #region 황금섬 결과 보고서 수신

        /// <summary>
        /// Adds one newly arrived picking report. It plays the alert sound, copies the entry,
        /// stores it, and rechecks the bottom dialog when that dialog is visible.
        /// </summary>
        public static void GS_MAIL_REPORT_PICKING_NEW_NFY(FlatBuffers.ByteBuffer byteBuffer)
        {
            AudioManager.Instance.PlaySFX(GameCameraController.Instance.CamPosition, "alarm_newmail", AudioManager.ePlayType.OVERLAP, 0.0f, 1.0f, true);

            using (PacketPool<GS_MAIL_REPORT_PICKING_NEW_NFY> packetPool = new PacketPool<GS_MAIL_REPORT_PICKING_NEW_NFY>())
            {
                GS_MAIL_REPORT_PICKING_NEW_NFY pacekt = FLATBUFFERS.GS_MAIL_REPORT_PICKING_NEW_NFY.GetRootAsGS_MAIL_REPORT_PICKING_NEW_NFY(byteBuffer);

                FLATBUFFERS.MAILCONTENTS_PICKING mailFlatInfo = pacekt.Contents;

                COMMON.MAIL_PICKING_INFO mailInfo = new COMMON.MAIL_PICKING_INFO();
                mailInfo.MailID = mailFlatInfo.MailID;
                mailInfo.SendTime = mailFlatInfo.SendTime;
                mailInfo.IsRead = mailFlatInfo.IsRead;
                mailInfo.ResourceType = (DEFINE.GameDefine.eRESOURCE_TYPE)mailFlatInfo.ResourceType;
                mailInfo.ResourceCnt = mailFlatInfo.ResourceCnt;
                mailInfo.Cell_X = mailFlatInfo.CellX;
                mailInfo.Cell_Y = mailFlatInfo.CellY;
                mailInfo.ResourceIsleType = (DEFINE.GameDefine.eRESOURCE_ISLE_TYPE)mailFlatInfo.IsleType;
                mailInfo.ResourceIsleLevel = mailFlatInfo.IsleLevel;
                // This handler also copies the resource kind and bonus ratio flag. The list
                // handler above does not set these two fields.
                mailInfo.ResourceNdtKind = mailFlatInfo.ResourceKind;
                mailInfo.ResourcehasBonusRatio = mailFlatInfo.HasBonusRatio;
                mailInfo.ResourceRewardExp = mailFlatInfo.RewardExp;

                PublicMethod.ParseAppedings(mailFlatInfo.GetAppendingsBytes().BytesString(), mailInfo.Appendings);

                NrTSingleton<User>.Instance.mailBox.AckPickingNew(mailInfo);

                MainBottomDlg dlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
                if (null != dlg && dlg.Visible == true)
                    dlg.CheckReportMail();
            }
        }

        #endregion

        #region 전투 보고서 리스트 전부 삭제(수신거부)

        /// <summary>
        /// Removes every hunting report from the mail box when this acknowledgement arrives. No
        /// result field is read, so the clear happens for any packet of this type.
        /// </summary>
        public static void GS_MAIL_REPORT_HUNTING_DELETE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<GS_MAIL_REPORT_HUNTING_DELETE_ACK> packetPool = new PacketPool<GS_MAIL_REPORT_HUNTING_DELETE_ACK>())
            {
                GS_MAIL_REPORT_HUNTING_DELETE_ACK pacekt = FLATBUFFERS.GS_MAIL_REPORT_HUNTING_DELETE_ACK.GetRootAsGS_MAIL_REPORT_HUNTING_DELETE_ACK(bytebuff);

                // All hunting mails are cleared before the indicator is rechecked, so
                // CheckReportMail sees the emptied mail box.
                NrTSingleton<User>.Instance.mailBox.ClearHuntingMails();

                MainBottomDlg dlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
                if (null != dlg && dlg.Visible == true)
                    dlg.CheckReportMail();
            }
        }

        #endregion

        #region 황금섬 결과 보고서 리스트 전부 삭제(수신거부)

        /// <summary>
        /// Removes every picking report from the mail box when this acknowledgement arrives. Like
        /// the hunting delete, it reads no result field.
        /// </summary>
        public static void GS_MAIL_REPORT_PICKING_DELETE_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<GS_MAIL_REPORT_PICKING_DELETE_ACK> packetPool = new PacketPool<GS_MAIL_REPORT_PICKING_DELETE_ACK>())
            {
                GS_MAIL_REPORT_PICKING_DELETE_ACK pacekt = FLATBUFFERS.GS_MAIL_REPORT_PICKING_DELETE_ACK.GetRootAsGS_MAIL_REPORT_PICKING_DELETE_ACK(bytebuff);

                NrTSingleton<User>.Instance.mailBox.ClearPickingMails();

                MainBottomDlg dlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
                if (null != dlg && dlg.Visible == true)
                    dlg.CheckReportMail();
            }
        }

        #endregion 

        #region 길드 전시물 우편물 수신

        /// <summary>
        /// Adds a new guild object mail built from the packet's GuildObject table. If the guild
        /// cannon note dialog is visible, it also receives the new entry.
        /// </summary>
        public static void GS_MAIL_GUILD_OBJECT_NEW_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<GS_MAIL_GUILD_OBJECT_NEW_NFY> packetPool = new PacketPool<GS_MAIL_GUILD_OBJECT_NEW_NFY>())
            {
                GS_MAIL_GUILD_OBJECT_NEW_NFY packet = FLATBUFFERS.GS_MAIL_GUILD_OBJECT_NEW_NFY.GetRootAsGS_MAIL_GUILD_OBJECT_NEW_NFY(bytebuff, packetPool.NewPacket());
                COMMON.MAIL_GUILD_OBJECT mailInfo = new COMMON.MAIL_GUILD_OBJECT(packet.GuildObject);
                NrTSingleton<User>.Instance.mailBox.AckGuildObjectNew(mailInfo);

                // This handler uses GetUIForm here, while the cannon notification uses FindUIForm.
                // Either way, the visible check below decides whether the dialog is updated.
                GuildCannonNoteDlg dlg = UIFormManager.Instance.GetUIForm<GuildCannonNoteDlg>("GuildCannonNoteDlg");
                if (null != dlg && dlg.Visible == true)
                    dlg.AckNewGuildObject(mailInfo);
            }
        }

        #endregion
       
        #region 길드 전시물 우편물 Delete All (ACK)

        /// <summary>
        /// Clears all guild object mail from the mail box. The decoded packet's fields are not
        /// read.
        /// </summary>
        public static void GS_MAIL_GUILD_OBJECT_DELETE_ALL_ACK(FlatBuffers.ByteBuffer bytebuff)
        {
            using (FlatBuffers.PacketPool<GS_MAIL_GUILD_OBJECT_DELETE_ALL_ACK> packetPool = new FlatBuffers.PacketPool<GS_MAIL_GUILD_OBJECT_DELETE_ALL_ACK>())
            {
                GS_MAIL_GUILD_OBJECT_DELETE_ALL_ACK packet = FLATBUFFERS.GS_MAIL_GUILD_OBJECT_DELETE_ALL_ACK.GetRootAsGS_MAIL_GUILD_OBJECT_DELETE_ALL_ACK(bytebuff, packetPool.NewPacket());
                NrTSingleton<User>.Instance.mailBox.ClearGuildObjectMail();
            }
        }

        #endregion

        #region 길드 캐논 우편물 리스트 ACK

        /// <summary>
        /// Loads the guild cannon mail list by passing each entry to AckGuildCannonNew, the same
        /// entry point that single new-cannon notifications use. No dialog is refreshed here.
        /// </summary>
        public static void GS_MAIL_REPORT_GUILD_CANNON_LIST_GET_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            using (PacketPool<GS_MAIL_REPORT_GUILD_CANNON_LIST_GET_ACK> packetPool
                = new PacketPool<GS_MAIL_REPORT_GUILD_CANNON_LIST_GET_ACK>())
            {
                GS_MAIL_REPORT_GUILD_CANNON_LIST_GET_ACK pacekt = 
                    FLATBUFFERS.GS_MAIL_REPORT_GUILD_CANNON_LIST_GET_ACK.GetRootAsGS_MAIL_REPORT_GUILD_CANNON_LIST_GET_ACK(byteBuffer, packetPool.NewPacket());
                // An empty list returns without touching the mail box.
                if (0 == pacekt.ContentsLength)
                    return;
                for (int i = 0; i < pacekt.ContentsLength; ++i)
                {
                    COMMON.MAILCONTENTS_GUILD_CANNON mailContentsGuildCannon =
                        new COMMON.MAILCONTENTS_GUILD_CANNON(pacekt.GetContents(i));
                    NrTSingleton<User>.Instance.mailBox.AckGuildCannonNew(mailContentsGuildCannon);
                }
            }
        }

        #endregion 길드 캐논 우편물 리스트 ACK

        #region 길드 캐논 우편물 선택 삭제 ACK

        /// <summary>
        /// Clears all guild cannon mail, but only when the server reports success.
        /// </summary>
        public static void GS_MAIL_REPORT_GUILD_CANNON_DELETE_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            using (PacketPool<GS_MAIL_REPORT_GUILD_CANNON_DELETE_ACK> packetPool
                = new PacketPool<GS_MAIL_REPORT_GUILD_CANNON_DELETE_ACK>())
            {
                GS_MAIL_REPORT_GUILD_CANNON_DELETE_ACK pacekt =
                    FLATBUFFERS.GS_MAIL_REPORT_GUILD_CANNON_DELETE_ACK.GetRootAsGS_MAIL_REPORT_GUILD_CANNON_DELETE_ACK(byteBuffer, packetPool.NewPacket());
                // Only an I32Result of 0 clears the mail. Any other value leaves the client's
                // guild cannon mail unchanged, and no message is shown.
                if( 0 == pacekt.I32Result )
                    NrTSingleton<User>.Instance.mailBox.ClearGuildCannonMail();
            }
        }

        #endregion 길드 캐논 우편물 선택 삭제 ACK

        #region 길드 캐논 우편물 수신

        /// <summary>
        /// Adds a single new guild cannon mail to the mail box, then passes it to the cannon note
        /// dialog when that dialog is found and visible.
        /// </summary>
        public static void GS_MAIL_REPORT_GUILD_CANNON_NEW_NFY(FlatBuffers.ByteBuffer bytebuff)
        {
            using (PacketPool<GS_MAIL_REPORT_GUILD_CANNON_NEW_NFY>
                packetPool = new PacketPool<GS_MAIL_REPORT_GUILD_CANNON_NEW_NFY>())
            {
                GS_MAIL_REPORT_GUILD_CANNON_NEW_NFY packet =
                    FLATBUFFERS.GS_MAIL_REPORT_GUILD_CANNON_NEW_NFY.GetRootAsGS_MAIL_REPORT_GUILD_CANNON_NEW_NFY(bytebuff, packetPool.NewPacket());
                COMMON.MAILCONTENTS_GUILD_CANNON mailContentsGuildCannon = new COMMON.MAILCONTENTS_GUILD_CANNON(packet.Contents);
                // The mail box is updated first, and the same object is then passed to the dialog,
                // so both hold the same entry.
                NrTSingleton<User>.Instance.mailBox.AckGuildCannonNew(mailContentsGuildCannon);

                GuildCannonNoteDlg dlg = UIFormManager.Instance.FindUIForm<GuildCannonNoteDlg>("GuildCannonNoteDlg");
                if (null != dlg && dlg.Visible == true)
                    dlg.AckNewCannon(mailContentsGuildCannon);
            }
        }

        #endregion 길드 캐논 우편물 수신

        #region EVENT_MESSAGE

        /// <summary>
        /// Casts the numeric message in the packet to EVENT.EVENT_MESSAGE and forwards it to the
        /// event manager. There is no range check on the value.
        /// </summary>
        public static void GS_EVENT_MESSAGE_NFY(FlatBuffers.ByteBuffer byteBuffer)
        {
            using (PacketPool<GS_EVENT_MESSAGE_NFY> packetPool = new PacketPool<GS_EVENT_MESSAGE_NFY>())
            {
                GS_EVENT_MESSAGE_NFY pacekt = FLATBUFFERS.GS_EVENT_MESSAGE_NFY.GetRootAsGS_EVENT_MESSAGE_NFY(byteBuffer);
                NrTSingleton<EVENT.EventManager>.Instance.NotifyMessage((EVENT.EVENT_MESSAGE)pacekt.Message);
            }
        }

        #endregion EVENT_MESSAGE

        #region EVENT_RUNNING_LIST

        /// <summary>
        /// Passes the decoded packet itself to the event manager. The manager reads it during the
        /// NotifyRunningList call, while the using block is still open.
        /// </summary>
        public static void GS_EVENT_RUNNING_LIST_GET_ACK(FlatBuffers.ByteBuffer byteBuffer)
        {
            using (PacketPool<GS_EVENT_RUNNING_LIST_GET_ACK> packetPool = new PacketPool<GS_EVENT_RUNNING_LIST_GET_ACK>())
            {
                GS_EVENT_RUNNING_LIST_GET_ACK pacekt = FLATBUFFERS.GS_EVENT_RUNNING_LIST_GET_ACK.GetRootAsGS_EVENT_RUNNING_LIST_GET_ACK(byteBuffer);
                NrTSingleton<EVENT.EventManager>.Instance.NotifyRunningList( pacekt );
            }
        }

        #endregion EVENT_RUNNING_LIST

        #region AI_INFO

        public static void GS_AIINFO_ACK( ByteBuffer byteBuffer )
	    {
		    using( PacketPool<GS_AIINFO_ACK> packetPool = new PacketPool<GS_AIINFO_ACK>() )
		    {
			    GS_AIINFO_ACK packet = FLATBUFFERS.GS_AIINFO_ACK.GetRootAsGS_AIINFO_ACK( byteBuffer, packetPool.NewPacket() );
            }
        }

        #endregion AI_INFO

    }
}
