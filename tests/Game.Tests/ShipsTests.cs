using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 03: the shipyard from its building at the home port. A build is real: the stand-in takes
    /// the ship's costs from its ShipInfo row and keeps the build as a work of the shipyard.
    /// </summary>
    public class ShipsTests
    {
        // One test: once a build runs, the shipyard's build button speeds it up instead, so the
        // mistake is tried first; the ship built is then the one shown and renamed.
        [Fact]
        public void TooLittleIronIsRefusedThenAPatrolBoatIsBuiltShownRenamedAndDecommissioned()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long food = user.Food, oil = user.Oil, silver = user.Silver;

            // With the start's resources the shipyard offers the frigate; when other jobs spent
            // them before, the patrol boat at once.
            string screen = OpenShipyard();
            user.Iron = 5000;
            if (screen.Contains("  [button] MainShipyardDlg/Button_Gold\n  Frigate\n  Owned 0 (dock 0 / 10)\n  Tier II\n"))
            {
                Assert.Contains("  [button] MainShipyardDlg/Button_Built\n  Build\n  00:02:00\n", screen);

                // The stand-in holds less iron than the frigate's 6,000 (spent elsewhere): it refuses.
                screen = GameSession.Run("click MainShipyardDlg/Button_Built", "wait 30", "show");
                Assert.Contains("PopUpAlarmDlg\n  Not enough iron.\n", screen);
                Assert.Equal(food, user.Food);
                Assert.Empty(user.ShipBuilds);

                // The shipyard now offers the ship the iron left builds: the patrol boat.
                GameSession.Run("click MainShipyardDlg/Button_Return", "wait 30");
                screen = OpenShipyard();
            }
            Assert.Contains("  [button] MainShipyardDlg/Button_Gold\n  Patrol Boat\n  Owned 0 (dock 0 / 10)\n  Tier I\n", screen);
            GameSession.Run("click MainShipyardDlg/Button_Built");
            Assert.True(GameSession.WaitFor(() => user.ShipBuilds.Count == 1));
            Assert.Equal(new[] { food - 1000, 5000 - 1500, oil - 500, silver }, new[] { user.Food, user.Iron, user.Oil, user.Silver });
            Servers.GameUser.ShipBuild build = Assert.Single(user.ShipBuilds);
            Assert.Equal(1, build.Kind);
            Assert.Equal(5, build.CompleteTime - build.StartTime);
            // The top bar shows the iron left.
            screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  3.5[4a9ea0]K[-]\n  [button] MainTopDlg/Resource_Iron/Button_ResourceIron\n", screen);

            // The work ends: the patrol boat joins the player's ships at the first dock, and the
            // shipyard counts it.
            Assert.True(GameSession.WaitFor(() => user.Ships.Count == 1));
            screen = GameSession.Run("wait 30", "show");
            Assert.Contains("PopUpAlarmDlg\n  The ship is built.\n", screen);
            Assert.Empty(user.ShipBuilds);
            Servers.GameUser.Ship ship = user.Ships[0];
            Assert.Equal(new[] { 1, 100, 0 }, new[] { ship.Kind, ship.Durability, ship.PositionIndex });
            Assert.Equal(1, User.Instance.GetShipInfo(ship.ShipID).ShipKind);
            GameSession.Run("click MainShipyardDlg/Button_Return", "wait 30");
            Assert.Contains("  [button] MainShipyardDlg/Button_Gold\n  Patrol Boat\n  Owned 1 (dock 1 / 10)\n", OpenShipyard());

            // The ship at its dock is touched: its menu's details show it, and it is renamed for
            // ConstInfo's 10 gold (given to the player aside, on the stand-in and in the game, so the other jobs' gold
            // stays as it was).
            long gold = user.Gold;
            user.Gold += 10;
            User.Instance.Gold = user.Gold;
            GameSession.Run("click MainShipyardDlg/Button_Return", "wait 30");
            screen = GameSession.Run("click Ship_Plate_01/TerritoryShip", "wait 60", "show");
            Assert.Contains("MainBuildSelectDlg\n  [button] MainBuildSelectDlg/Button_01\n  Details\n", screen);
            screen = GameSession.Run("click MainBuildSelectDlg/Button_01", "wait 60", "show");
            Assert.Contains("MainDetailShipDlg\n  No name\n  [button] MainDetailShipDlg/Button_Name\n  I\n  Patrol Boat\n  Destroyer\n", screen);
            GameSession.Run("click MainDetailShipDlg/Button_Name", "wait 30", "type LordReNameDlg/UIInput SeaWolf", "click LordReNameDlg/Button_UseGold");
            Assert.True(GameSession.WaitFor(() => user.ShipNames.ContainsKey(ship.ShipID)));
            screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  The ship is now called SeaWolf.\n", screen);
            Assert.Contains("MainDetailShipDlg\n  SeaWolf\n", screen);
            Assert.Equal("SeaWolf", user.ShipNames[ship.ShipID]);
            Assert.Equal(gold, user.Gold);

            // The ship is whole: its repair is refused with the game's message.
            GameSession.Run("click MainDetailShipDlg/Button_Return", "wait 30");
            screen = GameSession.Run("click Ship_Plate_01/TerritoryShip", "wait 60", "click MainBuildSelectDlg/Button_03", "wait 30", "show");
            Assert.Contains("PopUpAlarmDlg\n  The durability is already full.\n", screen);
            Assert.Null(Player.Commands.Find("RepairDlg"));

            // The ship is decommissioned from its details: the popup names it, and once confirmed
            // the ship leaves the dock, on the stand-in and in the game; its kind gains a point.
            GameSession.Run("click Ship_Plate_01/TerritoryShip", "wait 60", "click MainBuildSelectDlg/Button_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainDetailShipDlg/Button_Sell") != null));
            screen = GameSession.Run("wait 30", "click MainDetailShipDlg/Button_Sell", "wait 30", "show");
            Assert.Contains("  Decommission the Patrol Boat? It leaves the dock for good.\n  Lv.0 Patrol boats\n  0 / 3\n  Points gained\n  1\n", screen);
            GameSession.Run("click DisassemblePopupDlg/Button_Yes");
            Assert.True(GameSession.WaitFor(() => user.Ships.Count == 0));
            screen = GameSession.Run("wait 30", "show");
            Assert.Contains("PopUpAlarmDlg\n  The ship is decommissioned. Patrol boats: 1 points gained.\n", screen);
            Assert.DoesNotContain("  SeaWolf\n", screen);
            Assert.Equal(new long[] { 1, 1 }, user.ShipDecommissions[1]);
            Assert.Null(User.Instance.GetShipInfo(ship.ShipID));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        static string OpenShipyard()
        {
            GameSession.Run("click Plate_07/Castle", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainShipyardDlg/Button_Built") != null));
            return GameSession.Run("wait 30", "show");
        }
    }
}