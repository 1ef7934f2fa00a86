/*
 * Builds a table from packet IDs to static receive handlers by matching each ePACKET_ID name to a
 * same-named method of NrReceiveGame that takes a FlatBuffers ByteBuffer, then dispatches incoming
 * game packets through that table. Regist_RecvHadlers must run before Receive_GamePacket, because
 * the dispatcher reads the static _forFlatBuffer_Items dictionary that registration fills. Each
 * handler reads the buffer as a FlatBuffers root object taken from a PacketPool inside a using
 * block, then updates singletons such as User, Inventory and ActiveSkillManager and refreshes,
 * opens or closes UI forms. An exception thrown by a handler is caught in the dispatcher, logged
 * and reported, and the packet's size is still returned.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using ValtaNix;
using Debug = NDream.WDebug;
using Assets.Scripts.Network;
using Assets.Scripts.Network.WAS;

namespace PROTOCOL
{
    internal partial class NrReceiveGame
    {
        /// <summary>
        /// Public entry point for registration; it only builds the FlatBuffer handler table.
        /// </summary>
        public static void Regist_RecvHadlers()
        {
            Register_RecvHandler_forFlatBuffer();
        }
        /// <summary>
        ///  새로운 패킷 핸들러... 패킷이름 (FlatBuffer) 과 동일한 이름 사용해야함 ...
        /// </summary>
        protected static void Register_RecvHandler_forFlatBuffer()
        {
            // A fresh dictionary is assigned on every call, so registering again replaces the old
            // table instead of making Add throw on IDs that are already present.
            _forFlatBuffer_Items = new Dictionary<int, RecvHandler_forFlatBuffer>();
            
            // Get PacketID
            Type enum_type = typeof(ePACKET_ID);

            // Get Current Class in using Reflection
            Type current_type = typeof(NrReceiveGame);

            // delegate type
            Type delegate_class_type = typeof(RecvHandler_forFlatBuffer);

            // 파라미터 형식 포함
            Type[] packetHandlerParams = new Type[1] { typeof(FlatBuffers.ByteBuffer) };

            // Each enum value is paired with its name, and that name is the method name looked up
            // below, so a handler is found only when its method name matches an ePACKET_ID member
            // exactly.
            foreach (int nID in Enum.GetValues(enum_type))
            {
                string strMethodName = Enum.GetName(enum_type, nID);
                // GetMethod with a parameter-type array matches only public methods with exactly
                // one ByteBuffer parameter. Enum members with no such method are skipped, and
                // those packet IDs are never consumed by the dispatcher.
                var method = current_type.GetMethod(strMethodName, packetHandlerParams);
                if (method == null)
                    continue;

                // This overload throws if the method's signature is incompatible with
                // RecvHandler_forFlatBuffer, so every public method named after a packet ID must
                // fit the delegate type.
                var casted_method = System.Delegate.CreateDelegate(delegate_class_type, method);
                if (casted_method != null)
                {
                    _forFlatBuffer_Items.Add(nID, (RecvHandler_forFlatBuffer)casted_method);
                }
            }
        }
        /// <summary>
        ///  리시브 ...
        /// </summary>
        public static int Receive_GamePacket(byte[] btBuffer, int index, PacketHeader header)
        {
            // A result of 0 means the packet was not consumed: the ID is outside 1 to 1030, or no
            // handler was registered for it. For example, PacketId 1031 returns 0 at once, while a
            // registered ID returns header.Size.
            int iSize = 0;
            if (header.PacketId <= 0 || header.PacketId >= 1031)
            {
                return iSize;
            }
            if (_forFlatBuffer_Items.ContainsKey(header.PacketId))
            {
                var pHandler = _forFlatBuffer_Items[header.PacketId];
                // The ByteBuffer is positioned at index, so the handler's FlatBuffers root lookup
                // starts at that offset in btBuffer rather than at its start.
                var bytebuff = new FlatBuffers.ByteBuffer(btBuffer, index);
                try
                {
                    pHandler(bytebuff);
                }
                catch (Exception e)
                {
                    // The ID is cast to ePACKET_ID so that the log message shows the packet name
                    // rather than the number.
                    string message = string.Format("PacketID[{0}] \n Message : {1}\n StackTrace : {2}", ((ePACKET_ID)header.PacketId).ToString(), e.Message, e.StackTrace);
                    Debug.FLogError(message);
                    var strMethod = e.TargetSite.ToString();
                    // The failure is passed to the network error handler as a WS_EXCEPTION with
                    // code 1000, then sent as an error report through GWPlugin.
                    ErrorNetworkHandler.OnNetworkError(DEFINE.NETWORK_ERROR_TYPE.WS_EXCEPTION, 1000, message);
                    GWPlugin.SendErrorReport(e.Message, message);
                }
                // The size is returned even when the handler threw, so the caller treats the
                // packet as consumed either way.
                iSize = header.Size;
            }

            return iSize;
        }

        public static void GS_ACCOUNTLINK_CHANGE_ACK(ByteBuffer bytebuff)
        {
            // As in the other handlers, the packet object comes from a PacketPool and is used only
            // inside this using block.
            using (var pakcetpool = new PacketPool<GS_ACCOUNTLINK_CHANGE_ACK>())
            {
                GS_ACCOUNTLINK_CHANGE_ACK ack = PROTOCOL.FLATBUFFERS.GS_ACCOUNTLINK_CHANGE_ACK.GetRootAsGS_ACCOUNTLINK_CHANGE_ACK(bytebuff, pakcetpool.NewPacket());
                // The loading spinner is hidden before the result is checked, so it closes on both
                // success and failure.
                PublicUIMethod.ShowLoadingSpin(false);

                if (ack.Result == 0)
                {
                    var pAccountOverlap = UIFormManager.Instance.GetUIForm<AccountOverlapDlg>();
                    // The check relies on the form type's implicit bool conversion, so no
                    // completion call is made when the form is absent.
                    if (pAccountOverlap)
                    {
                        pAccountOverlap.OnAccountLinkComplete();
                    }
                }
                else
                {
                    // On any nonzero result, a generic ERROR_FAIL popup is shown and the account
                    // overlap dialog is closed.
                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    alarmDlg.Set(
                        NTextManager.Instance.GetText("ERROR_FAIL"),
                        "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
                        "Atlas_Common", string.Empty);

                    UIFormManager.Instance.CloseUIForm<AccountOverlapDlg>(string.Empty);
                }
            }
        }

        public static void GS_ACCOUNTLINK_GET_ACK(ByteBuffer bytebuff)
        {
            using (var pakcetpool = new PacketPool<GS_ACCOUNTLINK_GET_ACK>())
            {
                // On success, the server ID, castle level, lord name and gold of the two accounts
                // are loaded into AccountOverlapDlg, which is then opened. On failure, the same
                // ERROR_FAIL popup and close are used as in the link-change handler.
                GS_ACCOUNTLINK_GET_ACK ack = PROTOCOL.FLATBUFFERS.GS_ACCOUNTLINK_GET_ACK.GetRootAsGS_ACCOUNTLINK_GET_ACK(bytebuff, pakcetpool.NewPacket());
                PublicUIMethod.ShowLoadingSpin(false);

                if (ack.Result == 0)
                {
                    var pAccountOverlap = UIFormManager.Instance.GetUIForm<AccountOverlapDlg>();
                    if (pAccountOverlap)
                    {
                        // Lord names arrive as raw bytes and are converted with
                        // TKString.BytesString.
                        string userNickName1 = TKString.BytesString(ack.GetID1LordNameBytes());
                        string userNickName2 = TKString.BytesString(ack.GetID2LordNameBytes());

                        pAccountOverlap.SetAccountInfo1(ack.ID1ServerID, ack.ID1CastleLevel, userNickName1, ack.ID1Gold);
                        pAccountOverlap.SetAccountInfo2(ack.ID2ServerID, ack.ID2CastleLevel, userNickName2, ack.ID2Gold);
                        pAccountOverlap.Open();
                    }
                }
                else
                {
                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    alarmDlg.Set(
                        NTextManager.Instance.GetText("ERROR_FAIL"),
                        "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
                        "Atlas_Common", string.Empty);

                    UIFormManager.Instance.CloseUIForm<AccountOverlapDlg>(string.Empty);
                }
            }
        }

        public static void GS_ACCUMPAYMENT_GET_ACK(ByteBuffer bytebuff)
        {
    		using (var pakcetpool = new PacketPool<GS_ACCUMPAYMENT_GET_ACK>())
            {
    			// The result field is not checked here; the payment point, reward step and expire
    			// time are stored in User.AccumPaymentInfo as received.
    			GS_ACCUMPAYMENT_GET_ACK ack = PROTOCOL.FLATBUFFERS.GS_ACCUMPAYMENT_GET_ACK.GetRootAsGS_ACCUMPAYMENT_GET_ACK(bytebuff, pakcetpool.NewPacket());

                long time = ack.ExpireTime;
                long payment = ack.PaymentPoint;
                int step = ack.RewardStep;
                NrTSingleton<global::User>.Instance.AccumPaymentInfo.SetAccumPaymentInfo(payment, step, time);

                PublicUIMethod.ShowLoadingSpin(false);
            }
        }
        //상품 구매시 오는 패킷
        public static void GS_ACCUMPAYMENT_POINT_SET_ACK(ByteBuffer bytebuff)
        {
            using (var pakcetpool = new PacketPool<GS_ACCUMPAYMENT_POINT_SET_ACK>())
            {
                // Sent when a product is bought, per the comment above. Result 0 updates the
                // stored point info and any visible store dialogs; result -10 only shows the
                // reward mail notice.
                GS_ACCUMPAYMENT_POINT_SET_ACK ack = PROTOCOL.FLATBUFFERS.GS_ACCUMPAYMENT_POINT_SET_ACK.GetRootAsGS_ACCUMPAYMENT_POINT_SET_ACK(bytebuff, pakcetpool.NewPacket());
                if (ack.Result == 0)
                {
                    int addPoint = ack.AddedPaymentPoint;
                    int beforePoint = ack.BeforePaymentPoint;
                    int afterPoint = ack.AfterPaymentPoint;
                    int step = ack.RewardStep;
                    long time = ack.ExpireTime;

                    // Only the after-purchase total is stored as the new point value, together
                    // with the reward step and expire time.
                    NrTSingleton<global::User>.Instance.AccumPaymentInfo.SetAccumPaymentInfo(afterPoint, step, time);

                    // A non-empty reward list shows a popup saying that the rewards were sent by
                    // mail.
                    if (0 < ack.RewardListLength)
    				{
                        PublicUIMethod.AddPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_ACCUMULATE_REWARD_GET_MAIL_MESSAGE")));
                    }

                    //상점 정보 업데이트를 위해서...
                    StoreApackageDlg dlg = UIFormManager.Instance.GetUIForm<StoreApackageDlg>("StoreApackageDlg", "UI Root");
                    // Only store dialogs that exist and are visible receive the whole ack so they
                    // can redraw.
                    if (dlg != null && true == dlg.Visible)
                    {
                        dlg.AckAccumPointAdd(ack);
                    }
                    StoreGoldDlg goldDlg = UIFormManager.Instance.GetUIForm<StoreGoldDlg>("StoreGoldDlg", "UI Root");
                    if (goldDlg != null && true == goldDlg.Visible)
                    {
                        goldDlg.AckAccumPointAdd(ack);
                    }
                }
                else if (ack.Result == -10)
                {
                    // For result -10, the stored point info and the store dialogs are left
                    // unchanged.
                    if (0 < ack.RewardListLength)
                    {
                        PublicUIMethod.AddPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_ACCUMULATE_REWARD_GET_MAIL_MESSAGE")));
                    }
                }
            }
        }

        /// <summary>
        /// The handler body is empty, but it is still registered, so the dispatcher consumes this
        /// packet and returns its size.
        /// </summary>
        public static void GS_ACTIVE_SKILL_COMPLETE_NFY(ByteBuffer bytebuff)
        {
        }

        public static void GS_ACTIVE_SKILL_USE_ACK(ByteBuffer bytebuff)
        {
            using (var pakcetpool = new PacketPool<GS_ACTIVE_SKILL_USE_ACK>())
            {
                GS_ACTIVE_SKILL_USE_ACK ack = PROTOCOL.FLATBUFFERS.GS_ACTIVE_SKILL_USE_ACK.GetRootAsGS_ACTIVE_SKILL_USE_ACK(bytebuff, pakcetpool.NewPacket());

                // On success the IntelligenceAgencyMainDlg is closed, a message is shown, the
                // skill record is updated, and a buff is added for the skill's kind and level.
                if (ack.Result == 0)
                {
                    UIFormManager.Instance.CloseUIForm<IntelligenceAgencyMainDlg>(string.Empty);
                    PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("TREASURE_SKILL_USE"));
                    NrTSingleton<ActiveSkillManager>.Instance.SkillUpdate(ack.SkillBase);
                    NrTSingleton<ActiveSkillManager>.Instance.AddBuff(ack.SkillBase.Kind, ack.SkillBase.Level);
                }
            }
        }

        public static void GS_ACTIVE_VIP_SKILL_ACK(ByteBuffer bytebuff)
        {
            using (var pakcetpool = new PacketPool<GS_ACTIVE_VIP_SKILL_ACK>())
            {
                GS_ACTIVE_VIP_SKILL_ACK ack = PROTOCOL.FLATBUFFERS.GS_ACTIVE_VIP_SKILL_ACK.GetRootAsGS_ACTIVE_VIP_SKILL_ACK(bytebuff, pakcetpool.NewPacket());
                if (ack.Result == 0)
                {
                    // The active flag and the start and complete times are stored only when the
                    // activation succeeded.
                    NrTSingleton<global::User>.Instance.vipInfo.SetActiveBuff(true);
                    NrTSingleton<global::User>.Instance.vipInfo.StartGameTime = ack.StartTime;
                    NrTSingleton<global::User>.Instance.vipInfo.CompleteGameTime = ack.CompleteTime;
                    // ResultGold above zero is assigned as the user's new gold total; otherwise
                    // the item entry is set instead. Example: ResultGold 500 makes Gold 500 and
                    // leaves Inventory untouched, while ResultGold 0 sets ResultItemKind to
                    // ResultItemCount.
                    if (ack.ResultGold > 0)
                    {
                        NrTSingleton<global::User>.Instance.Gold = ack.ResultGold;
                    }
                    else
                    {
                        NrTSingleton<Inventory>.Instance.SetItem(ack.ResultItemKind, ack.ResultItemCount);
                    }

                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    if (alarmDlg != null)
                        alarmDlg.Set(NTextManager.Instance.GetText("VIP_SKILL_USE"), "item_VIP_Point", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Item_new", string.Empty);

                    // MainItemDlg is refreshed only if FindUIForm already finds it and it is
                    // visible.
                    if (UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg") != null)
                    {
                        MainItemDlg dlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
                        if (dlg != null && true == dlg.Visible)
                        {
                            dlg.UpdateItemData(ack.ResultItemKind);
                        }
                    }
                    VIPDlg2 vipDlg = UIFormManager.Instance.FindUIForm<VIPDlg2>("VIPDlg");
                    if (vipDlg != null && vipDlg.Visible == true)
                    {
                        vipDlg.UpdateUIData();
                    }
                    // The VIP shop dialog is looked up under the name "VIPShopDlg", and Open is
                    // called on it only while it is visible.
                    VipActiveItemUseDlg shopDlg = UIFormManager.Instance.FindUIForm<VipActiveItemUseDlg>("VIPShopDlg");
                    if (shopDlg != null && shopDlg.Visible == true)
                    {
                        shopDlg.Open();
                    }
                }
            }
        }

        public static void GS_ACTIVE_VIP_SKILL_COMPLETE_NFY(ByteBuffer bytebuff)
        {
            using (var pakcetpool = new PacketPool<GS_ACTIVE_VIP_SKILL_COMPLETE_NFY>())
            {
                GS_ACTIVE_VIP_SKILL_COMPLETE_NFY nfy = PROTOCOL.FLATBUFFERS.GS_ACTIVE_VIP_SKILL_COMPLETE_NFY.GetRootAsGS_ACTIVE_VIP_SKILL_COMPLETE_NFY(bytebuff, pakcetpool.NewPacket());

                // On result 0, any visible VIP dialog is refreshed first, and the user's
                // active-buff flag is cleared after that.
                if (nfy.Result == 0)
                {
                    VIPDlg2 vipDlg = UIFormManager.Instance.FindUIForm<VIPDlg2>("VIPDlg");
                    if (vipDlg != null && vipDlg.Visible == true)
                    {
                        vipDlg.UpdateUIData();
                    }

                    NrTSingleton<global::User>.Instance.vipInfo.SetActiveBuff(false);

                }
            }
        }

        public static void GS_AIRCRAFT_GET_ACK(ByteBuffer bytebuff)
        {
    		using (var pakcetpool = new PacketPool<GS_AIRCRAFT_GET_ACK>())
            {
    			// The packet root is read, and the pool is released when the using block ends.
    			GS_AIRCRAFT_GET_ACK get = PROTOCOL.FLATBUFFERS.GS_AIRCRAFT_GET_ACK.GetRootAsGS_AIRCRAFT_GET_ACK(bytebuff, pakcetpool.NewPacket());
               
            }
        }

    }
}
