/*
 * Handles server messages about the lord's equipment, about equipment taken in plunder, and about
 * guild creation. Each ByteBuffer handler reads a FlatBuffers root into a packet object taken from
 * a PacketPool and checks Result. On success it updates the shared singletons Inventory, User,
 * Territory or GuildManager, and then refreshes whichever UI forms are found. Three handlers
 * (disassemble, reclaim, give-up) only parse and pass the ack to an overload that holds the
 * handling. Plunder entries are added to Territory as work data by the info notification and
 * removed by the receive, reclaim, give-up and return handlers.
 */
using DEFINE;
using Datas;
using FlatBuffers;
using NDream;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections.Generic;
using UnityEngine;
using ITEM_INFO = PROTOCOL.COMMON.ITEM_INFO;
using PLUNDER_EQUIP_INFO = PROTOCOL.COMMON.PLUNDER_EQUIP_INFO;

namespace PROTOCOL
{
    partial class NrReceiveGame
    {
        //장비 장착 변경
        static public void GS_EQUIPMENT_SET_ACK(ByteBuffer byteBuffer)
        {
            // PacketPool supplies the packet object that GetRootAs fills. Disposing it in the
            // finally block releases it on every exit path, including the early returns after a
            // failed Result.
            var builder = new PacketPool<GS_EQUIPMENT_SET_ACK>();
            try
            {
                GS_EQUIPMENT_SET_ACK ack = FLATBUFFERS.GS_EQUIPMENT_SET_ACK.GetRootAsGS_EQUIPMENT_SET_ACK(byteBuffer, builder.NewPacket());

                // A nonzero Result only logs an error. No inventory, slot or buff state changes in
                // that case.
                if (ack.Result != 0)
                {
                    WDebug.FLogError("GS_EQUIPMENT_SET_ACK 실패");
                    return;
                }

                // The item named by UNEQUIPID goes back to storage: its state becomes KEEPING, the
                // lord's slot for its type is set to 0, and its buffs are removed. GetEquipment
                // gives null when no item has that id, and then this step is skipped.
                COMMON.EQUIPMENT_INFO equipment = Inventory.Instance.GetEquipment(ack.UNEQUIPID);
                if (equipment != null)
                {
                    Inventory.Instance.SetEquipmentState(equipment, Inventory.EQUIPMENT_STATE.KEEPING);
                    User.Instance.LORD.SetSlotItem((Character.SLOT_TYPE)equipment._type, 0);

                    Inventory.Instance.DeleteEquipmentBuffData(equipment);
                }

                // The new item is handled after the old one. If both share a slot type,
                // SetSlotItem(type, 0) runs first and SetSlotItem(type, id) runs second, so the
                // slot ends up holding the new id. In the reverse order the slot would end at 0.
                // Removing the old buffs before adding the new ones follows the same order.
                COMMON.EQUIPMENT_INFO equipmentParent = Inventory.Instance.GetEquipment(ack.EQUIPID);
                if (equipmentParent != null)
                {
                    Inventory.Instance.SetEquipmentState(equipmentParent, Inventory.EQUIPMENT_STATE.ON);
                    User.Instance.LORD.SetSlotItem((Character.SLOT_TYPE)equipmentParent._type, equipmentParent._id);
                    Inventory.Instance.SetEquipmentBuffData(equipmentParent);
                }
       
                // The item dialog is updated only if FindUIForm locates it and it is visible. Both
                // ids from the ack are passed so it can redraw the two affected items.
                if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                {
                    MainItemDlg slot_dlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg");
                    if (slot_dlg != null && slot_dlg.Visible == true)
                    {
                        slot_dlg.UpdateEquipItemData(ack.EQUIPID, ack.UNEQUIPID);
                    }
                }
                // Ship stats are recomputed last, after both slot changes, so they reflect the
                // final equipment.
                User.Instance.RefreshShipStat();
            }
            finally
            {
                builder.Dispose();
            }

        }

