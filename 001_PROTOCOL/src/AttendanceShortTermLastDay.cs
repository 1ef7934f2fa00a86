/*
 * Draws the seventh-day reward slot of the short-term attendance window. SetDataInfo loads table
 * entry 6 into _data, binds the claim buttons and draws the slot, and later UpdateInfo calls
 * redraw it. Each redraw first hides every state group. It then picks the item or unit layout from
 * the reward type, and one of three states from the user's received count, so that only that
 * state's group is shown. Clicking a claim button sends a set request to the server carrying the
 * current received count.
 */
using UnityEngine;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using PROTOCOL.GAME.ID;
using Datas;

public class AttendanceShortTermLastDay : UIControl
{
    /// <summary>
    /// Values match _data.RewardType; UpdateInfo draws any value other than 1 with the unit layout.
    /// </summary>
    public enum RewardType
    {
        item = 1,
        unit = 2
    }

    public enum Components
    {
        Label_Day_07,

        WillReceive_Unit_07,
        Label_Name_WillReceive_Unit_07,
        Label_Unit_Grade_WillReceive_Unit_07,
        Label_Unit_Tier_WillReceive_Unit_07,
        Sprite_Unit_WillReceive_Unit_07,

        Receive_Unit_07,
        Label_Name_Receive_Unit_07,
        Label_Unit_Grade_Receive_Unit_07,
        Label_Unit_Tier_Receive_Unit_07,
        Sprite_Unit_Receive_Unit_07,
        Btn_Recevie_Receive_Unit_07,

        Received_Unit_07,
        Label_Name_Received_Unit_07,
        Label_Unit_Grade_07_Received_Unit,
        Label_Unit_Tier_07_Received_Unit,
        Sprite_Unit_07_Received_Unit,

        WillReceive_Item_07,
        Label_Name_WillReceive_Item_07,
        Label_ItemNum_WillReceive_Item_07,
        Sprite_ItemImage_WillReceive_Item_07,
        Label_ItemVol_WillReceive_Item_07,

        Receive_Item_07,
        Btn_Receive_Item_07,
        Label_Receive_Item_07,

        Received_Item_07,
        Label_ItemNum_07_Received_Item,
        Sprite_ItemImage_07_Received_Item,
        Label_ItemVol_07_Received_Item,
        Label_Name_Received_Item_07,

        FX_UI_Day_07,
        FX_UI_Unit_07,
    }

    /// <summary>
    /// Display state of the slot: not yet claimable, claimable now, or already claimed.
    /// </summary>
    public enum state
    {
        willreceive,
        receive,
        received
    }

    /// <summary>
    /// Day number of this slot; the table entry is looked up by this day minus one, and the value
    /// also fills the day label.
    /// </summary>
    const int lastDay = 7;
    /// <summary>
    /// Stays null until SetDataInfo finds a table entry, and UpdateInfo does nothing while it is
    /// null.
    /// </summary>
    Datas.EventAttendShortTermData _data;

    public AttendanceShortTermLastDay()
    { }

    public override void Init(GameObject owner)
    {
        base.Init(owner);
    }

    protected override void InitControls()
    {
        this.BindControl<Components>();
    }

    /// <summary>
    /// Both claim buttons share one handler; SetDataInfo calls this only after a table entry is
    /// found.
    /// </summary>
    public void BindEvent()
    {
        this.BindEvent<UIButton>(Components.Btn_Recevie_Receive_Unit_07, OnClick_Receive);
        this.BindEvent<UIButton>(Components.Btn_Receive_Item_07, OnClick_Receive);
    }

