using System;
using System.Linq;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 14a: the guild, from the bottom bar's guild button. The second account has no client of
    /// its own: the stand-in runs its requests (GameServer.Request). Each test leaves the player
    /// with no guild, as the others expect him.
    /// </summary>
    public class GuildMembersTests
    {
        const string SECOND = "guild-second";
        const string MAKE = "click GuildListDlg/Button_GuildMake";

        static Servers.GameServer Server
        {
            get { GameSession.Start(); return GameSession.Servers.Game; }
        }

        /// <summary>Runs the lines, waits for the form and returns the screen.</summary>
        static string Screen(string form, params string[] lines)
        {
            GameSession.Run(lines);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(form) != null), form + " did not open:\n" + GameSession.Show());
            return GameSession.Run("wait 5", "show");
        }

        /// <summary>The player's gold, on the stand-in and in the game, as the founding needs (a test's own setup).</summary>
        static void SetGold(long gold)
        {
            GameSession.User.Gold = gold;
            NrTSingleton<User>.Instance.Gold = (int)gold;
        }

        /// <summary>The guild list, from the home port.</summary>
        static string GuildList()
        {
            GameSession.Home();
            return Screen("GuildListDlg", "click MainBottomDlg/Button_Guild");
        }

        /// <summary>The founding form filled in and sent.</summary>
        static string[] Found(string name, string tag)
        {
            return new[] { MAKE, "wait 5", "type GuildMakeDlg/Input_GuildName " + name, "type GuildMakeDlg/Input_GuildNickName " + tag, "click GuildMakeDlg/Button_Yes" };
        }

        /// <summary>The second account founds a guild (its answer goes to no client).</summary>
        static void FoundBy(Servers.GameUser founder, string name, string tag)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset nameVector = GS_GUILD_CREATE_REQ.CreateGuildNameVector(fbb, TKString.StringBytes(name));
            VectorOffset tagVector = GS_GUILD_CREATE_REQ.CreateGuildNickNameVector(fbb, TKString.StringBytes(tag));
            fbb.Finish(GS_GUILD_CREATE_REQ.CreateGS_GUILD_CREATE_REQ(fbb, nameVector, tagVector).Value);
            Server.Request(founder, ePACKET_ID.GS_GUILD_CREATE_REQ, fbb);
        }

        /// <summary>The second account disbands its guild and is forgotten.</summary>
        static void DisbandAndSignOut(Servers.GameUser second)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(16);
            fbb.Finish(GS_GUILD_DELETE_REQ.CreateGS_GUILD_DELETE_REQ(fbb, 0).Value);
            Server.Request(second, ePACKET_ID.GS_GUILD_DELETE_REQ, fbb);
            Server.SignOut(SECOND);
        }

        [Fact]
        public void AGuildIsFoundedFromTheGuildListAndItsPageShowsIt()
        {
            GameSession.Start();
            SetGold(Math.Max(GameSession.User.Gold, 100));
            Servers.GameUser user = GameSession.User;
            long gold = user.Gold;
            Assert.Contains("  [button] GuildListDlg/Button_GuildMake\n  50\n", GuildList());

            GameSession.Run(Found("Seawolves", "SWF"));
            Assert.True(GameSession.WaitFor(() => user.GuildID != 0 && Player.Commands.Find("GuildMakeDlg") == null), GameSession.Show());
            Servers.GameServer.GameGuild guild = Server.FindGuild(user.GuildID);
            Assert.Equal(new object[] { "Seawolves", "SWF", user.Uid, gold - 50 }, new object[] { guild.Name, guild.Tag, guild.MasterUid, user.Gold });

            // The guild's page: its name and tag, the master, one member of the table's thirty.
            string page = Screen("GuildMenuDlg_new", "wait 10", "click MainBottomDlg/Button_Guild");
            Assert.Contains("GuildMenuDlg_new\n  [button] GuildMenuDlg_new/Button_Return\n  [SWF]Seawolves\n  " + user.NickName + "\n  0\n  1/30\n", page);
            Assert.Contains("\n  " + (gold - 50) + "\n  [button] MainTopDlg/Resource_Gold/Button_Gold\n", page);

            // A master with no guild headquarters is shown where to place it; then he disbands the guild.
            Screen("Popup_GuildBuild", "wait 10");
            Screen("MessageBoxDlg", "click Popup_GuildBuild/Button_x", "wait 5", "click GuildMenuDlg_new/Button_GuildManage", "wait 5", "click GuildManageDlg/Button_GuildBreak");
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Yes");
            Assert.True(GameSession.WaitFor(() => user.GuildID == 0 && Player.Commands.Find("GuildMenuDlg_new") == null), GameSession.Show());
            Assert.Contains("The guild was disbanded.", GameSession.Show());
            Assert.Null(Server.FindGuild(guild.ID));
            Assert.Empty(GameSession.Exceptions);
            GameSession.Home();
        }

        [Fact]
        public void AGuildWithNoNameIsNotFounded()
        {
            GuildList();
            string screen = Screen("PopUpAlarmDlg", MAKE, "wait 5", "click GuildMakeDlg/Button_Yes");
            Assert.Contains("GuildMakeDlg\n  [button] GuildMakeDlg/Back_Collider\n  [input] GuildMakeDlg/Input_GuildName\n  Guild name (4 to 20 letters)\n", screen);
            Assert.Contains("A guild's name has 4 to 20 letters.", screen);
            Assert.Equal(0, GameSession.User.GuildID);
            GameSession.Home();
        }

        [Fact]
        public void AGuildNameThatIsTakenIsRefused()
        {
            Servers.GameUser second = Server.SignInWithoutClient(SECOND);
            try
            {
                FoundBy(second, "Ironclads", "IRC");
                SetGold(Math.Max(GameSession.User.Gold, 100));
                long gold = GameSession.User.Gold;

                GuildList();
                string screen = Screen("PopUpAlarmDlg", Found("ironclads", "SEA"));
                Assert.Contains("That guild name is taken.", screen);
                Assert.Equal(new object[] { 0L, gold }, new object[] { GameSession.User.GuildID, GameSession.User.Gold });
            }
            finally
            {
                DisbandAndSignOut(second);
                GameSession.Home();
            }
        }

        [Fact]
        public void AGuildIsNotFoundedWithTooLittleGold()
        {
            GameSession.Start();
            long gold = GameSession.User.Gold;
            SetGold(10);
            try
            {
                GuildList();
                string screen = Screen("MessageBoxDlg", Found("Corsairs", "COR"));
                Assert.Contains("Not enough gold. Buy gold?", screen);
                Assert.Equal(0, GameSession.User.GuildID);
            }
            finally
            {
                SetGold(gold);
                GameSession.Home();
            }
        }
    }
}
