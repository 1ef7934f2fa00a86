using System;
using System.Collections;
using System.Collections.Generic;
using Datas;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using UnityEngine;

namespace EVENT
{
    /// <summary>
    /// The events the server runs: the running list (each an IEvent with its period, the power
    /// ranking one its own kind), the listed notices, the season events, and the daily event with
    /// its days, points and reward steps.
    /// </summary>
    public class EventManager : NrTSingleton<EventManager>
    {
        /// <summary>
        /// The days of the daily event, Monday first, as the week's day numbers run.
        /// </summary>
        public enum DAILY_EVENT_DAY
        {
            MONDAY = 1,
            TUESDAY,
            WEDNESDAY,
            THURSDAY,
            FRIDAY,
            SATURDAY,
            SUNDAY,
        }

        // The running events by their id.
        readonly Dictionary<long, IEvent> _runningEvents = new Dictionary<long, IEvent>();

        /// <summary>
        /// The listed events by their index, as the event list shows them.
        /// </summary>
        public Dictionary<long, EventData> _eventData = new Dictionary<long, EventData>();

        // The daily event's data by its day number.
        readonly Dictionary<int, DailyEventData> _dailyEventDatas = new Dictionary<int, DailyEventData>();

        readonly List<SeasonEventData> _seasonEvents = new List<SeasonEventData>();

        public long dailyEventPoint = 0;
        public int dailyEventRewardStep = 0;
        public long dailyEventWeeklyPoint = 0;

        private EventManager()
        {
        }

        /// <summary>
        /// After the login: asks for the running events and the season events.
        /// </summary>
        public void Init()
        {
            _runningEvents.Clear();
            EventPowerRankingProp = null;
            Send_GS_EVENT_RUNNING_LIST_GET_REQ();
            Send_GS_SEASON_EVENT_LIST_REQ();
        }

        #region running events

        /// <summary>
        /// The running power ranking event, or null.
        /// </summary>
        public EventPowerRanking EventPowerRankingProp { get; private set; }

        public void Send_GS_EVENT_RUNNING_LIST_GET_REQ()
        {
            NFlatBufferBuilder.SendBytes<GS_EVENT_RUNNING_LIST_GET_REQ>(ePACKET_ID.GS_EVENT_RUNNING_LIST_GET_REQ, ePACKET_ID.GS_EVENT_RUNNING_LIST_GET_ACK, () =>
            {
                GS_EVENT_RUNNING_LIST_GET_REQ.StartGS_EVENT_RUNNING_LIST_GET_REQ(NFlatBufferBuilder.FBB);
                return GS_EVENT_RUNNING_LIST_GET_REQ.EndGS_EVENT_RUNNING_LIST_GET_REQ(NFlatBufferBuilder.FBB);
            }, false);
        }

        /// <summary>
        /// The server's running list replaces the one held. The power ranking event is kept as
        /// itself, so it asks for its ranking.
        /// </summary>
        public void NotifyRunningList(GS_EVENT_RUNNING_LIST_GET_ACK ack)
        {
            _runningEvents.Clear();
            EventPowerRankingProp = null;
            for (int i = 0; i < ack.RunningEventKindLength; ++i)
            {
                EVENT_SCHEDULER scheduler = ack.GetRunningEventKind(i);
                if (scheduler == null)
                    continue;
                IEvent runningEvent;
                if ((EVENT_TYPE)scheduler.EventType == EVENT_TYPE.EVENT_TYPE_RANKING_POWER)
                {
                    EventPowerRankingProp = new EventPowerRanking(scheduler);
                    runningEvent = EventPowerRankingProp;
                }
                else
                {
                    runningEvent = new IEvent(scheduler);
                }
                _runningEvents[scheduler.EventID] = runningEvent;
            }
            if (_showListOnAnswer)
            {
                _showListOnAnswer = false;
                ShowEventList();
            }
        }

        // The event list waits for the running list the player asked for.
        bool _showListOnAnswer = false;

        /// <summary>
        /// The player asks for the event list: the running events are asked for again and listed
        /// when they come.
        /// </summary>
        public void Send_GS_EVENT_LIST_REQ()
        {
            _showListOnAnswer = true;
            Send_GS_EVENT_RUNNING_LIST_GET_REQ();
        }

        /// <summary>
        /// The server's event list answer: the running events held are listed.
        /// </summary>
        public void ServerGet_GS_EVENT_LIST_ACK(GS_EVENT_LIST_ACK ack)
        {
            ShowEventList();
        }

        /// <summary>
        /// The server tells that its events have changed: the running list is asked for again.
        /// </summary>
        public void NotifyMessage(EVENT_MESSAGE message)
        {
            NDream.WDebug.FLog("event message " + (int)message);
            Send_GS_EVENT_RUNNING_LIST_GET_REQ();
        }

