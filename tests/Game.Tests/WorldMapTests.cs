/*
 * Drives the running game through its screens to check two lists: the account's territories on
 * each server, and the world map's servers, including moves paid for with a Server Move Ticket and
 * the two ways a move is refused. Each test starts from GameSession.Home and presses buttons by
 * name through Click. It reads the screen text that GameSession.Run returns for "show" and
 * compares it with the user records on the servers. Helpers that open a dialog wait for its return
 * button before reading the screen. Steps that leave the home port put the game back there in
 * finally blocks, because all tests share one game.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The account's territories on the servers of the world (the lord's account button)
    /// and the world map's server list (the field's world button, then the field map's).
    /// </summary>
    public class WorldMapTests
    {
        static int ServerOfTheGame
        {
            get { return NrTSingleton<LoginStageWorker>.Instance.GetRecentConnectGameServerID(); }
        }

        // Clicks what the names show, each once it is on the screen, as a user waits for it.
        static void Click(params string[] names)
        {
            foreach (string name in names)
            {
                // WaitFor polls until the named command exists, and a failure message names the
                // missing button; the "wait 5" after each click lets the screen change before the
                // next name is looked up.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find(name) != null), name + " never showed");
                GameSession.Run("click " + name, "wait 5");
            }
        }

        static string TerritoryList()
        {
            Click("Button_UserPortrait", "LordInfoDlg/Button_Account");
            // The ManagementDlg return button marks the list as open, so the screen is read only
            // once the dialog is up.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ManagementDlg/Button_Return") != null));
            return GameSession.Run("wait 5", "show");
        }

        // Chooses the second row of the territory list; the game logs in again as that territory.
        static void PlaySecondRow(Servers.GameUser territory)
        {
            GameSession.Run("click Button_Window_Option_002", "click Button_Blue_001");
            // Requiring the chosen UID as well as the territory stage means a stage change without
            // the new login does not pass; 30 is passed as WaitFor's second argument.
            Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage && NrTSingleton<User>.Instance.UID == territory.Uid, 30));
            GameSession.Frames(30);
        }

        // The field, its map and the map's world button; the list of servers answers.
        static string ServerList()
        {
            // The order matters: first to the field, then its map, then the map's world button.
            Click("Button_Convert", "Button_ToWorld", "FieldMapDlg/Button_World");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("WorldMapListDlg/Button_Return") != null));
            return GameSession.Run("wait 5", "show");
        }

        static void BackFromTheServerList()
        {
            try
            {
                // The same path walked back: the server list, the field map, then the field back
                // to the territory.
                Click("WorldMapListDlg/Button_Return", "FieldMapDlg/Button_Return", "Button_Convert");
                Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage));
            }
            finally
            {
                // Runs even when a click or wait above fails an assertion.
                AtTheHomePort();
            }
        }

        // A failed step leaves the shared game at the home port all the same.
        static void AtTheHomePort()
        {
            // Does nothing when the game is already home, so it can follow a successful return.
            if (!GameMain.IsTerritoryStage)
                GameMain.Instance.ChangeStage(typeof(TerritoryStage));
        }

        // Moves the territory to the server of that row of the list, with a ticket; the game logs in again there.
        static void MoveTo(int row, int serverID)
        {
            ServerList();
            // The row picks the list item, for example row 1 gives
            // GridItem_ServerList_1/Button_Move.
            string screen = GameSession.Run("click GridItem_ServerList_" + row + "/Button_Move", "wait 5", "show");
            Assert.Contains("  Warning\n  Use a Server Move Ticket to move your territory to this server?", screen);
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Yes");
            // Done once the game has logged in again with serverID as its last connected server.
            Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage && ServerOfTheGame == serverID, 30));
            // After the move, no message box may be left on the screen.
            Assert.DoesNotContain("MessageBoxDlg", GameSession.Run("wait 30", "show"));
        }

        [Fact]
        public void TheTerritoriesOnTwoServersAreListedAndTheChosenOneIsPlayed()
        {
            GameSession.Home();
            Servers.GameUser first = GameSession.User;
            // A territory the account founded on the second server, as the stand-in founds one.
            Servers.GameUser second = GameSession.Servers.Game.NewTerritory(first, 2);

            string screen = TerritoryList();
            Assert.Contains("  [b]" + first.NickName + " (Empire 1[/b])\n  Headquarters Lv.1\n  Playing now\n", screen);
            // The territory not in use shows when it was last played instead of "Playing now".
            Assert.Contains("  [b]" + second.NickName + " (Empire 2[/b])\n  Headquarters Lv.1\n  a moment ago\n", screen);
            Assert.Contains("[button] ManagementDlg/Button_Window_Option_003\n  Found a new territory\n", screen);

            PlaySecondRow(second);
            Assert.Same(second, GameSession.User);
            Assert.Equal(2, ServerOfTheGame);

            screen = TerritoryList();
            Assert.Contains("  [b]" + second.NickName + " (Empire 2[/b])\n  Headquarters Lv.1\n  Playing now\n", screen);
            // After the switch, the first territory is expected in the second row.
            PlaySecondRow(first);
            Assert.Same(first, GameSession.User);
            Assert.Equal(1, ServerOfTheGame);
            GameSession.Home();
        }

        [Fact]
        public void ATicketMovesTheTerritoryToTheChosenServer()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Two tickets: the first move leaves 1, and the second uses the last one, so the item
            // key is removed entirely.
            GameSession.Servers.Game.GiveItem(user, Servers.GameServer.KIND_ITEM_SERVER_MOVE, 2);
            try
            {
                // Row 1 lists Empire 2 and row 0 Empire 1, as the refusal tests show.
                MoveTo(1, 2);
                Assert.Equal(2, user.ServerID);
                Assert.Equal(1, user.Items[Servers.GameServer.KIND_ITEM_SERVER_MOVE]);

                MoveTo(0, 1);
                Assert.Equal(1, user.ServerID);
                Assert.False(user.Items.ContainsKey(Servers.GameServer.KIND_ITEM_SERVER_MOVE));
            }
            finally
            {
                AtTheHomePort();
            }
            GameSession.Home();
        }

        [Fact]
        public void MovingToTheServerThePlayerIsOnIsRefused()
        {
            GameSession.Home();
            try
            {
                string screen = ServerList();
                Assert.Contains("WorldMapListDlg\n  [button] WorldMapListDlg/Button_Return\n  Empire 1\n  Opened 0 days ago\n", screen);
                Assert.Contains("/GridItem_ServerList_0/Button_Move\n  Empire 2\n  Opened 0 days ago\n", screen);

                // Row 0 is the player's own server, so a notice appears instead of the ticket
                // warning.
                screen = GameSession.Run("click GridItem_ServerList_0/Button_Move", "wait 5", "show");
                Assert.Contains("MessageBoxDlg\n  [button] MessageBoxDlg/Back_Collider\n  Notice\n  You are already on this server.\n", screen);
                GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm", "wait 5");
                Assert.Equal(1, GameSession.User.ServerID);
            }
            finally
            {
                BackFromTheServerList();
            }
        }

        [Fact]
        public void MovingWithoutATicketIsRefused()
        {
            GameSession.Home();
            // Precondition: the user holds no ticket, so any move to another server must fail.
            Assert.False(GameSession.User.Items.ContainsKey(Servers.GameServer.KIND_ITEM_SERVER_MOVE));
            try
            {
                ServerList();
                string screen = GameSession.Run("click GridItem_ServerList_1/Button_Move", "wait 5", "show");
                Assert.Contains("PopUpAlarmDlg\n  You need a Server Move Ticket to move to another server.\n", screen);
                Assert.Equal(1, GameSession.User.ServerID);
            }
            finally
            {
                BackFromTheServerList();
            }
        }
    }
}
