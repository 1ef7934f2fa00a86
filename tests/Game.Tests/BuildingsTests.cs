using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BuildingsTests : IDisposable
    {
        // A touched lot brings the camera to it (and the upgrade screen nearer); it goes back where
        // the home port showed it after.
        readonly UnityEngine.Vector3 _camera;
        readonly float _zoom;

        public BuildingsTests()
        {
            GameSession.Home();
            // The territory stands its buildings one a frame after its start.
            GameSession.WaitFor(() => GameSession.User.Buildings.All(b => TerritoryController.Instance.GetBuildingController(b.PosIndex) != null), 30);
            _camera = GameCameraController.Instance.GetTargetPos();
            _zoom = GameCameraController.Instance.TARGET_ZOOM;
        }

        // Clicks, then each next name once it shows (a screen opens after the camera's move or the
        // server's answer) and, once its opening has settled, clicks it but the last; the screen at the end.
        static string Open(string click, params string[] names)
        {
            GameSession.Run(click, "wait 60");
            for (int i = 0; i < names.Length; ++i)
            {
                string name = names[i];
                GameSession.WaitFor(() => Player.Commands.Find(name) != null, 20);
                if (i < names.Length - 1)
                    GameSession.Run("wait 15", "click " + name);
            }
            return GameSession.Run("wait 5", "show");
        }

        public void Dispose()
        {
            GameSession.Home();
            Back();
        }

        void Back()
        {
            GameCameraController.Instance.TARGET_ZOOM = _zoom;
            GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, _camera, 0.01f);
            GameSession.Frames(30);
        }

        // Builds the first kind the build menu offers (a farm) on the empty lot 23: its 5 seconds are
        // within the free time (ConstInfo's 10), so the worker bar offers it free, and its touch
        // ends the work at once.
        [Fact]
        public void AFarmBuiltOnAnEmptyLotIsFinishedFreeFromTheWorkerBarAndStandsAtLevel1()
        {
            long food = GameSession.User.Food;
            string menu = Open("click Plate_23", "MainBuildDlg/Button_Build");
            GameSession.Run("click MainBuildDlg/Button_Build");
            GameSession.WaitFor(() => GameSession.User.Buildings.Exists(b => b.PosIndex == 23));
            string working = GameSession.Run("wait 40", "show");
            Servers.GameUser.Building farm = GameSession.User.Buildings.Single(b => b.PosIndex == 23);
            GameSession.Run("click MainWorkerDlg/Button_Worker1");
            GameSession.WaitFor(() => TerritoryController.Instance.GetBuildingController(23).BuildingData.Level == 1);
            string done = GameSession.Run("wait 10", "show");

            Assert.Contains("MainBuildDlg\n  [button] MainBuildDlg/Button_Return\n  Farm\n  Farm\n  1/2\n", menu);
            Assert.Contains("MainWorkerDlg\n  [button] MainWorkerDlg/Button_Worker1\n  [button] MainWorkerDlg/Button_Worker2\n  Free\n", working);
            Assert.Equal(food - 100, GameSession.User.Food);
            Assert.Equal(new[] { 2, 1 }, new[] { farm.Kind, farm.Level });
            Assert.Empty(GameSession.User.Works);
            Assert.Contains("MainWorkerDlg\n  [button] MainWorkerDlg/Button_Worker1\n  [button] MainWorkerDlg/Button_Worker2\n  00:00:00\n", done);
        }

        // The barracks' menu (its touch) offers the upgrade; the upgrade screen shows level 2's row
        // of BuildingInfo, and its 15 seconds count down in the worker bar until it stands at level 2;
        // the top bar's battle power rises by what level 2's row gives more (BattlePower 20 for 10).
        [Fact]
        public void TheBarracksUpgradeCountsDownInTheWorkerBarAndStandsAtLevel2()
        {
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Building barracks = user.Buildings.Single(b => b.PosIndex == 6);
            long food = user.Food, iron = user.Iron;
            UILabel power = Player.Commands.Find("MainTopDlg/Label_Combatpower").GetComponent<UILabel>();
            long before = Servers.GameServer.BattlePower(user);
            string upgrade = Open("click Plate_06/Castle", "MainBuildSelectDlg/Button_02", "MainUpgradeDlg/Button_Upgrade");
            GameSession.Run("click MainUpgradeDlg/Button_Upgrade");
            GameSession.WaitFor(() => user.Works.Count == 1);
            string working = GameSession.Run("wait 30", "show");
            GameSession.WaitFor(() => TerritoryController.Instance.GetBuildingController(6).BuildingData.Level == 2, 30);
            string done = GameSession.Run("wait 10", "show");

            Assert.Contains("MainUpgradeDlg\n  [button] MainUpgradeDlg/Button_Return\n  Next: [FFD24C]Lv.[-]\n  2\n  Trains the port's troops.\n  +10\n", upgrade);
            Assert.Contains("  [button] MainUpgradeDlg/Button_Upgrade\n  00:00:15\n", upgrade);
            Assert.Matches("MainWorkerDlg\n  \\[button\\] MainWorkerDlg/Button_Worker1\n  \\[button\\] MainWorkerDlg/Button_Worker2\n  00:00:1[1-5]\n", working);
            Assert.Equal(new[] { food - 200, iron - 200 }, new[] { user.Food, user.Iron });
            Assert.Equal(2, barracks.Level);
            Assert.Contains("PopUpAlarmDlg\n  Barracks: upgrade complete.\n", done);
            Assert.True(GameSession.WaitFor(() => power.text == (before + 10).ToString("N0")), "the top bar shows " + power.text);
            Assert.Contains("MainTopDlg\n  " + (before + 10).ToString("N0") + "\n", GameSession.Run("show"));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
        }

        // The carrier shipyard's upgrade (60 seconds) is sped up from its menu while it runs: the
        // acceleration screen offers the player's one-minute speed-up (and the gold), and its
        // confirm uses it up and ends the work.
        [Fact]
        public void TheCarrierShipyardsUpgradeSpedUpWithAnItemEndsAtOnce()
        {
            Servers.GameUser user = GameSession.User;
            user.Food = User.Instance.Food = user.Iron = User.Instance.Iron = 5000;
            user.Items.TryGetValue(3001, out int held);
            GameSession.Servers.Game.GiveItem(user, 3001, 1 - held);
            Servers.GameUser.Building yard = user.Buildings.Single(b => b.PosIndex == 9);
            int level = yard.Level;
            Open("click Plate_09/Castle", "MainBuildSelectDlg/Button_02", "MainUpgradeDlg/Button_Upgrade");
            GameSession.Run("click MainUpgradeDlg/Button_Upgrade");
            GameSession.WaitFor(() => user.Works.Count == 1);
            string speedUp = Open("click Plate_09/Castle", "MainBuildSelectDlg/Button_02", "AccelerationDlg/Button_Confirm");
            GameSession.Run("click AccelerationDlg/Button_Confirm");
            GameSession.WaitFor(() => TerritoryController.Instance.GetBuildingController(9).BuildingData.Level == level + 1, 30);
            string done = GameSession.Run("wait 10", "show");

            Assert.Matches("AccelerationDlg\n.*\n.*\n  00:00:\\d\\d\n  \\[button\\] AccelerationDlg/ScrollView/Grid_Acceleration/AccelGridItem_0\n  1-minute speed-up\n  1\n", speedUp);
            Assert.Contains("PopUpAlarmDlg\n  Carrier Shipyard: upgrade complete.\n", done);
            Assert.Equal(new[] { 0, 0 }, new[] { user.Items[3001], NrTSingleton<Inventory>.Instance.GetItemNum(3001) });
            Assert.Equal(level + 1, yard.Level);
            Assert.Empty(user.Works);
        }

        // The carrier shipyard's running upgrade is cancelled from its detail screen (the menu's
        // first button): after the question the work ends, the shipyard keeps its level and the
        // upgrade's 500 food and iron come back.
        [Fact]
        public void TheCarrierShipyardsUpgradeCancelledFromItsDetailGivesItsCostBack()
        {
            Servers.GameUser user = GameSession.User;
            user.Food = User.Instance.Food = user.Iron = User.Instance.Iron = 5000;
            Servers.GameUser.Building yard = user.Buildings.Single(b => b.PosIndex == 9);
            int level = yard.Level;
            Open("click Plate_09/Castle", "MainBuildSelectDlg/Button_02", "MainUpgradeDlg/Button_Upgrade");
            GameSession.Run("click MainUpgradeDlg/Button_Upgrade");
            GameSession.WaitFor(() => user.Works.Count == 1);
            long food = user.Food;
            string detail = Open("click Plate_09/Castle", "MainBuildSelectDlg/Button_01", "MainDetailDlg/Button_Function", "MessageBoxDlg/Ani_MessageBox/Button_Confirm");
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm");
            GameSession.WaitFor(() => User.Instance.Food == 5000);

            Assert.Contains("MessageBoxDlg\n  [button] MessageBoxDlg/Back_Collider\n  OK\n  Cancel the upgrade? What it cost comes back.\n", detail);
            Assert.Equal(new long[] { 4500, 5000, 5000, 5000 }, new[] { food, user.Food, User.Instance.Food, user.Iron });
            Assert.Equal(level, yard.Level);
            Assert.Empty(user.Works);
        }

        // The low-durability mail's button touches the headquarters and asks its menu for the glow on
        // the durability button: below level 24 the fourth, after the city buff's.
        [Fact]
        public void TheHeadquartersMenuAskedForTheDurabilityGlowShowsItOnTheDurabilityButton()
        {
            GameSession.Run("click Plate_01/Castle");
            UIFormManager.Instance.GetUIForm<MainBuildSelectDlg>("MainBuildSelectDlg", "UI Root").openAttacthBtnEffect_Castle();
            GameSession.WaitFor(() => Player.Commands.Find("MainBuildSelectDlg/Button_04") != null, 20);
            GameSession.Run("wait 30");

            Assert.NotNull(Player.Commands.Find("MainBuildSelectDlg/Button_04/FxButtonGlow"));
            Assert.Null(Player.Commands.Find("MainBuildSelectDlg/Button_03/FxButtonGlow"));
        }

        // The headquarters' level 2 costs 50,000 iron, more than a new player holds: the upgrade
        // screen's button shows the game's message and nothing is asked of the server.
        [Fact]
        public void TheHeadquartersUpgradeWithTooLittleIronShowsTheGamesMessage()
        {
            long iron = GameSession.User.Iron = User.Instance.Iron = 5000;
            string error = Open("click Plate_01/Castle", "MainBuildSelectDlg/Button_02", "MainUpgradeDlg/Button_Upgrade", "PopUpAlarmDlg");

            Assert.Contains("PopUpAlarmDlg\n  Not enough resources to upgrade.\n", error);
            Assert.Equal(iron, GameSession.User.Iron);
            Assert.Equal(1, GameSession.User.Buildings.Single(b => b.PosIndex == 1).Level);
        }

        // The iron mine makes one iron a second (BuildingInfo's Value0, 3,600 an hour); once it holds
        // 1% of its 1,000 (ConstInfo's HarvestMinRatio) its head-up offers the harvest, and a touch
        // takes what it made into the player's iron.
        [Fact]
        public void TheIronMinesHarvestTakesWhatItMadeIntoTheIron()
        {
            Servers.GameUser user = GameSession.User;
            // Room in the storage, which another test may have filled.
            user.Iron = User.Instance.Iron = 5000;
            TerritoryBuildingController mine = null;
            GameSession.WaitFor(() => (mine = TerritoryController.Instance.GetBuildingController(3)) != null && mine.headupDlg != null, 30);
            Transform icon = mine.headupDlg.transform.Find("Icon/Button_Icon");
            GameSession.WaitFor(() => icon.gameObject.activeInHierarchy, 30);
            long iron = user.Iron;
            // The head-up takes the touch for a harvest once its poll (every 4 s, first within 2 s) has seen the icon.
            GameSession.Run("wait 75", "click Plate_03/Castle");
            GameSession.WaitFor(() => user.Iron != iron);
            string screen = GameSession.Run("wait 5", "show");

            long made = user.Iron - iron;
            Assert.InRange(made, 10, 1000);
            Assert.Contains("N3DHarvestNum\n  +" + made + "\n", screen);
            Assert.Equal(user.Iron, User.Instance.Iron);
            Assert.False(TerritoryController.Instance.GetBuildingController(3).CanHarvest());
        }

        // The build menu's carousel is turned to the silver mine, whose level-1 iron (50,000) is more
        // than a new player holds: the game's message shows and the lot stays empty.
        [Fact]
        public void ASilverMineWithTooLittleIronShowsTheGamesMessage()
        {
            long iron = GameSession.User.Iron;
            string menu = Open("click Plate_24", "GridItem_Building_0") + GameSession.Run("drag GridItem_Building_0 -900 0", "wait 60", "show");
            string error = Open("click MainBuildDlg/Button_Build", "PopUpAlarmDlg");

            Assert.Contains("MainBuildDlg\n  [button] MainBuildDlg/Button_Return\n  Silver Mine\n", menu);
            Assert.Contains("PopUpAlarmDlg\n  Not enough iron.\n", error);
            Assert.Equal(iron, GameSession.User.Iron);
            Assert.DoesNotContain(GameSession.User.Buildings, b => b.PosIndex == 24);
        }
        // From the start, as a user: lot 24's silver mine is refused and its menu closes; the port
        // stays in view, so lot 24 is touched again and builds the kind its menu offers (a
        // farm), and once that menu has closed the next lot's touch opens its build menu too (left
        // unbuilt: a second iron mine would finish the quests' one).
        [Fact]
        public void AfterABuildMenuClosesThePortIsBackForARetryAndTheNextLot()
        {
            Servers.GameUser user = GameSession.User;
            Open("click Plate_24", "GridItem_Building_0");
            GameSession.Run("drag GridItem_Building_0 -900 0", "wait 60");
            string refused = Open("click MainBuildDlg/Button_Build", "PopUpAlarmDlg");
            string retry = Open("click Plate_24", "MainBuildDlg/Button_Build");
            GameSession.Run("click MainBuildDlg/Button_Build");
            GameSession.WaitFor(() => user.Buildings.Exists(b => b.PosIndex == 24));
            GameSession.WaitFor(() => user.Works.Count == 0 && NrTSingleton<Territory>.Instance.CanBuild(), 30);
            string next = Open("click Plate_23", "MainBuildDlg/Button_Return");
            GameSession.Run("click MainBuildDlg/Button_Return", "wait 30");

            Assert.Contains("PopUpAlarmDlg\n  Not enough iron.\n", refused);
            Assert.Contains("MainBuildDlg\n  [button] MainBuildDlg/Button_Return\n", retry);
            Assert.Equal(new[] { 2, 1 }, new[] { user.Buildings.Single(b => b.PosIndex == 24).Kind, user.Buildings.Single(b => b.PosIndex == 24).Level });
            Assert.Contains("MainBuildDlg\n  [button] MainBuildDlg/Button_Return\n", next);
        }
        // A farm on the empty lot 23 (built first unless the build's test left one there) is
        // demolished from its detail screen: after the question its removal counts down and the
        // lot is empty again, for the stand-in and the port.
        [Fact]
        public void AFarmDemolishedFromItsDetailLeavesItsLotEmpty()
        {
            Servers.GameUser user = GameSession.User;
            if (!user.Buildings.Exists(b => b.PosIndex == 23))
            {
                Open("click Plate_23", "MainBuildDlg/Button_Build");
                GameSession.Run("click MainBuildDlg/Button_Build");
                GameSession.WaitFor(() => user.Works.Count == 1);
                GameSession.Run("wait 20", "click MainWorkerDlg/Button_Worker1");
                GameSession.WaitFor(() => TerritoryController.Instance.GetBuildingController(23).BuildingData.Level == 1);
                Back();
            }
            // A full farm takes the touch for its harvest.
            if (TerritoryController.Instance.GetBuildingController(23).CanHarvest())
                GameSession.Run("click Plate_23/Castle", "wait 30");
            string ask = Open("click Plate_23/Castle", "MainBuildSelectDlg/Button_01", "MainDetailDlg/Button_Function", "MessageBoxDlg/Ani_MessageBox/Button_Confirm");
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm");
            GameSession.WaitFor(() => user.Works.Count == 1);
            string working = GameSession.Run("wait 10", "show");
            GameSession.WaitFor(() => TerritoryController.Instance.GetBuildingController(23) == null, 30);

            Assert.Contains("OK\n  Demolish this building? The lot will be empty.\n", ask);
            Assert.Matches("HeadupDlg\n  00:00:0[1-9]\n", working);
            Assert.DoesNotContain(user.Buildings, b => b.PosIndex == 23);
            Assert.Empty(user.Works);
        }
        // The worker bar's second worker, asleep, offers its hire for a day at ConstInfo's 30
        // gold; the purchase takes the gold and the worker waits a day for works.
        [Fact]
        public void TheSecondWorkerHiredFromTheWorkerBarWaitsADayFor30Gold()
        {
            Servers.GameUser user = GameSession.User;
            long gold = user.Gold;
            user.Gold = User.Instance.Gold = 100;
            string offer = Open("click MainWorkerDlg/Button_Worker2", "MessageBoxDlg/Ani_MessageBox/Button_Confirm_2");
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm_2");
            GameSession.WaitFor(() => User.Instance.Gold == 70);
            string done = GameSession.Run("wait 5", "show");
            long left = user.WorkSlotExpire - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            WorkSlot.WORKSLOT_STATE state = Territory.Instance.GetWorkSlot(1).State;
            long paid = user.Gold;
            // The other tests' worker bar has no hired worker, and their gold.
            user.WorkSlotExpire = 0;
            Territory.Instance.SetWorkSlotExpireTime(0);
            user.Gold = User.Instance.Gold = gold;

            Assert.Contains("Second worker\n  Hire a second worker for 1 day(s)?\n  [button] MessageBoxDlg/Ani_MessageBox/Button_Confirm_2\n  Hire\n  30\n", offer);
            Assert.Contains("PopUpAlarmDlg\n  The second worker is hired.\n", done);
            Assert.Equal(70, paid);
            Assert.InRange(left, 86390, 86400);
            Assert.Equal(WorkSlot.WORKSLOT_STATE.WAITING, state);
        }

        // With less gold than the hire the game says so and asks nothing of the server.
        [Fact]
        public void TheSecondWorkersHireWithTooLittleGoldShowsTheGamesMessage()
        {
            Servers.GameUser user = GameSession.User;
            long gold = user.Gold;
            user.Gold = User.Instance.Gold = 10;
            string error = Open("click MainWorkerDlg/Button_Worker2", "MessageBoxDlg/Ani_MessageBox/Button_Confirm_2", "MessageBoxDlg/Ani_MessageBox/Button_Yes");
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_No", "wait 5");
            long[] kept = { user.Gold, user.WorkSlotExpire };
            user.Gold = User.Instance.Gold = gold;

            Assert.Contains("Notice\n  Not enough gold. Buy gold?\n", error);
            Assert.Equal(new long[] { 10, 0 }, kept);
        }
    

        // The bottom bar's work status lists the works by kind (the war tab opens first while a
        // fleet is watched); its return closes it.
        [Fact]
        public void TheWorkStatusFromTheBottomBarListsTheKindsOfWorkAndCloses()
        {
            string status = Open("click MainBottomDlg/Button_Work", "StatusDlg/Tap_Button_Work", "StatusDlg/Button_Return");
            string closed = GameSession.Run("click StatusDlg/Button_Return", "wait 30", "show");

            Assert.Contains("StatusDlg\n  [button] StatusDlg/Button_Return\n  [button] StatusDlg/Tap_Button_War\n  [button] StatusDlg/Tap_Button_Work\n  Fleets\n  Build here\n  Research\n  Crafting\n  Repairs\n  Carrier\n  Ship upgrade\n", status);
            Assert.DoesNotContain("StatusDlg", closed);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
        }
    }
}