    public void SetDataInfo()
    {
        // If entry 6 is missing, this returns before _data is set and before the buttons are
        // bound; UpdateInfo then leaves the panel as it is.
        EventAttendShortTermData data = Datas.EventAttendShortTerm.Get(lastDay - 1);
        if (data == null)
            return;

        _data = data;
        BindEvent();
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        if (_data == null)
            return;

        // Clearing every group first means only the group chosen below stays visible after a state
        // change, for example from claimable to claimed.
        InitActiveAll();

        // The localized format string receives 7 as its argument.
        SetText(Components.Label_Day_07, string.Format(NTextManager.Instance.GetText("UI_EVENT_OPENING_ORDER_NUM"), lastDay));

        // For example, RewardType 1 goes to UpdateItem, while 2, 0 or any other value goes to
        // UpdateUnit.
        RewardType rewardType = (RewardType)_data.RewardType;
        switch (rewardType)
        {
            case RewardType.item:
                {
                    UpdateItem();
                    break;
                }

            case RewardType.unit:
            default:
                {
                    UpdateUnit();
                    break;
                }
        }
    }

    /// <summary>
    /// Compares ReceivedRewardCount r with 7. An r of 7 or more gives received. An r of 6 gives
    /// receive only when CanReceiveReward returns true, and willreceive otherwise. Any r below 6
    /// gives willreceive. For example, r = 6 with a reward available shows the claim button.
    /// </summary>
    state GetCurState()
    {
        var t = User.Instance.attendanceShortTerm.AttendanceTime;
        var r = User.Instance.attendanceShortTerm.ReceivedRewardCount;

        state retState = state.willreceive;
        if (lastDay <= r)
        {
            retState = state.received;
        }
        else if (r + 1 == lastDay)
        {
            if (User.Instance.attendanceShortTerm.CanReceiveReward())
            {
                retState = state.receive;
            }
            else
            {
                retState = state.willreceive;
            }
        }
        else
        {
            retState = state.willreceive;
        }

        return retState;
    }

    void UpdateUnit()
    {
        // The default branch is not reached, because GetCurState returns only the three listed
        // states.
        switch(GetCurState())
        {
            case state.willreceive:
                OnState_willreceive_unit();
                break;
            case state.receive:
                OnState_receive_unit();
                break;
            case state.received:
                OnState_received_unit();
                break;
            default:
                break;
        }
    }

    void UpdateItem()
    {
        switch(GetCurState())
        {
            case state.willreceive:
                OnState_willreceive_item();
                break;
            case state.receive:
                OnState_receive_item();
                break;
            case state.received:
                OnState_received_item();
                break;
            default:
                break;
        }
    }

    void InitActiveAll()
    {
        SetActive(Components.WillReceive_Unit_07, false);
        SetActive(Components.Receive_Unit_07, false);
        SetActive(Components.Received_Unit_07, false);
        SetActive(Components.WillReceive_Item_07, false);
        SetActive(Components.Receive_Item_07, false);
        SetActive(Components.Received_Item_07, false);
        
        SetActive(Components.FX_UI_Day_07, false);
        
        // The unit effect is switched on for every unit-type redraw, whatever the state.
        if(_data.RewardType == (int)RewardType.unit)
        {
            SetActive(Components.FX_UI_Unit_07, true);
        }
    }

    void OnState_willreceive_item()
    {
        SetActive(Components.WillReceive_Item_07, true);
        SetText(Components.Label_Name_WillReceive_Item_07, NTextManager.Instance.GetText(_data.RewardName));
        SetText(Components.Label_ItemNum_WillReceive_Item_07, _data.RewardCount, false);
        SetSprite(Components.Sprite_ItemImage_WillReceive_Item_07, _data.RewardAtlas, _data.RewardIcon);
        // An empty RewardVolume hides the volume label, and the label is assigned the text either
        // way.
        if(_data.RewardVolume.Length == 0)
        {
            SetActive(Components.Label_ItemVol_WillReceive_Item_07, false);
        }
        else
        {
            SetActive(Components.Label_ItemVol_WillReceive_Item_07, true);
        }
        SetText(Components.Label_ItemVol_WillReceive_Item_07, _data.RewardVolume);
    }

    void OnState_receive_item()
    {
        // Reuses the pending layout to fill the name, count, icon and volume, then adds the claim
        // group, its button and the day effect on top.
        OnState_willreceive_item();
        SetActive(Components.Receive_Item_07, true);
        SetActive(Components.Btn_Receive_Item_07, true);
        SetActive(Components.FX_UI_Day_07, true);
    }

