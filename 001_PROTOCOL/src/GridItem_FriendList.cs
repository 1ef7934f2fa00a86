/*
 * Shows one platform friend in a grid entry and handles sending presents and claiming rewards.
 * GridItem_FacebookFriendListInfo wraps a PlatformFriendInfo and keeps a back-reference to the
 * grid item showing it, so UpdateSelf on the info redraws that item. UpdateSelf loads the picture
 * and shows each label only when its value is present. It also refreshes the reward buttons and,
 * once per friend, asks the server for fuller info. The first pending reward decides the button.
 * Heart or stamina rewards make it a "get gift" button, any other reward shows the bonus button,
 * and with no reward it sends a present, greyed within 24 hours of the last one.
 */
using UnityEngine;
using System;
using PROTOCOL.GAME;
using ValtaNix;

public class GridItem_FacebookFriendListInfo : InfinityGridItemInfo
{
    public PlatformFriendInfo platformFriendInfo;
    /// <summary>
    /// The grid item bound to this info in SetGridData. UpdateSelf uses the UnityEngine.Object bool
    /// test, which skips a null or destroyed item.
    /// </summary>
    public GridItem_FriendList ownerGridItem = null;

    public GridItem_FacebookFriendListInfo()
    {
    }

    public void Set(PlatformFriendInfo friend)
    {
        platformFriendInfo = friend;
    }

    public void UpdateSelf()
    {
        if (ownerGridItem)
        {
            ownerGridItem.UpdateSelf();
        }
    }
};

public class GridItem_FriendList : InfinityGridItem
{
    /// <summary>
    /// Reward type codes compared with RewardType. Only these two get the gift button and the count
    /// checks in RequestReward.
    /// </summary>
    private const int REWARD_TYPE_HEART = 4;
    private const int REWARD_TYPE_STAMINA = 5;

    private GridItem_FacebookFriendListInfo _info = null;


    public enum Components
    {
        Sprite_RecommendFriend,
        Sprite_FacebookPicture,
        Label_CastleNum,
        Label_LastDateNum,
        Button_Bonus,
        Button_Gift,
        Label_FacebookID,
        Label_ONEID,
        Label_ServerNum,
        Label_Gift,
        Label_GetBonus,
    }

