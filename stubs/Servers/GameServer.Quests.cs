// Stand-in for the game server's quests: the player's quest list and their rewards. The quests are
// the QuestInfo rows as the client reads them; a quest's progress is computed from the player's
// state (condition 1066, a building at a level: the highest level of the player's buildings of the
// kind ConditionValue names; 171, buildings built: how many of that kind stand; 1162, the training
// room: the units the player holds), and it is done when that reaches the row's TargetValue. After
// each request the stand-in answers, a progress that moved is told to the game
// (GS_QUEST_INCREASECOUNT_NFY). A reward is the row's RewardItem1: item kinds 1 food to 5 gold add
// to the resources, any other kind to the inventory.
// The daily quests are the QuestDailyInfo rows, their progress computed alike; a level's reward is
// its RewardHonor list and its ArchievementPoint daily points, and a daily points level
// (QuestDailyAchievementInfo) gives its Reward once the points reach its Grade.
// The epic chapters are the QuestEpicChapterInfo rows, told after the login: the player is at the
// first whose reward is not taken (the first, the carrier's, is taken from the start: a guess, its
// carrier shipyard stands); a chapter's quests are its QuestEpicInfo rows, counted alike; a quest's
// reward and the chapter's, once all its quests' are taken, are their rows' RewardItem.
// The challenges are the QuestChallenge rows, told after the login and when their progress moves
// (counted alike); a level reached gives its RewardGold.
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
        /// <summary>
        /// The quest kinds whose reward the player took.
        /// </summary>
        public readonly HashSet<int> RewardedQuests = new HashSet<int>();

        /// <summary>
        /// Each quest's progress as the game last heard it.
        /// </summary>
        public readonly Dictionary<int, long> ToldQuestValues = new Dictionary<int, long>();

        /// <summary>
        /// The daily quests' levels whose reward the player took, by quest kind.
        /// </summary>
        public readonly Dictionary<int, byte> DailyRewardLevels = new Dictionary<int, byte>();

        /// <summary>
        /// The daily points, and the daily points levels whose reward the player took.
        /// </summary>
        public int DailyPoint;
        public readonly List<byte> DailyPointRewards = new List<byte>();

        /// <summary>
        /// The epic chapters and the epic quests (their Index) whose reward the player took.
        /// </summary>
        public readonly HashSet<int> RewardedEpicChapters = new HashSet<int> { 1 };
        public readonly HashSet<int> RewardedEpicQuests = new HashSet<int>();

        /// <summary>
        /// The challenges' levels whose reward the player took, and their progress as the game
        /// last heard it, by challenge kind.
        /// </summary>
        public readonly Dictionary<int, byte> ChallengeRewardLevels = new Dictionary<int, byte>();
        public readonly Dictionary<int, long> ToldChallengeValues = new Dictionary<int, long>();
    }

    public sealed partial class GameServer
    {
        const int CONDITION_UPDATE_CASTLE_LEVEL = (int)DEFINE.GameDefine.eEVENTCONDITION_TYPE.CONDITION_UPDATE_CASTLE_LEVEL;
        const int CREATE_BUILDING = (int)DEFINE.GameDefine.eEVENTCONDITION_TYPE.CREATE_BUILDING;
        const int QUEST_TYPE_TRAINING_ROOM = (int)DEFINE.GameDefine.eEVENTCONDITION_TYPE.QUEST_TYPE_TRAINING_ROOM;

        /// <summary>
        /// How far the player is with the quest's condition.
        /// </summary>
        static long QuestValue(GameUser user, JObject quest)
        {
            long value = 0;
            int condition = (int?)quest["ConditionKind"] ?? 0, kind = (int?)quest["ConditionValue"] ?? 0;
            foreach (GameUser.Building b in user.Buildings)
                if (b.Kind == kind && condition == CONDITION_UPDATE_CASTLE_LEVEL)
                    value = Math.Max(value, b.Level);
                else if (b.Kind == kind && condition == CREATE_BUILDING && b.Level > 0)
                    value++;
            if (condition == QUEST_TYPE_TRAINING_ROOM)
                foreach (int count in user.Units.Values)
                    value += count;
            if (condition == (int)DEFINE.GameDefine.eEVENTCONDITION_TYPE.ATTACK_SAILING_MONSTER)
                value = MonsterAttacks(user, kind);
            return value;
        }

        /// <summary>
        /// The player's quests with their progress, as the server sends them after the login.
        /// </summary>
        static FlatBufferBuilder QuestList(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<PROTOCOL.FLATBUFFERS.QUEST>> quests = new List<Offset<PROTOCOL.FLATBUFFERS.QUEST>>();
            lock (user)
            {
                foreach (JObject quest in Tables.Rows("QuestInfo", "QuestInfos"))
                {
                    int kind = (int?)quest["Kind"] ?? 0;
                    user.ToldQuestValues[kind] = QuestValue(user, quest);
                    quests.Add(PROTOCOL.FLATBUFFERS.QUEST.CreateQUEST(fbb, kind, user.RewardedQuests.Contains(kind), user.ToldQuestValues[kind]));
                }
            }
            VectorOffset questVector = GS_QUEST_LIST_GET_ACK.CreateQuestsVector(fbb, quests.ToArray());
            fbb.Finish(GS_QUEST_LIST_GET_ACK.CreateGS_QUEST_LIST_GET_ACK(fbb, questVector, 0).Value);
            return fbb;
        }

        /// <summary>
        /// Gives the rewards (Key the item kind, Value the count): kinds 1 food to 5 gold add to the
        /// resources, any other to the inventory, whose items are listed with their totals (or the
        /// counts given).
        /// </summary>
        static void Give(GameUser user, JArray rewards, FlatBufferBuilder fbb, List<Offset<ITEM>> items, bool totals)
        {
            foreach (JToken reward in rewards ?? new JArray())
            {
                int item = (int?)reward["Key"] ?? 0;
                int count = (int?)reward["Value"] ?? 0;
                switch (item)
                {
                    case 1: user.Food += count; break;
                    case 2: user.Iron += count; break;
                    case 3: user.Oil += count; break;
                    case 4: user.Silver += count; break;
                    case 5: user.Gold += count; break;
                    default:
                        int held;
                        user.Items.TryGetValue(item, out held);
                        user.Items[item] = held + count;
                        items.Add(ITEM.CreateITEM(fbb, item, totals ? held + count : count));
                        break;
                }
            }
        }

        /// <summary>
        /// Tells the game each quest whose progress moved since it last heard of it (a building
        /// built or raised, units trained), as the real server does when the player acts.
        /// </summary>
        void QuestsMoved(GameUser user)
        {
            List<FlatBufferBuilder> notices = new List<FlatBufferBuilder>();
            lock (user)
            {
                foreach (JObject quest in Tables.Rows("QuestInfo", "QuestInfos"))
                {
                    int kind = (int?)quest["Kind"] ?? 0;
                    long value = QuestValue(user, quest), told;
                    if (user.RewardedQuests.Contains(kind) || !user.ToldQuestValues.TryGetValue(kind, out told) || told == value)
                        continue;
                    user.ToldQuestValues[kind] = value;
                    FlatBufferBuilder fbb = new FlatBufferBuilder(64);
                    fbb.Finish(GS_QUEST_INCREASECOUNT_NFY.CreateGS_QUEST_INCREASECOUNT_NFY(fbb, (int?)quest["ConditionValue"] ?? 0,
                        (int?)quest["ConditionKind"] ?? 0, kind, 0, (int)value).Value);
                    notices.Add(fbb);
                }
            }
            foreach (FlatBufferBuilder notice in notices)
                Send(user, ePACKET_ID.GS_QUEST_INCREASECOUNT_NFY, notice);
            notices.Clear();
            lock (user)
            {
                foreach (JObject quest in Tables.Rows("QuestChallenge", "QuestChallenges"))
                {
                    int kind = (int?)quest["Kind"] ?? 0;
                    long value = QuestValue(user, quest), told;
                    if (!user.ToldChallengeValues.TryGetValue(kind, out told) || told == value)
                        continue;
                    user.ToldChallengeValues[kind] = value;
                    user.ChallengeRewardLevels.TryGetValue(kind, out byte level);
                    FlatBufferBuilder fbb = new FlatBufferBuilder(64);
                    fbb.Finish(GS_QUEST_CHALLENGE_VALUE_SET_NFY.CreateGS_QUEST_CHALLENGE_VALUE_SET_NFY(fbb, kind, value, level).Value);
                    notices.Add(fbb);
                }
            }
            foreach (FlatBufferBuilder notice in notices)
                Send(user, ePACKET_ID.GS_QUEST_CHALLENGE_VALUE_SET_NFY, notice);
        }

        void GS_QUEST_REWARD_GET_REQ(GameUser user, ByteBuffer body)
        {
            int kind = PROTOCOL.FLATBUFFERS.GS_QUEST_REWARD_GET_REQ.GetRootAsGS_QUEST_REWARD_GET_REQ(body).QuestKind;
            JObject quest = Tables.Find("QuestInfo", "QuestInfos", "Kind", kind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<ITEM>> rewards = new List<Offset<ITEM>>();
            int result = 0;
            lock (user)
            {
                if (quest == null)
                    result = (int)eRESULT.INVALID_TYPE;
                else if (user.RewardedQuests.Contains(kind))
                    result = (int)eRESULT.FACEBOOK_TO_USER_REQUEST_FAIL_ALREADY_GET;
                else if (QuestValue(user, quest) < ((long?)quest["TargetValue"] ?? 0))
                    result = (int)eRESULT.CONDITION_NOT_EXIST;
                else
                {
                    user.RewardedQuests.Add(kind);
                    // The game sets the reward's total (SetItemNum) without a new mark.
                    Give(user, (JArray)quest["RewardItem1"], fbb, rewards, true);
                }
            }
            VectorOffset rewardVector = GS_QUEST_REWARD_GET_ACK.CreateRewardsVector(fbb, rewards.ToArray());
            Offset<GS_ASSET_UPDATE_NFY> asset = GS_ASSET_UPDATE_NFY.CreateGS_ASSET_UPDATE_NFY(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
            GS_QUEST_REWARD_GET_ACK.StartGS_QUEST_REWARD_GET_ACK(fbb);
            GS_QUEST_REWARD_GET_ACK.AddAsestTotal(fbb, asset);
            GS_QUEST_REWARD_GET_ACK.AddExpTotal(fbb, (int)user.Exp);
            GS_QUEST_REWARD_GET_ACK.AddRewards(fbb, rewardVector);
            GS_QUEST_REWARD_GET_ACK.AddQuestKind(fbb, kind);
            GS_QUEST_REWARD_GET_ACK.AddResult(fbb, result);
            fbb.Finish(GS_QUEST_REWARD_GET_ACK.EndGS_QUEST_REWARD_GET_ACK(fbb).Value);
            Send(user, ePACKET_ID.GS_QUEST_REWARD_GET_ACK, fbb);
        }

        /// <summary>
        /// The daily quests with their progress and the levels taken, and the daily points.
        /// </summary>
        void GS_QUEST_DAILY_LIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<QUEST_DAILY>> quests = new List<Offset<QUEST_DAILY>>();
            VectorOffset levels;
            lock (user)
            {
                foreach (JObject quest in Tables.Rows("QuestDailyInfo", "QuestDailyInfos"))
                {
                    int kind = (int?)quest["Kind"] ?? 0;
                    user.DailyRewardLevels.TryGetValue(kind, out byte level);
                    quests.Add(QUEST_DAILY.CreateQUEST_DAILY(fbb, kind, QuestValue(user, quest), level, Now()));
                }
                levels = GS_QUEST_DAILY_LIST_GET_ACK.CreatePointRewardLevelVector(fbb, user.DailyPointRewards.ToArray());
            }
            VectorOffset questVector = GS_QUEST_DAILY_LIST_GET_ACK.CreateQuestsVector(fbb, quests.ToArray());
            fbb.Finish(GS_QUEST_DAILY_LIST_GET_ACK.CreateGS_QUEST_DAILY_LIST_GET_ACK(fbb, user.DailyPoint, levels, questVector, 0, (int)Now()).Value);
            Send(user, ePACKET_ID.GS_QUEST_DAILY_LIST_GET_ACK, fbb);
        }

        /// <summary>
        /// A daily quest's next level (Value1): given when the progress reaches its TargetValue.
        /// </summary>
        void GS_QUEST_DAILY_REWARD_GET_REQ(GameUser user, ByteBuffer body)
        {
            GS_QUEST_DAILY_REWARD_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_QUEST_DAILY_REWARD_GET_REQ.GetRootAsGS_QUEST_DAILY_REWARD_GET_REQ(body);
            JObject quest = Tables.Find("QuestDailyInfo", "QuestDailyInfos", "Kind", req.Kind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<ITEM>> items = new List<Offset<ITEM>>();
            int result = 0;
            lock (user)
            {
                user.DailyRewardLevels.TryGetValue(req.Kind, out byte taken);
                JArray targets = (JArray)quest?["TargetValue"];
                if (quest == null || req.Value1 < 1 || req.Value1 > targets.Count)
                    result = (int)eRESULT.INVALID_TYPE;
                else if (req.Value1 <= taken)
                    result = (int)eRESULT.FACEBOOK_TO_USER_REQUEST_FAIL_ALREADY_GET;
                else if (QuestValue(user, quest) < (long)targets[req.Value1 - 1])
                    result = (int)eRESULT.CONDITION_NOT_EXIST;
                else
                {
                    user.DailyRewardLevels[req.Kind] = req.Value1;
                    user.DailyPoint += (int)quest["ArchievementPoint"][req.Value1 - 1];
                    Give(user, (JArray)quest["RewardHonor"][req.Value1 - 1]["Values"], fbb, items, true);
                }
            }
            VectorOffset itemVector = GS_QUEST_DAILY_REWARD_GET_ACK.CreateItemTotalVector(fbb, items.ToArray());
            Offset<GS_ASSET_UPDATE_NFY> asset = GS_ASSET_UPDATE_NFY.CreateGS_ASSET_UPDATE_NFY(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
            GS_QUEST_DAILY_REWARD_GET_ACK.StartGS_QUEST_DAILY_REWARD_GET_ACK(fbb);
            GS_QUEST_DAILY_REWARD_GET_ACK.AddAssetTotal(fbb, asset);
            GS_QUEST_DAILY_REWARD_GET_ACK.AddDailyPointTotal(fbb, user.DailyPoint);
            GS_QUEST_DAILY_REWARD_GET_ACK.AddItemTotal(fbb, itemVector);
            GS_QUEST_DAILY_REWARD_GET_ACK.AddQuestKind(fbb, req.Kind);
            GS_QUEST_DAILY_REWARD_GET_ACK.AddResult(fbb, result);
            GS_QUEST_DAILY_REWARD_GET_ACK.AddRewardLevel(fbb, req.Value1);
            fbb.Finish(GS_QUEST_DAILY_REWARD_GET_ACK.EndGS_QUEST_DAILY_REWARD_GET_ACK(fbb).Value);
            Send(user, ePACKET_ID.GS_QUEST_DAILY_REWARD_GET_ACK, fbb);
        }

        /// <summary>
        /// A daily points level (QuestDailyAchievementInfo's Kind): its Reward, once the points reach
        /// its Grade.
        /// </summary>
        void GS_DAILY_POINT_REWARD_GET_REQ(GameUser user, ByteBuffer body)
        {
            byte level = PROTOCOL.FLATBUFFERS.GS_DAILY_POINT_REWARD_GET_REQ.GetRootAsGS_DAILY_POINT_REWARD_GET_REQ(body).Level;
            JObject row = Tables.Find("QuestDailyAchievementInfo", "QuestDailyAchievementInfos", "Kind", level);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<ITEM>> items = new List<Offset<ITEM>>();
            int result = 0;
            long food = user.Food, iron = user.Iron, oil = user.Oil, silver = user.Silver;
            lock (user)
            {
                if (row == null)
                    result = (int)eRESULT.INVALID_TYPE;
                else if (user.DailyPointRewards.Contains(level))
                    result = (int)eRESULT.FACEBOOK_TO_USER_REQUEST_FAIL_ALREADY_GET;
                else if (user.DailyPoint < ((int?)row["Grade"] ?? 0))
                    result = (int)eRESULT.CONDITION_NOT_EXIST;
                else
                {
                    user.DailyPointRewards.Add(level);
                    // The game adds these counts to what it holds (AddItemNum).
                    Give(user, (JArray)row["Reward"], fbb, items, false);
                }
            }
            VectorOffset itemVector = GS_DAILY_POINT_REWARD_GET_ACK.CreateItemAddVector(fbb, items.ToArray());
            Offset<MAIL_ASSET> added = MAIL_ASSET.CreateMAIL_ASSET(fbb, user.Food - food, user.Iron - iron, user.Oil - oil, user.Silver - silver);
            Offset<GS_ASSET_UPDATE_NFY> asset = GS_ASSET_UPDATE_NFY.CreateGS_ASSET_UPDATE_NFY(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
            fbb.Finish(GS_DAILY_POINT_REWARD_GET_ACK.CreateGS_DAILY_POINT_REWARD_GET_ACK(fbb, added, asset, itemVector, result, level, (int)Now()).Value);
            Send(user, ePACKET_ID.GS_DAILY_POINT_REWARD_GET_ACK, fbb);
        }

        /// <summary>
        /// The epic chapter the player is at: the first whose reward is not taken, or 0.
        /// </summary>
        static int EpicChapter(GameUser user)
        {
            foreach (JObject chapter in Tables.Rows("QuestEpicChapterInfo", "QuestEpicChapterInfos"))
                if (!user.RewardedEpicChapters.Contains((int?)chapter["Kind"] ?? 0))
                    return (int?)chapter["Kind"] ?? 0;
            return 0;
        }

        /// <summary>
        /// The epic chapters with their rewards taken, the chapter the player is at, and its quests
        /// with their progress, as the server tells them after the login.
        /// </summary>
        static FlatBufferBuilder EpicList(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<QUEST_EPIC_CHAPTER>> chapters = new List<Offset<QUEST_EPIC_CHAPTER>>();
            List<Offset<QUEST_EPIC>> quests = new List<Offset<QUEST_EPIC>>();
            int current;
            lock (user)
            {
                current = EpicChapter(user);
                foreach (JObject chapter in Tables.Rows("QuestEpicChapterInfo", "QuestEpicChapterInfos"))
                {
                    int kind = (int?)chapter["Kind"] ?? 0;
                    chapters.Add(QUEST_EPIC_CHAPTER.CreateQUEST_EPIC_CHAPTER(fbb, kind, (byte)(user.RewardedEpicChapters.Contains(kind) ? 1 : 0)));
                }
                foreach (JObject quest in Tables.Rows("QuestEpicInfo", "QuestEpicInfos"))
                {
                    int index = (int?)quest["Index"] ?? 0;
                    if (((int?)quest["ChapterIndex"] ?? 0) == current)
                        quests.Add(QUEST_EPIC.CreateQUEST_EPIC(fbb, current, index, QuestValue(user, quest), (byte)(user.RewardedEpicQuests.Contains(index) ? 1 : 0)));
                }
            }
            VectorOffset chapterVector = GS_QUEST_EPIC_LIST_NFY.CreateChapterVector(fbb, chapters.ToArray());
            VectorOffset questVector = GS_QUEST_EPIC_LIST_NFY.CreateQuestsListVector(fbb, quests.ToArray());
            fbb.Finish(GS_QUEST_EPIC_LIST_NFY.CreateGS_QUEST_EPIC_LIST_NFY(fbb, current, chapterVector, questVector).Value);
            return fbb;
        }

        /// <summary>
        /// An epic quest's reward: given when its progress reaches its TargetValue.
        /// </summary>
        void GS_QUEST_EPIC_REWARD_REQ(GameUser user, ByteBuffer body)
        {
            int index = PROTOCOL.FLATBUFFERS.GS_QUEST_EPIC_REWARD_REQ.GetRootAsGS_QUEST_EPIC_REWARD_REQ(body).Kind;
            JObject quest = Tables.Find("QuestEpicInfo", "QuestEpicInfos", "Index", index);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<ITEM>> rewards = new List<Offset<ITEM>>();
            int result = 0;
            lock (user)
            {
                if (quest == null || ((int?)quest["ChapterIndex"] ?? 0) != EpicChapter(user))
                    result = (int)eRESULT.INVALID_TYPE;
                else if (user.RewardedEpicQuests.Contains(index))
                    result = (int)eRESULT.FACEBOOK_TO_USER_REQUEST_FAIL_ALREADY_GET;
                else if (QuestValue(user, quest) < ((long?)quest["TargetValue"] ?? 0))
                    result = (int)eRESULT.CONDITION_NOT_EXIST;
                else
                {
                    user.RewardedEpicQuests.Add(index);
                    Give(user, (JArray)quest["RewardItem"][0]["Values"], fbb, rewards, true);
                }
            }
            VectorOffset rewardVector = GS_QUEST_EPIC_REWARD_ACK.CreateRewardsVector(fbb, rewards.ToArray());
            Offset<GS_ASSET_UPDATE_NFY> asset = GS_ASSET_UPDATE_NFY.CreateGS_ASSET_UPDATE_NFY(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
            fbb.Finish(GS_QUEST_EPIC_REWARD_ACK.CreateGS_QUEST_EPIC_REWARD_ACK(fbb, asset, (int)user.Exp, rewardVector, index, result).Value);
            Send(user, ePACKET_ID.GS_QUEST_EPIC_REWARD_ACK, fbb);
        }

        /// <summary>
        /// The chapter's reward: given when the rewards of all its quests are taken.
        /// </summary>
        void GS_QUEST_EPIC_REWARD_CHAPTER_REQ(GameUser user, ByteBuffer body)
        {
            int kind = PROTOCOL.FLATBUFFERS.GS_QUEST_EPIC_REWARD_CHAPTER_REQ.GetRootAsGS_QUEST_EPIC_REWARD_CHAPTER_REQ(body).ChapterKind;
            JObject chapter = Tables.Find("QuestEpicChapterInfo", "QuestEpicChapterInfos", "Kind", kind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<ITEM>> rewards = new List<Offset<ITEM>>();
            int result = 0;
            lock (user)
            {
                if (chapter == null || kind != EpicChapter(user))
                    result = (int)eRESULT.INVALID_TYPE;
                else
                {
                    foreach (JObject quest in Tables.Rows("QuestEpicInfo", "QuestEpicInfos"))
                        if (((int?)quest["ChapterIndex"] ?? 0) == kind && !user.RewardedEpicQuests.Contains((int?)quest["Index"] ?? 0))
                            result = (int)eRESULT.CONDITION_NOT_EXIST;
                }
                if (result == 0)
                {
                    user.RewardedEpicChapters.Add(kind);
                    JArray items = (JArray)chapter["RewardItem"];
                    Give(user, items.Count > 0 ? (JArray)items[0]["Values"] : null, fbb, rewards, true);
                }
            }
            VectorOffset rewardVector = GS_QUEST_EPIC_REWARD_CHAPTER_ACK.CreateRewardsVector(fbb, rewards.ToArray());
            Offset<GS_ASSET_UPDATE_NFY> asset = GS_ASSET_UPDATE_NFY.CreateGS_ASSET_UPDATE_NFY(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
            fbb.Finish(GS_QUEST_EPIC_REWARD_CHAPTER_ACK.CreateGS_QUEST_EPIC_REWARD_CHAPTER_ACK(fbb, asset, kind, (int)user.Exp, rewardVector, result, (byte)(result == 0 ? 1 : 0)).Value);
            Send(user, ePACKET_ID.GS_QUEST_EPIC_REWARD_CHAPTER_ACK, fbb);
        }

        /// <summary>
        /// The challenges with their progress and the levels taken, as the server sends them after
        /// the login.
        /// </summary>
        static FlatBufferBuilder ChallengeList(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<Offset<QUEST_CHALLENGE>> quests = new List<Offset<QUEST_CHALLENGE>>();
            lock (user)
            {
                foreach (JObject quest in Tables.Rows("QuestChallenge", "QuestChallenges"))
                {
                    int kind = (int?)quest["Kind"] ?? 0;
                    user.ToldChallengeValues[kind] = QuestValue(user, quest);
                    user.ChallengeRewardLevels.TryGetValue(kind, out byte level);
                    quests.Add(QUEST_CHALLENGE.CreateQUEST_CHALLENGE(fbb, kind, user.ToldChallengeValues[kind], level));
                }
            }
            VectorOffset questVector = GS_QUEST_CHALLENGE_LIST_GET_ACK.CreateQuestsVector(fbb, quests.ToArray());
            fbb.Finish(GS_QUEST_CHALLENGE_LIST_GET_ACK.CreateGS_QUEST_CHALLENGE_LIST_GET_ACK(fbb, 0, questVector).Value);
            return fbb;
        }

        /// <summary>
        /// A challenge's levels up to RewardLevel: their RewardGold, when the progress reaches that
        /// level's TargetValue. The fame total is the login's (the stand-in keeps no fame).
        /// </summary>
        void GS_QUEST_CHALLENGE_REWARD_GET_REQ(GameUser user, ByteBuffer body)
        {
            GS_QUEST_CHALLENGE_REWARD_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_QUEST_CHALLENGE_REWARD_GET_REQ.GetRootAsGS_QUEST_CHALLENGE_REWARD_GET_REQ(body);
            int kind = (int)req.QuestKind;
            JObject quest = Tables.Find("QuestChallenge", "QuestChallenges", "Kind", kind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            int result = 0;
            byte level = 0;
            lock (user)
            {
                user.ChallengeRewardLevels.TryGetValue(kind, out level);
                JArray targets = (JArray)quest?["TargetValue"], gold = (JArray)quest?["RewardGold"];
                if (quest == null || req.RewardLevel < 1 || req.RewardLevel > gold.Count)
                    result = (int)eRESULT.INVALID_TYPE;
                else if (req.RewardLevel <= level)
                    result = 1;
                else if (QuestValue(user, quest) < (long)targets[req.RewardLevel - 1])
                    result = (int)eRESULT.CONDITION_NOT_EXIST;
                else
                {
                    for (int i = level; i < req.RewardLevel; ++i)
                        user.Gold += (int)gold[i];
                    level = (byte)req.RewardLevel;
                    user.ChallengeRewardLevels[kind] = level;
                }
            }
            fbb.Finish(GS_QUEST_CHALLENGE_REWARD_GET_ACK.CreateGS_QUEST_CHALLENGE_REWARD_GET_ACK(fbb, result, kind, level, 0, user.Gold).Value);
            Send(user, ePACKET_ID.GS_QUEST_CHALLENGE_REWARD_GET_ACK, fbb);
        }
    }
}