        // The listed events are the running ones, by their id; the event list shows them.
        void ShowEventList()
        {
            _eventData.Clear();
            foreach (IEvent runningEvent in _runningEvents.Values)
            {
                EVENT_SCHEDULER s = runningEvent.runningEvent;
                // The daily event's row (its day is the SubKind) shows the points and reward step
                // held and its day's point grades of the mission table.
                long point = 0, step = 0, grades = 0;
                if ((EVENT_TYPE)s.EventType == EVENT_TYPE.EVENT_TYPE_EVERYDAY)
                {
                    DailyEventMissionInfoData day = DailyEventMissionInfo.Find(s.SubKind, NrTSingleton<Territory>.Instance.GetCastleLevel());
                    grades = day != null ? day.PointGradeLength : 0;
                    point = dailyEventPoint;
                    step = dailyEventRewardStep;
                }
                _eventData[s.EventID] = new EventData(s.EventID, s.Kind, (EVENT_TYPE)s.EventType, TKString.BytesString(s.GetEventNameBytes()),
                    TKString.BytesString(s.GetEventDescBytes()), TKString.BytesString(s.GetEventImageBytes()), s.WaitingTime, s.ResultTime,
                    s.StartTime, s.EndTime, s.SubKind, point, step, 0, grades);
            }
            EventListDlg dlg = UIFormManager.Instance.FindUIForm<EventListDlg>("EventListDlg");
            if (dlg == null)
                dlg = UIFormManager.Instance.OpenUIForm<EventListDlg>("EventListDlg", "UI Root", true);
            if (dlg != null)
                dlg.Update_EventList();
        }

        /// <summary>
        /// The running event of a type, or null.
        /// </summary>
        public IEvent Get(EVENT_TYPE type)
        {
            foreach (IEvent runningEvent in _runningEvents.Values)
            {
                if ((EVENT_TYPE)runningEvent.runningEvent.EventType == type)
                    return runningEvent;
            }
            return null;
        }

        #endregion

        #region season events

        public void Send_GS_SEASON_EVENT_LIST_REQ()
        {
            long uid = NrTSingleton<User>.Instance.UID;
            NFlatBufferBuilder.SendBytes<GS_SEASON_EVENT_LIST_REQ>(ePACKET_ID.GS_SEASON_EVENT_LIST_REQ, ePACKET_ID.GS_SEASON_EVENT_LIST_ACK, () =>
            {
                GS_SEASON_EVENT_LIST_REQ.StartGS_SEASON_EVENT_LIST_REQ(NFlatBufferBuilder.FBB);
                GS_SEASON_EVENT_LIST_REQ.AddUID(NFlatBufferBuilder.FBB, uid);
                return GS_SEASON_EVENT_LIST_REQ.EndGS_SEASON_EVENT_LIST_REQ(NFlatBufferBuilder.FBB);
            }, false);
        }

        /// <summary>
        /// The season events the server lists replace those held.
        /// </summary>
        public void ServerGet_GS_SEASON_EVENT_LIST_ACK(GS_SEASON_EVENT_LIST_ACK ack)
        {
            _seasonEvents.Clear();
            for (int i = 0; i < ack.EventInfoLength; ++i)
            {
                SEASON_EVENT_INFO info = ack.GetEventInfo(i);
                if (info == null)
                    continue;
                _seasonEvents.Add(new SeasonEventData(info.Kind, TKString.BytesString(info.GetTitleBytes()), TKString.BytesString(info.GetIconNameBytes()),
                    TKString.BytesString(info.GetSubTitleBytes()), TKString.BytesString(info.GetSummaryBytes()), info.StartTime, info.CompleteTime,
                    TKString.BytesString(info.GetAtlasNameBytes()), info.IsCompleted != 0));
            }
        }

        /// <summary>
        /// A season event's detail: its title, summary and image as the server sends them now.
        /// </summary>
        public void Get_GS_SEASON_EVENT_DETAIL_INFO_ACK(GS_SEASON_EVENT_DETAIL_INFO_ACK ack)
        {
            foreach (SeasonEventData season in _seasonEvents)
            {
                if (season._kind != ack.Kind)
                    continue;
                season._title = TKString.BytesString(ack.GetTitleBytes());
                season._summary = TKString.BytesString(ack.GetExplainBytes());
                season._icon = TKString.BytesString(ack.GetImageBytes());
            }
        }

        /// <summary>
        /// The season event's free gold may be claimed: a season event runs now and the last
        /// claim was on an earlier day (server UTC dates).
        /// </summary>
        public bool Get_Season_Event_Free_Gold_Time_Check()
        {
            long now = PublicMethod.GetUTCDueDay(0L);
            bool running = false;
            foreach (SeasonEventData season in _seasonEvents)
            {
                if (season._startTime <= now && now < season._completeTime)
                    running = true;
            }
            if (!running)
                return false;
            DateTime today = PublicMethod.GetDueDate_Utc(now).Date;
            DateTime claimed = PublicMethod.GetDueDate_Utc(NrTSingleton<User>.Instance.SeasonEventFreeItemRewardedTime).Date;
            return claimed < today;
        }

