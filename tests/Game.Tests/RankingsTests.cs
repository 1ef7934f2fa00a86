/*
 * Checks the rankings dialog against what the in-process game server holds. SecondAccount signs a
 * second device in over the web endpoint, then logs it in to the game server with a packet built
 * by the game's own classes, so the server holds two lords to rank. It then sets that lord's level
 * and server. Each test that adds this account removes it again in finally through
 * ForgetSecondAccount, because the other tests expect the server to hold one player. MENU is the
 * command sequence that opens the rankings from the portrait.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Net.Http;
using System.Text;
using Assets.Scripts.Network.WAS;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ValtaNix.Net.Serialization;
using Xunit;

namespace Game.Tests
{
    // The rankings, opened from the lord's information (the top bar's portrait).
    public class RankingsTests
    {
        const string SECOND_DEVICE = "rankings-second-device";
        /// <summary>
        /// Commands joined by '|'; the tests split them into the array that GameSession.Run takes.
        /// </summary>
        const string MENU = "click Button_UserPortrait|wait 20|click Button_Ranking|wait 30";

        /// <summary>
        /// Throws away every packet and error; the connection is used only to send one login.
        /// </summary>
        sealed class Connection : BaseNet_Game
        {
            protected override void OnReceivePacket(byte[] buffer, int index, PacketHeader header)
            {
            }

            protected override void OnNetworkError(NETWORK_ERROR error)
            {
            }
        }

        /// <summary>
        /// A second account that the stand-in holds: the web sign-in of another device, then its
        /// login on a connection of its own; its lord is then put at level 3 on the user's server in
        /// the stand-in's store.
        /// </summary>
        static Servers.GameUser SecondAccount(Servers.GameUser user)
        {
            // The web sign-in comes first, with the same device and token that the game login
            // below sends.
            LoginAuthRequest signIn = new LoginAuthRequest { AccessToken = "token-2", RefreshToken = "token-2", Udid = SECOND_DEVICE, DeviceID = SECOND_DEVICE };
            string url = string.Format("http://127.0.0.1:{0}/one/game/LoginAuth", GameSession.Servers.Web.Port);
            using (HttpClient client = new HttpClient())
                client.PostAsync(url, new StringContent(MiniJsonHelper.Serialize(signIn), Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();

            Servers.GameServer game = GameSession.Servers.Game;
            Connection connection = new Connection();
            // The game server's port is cast to short for ConnectGameServer.
            Assert.True(connection.ConnectGameServer("127.0.0.1", (short)game.Port));
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset id = GS_LOGIN_REQ.CreateIDVector(fbb, TKString.StringBytes(SECOND_DEVICE));
            VectorOffset token = GS_LOGIN_REQ.CreateAccessTokenVector(fbb, TKString.StringBytes("token-2"));
            fbb.Finish(GS_LOGIN_REQ.CreateGS_LOGIN_REQ(fbb, id, token).Value);
            byte[] body = fbb.SizedByteArray();
            connection.SendPacket((int)ePACKET_ID.GS_LOGIN_REQ, body, 0, body.Length, 0, 0);
            // The login counts as done once the server can find the user by its device; the
            // connection is then closed and the user stays.
            Assert.True(GameSession.WaitFor(() => game.FindUser(SECOND_DEVICE) != null));
            connection.Close();
            Servers.GameUser second = game.FindUser(SECOND_DEVICE);
            // Level 3 and the user's ServerID put the second lord in the same ranking as the user.
            second.Level = 3;
            second.ServerID = user.ServerID;
            return second;
        }

        // The other tests take the stand-in's one player as the game's (GameSession.User).
        static void ForgetSecondAccount()
        {
            // Reads the server's private users field by reflection. TryRemove does nothing if the
            // device is not there.
            object users = typeof(Servers.GameServer).GetField("users", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GameSession.Servers.Game);
            ((ConcurrentDictionary<string, Servers.GameUser>)users).TryRemove(SECOND_DEVICE, out _);
        }

        [Fact]
        public void RankingsListThePlayersTheStandInHoldsWithTheUsersOwnRank()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser second = SecondAccount(user);
            try
            {
                string menu = GameSession.Run(MENU.Split('|').Concat(new[] { "show" }).ToArray());
                Assert.Contains("Headquarters level (1)", menu);
                Assert.Contains("Lord level (2)", menu);
                Assert.Contains("Lord power (1)\n", menu);

                // The lord level ranking: the second account first, the user's own row in gold.
                string detail = GameSession.Run("click Grid_RankMainList_1/Button_Rank_5", "wait 30", "show");
                Assert.Contains("RankDetailDlg\n", detail);
                // The second lord's name line, followed by its level 3.
                Assert.Contains("  Captain" + second.Uid + "\n  3\n", detail);
                Assert.Contains("  [ffcd00]Captain" + user.Uid + "[-]\n  [ffcd00]" + user.Level + "[-]\n", detail);
                // Rank 2 follows from the level 3 lord ranking above the user.
                Assert.Contains("My rank: 2", detail);
                // The message lists any exceptions the session caught, so a failure shows them.
                Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            }
            finally
            {
                // Removed even on failure, so the later tests see one player.
                ForgetSecondAccount();
                GameSession.Home();
            }
        }

        [Fact]
        public void TheLordPowerRankingRanksTheLordsByTheirBattlePower()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser second = SecondAccount(user);
            try
            {
                // The second lord has the starting buildings' power alone (level 3: no LordInfo row);
                // the user's lord has his level's row's too, and comes first.
                long power = Servers.GameServer.BattlePower(user), secondPower = Servers.GameServer.BattlePower(second);
                Assert.True(power > secondPower && secondPower > 0);
                GameSession.Run(MENU.Split('|'));
                // On a timeout, the screen text is given as the failure message.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Grid_RankMainList_1/Button_Rank_0") != null), GameSession.Show());
                GameSession.Run("click Grid_RankMainList_1/Button_Rank_0");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("RankDetailDlg/Button_Return") != null), GameSession.Show());
                string detail = GameSession.Run("wait 10", "show");
                // N0 prints the powers with group separators, as the dialog shows them; the user's
                // row comes first.
                Assert.Contains("RankDetailDlg\n  [ffcd00]Captain" + user.Uid + "[-]\n  [ffcd00]" + power.ToString("N0") + "[-]\n  Captain" + second.Uid + "\n  " + secondPower.ToString("N0") + "\n  Lord power\n", detail);
                Assert.Contains("My rank: 1", detail);
            }
            finally
            {
                ForgetSecondAccount();
                GameSession.Home();
            }
        }

        [Fact]
        public void AGuildRankingOfAPlayerWithNoGuildIsEmpty()
        {
            GameSession.Home();
            GameSession.Run(MENU.Split('|'));
            string detail = GameSession.Run("click Grid_RankMainList_0/Button_Rank_0", "wait 30", "show");
            Assert.Contains("RankDetailDlg\n  Guild power\n  Combat power\n  You have not joined a guild.\n", detail);
            // Only the text from the dialog onwards is searched, so names elsewhere on the screen
            // do not count.
            Assert.DoesNotContain("Captain", detail.Substring(detail.IndexOf("RankDetailDlg\n")));
            GameSession.Home();
        }
    }
}
