using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The shipyard from its building at the home port. A build is real: the stand-in takes
    /// the ship's costs from its ShipInfo row and keeps the build as a work of the shipyard.
    /// </summary>
    public class ShipsTests
    {
        // One test: once a build runs, the shipyard's build button speeds it up instead, so the
        // mistake is tried first; the ship built is then the one shown and renamed.
        [Fact]
        public void TooLittleIronIsRefusedThenAPatrolBoatIsBuiltShownRenamedRepairedAndDecommissioned()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long food = user.Food, oil = user.Oil, silver = user.Silver;

            // With the start's resources the shipyard offers the frigate; when other jobs spent
            // them before, the patrol boat at once.
            string screen = OpenShipyard();
            user.Iron = 5000;
            // Ships that other jobs' tests left away from the docks (at sea, in the bunker) count as owned.
            int patrol = Territory.Instance.GetShipNumByKind(1) + User.Instance.GetBunkerShipNumByKind(1), docks = Territory.Instance.GetShipHasCount();
            if (screen.Contains("  [button] MainShipyardDlg/Button_Gold\n  Frigate\n  Owned " + (Territory.Instance.GetShipNumByKind(2) + User.Instance.GetBunkerShipNumByKind(2)) + " (dock " + docks + " / 10)\n  Tier II\n"))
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
            Assert.Contains("  [button] MainShipyardDlg/Button_Gold\n  Patrol Boat\n  Owned " + patrol + " (dock " + docks + " / 10)\n  Tier I\n", screen);
            int others = user.Ships.Count;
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
            Assert.True(GameSession.WaitFor(() => user.Ships.Count == others + 1));
            screen = GameSession.Run("wait 30", "show");
            Assert.Contains("PopUpAlarmDlg\n  The ship is built.\n", screen);
            Assert.Empty(user.ShipBuilds);
            Servers.GameUser.Ship ship = user.Ships[others];
            Assert.Equal(new[] { 1, 100 }, new[] { ship.Kind, ship.Durability });
            string plate = "Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip";
            Assert.Equal(1, User.Instance.GetShipInfo(ship.ShipID).ShipKind);
            GameSession.Run("click MainShipyardDlg/Button_Return", "wait 30");
            Assert.Contains("  [button] MainShipyardDlg/Button_Gold\n  Patrol Boat\n  Owned " + (patrol + 1) + " (dock " + (docks + 1) + " / 10)\n", OpenShipyard());

            // The ship at its dock is touched: its menu's details show it, and it is renamed for
            // ConstInfo's 10 gold (given to the player aside, on the stand-in and in the game, so the other jobs' gold
            // stays as it was).
            long gold = user.Gold;
            user.Gold += 10;
            User.Instance.Gold = user.Gold;
            GameSession.Run("click MainShipyardDlg/Button_Return", "wait 30");
            screen = GameSession.Run("click " + plate, "wait 60", "show");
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
            screen = GameSession.Run("click " + plate, "wait 60", "click MainBuildSelectDlg/Button_03", "wait 30", "show");
            Assert.Contains("PopUpAlarmDlg\n  The durability is already full.\n", screen);
            Assert.Null(Player.Commands.Find("RepairDlg"));

            // Damaged aside (on the stand-in and in the game), the ship's repair opens with half its
            // build's costs (given aside) for half its durability lost; Repair restores it and takes them.
            ship.Durability = 50;
            User.Instance.GetShipInfo(ship.ShipID).ShipDuability = 50;
            long[] kept = { user.Food, user.Iron, user.Oil, user.Silver };
            User.Instance.Food = user.Food += 250;
            User.Instance.Iron = user.Iron += 375;
            User.Instance.Oil = user.Oil += 125;
            User.Instance.Silver = user.Silver;
            GameSession.Run("click " + plate, "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("RepairDlg/Btn_Repair") != null));
            screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  Damaged Ships\n  [button] RepairDlg/Button_Return\n  Warships\n  250\n  [button] RepairDlg/Label_Food_1\n  375\n  [button] RepairDlg/Label_Iron_1\n  125\n", screen);
            GameSession.Run("click RepairDlg/Btn_Repair");
            Assert.True(GameSession.WaitFor(() => ship.Durability == 100));
            Assert.Contains("PopUpAlarmDlg\n  The ship is repaired.\n", GameSession.Run("wait 30", "show"));
            Assert.Equal(kept, new[] { user.Food, user.Iron, user.Oil, user.Silver });
            Assert.Equal(100, User.Instance.GetShipInfo(ship.ShipID).ShipDuability);
            GameSession.Home();

            // The ship is decommissioned from its details: the popup names it, and once confirmed
            // the ship leaves the dock, on the stand-in and in the game; its kind gains a point.
            GameSession.Run("click " + plate, "wait 60", "click MainBuildSelectDlg/Button_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainDetailShipDlg/Button_Sell") != null));
            screen = GameSession.Run("wait 30", "click MainDetailShipDlg/Button_Sell", "wait 30", "show");
            Assert.Contains("  Decommission the Patrol Boat? It leaves the dock for good.\n  Lv.0 Patrol boats\n  0 / 3\n  Points gained\n  1\n", screen);
            GameSession.Run("click DisassemblePopupDlg/Button_Yes");
            Assert.True(GameSession.WaitFor(() => !user.Ships.Contains(ship)));
            screen = GameSession.Run("wait 30", "show");
            Assert.Contains("PopUpAlarmDlg\n  The ship is decommissioned. Patrol boats: 1 points gained.\n", screen);
            Assert.DoesNotContain("  SeaWolf\n", screen);
            Assert.Equal(new long[] { 1, 1 }, user.ShipDecommissions[1]);
            Assert.Null(User.Instance.GetShipInfo(ship.ShipID));
            GameSession.Home();

            // The hall of honour (the headquarters' menu) shows the patrol boats' point; their row
            // opens the count of ships decommissioned.
            GameSession.Run("click Plate_01/Castle", "wait 60", "click MainBuildSelectDlg/Button_05");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ShipDecommissionDlg/Btn_Back") != null));
            screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  Hall of Honor\n", screen);
            Assert.Contains("  Patrol Boat\n  I\n  Patrol boats [c][888888]0%[-][/c]\n  Lv.0\n  1 / 3\n", screen);
            screen = GameSession.Run("click GridItem_ShipDecommission_0/Button_Bg", "wait 30", "show");
            Assert.Contains("  Patrol Boat\n  Each Patrol Boat decommissioned adds to this buff.\n  Lv.0 Patrol boats\n  1\n", screen);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // The frigate built at once (the shipyard's gold button): the 1,000 iron it lacks costs 10 gold
        // (ConstInfo: 100 iron a gold) and its two minutes 2 gold (a minute a gold); the work ends at
        // once and the frigate comes to a dock.
        [Fact]
        public void AFrigateIsBuiltAtOnceWithGoldForTheIronItLacks()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long[] kept = { user.Food, user.Iron, user.Oil, user.Silver, user.Gold };
            lock (user)
            {
                User.Instance.Food = user.Food = 4000;
                User.Instance.Iron = user.Iron = 5000;
                User.Instance.Oil = user.Oil = 3000;
                User.Instance.Silver = user.Silver = 1000;
                User.Instance.Gold = user.Gold = 12;
            }
            long last = user.LastShipID;
            try
            {
                // The patrol boat is offered first (the frigate lacks iron); the list turns to the frigate.
                OpenShipyard();
                string screen = GameSession.Run("drag MainShipyardDlg/ScrollView_Ship -500 0", "wait 60", "show");
                Assert.Contains("  Frigate\n  Owned " + (Territory.Instance.GetShipNumByKind(2) + User.Instance.GetBunkerShipNumByKind(2)) + " (dock ", screen);
                Assert.Contains("  [button] MainShipyardDlg/Button_ImmBuilt\n  12\n", screen);
                GameSession.Run("click MainShipyardDlg/Button_ImmBuilt");
                Assert.True(GameSession.WaitFor(() => user.Ships.Exists(s => s.ShipID > last), 30), user.ShipBuilds.Count + " builds\n" + GameSession.Show());
                Assert.Equal(2, user.Ships.Find(s => s.ShipID > last).Kind);
                Assert.Equal(new long[5], new[] { user.Food, user.Iron, user.Oil, user.Silver, user.Gold });
                Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains("PopUpAlarmDlg\n  The ship is built.\n")));
            }
            finally
            {
                lock (user)
                {
                    User.Instance.Food = user.Food = kept[0];
                    User.Instance.Iron = user.Iron = kept[1];
                    User.Instance.Oil = user.Oil = kept[2];
                    User.Instance.Silver = user.Silver = kept[3];
                    User.Instance.Gold = user.Gold = kept[4];
                }
                GameSession.Home();
                // The frigate leaves again, so the other tests find the docks as they were.
                GameSession.WaitFor(() => user.ShipBuilds.Count == 0);
                foreach (Servers.GameUser.Ship ship in user.Ships.FindAll(s => s.ShipID > last))
                {
                    GameSession.WaitFor(() => Player.Commands.Find("Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip") != null);
                    Decommission(user, ship);
                }
            }
        }

        // The frigate's two-minute build is sped up with gold from the shipyard's Speed up (no
        // speed-up item held: the acceleration screen offers gold, 2 at a minute a gold): the build
        // ends, the frigate is in a dock and the screen closes.
        [Fact]
        public void AFrigatesBuildSpedUpWithGoldFromTheShipyardEnds()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long[] kept = { user.Food, user.Iron, user.Oil, user.Silver, user.Gold };
            user.Items.TryGetValue(3001, out int held);
            GameSession.Servers.Game.GiveItem(user, 3001, -held);
            lock (user)
            {
                User.Instance.Food = user.Food = 4000;
                User.Instance.Iron = user.Iron = 6000;
                User.Instance.Oil = user.Oil = 3000;
                User.Instance.Silver = user.Silver = 1000;
                User.Instance.Gold = user.Gold = 100;
            }
            long last = user.LastShipID;
            try
            {
                Assert.Contains("  Frigate\n  Owned ", OpenShipyard());
                GameSession.Run("click MainShipyardDlg/Button_Built");
                Assert.True(GameSession.WaitFor(() => user.ShipBuilds.Count == 1));
                GameSession.Run("wait 30");
                GameSession.Home();
                Assert.Contains("  [button] MainShipyardDlg/Button_Built\n  Speed up\n", OpenShipyard());
                GameSession.Run("click MainShipyardDlg/Button_Built");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("AccelerationDlg/Button_Confirm") != null));
                string screen = GameSession.Run("wait 30", "show");
                Assert.Matches("  \\[button\\] AccelerationDlg/ScrollView/Grid_Acceleration/AccelGridItem_0\n  Gold\n  100\n  00:00:00\n.*\n.*\n  2\n", screen);
                GameSession.Run("click AccelerationDlg/Button_Confirm");
                Assert.True(GameSession.WaitFor(() => user.Ships.Exists(s => s.ShipID > last), 30), user.ShipBuilds.Count + " builds\n" + GameSession.Show());
                Assert.Equal(2, user.Ships.Find(s => s.ShipID > last).Kind);
                Assert.Equal(new long[] { 98, 98 }, new long[] { user.Gold, User.Instance.Gold });
                Assert.Empty(user.ShipBuilds);
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("AccelerationDlg/Button_Confirm") == null));
                Assert.Contains("PopUpAlarmDlg\n  The ship is built.\n", GameSession.Run("wait 30", "show"));
            }
            finally
            {
                lock (user)
                {
                    User.Instance.Food = user.Food = kept[0];
                    User.Instance.Iron = user.Iron = kept[1];
                    User.Instance.Oil = user.Oil = kept[2];
                    User.Instance.Silver = user.Silver = kept[3];
                    User.Instance.Gold = user.Gold = kept[4];
                }
                GameSession.Servers.Game.GiveItem(user, 3001, held);
                GameSession.Home();
                // The frigate leaves again, so the other tests find the docks as they were.
                foreach (Servers.GameUser.Ship ship in user.Ships.FindAll(s => s.ShipID > last))
                {
                    GameSession.WaitFor(() => Player.Commands.Find("Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip") != null);
                    Decommission(user, ship);
                }
            }
        }

        // The shipyard's detail shows the kind on offer: its name, class and specs from its ShipInfo row.
        [Fact]
        public void TheShipyardsDetailShowsTheShipOnOffer()
        {
            GameSession.Home();
            bool frigate = OpenShipyard().Contains("  Frigate\n  Owned");
            GameSession.Run("click MainShipyardDlg/DetailInfo/Button_DetailInfo");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Popup_Hangar_2/Popup_Hangar_Btn_Close") != null));
            string screen = GameSession.Run("wait 30", "show", "click Popup_Hangar_2/Popup_Hangar_Btn_Close", "wait 30");
            Assert.Contains(frigate ? "  Frigate\n  A sturdy frigate for the open sea.\n" : "  Patrol Boat\n  A fast patrol boat for the coast.\n", screen);
            Assert.Contains(frigate ? "  Durability\n  200\n" : "  Durability\n  100\n", screen);
            Assert.Contains(frigate ? "  Speed\n  90\n" : "  Speed\n  120\n", screen);
            Assert.Null(Player.Commands.Find("Popup_Hangar_2/Popup_Hangar_Btn_Close"));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // A frigate comes to a free dock (set aside: the stand-in's notice of a ship set, as a launch
        // sends it); its armour is upgraded with too little iron first, then with enough; at the end
        // it is decommissioned, and the resources are as they were.
        [Fact]
        public void AShipsUpgradeIsRefusedWithTooLittleIronThenEndsAfterItsTime()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Ship ship = Launch(user, 2);
            string plate = "Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip";
            long[] kept = { user.Food, user.Iron };
            User.Instance.Food = user.Food = 800;
            User.Instance.Iron = user.Iron = 1100;
            GameSession.Run("click " + plate, "wait 60", "click MainBuildSelectDlg/Button_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ShipUpgradeDlg/Button_Upgrade") != null));
            string screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  Frigate\n  II\n  Frigate\n  : 300 / 300\n", screen);
            Assert.Contains("GridItem_ShipUpgrade2_0/Button_UpgradeItem_0\n  0 / 2\n", screen);

            // The popup prices level 1 from its ShipUpgradeInfo row: 800 food, 1,200 iron (the iron
            // lacking offers its shop), 5 seconds; Upgrade is refused on the screen.
            screen = GameSession.Run("click Button_UpgradeItem_0", "wait 10", "click ShipUpgradeDlg/Button_Upgrade", "wait 30", "show");
            Assert.Contains("  Armour plating\n  Lv.0\n  [FFD800FF]Lv.1[-]\n  Defence 0% -> [FFD800FF]2%[-]\n  800\n", screen);
            Assert.Contains("K\n  [button] SkillUpgrade_popup/Resource_02/Button_Store02\n  [button] SkillUpgrade_popup/Button_Upgrade\n  00:00:05\n", screen);
            screen = GameSession.Run("click SkillUpgrade_popup/Button_Upgrade", "wait 30", "show");
            Assert.Contains("PopUpAlarmDlg\n  Not enough resources for this upgrade.\n", screen);

            // With the iron it needs, the upgrade runs on the stand-in and ends after its time.
            User.Instance.Iron = user.Iron = 1200;
            GameSession.Run("click SkillUpgrade_popup/Button_x", "wait 30", "click ShipUpgradeDlg/Button_Upgrade", "wait 30", "click SkillUpgrade_popup/Button_Upgrade");
            Assert.True(GameSession.WaitFor(() => user.ShipUpgradeWorks.Count == 1));
            Assert.Equal(new long[] { 0, 0, 100 }, new long[] { user.Food, user.Iron, user.ShipUpgradePoints[ship.ShipID] });
            Assert.True(GameSession.WaitFor(() => user.ShipUpgrades.ContainsKey(ship.ShipID), 30));
            Assert.Contains("PopUpAlarmDlg\n  The ship's upgrade is complete.\n", GameSession.Run("wait 30", "show"));
            Assert.Equal(1, user.ShipUpgrades[ship.ShipID][101]);
            Assert.Equal(1, User.Instance.GetShipInfo(ship.ShipID).GetShipUpgradeInfo(101).UpgradeLevel);
            GameSession.Run("click " + plate, "wait 60", "click MainBuildSelectDlg/Button_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ShipUpgradeDlg/Button_Upgrade") != null));
            screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  : 200 / 300\n", screen);
            Assert.Contains("GridItem_ShipUpgrade2_0/Button_UpgradeItem_0\n  1 / 2\n", screen);

            User.Instance.Food = user.Food = kept[0];
            User.Instance.Iron = user.Iron = kept[1];
            GameSession.Home();
            Decommission(user, ship);
        }

        // A frigate comes to a free dock, as above; its sails are dyed from its details, a figure's
        // colour without its figure first; at the end it is decommissioned.
        [Fact]
        public void AShipsSailsAreDyedOnceAColourHasItsPattern()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Ship ship = Launch(user, 2);
            GameSession.Run("click Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip", "wait 60", "click MainBuildSelectDlg/Button_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainDetailShipDlg/Button_MoreInfo") != null));
            GameSession.Run("wait 30", "click MainDetailShipDlg/Button_MoreInfo");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ShipColor_Dlg/Button_Painting_0") != null));
            Assert.Contains("  II\n  Frigate\n  Frigate\n  [button] ShipColor_Dlg/Button_Left\n", GameSession.Run("wait 30", "show"));

            // The figures' tab: a colour alone is refused on the screen and nothing is kept.
            string screen = GameSession.Run("click ShipColor_Dlg/Tap_Button_Right", "wait 30", "drag ShipColor_Dlg/ScrollView_Color -100 0", "wait 30",
                "click ShipColor_Dlg/Button_Painting_0", "wait 30", "show");
            Assert.Contains("PopUpAlarmDlg\n  Pick a figure before its colour.\n", screen);
            Assert.False(user.ShipSails.ContainsKey(ship.ShipID));

            // The patterns' tab: the first pattern and the second colour are painted.
            GameSession.Run("click ShipColor_Dlg/Tap_Button_Left", "wait 30", "drag ShipColor_Dlg/ScrollView_Color_01 -100 0", "wait 30",
                "drag ShipColor_Dlg/ScrollView_Color -200 0", "wait 30", "click ShipColor_Dlg/Button_Painting_0");
            Assert.True(GameSession.WaitFor(() => user.ShipSails.ContainsKey(ship.ShipID)));
            Assert.Contains("PopUpAlarmDlg\n  The sails are painted.\n", GameSession.Run("wait 30", "show"));
            Assert.Equal(new byte[] { 0, 1, 2, 100 }, user.ShipSails[ship.ShipID]);
            PROTOCOL.COMMON.SHIP_SAIL_PAINTING sail = User.Instance.GetShipInfo(ship.ShipID).GetShipSailPaintingInfo();
            Assert.Equal(new uint[] { 0, 1, 2 }, new uint[] { sail.mShipType, sail.mShipPattern, sail.mShipColor });
            // Paint all: every ship of the player takes the same sails.
            // The paint's answer closed the screen: it opens again from the details.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ShipColor_Dlg") == null && Player.Commands.Find("MainDetailShipDlg/Button_MoreInfo") != null));
            GameSession.Run("wait 30", "click MainDetailShipDlg/Button_MoreInfo");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ShipColor_Dlg/Button_AllPainting") != null));
            GameSession.Run("wait 30", "click ShipColor_Dlg/Button_AllPainting");
            Assert.True(GameSession.WaitFor(() => user.Ships.TrueForAll(s => user.ShipSails.TryGetValue(s.ShipID, out byte[] k) && k[1] == 1 && k[2] == 2)), GameSession.Show() + string.Join(",", user.Ships.Select(s => s.ShipID + ":" + s.Kind + ":" + s.PositionIndex)));
            Assert.True(GameSession.WaitFor(() => Enumerable.Range(0, 11).Select(User.Instance.GetShipInfoIndex).Where(s => s != null).All(s => s.GetShipSailPaintingInfo().mShipColor == 2)));

            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainDetailShipDlg/Button_Sell") != null));
            GameSession.Run("wait 30", "click MainDetailShipDlg/Button_Sell", "wait 30", "click DisassemblePopupDlg/Button_Yes");
            Assert.True(GameSession.WaitFor(() => !user.Ships.Contains(ship)));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // Two frigates come home damaged (set aside: the server's ship list after a fight): the
        // shipyard's head-up offers the repair of all, whose screen prices both (half of each
        // build's costs for half the durability lost); Repair restores both and takes the costs.
        // (Frigates: the build's test counts the patrol boats decommissioned.)
        [Fact]
        public void TheShipyardsHeadupRepairsEveryDamagedShip()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Ship one = Launch(user, 2), two = Launch(user, 2);
            long[] kept = { user.Food, user.Iron, user.Oil, user.Silver };
            lock (user)
            {
                one.Durability = two.Durability = 100;
                User.Instance.Food = user.Food += 2000;
                User.Instance.Iron = user.Iron += 3000;
                User.Instance.Oil = user.Oil += 1500;
                User.Instance.Silver = user.Silver += 500;
            }
            object list = typeof(Servers.GameServer).GetMethod("ShipList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { user });
            Servers.GameServer.Send(user, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_GET_NFY, (FlatBuffers.FlatBufferBuilder)list);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(Yard) != null));
            GameSession.Run("click " + Yard);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("RepairDlg/Btn_Repair") != null));
            string screen = GameSession.Run("wait 30", "show");
            Assert.True(screen.Contains("  Warships\n  2.0K\n  [button] RepairDlg/Label_Food_1\n  3.0K\n  [button] RepairDlg/Label_Iron_1\n  1.5K\n  [button] RepairDlg/Label_Oil_1\n  500\n"), screen + string.Join(",", user.Ships.Select(s => s.ShipID + ":" + s.Kind + ":" + s.Durability + ":" + s.PositionIndex)));
            GameSession.Run("click RepairDlg/Btn_Repair");
            Assert.True(GameSession.WaitFor(() => one.Durability == 200 && two.Durability == 200));
            // The alarm tells it after the launches' messages.
            Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains("PopUpAlarmDlg\n  The ship is repaired.\n")));
            Assert.Equal(kept, new[] { user.Food, user.Iron, user.Oil, user.Silver });
            Assert.Equal(new[] { 200, 200 }, new[] { User.Instance.GetShipInfo(one.ShipID).ShipDuability, User.Instance.GetShipInfo(two.ShipID).ShipDuability });
            GameSession.Home();
            Decommission(user, one);
            Decommission(user, two);
        }

        // A damaged frigate with no food held: the repair at once prices the 1,000 food lacking
        // (100 a gold), takes that gold and the other costs, and restores the ship.
        [Fact]
        public void TheRepairAtOncePaysTheFoodLackingInGold()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Ship ship = Launch(user, 2);
            long[] kept = { user.Food, user.Iron, user.Oil, user.Silver, user.Gold };
            lock (user)
            {
                ship.Durability = 100;
                User.Instance.Food = user.Food = 0;
                User.Instance.Iron = user.Iron += 1500;
                User.Instance.Oil = user.Oil += 750;
                User.Instance.Silver = user.Silver += 250;
            }
            object list = typeof(Servers.GameServer).GetMethod("ShipList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { user });
            Servers.GameServer.Send(user, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_GET_NFY, (FlatBuffers.FlatBufferBuilder)list);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(Yard) != null));
            GameSession.Run("click " + Yard);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("RepairDlg/Btn_Immediately") != null));
            Assert.Contains("  [button] RepairDlg/Btn_Immediately\n  10\n", GameSession.Run("wait 30", "show"));
            GameSession.Run("click RepairDlg/Btn_Immediately");
            Assert.True(GameSession.WaitFor(() => ship.Durability == 200));
            Assert.Equal(new[] { 0, kept[1], kept[2], kept[3], kept[4] - 10 }, new[] { user.Food, user.Iron, user.Oil, user.Silver, user.Gold });
            User.Instance.Food = user.Food = kept[0];
            GameSession.Home();
            Decommission(user, ship);
        }

        // A frigate at 90 of 200: its repair runs 5 s past the free time, so Repair starts it and
        // leaves nothing chosen; Immediately (now "Free") says so.
        [Fact]
        public void ARepairPastTheFreeTimeLeavesNoShipToRepairAtOnce()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Ship ship = Launch(user, 2);
            long[] kept = { user.Food, user.Iron, user.Oil, user.Silver };
            lock (user)
                ship.Durability = 90;
            object list = typeof(Servers.GameServer).GetMethod("ShipList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { user });
            Servers.GameServer.Send(user, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_GET_NFY, (FlatBuffers.FlatBufferBuilder)list);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(Yard) != null));
            GameSession.Run("click " + Yard);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("RepairDlg/Btn_Repair") != null));
            GameSession.Run("wait 30", "click RepairDlg/Btn_Repair");
            Assert.True(GameSession.WaitFor(() => user.ShipRepairs.Count == 1));
            string screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  [button] RepairDlg/Btn_Immediately\n  Free\n", screen);
            screen = GameSession.Run("click RepairDlg/Btn_Immediately", "wait 5", "show");
            Assert.Contains("PopUpAlarmDlg\n  No ship is left to repair.\n", screen);
            // The repair's work ends, then the frigate leaves and the resources are as they were.
            Assert.True(GameSession.WaitFor(() => user.ShipRepairs.Count == 0 && ship.Durability == 200, 30));
            lock (user)
            {
                User.Instance.Food = user.Food = kept[0];
                User.Instance.Iron = user.Iron = kept[1];
                User.Instance.Oil = user.Oil = kept[2];
                User.Instance.Silver = user.Silver = kept[3];
            }
            GameSession.Home();
            Decommission(user, ship);
        }

        const string Yard = "Plate_07/Castle/Building/DM_Headup/HeadupDlg/Icon/Button_Icon";

        static void Decommission(Servers.GameUser user, Servers.GameUser.Ship ship)
        {
            GameSession.Run("click Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip", "wait 60", "click MainBuildSelectDlg/Button_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainDetailShipDlg/Button_Sell") != null));
            GameSession.Run("wait 30", "click MainDetailShipDlg/Button_Sell", "wait 30", "click DisassemblePopupDlg/Button_Yes");
            Assert.True(GameSession.WaitFor(() => !user.Ships.Contains(ship)));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        static Servers.GameUser.Ship Launch(Servers.GameUser user, int kind)
        {
            Servers.GameUser.Ship ship;
            lock (user)
            {
                int dock = 0;
                while (user.Ships.Exists(s => s.PositionIndex == dock))
                    ++dock;
                ship = new Servers.GameUser.Ship { ShipID = ++user.LastShipID, Kind = kind, Durability = 200, PositionIndex = dock };
                user.Ships.Add(ship);
            }
            FlatBuffers.FlatBufferBuilder fbb = new FlatBuffers.FlatBufferBuilder(64);
            var data = PROTOCOL.FLATBUFFERS.GS_SHIP_SET_ACK.CreateGS_SHIP_SET_ACK(fbb, 0, ship.ShipID, kind, ship.Durability, 1, 0, false, 0, ship.PositionIndex);
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHIP_SET_NFY.CreateGS_SHIP_SET_NFY(fbb, 0, data).Value);
            Servers.GameServer.Send(user, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_SET_NFY, fbb);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip") != null));
            GameSession.Run("wait 30");
            GameSession.Home();
            return ship;
        }

        static string OpenShipyard()
        {
            GameSession.Run("click Plate_07/Castle", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainShipyardDlg/Button_Built") != null));
            return GameSession.Run("wait 30", "show");
        }
    }
}