// Stand-in for the game server's quests: the player's quest list and their rewards. The quests are
// the QuestInfo rows as the client reads them; a quest's progress is computed from the player's
// state (condition 1066, a building at a level: the highest level of the player's buildings of the
// kind ConditionValue names), and it is done when that reaches the row's TargetValue. Its reward is
// the row's RewardItem1: item kinds 1 food to 5 gold add to the resources, any other kind to the
// inventory.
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
    }

    public sealed partial class GameServer
    {
        const int CONDITION_UPDATE_CASTLE_LEVEL = (int)DEFINE.GameDefine.eEVENTCONDITION_TYPE.CONDITION_UPDATE_CASTLE_LEVEL;

        /// <summary>
        /// How far the player is with the quest's condition.
        /// </summary>
        static long QuestValue(GameUser user, JObject quest)
        {
            long value = 0;
            if ((int?)quest["ConditionKind"] == CONDITION_UPDATE_CASTLE_LEVEL)
            {
                int kind = (int?)quest["ConditionValue"] ?? 0;
                foreach (GameUser.Building b in user.Buildings)
                    if (b.Kind == kind)
                        value = Math.Max(value, b.Level);
            }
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
                    quests.Add(PROTOCOL.FLATBUFFERS.QUEST.CreateQUEST(fbb, kind, user.RewardedQuests.Contains(kind), QuestValue(user, quest)));
                }
            }
            VectorOffset questVector = GS_QUEST_LIST_GET_ACK.CreateQuestsVector(fbb, quests.ToArray());
            fbb.Finish(GS_QUEST_LIST_GET_ACK.CreateGS_QUEST_LIST_GET_ACK(fbb, questVector, 0).Value);
            return fbb;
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
                    foreach (JToken reward in (JArray)quest["RewardItem1"] ?? new JArray())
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
                                // The game sets the reward's total (SetItemNum) without a new mark.
                                int held;
                                user.Items.TryGetValue(item, out held);
                                user.Items[item] = held + count;
                                rewards.Add(ITEM.CreateITEM(fbb, item, held + count));
                                break;
                        }
                    }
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
    }
}
