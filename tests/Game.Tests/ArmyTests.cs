using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The barracks from the home port: its building's menu opens the training screen on the
    /// highest tier it trains (ArmyInfo tier II: 2,000 food, 1,000 iron, 500 oil and 5 seconds a
    /// unit; a gold buys 100 food, iron or oil); units are trained at once for gold or over time, and more
    /// than the resources allow is refused with the game's message.
    /// </summary>
    public class ArmyTests
    {
        static string OpenTheBarracks(params string[] then)
        {
            GameSession.Run("click Plate_06/Castle");
            GameSession.WaitFor(() => Player.Commands.Find("MainBuildSelectDlg/Button_03") != null);
            GameSession.Run("wait 15", "click MainBuildSelectDlg/Button_03");
            GameSession.WaitFor(() => Player.Commands.Find("MainBarrackDlg/Button_Built") != null);
            GameSession.Run("wait 15");
            return GameSession.Run(then);
        }

        /// <summary>
        /// One test, as the barracks trains once per game (its training lasts past the tests): the
        /// refusal comes first, while the barracks is idle.
        /// </summary>
        [Fact]
        public void RefusedBeyondTheResourcesThenTrainedAtOnceAndOverTime()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Enough for three units but not for ten, whatever other tests spent.
            user.Food = User.Instance.Food = 10000;
            user.Iron = User.Instance.Iron = 10000;
            user.Oil = User.Instance.Oil = 10000;
            long gold = user.Gold, food = user.Food;
            user.Units.TryGetValue(2, out int owned);
            // Ten of tier II (the screen's first count) cost 20,000 food.
            OpenTheBarracks("click Button_Built");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("PopUpAlarmDlg\n  The conditions to build this are not met.\n")));
            Assert.Equal(food, user.Food);
            Assert.Empty(user.Trainings);

            // The first unit's presentation (TheFirstGrenadierIsPresented) seen before.
            SavedConfig.Data.acquireArmy = Util.AddFlag(SavedConfig.Data.acquireArmy, Util.ShiftToFlag(2));
            string screen = GameSession.Run("type Input_Recruit 2", "wait 5", "show");
            Assert.Contains("  Grenadier\n  Owned : " + owned + "\n", screen);
            Assert.Contains("  Train\n  00:00:10\n  [button] MainBarrackDlg/Button_ImmBuilt\n  1\n", screen);

            GameSession.Run("click Button_ImmBuilt");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Grenadier trained.\n")));
            screen = GameSession.Run("show");
            Assert.Contains("  Owned : " + (owned + 2) + "\n", screen);
            Assert.Equal(owned + 2, user.Units[2]);
            Assert.Equal(gold - 1, user.Gold); // its 10 seconds
            Assert.Equal(food - 4000, user.Food);

            // One over time: the resources go now, the unit when its 5 seconds have passed.
            GameSession.Run("type Input_Recruit 1", "wait 5", "click Button_Built");
            Assert.True(GameSession.WaitFor(() => user.Trainings.Count == 1 && user.Food == food - 6000));
            Servers.GameUser.Training training = Assert.Single(user.Trainings.Values);
            Assert.Equal(2, training.Kind);
            Assert.Equal(5, training.CompleteTime - training.StartTime);
            Assert.Equal(food - 6000, user.Food);
            GameSession.Run("wait 10");
            screen = OpenTheBarracks("show");
            Assert.Contains("  [button] MainBarrackDlg/Button_Built\n  Speed up\n  00:00:0", screen);
            Assert.True(GameSession.WaitFor(() => user.Trainings.Count == 0));
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Owned : " + (owned + 3) + "\n")));
            Assert.Equal(owned + 3, user.Units[2]);
            // The end reaches the open barracks: it trains again, at once too.
            Assert.Contains("  [button] MainBarrackDlg/Button_Built\n  Train\n", GameSession.Run("wait 5", "show"));
            GameSession.Run("type Input_Recruit 1", "wait 5", "click Button_ImmBuilt");
            Assert.True(GameSession.WaitFor(() => user.Units[2] == owned + 4));
            GameSession.Home();
        }

        /// <summary>
        /// The first unit of a kind has its presentation, which the sea field starts (as the first
        /// carrier's): its cut-scene, whose clip's events end it, then the new unit's card.
        /// </summary>
        [Fact]
        public void TheFirstGrenadierIsPresented()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            user.Food = User.Instance.Food = 10000;
            user.Iron = User.Instance.Iron = 10000;
            user.Oil = User.Instance.Oil = 10000;
            lock (user) user.Units[2] = 0;
            Territory.Instance.UpdateUnitInfo(2, 0);
            SavedConfig.Data.acquireArmy &= ~Util.ShiftToFlag(2);
            OpenTheBarracks("type Input_Recruit 1", "wait 5", "click Button_ImmBuilt");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Grenadier trained.\n")));
            GameSession.Home();
            GameSession.Run("click MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("UI_GetFirstUnitTextAnim\n  Tier II \n  Grenadier\n  Grenadiers break fortified lines.\n  Throws grenades\n"), 30));
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GetUnitDlg/Anchor_Center/Button_GetReward") != null));
            string screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  New!\n  A new troop joins your fleet.\n  Grenadier\n  II\n  Strong against fortifications\n", screen);
            GameSession.Run("click GetUnitDlg/Anchor_Center/Button_GetReward", "wait 10", "click MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage, 30));
            GameSession.Frames(30);
            Assert.DoesNotContain("GetUnitDlg", GameSession.Show());
            Assert.True(Util.IsFlag(SavedConfig.Data.acquireArmy, Util.ShiftToFlag(2)));
            GameSession.Home();
        }

        /// <summary>
        /// A first Grenadier trained over time, the barracks closed at its end: its unit waits at the
        /// barracks and is taken (the reward standby of TRAIN_ARMY), with the message, then its
        /// presentation and card.
        /// </summary>
        [Fact]
        public void TheFirstGrenadierTrainedOverTimeIsPresented()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            user.Food = User.Instance.Food = 10000;
            user.Iron = User.Instance.Iron = 10000;
            user.Oil = User.Instance.Oil = 10000;
            lock (user) user.Units[2] = 0;
            Territory.Instance.UpdateUnitInfo(2, 0);
            SavedConfig.Data.acquireArmy &= ~Util.ShiftToFlag(2);
            OpenTheBarracks("type Input_Recruit 1", "wait 5", "click Button_Built");
            Assert.True(GameSession.WaitFor(() => user.Trainings.Count == 1));
            GameSession.Home();
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Grenadier trained.\n"), 30));
            Assert.True(user.Units[2] == 1 && user.Trainings.Count == 0 && user.TrainingsWaiting.Count == 0);
            GameSession.Run("click MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("UI_GetFirstUnitTextAnim\n  Tier II \n  Grenadier\n"), 30));
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GetUnitDlg/Anchor_Center/Button_GetReward") != null));
            Assert.Contains("  New!\n  A new troop joins your fleet.\n  Grenadier\n", GameSession.Run("wait 5", "show"));
            GameSession.Run("click GetUnitDlg/Anchor_Center/Button_GetReward", "wait 10", "click MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage, 30));
            GameSession.Home();
        }

        /// <summary>
        /// The player holds three Grenadiers and the food given; the unit's details (the barracks'
        /// detail button) open with two of them to dismiss, and the popup of what comes back.
        /// </summary>
        static string DismissTwo(Servers.GameUser user, long food)
        {
            GameSession.Home();
            user.Food = User.Instance.Food = food;
            user.Units[2] = 3;
            Territory.Instance.UpdateUnitInfo(2, 3);
            SavedConfig.Data.acquireArmy = Util.AddFlag(SavedConfig.Data.acquireArmy, Util.ShiftToFlag(2));
            OpenTheBarracks("click MainBarrackDlg/DetailInfo/Button_DetailInfo");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("BarrackDetailDlg/Button_Ext") != null));
            GameSession.Run("type BarrackDetailDlg/Input_UseNum 2", "click BarrackDetailDlg/Button_Ext");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("SellFix_Popup/Button_Yes") != null));
            string popup = GameSession.Show();
            GameSession.Run("click SellFix_Popup/Button_Yes");
            return popup;
        }

        /// <summary>
        /// Dismissed units go, and the barracks gives back half their costs (its row's Value3).
        /// </summary>
        [Fact]
        public void UnitsDismissedFromTheirDetails()
        {
            Servers.GameUser user = GameSession.User;
            string popup = DismissTwo(user, 10000);
            Assert.Contains("  Dismiss Grenadier? The barracks gives back:\n  2.0K\n  1.0K\n  500\n  0\n", popup);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Grenadier x2 dismissed.\n")));
            Assert.Equal(1, user.Units[2]);
            Assert.Equal(12000, user.Food);
            Assert.Contains("  Owned : 1\n", GameSession.Show());
            GameSession.Home();
        }

        /// <summary>What comes back must fit the storage (15,000 food without a depot): else nothing is dismissed.</summary>
        [Fact]
        public void NoDismissalBeyondTheStorage()
        {
            Servers.GameUser user = GameSession.User;
            DismissTwo(user, 14000);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  The storage is full. Upgrade the depot to hold more.\n")));
            Assert.Equal(3, user.Units[2]);
            Assert.Equal(14000, user.Food);
            GameSession.Home();
        }

        static string OpenTheHospital()
        {
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Plate_27/Castle") != null, 30));
            GameSession.Run("click Plate_27/Castle");
            GameSession.WaitFor(() => Player.Commands.Find("MainBuildSelectDlg/Button_03") != null);
            return GameSession.Run("wait 15", "click MainBuildSelectDlg/Button_03");
        }

        /// <summary>
        /// The hospital (lot 27) lists the units the stand-in keeps wounded (a battle, not this
        /// job's, wounds them), all selected; healing costs half their training (ConstInfo) and
        /// their CureTime (Rifleman: 25 food and iron, 3 seconds each), then they are the player's.
        /// </summary>
        [Fact]
        public void TheWoundedAreHealedInTheHospital()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            user.Wounded.Clear();
            user.Wounded[1] = 2;
            user.Food = User.Instance.Food = 10000;
            user.Iron = User.Instance.Iron = 10000;
            user.Units.TryGetValue(1, out int owned);
            Territory.Instance.UpdateUnitInfo(1, owned);
            OpenTheHospital();
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("HospitalDlg/Button_Care") != null));
            string screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  Selected 2 of 2 wounded\n  Rifleman\n", screen);
            GameSession.Run("click HospitalDlg/Button_Care");
            Assert.True(GameSession.WaitFor(() => user.Curing != null));
            Assert.Equal(10000 - 50, user.Food);
            Assert.Equal(6, user.Curing.CompleteTime - user.Curing.StartTime);
            // The hospital shows the cure running, with its count and time left.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Selected 0 of 2 wounded\n  In cure\n  2\n  00:00:0")));
            Assert.True(GameSession.WaitFor(() => user.Curing == null, 15));
            Assert.Equal(owned + 2, user.Units[1]);
            Assert.Empty(user.Wounded);
            // The game counts them again, and the hospital, empty, closes.
            Assert.True(GameSession.WaitFor(() => Territory.Instance.GetUnitCount(1) == owned + 2));
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("HospitalDlg/Button_Care") == null));
            GameSession.Home();
        }

        /// <summary>The hospital heals only wounded troops: with none, the game's message shows.</summary>
        [Fact]
        public void TheHospitalWithoutWoundedSaysSo()
        {
            GameSession.Home();
            GameSession.User.Wounded.Clear();
            OpenTheHospital();
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("PopUpAlarmDlg\n  No troops are wounded.\n")));
            GameSession.Home();
        }

        /// <summary>
        /// The bunker (lot 20) opens on the ships: the port's against the dock's room (the
        /// shipyard's Value3), and the bunker's slots, open (its Value0) and locked up to the
        /// constants' BuildingBunkerSlotMax.
        /// </summary>
        [Fact]
        public void TheBunkerShowsThePortAndItsSlots()
        {
            string screen = OpenTheBunker();
            Assert.Contains("  In the port\n  (" + Territory.Instance.GetShipHasCount() + "/10)\n", screen);
            Assert.Contains("  Bunker\n  (0/2)\n", screen);
            Assert.Contains("Lock_Unit_Slot/Btn_Lock_Unit_Slot_Idle\n  Bunker Lv.3\n", screen);
            HomeView();
        }

        /// <summary>
        /// The camera as the home port starts (on the port's centre, zoom 10): a touched lot
        /// brings it to the lot, and the bunker, behind the square, shows from the start's view.
        /// </summary>
        static void HomeView()
        {
            GameSession.Home();
            GameCameraController.Instance.TARGET_ZOOM = 10;
            GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, UnityEngine.Vector3.zero, 0.01f);
            GameSession.Frames(30);
        }

        /// <summary>
        /// Once the hospital's touch has moved the camera, the rampart's and the bunker's touches
        /// open their own menus, not those of the buildings before them.
        /// </summary>
        [Fact]
        public void AfterTheCameraMovedATouchFallsOnTheBuildingNamed()
        {
            HomeView();
            foreach (string[] touch in new[] { new[] { "Plate_27", "Hospital" }, new[] { "Plate_40", "Rampart" }, new[] { "Plate_20", "Bunker" } })
            {
                GameSession.Run("click " + touch[0] + "/Castle");
                Assert.True(GameSession.WaitFor(() => Regex.IsMatch(Player.Commands.Show(), "MainBuildSelectDlg\n(  .*\n)*  " + touch[1] + "\n")), touch[0]);
            }
            HomeView();
        }

        static string OpenTheBunker()
        {
            HomeView();
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Plate_20/Castle") != null, 30));
            GameSession.Run("click Plate_20/Castle");
            GameSession.WaitFor(() => Player.Commands.Find("MainBuildSelectDlg/Button_03") != null);
            GameSession.Run("wait 15", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("UnderBunkerDlg/Button_Return") != null));
            return GameSession.Run("wait 5", "show");
        }

        /// <summary>
        /// A ship in the bunker (one built while the dock was full) is known from the bunker's
        /// list, as the territory's loading asks it; out of the bunker it moors at the port's
        /// first free dock.
        /// </summary>
        [Fact]
        public void AShipLeavesTheBunkerForThePort()
        {
            Servers.GameUser user = GameSession.User;
            int cave = Datas.ConstInfo.CaveShipPositionindex;
            Servers.GameUser.Ship ship;
            lock (user)
            {
                ship = new Servers.GameUser.Ship { ShipID = ++user.LastShipID, Kind = 1, Durability = 100, PositionIndex = cave };
                user.Ships.Add(ship);
            }
            User.Instance.Send_GS_UNIT_BUNKER_LIST_REQ();
            Assert.True(GameSession.WaitFor(() => User.Instance.GetBunkerShipInfo(ship.ShipID) != null));
            int port = Territory.Instance.GetShipHasCount();
            string screen = OpenTheBunker();
            Assert.Contains("  Bunker\n  (1/2)\n", screen);
            // The bunker's ship, then its Deploy.
            string slot = System.Text.RegularExpressions.Regex.Match(screen, @"Bun_InfinityGrid/GridItem_\d+/Unit_Slot_info/Btn_Unit_Slot_Idle").Value;
            GameSession.Run("click " + slot, "wait 5", "click Grid_ChildButton/Btn_Equip");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Patrol Boat left the bunker for the port.\n")));
            Assert.NotEqual(cave, ship.PositionIndex);
            Assert.Equal(port + 1, Territory.Instance.GetShipHasCount());
            Assert.Contains("  Bunker\n  (0/2)\n", GameSession.Show());

            // The ship leaves the player again (as a decommission's answer takes it), so the
            // other jobs' tests find the ships they had.
            lock (user) user.Ships.Remove(ship);
            FlatBuffers.FlatBufferBuilder fbb = new FlatBuffers.FlatBufferBuilder(64);
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_ACK.CreateGS_SHIP_DECOMMISSION_ACK(fbb, Result: 0, ShipID: ship.ShipID, ShipKind: 1).Value);
            Servers.GameServer.Send(user, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_DECOMMISSION_ACK, fbb);
            Assert.True(GameSession.WaitFor(() => User.Instance.GetShipInfo(ship.ShipID) == null));
            HomeView();
        }

        /// <summary>
        /// The stand-in's ships added to the player's, at the port's first free dock or in the bunker,
        /// known to the game as the territory's loading asks them.
        /// </summary>
        static Servers.GameUser.Ship AddShip(Servers.GameUser user, int kind, bool inTheBunker)
        {
            Servers.GameUser.Ship ship;
            lock (user)
            {
                int dock = 0;
                while (user.Ships.Exists(s => s.PositionIndex == dock))
                    ++dock;
                ship = new Servers.GameUser.Ship { ShipID = ++user.LastShipID, Kind = kind, Durability = 100, PositionIndex = inTheBunker ? Datas.ConstInfo.CaveShipPositionindex : dock };
                user.Ships.Add(ship);
            }
            Territory.Instance.Send_GS_SHIP_GET_REQ();
            Assert.True(GameSession.WaitFor(() => (inTheBunker ? User.Instance.GetBunkerShipInfo(ship.ShipID) : User.Instance.GetShipInfo(ship.ShipID)) != null));
            return ship;
        }

        /// <summary>The ships given leave the player (as a decommission's answer takes a port's ship), so the other tests find the ships they had.</summary>
        static void RemoveShips(Servers.GameUser user, params Servers.GameUser.Ship[] ships)
        {
            foreach (Servers.GameUser.Ship ship in ships)
            {
                lock (user) user.Ships.Remove(ship);
                if (User.Instance.GetShipInfo(ship.ShipID) == null)
                    continue;
                FlatBuffers.FlatBufferBuilder fbb = new FlatBuffers.FlatBufferBuilder(64);
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHIP_DECOMMISSION_ACK.CreateGS_SHIP_DECOMMISSION_ACK(fbb, Result: 0, ShipID: ship.ShipID, ShipKind: ship.Kind).Value);
                Servers.GameServer.Send(user, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_DECOMMISSION_ACK, fbb);
                Assert.True(GameSession.WaitFor(() => User.Instance.GetShipInfo(ship.ShipID) == null));
            }
            Territory.Instance.Send_GS_SHIP_GET_REQ();
            Assert.True(GameSession.WaitFor(() => System.Array.TrueForAll(ships, s => User.Instance.GetBunkerShipInfo(s.ShipID) == null)));
            HomeView();
        }

        /// <summary>
        /// A port's ship (a Frigate, tier II) goes into the bunker in the place of the bunker's
        /// (a Patrol Boat, tier I): its Deploy, then the bunker ship's change; they swap docks.
        /// </summary>
        [Fact]
        public void AShipGoesIntoTheBunkerInAnothersPlace()
        {
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Ship port = AddShip(user, 2, false), bunker = AddShip(user, 1, true);
            int dock = port.PositionIndex;
            string slot = Regex.Match(OpenTheBunker(), @"Ter_InfinityGrid/GridItem_\d+/Unit_Slot_info/Btn_Unit_Slot_Idle(?=\n  II\n)").Value;
            GameSession.Run("click " + slot, "wait 5", "click Ter_ChildButton/Btn_Equip", "wait 5");
            GameSession.Run("click " + Regex.Match(GameSession.Show(), @"Bun_InfinityGrid/GridItem_\d+/Unit_Slot_info/Btn_Unit_Selected").Value);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Frigate went into the bunker; Patrol Boat came out to the port.\n")));
            Assert.Equal(Datas.ConstInfo.CaveShipPositionindex, port.PositionIndex);
            Assert.Equal(dock, bunker.PositionIndex);
            // The frigate's object leaves the dock with it.
            Assert.Null(TerritoryController.Instance.GetShipController(port.ShipID));
            Assert.Matches(@"  Bunker\n  \(1/2\)\n  \[button\] \S+Bun_InfinityGrid/GridItem_\d+/Unit_Slot_info/Btn_Unit_Slot_Idle\n  II\n", GameSession.Show());
            RemoveShips(user, port, bunker);
        }

        /// <summary>With the bunker empty, a port ship has none to change places with: the game's message.</summary>
        [Fact]
        public void NoShipGoesIntoAnEmptyBunker()
        {
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Ship port = AddShip(user, 2, false);
            string slot = Regex.Match(OpenTheBunker(), @"Ter_InfinityGrid/GridItem_\d+/Unit_Slot_info/Btn_Unit_Slot_Idle(?=\n  II\n)").Value;
            GameSession.Run("click " + slot, "wait 5", "click Ter_ChildButton/Btn_Equip");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("PopUpAlarmDlg\n  No ship in the bunker to change places with.\n")));
            Assert.NotEqual(Datas.ConstInfo.CaveShipPositionindex, port.PositionIndex);
            RemoveShips(user, port);
        }

        /// <summary>
        /// The bunker's sort (UnderbunkerArrayDlg): by destroyers first, the Patrol Boat (I) comes
        /// before the Frigate (II); the choice is kept in the saved settings.
        /// </summary>
        [Fact]
        public void TheBunkerIsSortedByDestroyersFirst()
        {
            Servers.GameUser user = GameSession.User;
            byte saved = SavedConfig.Data.shipSortType;
            Servers.GameUser.Ship frigate = AddShip(user, 2, true), boat = AddShip(user, 1, true);
            OpenTheBunker();
            GameSession.Run("click UnderBunkerDlg/Button_UnitSort");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("UnderbunkerArrayDlg/Btn_Type02") != null));
            Assert.Contains("  Ships\n  [button] UnderbunkerArrayDlg/Btn_Type01\n  Tier\n  [button] UnderbunkerArrayDlg/Btn_Type02\n  Destroyer\n", GameSession.Show());
            GameSession.Run("click UnderbunkerArrayDlg/Btn_Type02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("PopUpAlarmDlg\n  The bunker is sorted.\n")));
            Assert.Matches(@"Bun_InfinityGrid/GridItem_\d+/Unit_Slot_info/Btn_Unit_Slot_Idle\n  I\n  \[button\] \S+Bun_InfinityGrid/GridItem_\d+/Unit_Slot_info/Btn_Unit_Slot_Idle\n  II\n", GameSession.Show());
            Assert.Equal(1, SavedConfig.Data.shipSortType);
            SavedConfig.Data.shipSortType = saved;
            RemoveShips(user, frigate, boat);
        }

        /// <summary>
        /// A rampart lowered to 600 of its 1,000 (a battle's, not this job's) is repaired at once
        /// from its menu: 40% of its level 2 row's 1,000 food and iron, and gold for the rest
        /// (the time's gold: none while ConstInfo has no TimeValuePerGold).
        /// </summary>
        /// <summary>The rampart lowered to the durability given (a battle's, not this job's), its repair screen open.</summary>
        static string OpenTheRampart(Servers.GameUser user, long wallIdx, int durability)
        {
            lock (user) user.Durability[wallIdx] = durability;
            HomeView();
            Assert.True(GameSession.WaitFor(() => TerritoryController.Instance.GetBuildingController_ByIdx(wallIdx) != null, 30));
            TerritoryController.Instance.GetBuildingController_ByIdx(wallIdx).BuildingData.Durability = durability;
            user.Food = User.Instance.Food = 10000;
            user.Iron = User.Instance.Iron = 10000;
            GameSession.Run("click Plate_40/Castle");
            GameSession.WaitFor(() => Player.Commands.Find("MainBuildSelectDlg/Button_03") != null);
            GameSession.Run("wait 15", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("WallRepairDlg/Button_Imm") != null));
            return GameSession.Run("wait 5", "show");
        }

        [Fact]
        public void ARampartIsRepairedAtOnce()
        {
            Servers.GameUser user = GameSession.User;
            long wallIdx = user.Uid * 1000 + 40;
            string screen = OpenTheRampart(user, wallIdx, 600);
            Assert.Contains("  Rampart\n  Durability\n  600/1,000\n  400\n  400\n", screen);
            GameSession.Run("click WallRepairDlg/Button_Imm");
            Assert.True(GameSession.WaitFor(() => TerritoryController.Instance.GetBuildingController_ByIdx(wallIdx).BuildingData.Durability == 1000));
            Assert.Equal(9600, user.Food);
            Assert.Equal(9600, user.Iron);
            Assert.Equal(1000, user.Durability[wallIdx]);
            HomeView();
        }

        /// <summary>
        /// A rampart at 990 of 1,000 repaired over time: 1% of the row's 1,000 food and iron and
        /// of its 600 seconds; the wall is whole when the work ends.
        /// </summary>
        [Fact]
        public void ARampartIsRepairedOverTime()
        {
            Servers.GameUser user = GameSession.User;
            long wallIdx = user.Uid * 1000 + 40;
            OpenTheRampart(user, wallIdx, 990);
            GameSession.Run("click WallRepairDlg/Button_Repair");
            Assert.True(GameSession.WaitFor(() => user.Repairing != null));
            Assert.Equal(6, user.Repairing.CompleteTime - user.Repairing.StartTime);
            Assert.Equal(9990, user.Food);
            Assert.Equal(9990, user.Iron);
            TerritoryBuildingController wall = TerritoryController.Instance.GetBuildingController_ByIdx(wallIdx);
            // The wall's head-up (RampartHeadupDlg) counts the time down.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Rampart\nHeadupDlg\n  00:00:0")));
            Assert.True(GameSession.WaitFor(() => wall.BuildingData.Durability == 1000, 30));
            Assert.Null(user.Repairing);
            Assert.Equal(1000, user.Durability[wallIdx]);
            HomeView();
        }

        /// <summary>
        /// Two patrol boats at 40 of 100 (a battle's, set aside): their repair lasts 320 seconds, 20
        /// beyond the free 300, so the shipyard's Repair all starts two repairs over time (300 food,
        /// 450 iron and 150 oil each); the batch speed-up's one-minute item (ItemInfo 3001) ends both.
        /// </summary>
        [Fact]
        public void ShipsRepairedOverTimeAreSpedUpTogether()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Ship one = AddShip(user, 1, false), two = AddShip(user, 1, false);
            lock (user)
            {
                one.Durability = two.Durability = 40;
                user.Food = User.Instance.Food = user.Iron = User.Instance.Iron = user.Oil = User.Instance.Oil = 10000;
            }
            user.Items.TryGetValue(3001, out int held);
            GameSession.Servers.Game.GiveItem(user, 3001, 1 - held);
            Territory.Instance.Send_GS_SHIP_GET_REQ();
            Assert.True(GameSession.WaitFor(() => User.Instance.GetShipInfo(two.ShipID).ShipDuability == 40 && Player.Commands.Find(Yard) != null, 30));
            int thrown = GameSession.Exceptions.Count;
            GameSession.Run("wait 15", "click " + Yard);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("RepairDlg/Btn_Repair") != null));
            GameSession.Run("wait 5", "click RepairDlg/Btn_Repair");
            Assert.True(GameSession.WaitFor(() => user.ShipRepairs.Count == 2));
            Assert.Equal(new long[] { 20, 20 }, user.ShipRepairs.ConvertAll(r => r.CompleteTime - r.StartTime).ToArray());
            Assert.Equal(new long[] { 9400, 9100, 9700 }, new[] { user.Food, user.Iron, user.Oil });
            Assert.True(GameSession.WaitFor(() => User.Instance.GetShipInfo(two.ShipID).IsShipRepairing));
            GameSession.Run("wait 5", "click RepairDlg/Btn_ShipBatchAcc");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("BatchAccelerationDlg/Button_Confirm") != null));
            string screen = GameSession.Run("wait 5", "show");
            // The time left of both, each ship's tier and time, and the player's speed-up.
            Assert.Matches(@"BatchAccelerationDlg\n.*\n.*\n  00:00:[34]\d\n  I\n  00:00:[12]\d\n  I\n  00:00:[12]\d\n  \[button\] \S+/AccelGridItem_0\n  1-minute speed-up\n  1\n", screen);
            GameSession.Run("click BatchAccelerationDlg/Button_Confirm");
            Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains("PopUpAlarmDlg\n  The ship is repaired.\n"), 15));
            Assert.True(GameSession.WaitFor(() => User.Instance.GetShipInfo(one.ShipID).ShipDuability == 100 && User.Instance.GetShipInfo(two.ShipID).ShipDuability == 100));
            Assert.Equal(new[] { 100, 100 }, new[] { one.Durability, two.Durability });
            Assert.Equal(new[] { 0, 0 }, new[] { user.Items[3001], NrTSingleton<Inventory>.Instance.GetItemNum(3001) });
            Assert.Empty(user.ShipRepairs);
            Assert.True(GameSession.Exceptions.Count == thrown, string.Join("\n", GameSession.Exceptions.GetRange(thrown, GameSession.Exceptions.Count - thrown)));
            RemoveShips(user, one, two);
        }

        /// <summary>
        /// A ship's repair told ended (GS_UNITREPAIR_NFY) on the second its work started as the game's
        /// clock reckons it (a repair sped up at once, the game's clock behind the stand-in's): the
        /// ship is whole and its work goes, so the work status lists no repair left.
        /// </summary>
        [Fact]
        public void AShipsRepairEndedOnTheSecondOfItsStartLeavesNoWork()
        {
            const long WORK = 4999999;
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Ship ship = AddShip(user, 1, false);
            lock (user) ship.Durability = 40;
            Territory.Instance.Send_GS_SHIP_GET_REQ();
            Assert.True(GameSession.WaitFor(() => User.Instance.GetShipInfo(ship.ShipID).ShipDuability == 40));
            Assert.True(GameSession.WaitFor(() => (System.DateTime.UtcNow.Ticks + PublicMethod._serverTimeValue) % System.TimeSpan.TicksPerSecond < 3000000));
            long now = PublicMethod.GetUTCDueDay(0L);
            Territory.Instance.AddWorkData(new PROTOCOL.COMMON.WORK_INFO { IDX = WORK, UID = user.Uid, COMMANDTYPE = (byte)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_REPAIR_TYPE,
                STARTTIME = now, COMPLETETIME = now + 20, TARGET_IDX = ship.ShipID, SHIP_ID = ship.ShipID });
            lock (user) ship.Durability = 100;
            FlatBuffers.FlatBufferBuilder fbb = new FlatBuffers.FlatBufferBuilder(64);
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_UNITREPAIR_NFY.CreateGS_UNITREPAIR_NFY(fbb, user.Uid, WORK, (int)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_REPAIR_TYPE, ship.ShipID, 100, 1).Value);
            Servers.GameServer.Send(user, PROTOCOL.GAME.ID.ePACKET_ID.GS_UNITREPAIR_NFY, fbb);
            Assert.True(GameSession.WaitFor(() => User.Instance.GetShipInfo(ship.ShipID).ShipDuability == 100));
            GameSession.Frames(5);
            Assert.Null(Territory.Instance.GetWorkInfo(WORK));
            Assert.Equal(0, Territory.Instance.GetTerritoryRepairWorkCount());
            RemoveShips(user, ship);
        }

        /// <summary>The shipyard's head-up, which offers the repair of every damaged ship.</summary>
        const string Yard = "Plate_07/Castle/Building/DM_Headup/HeadupDlg/Icon/Button_Icon";
    }
}
