/*
 * Drives the chat dialogs through command strings passed to GameSession.Run, then checks both the
 * printed screen and the game server's records of nation, personal and group chats. Form cuts one
 * dialog's indented lines out of a `show` dump, so each assertion looks only at that dialog. Say
 * and Whisper build FlatBuffers requests and hand them to the server as a given user; this is how
 * the second user, who has no client, speaks. WithBob signs that user in and signs him out again
 * even when the test fails. Each test calls Home first, so it starts from the home port.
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
    /// The chat from the home port. The second player (Bob) has no client of his own: the game server
    /// stand-in logs him in through its own state and runs his requests, so that his chats reach the
    /// player as any player's do.
    /// </summary>
    public class ChatTests
    {
        /// <summary>
        /// Shorthand for the session's game server, which the tests both drive
        /// (SignInWithoutClient, Request) and inspect (NationChats, PersonalChats, ChatRooms).
        /// </summary>
        static Servers.GameServer Server
        {
            get { return GameSession.Servers.Game; }
        }

        /// <summary>The lines that a form shows, as `show` prints them.</summary>
        static string Form(string screen, string form)
        {
            // LastIndexOf picks the latest print of the form, since one screen string can hold
            // several `show` dumps; the appended newline makes the match end with the form's name.
            int at = screen.LastIndexOf(form + "\n", StringComparison.Ordinal);
            // A form that was never printed yields an empty string, so Contains checks on it fail
            // and DoesNotContain checks on it pass.
            if (at < 0)
                return string.Empty;
            // Skips the form's name and its newline, so rest starts at the first line printed
            // under it.
            string rest = screen.Substring(at + form.Length + 1);
            // Takes whole lines for as long as they start with a space, which is how `show`
            // indents a form's contents. Example: rest "  x\n  y\nB\n" gives end 4, then 8, then
            // stops at 'B', returning "  x\n  y\n".
            int end = 0;
            while (end < rest.Length && rest[end] == ' ')
            {
                int next = rest.IndexOf('\n', end);
                // A last line with no newline is taken to the end of the string rather than
                // looping.
                end = next < 0 ? rest.Length : next + 1;
            }
            // The result keeps each line's leading spaces and newline, which is why the assertions
            // search for "  text\n".
            return rest.Substring(0, end);
        }

        static void Home()
        {
            GameSession.Home();
        }

        /// <summary>Runs with Bob logged in beside the player (me).</summary>
        static void WithBob(Action<Servers.GameUser, Servers.GameUser> run)
        {
            // The session's own user, whose screen the commands drive.
            Servers.GameUser me = GameSession.User;
            // The second user has no client, so his actions exist only as requests the server runs
            // for him.
            Servers.GameUser bob = Server.SignInWithoutClient("bob");
            try
            {
                run(me, bob);
            }
            finally
            {
                // The finally block signs him out even after a failed assertion, so later tests
                // don't see an extra user.
                Server.SignOut("bob");
            }
        }

        static void Say(Servers.GameUser who, string text)
        {
            // The builder grows past its 64-byte start when the message is longer; the message
            // goes in as the byte vector TKString.StringBytes makes.
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset message = GS_CHAT_NATION_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(text));
            fbb.Finish(GS_CHAT_NATION_SEND_REQ.CreateGS_CHAT_NATION_SEND_REQ(fbb, 0, message).Value);
            // Runs the request as the given user, so the chat reaches other users the way a real
            // client's would.
            Server.Request(who, ePACKET_ID.GS_CHAT_NATION_SEND_REQ, fbb);
        }

        static void Whisper(Servers.GameUser who, long to, string text)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset message = GS_CHAT_PERSONAL_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(text));
            // The second argument is the receiver's Uid, which is why tests pass the player's
            // me.Uid here.
            fbb.Finish(GS_CHAT_PERSONAL_SEND_REQ.CreateGS_CHAT_PERSONAL_SEND_REQ(fbb, to, ChatType: 0, MessageOffset: message).Value);
            Server.Request(who, ePACKET_ID.GS_CHAT_PERSONAL_SEND_REQ, fbb);
        }

        /// <summary>Bob's talk, opened from the personal tab's newest row.</summary>
        const string OpenTalk = "click ChatSystemDlg/Tab_Personal";
        /// <summary>
        /// Row 0 is the list's top row, so the tests whisper before opening the tab so that this
        /// row is the second user's talk.
        /// </summary>
        const string TalkRow = "click GridItem_PersonalChatList_0/User_List_01";

        [Fact]
        public void TwoChatsToTheNationShowInTheListAndTheBottomLine()
        {
            Home();
            // Each message is typed and then sent; the "wait 20" steps give the request and the
            // server's broadcast time to arrive before the final `show`.
            string screen = GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", "click ChatSystemDlg/Tab_General", "wait 20",
                "type ChatSystemDlg/Input_Chat Hello sailors", "click ChatSystemDlg/Button_Send", "wait 20",
                "type ChatSystemDlg/Input_Chat Fair winds", "click ChatSystemDlg/Button_Send", "wait 20", "show");

            string list = Form(screen, "ChatSystemDlg");
            Assert.Contains("  Hello sailors\n", list);
            // In the chat list the older message sits above the newer one.
            Assert.True(list.IndexOf("  Hello sailors\n") < list.IndexOf("  Fair winds\n"));
            // Filters by sender and takes the last two, so nation chats left by earlier tests
            // don't matter; the order must match the order sent.
            Assert.Equal(new[] { "Hello sailors", "Fair winds" }, Server.NationChats.Where(c => c.SenderUid == GameSession.User.Uid).Select(c => c.Message).TakeLast(2));

            // The bottom line shows the newest on its first line.
            string bottom = Form(GameSession.Run("click ChatSystemDlg/Button_Return", "wait 20", "show"), "MainBottomDlg");
            Assert.Contains("  Fair winds\n", bottom);
            // The bottom line runs the other way: the newer message comes above the older one.
            Assert.True(bottom.IndexOf("  Fair winds\n") < bottom.IndexOf("  Hello sailors\n"));
            // No exception may have been logged in the game while it handled the chats.
            Assert.Empty(GameSession.Exceptions);
        }

        [Fact]
        public void AnEmptyChatIsNotSent()
        {
            Home();
            // Records the dialog's lines and the server's chat count before the send, for
            // comparison after it.
            string before = Form(GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", "show"), "ChatSystemDlg");
            int kept = Server.NationChats.Count;

            // "type" with no text leaves the input empty before Send is pressed.
            string after = Form(GameSession.Run("type ChatSystemDlg/Input_Chat", "click ChatSystemDlg/Button_Send", "wait 20", "show"), "ChatSystemDlg");
            // The dialog printed after the send must match the one before it line for line, so no
            // empty line was added.
            Assert.Equal(before, after);
            Assert.Equal(kept, Server.NationChats.Count);
        }

        [Fact]
        public void AClockInAChatIsNotTurnedIntoACoordinateLink()
        {
            Home();
            string list = Form(GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", "click ChatSystemDlg/Tab_General", "wait 20",
                "type ChatSystemDlg/Input_Chat Sail at 12:34:56 sharp", "click ChatSystemDlg/Button_Send", "wait 20", "show"), "ChatSystemDlg");
            // The message has to come back exactly as typed, with the time text intact.
            Assert.Contains("  Sail at 12:34:56 sharp\n", list);
        }

        [Fact]
        public void BelowTheChatLevelTheNationRefusesTheChat()
        {
            Home();
            Servers.GameUser me = GameSession.User;
            // Saves the level so the finally block can restore it for the tests that follow.
            short level = me.Level;
            // Level 0 is below the level 1 that the refusal message names.
            me.Level = 0;
            try
            {
                string screen = GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20",
                    "type ChatSystemDlg/Input_Chat Too soon", "click ChatSystemDlg/Button_Send", "wait 20", "show");
                // The refusal is shown as a popup instead of the message.
                Assert.Contains("PopUpAlarmDlg\n  The nation's chat opens at level 1.\n", screen);
                Assert.DoesNotContain("  Too soon\n", screen);
                // The server must hold no such chat, so the refusal happens before any request is
                // stored.
                Assert.DoesNotContain(Server.NationChats, c => c.Message == "Too soon");
            }
            finally
            {
                me.Level = level;
            }
        }

        [Fact]
        public void ATalkIsAnsweredAndKeptByTheLocalStore()
        {
            Home();
            WithBob((me, bob) =>
            {
                // The whisper comes in first, so the personal tab has the second user's talk on
                // its top row.
                Whisper(bob, me.Uid, "Psst, captain");
                string talk = Form(GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", OpenTalk, "wait 20", TalkRow, "wait 20",
                    "type ChatSystemDlg/Input_Chat Aye, " + bob.NickName, "click ChatSystemDlg/Button_Send", "wait 20", "show"), "ChatSystemDlg");
                // The talk's header names the partner between angle brackets.
                Assert.Contains("  < " + bob.NickName + " >\n", talk);
                Assert.True(talk.IndexOf("  Psst, captain\n") < talk.IndexOf("  Aye, " + bob.NickName + "\n"));
                // The reply reached the server as a personal chat from the player to the second
                // user.
                Assert.Contains(Server.PersonalChats, c => c.SenderUid == me.Uid && c.ReceiverUid == bob.Uid && c.Message == "Aye, " + bob.NickName);

                // A new start holds no chat in memory: the talks' list comes from the local store.
                GameSession.Home();
                // Both managers are emptied so that anything the list shows afterwards has to come
                // from the local store.
                NrTSingleton<CHAT.ChatManager>.Instance.ClearAll();
                NrTSingleton<CHAT.ChatRoomManager>.Instance.Clear();
                string list = Form(GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", OpenTalk, "wait 20", "show"), "ChatIndividualDlg");
                // The top row is the second user's talk, and it shows the last message sent in it:
                // the player's reply.
                Assert.StartsWith("  [button] ChatIndividualDlg/Button_MakeRoom\n  [button] ChatIndividualDlg/ScrollView_Personal/Grid_PersonalChatList/GridItem_PersonalChatList_0/User_List_01\n  " + bob.NickName + "\n  Aye, " + bob.NickName + "\n", list);
            });
        }

        [Fact]
        public void ABlockedPlayersChatsAreHiddenUntilTheBlockIsLifted()
        {
            Home();
            WithBob((me, bob) =>
            {
                Whisper(bob, me.Uid, "First word");
                // Clicking a chat bubble opens ChatOptionDlg, whose Block button blocks the
                // bubble's sender.
                string screen = GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", OpenTalk, "wait 20", TalkRow, "wait 20",
                    "click Sprite_Talkbox_01", "wait 5", "click ChatOptionDlg/Button_Block", "wait 20", "show");
                Assert.Contains("PopUpAlarmDlg\n  " + bob.NickName + " is blocked: his chats are hidden.\n", screen);
                // The server records the block under the player's BlockedUsers, keyed by the
                // blocked user's Uid.
                Assert.True(me.BlockedUsers.ContainsKey(bob.Uid));

                Whisper(bob, me.Uid, "Second word");
                Say(bob, "Hear me all");
                // The first `show` prints the personal talk and the second prints the nation tab,
                // so one screen string covers both.
                screen = GameSession.Run("wait 20", "show", "click ChatSystemDlg/Tab_General", "wait 20", "show");
                // The whisper sent before the block stays visible, while both later chats are
                // hidden.
                Assert.Contains("  First word\n", screen);
                Assert.DoesNotContain("  Second word\n", screen);
                Assert.DoesNotContain("  Hear me all\n", screen);

                // The block list, from the options: the row picked and the block lifted.
                GameSession.Home();
                // The block list is reached from the portrait, then the options, then the second
                // option row.
                screen = GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 20", "click LordInfoDlg/Button_Option", "wait 20",
                    "click GridItem_OptionItem_1/Button_Option_1", "wait 20", "show");
                Assert.Contains("  " + bob.NickName + "\n", Form(screen, "UserBlockDlg"));
                // Picks the first blocked row, then presses the button that lifts the block.
                screen = GameSession.Run("click UserBlockDlg/ScrollView_BlockUser/Infinity_Grid_Script/GridItem_BlockUser_0/Grid_Block_Item", "wait 5",
                    "click UserBlockDlg/Button_Blue_001", "wait 20", "show");
                Assert.Contains("PopUpAlarmDlg\n  " + bob.NickName + " is no longer blocked.\n", screen);
                Assert.DoesNotContain("  " + bob.NickName + "\n", Form(screen, "UserBlockDlg"));
                // Lifting the one block leaves the server's block list empty.
                Assert.Empty(me.BlockedUsers);
                Say(bob, "Back again");
                // The nation chat sent after the lift shows again once the chat is reopened.
                Assert.Contains("  Back again\n", Form(GameSession.Run("wait 20", "click UserBlockDlg/Button_Return", "wait 10", "click MainBottomDlg/Button_chatback", "wait 20", "show"), "ChatSystemDlg"));
            });
        }

        [Fact]
        public void AChatIsTranslatedIntoThePlayersLanguage()
        {
            Home();
            WithBob((me, bob) =>
            {
                Whisper(bob, me.Uid, "Bonjour capitaine");
                string talk = Form(GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", OpenTalk, "wait 20", TalkRow, "wait 20",
                    "click Sprite_Talkbox_01", "wait 5", "click ChatOptionDlg/Button_Translation", "wait 60", "show"), "ChatSystemDlg");
                Assert.Contains("  Bonjour capitaine\n", talk);
                // The translation is added as its own line with the language tag, and the original
                // line stays.
                Assert.Contains("  (Translate)[en] Bonjour capitaine\n", talk);
            });
        }

        [Fact]
        public void ARoomIsMadeAndAMemberPutOut()
        {
            Home();
            WithBob((me, bob) =>
            {
                // The room is made from the group tab's Make Room button, with a title and a
                // description.
                string screen = GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", "click ChatSystemDlg/Tab_Group", "wait 20",
                    "click ChatIndividualDlg/Button_MakeRoom", "wait 10",
                    "type ChatRoomMakeDlg/Input_Text_Box_01 Raiders", "type ChatRoomMakeDlg/Input_Text_Box_02 We sail at dawn", "click ChatRoomMakeDlg/Button_Send", "wait 20", "show");
                Assert.Contains("  Raiders\n", Form(screen, "ChatIndividualDlg"));
                // The test takes the last of the server's rooms as the one just made and checks
                // its title.
                Servers.GameServer.ChatRoom room = Server.ChatRooms.Values.Last();
                Assert.Equal("Raiders", room.Title);

                // Opens the room, then its information dialog, invites by searching the second
                // user's nickname and picking the first result, and reopens the information dialog
                // to read the members.
                screen = GameSession.Run("click GridItem_GroupChatList_0/User_List_02", "wait 20",
                    "click ChatSystemDlg/RoomInspector", "wait 10", "click ChatgroupInformationDlg/Button_Invitation", "wait 10",
                    "type ChatUserSearchDlg/Input_Search " + bob.NickName, "click ChatUserSearchDlg/Button_Search", "wait 20", "click ChatUserSearchDlg/ScrollView_UserSearch/Grid_UserSearch/GridItem_UserSearch_0/User_List_01", "wait 20",
                    "click ChatSystemDlg/RoomInspector", "wait 10", "show");
                // The header counts the player and the invited user.
                Assert.Contains("ChatgroupInformationDlg\n  Members (2)\n", screen);
                Assert.Contains("  " + bob.NickName + " joined the room.\n", Form(screen, "ChatSystemDlg"));

                screen = GameSession.Run("click ChatgroupInformationDlg/Button_X", "wait 10",
                    "type ChatSystemDlg/Input_Chat /kick " + bob.NickName, "click ChatSystemDlg/Button_Send", "wait 20", "show");
                Assert.Contains("  " + bob.NickName + " was put out of the room.\n", Form(screen, "ChatSystemDlg"));
                // Only the player's Uid is left among the room's members.
                Assert.Equal(new[] { me.Uid }, room.Members.Select(m => m.Uid));

                // Leaving: the chat goes back to the rooms' list, where the room is no more.
                screen = GameSession.Run("click ChatSystemDlg/RoomInspector", "wait 10", "click ChatgroupInformationDlg/Button_Exit", "wait 20", "show");
                Assert.Contains("  [button] ChatIndividualDlg/Button_MakeRoom\n", Form(screen, "ChatIndividualDlg"));
                Assert.DoesNotContain("Raiders", Form(screen, "ChatIndividualDlg") + Form(screen, "ChatSystemDlg"));
                // After the player leaves, the room has no members.
                Assert.Empty(room.Members);
            });
        }

        [Fact]
        public void ALordsDetailsOpenFromAChatLineAndHisTalkFromThem()
        {
            Home();
            WithBob((me, bob) =>
            {
                Whisper(bob, me.Uid, "Who goes there");
                // The chat bubble's option dialog opens the sender's lord details.
                string screen = GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", OpenTalk, "wait 20", TalkRow, "wait 20",
                    "click Sprite_Talkbox_01", "wait 5", "click ChatOptionDlg/Button_Lord_Info", "wait 20", "show");
                Assert.Contains("GuildLordInfoDlg_2\n", screen);
                Assert.Contains("  " + bob.NickName + "\n", Form(screen, "GuildLordInfoDlg_2"));

                // The details' chat button opens a personal talk with that lord.
                screen = GameSession.Run("click GuildLordInfoDlg_2/Button_Chat", "wait 20", "type ChatSystemDlg/Input_Chat Ahoy", "click ChatSystemDlg/Button_Send", "wait 20", "show");
                Assert.Contains("  < " + bob.NickName + " >\n", Form(screen, "ChatSystemDlg"));
                Assert.Contains(Server.PersonalChats, c => c.SenderUid == me.Uid && c.ReceiverUid == bob.Uid && c.Message == "Ahoy");
                // Closes the lord details, which stay open under the chat.
                GameSession.Run("click GuildLordInfoDlg_2/Button_Return", "wait 10");
            });
        }

        /// <summary>Bob makes a room and asks the player in while the player's chat shows the nation.</summary>
        [Fact]
        public void ThePlayerAskedIntoARoomWithHisChatOpenSpeaksInIt()
        {
            Home();
            WithBob((me, bob) =>
            {
                // Leaves the player's chat showing the nation tab before the room and the
                // invitation come in.
                GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", "click ChatSystemDlg/Tab_General", "wait 20");
                FlatBufferBuilder make = new FlatBufferBuilder(64);
                // The room is made by the second user through the server, with its title and
                // description as byte vectors.
                make.Finish(GS_CHATROOM_CREATE_REQ.CreateGS_CHATROOM_CREATE_REQ(make, GS_CHATROOM_CREATE_REQ.CreateTitleVector(make, TKString.StringBytes("Raiders")),
                    GS_CHATROOM_CREATE_REQ.CreateDescriptionVector(make, TKString.StringBytes("At dawn"))).Value);
                Server.Request(bob, ePACKET_ID.GS_CHATROOM_CREATE_REQ, make);
                Servers.GameServer.ChatRoom room = Server.ChatRooms.Values.Last();
                FlatBufferBuilder invite = new FlatBufferBuilder(64);
                // The invitation names the room's ID and one member entry carrying the player's
                // Uid.
                invite.Finish(GS_CHATROOM_INVITE_REQ.CreateGS_CHATROOM_INVITE_REQ(invite, room.ID, CHATROOMMEMBER.CreateCHATROOMMEMBER(invite, me.Uid)).Value);
                Server.Request(bob, ePACKET_ID.GS_CHATROOM_INVITE_REQ, invite);

                // The wait lets the invitation arrive before the group tab is opened.
                string screen = GameSession.Run("wait 20", "click ChatSystemDlg/Tab_Group", "wait 20", "show");
                Assert.Contains("  Raiders\n", Form(screen, "ChatIndividualDlg"));
                screen = GameSession.Run("click GridItem_GroupChatList_0/User_List_02", "wait 20",
                    "type ChatSystemDlg/Input_Chat Aye", "click ChatSystemDlg/Button_Send", "wait 20", "show");
                // The talk's header shows the room's title, and the server records the group chat
                // under that room's ID.
                Assert.Contains("  < Raiders >\n", Form(screen, "ChatSystemDlg"));
                Assert.Contains(Server.GroupChats, c => c.RoomID == room.ID && c.SenderUid == me.Uid && c.Message == "Aye");
            });
        }

        [Fact]
        public void ARoomWithoutANameIsRefused()
        {
            Home();
            int rooms = Server.ChatRooms.Count;
            // Only the description field gets text; the name is left empty.
            string screen = GameSession.Run("click MainBottomDlg/Button_chatback", "wait 20", "click ChatSystemDlg/Tab_Group", "wait 20",
                "click ChatIndividualDlg/Button_MakeRoom", "wait 10",
                "type ChatRoomMakeDlg/Input_Text_Box_02 No name", "click ChatRoomMakeDlg/Button_Send", "wait 10", "show");
            Assert.Contains("PopUpAlarmDlg\n  Enter the room's name.\n", screen);
            // No room was added on the server.
            Assert.Equal(rooms, Server.ChatRooms.Count);
        }
    }
}
