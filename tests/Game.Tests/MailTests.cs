/*
 * Drives the running game's mail screens end to end against the local web and game servers that
 * GameSession starts, and checks both what the screens show and what the server keeps for each
 * account. Each test clicks and types through GameSession.Run, then polls with Until, Await or
 * Arrived until the screen, the command list or the game's mailbox reflects the server's answer. A
 * SecondPlayer logs a second account in over its own connection, so that it can send letters or
 * receive notifications. On dispose it takes that account back out of the server's user table, so
 * lookups that expect the game's player alone still hold. The class's Dispose presses every mail
 * form's close button, so each test ends at the home port.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Http;
using System.Text;
using Assets.Scripts.Network.WAS;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test and disposes it afterwards, so the Dispose below
    /// runs after each test, whether it passes or fails.
    /// </summary>
    public class MailTests : IDisposable
    {
        /// <summary>A second account, signed in on the web server stand-in and logged in to the game server through the game's own connection class.</summary>
        sealed class SecondPlayer : BaseNet_Game, IDisposable
        {
            /// <summary>
            /// Every packet from the receive side, queued with its id. Next takes packets in
            /// arrival order, and the BlockingCollection lets the test thread wait while the
            /// receive side adds.
            /// </summary>
            public readonly BlockingCollection<Tuple<ePACKET_ID, ByteBuffer>> Packets = new BlockingCollection<Tuple<ePACKET_ID, ByteBuffer>>();
            public readonly Servers.GameUser User;

            public SecondPlayer(string device)
            {
                // Start comes first, so the servers exist before their ports are read.
                GameSession.Start();
                // The device string serves as every token and id here. The same string is then
                // sent as ID and access token in GS_LOGIN_REQ and used to find the user, so the
                // web login and the game login name one account.
                string body = MiniJsonHelper.Serialize(new LoginAuthRequest { AccessToken = device, RefreshToken = device, Udid = device, DeviceID = device });
                // The web answer is never read; Wait only blocks until the POST completes, so the
                // game login follows it.
                using (HttpClient http = new HttpClient())
                    http.PostAsync(string.Format("http://127.0.0.1:{0}/one/game/LoginAuth", GameSession.Servers.Web.Port), new StringContent(body, Encoding.UTF8, "application/json")).Wait();
                Assert.True(ConnectGameServer("127.0.0.1", GameSession.Servers.Game.Port));
                Send(ePACKET_ID.GS_LOGIN_REQ, fbb => GS_LOGIN_REQ.CreateGS_LOGIN_REQ(fbb, GS_LOGIN_REQ.CreateIDVector(fbb, TKString.StringBytes(device)), GS_LOGIN_REQ.CreateAccessTokenVector(fbb, TKString.StringBytes(device))).Value);
                // Next returns only once the ack comes, and it drops anything received before it.
                Next(ePACKET_ID.GS_LOGIN_ACK);
                // The server's record of this account, which tests read (Mails, NickName) and
                // change directly.
                User = GameSession.Servers.Game.FindUser(device);
            }

            protected override void OnReceivePacket(byte[] buffer, int index, PacketHeader header)
            {
                // The bytes are copied before queuing, because the ByteBuffer is read later on the
                // test thread, after this call returns; index keeps the body's offset within the
                // copy.
                Packets.Add(Tuple.Create((ePACKET_ID)header.PacketId, new ByteBuffer((byte[])buffer.Clone(), index)));
            }

            /// <summary>
            /// Errors are ignored here, so a lost connection shows up as a timeout in Next.
            /// </summary>
            protected override void OnNetworkError(NETWORK_ERROR error)
            {
            }

            /// <summary>
            /// table builds the root table in the given builder and returns its offset; Send
            /// finishes the buffer and sends the sized bytes under the packet id.
            /// </summary>
            public void Send(ePACKET_ID id, Func<FlatBufferBuilder, int> table)
            {
                // 256 is only the starting size; the builder grows as the table needs.
                FlatBufferBuilder fbb = new FlatBufferBuilder(256);
                fbb.Finish(table(fbb));
                byte[] body = fbb.SizedByteArray();
                SendPacket((int)id, body, 0, body.Length, (int)id, 0);
            }

            public ByteBuffer Next(ePACKET_ID id)
            {
                Tuple<ePACKET_ID, ByteBuffer> packet;
                // The 10-second limit applies to each take. Packets with other ids are thrown away
                // on the way, so a caller must ask for packets in the order they arrive, or it
                // loses the earlier ones.
                while (Packets.TryTake(out packet, TimeSpan.FromSeconds(10)))
                    if (packet.Item1 == id)
                        return packet.Item2;
                // Reached when the queue stays empty for 10 seconds before the wanted id appears.
                throw new Xunit.Sdk.XunitException("no " + id);
            }

            /// <summary>
            /// Logs out, and the stand-in forgets the account, so that it keeps the one player that
            /// GameSession.User takes (Users.Single()).
            /// </summary>
            public void Dispose()
            {
                Close();
                // users is private to GameServer, so it is read by reflection. It must stay a
                // ConcurrentDictionary keyed by account id, or the cast below fails.
                object users = typeof(Servers.GameServer).GetField("users", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(GameSession.Servers.Game);
                Servers.GameUser gone;
                ((ConcurrentDictionary<string, Servers.GameUser>)users).TryRemove(User.AccountID, out gone);
            }

            /// <summary>Writes a letter as LetterWriteDlg sends it.</summary>
            public void SendLetter(long to, string title, string contents, string bookmarks = "")
            {
                // The receiver goes as a one-element uid vector, and the receiver name is a fixed
                // "x". bookmarks defaults to empty, which means a letter with no bookmarks.
                Send(ePACKET_ID.GS_MAIL_PERSONAL_SEND_REQ, fbb => GS_MAIL_PERSONAL_SEND_REQ.CreateGS_MAIL_PERSONAL_SEND_REQ(fbb, GS_MAIL_PERSONAL_SEND_REQ.CreateReceiverUIDVector(fbb, new[] { to }),
                    GS_MAIL_PERSONAL_SEND_REQ.CreateTitleVector(fbb, TKString.StringBytes(title)), GS_MAIL_PERSONAL_SEND_REQ.CreateContentsVector(fbb, TKString.StringBytes(contents)),
                    GS_MAIL_PERSONAL_SEND_REQ.CreateReceiverNameVector(fbb, TKString.StringBytes("x")), 0, GS_MAIL_PERSONAL_SEND_REQ.CreateBookmarkparamsVector(fbb, TKString.StringBytes(bookmarks))).Value);
                // A result of 0 passes; any other result fails the test on the sending side.
                Assert.Equal(0, GS_MAIL_PERSONAL_SEND_ACK.GetRootAsGS_MAIL_PERSONAL_SEND_ACK(Next(ePACKET_ID.GS_MAIL_PERSONAL_SEND_ACK)).Result);
            }
        }

        /// <summary>
        /// Device string and account id of the second account; Me excludes it.
        /// </summary>
        const string SECOND = "mail-second";

        /// <summary>The game's own player (the second account is another).</summary>
        static Servers.GameUser Me
        {
            // Takes the first user whose account is not SECOND. This holds only because
            // SecondPlayer.Dispose removes its account after each test.
            get { GameSession.Start(); return GameSession.Servers.Game.Users.First(u => u.AccountID != SECOND); }
        }

        /// <summary>Back to the home port: the mail's forms stay open through UIFormManager.CloseAllForms, so their own buttons close them.</summary>
        public void Dispose()
        {
            // The clicks run from the popups down to the mail list, so a popup on top is closed
            // before the form beneath it; the closing wait gives the forms time to go.
            GameSession.Run("click GetItemShortPopupDlg/Button_Confirm", "click GetItemPackageDlg/Button_Confirm", "click Mail_TextPopupDlg/Button_X", "click Mail_BasicPopupDlg/Button_X", "click LetterBookmarkDlg/Button_Close", "click ChatUserSearchDlg/Button_Close",
                "click LetterWriteDlg/Button_Return", "click Mail_BattleDetailDlg/Button_Exit", "click Mail_BattleReportDlg/Button_x", "click MailListDlg/Button_Return", "click MailReport_MonterNoteDlg/Button_x", "click Mail_FieldScoutDlg/Button_X", "wait 30");
        }

        /// <summary>From the home port, the mail button, then the lines, until the screen shows the text.</summary>
        static string Open(string text, params string[] lines)
        {
            // Home comes first, so the mail button is on screen and the list opens from a known
            // state.
            GameSession.Home();
            GameSession.Run("click Button_Mail");
            // The list's Message tab must exist before the caller's lines click into it.
            Await("MailListDlg/Message");
            return Until(text, lines);
        }

        /// <summary>Runs the lines, then frames until the screen shows the text (a server's answer came); returns that screen.</summary>
        static string Until(string text, params string[] lines)
        {
            GameSession.Run(lines);
            // The last Show is kept, so a failure message carries what the screen held when the
            // wait gave up.
            string screen = string.Empty;
            Assert.True(GameSession.WaitFor(() => (screen = GameSession.Show()).Contains(text)), "not shown: " + text + "\n" + screen);
            return screen;
        }

        static void Await(string name)
        {
            // Find is non-null once the screen offers a control under that name.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(name) != null), name);
        }

        /// <summary>Frames until the game's mailbox holds the mail (its GS_MAIL_NEW_NFY came).</summary>
        static void Arrived(long mailID)
        {
            // GetTitle stays null until the mail is in the game's own mailbox.
            Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.mailBox.GetTitle(mailID) != null), "mail " + mailID);
        }

        [Fact]
        public void ALetterFromTheSecondAccountIsReadKeptUnkeptAndDeleted()
        {
            // Taken before the second account logs in, so it is the game's player.
            Servers.GameUser me = Me;
            using (SecondPlayer second = new SecondPlayer(SECOND))
            {
                second.SendLetter(me.Uid, "Supplies", "Meet me at dawn");
                // The letter is taken as the newest entry in the receiver's server-side mail list.
                long id = me.Mails.Last().MailID;
                Arrived(id);

                // A list row shows the title, then the sender's level and nickname.
                Open("  Supplies\n  Lv.1 " + second.User.NickName + "\n", "click MailListDlg/Message");

                // Mail_List_01 is the first row; a plain letter opens in Mail_TextPopupDlg.
                string read = Until("  Meet me at dawn\n", "click Mail_List_01");
                Assert.Contains("Mail_TextPopupDlg\n", read);
                // Button_Unlock is offered while the mail is not kept; clicking it keeps the mail,
                // and Button_Lock then takes the keep off.
                Assert.Contains("[button] Mail_TextPopupDlg/Mail_Button/Button_Unlock", read);

                Until("The mail is kept.", "click Mail_TextPopupDlg/Mail_Button/Button_Unlock");
                Assert.True(me.Mails.Single(m => m.MailID == id).IsKeep);
                Until("The mail is no longer kept.", "click Mail_TextPopupDlg/Mail_Button/Button_Lock");
                Assert.False(me.Mails.Single(m => m.MailID == id).IsKeep);
                // The mail is kept again, and the test waits until the game's mailbox copy knows
                // it, so the delete below asks for confirmation first.
                GameSession.Run("click Mail_TextPopupDlg/Mail_Button/Button_Unlock");
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.mailBox.GetTitle(id).IsKeep));

                Until("This mail is kept. Delete it anyway?", "click Mail_TextPopupDlg/Mail_Button/Button_Wastebasket");
                // Confirming removes the row from the list and the mail from the server.
                string deleted = Until("1 mail(s) deleted.", "click Ani_MessageBox/Button_Yes");
                Assert.DoesNotContain("Supplies", deleted);
                Assert.DoesNotContain(me.Mails, m => m.MailID == id);
            }
        }

        [Fact]
        public void ALetterWrittenToTheSecondAccountIsInItsMail()
        {
            using (SecondPlayer second = new SecondPlayer(SECOND))
            {
                // The receiver is chosen through ChatUserSearchDlg by the second account's
                // nickname; the waits give each form time to open.
                Open("ChatUserSearchDlg", "click MailListDlg/Button_writing", "wait 5", "click LetterWriteDlg/Button_InputBox_02", "wait 5", "type Input_Search " + second.User.NickName, "click ChatUserSearchDlg/Button_Search");
                Await("GridItem_UserSearch_0/User_List_01");
                // Picking the search row fills in the receiver. Input 01 takes the title and input
                // 03 the text.
                Until("Your letter was sent to " + second.User.NickName + ".", "click GridItem_UserSearch_0/User_List_01", "wait 5", "type Input_LetterWrite_01 Orders", "type Input_LetterWrite_03 Sail north", "click LetterWriteDlg/Button_Yes");

                // The second account is told, and finds the letter in its mail.
                Assert.Contains("Orders", TKString.BytesString(GS_MAIL_NEW_NFY.GetRootAsGS_MAIL_NEW_NFY(second.Next(ePACKET_ID.GS_MAIL_NEW_NFY)).Title.GetTitleBytes()));
                // Asks for the second account's message-category list, as the game does.
                second.Send(ePACKET_ID.GS_MAIL_LIST_GET_REQ, fbb => GS_MAIL_LIST_GET_REQ.CreateGS_MAIL_LIST_GET_REQ(fbb, (byte)DEFINE.GameDefine.eMAIL_CATEGORY.MESSAGE, 0, 20, true).Value);
                GS_MAIL_LIST_GET_ACK list = GS_MAIL_LIST_GET_ACK.GetRootAsGS_MAIL_LIST_GET_ACK(second.Next(ePACKET_ID.GS_MAIL_LIST_GET_ACK));
                // The title bytes hold JSON, so the sender's lord name is checked inside it
                // alongside the title.
                Assert.Contains("\"LordName\":\"" + Me.NickName + "\",\"Title\":\"Orders\"", TKString.BytesString(list.GetTitles(0).GetTitleBytes()));
            }
        }

        [Fact]
        public void ALetterWithNoReceiverIsNotSent()
        {
            GameSession.Start();
            // Mails of every user on the server, counted before the attempt.
            int mails = GameSession.Servers.Game.Users.Sum(u => u.Mails.Count);
            string screen = Open("The letter could not be sent: it needs a title, a message and a receiver.", "click MailListDlg/Button_writing", "wait 5", "type Input_LetterWrite_01 Orders", "type Input_LetterWrite_03 Sail north", "click LetterWriteDlg/Button_Yes");
            // The write form stays open after the refusal.
            Assert.Contains("LetterWriteDlg\n", screen);
            // With no receiver, nothing is stored for anyone.
            Assert.Equal(mails, GameSession.Servers.Game.Users.Sum(u => u.Mails.Count));
        }

        [Fact]
        public void AReplyWithABannedWordIsNotSent()
        {
            Servers.GameUser me = Me;
            using (SecondPlayer second = new SecondPlayer(SECOND))
            {
                second.SendLetter(me.Uid, "Trade", "Iron for oil?");
                // The second account's count before the reply, compared at the end.
                int mails = second.User.Mails.Count;
                Arrived(me.Mails.Last().MailID);
                Open("  Trade\n", "click MailListDlg/Message");
                Until("  Iron for oil?\n", "click Mail_List_01");
                // Menu_Button_02/Button_Right_02 is the reply, which opens the write form; the
                // title "A scam" is the text that draws the refusal.
                string screen = Until("The text holds a word that is not allowed.", "click Menu_Button_02/Button_Right_02", "wait 5",
                    "type Input_LetterWrite_01 A scam", "type Input_LetterWrite_03 No thanks", "click LetterWriteDlg/Button_Yes");
                // The reply form came prefilled with the sender's nickname as receiver.
                Assert.Contains("[input] LetterWriteDlg/Input_LetterWrite_02\n  " + second.User.NickName + "\n", screen);
                // The refused reply never reaches the second account.
                Assert.Equal(mails, second.User.Mails.Count);
            }
        }

        [Fact]
        public void ALettersBookmarkIsTakenIntoThePlayersBookmarks()
        {
            Servers.GameUser me = Me;
            using (SecondPlayer second = new SecondPlayer(SECOND))
            {
                // A bookmark travels as fields split by \v and ends with \n. Per the assertion
                // below, this one is name Harbor, X 120, Y 45, type 2.
                second.SendLetter(me.Uid, "Rendezvous", "Meet me here", "Harbor\v120\v45\v2\n");
                Arrived(me.Mails.Last().MailID);
                Open("  Rendezvous\n", "click MailListDlg/Message");
                // A letter with a bookmark opens in Mail_BasicPopupDlg rather than the text popup,
                // showing the bookmark as 120:45.
                string read = Until("  Harbor\n  [button] Mail_BasicPopupDlg/Bookmark/Bookmark1/Coordinate_Bookmark_01\n  120:45\n", "click Mail_List_01");
                Assert.Contains("Mail_BasicPopupDlg\n", read);

                Until("The place 120:45 is in your bookmarks.", "click Bookmark1/Button_Bookmark_01");
                // The server's record of the player now holds the same four fields.
                Assert.Contains(me.Bookmarks, b => b.Name == "Harbor" && b.X == 120 && b.Y == 45 && b.Type == 2);

                // The reply passes the bookmark on.
                GameSession.Run("click Menu_Button_02/Button_Right_02", "wait 5", "click LetterWriteDlg/Button_InputBox_04");
                // Button_InputBox_04 opens the player's bookmark list; row 0 is the bookmark just
                // taken.
                Await("GridItem_LetterBookMark_0/Sprite_Bar_Inert");
                int mails = second.User.Mails.Count;
                // Once added, the bookmark shows in input 04 as [Harbor].
                Until("[input] LetterWriteDlg/Input_LetterWrite_04\n  [Harbor]\n", "click GridItem_LetterBookMark_0/Sprite_Bar_Inert", "click LetterBookmarkDlg/Button_Add", "wait 5",
                    "type Input_LetterWrite_01 Agreed", "type Input_LetterWrite_03 See you");
                GameSession.Run("click LetterWriteDlg/Button_Yes");
                // No on-screen message is checked here, so the wait is on the server's count of
                // the second account's mails.
                Assert.True(GameSession.WaitFor(() => second.User.Mails.Count > mails));
                // The server keeps the contents as JSON, with the bookmark's four fields under
                // Bookmarks.
                Assert.Contains("\"Bookmarks\":[{\"_Name\":\"Harbor\",\"_iPosX\":120,\"_iPosY\":45,\"_eBookmarkType\":2}]", second.User.Mails.Last().Contents);
            }
        }

        /// <summary>Fights against the pirate sloop (MonsterInfo.json: it drops hard leather and a speed-up): two items show in the short popup, six (three fights) in the package popup.</summary>
        [Theory]
        [InlineData(1, "GetItemShortPopupDlg")]
        [InlineData(3, "GetItemPackageDlg")]
        public void TheItemsOfMonstersReportsAreTaken(int fights, string popup)
        {
            Servers.GameUser me = Me;
            // TryGetValue leaves n at 0 for an item kind never held.
            Func<int, int> held = kind => { int n; me.Items.TryGetValue(kind, out n); return n; };
            int leather = held(28001), speedups = held(3001);
            // The other tests' fights' mails hold nothing more.
            lock (me.Mails) me.Mails.ForEach(m => m.Items.Clear());
            Servers.GameUser.Mail[] reports = Enumerable.Range(0, fights).Select(i => GameSession.Servers.Game.DeliverMonsterReport(me, 1001, 70, 60)).ToArray();
            // One of each item per fight: with 3 fights, leather rises by 3 and speed-ups rise by
            // 3.
            int[] expected = { leather + fights, speedups + fights };
            Array.ForEach(reports, r => Arrived(r.MailID));

            Open("  Battle report: pirates\n  Pirate Sloop\n", "click MailListDlg/Battle");
            // Button_Present collects the items of every battle report at once.
            GameSession.Run("click Mail_Bottom/Button_Present");
            // Which popup opens depends on how many items were collected: two items use the short
            // popup and six use the package popup.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(popup + "/Button_Confirm") != null));
            string screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  Items obtained\n", screen);
            Assert.Contains("Hard leather", screen);
            Assert.Contains("1-minute speed-up", screen);
            Assert.Equal(expected, new[] { held(28001), held(3001) });
            // Items that have been taken are emptied out of each report on the server.
            Assert.All(reports, r => Assert.Empty(r.Items));
            // The game's own inventory catches up later, so the test waits on it.
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(28001) == expected[0]));
            // Kept, not used at once: no refusal of a use comes.
            Assert.DoesNotContain("INVALID_TYPE", GameSession.Run("wait 10", "show"));

            // The items go back, as the other jobs' tests count the player's items.
            GameSession.Servers.Game.GiveItem(me, 28001, leather - expected[0]);
            GameSession.Servers.Game.GiveItem(me, 3001, speedups - expected[1]);
            // Both counts must return in the game's inventory too before the test ends.
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(28001) == leather && NrTSingleton<Inventory>.Instance.GetItemNum(3001) == speedups));
        }

        [Fact]
        public void AHuntingNoteIsReadAndDeleted()
        {
            Servers.GameUser me = Me;
            GameSession.Home();
            GameSession.Servers.Game.DeliverMonsterReport(me, 1001, 70, 60);
            // A delivered report puts a report button on the bottom bar.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainBottomDlg/Button_ReportMail") != null));
            // A gathering's notes come first; put away, the hunting note opens.
            GameSession.Run("click MainBottomDlg/Button_ReportMail", "wait 5");
            // Put away only when a gathering note is showing; otherwise the hunting note is
            // already open.
            if (Player.Commands.Find("MailReport_ResourcesNoteDlg/Button_Storage") != null)
                GameSession.Run("click MailReport_ResourcesNoteDlg/Button_Storage");
            // Until with no lines only waits for the note to open.
            string screen = Until("MailReport_MonterNoteDlg\n");
            Assert.Contains("  Pirates defeated\n", screen);
            Assert.Contains("  Lv.1 Pirate Sloop\n", screen);
            Assert.Contains("  70:60\n", screen);
            Assert.Contains("  Hard leather\n  1\n", screen);

            // Put away, the notes are deleted: the stand-in keeps none, the bottom bar's button goes.
            GameSession.Run("click MailReport_MonterNoteDlg/Button_Storage");
            // Both must hold: the server keeps no hunting reports, and the button is gone.
            Assert.True(GameSession.WaitFor(() => me.HuntingReports.Count == 0 && Player.Commands.Find("MainBottomDlg/Button_ReportMail") == null));
        }

        [Fact]
        public void AScoutReportShowsTheScoutedIsle()
        {
            Servers.GameUser me = Me;
            using (SecondPlayer second = new SecondPlayer(SECOND))
            {
                // The scouted isle: its resources, a ship, five soldiers and a squadron of four fighters.
                Servers.GameUser target = second.User;
                // Set on the server's record before the report is made, so the report carries
                // these values.
                target.Food = 700; target.Iron = 800; target.Oil = 900; target.Silver = 600;
                target.Ships.Add(new Servers.GameUser.Ship { ShipID = 1, Kind = 1, Durability = 80 });
                target.Units[1001] = 5;
                target.Squadrons.Add(new Servers.GameUser.Squadron { SquadronID = 1, Level = 1, AircraftKind = 1001, AircraftCount = 4 });
                // DeliverScoutReport builds its report from the target's record as it now stands.
                Arrived(GameSession.Servers.Game.DeliverScoutReport(me, target).MailID);
                Open("  Scout report: isle\n", "click MailListDlg/Battle");
                string report = Until("Mail_FieldScoutDlg\n", "click Mail_List_01");
                // The header row gives level, nickname and the isle's cell as X:Y.
                Assert.Contains("  [ffd116]Lv.1 [E8E8E8FF]" + target.NickName + "\n  [button] Mail_FieldScoutDlg/Button_Coordinate_Recon\n  " + target.CellX + ":" + target.CellY + "\n", report);
                // Battle power, ships, squadrons, soldiers, missiles; then the resources.
                Assert.Contains("\n  0\n  1\n  1\n  5\n  0\n", report);
                Assert.Contains("  Resources held\n  700\n  800\n  900\n  600\n", report);

                // The ships in detail: the scouted lord's row opens on its ship.
                Until("Mail_BattleDetailDlg\n", "click Mail_FieldScoutDlg/Recon_ShipDetail");
                // The arrow opens the scouted lord's row; its ship shows durability 80 out of 100.
                string detail = Until("  80/100\n", "click Button_Arrow_GuildMenu");
                Assert.Contains("  Enemy forces\n  " + target.NickName + "\n", detail);
                Assert.Contains("  Patrol Boat\n  80/100\n", detail);
                // Its squadron: the aircraft's level and count.
                Assert.Contains("  Lv.1\n  1\n  4 / 4\n", Until("  4 / 4\n", "click Tab_AirCraft"));
            }
        }

        /// <summary>A battle report's details: both sides' lords, and the player's ship as the fight left it.</summary>
        [Fact]
        public void ABattleReportsDetailShowsBothSidesShips()
        {
            Servers.GameUser me = Me;
            // The attacking side is the player. Its ship entry shows in the detail as a Patrol
            // Boat at 320/500.
            Servers.GameServer.BattleSide att = new Servers.GameServer.BattleSide { Uid = me.Uid, LordName = me.NickName, LordLevel = me.Level };
            att.Ships.Add(new[] { 1, 500, 320, 500 });
            // The defender's name is a key that the game shows as "Imperial admiral", per the
            // assertion below.
            Servers.GameServer.BattleSide def = new Servers.GameServer.BattleSide { LordName = "@ADMIRAL_7", LordLevel = 3 };
            def.Ships.Add(new[] { 1, 400, 0, 400 });
            // The rival exists on the server without a game client and is signed out at once, so
            // only the player's client is connected.
            Servers.GameUser rival = GameSession.Servers.Game.SignInWithoutClient("detail-rival");
            GameSession.Servers.Game.SignOut("detail-rival");
            Arrived(GameSession.Servers.Game.DeliverBattleReport(me, rival, att, def, true, false, new sbyte[] { 0, 1, 0 }).MailID);
            // The list row shows the outcome for the player's isle.
            Open("  Isle attacked: victory\n", "click MailListDlg/Battle");
            Until("Mail_BattleReportDlg\n", "click Mail_List_01");
            string detail = Until("Mail_BattleDetailDlg\n", "click Mail_BattleReportDlg/Buttons/Button_Detail");
            Assert.Contains("  Our forces\n  " + me.NickName + "\n", detail);
            Assert.Contains("  Enemy forces\n  Imperial admiral\n", detail);
            // The player's row opens on its ship, with its durability after the battle.
            Assert.Contains("  Patrol Boat\n  320/500\n", Until("  320/500\n", "click Button_Arrow_GuildMenu"));
        }

        [Fact]
        public void AGatheringNoteIsReadAndDeleted()
        {
            Servers.GameUser me = Me;
            GameSession.Home();
            // The notes of another job's gatherings are put away first.
            if (NrTSingleton<User>.Instance.mailBox.HasPickingMails())
            {
                Until("MailReport_ResourcesNoteDlg\n", "click MainBottomDlg/Button_ReportMail");
                GameSession.Run("click MailReport_ResourcesNoteDlg/Button_Storage");
                Assert.True(GameSession.WaitFor(() => !NrTSingleton<User>.Instance.mailBox.HasPickingMails()));
                GameSession.Home();
            }
            // A new gathering note whose 500 shows as the food gathered.
            Servers.GameServer.DeliverPickingNote(me, 1, 40, 12, 500);
            // Both the mailbox's note and the bottom bar's button must exist before the click.
            Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.mailBox.HasPickingMails() && Player.Commands.Find("MainBottomDlg/Button_ReportMail") != null));
            string screen = Until("MailReport_ResourcesNoteDlg\n", "click MainBottomDlg/Button_ReportMail");
            Assert.True(screen.Contains("  Lv.1 Farm isle\n") && screen.Contains("  Food\n  [c][FFFFFF]500[-][/c]\n"), screen);

            // Put away, the notes are deleted on both sides.
            GameSession.Run("click MailReport_ResourcesNoteDlg/Button_Storage");
            // The server's picking reports and the game's mailbox must both be empty.
            Assert.True(GameSession.WaitFor(() => me.PickingReports.Count == 0 && !NrTSingleton<User>.Instance.mailBox.HasPickingMails()));
        }
    }
}