        /// <summary>
        /// Applies one disassembly step to the locally held equipment. It writes the new option
        /// value at ItemIndex and the resulting disassembly item kind and count.
        /// </summary>
        static public void GS_EQUIPMENT_DISASSEMBLE_STEP_ACK(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_EQUIPMENT_DISASSEMBLE_STEP_ACK>();
            try
            {
                GS_EQUIPMENT_DISASSEMBLE_STEP_ACK ack = FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_STEP_ACK.GetRootAsGS_EQUIPMENT_DISASSEMBLE_STEP_ACK(byteBuffer, builder.NewPacket());

                if (ack.Result != 0)
                {
                    WDebug.FLogError("GS_EQUIPMENT_DISASSEMBLE_STEP_ACK 실패");
                    return;
                }

                // An unknown EquipmentID ends the handler quietly, with no log.
                COMMON.EQUIPMENT_INFO equipment = Inventory.Instance.GetEquipment(ack.EquipmentID);
                if (equipment == null)
                {
                    return;
                }

                // The option material kind stored at ItemIndex must equal the kind in the ack. A
                // mismatch means the local record does not match the server's, so the error is
                // logged and no value is written.
                if (equipment._optMaterialKind[ack.ItemIndex] != ack.ItemKind)
                {
                    WDebug.FLogError("Error GS_EQUIPMENT_DISASSEMBLE_STEP_ACK,    kind가 다름!");
                    return;
                }
                // Only the option value at that one index is overwritten. The other option slots
                // keep their values.
                equipment._optValue[ack.ItemIndex] = ack.ItemValue;
                equipment._disassembleItemKind = ack.DisassembleItemKind;
                equipment._disassembleItemCount = ack.DisassembleItemCount;
            }
            finally
            {
                builder.Dispose();
            }
        }

        /// <summary>
        /// Parses the packet, then passes it to the overload below, which holds all of the
        /// handling.
        /// </summary>
        static public void GS_EQUIPMENT_DISASSEMBLE_ACK(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_EQUIPMENT_DISASSEMBLE_ACK>();
            try
            {
                GS_EQUIPMENT_DISASSEMBLE_ACK ack = FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_ACK.GetRootAsGS_EQUIPMENT_DISASSEMBLE_ACK(byteBuffer, builder.NewPacket());

                GS_EQUIPMENT_DISASSEMBLE_ACK(ack);
            }
            finally
            {
                builder.Dispose();
            }
        }

        /// <summary>
        /// Completes a disassembly. It stores the reward counts, swaps the equipment popup for the
        /// result dialog, removes the item from inventory, and refreshes or closes the item dialog.
        /// </summary>
        static public void GS_EQUIPMENT_DISASSEMBLE_ACK(GS_EQUIPMENT_DISASSEMBLE_ACK ack)
        {
            if (ack.Result != 0)
            {
                WDebug.FLogError("GS_EQUIPMENT_DISASSEMBLE_ACK 실패");
                return;
            }

            // Reward kinds and their values are parallel arrays read at the same index. Each value
            // is passed to SetItemNum for its kind.
            for (int i = 0; i < ack.RewardItemKindLength; i++)
            {
                Inventory.Instance.SetItemNum(ack.GetRewardItemKind(i), ack.GetRewardItemCur(i));
            }


            // The equipment popup is closed before the result dialog is opened.
            Popup_equip popup = UIFormManager.Instance.GetUIForm<Popup_equip>("Popup_equip");
            if (popup != null && popup.Visible == true)
            {
                popup.Close();
            }

            MainItemPopupDlg resultDlg = UIFormManager.Instance.GetUIForm<MainItemPopupDlg>("MainItemPopupDlg");
            if (resultDlg != null)
            {
                // SetResultItem is called before Open, so the dialog opens already filled from the
                // ack.
                resultDlg.SetResultItem(ack);
                resultDlg.Open();
            }

            // The item is deleted only after the result dialog has been given the ack.
            // DisassemblingEquipment is then cleared.
            Inventory.Instance.DeleteEquipment(ack.EquipmentID);
            Inventory.Instance.DisassemblingEquipment = null;

            MainItemDlg dialg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg");
            if (dialg != null)
            {
                // An active item dialog reloads its data. An inactive one is closed instead of
                // refreshed.
                if (dialg.isActiveAndEnabled)
                {
                    dialg.refreshData();
                }
                else
                {
                    dialg.Close();
                }
            }
        }