    public GridItem_FriendList()
        : base()
    {
    }

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        this.BindEvent<UIButton>(Components.Button_Bonus, OnClick_Bonus);
        this.BindEvent<UIButton>(Components.Button_Gift, OnClick_Gift);
    }

    public override void SetGridData(params object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_FacebookFriendListInfo;
        if (_info == null)
            return;
        // The back-reference lets GridItem_FacebookFriendListInfo.UpdateSelf reach this item.
        _info.ownerGridItem = this;

        UpdateSelf();
    }

    /// <summary>
    /// Requires _info to be set by SetGridData. It redraws every field from platformFriendInfo and
    /// starts an image download, which OnTextureDownComplete matches back by id.
    /// </summary>
    public void UpdateSelf()
    {
        // 업데이트
        // 텍스쳐
        SocialManager.Instance.DownloadImage(_info.platformFriendInfo.PlatformID, OnTextureDownComplete);

        //추천친구
        SetActive(Components.Sprite_RecommendFriend, _info.platformFriendInfo.recommendFriend);

        //페이스북 아이디
        if (string.IsNullOrEmpty(_info.platformFriendInfo.PlatformName))
        {
            SetActive(Components.Label_FacebookID, false);
        }
        else
        {
            SetActive(Components.Label_FacebookID, true);
        }
        // The text is written even when the label is hidden, so the label never keeps the previous
        // friend's value.
        SetText(Components.Label_FacebookID, _info.platformFriendInfo.PlatformName);

        //원스토어 아이디
        if (string.IsNullOrEmpty(_info.platformFriendInfo.LordName))
        {
            SetActive(Components.Label_ONEID, false);
        }
        else
        {
            SetActive(Components.Label_ONEID, true);
        }
        SetText(Components.Label_ONEID, _info.platformFriendInfo.LordName);

        ///성주레벨
        SetText(Components.Label_CastleNum, PublicUIMethod.GetLevelString(_info.platformFriendInfo.LordLevel));

        //마지막 접속시간
        if (_info.platformFriendInfo.LastConnectTime > 0)
        {
            SetActive(Components.Label_LastDateNum, true);
        }
        else
        {
            SetActive(Components.Label_LastDateNum, false);
        }
        // The last-connect label shows only for times above 0, but its text is still refreshed.
        SetText(Components.Label_LastDateNum, PublicUIMethod.GetRelativeTimeString(_info.platformFriendInfo.LastConnectTime));

        //서버
        if (_info.platformFriendInfo.ServerID > 0)
        {
            SetActive(Components.Label_ServerNum, true);
        }
        else
        {
            SetActive(Components.Label_ServerNum, false);
        }
        // Formats the server as "#12" for ServerID 12.
        SetText(Components.Label_ServerNum, string.Format("#{0}", _info.platformFriendInfo.ServerID));
        UILabel label = GetControl<UILabel>(Components.Label_ServerNum);
        if (label)
        {
            // Updates the anchors after the text changes so that anchored widgets follow the new
            // label size.
            label.UpdateAnchors();
        }

        // 보상
        UpdateRewardBtn();

        // The flag is cleared before sending, so repeated UpdateSelf calls (one follows every
        // click) send the info request only once per friend.
        if(_info.platformFriendInfo.NeedRequestInfo)
        {
            _info.platformFriendInfo.NeedRequestInfo = false;
            RequestPlatformInfo(_info.platformFriendInfo.SN);
        }
    }

    void UpdateRewardBtn()
    {
        // Only the first entry of RewardList decides the buttons.
        if (_info.platformFriendInfo.RewardList.Count > 0)
        {
            PlatformRewardInfo reward = _info.platformFriendInfo.RewardList[0];
            if (reward.RewardType == REWARD_TYPE_HEART || reward.RewardType == REWARD_TYPE_STAMINA)
            {
                SetText(Components.Label_Gift, NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_GIFT"));
                SetActive(Components.Button_Gift, true);
                SetActive(Components.Button_Bonus, false);
            }
            else
            {
                SetActive(Components.Button_Bonus, true);
                SetActive(Components.Button_Gift, false);
            }
        }
        else
        {
            SetText(Components.Label_Gift, NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_SEND_GIFT"));
            SetActive(Components.Button_Bonus, false);
            SetActive(Components.Button_Gift, true);
            // When sending is blocked the button stays visible but greyed. OnClick_Gift checks
            // CanSendPresent again before sending.
            if (CanSendPresent() == false)
            {
                GetControl<UISprite>(Components.Button_Gift).gray = true;
            }
            else
            {
                GetControl<UISprite>(Components.Button_Gift).gray = false;
            }
        }
    }

    /// <summary>
    /// Returns false only when PresentReceiveTime is nonzero and leftUTCSeconds of
    /// PresentReceiveTime plus 86400 seconds is above 0. A time of 0 always allows sending.
    /// </summary>
    bool CanSendPresent()
    {
        //24시간 후 체크
        float t = PublicMethod.leftUTCSeconds(_info.platformFriendInfo.PresentReceiveTime + (3600 * 24));
        if (t > 0 && _info.platformFriendInfo.PresentReceiveTime != 0)
        {
            return false;
        }
        return true;
    }

    void OnTextureDownComplete(Texture tex, string id)
    {
		// Ignores a download whose id differs from the current friend, as happens when this item
		// has been rebound to another friend before the image arrived.
		if (id == _info.platformFriendInfo.PlatformID)
        {
            UITexture label = GetControl<UITexture>(Components.Sprite_FacebookPicture);
            if (label)
            {
                label.mainTexture = tex;
            }
        }
    }

    void OnClick_Bonus()      
    {
        if (_info.platformFriendInfo.RewardList.Count > 0)
        {
            RequestReward();
        }
        // Redraws after the click whether or not a request went out.
        UpdateSelf();
    }

    void OnClick_Gift()      
    {
        if (_info.platformFriendInfo.RewardList.Count > 0)
        {
            RequestReward();
        }
        else
        {
            if (CanSendPresent())
            {
                //선물주기    
                PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                // The success popup is shown before the request is sent, and the request carries
                // only the friend's PlatformID.
                popup.Set(string.Format(NTextManager.Instance.GetText("UI_FACEBOOK_SEND_GIFT_SUCCESS_MESSAGE"), _info.platformFriendInfo.PlatformName), "icon_Facebook_AlarmMark", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty); 
                Func<object> makePacket = () => PROTOCOL.FLATBUFFERS.GS_PLATFORM_SEND_PRESENT_REQ.CreateGS_PLATFORM_SEND_PRESENT_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                    PROTOCOL.FLATBUFFERS.GS_PLATFORM_SEND_PRESENT_REQ.CreateFriendPlatformIDVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(_info.platformFriendInfo.PlatformID)));//fb 아이디만 보낸다.
                FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_PLATFORM_SEND_PRESENT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_PLATFORM_SEND_PRESENT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_PLATFORM_SEND_PRESENT_ACK, makePacket, false);
                // The send time is set locally right after sending. The UpdateSelf call at the end
                // of the handler then greys the button without waiting for the ack.
                _info.platformFriendInfo.PresentReceiveTime = PublicMethod.GetDueDay(0);
            }
        }
        UpdateSelf();
    }

    void RequestReward()   
    {
        if (_info.platformFriendInfo.RewardList.Count > 0)
        {
            PlatformRewardInfo reward = _info.platformFriendInfo.RewardList[0];
            if (reward.RewardType == REWARD_TYPE_STAMINA || reward.RewardType == REWARD_TYPE_HEART)
            {
                // Stamina rewards use FriendSupportRewardCount and heart rewards use
                // FriendActivityRewardCount. At 50 or more, error 6094 is reported and nothing is
                // sent.
                int count = 0;
                if (reward.RewardType == REWARD_TYPE_STAMINA)
                {
                    count = NrTSingleton<User>.Instance.FriendSupportRewardCount;
                }
                else
                {
                    count = NrTSingleton<User>.Instance.FriendActivityRewardCount;
                }
                if (count >= 50)
                {
                    ErrorNetworkHandler.OnError(6094);
                    return;
                }
                if (reward.RewardType == REWARD_TYPE_STAMINA)
                {
                    // A stamina reward is also refused with error 6091 while the lord's stamina is
                    // full.
                    if (NrTSingleton<User>.Instance.LORD.IsFullStamina())
                    {
                        ErrorNetworkHandler.OnError(6091);
                        return;
                    }
                }
            }
            // The reward is removed through SocialManager and a loading spinner is shown before
            // the claim request goes out.
            SocialManager.Instance.DeleteReward(reward.PlatformRewardID);
            PublicUIMethod.ShowLoadingSpin(true);
            Func<object> makePacket = () => PROTOCOL.FLATBUFFERS.GS_PLATFORM_REWARD_REQUEST_REQ.CreateGS_PLATFORM_REWARD_REQUEST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _info.platformFriendInfo.RewardList[0].PlatformRewardID);
            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_PLATFORM_REWARD_REQUEST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_PLATFORM_REWARD_REQUEST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_PLATFORM_REWARD_REQUEST_ACK, makePacket, false);
        }        
    }

    void RequestPlatformInfo(long SN)
    {
        // Asks the server for this friend's info by SN and does not wait for the ack here.
        Func<object> makePacket = () => PROTOCOL.FLATBUFFERS.GS_PLATFORM_FRIEND_INFO_GET_REQ.CreateGS_PLATFORM_FRIEND_INFO_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, SN);
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_PLATFORM_FRIEND_INFO_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_PLATFORM_FRIEND_INFO_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_PLATFORM_FRIEND_INFO_GET_ACK, makePacket, false);
    }
}
