// Stand-in for the game server's events: the running events are the event table's rows that it
// enables (EventInfo.json), running for the UTC day; the short-term attendance
// gives, once a UTC day, the next day's reward of the attendance table (EventAttendShortTerm.json,
// row by row) as items; the daily event's points and places are the players' points of today and of
// the week, ranked among the players, and last week's ranking by last week's points; the power
// ranking event ranks the players by the power event's points kept of them; the hell event gives
// the rewards of its achievement table's steps (HellEventAchievementInfo.json) one by one, as the
// player's hell event points reach them; the gold bonus (payback) event counts the gold the player
// bought during it; a supply box touched on the isle gives the empire event's reward.
using System;
using System.Collections.Generic;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>The attendance rewards taken (0 to 7).</summary>
        public int AttendanceRewardCount;
        /// <summary>From when the next attendance reward may be taken (UTC seconds; 0 at once).</summary>
        public long AttendanceTime;
        /// <summary>The daily event's points of today and of the week.</summary>
        public int DailyEventPoint, DailyEventWeeklyPoint;
        /// <summary>The week's points of last week, and the week (its Monday, UTC seconds) that the week's points belong to.</summary>
        public int DailyEventLastWeekPoint;
        public long DailyEventWeek = GameServer.WeekStart();
        /// <summary>The power ranking event's points: the battle power raised during the event (GameServer.BattlePowerMoved), since its power at the event's start and the day it started.</summary>
        public long PowerEventPoint, PowerEventStart, PowerEventDay;
        /// <summary>The hell event's points (nothing in the stand-in raises them yet) and its next reward step to take (1 to 3; 4 when all are taken).</summary>
        public int HellEventPoint, HellEventStep = 1;
        /// <summary>The gold bought during the gold bonus (payback) event: the billing stand-in answers unpaid, so nothing raises it.</summary>
        public long PaybackGold;
    }

    public sealed partial class GameServer
    {
        /// <summary>The result of an attendance taken again on the same day, or after the last day.</summary>
        public const int ATTENDANCE_REFUSED = (int)eRESULT.FAIL;

        const int ATTENDANCE_DAYS = 7;
        const int REWARD_TYPE_ITEM = 1;

        /// <summary>
        /// The running events: each row of the event table that is enabled. An event runs from the
        /// start of the UTC day to its end (its times are the real server's; the table holds
        /// none); a notice has no period (-1). The player is also told
        /// whether an attendance reward waits, which the home port's event button shows.
        /// </summary>
        void GS_EVENT_RUNNING_LIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            long day = Now() - Now() % 86400;
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            List<Offset<EVENT_SCHEDULER>> events = new List<Offset<EVENT_SCHEDULER>>();
            foreach (JObject row in Tables.Rows("EventInfo", "EventInfos"))
            {
                if (row["Enable"] == null || !(bool)row["Enable"])
                    continue;
                int index = (int)row["Index"];
                short type = (short)(int)row["Type"];
                bool notice = type == (short)Datas.EVENT_TYPE.EVENT_TYPE_NOTE;
                VectorOffset name = EVENT_SCHEDULER.CreateEventNameVector(fbb, TKString.StringBytes((string)row["Name"] ?? ""));
                VectorOffset desc = EVENT_SCHEDULER.CreateEventDescVector(fbb, TKString.StringBytes((string)row["Desc"] ?? ""));
                EVENT_SCHEDULER.StartEVENT_SCHEDULER(fbb);
                EVENT_SCHEDULER.AddServerID(fbb, user.ServerID);
                EVENT_SCHEDULER.AddEventID(fbb, index);
                EVENT_SCHEDULER.AddKind(fbb, index);
                EVENT_SCHEDULER.AddEventType(fbb, type);
                if (type == (short)Datas.EVENT_TYPE.EVENT_TYPE_EVERYDAY)
                    EVENT_SCHEDULER.AddSubKind(fbb, DailyEventDay());
                EVENT_SCHEDULER.AddIsRun(fbb, 1);
                EVENT_SCHEDULER.AddStartTime(fbb, notice ? -1 : day);
                EVENT_SCHEDULER.AddEndTime(fbb, notice ? -1 : day + 86400);
                EVENT_SCHEDULER.AddEventName(fbb, name);
                EVENT_SCHEDULER.AddEventDesc(fbb, desc);
                events.Add(EVENT_SCHEDULER.EndEVENT_SCHEDULER(fbb));
            }
            VectorOffset list = GS_EVENT_RUNNING_LIST_GET_ACK.CreateRunningEventKindVector(fbb, events.ToArray());
            GS_EVENT_RUNNING_LIST_GET_ACK.StartGS_EVENT_RUNNING_LIST_GET_ACK(fbb);
            GS_EVENT_RUNNING_LIST_GET_ACK.AddRunningEventKind(fbb, list);
            fbb.Finish(GS_EVENT_RUNNING_LIST_GET_ACK.EndGS_EVENT_RUNNING_LIST_GET_ACK(fbb).Value);
            Send(user, ePACKET_ID.GS_EVENT_RUNNING_LIST_GET_ACK, fbb);

            FlatBufferBuilder nfy = new FlatBufferBuilder(32);
            GS_EVENT_REWARD_EXIST_NFY.StartGS_EVENT_REWARD_EXIST_NFY(nfy);
            GS_EVENT_REWARD_EXIST_NFY.AddIsEventReward(nfy, AttendanceDue(user));
            nfy.Finish(GS_EVENT_REWARD_EXIST_NFY.EndGS_EVENT_REWARD_EXIST_NFY(nfy).Value);
            Send(user, ePACKET_ID.GS_EVENT_REWARD_EXIST_NFY, nfy);
        }

        static bool AttendanceDue(GameUser user)
        {
            return user.AttendanceRewardCount < ATTENDANCE_DAYS && user.AttendanceTime <= Now();
        }

        /// <summary>
        /// Takes the next attendance reward: the attendance table's row of that day, given as its
        /// item; the next may be taken from the next UTC day on. Refused on the same day, after the
        /// last day, or when the game's count is not the one kept.
        /// </summary>
        void GS_ATTENDANCE_SHORT_TERM_SET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_ATTENDANCE_SHORT_TERM_SET_REQ.GetRootAsGS_ATTENDANCE_SHORT_TERM_SET_REQ(body);
            JArray rows = Tables.Rows("EventAttendShortTerm", "EventAttendShortTerms");
            int result = ATTENDANCE_REFUSED;
            JObject reward = null;
            lock (user)
            {
                if (AttendanceDue(user) && req.ReceivedRewardCount == user.AttendanceRewardCount && user.AttendanceRewardCount < rows.Count)
                {
                    reward = (JObject)rows[user.AttendanceRewardCount];
                    user.AttendanceRewardCount++;
                    long now = Now();
                    user.AttendanceTime = now - now % 86400 + 86400;
                    result = 0;
                }
            }
            if (reward != null && (int)reward["RewardType"] == REWARD_TYPE_ITEM)
                GiveItem(user, (int)reward["RewardKind"], (int)reward["RewardCount"]);

            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_ATTENDANCE_SHORT_TERM_SET_ACK.CreateGS_ATTENDANCE_SHORT_TERM_SET_ACK(fbb, result, user.AttendanceTime, user.AttendanceRewardCount).Value);
            Send(user, ePACKET_ID.GS_ATTENDANCE_SHORT_TERM_SET_ACK, fbb);
        }

        /// <summary>
        /// Today's day of the daily event (UTC, Monday 1); the days after the mission table's last
        /// day belong to it.
        /// </summary>
        static int DailyEventDay()
        {
            int days = 0;
            foreach (JObject row in Tables.Rows("DailyEventMissionInfo", "DailyEventMissionInfos"))
                days = Math.Max(days, (int)row["Mission"]);
            DayOfWeek today = DateTimeOffset.FromUnixTimeSeconds(Now()).DayOfWeek;
            return Math.Min(today == DayOfWeek.Sunday ? 7 : (int)today, days);
        }

        /// <summary>
        /// The daily event's state of the player: today's day of the event, the points of today and of the week, and the
        /// player's place by each among the players (ties share a place). The screen opens when
        /// the request asks for it.
        /// </summary>
        void GS_DAILY_EVENT_DATA_GET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_DATA_GET_REQ.GetRootAsGS_DAILY_EVENT_DATA_GET_REQ(body);
            int week = DailyEventDay();
            int dayRank = 1, weekRank = 1;
            foreach (GameUser other in Users)
            {
                if (other.DailyEventPoint > user.DailyEventPoint)
                    dayRank++;
                if (other.DailyEventWeeklyPoint > user.DailyEventWeeklyPoint)
                    weekRank++;
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_DAILY_EVENT_DATA_GET_ACK.CreateGS_DAILY_EVENT_DATA_GET_ACK(fbb, week, user.DailyEventPoint, dayRank, 0,
                (int)req.ShowUI, user.DailyEventWeeklyPoint, weekRank).Value);
            Send(user, ePACKET_ID.GS_DAILY_EVENT_DATA_GET_ACK, fbb);
        }

        /// <summary>This week's Monday (UTC seconds).</summary>
        public static long WeekStart()
        {
            long now = Now();
            return now - now % 86400 - ((int)DateTimeOffset.FromUnixTimeSeconds(now).DayOfWeek + 6) % 7 * 86400L;
        }

        /// <summary>
        /// Once the week of the player's week's points is over, they become last week's (none
        /// when more than a week passed) and the new week starts with none.
        /// </summary>
        static void DailyEventWeekPasses(GameUser user)
        {
            long week = WeekStart();
            lock (user)
            {
                if (user.DailyEventWeek == week)
                    return;
                user.DailyEventLastWeekPoint = user.DailyEventWeek == week - 7 * 86400 ? user.DailyEventWeeklyPoint : 0;
                user.DailyEventWeeklyPoint = 0;
                user.DailyEventWeek = week;
            }
        }

        /// <summary>
        /// The daily event's ranking of a day (or of the week): the players with points, most
        /// first, and the player's place as the daily event's data gives it; with it last week's
        /// ranking (the players with last week's points, most first), whose week is 1 (a week
        /// ago). When no one has last week's points, GetPrevRank 1 tells that there is no last
        /// ranking, and the screen offers none. The screen opens when the request asks for it.
        /// </summary>
        void GS_DAILY_EVENT_RANKINFO_GET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_RANKINFO_GET_REQ.GetRootAsGS_DAILY_EVENT_RANKINFO_GET_REQ(body);
            int category = req.EventRankCategory;
            bool weekly = category == (int)DEFINE.GameDefine.eEVENT_RANK_CATEGORY.WEEKLY
                || category == (int)DEFINE.GameDefine.eEVENT_RANK_CATEGORY.CATEGORY_SUM_POWERUP_WEEKLY
                || category == (int)DEFINE.GameDefine.eEVENT_RANK_CATEGORY.CATEGORY_SUM_POWERUP_WEEKLY_2;
            Func<GameUser, int> points = u => weekly ? u.DailyEventWeeklyPoint : u.DailyEventPoint;
            List<GameUser> ranked = new List<GameUser>(), lastWeek = new List<GameUser>();
            foreach (GameUser other in Users)
            {
                DailyEventWeekPasses(other);
                if (points(other) > 0)
                    ranked.Add(other);
                if (other.DailyEventLastWeekPoint > 0)
                    lastWeek.Add(other);
            }
            lastWeek.Sort((a, b) => a.DailyEventLastWeekPoint != b.DailyEventLastWeekPoint ? b.DailyEventLastWeekPoint.CompareTo(a.DailyEventLastWeekPoint) : a.Uid.CompareTo(b.Uid));
            ranked.Sort((a, b) => points(a) != points(b) ? points(b).CompareTo(points(a)) : a.Uid.CompareTo(b.Uid));
            int myRank = 1;
            foreach (GameUser other in Users)
                if (points(other) > points(user))
                    myRank++;

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<RANKERINFO>[] rankers = new Offset<RANKERINFO>[ranked.Count];
            for (int i = 0; i < ranked.Count; i++)
            {
                VectorOffset name = RANKERINFO.CreateNameVector(fbb, TKString.StringBytes(ranked[i].NickName));
                RANKERINFO.StartRANKERINFO(fbb);
                RANKERINFO.AddName(fbb, name);
                RANKERINFO.AddPoint(fbb, points(ranked[i]));
                RANKERINFO.AddUserID(fbb, ranked[i].Uid);
                rankers[i] = RANKERINFO.EndRANKERINFO(fbb);
            }
            VectorOffset list = GS_DAILY_EVENT_RANKINFO_GET_ACK.CreateEventRankerInfosVector(fbb, rankers);
            Offset<RANKERINFO>[] lastRankers = new Offset<RANKERINFO>[lastWeek.Count];
            for (int i = 0; i < lastWeek.Count; i++)
                lastRankers[i] = RANKERINFO.CreateRANKERINFO(fbb, RANKERINFO.CreateNameVector(fbb, TKString.StringBytes(lastWeek[i].NickName)),
                    Point: lastWeek[i].DailyEventLastWeekPoint, UserID: lastWeek[i].Uid);
            Offset<PREV_RANK_INFOS>[] prev = lastWeek.Count == 0 ? new Offset<PREV_RANK_INFOS>[0]
                : new[] { PREV_RANK_INFOS.CreatePREV_RANK_INFOS(fbb, 1, PREV_RANK_INFOS.CreatePrevRankInfosVector(fbb, lastRankers)) };
            VectorOffset prevList = GS_DAILY_EVENT_RANKINFO_GET_ACK.CreatePrevRankInfosVector(fbb, prev);
            fbb.Finish(GS_DAILY_EVENT_RANKINFO_GET_ACK.CreateGS_DAILY_EVENT_RANKINFO_GET_ACK(fbb, 0, (byte)category, myRank, list,
                prevList, GetPrevRank: (byte)(lastWeek.Count == 0 ? 1 : 0), ShowUI: req.ShowUI).Value);
            Send(user, ePACKET_ID.GS_DAILY_EVENT_RANKINFO_GET_ACK, fbb);
        }
    

        /// <summary>
        /// The power ranking event: the players with points, most first, and the player's place
        /// among the players (ties share a place). No reward is given before the event's end.
        /// </summary>
        void GS_RANKEVENT_POWER_GET_REQ(GameUser user, ByteBuffer body)
        {
            List<GameUser> ranked = new List<GameUser>();
            int myRank = 1;
            foreach (GameUser other in Users)
            {
                if (other.PowerEventPoint > 0)
                    ranked.Add(other);
                if (other.PowerEventPoint > user.PowerEventPoint)
                    myRank++;
            }
            ranked.Sort((a, b) => a.PowerEventPoint != b.PowerEventPoint ? b.PowerEventPoint.CompareTo(a.PowerEventPoint) : a.Uid.CompareTo(b.Uid));

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<RANKERINFO>[] rankers = new Offset<RANKERINFO>[ranked.Count];
            for (int i = 0; i < ranked.Count; i++)
            {
                VectorOffset name = RANKERINFO.CreateNameVector(fbb, TKString.StringBytes(ranked[i].NickName));
                RANKERINFO.StartRANKERINFO(fbb);
                RANKERINFO.AddName(fbb, name);
                RANKERINFO.AddPoint(fbb, ranked[i].PowerEventPoint);
                RANKERINFO.AddUserID(fbb, ranked[i].Uid);
                rankers[i] = RANKERINFO.EndRANKERINFO(fbb);
            }
            VectorOffset list = GS_RANKEVENT_POWER_GET_ACK.CreateRankListVector(fbb, rankers);
            fbb.Finish(GS_RANKEVENT_POWER_GET_ACK.CreateGS_RANKEVENT_POWER_GET_ACK(fbb, 0, false, myRank, user.PowerEventPoint, list).Value);
            Send(user, ePACKET_ID.GS_RANKEVENT_POWER_GET_ACK, fbb);
        }

        /// <summary>
        /// The hell event's achievement of that event kind: its row of the achievement table (by
        /// the kind the hell event table names), or null.
        /// </summary>
        static JObject HellAchievement(int kind, out JObject info)
        {
            info = Tables.Find("HellEventInfo", "HellEventInfos", "Kind", kind);
            return info == null ? null : Tables.Find("HellEventAchievementInfo", "HellEventAchievementInfos", "Kind", (int)info["EventAchivementKind"]);
        }

        /// <summary>A step's rewards: the achievement row's pairs of item kind and count.</summary>
        static Offset<ITEM>[] HellRewards(FlatBufferBuilder fbb, JObject achievement, int step)
        {
            JArray values = (JArray)achievement["Reward"][step]["Values"];
            Offset<ITEM>[] items = new Offset<ITEM>[values.Count / 2];
            for (int i = 0; i < items.Length; i++)
                items[i] = ITEM.CreateITEM(fbb, (int)values[2 * i], (int)values[2 * i + 1]);
            return items;
        }

        /// <summary>
        /// The hell event's setting: its ways of points, the points and rewards of its three
        /// steps and its key item (the achievement table's row), its period (the event list's:
        /// the UTC day), and the player's points and next step.
        /// </summary>
        void GS_HELLEVENT_SETTING_GET_REQ(GameUser user, ByteBuffer body)
        {
            int kind = PROTOCOL.FLATBUFFERS.GS_HELLEVENT_SETTING_GET_REQ.GetRootAsGS_HELLEVENT_SETTING_GET_REQ(body).Kind;
            JObject info;
            JObject achievement = HellAchievement(kind, out info);
            JObject row = Tables.Find("EventInfo", "EventInfos", "Index", kind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            if (achievement == null || row == null)
            {
                fbb.Finish(GS_HELLEVENT_SETTING_GET_ACK.CreateGS_HELLEVENT_SETTING_GET_ACK(fbb, (int)eRESULT.FAIL, kind).Value);
                Send(user, ePACKET_ID.GS_HELLEVENT_SETTING_GET_ACK, fbb);
                return;
            }
            List<int> pointKinds = new List<int>();
            foreach (JObject pair in info["EventPointKindList"])
                pointKinds.Add((int)pair["Key"]);
            List<Offset<ITEM>> keyItems = new List<Offset<ITEM>>();
            foreach (JObject triple in achievement["KeyItem"])
                keyItems.Add(ITEM.CreateITEM(fbb, (int)triple["First"], (int)triple["Second"]));
            long day = Now() - Now() % 86400;
            fbb.Finish(GS_HELLEVENT_SETTING_GET_ACK.CreateGS_HELLEVENT_SETTING_GET_ACK(fbb, 0, kind,
                GS_HELLEVENT_SETTING_GET_ACK.CreatePointKindListVector(fbb, pointKinds.ToArray()),
                GS_HELLEVENT_SETTING_GET_ACK.CreateAchivementGradeListVector(fbb, achievement["Grade"].ToObject<int[]>()),
                GS_HELLEVENT_SETTING_GET_ACK.CreateRewardList1Vector(fbb, HellRewards(fbb, achievement, 0)),
                GS_HELLEVENT_SETTING_GET_ACK.CreateRewardList2Vector(fbb, HellRewards(fbb, achievement, 1)),
                GS_HELLEVENT_SETTING_GET_ACK.CreateRewardList3Vector(fbb, HellRewards(fbb, achievement, 2)),
                GS_HELLEVENT_SETTING_GET_ACK.CreateKeyItemListVector(fbb, keyItems.ToArray()),
                StartTime: day, CompleteTime: day + 86400, CurrentPoint: user.HellEventPoint, CurrentStep: (short)user.HellEventStep,
                EventNameOffset: GS_HELLEVENT_SETTING_GET_ACK.CreateEventNameVector(fbb, TKString.StringBytes((string)row["Name"])),
                EventDescOffset: GS_HELLEVENT_SETTING_GET_ACK.CreateEventDescVector(fbb, TKString.StringBytes((string)row["Desc"]))).Value);
            Send(user, ePACKET_ID.GS_HELLEVENT_SETTING_GET_ACK, fbb);
        }

        /// <summary>
        /// Takes a reward step of the hell event: the request names the step that follows it. The
        /// step must be the player's next and its points reached; its rewards (and the last
        /// step's key item) are given, and the next step is answered. Else the event kind -1
        /// answers that nothing was given.
        /// </summary>
        void GS_HELLEVENT_POINT_REWARD_SET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_HELLEVENT_POINT_REWARD_SET_REQ.GetRootAsGS_HELLEVENT_POINT_REWARD_SET_REQ(body);
            JObject info;
            JObject achievement = HellAchievement(req.EventKind, out info);
            int step = req.RewardStep - 1;
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<ITEM>> given = new List<Offset<ITEM>>();
            int kind = -1;
            lock (user)
            {
                if (achievement != null && step >= 1 && step <= 3 && step == user.HellEventStep
                    && user.HellEventPoint >= (int)achievement["Grade"][step - 1])
                {
                    JArray values = (JArray)achievement["Reward"][step - 1]["Values"];
                    for (int i = 0; i + 1 < values.Count; i += 2)
                    {
                        AddItem(user, (int)values[i], (int)values[i + 1]);
                        given.Add(ITEM.CreateITEM(fbb, (int)values[i], (int)values[i + 1]));
                    }
                    if (step == 3)
                        foreach (JObject triple in achievement["KeyItem"])
                        {
                            AddItem(user, (int)triple["First"], (int)triple["Second"]);
                            given.Add(ITEM.CreateITEM(fbb, (int)triple["First"], (int)triple["Second"]));
                        }
                    user.HellEventStep = step + 1;
                    kind = req.EventKind;
                }
            }
            VectorOffset items = GS_HELLEVENT_POINT_REWARD_SET_ACK.CreateItemAddVector(fbb, given.ToArray());
            fbb.Finish(GS_HELLEVENT_POINT_REWARD_SET_ACK.CreateGS_HELLEVENT_POINT_REWARD_SET_ACK(fbb, kind, user.HellEventStep, user.HellEventPoint, items).Value);
            Send(user, ePACKET_ID.GS_HELLEVENT_POINT_REWARD_SET_ACK, fbb);
        }

        /// <summary>
        /// The empire event's reward: the player touched the supply box of that slot on the isle
        /// (called with GS_CALLED_DROPBOX_DROP_REQ); its item is given and the slot is empty
        /// again. Refused (FAIL) when no box waits in the slot.
        /// </summary>
        void GS_EMPIRE_EVENT_REWARD_REQ(GameUser user, ByteBuffer body)
        {
            int slot = PROTOCOL.FLATBUFFERS.GS_EMPIRE_EVENT_REWARD_REQ.GetRootAsGS_EMPIRE_EVENT_REWARD_REQ(body).RewardSlotIndex;
            int[] box = null;
            int total = 0;
            lock (user)
            {
                if (slot >= 0 && slot < user.DropBoxes.Length && user.DropBoxes[slot] != null)
                {
                    box = user.DropBoxes[slot];
                    user.DropBoxes[slot] = null;
                    total = AddItem(user, box[0], box[1]);
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_EMPIRE_EVENT_REWARD_ACK.CreateGS_EMPIRE_EVENT_REWARD_ACK(fbb, box?[1] ?? 0, total, box?[0] ?? 0,
                box == null ? (int)eRESULT.FAIL : 0, slot).Value);
            Send(user, ePACKET_ID.GS_EMPIRE_EVENT_REWARD_ACK, fbb);
        }

        /// <summary>The gold bonus (payback) event: the gold the player bought during it.</summary>
        void GS_EVENT_PAYBACK_GET_REQ(GameUser user, ByteBuffer body)
        {
            long kind = PROTOCOL.FLATBUFFERS.GS_EVENT_PAYBACK_GET_REQ.GetRootAsGS_EVENT_PAYBACK_GET_REQ(body).Kind;
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_EVENT_PAYBACK_GET_ACK.CreateGS_EVENT_PAYBACK_GET_ACK(fbb, (int)kind, user.PaybackGold, 0).Value);
            Send(user, ePACKET_ID.GS_EVENT_PAYBACK_GET_ACK, fbb);
        }
    }
}