        public List<SeasonEventData> GetSeasonEvents()
        {
            return _seasonEvents;
        }

        #endregion

        #region daily event

        /// <summary>
        /// The days the daily event runs this week (five or six).
        /// </summary>
        public int DAILY_EVENT_DAY_COUNT
        {
            get { return _dailyEventDatas.Count; }
        }

        /// <summary>
        /// Keeps one day's data of the daily event.
        /// </summary>
        public void SetDailyEventData(DailyEventData data)
        {
            _dailyEventDatas[data.Week] = data;
        }

        /// <summary>
        /// The server's daily event state: the days of the event are the mission table's days, each
        /// with the point grades and rewards of its row for the castle's level; the day the server
        /// names is a day of the event.
        /// </summary>
        public void AddDailyEventData(GS_DAILY_EVENT_DATA_GET_ACK ack)
        {
            for (int i = 0; i < Datas.DailyEventMissionInfo.Length; ++i)
            {
                int day = Datas.DailyEventMissionInfo.Get(i).Mission;
                if (_dailyEventDatas.ContainsKey(day))
                    continue;
                Datas.DailyEventMissionInfoData row = Datas.DailyEventMissionInfo.Find(day, NrTSingleton<Territory>.Instance.GetCastleLevel());
                DailyEventData data = new DailyEventData { Week = day, name = row.Name, desc = row.Desc, pointDetail = row.PointDetail, imageUrl = row.ImageURL };
                for (int j = 0; j < row.PointGradeLength; ++j)
                {
                    data.pointGrade.Add(row.GetPointGrade(j));
                    DailyEventReward reward = new DailyEventReward();
                    if (j < row.RewardLength)
                    {
                        reward.rewardKind.Add(row.GetReward(j).Key);
                        reward.rewardCount.Add(row.GetReward(j).Value);
                    }
                    data.reward.Add(reward);
                }
                SetDailyEventData(data);
            }
            if (!_dailyEventDatas.ContainsKey(ack.CurWeek))
                SetDailyEventData(new DailyEventData { Week = ack.CurWeek });
        }

        public DailyEventData GetDailyEventData(int weekDay)
        {
            DailyEventData data;
            return _dailyEventDatas.TryGetValue(weekDay, out data) ? data : null;
        }

        /// <summary>
        /// Today's day number on the game clock, Monday 1; the days after the last event day
        /// belong to it.
        /// </summary>
        public int CurrentWeekDay()
        {
            DayOfWeek day = PublicMethod.GetDueDate(PublicMethod.GetDueDay(0L)).DayOfWeek;
            int weekDay = day == DayOfWeek.Sunday ? (int)DAILY_EVENT_DAY.SUNDAY : (int)day;
            if (DAILY_EVENT_DAY_COUNT > 0 && weekDay > DAILY_EVENT_DAY_COUNT)
                weekDay = DAILY_EVENT_DAY_COUNT;
            return weekDay;
        }

        public DailyEventData GetCurrentDailyEventData()
        {
            return GetDailyEventData(CurrentWeekDay());
        }

        public long GetCurrentDailyEventPoint()
        {
            return dailyEventPoint;
        }

        public void PointUpdate(long dailyPoint, long weeklyPoint)
        {
            dailyEventPoint = dailyPoint;
            dailyEventWeeklyPoint = weeklyPoint;
        }

        /// <summary>
        /// Today's points have reached a reward step not taken yet.
        /// </summary>
        public bool IsExistRewards()
        {
            DailyEventData data = GetCurrentDailyEventData();
            if (data == null)
                return false;
            int reached = 0;
            foreach (int grade in data.pointGrade)
            {
                if (dailyEventPoint >= grade)
                    ++reached;
            }
            return reached > dailyEventRewardStep;
        }

        /// <summary>
        /// Loads an event picture from url into info's first texture, then calls back with the
        /// bytes and the error (null when it loaded). folder names the kind of picture for the log.
        /// </summary>
        public void ImageLoad(_ImageInfo info, string folder, string url, Action<byte[], string> onLoaded)
        {
            Util.StaticCoroutine.DoCoroutine(CoImageLoad(info, folder, url, onLoaded));
        }

        IEnumerator CoImageLoad(_ImageInfo info, string folder, string url, Action<byte[], string> onLoaded)
        {
            if (string.IsNullOrEmpty(url))
            {
                if (onLoaded != null)
                    onLoaded(null, "no url");
                yield break;
            }
            using (WWW www = new WWW(url))
            {
                yield return www;
                if (string.IsNullOrEmpty(www.error))
                {
                    info.image_path = url;
                    info.realImageTexture1 = www.texture;
                }
                else
                {
                    NDream.WDebug.FLogWarning(string.Format("event image ({0}) {1}: {2}", folder, url, www.error));
                }
                if (onLoaded != null)
                    onLoaded(www.bytes, www.error);
            }
        }

        #endregion
    }
}
