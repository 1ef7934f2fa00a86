/*
 * Drives the game client through its guild screens with scripted lines (click, type, drag, wait,
 * show) and checks both the text the screens print and the game server's guild records. A second
 * account with no client sends its requests straight to the server as FlatBuffers messages built
 * here. The player's own requests come either from the screens or from
 * NFlatBufferBuilder.SendBytes. Tests that need the player as master run inside InHisOwnGuild,
 * which founds the guild before them and disbands it after. Every test undoes its setup in a
 * finally block and ends at the home port. Gold is set and checked both on the server's user and
 * on the client's User singleton, because the tests compare both.
 */
using System;
using System.Linq;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The guild, from the bottom bar's guild button. The second account has no client of
    /// its own: the stand-in runs its requests (GameServer.Request). Each test leaves the player
    /// with no guild, as the others expect him.
    /// </summary>
    public class GuildMembersTests
    {
        /// <summary>
        /// Sign-in name of the second account. SignInWithoutClient and SignOut both take it, and
        /// every test that signs the account in signs it out again in a finally block.
        /// </summary>
        const string SECOND = "guild-second";
        /// <summary>
        /// The click that opens the founding form from the guild list. Found starts with it and the
        /// empty-name test uses it alone, so both reach the same GuildMakeDlg.
        /// </summary>
        const string MAKE = "click GuildListDlg/Button_GuildMake";

        /// <summary>
        /// Every helper reaches the server through this getter, which calls GameSession.Start
        /// before handing back GameSession.Servers.Game, so a helper can be the first thing a test
        /// calls.
        /// </summary>
        static Servers.GameServer Server
        {
            get { GameSession.Start(); return GameSession.Servers.Game; }
        }

        /// <summary>Runs the lines, waits for the form and returns the screen.</summary>
        static string Screen(string form, params string[] lines)
        {
            // The lines run first. Then the test polls until a command path named form exists, so
            // a form that never opens fails the assertion with the current screen dump as its
            // message.
            GameSession.Run(lines);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(form) != null), form + " did not open:\n" + GameSession.Show());
            // The short wait lets the newly opened form fill in before it is printed. Callers
            // search the returned text, which is what "show" printed, with Assert.Contains.
            return GameSession.Run("wait 5", "show");
        }

        /// <summary>The player's gold, on the stand-in and in the game, as the founding needs (a test's own setup).</summary>
        static void SetGold(long gold)
        {
            // The server's record is a long and the client singleton's is an int, so the cast only
            // keeps amounts within int's range; the tests pass only small sums such as 10, 100 and
            // 150.
            GameSession.User.Gold = gold;
            NrTSingleton<User>.Instance.Gold = (int)gold;
        }

        /// <summary>Enough gold to found a guild.</summary>
        static void GoldForAGuild()
        {
            // Start comes first so that GameSession.User exists before its gold is read.
            GameSession.Start();
            // Math.Max only ever raises the gold. A player with 30 goes to 100, which covers the
            // 50-gold founding fee checked in the first test, while a player with 500 keeps 500.
            SetGold(Math.Max(GameSession.User.Gold, 100));
        }

        /// <summary>The guild list, from the home port.</summary>
        static string GuildList()
        {
            // The bottom bar's guild button is reached from the home port. For a guildless player
            // it opens GuildListDlg, the form Screen waits for here; a member gets
            // GuildMenuDlg_new instead, as GuildPage expects.
            GameSession.Home();
            return Screen("GuildListDlg", "click MainBottomDlg/Button_Guild");
        }

        /// <summary>The founding form filled in and sent.</summary>
        static string[] Found(string name, string tag)
        {
            // The lines are returned and not run, so each caller can hand them to Screen and wait
            // for whatever answers: the form closing on success, PopUpAlarmDlg for a taken name,
            // or MessageBoxDlg for too little gold.
            return new[] { MAKE, "wait 5", "type GuildMakeDlg/Input_GuildName " + name, "type GuildMakeDlg/Input_GuildNickName " + tag, "click GuildMakeDlg/Button_Yes" };
        }

        /// <summary>The second account founds a guild (its answer goes to no client).</summary>
        static void FoundBy(Servers.GameUser founder, string name, string tag)
        {
            // In FlatBuffers the name and tag vectors must be written before the table that points
            // at them, so both come before CreateGS_GUILD_CREATE_REQ. Finish then seals the buffer
            // for sending.
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset nameVector = GS_GUILD_CREATE_REQ.CreateGuildNameVector(fbb, TKString.StringBytes(name));
            VectorOffset tagVector = GS_GUILD_CREATE_REQ.CreateGuildNickNameVector(fbb, TKString.StringBytes(tag));
            fbb.Finish(GS_GUILD_CREATE_REQ.CreateGS_GUILD_CREATE_REQ(fbb, nameVector, tagVector).Value);
            // The request goes in as the founder, so only the server changes and the player's
            // client gets no answer. Callers read founder.GuildID right after this call, without
            // waiting.
            Server.Request(founder, ePACKET_ID.GS_GUILD_CREATE_REQ, fbb);
        }

        /// <summary>The second account disbands its guild and is forgotten.</summary>
        static void DisbandAndSignOut(Servers.GameUser second)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(16);
            // The delete request takes a single field, passed as 0, the same value the player's
            // own disbanding sends in InHisOwnGuild.
            fbb.Finish(GS_GUILD_DELETE_REQ.CreateGS_GUILD_DELETE_REQ(fbb, 0).Value);
            Server.Request(second, ePACKET_ID.GS_GUILD_DELETE_REQ, fbb);
            // The account signs out only after its guild is deleted, so the guild named Ironclads
            // is gone before the next test founds one with that name again.
            Server.SignOut(SECOND);
        }

        /// <summary>
        /// The guild's page, from the home port; the headquarters guide that a master with none
        /// is shown once a day is closed.
        /// </summary>
        static string GuildPage()
        {
            GameSession.Home();
            // For a member the guild button opens GuildMenuDlg_new, and Screen waits for it before
            // the guide popup is dealt with.
            Screen("GuildMenuDlg_new", "click MainBottomDlg/Button_Guild");
            // "wait 20" gives the headquarters guide time to appear before its close button is
            // clicked. The final "show" returns the page with the guide gone.
            return GameSession.Run("wait 20", "click Popup_GuildBuild/Button_x", "wait 5", "show");
        }

        [Fact]
        public void AGuildIsFoundedFromTheGuildListAndItsPageShowsIt()
        {
            // Gold is topped up and read before founding, so the fee can be checked as gold - 50.
            // For example, 100 before founding leaves 50 after.
            GoldForAGuild();
            Servers.GameUser user = GameSession.User;
            long gold = user.Gold;
            // The founding button's line is followed by 50, the price that the later gold check
            // subtracts.
            Assert.Contains("  [button] GuildListDlg/Button_GuildMake\n  50\n", GuildList());

            GameSession.Run(Found("Seawolves", "SWF"));
            // The test waits for both the server to give the user a guild and the founding form to
            // close, so the page is not opened over the form.
            Assert.True(GameSession.WaitFor(() => user.GuildID != 0 && Player.Commands.Find("GuildMakeDlg") == null), GameSession.Show());
            Servers.GameServer.GameGuild guild = Server.FindGuild(user.GuildID);
            // Putting all four values in one object array reports every mismatch in a single
            // failure. The gold is compared as a long on both sides.
            Assert.Equal(new object[] { "Seawolves", "SWF", user.Uid, gold - 50 }, new object[] { guild.Name, guild.Tag, guild.MasterUid, user.Gold });

            // The guild's page: its name and tag, the master, its power (its one member's), one member of the table's thirty.
            string page = Screen("GuildMenuDlg_new", "wait 10", "click MainBottomDlg/Button_Guild");
            // The power is formatted with N0 so its thousands separators match the page's text.
            // The line runs from the return button through name, master and power to the member
            // count.
            Assert.Contains("GuildMenuDlg_new\n  [button] GuildMenuDlg_new/Button_Return\n  [SWF]Seawolves\n  " + user.NickName + "\n  "
                + Servers.GameServer.BattlePower(user).ToString("N0") + "\n  1/30\n", page);
            // The top bar's gold shows the amount left after the fee, next to the gold button.
            Assert.Contains("\n  " + (gold - 50) + "\n  [button] MainTopDlg/Resource_Gold/Button_Gold\n", page);

            // The master disbands the guild.
            Screen("MessageBoxDlg", "wait 20", "click Popup_GuildBuild/Button_x", "wait 5", "click GuildMenuDlg_new/Button_GuildManage", "wait 5", "click GuildManageDlg/Button_GuildBreak");
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Yes");
            // A disbanded guild closes its page, so waiting for both the server's GuildID and the
            // form proves the client handled the answer as well as the server.
            Assert.True(GameSession.WaitFor(() => user.GuildID == 0 && Player.Commands.Find("GuildMenuDlg_new") == null), GameSession.Show());
            Assert.Contains("The guild was disbanded.", GameSession.Show());
            // The server drops the guild record entirely, which frees the name Seawolves for
            // InHisOwnGuild in later tests.
            Assert.Null(Server.FindGuild(guild.ID));
            // Any exception the client logged during the test fails it, even if every screen
            // matched.
            Assert.Empty(GameSession.Exceptions);
            // Going home leaves the next test to start from the port's bottom bar.
            GameSession.Home();
        }

        [Fact]
        public void AGuildWithNoNameIsNotFounded()
        {
            GuildList();
            // Yes is clicked with both fields left empty. Screen waits for the alarm, and the dump
            // still shows the founding form with its empty name field and hint.
            string screen = Screen("PopUpAlarmDlg", MAKE, "wait 5", "click GuildMakeDlg/Button_Yes");
            Assert.Contains("GuildMakeDlg\n  [button] GuildMakeDlg/Back_Collider\n  [input] GuildMakeDlg/Input_GuildName\n  Guild name (4 to 20 letters)\n", screen);
            Assert.Contains("A guild's name has 4 to 20 letters.", screen);
            // A refused founding leaves the player with no guild.
            Assert.Equal(0, GameSession.User.GuildID);
            GameSession.Home();
        }

        [Fact]
        public void AGuildNameThatIsTakenIsRefused()
        {
            // The account is signed in before the try, so the finally always has an account to
            // disband and sign out.
            Servers.GameUser second = Server.SignInWithoutClient(SECOND);
            try
            {
                // The second account founds Ironclads first, so the player's attempt has a name to
                // collide with.
                FoundBy(second, "Ironclads", "IRC");
                GoldForAGuild();
                long gold = GameSession.User.Gold;

                GuildList();
                // The name differs from Ironclads only in letter case and the tag SEA is
                // different. The refusal therefore rests on the name, compared without regard to
                // case.
                string screen = Screen("PopUpAlarmDlg", Found("ironclads", "SEA"));
                Assert.Contains("That guild name is taken.", screen);
                // No guild and no fee: 0L and gold are both longs, so the object comparison
                // matches the server's long fields.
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
            // The real gold is kept before SetGold(10), so the finally can restore it whether or
            // not the asserts pass.
            long gold = GameSession.User.Gold;
            SetGold(10);
            try
            {
                GuildList();
                // With 10 gold, below the 50 fee, the client offers to buy gold instead of sending
                // the founding.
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

        [Fact]
        public void ASecondAccountsGuildIsFoundJoinedAndListsBothMembers()
        {
            Servers.GameUser second = Server.SignInWithoutClient(SECOND);
            Servers.GameUser user = GameSession.User;
            try
            {
                FoundBy(second, "Ironclads", "IRC");
                // The guild is looked up straight after FoundBy, because Request has already set
                // second.GuildID by then.
                Servers.GameServer.GameGuild guild = Server.FindGuild(second.GuildID);
                // The guild's power: its members' (the master's alone).
                string power = Servers.GameServer.BattlePower(second).ToString("N0");
                // The list's first row holds tag and name, the master, the member count in the
                // list's colour markup against thirty, and the power, in that order.
                Assert.Contains("GridItem_GuildList_0\n  [IRC]Ironclads\n  " + second.NickName + "\n  [5ce55c]1[-]/30\n  " + power + "\n", GuildList());
                string info = Screen("GuildInfoDlg_new", "click GridItem_GuildList_0");
                Assert.Contains("  [IRC]Ironclads\n  " + power + "\n  [5ce55c]1[-]/30\n  Leader: " + second.NickName + "\n", info);
                // The description ends in a literal backslash and n, which is how the dump prints
                // that text, so the expected string escapes the backslash.
                Assert.Contains("  Anyone may join\\n\n", info);

                // Joined at once; the first look at the guild offers to move beside it.
                GameSession.Run("click GuildInfoDlg_new/Button_GuildMake");
                // The test waits on the client's GUILDID, which changes only once the join answer
                // reaches the client.
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID == guild.ID), GameSession.Show());
                Assert.Contains("You joined Ironclads.", GameSession.Show());
                // The sequence comparison checks order too: the master comes first and the
                // newcomer is appended after him.
                Assert.Equal(new[] { second, user }, guild.Members);
                // The power is now the sum of both members' power, and the count is 2. The guild
                // button opens the page with a MessageBoxDlg over it, which Screen waits for.
                Assert.Contains("  [IRC]Ironclads\n  " + second.NickName + "\n  " + (Servers.GameServer.BattlePower(second) + Servers.GameServer.BattlePower(user)).ToString("N0") + "\n  2/30\n", Screen("MessageBoxDlg", "click MainBottomDlg/Button_Guild"));

                // The members: the master above, the player in the first rank's group.
                string members = Screen("GuildMemberListDlg_new", "click MessageBoxDlg/Ani_MessageBox/Button_No", "wait 5", "click GuildMenuDlg_new/Button_GuildMember");
                Assert.Contains("  [E8E8E8FF]" + second.NickName + "\n", members);
                // The first rank's group heading shows R 1 with 1 of 1 online, the player being
                // its only member.
                Assert.Contains("  R 1\n  [95D23EFF]1[-]/1\n", members);
                // The group's arrow expands it, and the player's row shows his name, power and
                // Online status.
                Assert.Contains("  [FFD116FF]" + user.NickName + "\n  " + Servers.GameServer.BattlePower(user).ToString("N0") + "\n  [95D23EFF]Online\n", GameSession.Run("click Button_Arrow_GuildMember", "wait 5", "show"));

                // The guild's chat room: the master's chat shows in the player's guild tab, and the
                // player's answer is kept in the guild's room.
                GameSession.Home();
                // The master's chat is built like the other requests: the message vector first,
                // then the table with 0 as its first field.
                FlatBufferBuilder chat = new FlatBufferBuilder(64);
                VectorOffset message = GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(chat, TKString.StringBytes("Muster at dawn"));
                chat.Finish(GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(chat, 0, message).Value);
                // The chat is sent as the second account, so it can only reach the player through
                // the guild's room.
                Server.Request(second, ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, chat);
                // Chat is opened and switched to the guild tab, where the master's line should
                // already be. The player's answer is then typed and sent, with waits so each
                // step's screen can settle.
                string room = GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", "click ChatSystemDlg/Tab_Guild", "wait 20",
                    "type ChatSystemDlg/Input_Chat Aye", "click ChatSystemDlg/Button_Send", "wait 20", "show");
                Assert.Contains("  Muster at dawn\n", room);
                Assert.Contains("  Aye\n", room);
                // The server's newest guild chat has this guild's id as its room and the player's
                // words as its message, so the send went to the guild room.
                Assert.Equal(new object[] { guild.ID, "Aye" }, new object[] { Server.GuildChats.Last().RoomID, Server.GuildChats.Last().Message });

                // The guild's log: he joined.
                GameSession.Home();
                // The guild page shows the newest log line, the player's joining.
                Assert.Contains("  " + user.NickName + " joined the guild.\n", GuildPage());
                // The first Screen waits for the log form and its first item. The second only
                // waits and prints again, because the form is already open, giving the item's text
                // time to fill in.
                Assert.Contains("GridItem_GuildLog_0/InteractionObj\n", Screen("GuildLogDlg", "click GuildMenuDlg_new/Button_GuildLog"));
                Assert.Contains(user.NickName + " joined the guild.\n", Screen("GuildLogDlg", "wait 5"));

                // The player leaves; the list shows the guild with its master alone, and the log keeps it.
                Screen("MessageBoxDlg", "click GuildLogDlg/Button_GuildLog", "click GuildMenuDlg_new/Button_GuildManage", "wait 5", "click GuildManageDlg/Button_GuildWithdraw");
                // Confirming sends the guildless player back to the list, where the guild's count
                // has fallen to its master alone.
                Assert.Contains("  [IRC]Ironclads\n  " + second.NickName + "\n  [5ce55c]1[-]/30\n", Screen("GuildListDlg", "click MessageBoxDlg/Ani_MessageBox/Button_Yes"));
                // The comparison uses 0L for both guild ids because boxed long 0 does not equal
                // boxed int 0. The member count is an int and is written as 1.
                Assert.Equal(new object[] { 0L, 0L, 1 }, new object[] { user.GuildID, NrTSingleton<User>.Instance.GUILDID, guild.Members.Count });
                // The withdrawal is the newest entry in the server's log for the guild.
                Assert.Equal(DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_LEAVE, guild.Logs.Last().Type);
                Assert.Empty(GameSession.Exceptions);
            }
            finally
            {
                // The guild is disbanded whether or not the asserts passed, so Ironclads is gone
                // before the next test founds it again.
                DisbandAndSignOut(second);
                GameSession.Home();
            }
        }

        [Fact]
        public void AGuildThatApprovesItsMembersKeepsTheApplicationUntilItsMasterTakesHim()
        {
            Servers.GameUser second = Server.SignInWithoutClient(SECOND);
            Servers.GameUser user = GameSession.User;
            try
            {
                FoundBy(second, "Ironclads", "IRC");
                FlatBufferBuilder fbb = new FlatBufferBuilder(32);
                // Immediate joining is set with 0, turning this guild to joining by approval, as
                // its info screen then shows.
                fbb.Finish(GS_GUILD_IMMEDIATEJOIN_SET_REQ.CreateGS_GUILD_IMMEDIATEJOIN_SET_REQ(fbb, 0).Value);
                // The setting is sent as the master, before the player looks at the guild.
                Server.Request(second, ePACKET_ID.GS_GUILD_IMMEDIATEJOIN_SET_REQ, fbb);
                Servers.GameServer.GameGuild guild = Server.FindGuild(second.GuildID);

                GuildList();
                Assert.Contains("  Joins by approval\\n\n", Screen("GuildInfoDlg_new", "click GridItem_GuildList_0"));
                // Joining a guild that approves its members only files an application, and the
                // alarm says so.
                Assert.Contains("You applied to join Ironclads.", Screen("PopUpAlarmDlg", "click GuildInfoDlg_new/Button_GuildMake"));
                // The server holds the application: the player is its single applicant and still
                // has no guild. Single throws if there are none or more than one.
                Assert.Equal(new object[] { user, 0L }, new object[] { guild.Applicants.Single(), user.GuildID });

                // The master takes him in: the answer reaches the player.
                fbb = new FlatBufferBuilder(64);
                // The master's approval names the player by uid and nickname, with his level and 1
                // as its last field. The nickname vector comes before the table, as FlatBuffers
                // requires.
                VectorOffset name = GS_GUILD_MEMBER_JOIN_REQ.CreateNameNewMemberVector(fbb, TKString.StringBytes(user.NickName));
                fbb.Finish(GS_GUILD_MEMBER_JOIN_REQ.CreateGS_GUILD_MEMBER_JOIN_REQ(fbb, user.Uid, name, user.Level, 1).Value);
                Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_JOIN_REQ, fbb);
                // Only the client's GUILDID is awaited, since the test is about the answer
                // reaching the player.
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID == guild.ID), GameSession.Show());
                Assert.Contains("You joined Ironclads.", GameSession.Show());
                // Taking the applicant in removes him from the applicants list.
                Assert.Empty(guild.Applicants);
            }
            finally
            {
                // The player leaves only if he joined. A failure before the join leaves nothing
                // for him to undo.
                if (NrTSingleton<User>.Instance.GUILDID != 0)
                {
                    // He leaves as the managing screen's withdrawal sends it.
                    NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_LEAVE_REQ>(ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_ACK,
                        () => GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, user.Uid));
                    // The wait's result is not checked, so cleanup goes on to disband even if the
                    // leave answer is slow.
                    GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID == 0);
                }
                DisbandAndSignOut(second);
                GameSession.Home();
            }
        }

        [Fact]
        public void TheSecondAccountsInvitationComesByMailAndThePlayerAcceptsIt()
        {
            Servers.GameUser second = Server.SignInWithoutClient(SECOND);
            Servers.GameUser user = GameSession.User;
            try
            {
                FoundBy(second, "Ironclads", "IRC");
                Servers.GameServer.GameGuild guild = Server.FindGuild(second.GuildID);
                FlatBufferBuilder fbb = new FlatBufferBuilder(32);
                // The invitation carries the guild's id and the player's uid. The server answers
                // by putting a mail in the player's box.
                fbb.Finish(GS_GUILD_INVITE_REQ.CreateGS_GUILD_INVITE_REQ(fbb, guild.ID, user.Uid).Value);
                Server.Request(second, ePACKET_ID.GS_GUILD_INVITE_REQ, fbb);
                // The mail id is read from the server right after the request, so the invitation
                // is taken to be the newest mail.
                long mail = user.Mails.Last().MailID;
                // The test waits until the client's mailbox knows that mail by its title before
                // the mail screen is opened.
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.mailBox.GetTitle(mail) != null));

                GameSession.Home();
                Screen("MailListDlg", "click Button_Mail");
                // The notice tab is where the invitation is listed, and its one-line summary is
                // awaited.
                GameSession.Run("click MailListDlg/Notice");
                Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains("  " + second.NickName + " invites you to Ironclads.\n")), GameSession.Show());
                // The mail's own popup gives the longer text, the guild under its tag, the master
                // and the member count.
                string read = Screen("Mail_BasicPopupDlg", "click Mail_List_01");
                Assert.Contains("  " + second.NickName + " invites you to join Ironclads.\n", read);
                Assert.Contains("  [FFD24CFF][IRC]Ironclads[-]\\n[FFE494FF]Master : ", read);
                Assert.Contains("  1/30\n", read);

                // Accepted: he joins as a new member, and the mail is gone.
                GameSession.Run("click Menu_Button_00/Button_Right_00");
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID == guild.ID), GameSession.Show());
                // Accepting uses up the mail on the server as well as making him a member.
                Assert.True(GameSession.WaitFor(() => !user.Mails.Any(m => m.MailID == mail)));
                GameSession.Home();
                Assert.Contains("  [IRC]Ironclads\n  " + second.NickName + "\n  " + (Servers.GameServer.BattlePower(second) + Servers.GameServer.BattlePower(user)).ToString("N0") + "\n  2/30\n", Screen("MessageBoxDlg", "click MainBottomDlg/Button_Guild"));
                // The rank is boxed as a byte so it equals the server's byte field; an accepted
                // invitation gives rank 1.
                Assert.Equal(new object[] { 2, (byte)1 }, new object[] { guild.Members.Count, user.GuildRank });
                // No invitation is left pending once it is accepted.
                Assert.Empty(guild.Invited);
                Assert.Empty(GameSession.Exceptions);
            }
            finally
            {
                if (NrTSingleton<User>.Instance.GUILDID != 0)
                {
                    NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_LEAVE_REQ>(ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_ACK,
                        () => GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, user.Uid));
                    GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID == 0);
                }
                DisbandAndSignOut(second);
                GameSession.Home();
            }
        }

        /// <summary>
        /// Runs the test with the player master of his own guild, founded and disbanded as the
        /// founding form and the managing screen send it (the founding's own test runs them).
        /// </summary>
        static void InHisOwnGuild(Action<Servers.GameServer.GameGuild> test)
        {
            // The founding fee is ensured first, because this founding skips the form that checks
            // gold.
            GoldForAGuild();
            // The founding is sent from the client as the founding form sends it, paired with its
            // ACK id. The lambda builds the name and tag vectors and the table on
            // NFlatBufferBuilder.FBB.
            NFlatBufferBuilder.SendBytes<GS_GUILD_CREATE_REQ>(ePACKET_ID.GS_GUILD_CREATE_REQ, ePACKET_ID.GS_GUILD_CREATE_ACK, () => GS_GUILD_CREATE_REQ.CreateGS_GUILD_CREATE_REQ(NFlatBufferBuilder.FBB,
                GS_GUILD_CREATE_REQ.CreateGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes("Seawolves")), GS_GUILD_CREATE_REQ.CreateGuildNickNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes("SWF"))));
            // The test waits on the client's GUILDID, so both the client and the server know the
            // guild before the test runs.
            Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID != 0));
            try
            {
                // The server's guild record is passed in, so each test can check what the server
                // stores after acting on the screens.
                test(Server.FindGuild(GameSession.User.GuildID));
            }
            finally
            {
                // The guild is disbanded even when the test threw, so Seawolves is free again for
                // the next test that founds it.
                NFlatBufferBuilder.SendBytes<GS_GUILD_DELETE_REQ>(ePACKET_ID.GS_GUILD_DELETE_REQ, ePACKET_ID.GS_GUILD_DELETE_ACK, () => GS_GUILD_DELETE_REQ.CreateGS_GUILD_DELETE_REQ(NFlatBufferBuilder.FBB, 0));
                // The wait's result is not asserted, so a slow answer here does not replace the
                // test's own failure.
                GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID == 0);
                GameSession.Home();
            }
        }

        /// <summary>The notice board's writing form, from the guild's page.</summary>
        static void NoticeWriter()
        {
            // Each Screen waits for the next form, so on return the writing form is open over the
            // board.
            GuildPage();
            Screen("GuildNoticeDlg_new", "click GuildMenuDlg_new/Button_GuildNotice");
            Screen("GuildNoticeWriteDlg", "click GuildNoticeDlg_new/Button_Write");
        }

        [Fact]
        public void ANoticeWrittenOnTheGuildsBoardIsListedAndRead()
        {
            InHisOwnGuild(guild =>
            {
                Servers.GameUser user = GameSession.User;
                NoticeWriter();
                // Title and contents are typed, and Regist sends the notice.
                GameSession.Run("type GuildNoticeWriteDlg/Input_GuildNoticeTitle Muster", "type GuildNoticeWriteDlg/Input_GuildNoticeContent All ships at dawn", "click GuildNoticeWriteDlg/Button_Regist");
                // The server's notice list is checked first, and then the client's confirmation.
                Assert.True(GameSession.WaitFor(() => guild.Notices.Count == 1));
                // The server keeps the player's uid as the writer.
                Assert.Equal(new object[] { "Muster", "All ships at dawn", user.Uid }, new object[] { guild.Notices[0].Title, guild.Notices[0].Contents, guild.Notices[0].WriterUid });
                Assert.Contains("The notice is on the board.", GameSession.Run("wait 10", "show"));

                // The page names the newest notice; the board, opened again, lists it, and a click reads it.
                GameSession.Run("click GuildNoticeDlg_new/Button_Return");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GuildNoticeDlg_new") == null));
                Assert.Contains("  [SWF]Seawolves\n  " + user.NickName + "\n  " + Servers.GameServer.BattlePower(user).ToString("N0") + "\n  1/30\n  Muster\n", GameSession.Show());
                // The expected row is the title, "a moment" for a notice just written, the writer
                // under the guild's tag, and the contents.
                string row = "/GuildNotice_List\n  Muster\n  a moment\n  [SWF]" + user.NickName + "\n  All ships at dawn\n";
                // The board is reopened and its first grid item is awaited before the row is
                // matched.
                Assert.Contains(row, Screen("GuildNoticeDlg_new/ScrollView_GuildNotice/Grid_GuildNoticeDlg/GridItem_NoticeBoard_0", "click GuildMenuDlg_new/Button_GuildNotice"));
                // Clicking the row opens the notice's popup with the same title, writer and
                // contents.
                Assert.Contains("Popup_GuildNotice/Button_x\n  Muster\n  [SWF]" + user.NickName + "\n  All ships at dawn\n", Screen("Popup_GuildNotice", "click GuildNotice_List"));

                // The master takes it off the board: the popup closes and the board's row goes.
                Screen("MessageBoxDlg", "click Popup_GuildNotice/Button_Wastebasket");
                GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Yes");
                Assert.True(GameSession.WaitFor(() => guild.Notices.Count == 0 && Player.Commands.Find("Popup_GuildNotice") == null), GameSession.Show());
                // The board's row leaves after the popup closes, so it is awaited on its own.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_NoticeBoard_0/GuildNotice_List") == null), GameSession.Show());
                Assert.Empty(GameSession.Exceptions);
            });
        }

        [Fact]
        public void ANoticeWithNoTextIsNotWritten()
        {
            InHisOwnGuild(guild =>
            {
                NoticeWriter();
                // Only the title is typed, so the contents are empty. Regist then shows a message
                // box and the writing form stays open.
                string screen = Screen("MessageBoxDlg", "type GuildNoticeWriteDlg/Input_GuildNoticeTitle Muster", "click GuildNoticeWriteDlg/Button_Regist");
                Assert.Contains("Enter a message", screen);
                Assert.Contains("GuildNoticeWriteDlg\n", screen);
                // Nothing reaches the server's notice list.
                Assert.Empty(guild.Notices);
            });
        }

        [Fact]
        public void TheMasterPromotesAMemberAndPutsHimOutFromTheMembersScreen()
        {
            InHisOwnGuild(guild =>
            {
                Servers.GameUser second = Server.SignInWithoutClient(SECOND);
                try
                {
                    FlatBufferBuilder fbb = new FlatBufferBuilder(16);
                    // The second account applies to the player's guild. A guild founded by
                    // InHisOwnGuild is not switched to approval, so the applicant becomes a member
                    // at once.
                    fbb.Finish(GS_GUILD_MEMBER_APPLY_REQ.CreateGS_GUILD_MEMBER_APPLY_REQ(fbb, guild.ID).Value);
                    Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_APPLY_REQ, fbb);
                    // The test waits until the client's GuildManager lists him, so the members
                    // screen will show him.
                    Assert.True(GameSession.WaitFor(() => NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(second.Uid) != null));

                    GuildPage();
                    Screen("GuildMemberListDlg_new", "click GuildMenuDlg_new/Button_GuildMember");
                    // A new member of rank 1: the master may raise him and put him out, not lower him.
                    Assert.Contains("  R 1\n", GameSession.Run("click Button_Arrow_GuildMember", "wait 5", "show"));
                    // His card opens with his name above its first button.
                    Assert.Contains("  " + second.NickName + "\n  [button] GuildMemberDlg/Button_Invitation\n", Screen("GuildMemberDlg", "click GuildMember"));
                    Assert.Contains("  [button] GuildMemberDlg/Button_RankUp\n  [button] GuildMemberDlg/Button_GuildOut\n", GameSession.Show());
                    GameSession.Run("click GuildMemberDlg/Button_RankUp");
                    // Promotion moves him to rank 2 on the server and closes his card.
                    Assert.True(GameSession.WaitFor(() => second.GuildRank == 2 && Player.Commands.Find("GuildMemberDlg") == null), GameSession.Show());
                    string screen = GameSession.Run("wait 5", "show");
                    Assert.Contains(second.NickName + " was promoted.", screen);
                    // The list now has an R 2 group with 0 of 1 online, since the second account
                    // has no client.
                    Assert.Contains("  R 2\n  [95D23EFF]0[-]/1\n", screen);

                    // The master puts him out.
                    GameSession.Run("click Button_Arrow_GuildMember", "wait 5");
                    // Putting him out asks for confirmation by name first.
                    Assert.Contains("Put " + second.NickName + " out of the guild?", Screen("MessageBoxDlg", "click GuildMember", "wait 5", "click GuildMemberDlg/Button_GuildOut"));
                    GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Yes");
                    // He loses his guild on the server and the members list closes.
                    Assert.True(GameSession.WaitFor(() => second.GuildID == 0 && Player.Commands.Find("GuildMemberListDlg_new") == null), GameSession.Show());
                    Assert.Contains(second.NickName + " was put out of the guild.", GameSession.Run("wait 5", "show"));
                    // Only the master remains in the guild.
                    Assert.Equal(new[] { GameSession.User }, guild.Members);
                    Assert.Equal(DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_MEMBER_OUT, guild.Logs.Last().Type);
                    // The client's GuildManager forgets him as well.
                    Assert.Null(NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(second.Uid));
                    Assert.Empty(GameSession.Exceptions);
                }
                finally
                {
                    // If putting him out failed he is still a member, so he leaves by his own
                    // request before signing out.
                    if (second.GuildID != 0)
                    {
                        FlatBufferBuilder leave = new FlatBufferBuilder(32);
                        leave.Finish(GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(leave, guild.ID, second.Uid).Value);
                        Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ, leave);
                    }
                    Server.SignOut(SECOND);
                }
            });
        }

        /// <summary>A member's card opens his lord's details: his name under the guild's tag.</summary>
        [Fact]
        public void AMembersCardOpensHisLordsDetails()
        {
            InHisOwnGuild(guild =>
            {
                Servers.GameUser second = Server.SignInWithoutClient(SECOND);
                try
                {
                    FlatBufferBuilder fbb = new FlatBufferBuilder(16);
                    fbb.Finish(GS_GUILD_MEMBER_APPLY_REQ.CreateGS_GUILD_MEMBER_APPLY_REQ(fbb, guild.ID).Value);
                    Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_APPLY_REQ, fbb);
                    Assert.True(GameSession.WaitFor(() => NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(second.Uid) != null));

                    GuildPage();
                    Screen("GuildMemberListDlg_new", "click GuildMenuDlg_new/Button_GuildMember");
                    Screen("GuildMemberDlg", "click Button_Arrow_GuildMember", "wait 5", "click GuildMember");
                    string screen = Screen("GuildLordInfoDlg_2", "click GuildMemberDlg/Button_LordInfo");
                    // The lord's details show level 1 and his name in bold after the guild's tag.
                    Assert.Contains("  Lv.1\n  [b][SWF][/b]" + second.NickName + "\n", screen);
                    GameSession.Run("click GuildLordInfoDlg_2/Button_Return", "wait 10");
                }
                finally
                {
                    // Here he leaves unconditionally, because nothing in the test takes him out of
                    // the guild.
                    FlatBufferBuilder leave = new FlatBufferBuilder(32);
                    leave.Finish(GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(leave, guild.ID, second.Uid).Value);
                    Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ, leave);
                    Server.SignOut(SECOND);
                }
            });
        }

        /// <summary>The settings' row opened (0 the name and tag, 1 the motto, 2 the joining rules).</summary>
        static string SettingsRow(int row)
        {
            GuildPage();
            Screen("GuildManageDlg", "click GuildMenuDlg_new/Button_GuildManage");
            // The first row's label confirms the settings form opened.
            Assert.Contains("  Name and tag\n", Screen("GuildSettingDlg", "click GuildManageDlg/Button_GuildSetting"));
            // The row's arrow opens its extension window.
            GameSession.Run("click GridItem_" + row + "/Button_Arrow_GuildMenu", "wait 5");
            // The prefix addresses the opened row's controls; for example, row 1 gives
            // GridItem_1/ExtensionWindow/ExtensionWindow1/.
            return "GridItem_" + row + "/ExtensionWindow/ExtensionWindow" + row + "/";
        }

        [Fact]
        public void TheMasterChangesTheGuildsMottoAndJoiningRulesInItsSettings()
        {
            InHisOwnGuild(guild =>
            {
                string row = SettingsRow(1);
                // The motto is typed into row 1 and saved.
                GameSession.Run("type " + row + "Input_DeclareEdit Fair winds", "click " + row + "Button_Save");
                Assert.True(GameSession.WaitFor(() => guild.Message == "Fair winds"), GameSession.Show());
                Assert.Contains("The guild's information was changed.", GameSession.Run("wait 5", "show"));

                // Joined by approval, from headquarters level 5.
                row = "GridItem_2/ExtensionWindow/ExtensionWindow2/";
                // Row 2's prefix is built by hand because SettingsRow would reopen the whole
                // settings form. The second recruit button picks approval, and 5 is the
                // headquarters level typed in.
                GameSession.Run("click GridItem_2/Button_Arrow_GuildMenu", "wait 5", "click " + row + "Button_Recruit_2", "type " + row + "Input_CastleLv 5", "click " + row + "Button_Send");
                // Approval shows on the server as ImmediateJoin being false, with the level
                // condition stored beside it.
                Assert.True(GameSession.WaitFor(() => !guild.ImmediateJoin), GameSession.Show());
                Assert.Equal(5, guild.LevelCondition);
                Assert.Contains("The joining rules were saved.", GameSession.Run("wait 5", "show"));
                Assert.Empty(GameSession.Exceptions);
            });
        }

        [Fact]
        public void TheGuildIsRenamedForGoldButNotToAnotherGuildsName()
        {
            Servers.GameUser second = Server.SignInWithoutClient(SECOND);
            try
            {
                // Ironclads exists before the player's guild is founded, so renaming to it must be
                // refused.
                FoundBy(second, "Ironclads", "IRC");
                InHisOwnGuild(guild =>
                {
                    // 150 gold covers one rename. The amounts below show it costs 100, since 150
                    // before leaves 50 after.
                    SetGold(150);
                    string row = SettingsRow(0);
                    Assert.Contains("  Seawolves\n", GameSession.Show());
                    // A rename asks for confirmation, and Yes sends it.
                    GameSession.Run("type " + row + "Input_NameEdit Ironclads", "click " + row + "Button_NameEdit", "wait 5", "click MessageBoxDlg/Ani_MessageBox/Button_Yes");
                    Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains("That guild name is taken.")), GameSession.Show());
                    // A refused rename keeps the old name and charges nothing, leaving 150.
                    Assert.Equal(new object[] { "Seawolves", 150L }, new object[] { guild.Name, GameSession.User.Gold });

                    GameSession.Run("type " + row + "Input_NameEdit Searovers", "click " + row + "Button_NameEdit", "wait 5", "click MessageBoxDlg/Ani_MessageBox/Button_Yes");
                    Assert.True(GameSession.WaitFor(() => guild.Name == "Searovers"), GameSession.Show());
                    // 150 - 100 = 50 on the server.
                    Assert.Equal(50L, GameSession.User.Gold);
                    // The client's gold and its guild name catch up once the answer arrives.
                    Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.Gold == 50 && NrTSingleton<GuildManager>.Instance.GetGuildName() == "Searovers"));
                });
            }
            finally
            {
                // This finally runs after InHisOwnGuild has disbanded the renamed guild, and it
                // removes Ironclads.
                DisbandAndSignOut(second);
                GameSession.Home();
            }
        }

        [Fact]
        public void TheMasterSeesAnApplicationAndTakesTheApplicantInFromTheMembersScreen()
        {
            InHisOwnGuild(guild =>
            {
                Servers.GameUser second = Server.SignInWithoutClient(SECOND);
                try
                {
                    guild.ImmediateJoin = false; // as the settings turn it (their own test)
                    FlatBufferBuilder fbb = new FlatBufferBuilder(16);
                    fbb.Finish(GS_GUILD_MEMBER_APPLY_REQ.CreateGS_GUILD_MEMBER_APPLY_REQ(fbb, guild.ID).Value);
                    Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_APPLY_REQ, fbb);
                    // With ImmediateJoin off, the application is only recorded, and Request has
                    // done so by the time it returns.
                    Assert.Equal(second, guild.Applicants.Single());

                    GuildPage();
                    Screen("GuildManageDlg", "click GuildMenuDlg_new/Button_GuildManage");
                    // The chat-permission button's message box lists the number of applications
                    // and their names.
                    string list = Screen("MessageBoxDlg", "click GuildManageDlg/Button_GuildChatPermission");
                    // Carriage returns are stripped, so the match holds whether the box's text
                    // ends its lines with \r\n or \n.
                    Assert.Contains("  Applications:1\\n" + second.NickName + "\n", list.Replace("\r", ""));

                    // The box is confirmed and the management form is left, back to the page.
                    GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm", "click GuildManageDlg/Button_Return", "wait 5");
                    Screen("GuildMemberListDlg_new", "click GuildMenuDlg_new/Button_GuildMember");
                    // Applicants appear as a group of their own in the members list.
                    Assert.Contains("  Applicants\n", GameSession.Run("click Button_Arrow_GuildMember", "wait 5", "show"));
                    Assert.Contains("  [button] GuildMemberDlg/Button_Approve\n", Screen("GuildMemberDlg", "click GuildMember"));
                    GameSession.Run("click GuildMemberDlg/Button_Approve");
                    // Approving makes him a member on the server and in the client's GuildManager.
                    Assert.True(GameSession.WaitFor(() => second.GuildID == guild.ID && NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(second.Uid) != null), GameSession.Show());
                    Assert.Contains(second.NickName + " joined the guild.", GameSession.Run("wait 5", "show"));
                    Assert.Empty(guild.Applicants);
                    Assert.Empty(GameSession.Exceptions);
                }
                finally
                {
                    if (second.GuildID != 0)
                    {
                        FlatBufferBuilder leave = new FlatBufferBuilder(32);
                        leave.Finish(GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(leave, guild.ID, second.Uid).Value);
                        Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ, leave);
                    }
                    Server.SignOut(SECOND);
                }
            });
        }

        [Fact]
        public void TheMasterHandsTheGuildOverToAMemberOfRankFour()
        {
            InHisOwnGuild(guild =>
            {
                Servers.GameUser second = Server.SignInWithoutClient(SECOND), user = GameSession.User;
                try
                {
                    FlatBufferBuilder fbb = new FlatBufferBuilder(16);
                    fbb.Finish(GS_GUILD_MEMBER_APPLY_REQ.CreateGS_GUILD_MEMBER_APPLY_REQ(fbb, guild.ID).Value);
                    Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_APPLY_REQ, fbb);
                    // Rank 4 is set directly on the server's record.
                    second.GuildRank = 4; // raised as the promotions' own test raises him

                    GuildPage();
                    Screen("GuildMemberListDlg_new", "click GuildMenuDlg_new/Button_GuildMember");
                    Assert.Contains("  R 4\n", GameSession.Run("click Button_Arrow_GuildMember", "wait 5", "show"));
                    // For a rank-4 member, RankUp asks to hand the guild over instead of promoting
                    // him.
                    Assert.Contains("Hand the guild over to " + second.NickName + "?", Screen("MessageBoxDlg", "click GuildMember", "wait 5", "click GuildMemberDlg/Button_RankUp"));
                    GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Yes");
                    // The server's master changes, and the client's own rank falls to 4.
                    Assert.True(GameSession.WaitFor(() => guild.MasterUid == second.Uid && NrTSingleton<User>.Instance.GuildMemberRank == 4), GameSession.Show());
                    // After the handover he is rank 5 and the player is rank 4.
                    Assert.Equal(new byte[] { 5, 4 }, new[] { second.GuildRank, user.GuildRank });
                    Assert.Contains(second.NickName + " is the guild's new master.", GameSession.Run("wait 5", "show"));
                    Assert.Empty(GameSession.Exceptions);
                }
                finally
                {
                    // He hands it back and leaves.
                    FlatBufferBuilder back = new FlatBufferBuilder(32);
                    // Now master, he moves the player from 4 back to 5, so the player is master
                    // again when InHisOwnGuild disbands the guild.
                    back.Finish(GS_GUILD_MEMBER_RANK_CHANGE_REQ.CreateGS_GUILD_MEMBER_RANK_CHANGE_REQ(back, guild.ID, user.Uid, 4, 5).Value);
                    Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_RANK_CHANGE_REQ, back);
                    // The test waits for the client to see its rank back at 5 before he leaves.
                    GameSession.WaitFor(() => NrTSingleton<User>.Instance.GuildMemberRank == 5);
                    FlatBufferBuilder leave = new FlatBufferBuilder(32);
                    leave.Finish(GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(leave, guild.ID, second.Uid).Value);
                    Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ, leave);
                    Server.SignOut(SECOND);
                }
            });
        }

        [Fact]
        public void TheStatisticsShowThePlayersActivityAndTheMembersContributions()
        {
            InHisOwnGuild(guild =>
            {
                GuildPage();
                // The lord and his honour points (the guild shop's, other tests may have spent or won some).
                string name = GameSession.User.NickName, honour = string.Format("{0:n0}", NrTSingleton<User>.Instance.HonorPoint);
                // The statistics form's first lines are the player's name and honour points under
                // the activity's question sprite.
                Assert.Contains("Myactivity/Sprite_Question\n  " + name + "\n  " + honour + "\n", Screen("GuildStatisticsDlg", "click GuildMenuDlg_new/Button_GuildStats"));
                // The help of the player's activity: its group's rows of HelpInfo.
                string help = Screen("GuildMainQuestionDlg", "click Myactivity/Sprite_Question");
                Assert.Contains("  Guild help\n", help);
                Assert.Contains("  Contribution\n  What you give to the guild's research and works counts as your contribution.\n", help);
                Assert.Contains("  Honour points\n", help);
                // Item 1 exists and item 2 does not, so the help lists exactly the rows of the
                // player's group.
                Assert.NotNull(Player.Commands.Find("GuildMainQuestionDlg/ScrollView_Info/Grid_Info/GridItem_Info_1"));
                Assert.Null(Player.Commands.Find("GuildMainQuestionDlg/ScrollView_Info/Grid_Info/GridItem_Info_2"));
                GameSession.Run("click GuildMainQuestionDlg/Button_Close");
                // The help closes before the contribution tab is used.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GuildMainQuestionDlg") == null));
                // The members by their contribution: the master alone.
                Assert.Contains("Contribution/Button_Distribution\n  " + name + "\n", GameSession.Run("click GuildStatisticsDlg/Tab_Contribution", "wait 5", "show"));
                Assert.Empty(GameSession.Exceptions);
            });
        }

        [Fact]
        public void TheMasterNamesARankOnTheMembersScreen()
        {
            InHisOwnGuild(guild =>
            {
                Servers.GameUser second = Server.SignInWithoutClient(SECOND);
                try
                {
                    FlatBufferBuilder fbb = new FlatBufferBuilder(16);
                    fbb.Finish(GS_GUILD_MEMBER_APPLY_REQ.CreateGS_GUILD_MEMBER_APPLY_REQ(fbb, guild.ID).Value);
                    // The applicant gives the guild a rank-1 member, so the rank-1 group shows on
                    // the members screen.
                    Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_APPLY_REQ, fbb);
                    GuildPage();
                    Screen("GuildMemberListDlg_new", "click GuildMenuDlg_new/Button_GuildMember");
                    // The write button opens the entry on its first click and saves on its second,
                    // with the name typed in between.
                    GameSession.Run("click GuildMemberListDlg_new/Sprite_Write_Button", "wait 5", "type Iuput_Text_Entry_01 Deckhands", "click GuildMemberListDlg_new/Sprite_Write_Button");
                    // RankTags[0] holds the name of rank 1's group.
                    Assert.True(GameSession.WaitFor(() => guild.RankTags[0] == "Deckhands"), GameSession.Show());
                    // The group of rank 1, by its new name: none of its one member online.
                    Assert.Contains("  Deckhands\n  [95D23EFF]0[-]/1\n", GameSession.Run("wait 5", "show"));
                    Assert.Empty(GameSession.Exceptions);
                }
                finally
                {
                    FlatBufferBuilder leave = new FlatBufferBuilder(32);
                    leave.Finish(GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(leave, guild.ID, second.Uid).Value);
                    Server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ, leave);
                    Server.SignOut(SECOND);
                }
            });
        }

        [Fact]
        public void TheMembersScreenShowsWhatEachRankMayDo()
        {
            InHisOwnGuild(guild =>
            {
                GuildPage();
                Screen("GuildMemberListDlg_new", "click GuildMenuDlg_new/Button_GuildMember");
                // GuildRankAuthorityInfo's rows by their ListArray: the flag first, the rename last.
                string screen = Screen("GuildAuthorityDlg", "click GuildMemberListDlg_new/Sprite_Question");
                // The rows are matched as one block, so their order is checked too.
                Assert.Contains("  Change the flag\n  Disband the guild\n  Set the joining rules\n  Write notices\n  Answer applicants\n  Recommend members\n  Rename the guild\n  Write the motto\n  Invite lords\n", screen);
                // The flag: the master and rank 4; the disbanding: the master alone.
                Assert.NotNull(Player.Commands.Find("GridItem_Authority_0/Sprite_Check_R4"));
                Assert.Null(Player.Commands.Find("GridItem_Authority_0/Sprite_Check_R3"));
                // The second row, disbanding, is checked for rank 5 only.
                Assert.NotNull(Player.Commands.Find("GridItem_Authority_1/Sprite_Check_R5"));
                Assert.Null(Player.Commands.Find("GridItem_Authority_1/Sprite_Check_R4"));
                GameSession.Run("click GuildAuthorityDlg/Button_Close");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GuildAuthorityDlg") == null));
                Assert.Empty(GameSession.Exceptions);
            });
        }

        [Fact]
        public void TheMasterSavesTheGuildsSailColoursAndTheDyeScreenLoadsThem()
        {
            InHisOwnGuild(guild =>
            {
                Servers.GameUser user = GameSession.User;
                // A new frigate gives the test a ship whose details lead to the colour screen.
                Servers.GameUser.Ship ship = Frigate();
                // Dock plates count from 1, so dock 0 becomes Ship_Plate_01. The index is appended
                // as digits, so dock 9 gives Ship_Plate_010.
                string plate = "Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip";
                // Tapping the plate opens the building menu, whose first button opens the ship's
                // details.
                string tapped = GameSession.Run("click " + plate, "wait 60", "show", "click MainBuildSelectDlg/Button_01");
                // If the details never open, the message lists the plate path, what the tap
                // showed, each TerritoryShip and Ship_Plate transform with its parent, activity,
                // position, collider state and components, the cameras, and the user's ships by id
                // and dock.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainDetailShipDlg/Button_MoreInfo") != null), plate + "\n" + tapped + string.Join("\n", UnityEngine.Object.FindObjectsOfType<UnityEngine.Transform>(true).Where(t => t.name == "TerritoryShip" || t.name.StartsWith("Ship_Plate")).Select(t => t.name + " " + t.parent?.name + " " + t.gameObject.activeInHierarchy + " " + t.position + " " + t.GetComponent<UnityEngine.Collider>()?.enabled + " " + string.Join("|", t.GetComponents<UnityEngine.Component>().Select(c => c.GetType().Name)))) + "\ncam " + string.Join(";", UnityEngine.Camera.allCameras.Select(c => c.name + c.transform.position + c.gameObject.activeInHierarchy)) + "\nships " + string.Join(",", GameSession.User.Ships.Select(s => s.ShipID + ":" + s.PositionIndex)));
                GameSession.Run("wait 30", "click MainDetailShipDlg/Button_MoreInfo");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ShipColor_Dlg/Guild_Color/Sprite_Guild_Color") != null));

                // None saved yet; the master saves the first pattern in the second colour.
                Assert.Contains("  The guild has no colours saved.\n", Screen("PopUpAlarmDlg", "wait 30", "click ShipColor_Dlg/Guild_Color_02/Sprite_Guild_Color_02"));
                // Both colour scrollers are dragged before the guild colour is saved. The bytes
                // checked below are what this pick stores.
                GameSession.Run("drag ShipColor_Dlg/ScrollView_Color_01 -100 0", "wait 30", "drag ShipColor_Dlg/ScrollView_Color -200 0", "wait 30", "click ShipColor_Dlg/Guild_Color/Sprite_Guild_Color");
                Assert.True(GameSession.WaitFor(() => guild.Sail != null), GameSession.Show());
                Assert.Equal(new byte[] { 0, 1, 2, 100 }, guild.Sail);

                // Another colour picked, then the guild's loaded: the ship is painted in the guild's.
                GameSession.Run("wait 30", "drag ShipColor_Dlg/ScrollView_Color 100 0", "wait 30", "click ShipColor_Dlg/Guild_Color_02/Sprite_Guild_Color_02");
                Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains("  The guild's colours are loaded.\n")), GameSession.Show());
                GameSession.Run("wait 30", "click ShipColor_Dlg/Button_Painting_0");
                // Painting stores the colours on the server for this ship's id.
                Assert.True(GameSession.WaitFor(() => user.ShipSails.ContainsKey(ship.ShipID)), GameSession.Show());
                Assert.Equal(new byte[] { 0, 1, 2, 100 }, user.ShipSails[ship.ShipID]);

                // Selling the ship frees its dock again.
                Sell(ship);
                Assert.Empty(GameSession.Exceptions);
            });
        }

        /// <summary>A frigate at a free dock, as the shipyard's launch tells the game (the ships' own test launches it so).</summary>
        static Servers.GameUser.Ship Frigate()
        {
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Ship ship;
            // The dock is chosen and the ship added under one lock on user, so no other holder of
            // that lock sees the list between the two steps.
            lock (user)
            {
                // The lowest dock no ship uses: ships at 0 and 1 give dock 2, ships at 0 and 2
                // give dock 1.
                int dock = 0;
                while (user.Ships.Exists(s => s.PositionIndex == dock))
                    ++dock;
                // ++user.LastShipID gives an id above every earlier one.
                user.Ships.Add(ship = new Servers.GameUser.Ship { ShipID = ++user.LastShipID, Kind = 2, Durability = 200, PositionIndex = dock });
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            // Only the ship's id, durability and dock come from the new ship. Kind 2 matches the
            // Kind set above, and the other fields are passed as written.
            var data = GS_SHIP_SET_ACK.CreateGS_SHIP_SET_ACK(fbb, 0, ship.ShipID, 2, ship.Durability, 1, 0, false, 0, ship.PositionIndex);
            fbb.Finish(GS_SHIP_SET_NFY.CreateGS_SHIP_SET_NFY(fbb, 0, data).Value);
            // The server pushes the notification to the client, so the client shows the ship
            // without any request of its own.
            Servers.GameServer.Send(user, ePACKET_ID.GS_SHIP_SET_NFY, fbb);
            // The test waits until the ship's plate is on the port before going home.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip") != null));
            GameSession.Run("wait 30");
            GameSession.Home();
            return ship;
        }

        /// <summary>The frigate sold from its details.</summary>
        static void Sell(Servers.GameUser.Ship ship)
        {
            // The details are reopened from the dock plate only if their sell button is not
            // already showing.
            if (Player.Commands.Find("MainDetailShipDlg/Button_Sell") == null)
            {
                GameSession.Home();
                GameSession.Run("click Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip", "wait 60", "click MainBuildSelectDlg/Button_01");
            }
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainDetailShipDlg/Button_Sell") != null));
            // Sell asks for confirmation in a disassembly popup, and Yes sends the sale.
            GameSession.Run("wait 30", "click MainDetailShipDlg/Button_Sell", "wait 30", "click DisassemblePopupDlg/Button_Yes");
            // The sale is done once the ship is gone from the server's list.
            Assert.True(GameSession.WaitFor(() => !GameSession.User.Ships.Contains(ship)));
            GameSession.Home();
        }

        [Fact]
        public void TheGuildsBattleStatusTellsOfPeace()
        {
            InHisOwnGuild(guild =>
            {
                GuildPage();
                // A guild in no battle answers the status button with an alarm.
                Assert.Contains("All is quiet: the guild fights no battle.", Screen("PopUpAlarmDlg", "click GuildMenuDlg_new/Button_Battlestatus"));
                Assert.Empty(GameSession.Exceptions);
            });
        }

        [Fact]
        public void TheMasterFliesAnotherFlagForGold()
        {
            InHisOwnGuild(guild =>
            {
                // 100 gold covers the flag, which costs 20 as the check below shows.
                SetGold(100);
                GuildPage();
                Screen("GuildManageDlg", "click GuildMenuDlg_new/Button_GuildManage");
                Screen("GuildFlagDlg_new", "click GuildManageDlg/Button_GuildFlagInfo");
                // The second flag brought to the middle, and taken for the table's GuildChangeFlagGold.
                Assert.Contains("Fly the new flag?", GameSession.Run("drag GridItem_Flag_0 -300 0", "wait 60", "click GuildFlagDlg_new/Button_Confirm", "wait 5", "show"));
                GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Yes");
                // The flag's id becomes 2 on the server.
                Assert.True(GameSession.WaitFor(() => guild.FlagID == 2), GameSession.Show());
                // The symbol stays 1 and the gold falls from 100 to 80.
                Assert.Equal(new object[] { (short)1, 80L }, new object[] { guild.SymbolID, GameSession.User.Gold });
                // The client catches up on both its gold and its guild's flag background.
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.Gold == 80 && NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG() == 2));
                Assert.Contains("The guild's information was changed.", GameSession.Run("wait 5", "show"));
                Assert.Empty(GameSession.Exceptions);
            });
        }
    }
}