        //장비 개별 정보 노티  -  장비 습득했을 때
        static public void GS_GM_EQUIPMENT_NFY(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_GM_EQUIPMENT_NFY>();
            try
            {
                GS_GM_EQUIPMENT_NFY nfy = FLATBUFFERS.GS_GM_EQUIPMENT_NFY
                    .GetRootAsGS_GM_EQUIPMENT_NFY(byteBuffer, builder.NewPacket());

                if (nfy.Result != 0)
                {
                    WDebug.FLogError("GS_GM_EQUIPMENT_NFY 실패");
                    return;
                }

                // Builds a fresh EQUIPMENT_INFO from the notification and stores it in Inventory
                // through SetEquipment.
                EQUIPMENT_INFO equipInfo = new EQUIPMENT_INFO();
                equipInfo.Set(nfy);
                Inventory.Instance.SetEquipment(equipInfo);

                // When the new item arrives in the EQUIPPED state, a state update request asking
                // for KEEPING is sent at once. The record stored just above is not changed here.
                if (equipInfo._state == (int)Inventory.EQUIPMENT_STATE.EQUIPPED)
                {
                    // The lambda builds the request on the shared NFlatBufferBuilder.FBB. It
                    // captures equipInfo._id, so the id in the request is the id of the stored
                    // item.
                    Func<object> builderFunc = () =>
                    {
                        return GS_EQUIPMENT_STATE_UPDATE_REQ.CreateGS_EQUIPMENT_STATE_UPDATE_REQ(
                            NFlatBufferBuilder.FBB, equipInfo._id, (byte)Inventory.EQUIPMENT_STATE.KEEPING);
                    };
                    NFlatBufferBuilder.SendBytes<GS_EQUIPMENT_STATE_UPDATE_REQ>(ePACKET_ID.GS_EQUIPMENT_STATE_UPDATE_REQ, ePACKET_ID.GS_EQUIPMENT_STATE_UPDATE_REQ, builderFunc);
                }
            }
            finally
            {
                builder.Dispose();
            }
        }

        static public void GS_EQUIP_RATIO_GET_ACK(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_EQUIP_RATIO_GET_ACK>();

            try
            {
                GS_EQUIP_RATIO_GET_ACK ack = FLATBUFFERS.GS_EQUIP_RATIO_GET_ACK.GetRootAsGS_EQUIP_RATIO_GET_ACK(byteBuffer, builder.NewPacket());

                // The ratio ack goes to IndustryDlg_new only if that form is found. This handler
                // does not check Result.
                IndustryDlg_new dlg = UIFormManager.Instance.FindUIForm<IndustryDlg_new>("IndustryDlg_new");
                if (dlg != null)
                {
                    dlg.UpdateTierInfo(ack);
                }
            }
            finally
            {
                builder.Dispose();
            }
        }

