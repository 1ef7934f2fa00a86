// Stand-in for the game server's dice gambling house: the day's counts of the player's dice game
// (free plays, plays, gold plays of each resource deck), the free plays that come back with time,
// and the roll. The free plays and the rewards are the gambling house's row of the dice table
// (GambleDice.json, by the building's level) and the prices and the day's limit the gamble house
// table's dice row (Gamblinghouse.json, kind 1), as the client reads them.
using System;
using DEFINE;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        public short DiceFreeCount;
        public short DicePlayCount;
        /// <summary>The day's gold plays of each deck: food, iron, oil, silver.</summary>
        public readonly short[] DiceGoldPlayCount = new short[4];
        public long DiceLastPlayTime;
        public long DiceLastFreeGetTime;
        /// <summary>The UTC day the counts are of.</summary>
        public long DiceDay;
        /// <summary>The two dice of the last roll.</summary>
        public sbyte[] DiceRoll;
    }

    public sealed partial class GameServer
    {
        /// <summary>The result of a play that the gold, the free plays or the day's limit don't allow.</summary>
        public const int GAMBLE_REFUSED = (int)eRESULT.NOT_ENOUGH_GOLD;

        static readonly Random s_dice = new Random();

        void GS_GAMBLE_INIT_REQ(GameUser user, ByteBuffer body)
        {
            NewGambleDay(user);
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_GAMBLE_INIT_ACK.CreateGS_GAMBLE_INIT_ACK(fbb, user.DiceFreeCount, 0).Value);
            Send(user, ePACKET_ID.GS_GAMBLE_INIT_ACK, fbb);
        }

        /// <summary>
        /// A free play comes back each GAMBLE_DICE_FREE_GET_TIME since the last one came, up to the
        /// row's free count; a new player gets the row's free count at once.
        /// </summary>
        void GS_GAMBLE_FREE_ADD_CHECK_REQ(GameUser user, ByteBuffer body)
        {
            NewGambleDay(user);
            long now = Now();
            JObject dice = DiceRow(user);
            int max = dice == null ? 0 : (int)(double)dice["FreeCount"];
            long elapsed = now - user.DiceLastFreeGetTime;
            if (user.DiceLastFreeGetTime == 0 || elapsed >= GameDefine.GAMBLE_DICE_FREE_GET_TIME)
            {
                long add = user.DiceLastFreeGetTime == 0 ? max : elapsed / GameDefine.GAMBLE_DICE_FREE_GET_TIME;
                user.DiceFreeCount = (short)Math.Max(user.DiceFreeCount, Math.Min(max, user.DiceFreeCount + add));
                user.DiceLastFreeGetTime = now;
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_GAMBLE_FREE_ADD_CHECK_ACK.CreateGS_GAMBLE_FREE_ADD_CHECK_ACK(fbb, 0).Value);
            Send(user, ePACKET_ID.GS_GAMBLE_FREE_ADD_CHECK_ACK, fbb);

            fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_GAMBLE_UPDATE_ACK.CreateGS_GAMBLE_UPDATE_ACK(fbb, user.DiceFreeCount, (int)user.DiceLastFreeGetTime, user.DicePlayCount).Value);
            Send(user, ePACKET_ID.GS_GAMBLE_UPDATE_ACK, fbb);
        }

        /// <summary>
        /// The cards in the five slots are played: free plays first, then the gold plays the
        /// request names for each deck, each at the row's base price plus its step for each gold
        /// play of that deck before it today. Each card brings its deck's bonus of the dice row.
        /// </summary>
        void GS_GAMBLE_DICE_PLAY_REQ(GameUser user, ByteBuffer body)
        {
            NewGambleDay(user);
            var req = PROTOCOL.FLATBUFFERS.GS_GAMBLE_DICE_PLAY_REQ.GetRootAsGS_GAMBLE_DICE_PLAY_REQ(body);
            DICE_PLAY_INFO play = req.PlayInfo;
            JObject house = Tables.Find("Gamblinghouse", "Gamblinghouses", "Kind", GameDefine.GAMBLE_TYPE_DICE);
            JObject dice = DiceRow(user);

            int[] cards = new int[4];
            for (int i = 0; play != null && i < play.CardSlotStateLength; ++i)
            {
                int state = play.GetCardSlotState(i);
                if (state >= (int)GameDefine.eDICE_CARD_SLOT_STATE.CARD_SLOT_FOOD && state <= (int)GameDefine.eDICE_CARD_SLOT_STATE.CARD_SLOT_SILVER)
                    ++cards[state - 1];
            }
            short[] gold = { req.SelectDiceUseGoldPlayCount0, req.SelectDiceUseGoldPlayCount1, req.SelectDiceUseGoldPlayCount2, req.SelectDiceUseGoldPlayCount3 };

            int cardCount = 0, goldCount = 0;
            long cost = 0;
            bool fits = house != null && dice != null;
            for (int r = 0; fits && r < 4; ++r)
            {
                cardCount += cards[r];
                goldCount += gold[r];
                fits = gold[r] >= 0 && gold[r] <= cards[r];
                for (int k = 0; k < gold[r]; ++k)
                    cost += (long)house["CostBase"] + (long)house["CostAdd"] * (user.DiceGoldPlayCount[r] + k);
            }
            int free = cardCount - goldCount;
            fits = fits && cardCount > 0 && free <= user.DiceFreeCount && cost <= user.Gold
                && user.DicePlayCount + cardCount <= (int)house["MaxPlayCount"];

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            if (!fits)
            {
                fbb.Finish(GS_GAMBLE_DICE_PLAY_ACK.CreateGS_GAMBLE_DICE_PLAY_ACK(fbb, Result: GAMBLE_REFUSED).Value);
                Send(user, ePACKET_ID.GS_GAMBLE_DICE_PLAY_ACK, fbb);
                return;
            }

            long now = Now();
            user.Gold -= cost;
            user.DiceFreeCount -= (short)free;
            user.DicePlayCount += (short)cardCount;
            user.DiceLastPlayTime = now;
            user.DiceRoll = new[] { (sbyte)s_dice.Next(1, 7), (sbyte)s_dice.Next(1, 7) };

            string[] bonus = { "BonusFood", "BonusIron", "BonusOil", "BonusSilver" };
            Offset<DICE_RESULT_INFO>[] results = new Offset<DICE_RESULT_INFO>[4];
            for (int r = 0; r < 4; ++r)
            {
                long add = (long)dice[bonus[r]] * cards[r];
                user.DiceGoldPlayCount[r] += gold[r];
                results[r] = DICE_RESULT_INFO.CreateDICE_RESULT_INFO(fbb, (short)cards[r], add, AddResource(user, r, add), user.DiceGoldPlayCount[r], gold[r]);
            }
            VectorOffset resultVector = GS_GAMBLE_DICE_PLAY_ACK.CreateDiceResultInfosVector(fbb, results);
            VectorOffset diceVector = GS_GAMBLE_DICE_PLAY_ACK.CreateDiceNumVector(fbb, user.DiceRoll);
            fbb.Finish(GS_GAMBLE_DICE_PLAY_ACK.CreateGS_GAMBLE_DICE_PLAY_ACK(fbb, resultVector, user.DiceFreeCount, (int)now, diceVector, (int)user.Gold, user.DicePlayCount, 0).Value);
            Send(user, ePACKET_ID.GS_GAMBLE_DICE_PLAY_ACK, fbb);
        }

        /// <summary>The dice game's counts, as the login's object list carries them.</summary>
        static Offset<GAMBLE_DATA> GambleData(FlatBufferBuilder fbb, GameUser user)
        {
            NewGambleDay(user);
            short[] gold = user.DiceGoldPlayCount;
            return GAMBLE_DATA.CreateGAMBLE_DATA(fbb, user.DiceLastPlayTime, user.DiceLastFreeGetTime, user.DiceFreeCount, user.DicePlayCount, gold[0], gold[1], gold[2], gold[3]);
        }

        /// <summary>The dice table's row of the player's gambling house level (level 1 without one).</summary>
        static JObject DiceRow(GameUser user)
        {
            GameUser.Building house = user.Buildings.Find(b => b.Kind == GameDefine.KIND_BUILD_GAMBLINGHOUSE);
            return Tables.Find("GambleDice", "GambleDices", "Level", house == null ? 1 : house.Level);
        }

        /// <summary>The day's plays start again on a new UTC day.</summary>
        static void NewGambleDay(GameUser user)
        {
            long today = Now() / 86400;
            if (user.DiceDay == today)
                return;
            user.DiceDay = today;
            user.DicePlayCount = 0;
            Array.Clear(user.DiceGoldPlayCount, 0, 4);
        }

        /// <summary>Adds to the resource of deck r (food, iron, oil, silver); returns what it has now.</summary>
        static long AddResource(GameUser user, int r, long add)
        {
            switch (r)
            {
                case 0: return user.Food += add;
                case 1: return user.Iron += add;
                case 2: return user.Oil += add;
                default: return user.Silver += add;
            }
        }
    }
}
