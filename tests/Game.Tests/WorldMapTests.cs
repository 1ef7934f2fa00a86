using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 10: the account's territories on the servers of the world (the lord's account button)
    /// and the world map's server list (the field's world button, then the field map's).
    /// </summary>
    public class WorldMapTests
    {
        static int ServerOfTheGame
        {
            get { return NrTSingleton<LoginStageWorker>.Instance.GetRecentConnectGameServerID(); }
        }

        static string TerritoryList()
        {
            return GameSession.Run("click Button_UserPortrait", "wait 10", "click LordInfoDlg/Button_Account", "wait 20", "show");
        }

        // Chooses the second row of the territory list; the game logs in again as that territory.
        static void PlaySecondRow(Servers.GameUser territory)
        {
            GameSession.Run("click Button_Window_Option_002", "click Button_Blue_001");
            Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage && NrTSingleton<User>.Instance.UID == territory.Uid, 30));
            GameSession.Frames(30);
        }

        static string ServerList()
        {
            return GameSession.Run("click Button_Convert", "wait 30", "click Button_ToWorld", "wait 30", "click FieldMapDlg/Button_World", "wait 20", "show");
        }

        static void BackFromTheServerList()
        {
            GameSession.Run("click WorldMapListDlg/Button_Return", "wait 5", "click FieldMapDlg/Button_Return", "wait 30", "click Button_Convert", "wait 30");
            Assert.True(GameMain.IsTerritoryStage);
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
            Assert.Contains("  [b]" + second.NickName + " (Empire 2[/b])\n  Headquarters Lv.1\n  a moment ago\n", screen);
            Assert.Contains("[button] ManagementDlg/Button_Window_Option_003\n  Found a new territory\n", screen);

            PlaySecondRow(second);
            Assert.Same(second, GameSession.User);
            Assert.Equal(2, ServerOfTheGame);

            screen = TerritoryList();
            Assert.Contains("  [b]" + second.NickName + " (Empire 2[/b])\n  Headquarters Lv.1\n  Playing now\n", screen);
            PlaySecondRow(first);
            Assert.Same(first, GameSession.User);
            Assert.Equal(1, ServerOfTheGame);
            GameSession.Home();
        }

        [Fact]
        public void MovingToTheServerThePlayerIsOnIsRefused()
        {
            GameSession.Home();
            string screen = ServerList();
            Assert.Contains("WorldMapListDlg\n  [button] WorldMapListDlg/Button_Return\n  Empire 1\n  Opened 0 days ago\n", screen);
            Assert.Contains("/GridItem_ServerList_0/Button_Move\n  Empire 2\n  Opened 0 days ago\n", screen);

            screen = GameSession.Run("click GridItem_ServerList_0/Button_Move", "wait 5", "show");
            Assert.Contains("MessageBoxDlg\n  [button] MessageBoxDlg/Back_Collider\n  Notice\n  You are already on this server.\n", screen);
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm", "wait 5");
            Assert.Equal(1, GameSession.User.ServerID);
            BackFromTheServerList();
        }

        [Fact]
        public void MovingWithoutATicketIsRefused()
        {
            GameSession.Home();
            Assert.False(GameSession.User.Items.ContainsKey(Servers.GameServer.KIND_ITEM_SERVER_MOVE));
            ServerList();
            string screen = GameSession.Run("click GridItem_ServerList_1/Button_Move", "wait 5", "show");
            Assert.Contains("PopUpAlarmDlg\n  You need a Server Move Ticket to move to another server.\n", screen);
            Assert.Equal(1, GameSession.User.ServerID);
            BackFromTheServerList();
        }
    }
}