        static public void GS_PLUNDER_EQUIPITEM_INFO_NFY(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_PLUNDER_EQUIPITEM_INFO_NFY>();
            try
            {
                GS_PLUNDER_EQUIPITEM_INFO_NFY ack = FLATBUFFERS.GS_PLUNDER_EQUIPITEM_INFO_NFY.GetRootAsGS_PLUNDER_EQUIPITEM_INFO_NFY(byteBuffer, builder.NewPacket());
                // Only element 0 of the PlunderEquipInfo vector is read. It is added to Territory
                // work data whoever the involved users are.
                PLUNDER_EQUIP_INFO plunderEquipInfo = new PLUNDER_EQUIP_INFO(ack.GetPlunderEquipInfo(0));
                Territory.Instance.AddPlunderEquipWorkData(plunderEquipInfo);
                // When VALUE1 equals this user's UID, the item with id VALUE0 leaves the local
                // inventory. Its state becomes KEEPING, its slot is set to 0, its buffs are
                // removed, and it is deleted, in that order.
                if (plunderEquipInfo.VALUE1 == User.Instance.UID)
                {
                    EQUIPMENT_INFO equipmentInfo = Inventory.Instance.GetEquipment(plunderEquipInfo.VALUE0);
                    if (equipmentInfo != null)
                    {
                        Inventory.Instance.SetEquipmentState(equipmentInfo, Inventory.EQUIPMENT_STATE.KEEPING);
                        User.Instance.LORD.SetSlotItem((Character.SLOT_TYPE)equipmentInfo._type, 0);

                        Inventory.Instance.DeleteEquipmentBuffData(equipmentInfo);
                        Inventory.Instance.DeleteEquipment(plunderEquipInfo.VALUE0);
                    }

                    if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                    {
                        MainItemDlg slot_dlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg");
                        if (slot_dlg != null && slot_dlg.Visible == true)
                        {
                            // Zero ids are passed, so the visible item dialog refreshes without
                            // naming a specific equipped or unequipped item.
                            slot_dlg.UpdateEquipItemData(0, 0);
                        }
                    }
                }

                // The outer test allows either party, but only the inner UserID match leads to any
                // action.
                if (plunderEquipInfo.VALUE1 == User.Instance.UID || plunderEquipInfo.UserID == User.Instance.UID)
                {
                    if (plunderEquipInfo.UserID == User.Instance.UID)
                    {
                        // The chat broadcast needs grade plus slot count to reach
                        // ConstInfo.BootyAllMessageGrade. For example, if that constant were 6,
                        // grade 4 with 2 slots would pass and grade 3 with 2 slots would not.
                        if (plunderEquipInfo._EquipItem._grade + plunderEquipInfo._EquipItem._slotCount >= ConstInfo.BootyAllMessageGrade)
                        {
                            // The message is a text key followed by the attacker's and then the
                            // defender's merged guild and lord names, joined by semicolons.
                            string message = string.Format("{0};{1};{2}",
                               "MESSAGE_EQUIPMENT_PLUNDER_SUCCESS",
                               PublicUIMethod.MergeGuildAndLordName(TKString.NEWString(plunderEquipInfo.AttackerGuildNick), TKString.NEWString(plunderEquipInfo.AttackerUserName)),
                               PublicUIMethod.MergeGuildAndLordName(TKString.NEWString(plunderEquipInfo.DefenderGuildNick), TKString.NEWString(plunderEquipInfo.DefenderUserName)));
                            CHAT.ChatManager.Instance.SendEquipmentChat(plunderEquipInfo._EquipItem, message, 25);
                        }
                    }
                }
            }
            finally
            {
                builder.Dispose();
            }
        }

        static public void GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK>();
            try
            {
                GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK ack = FLATBUFFERS.GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK.GetRootAsGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_ACK(byteBuffer, builder.NewPacket());
            }
            finally
            {
                builder.Dispose();
            }
        }

        static public void GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK>();
            try
            {
                GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK ack = FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK.GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK(byteBuffer, builder.NewPacket());
                
                if(ack.Result == 0)
                {
                    // Result 0: the work entry for EquipID is looked up and removed only when it
                    // exists and carries an item.
                    PLUNDER_EQUIP_INFO plunderEquipInfo = Territory.Instance.GetWorkPlunderEquipInfo(ack.EquipID);

                    if (plunderEquipInfo != null)
                    {
                        if (plunderEquipInfo._EquipItem != null)
                        {
                            Territory.Instance.RemoveWorkPlunderEquipData(ack.EquipID);

                            List<ITEM_INFO> itemInfoList = new List<ITEM_INFO>();

                            //부분 수리 비용 지불만 한 경우
                            if(ack.MaterialCnt == 0)
                            {
                                // MaterialCnt 0 puts the item from the plunder record back into
                                // inventory as equipment.
                                EQUIPMENT_INFO equipmentInfo = new EQUIPMENT_INFO();
                                equipmentInfo.Set(plunderEquipInfo._EquipItem);
                                Inventory.Instance.SetEquipment(equipmentInfo);
                            }
                            //문양 및 원석 회수
                            else
                            {
                                // Otherwise the materials are recovered. Entries with kind 0 or
                                // below are skipped, and each other kind gets its current count
                                // from the parallel CurMaterialCnts array.
                                for (int i = 0; i < ack.MaterialKindsLength; i++)
                                {
                                    if (ack.GetMaterialKinds(i) > 0)
                                    {
                                        Inventory.Instance.SetItemNum(ack.GetMaterialKinds(i), ack.GetCurMaterialCnts(i));
                                        PROTOCOL.COMMON.ITEM_INFO resultList = new PROTOCOL.COMMON.ITEM_INFO();
                                        resultList.ItemKind = ack.GetMaterialKinds(i);
                                        // Each list entry records the single MaterialCnt from the
                                        // ack as its count, not the per-kind current count.
                                        resultList.ItemNum = ack.MaterialCnt;
                                        itemInfoList.Add(resultList);
                                    }
                                }
                            }
                        }

                    }
                }
                else if(ack.Result == 6150)
                {
                    // Result 6150 opens an alarm with ERROR_BOOTY_INVEN_MAX_COUNT, with 400 as its
                    // format argument. Any other nonzero result does nothing here.
                    PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    if (null != popup)
                    {
                        popup.Set(string.Format(NTextManager.Instance.GetText("ERROR_BOOTY_INVEN_MAX_COUNT"), 400), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                }
            }
            finally
            {
                builder.Dispose();
            }
        }

        static public void GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK>();
            try
            {
                // Parses the packet and passes it to the overload below.
                GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK ack = FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK.GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(byteBuffer, builder.NewPacket());

                GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(ack);
            }
            finally
            {
                builder.Dispose();
            }
        }