    void OnState_received_item()
    {
        SetActive(Components.Received_Item_07, true);
        SetText(Components.Label_Name_Received_Item_07, NTextManager.Instance.GetText(_data.RewardName));
        SetText(Components.Label_ItemNum_07_Received_Item, _data.RewardCount, false);
        SetSprite(Components.Sprite_ItemImage_07_Received_Item, _data.RewardAtlas, _data.RewardIcon);
        if(_data.RewardVolume.Length == 0)
        {
            SetActive(Components.Label_ItemVol_WillReceive_Item_07, false);
        }
        else
        {
            SetActive(Components.Label_ItemVol_WillReceive_Item_07, true);
        }
        SetText(Components.Label_ItemVol_07_Received_Item, _data.RewardVolume);

        if(_data.RewardType == (int)RewardType.unit)
        {
            SetActive(Components.FX_UI_Unit_07, false);
        }
    }

    void OnState_willreceive_unit()
    {
        SetActive(Components.WillReceive_Unit_07, true);
        SetText(Components.Label_Name_WillReceive_Unit_07, NTextManager.Instance.GetText(_data.RewardName));
        SetText(Components.Label_Unit_Grade_WillReceive_Unit_07, NTextManager.Instance.GetText(_data.RewardGrade));
        // Tier text comes from PublicUIMethod.GetTierString rather than from the localized text
        // table.
        SetText(Components.Label_Unit_Tier_WillReceive_Unit_07, PublicUIMethod.GetTierString(_data.RewardTier));
        SetSprite(Components.Sprite_Unit_WillReceive_Unit_07, _data.RewardAtlas, _data.RewardIcon);
    }

    /// <summary>
    /// Unlike the item path, this fills the claim group's own labels and shows no day effect.
    /// </summary>
    void OnState_receive_unit()
    {
        SetActive(Components.Receive_Unit_07, true);
        SetText(Components.Label_Name_Receive_Unit_07, NTextManager.Instance.GetText(_data.RewardName));
        SetText(Components.Label_Unit_Grade_Receive_Unit_07, NTextManager.Instance.GetText(_data.RewardGrade));
        SetText(Components.Label_Unit_Tier_Receive_Unit_07, PublicUIMethod.GetTierString(_data.RewardTier));
        SetSprite(Components.Sprite_Unit_Receive_Unit_07, _data.RewardAtlas, _data.RewardIcon);
        SetActive(Components.Btn_Recevie_Receive_Unit_07, true);
    }

    void OnState_received_unit()
    {
        SetActive(Components.Received_Unit_07, true);
        SetText(Components.Label_Name_Received_Unit_07, NTextManager.Instance.GetText(_data.RewardName));
        SetText(Components.Label_Unit_Grade_07_Received_Unit, NTextManager.Instance.GetText(_data.RewardGrade));
        SetText(Components.Label_Unit_Tier_07_Received_Unit, PublicUIMethod.GetTierString(_data.RewardTier));
        SetSprite(Components.Sprite_Unit_07_Received_Unit, _data.RewardAtlas, _data.RewardIcon);
    }

    void OnClick_Receive()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // The request body is built in a callback passed to SendBytes, and it reads the UID and
        // the current ReceivedRewardCount whenever that callback runs.
        System.Func<object> callBack = delegate()
        {
            object bytes = GS_ATTENDANCE_SHORT_TERM_SET_REQ.CreateGS_ATTENDANCE_SHORT_TERM_SET_REQ(NFlatBufferBuilder.FBB, User.Instance.UID, User.Instance.attendanceShortTerm.ReceivedRewardCount);
            return bytes;
        };

        // The request ID and the expected acknowledgement ID are passed together. This class does
        // not handle the acknowledgement, so the slot changes on screen only when UpdateInfo is
        // called again.
        NFlatBufferBuilder.SendBytes<GS_ATTENDANCE_SHORT_TERM_SET_REQ>(ePACKET_ID.GS_ATTENDANCE_SHORT_TERM_SET_REQ, ePACKET_ID.GS_ATTENDANCE_SHORT_TERM_SET_ACK, callBack, false);
    }
}
