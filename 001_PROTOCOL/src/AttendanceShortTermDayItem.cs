using UnityEngine;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using PROTOCOL.GAME.ID;

/// <summary>
/// Panel of one of the first six event days (the seventh is AttendanceShortTermLastDay). Its
/// controls carry the day as a two-digit suffix, e.g. Label_Day_03 for day 3. It shows the day's
/// reward as upcoming, claimable or claimed, each state with its own group.
/// </summary>
public class AttendanceShortTermDayItem : UIControl
{
    public enum state
    {
        willreceive,
        receive,
        received
    }

    int _day = 0;
    Datas.EventAttendShortTermData _data;

    /// <summary>
    /// Sets the day this panel stands for (1 to 6), reads its reward and binds its claim button.
    /// </summary>
    public void SetCompIndex(int day)
    {
        _day = day;
        _data = Datas.EventAttendShortTerm.Get(_day - 1);

        BindEvent<UIButton>(Name("Btn_Receive"), OnClick_Receive);
    }

    string Name(string control)
    {
        return string.Format("{0}_{1:D2}", control, _day);
    }

    public void UpdateInfo()
    {
        if (_data == null)
            return;

        SetText(Name("Label_Day"), string.Format(NTextManager.Instance.GetText("UI_EVENT_OPENING_ORDER_NUM"), _day));

        state cur = GetCurState();
        SetActive(Name("WillReceive"), cur == state.willreceive);
        SetActive(Name("Receive"), cur == state.receive);
        SetActive(Name("Received"), cur == state.received);
        SetActive(Name("FX_UI_Day"), cur == state.receive);

        SetText(Name("Label_Name"), NTextManager.Instance.GetText(_data.RewardName));
        SetText(Name("Label_ItemNum"), _data.RewardCount.ToString());
        SetSprite(Name("Sprite_ItemImage"), _data.RewardAtlas, _data.RewardIcon);
    }

    /// <summary>
    /// From r, the number of rewards already received: claimed when r reaches this day,
    /// claimable when this is the next day and a reward can be received today, else upcoming.
    /// </summary>
    state GetCurState()
    {
        int r = User.Instance.attendanceShortTerm.ReceivedRewardCount;

        if (_day <= r)
            return state.received;

        if (r + 1 == _day && User.Instance.attendanceShortTerm.CanReceiveReward())
            return state.receive;

        return state.willreceive;
    }

    /// <summary>
    /// Claims the next reward, as the last day's panel does.
    /// </summary>
    void OnClick_Receive()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        System.Func<object> callBack = delegate()
        {
            object bytes = GS_ATTENDANCE_SHORT_TERM_SET_REQ.CreateGS_ATTENDANCE_SHORT_TERM_SET_REQ(NFlatBufferBuilder.FBB, User.Instance.UID, User.Instance.attendanceShortTerm.ReceivedRewardCount);
            return bytes;
        };

        NFlatBufferBuilder.SendBytes<GS_ATTENDANCE_SHORT_TERM_SET_REQ>(ePACKET_ID.GS_ATTENDANCE_SHORT_TERM_SET_REQ, ePACKET_ID.GS_ATTENDANCE_SHORT_TERM_SET_ACK, callBack, false);
    }
}
