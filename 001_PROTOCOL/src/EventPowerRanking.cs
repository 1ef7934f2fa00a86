/*
 * Tracks the power-ranking event. Constructing it enables the rank popup, lengthens the period by
 * the scheduler's result time and sends a ranking request. Set stores the reply, raises the shared
 * Init flag and notifies OnChangeEvent subscribers unless the ranking list is empty.
 */
using System;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

public class EventPowerRanking : EVENT.IEvent
{
    public static event Action<EventPowerRanking> OnChangeEvent;

    /// <summary>
    /// Static and shared by every instance; Set turns it on and this class never turns it off.
    /// </summary>
    public static bool Init = false;

    public EventPowerRanking(EVENT_SCHEDULER runningEvent) : base(runningEvent)
    {
        EventDetailPowerRankingDlg.RankEventPopupEnable = true;
        
        IsReward = false;
        MyPoint = 0;
        MyRank = 0;
        // Lengthens the period so that ValidationCheck stays PROCESSING through the result window.
        Period.SetResultTime(runningEvent.ResultTime);
        RequestEventInfo();
    }

    public bool IsReward { get; private set; }
    public long MyPoint { get; private set; }
    public int MyRank { get; private set; }
    public List<RANKING.RankingInfo> RankingList { get; private set; }
    /// <summary>
    /// Uses IsEnd, which ignores the result window, so the event stops being enabled at EndTime
    /// even while results remain visible.
    /// </summary>
    public bool IsEnable => IsReward == false && Period.IsEnd(PublicMethod.GetDueDay(0L)) == false;

    public void RequestEventInfo()
    {
        var fbb = FlatBuffers.NFlatBufferBuilder.FBB;
        System.Func<object> func = () =>
        {
            GS_RANKEVENT_POWER_GET_REQ.StartGS_RANKEVENT_POWER_GET_REQ(fbb);
            return GS_RANKEVENT_POWER_GET_REQ.EndGS_RANKEVENT_POWER_GET_REQ(fbb);
        };

        // Sends an empty request that is paired with its acknowledgement packet ID.
        FlatBuffers.NFlatBufferBuilder.SendBytes<GS_RANKEVENT_POWER_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_RANKEVENT_POWER_GET_REQ,
            PROTOCOL.GAME.ID.ePACKET_ID.GS_RANKEVENT_POWER_GET_ACK, func, false);
    }

    internal void Set(bool isReward, long myPoint, int myRank, List<RANKING.RankingInfo> rankingList)
    {
        IsReward = isReward;
        MyPoint = myPoint;
        MyRank = myRank;
        RankingList = rankingList;
        Init = true;
        // Fields and Init are already updated here, so an empty list only suppresses the change
        // notification.
        if (RankingList.Count <= 0)
        {
            Debug.LogError("Empty Battle RankingList");
            return;
        }
        
        if (OnChangeEvent != null)
        {
            OnChangeEvent.Invoke(this);
        }        
    }
}