        static public void GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK(GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK ack)
        {
            if (ack.Result == 0)
            {
                // The equipment record is built from the ack's item, and SetSlotCount is called on
                // it before the branches below read _slotCount.
                EQUIPMENT_INFO equipmentInfo = new EQUIPMENT_INFO();
                equipmentInfo.Set(ack.EquipItem);
                equipmentInfo.SetSlotCount();

                // The TargetUserID test comes first, so a user who matches both IDs only takes
                // this branch. Its gold comes from GoldCurTarget, and no item is added to
                // inventory.
                if (ack.TargetUserID == User.Instance.UID)
                {
                    User.Instance.Gold = (int)ack.GoldCurTarget;
                    PublicUIMethod.UpdateResources();

                    // Set is called on an existing PopUpAlarmDlg found by GetUIForm. No OpenUIForm
                    // call is made on this path.
                    PopUpAlarmDlg popup = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                    if (popup != null)
                    {
                        // The display name is the appearance data's text for the item's Image,
                        // with a prefix added from the item's material kind.
                        CraftEquipmentAppearanceInfoData data = CraftEquipmentAppearanceInfo.Find(ack.EquipItem.Image);
                        string name = PublicUIMethod.AddPrefixToEquipmentByMaterialKind(equipmentInfo.GetMaterialKind(), NTextManager.Instance.GetText(data.Name));
                        popup.Set(string.Format(NTextManager.Instance.GetText("NOTIFY_BOOTY_GOLD_USE_RETURN"), name), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                }
                else if (ack.UserID == User.Instance.UID)
                {
                    // The plundered user's gold comes from CurUserGold, and the reclaimed item is
                    // stored in inventory.
                    User.Instance.Gold = (int)ack.CurUserGold;
                    PublicUIMethod.UpdateResources();
                    Inventory.Instance.SetEquipment(equipmentInfo);

                    // The broadcast needs the grade threshold and both user names to be non-empty.
                    // Here the defender's name comes before the attacker's, the reverse of the
                    // plunder-success message.
                    if (equipmentInfo._grade + equipmentInfo._slotCount >= ConstInfo.BootyAllMessageGrade &&
                        ack.AttackerUserNameLength > 0 && ack.DefenderUserNameLength > 0)
                    {
                        string message = string.Format("{0};{1};{2}",
                            "MESSAGE_EQUIPMENT_PLUNDER_GOLD_RETURN",
                            PublicUIMethod.MergeGuildAndLordName(TKString.BytesString(ack.GetDefenderGuildNicknameBytes()), TKString.BytesString(ack.GetDefenderUserNameBytes())),
                            PublicUIMethod.MergeGuildAndLordName(TKString.BytesString(ack.GetAttackerGuildNicknameBytes()), TKString.BytesString(ack.GetAttackerUserNameBytes())));
                        CHAT.ChatManager.Instance.SendEquipmentChat(equipmentInfo, message, 25);
                    }

                    PopUpAlarmDlg popup = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

                    if (popup != null)
                    {
                        CraftEquipmentAppearanceInfoData data = CraftEquipmentAppearanceInfo.Find(equipmentInfo._image);
                        string name = PublicUIMethod.AddPrefixToEquipmentByMaterialKind(equipmentInfo.GetMaterialKind(), NTextManager.Instance.GetText(data.Name));
                        popup.Set(string.Format(NTextManager.Instance.GetText("UI_EQUIPITEM_RECLAIM"), name), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                }             
                // On success the work entry for EquipID is removed whether or not this user took
                // part.
                Territory.Instance.RemoveWorkPlunderEquipData(ack.EquipID);
            }
        }

        static public void GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK>();
            try
            {
                // Parses the packet and passes it to the overload below.
                GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK ack = FLATBUFFERS.GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK.GetRootAsGS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(byteBuffer, builder.NewPacket());

                GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(ack);
            }
            finally
            {
                builder.Dispose();
            }
        }

        static public void GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK(GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK ack)
        {
            if (ack.Result == 0)
            {
                EQUIPMENT_INFO equipmentInfo = new EQUIPMENT_INFO();
                equipmentInfo.Set(ack.EquipItem);
                // The work entry is keyed by the item's own Id here, not by a separate EquipID
                // field.
                Territory.Instance.RemoveWorkPlunderEquipData(ack.EquipItem.Id);

                // The defending user gets the item back into inventory. Any other user only sees a
                // give-up alarm naming the item.
                if (ack.DefenseUserID == User.Instance.UID)
                {
                    Inventory.Instance.SetEquipment(equipmentInfo);
                }
                else
                {
                    //팻말에 대한 메시지 처리
                    PopUpAlarmDlg popup = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                    if (popup != null)
                    {
                        CraftEquipmentAppearanceInfoData data = CraftEquipmentAppearanceInfo.Find(ack.EquipItem.Image);
                        string name = PublicUIMethod.AddPrefixToEquipmentByMaterialKind(equipmentInfo.GetMaterialKind(), NTextManager.Instance.GetText(data.Name));
                        popup.Set(string.Format(NTextManager.Instance.GetText("UI_EQUIPITEM_GIVEUP"), name), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                }
            }
        }

        static public void GS_PLUNDER_EQUIPITEM_POSITION_NFY(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_PLUNDER_EQUIPITEM_POSITION_NFY>();
            try
            {
                GS_PLUNDER_EQUIPITEM_POSITION_NFY ack = FLATBUFFERS.GS_PLUNDER_EQUIPITEM_POSITION_NFY.GetRootAsGS_PLUNDER_EQUIPITEM_POSITION_NFY(byteBuffer, builder.NewPacket());

                // Passes the attacker's UID and map position to Territory. There is no Result
                // check.
                Territory.Instance.UpdatePlunderEquipAttackerPos(ack.AttackerUID, ack.PositionX, ack.PositionY);
            }
            finally
            {
                builder.Dispose();
            }
        }
        static public void GS_PLUNDER_EQUIPITEM_RETURN_NFY(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_PLUNDER_EQUIPITEM_RETURN_NFY>();
            try
            {
                GS_PLUNDER_EQUIPITEM_RETURN_NFY ack = FLATBUFFERS.GS_PLUNDER_EQUIPITEM_RETURN_NFY.GetRootAsGS_PLUNDER_EQUIPITEM_RETURN_NFY(byteBuffer, builder.NewPacket());

                // The returned item is stored in inventory, and then its work entry is removed by
                // the item's Id. There is no Result check.
                EQUIPMENT_INFO equipmentInfo = new EQUIPMENT_INFO();
                equipmentInfo.Set(ack.EquipItem);

                Inventory.Instance.SetEquipment(equipmentInfo);

                Territory.Instance.RemoveWorkPlunderEquipData(ack.EquipItem.Id);
            }
            finally
            {
                builder.Dispose();
            }
        }

        static public void GS_GUILD_CREATE_ACK(ByteBuffer byteBuffer)
        {
            var builder = new PacketPool<GS_GUILD_CREATE_ACK>();
            try
            {
                GS_GUILD_CREATE_ACK ack = FLATBUFFERS.GS_GUILD_CREATE_ACK.GetRootAsGS_GUILD_CREATE_ACK(byteBuffer, builder.NewPacket());

                if (ack.Result == 0)
                {
                    // GUILDID is set before the null check on ack.Guild, so it stays set if that
                    // early return is taken.
                    User.Instance.GUILDID = ack.GuildID;
                    Guild guild = GuildManager.Instance.GetGuild();

                    if (ack.Guild == null)
                    {
                        MessageBoxDlg msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                        if (msgBox != null)
                        {
                            msgBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"),
                                string.Format(NTextManager.Instance.GetText("ERROR_GUILD_CREATE_FAILED_FORMAT"), ack.Result),
                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                        }
                        return;
                    }

                    // Guild fields come from ack.Guild, with the master UID taken from this user
                    // and the member maximum from ConstInfo.
                    guild.AddGuildInfo(ack.Guild.GuildID, ack.Guild.CreateDate, 0, ack.Guild.Point, ack.Guild.Rank,
                        (byte)ack.Guild.ImmediateJoin, ack.Guild.JoinConditionLevel, ack.Guild.JoinConditionPoint,
                        ConstInfo.GuildMemberMaximum, ack.Guild.LanguageID, ack.Guild.FlagInfo.FlagID, ack.Guild.FlagInfo.SymbolID,
                        TKString.BytesString(ack.Guild.GetGuildNameBytes()), TKString.BytesString(ack.Guild.GetGuildNickNameBytes()),
                        User.Instance.UID, TKString.BytesString(ack.Guild.GetMasterNameBytes()),
                        TKString.BytesString(ack.Guild.GetGuildMessageBytes()), TKString.BytesString(ack.Guild.GetRecruitMessageBytes()),
                        ack.Guild.Funds, ack.Guild.GuildHonorPoint, ack.Guild.RelocationPoint, ack.Guild.RelocationTime,
                        ack.Guild.NationalFlag, string.Empty, string.Empty, null, -1);

                    // The creator's own member record from the ack is added to the new guild.
                    FLATBUFFERS.GUILDMEMBER guildMember = ack.GuildMember;
                    guild.AddMemberInfo(guildMember);

                    // The create and list dialogs are closed once the guild exists.
                    UIFormManager.Instance.CloseUIForm<GuildMakeDlg>("GuildMakeDlg");
                    UIFormManager.Instance.CloseUIForm<GuildListDlg>("GuildListDlg");

                    EventInfoData eventInfo = EventInfo.Find(EVENT_TYPE.GUILD_JOIN);
                    // GuildMenuDlg_new is opened only when the GUILD_JOIN event exists, is enabled
                    // and counts as a reward event.
                    if (eventInfo != null && eventInfo.Enable && QuestManager.Instance.TempEvent.IsRewardEvent((int)eventInfo.Type))
                    {
                        GuildMenuDlg_new guildMenu = UIFormManager.Instance.OpenUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root", true);
                        guildMenu.Refresh();
                    }

                    GuildManager.Instance.SetGuildFlag();
                    // Gold is set from GoldCur, then the top bar redraws.
                    User.Instance.Gold = (int)ack.GoldCur;
                    UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg").UpdateData();

                    MainBottomDlg bottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg");
                    if (bottomDlg != null)
                    {
                        // Guild chat gets the empty-state text used for a new guild.
                        bottomDlg.UpdateEmptyText(GameDefine.eCHAT_CATEGORY.GUILD, "UI_CHAT_NOTEXT_NEWGUILD");
                    }
                }
                else if (ack.Result == 12)
                {
                    // Result 12 shows the not-enough-gold warning. Other codes go to
                    // ErrorNetworkHandler.
                    PublicUIMethod.WarningEnoughGold();
                }
                else
                {
                    ErrorNetworkHandler.OnError(ack.Result);
                }
            }
            finally
            {
                builder.Dispose();
            }
        }
    }
}
