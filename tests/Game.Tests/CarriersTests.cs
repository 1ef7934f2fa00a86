using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The carrier shipyard on lot 9 of the home port. A build is real: the stand-in takes the
    /// carrier's costs from its CarrierMake row, keeps the carrier and sends the player's carriers again.
    /// </summary>
    public class CarriersTests
    {
        // One test: the carrier built stays the player's, so the fleet carrier's refusal comes after.
        [Fact]
        public void TheShipyardBuildsAnEscortCarrierShownInTheFleetAndRefusesAFleetCarrierForTooFewResources()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // The test's own start: enough for the escort carrier, on the stand-in and in the game
            // (the other jobs' tests spend the start's resources), and short of the fleet carrier's iron.
            user.Food = User.Instance.Food = Math.Max(user.Food, 2000);
            user.Iron = User.Instance.Iron = Math.Min(Math.Max(user.Iron, 2000), 50000);
            user.Oil = User.Instance.Oil = Math.Max(user.Oil, 2000);
            long food = user.Food, iron = user.Iron, oil = user.Oil;
            // No carrier yet (the other tests of the job moor one), and the game told so.
            user.Carriers.Clear();
            Territory.Instance.Send_GS_CARRIER_GET_REQ();
            Assert.True(GameSession.WaitFor(() => User.Instance.GetCarrierList().Count == 0));

            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Plate_09/Castle") != null, 30)); // the port's buildings stand
            GameSession.Run("click Plate_09/Castle", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarriersShipyardDlg/Button_Built") != null));
            string screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  Escort Carrier\n  NORMAL\n", screen);
            Assert.Contains("/500\n  [button] CarriersShipyardDlg/Button_Built\n", screen); // the oil it needs, last of the needs

            // Its detail: the carrier's specs from its CarrierInfo row.
            GameSession.Run("click CarriersShipyardDlg/DetailInfo/Button_DetailInfo");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarrierPopupDetailDlg/Btn_Close") != null));
            screen = GameSession.Run("wait 10", "show", "click CarrierPopupDetailDlg/Btn_Close", "wait 10");
            Assert.Contains("CarrierPopupDetailDlg\n  [button] CarrierPopupDetailDlg/Back_Collider\n  NORMAL\n  Lv.1\n  Escort Carrier\n", screen);
            Assert.Contains("  Durability\n  1,000\n  Ship repair\n  100%\n  Squadrons carried\n  1\n  Ships carried\n  2\n", screen);

            GameSession.Run("click CarriersShipyardDlg/Button_Built");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarriersShipyardDlg/Button_Built") == null));
            screen = GameSession.Run("wait 10", "show");
            Assert.Contains("  Escort Carrier\n  NORMAL\n  In your fleet\n", screen);
            Assert.Contains("PopUpAlarmDlg\n  The carrier is built.\n", screen);
            Servers.GameUser.Carrier carrier = Assert.Single(user.Carriers);
            Assert.Equal(new[] { 101, 1000, 0 }, new[] { carrier.Kind, carrier.Durability, carrier.Position });
            Assert.Equal(new[] { food - 1000, iron - 1000, oil - 500 }, new[] { user.Food, user.Iron, user.Oil });

            // The fleet carrier costs 60,000 iron: the screen refuses it before asking the stand-in.
            screen = GameSession.Run("drag GridItem_CarrierCreateItem_0 -300 0", "wait 60", "click CarriersShipyardDlg/Button_Built", "wait 30", "show");
            Assert.Contains("  Fleet Carrier\n  RARE\n", screen);
            Assert.Contains("PopUpAlarmDlg\n  Not enough resources.\n", screen);
            Assert.Single(user.Carriers);
            Assert.Equal(food - 1000, user.Food);

            GameSession.Run("click CarriersShipyardDlg/Button_Return", "wait 30");

            // The first carrier of a kind has its presentation, which the field starts: its cut-scene,
            // whose clip's events end it, then the new unit's card.
            GameSession.Run("click MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("UI_GetFirstUnitTextAnim\n  Normal\n  Escort Carrier\n  A light carrier for two ships and a squadron.\n  Carries 2 ships\n"), 30));
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GetUnitDlg/Anchor_Center/Button_GetReward") != null));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("GetUnitDlg\n  [button] GetUnitDlg/Back_Collider\n  New!\n  A new carrier joins your fleet.\n  Escort Carrier\n  NORMAL\n", screen);
            GameSession.Run("click GetUnitDlg/Anchor_Center/Button_GetReward", "wait 10", "click MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage, 30));
            GameSession.Frames(30);
            Assert.DoesNotContain("GetUnitDlg", GameSession.Show());
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // The hangar on lot 30 holds as many squadrons as its BuildingInfo row's Value0 (two at
        // level 1): the game asked the stand-in for the missing slots at its start, and lists them
        // empty, the slots of higher levels locked.
        [Fact]
        public void TheHangarListsItsEmptySquadronSlotsThatTheStandInMadeAtTheStart()
        {
            GameSession.Home();
            EmptyHangar(GameSession.User);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Plate_30/Castle") != null, 30));
            GameSession.Run("click Plate_30/Castle", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainHangarDlg/Button_Return") != null));
            string screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  Squadrons 0/2\n", screen);
            Assert.Contains("GridItem_HangarSquadronList_1/Empty_Aircraft/Btn_Empty_Idle\n", screen);
            Assert.Contains("GridItem_HangarSquadronList_2/Lock_Aircraft/Btn_Lock_Idle\n  Opens at hangar level 2\n", screen);
            Assert.Contains("GridItem_HangarSquadronList_5/Lock_Aircraft/Btn_Lock_Idle\n  Opens at hangar level 5\n", screen);
            Assert.Equal(2, GameSession.User.Squadrons.FindAll(s => s.Position == 0 && s.AircraftKind == 0).Count);
            GameSession.Run("click MainHangarDlg/Button_Return", "wait 30");
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // The air factory on lot 29 makes a squadron of the fighter chosen, paid as its AircraftInfo
        // row says, into an empty hangar slot when its time has passed; the hangar then lists it.
        // The third fighter costs more iron than held: the stand-in refuses it, the game says why.
        [Fact]
        public void TheAirFactoryMakesTwoSquadronsThatTheHangarListsAndRefusesOneForTooLittleIron()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long[] held = { user.Food, user.Iron, user.Oil };
            SetResources(user, 2000, 2000, 1000);
            EmptyHangar(user);

            GameSession.Run("click Plate_29/Castle", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainAirFactoryDlg/Button_Produce") != null));
            GameSession.Run("click MainAirFactoryDlg/Button_Right", "click MainAirFactoryDlg/Button_Right", "click MainAirFactoryDlg/Button_Produce");
            Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains("Not enough iron.")));
            string screen = GameSession.Show();
            Assert.Contains("MainAirFactoryDlg\n  [button] MainAirFactoryDlg/Button_Left\n  Corsair Fighter\n", screen);
            foreach (string fighter in new[] { "Hellcat", "Wildcat" })
            {
                GameSession.Run("click MainAirFactoryDlg/Button_Left", "click MainAirFactoryDlg/Button_Produce");
                Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains(fighter + " Fighter: the squadron is ready."), 20));
            }
            Assert.Equal(new[] { 1001, 1002 }, user.Squadrons.FindAll(s => s.Position > 0).ConvertAll(s => s.AircraftKind).ToArray().OrderBy(k => k));
            Assert.Equal(700, user.Iron);

            GameSession.Run("click MainAirFactoryDlg/Button_Return", "wait 30", "click Plate_30/Castle", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainHangarDlg/Button_Return") != null));
            screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  Squadrons 2/2\n", screen);
            Assert.Contains("  Hellcat Fighter\n", screen);
            Assert.Contains("  Wildcat Fighter\n", screen);
            GameSession.Run("click MainHangarDlg/Button_Return", "wait 30");
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            SetResources(user, held[0], held[1], held[2]);
            GameSession.Home();
        }

        // The carrier moored at its berth upgrades from its ring menu: the next level's CarrierInfo
        // row says what it costs and how long it takes; too little iron is refused by the screen.
        [Fact]
        public void TheCarrierUpgradesToItsNextLevelAndTooLittleIronIsRefused()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long[] held = { user.Food, user.Iron, user.Oil };
            Servers.GameUser.Carrier carrier = LeadingEscort(user, 1000);
            SetResources(user, 2000, 1000, 1000);

            GameSession.Run("click TerritoryCarrier", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarrierUpgradeDlg/Button_Upgrade") != null));
            string screen = GameSession.Run("wait 10", "click CarrierUpgradeDlg/Button_Upgrade", "wait 10", "click CarrierUpgradeDlg/Button_NormalUpgrade", "wait 10", "show");
            Assert.Contains("  Escort Carrier\n  NORMAL\n  Lv.1\n  Lv.2\n  Conditions\n  2,000/1,500\n  [c][E14F4F]1,000[-][/c]/1,500\n  1,000/800\n", screen);
            Assert.Contains("PopUpAlarmDlg\n  Not enough resources to upgrade.\n", screen);

            SetResources(user, 2000, 2000, 1000);
            GameSession.Run("click CarrierUpgradeDlg/Button_NormalUpgrade");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarrierLevelUpDlg/Button_OK") != null, 20));
            screen = GameSession.Run("wait 10", "show");
            Assert.Contains("CarrierLevelUpDlg\n  The carrier's upgrade is complete.\n  Lv.2\n  Escort Carrier\n", screen);
            Assert.Equal(new long[] { 102, 2, 1500, 500, 500, 200 }, new long[] { carrier.Kind, carrier.Level, carrier.Durability, user.Food, user.Iron, user.Oil });
            GameSession.Run("click CarrierLevelUpDlg/Button_OK", "wait 30");
            // The upgrade's work has ended: the carrier's menu offers its carriers again, no speed-up.
            Assert.Contains("  [button] MainBuildSelectDlg/Button_01\n  Details\n  [button] MainBuildSelectDlg/Button_02\n  Carriers\n  [button] MainBuildSelectDlg/Button_03\n  Upgrade\n",
                GameSession.Run("click TerritoryCarrier", "wait 60", "show"));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            SetResources(user, held[0], held[1], held[2]);
            GameSession.Home();
        }

        // The ring menu's details show the leading carrier's name, level, grade and durability; the
        // return closes them and brings the bottom bar back.
        [Fact]
        public void TheCarriersDetailsShowItsDurabilityAndClose()
        {
            GameSession.Home();
            LeadingEscort(GameSession.User, 500);
            GameSession.Run("click TerritoryCarrier", "wait 60", "click MainBuildSelectDlg/Button_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarrierHQDetailDlg/Button_Return") != null));
            Assert.Contains("CarrierHQDetailDlg\n  [button] CarrierHQDetailDlg/Button_Return\n  Carrier\n  Lv.1\n  Escort Carrier\n  NORMAL\n  500/1,000\n", GameSession.Run("wait 10", "show"));
            GameSession.Run("click CarrierHQDetailDlg/Button_Return");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarrierHQDetailDlg") == null && Player.Commands.Find("MainBottomDlg/Button_Work") != null));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // Finish now pays in gold what the player lacks (500 iron: 5 gold) and its 5 seconds (1 gold) and upgrades at once;
        // with less gold the screen sends nothing and offers gold.
        [Fact]
        public void FinishNowUpgradesTheCarrierAtOnceForTheGoldOfWhatItLacks()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long[] held = { user.Food, user.Iron, user.Oil, user.Gold };
            Servers.GameUser.Carrier carrier = LeadingEscort(user, 1000);
            SetResources(user, 2000, 1000, 1000);
            user.Gold = User.Instance.Gold = 4;

            GameSession.Run("click TerritoryCarrier", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarrierUpgradeDlg/Button_Upgrade") != null));
            string screen = GameSession.Run("wait 10", "click CarrierUpgradeDlg/Button_Upgrade", "wait 10", "click CarrierUpgradeDlg/Button_ImmUpgrade", "wait 10", "show");
            Assert.Contains("  Finish now\n  6\n", screen);
            Assert.Contains("  Not enough gold. Buy gold?\n", screen);
            Assert.Equal(101, carrier.Kind);

            user.Gold = User.Instance.Gold = 100;
            GameSession.Run("click MessageBoxDlg/Button_No", "wait 10", "click CarrierUpgradeDlg/Button_ImmUpgrade");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarrierLevelUpDlg/Button_OK") != null, 20));
            Assert.Contains("CarrierLevelUpDlg\n  The carrier's upgrade is complete.\n  Lv.2\n", GameSession.Run("wait 10", "show"));
            Assert.Equal(new long[] { 102, 2, 500, 0, 200, 94, 94 }, new long[] { carrier.Kind, carrier.Level, user.Food, user.Iron, user.Oil, user.Gold, User.Instance.Gold });
            GameSession.Run("click CarrierLevelUpDlg/Button_OK", "wait 30");
            // The upgrade ended with its start: no work of it stays, so the carrier's menu offers no speed-up.
            Assert.Contains("  [button] MainBuildSelectDlg/Button_01\n  Details\n  [button] MainBuildSelectDlg/Button_02\n  Carriers\n  [button] MainBuildSelectDlg/Button_03\n  Upgrade\n",
                GameSession.Run("click TerritoryCarrier", "wait 60", "show"));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            SetResources(user, held[0], held[1], held[2]);
            user.Gold = User.Instance.Gold = held[3];
            GameSession.Home();
        }

        // A damaged carrier's ring menu offers its repair: the CarrierMake row of its group times
        // its CarrierInfo row's RepairingFeesRate (a half) times the share lost (a half), at once.
        [Fact]
        public void ADamagedCarrierIsRepairedFromItsRingMenu()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long[] held = { user.Food, user.Iron, user.Oil };
            Servers.GameUser.Carrier carrier = LeadingEscort(user, 500);
            SetResources(user, 2000, 2000, 1000);

            GameSession.Run("click TerritoryCarrier", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarrierRepairDlg/Button_Repair") != null));
            string screen = GameSession.Run("wait 10", "show");
            Assert.Contains("  Escort Carrier\n  250\n", screen);
            GameSession.Run("click CarrierRepairDlg/Button_Repair");
            Assert.True(GameSession.WaitFor(() => User.Instance.GetCarrierInfo(carrier.CarrierID).m_iCarrierDuability.Value == 1000));
            Assert.Equal(new long[] { 1000, 1750, 1750, 875 }, new long[] { carrier.Durability, user.Food, user.Iron, user.Oil });
            Assert.Equal(1750, User.Instance.Food);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            SetResources(user, held[0], held[1], held[2]);
            GameSession.Home();
        }

        // The carriers' list (the ring menu's Button_02) makes another carrier lead: the stand-in
        // keeps the positions sent (0 leads, 10000 away) and the port moors the new leader.
        [Fact]
        public void TheFleetCarrierTakesTheLeadFromTheCarriersList()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            user.Carriers.Clear();
            Servers.GameUser.Carrier escort = new Servers.GameUser.Carrier { CarrierID = ++user.LastCarrierID, Kind = 101, Group = 1, Level = 1, Durability = 1000, MaxDurability = 1000, Position = 0 };
            Servers.GameUser.Carrier fleet = new Servers.GameUser.Carrier { CarrierID = ++user.LastCarrierID, Kind = 201, Group = 2, Level = 1, Durability = 2000, MaxDurability = 2000, Position = 10000 };
            user.Carriers.AddRange(new[] { escort, fleet });
            Territory.Instance.Send_GS_CARRIER_GET_REQ();
            Assert.True(GameSession.WaitFor(() => User.Instance.GetCarrierList().Count == 2 && User.Instance.CARRIERID == escort.CarrierID && Player.Commands.Find("TerritoryCarrier") != null));

            GameSession.Run("click TerritoryCarrier", "wait 60", "click MainBuildSelectDlg/Button_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarrierChangeDlg/Button_Change") != null));
            string screen = GameSession.Run("wait 30", "drag GridItem_CarrierChangeItem_0 -300 0", "wait 60", "show");
            Assert.Contains("  Fleet Carrier\n", screen);
            GameSession.Run("click CarrierChangeDlg/Button_Change");
            Assert.True(GameSession.WaitFor(() => User.Instance.CARRIERID == fleet.CarrierID));
            Assert.Equal(new[] { 10000, 0 }, new[] { escort.Position, fleet.Position });
            screen = GameSession.Run("wait 10", "show");
            Assert.Contains("  The leading carrier is changed.\n", screen);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // The carriers' list of an upgraded carrier reads its kind's CarrierUiInfo row (kind 102, the escort carrier at Lv.2).
        [Fact]
        public void TheCarriersListShowsTheUpgradedEscortCarriersFigures()
        {
            GameSession.Home();
            Servers.GameUser.Carrier carrier = LeadingEscort(GameSession.User, 1000);
            carrier.Kind = 102; carrier.Level = 2; carrier.MaxDurability = carrier.Durability = 1500;
            Territory.Instance.Send_GS_CARRIER_GET_REQ();
            Assert.True(GameSession.WaitFor(() => User.Instance.GetCarrierInfo(carrier.CarrierID).m_iCarrierKind == 102));
            GameSession.Run("click TerritoryCarrier", "wait 60", "click MainBuildSelectDlg/Button_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("CarrierChangeDlg/Button_Change") != null));
            string screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  Escort Carrier\n  Lv.2\n", screen);
            Assert.Contains("  Durability\n  1,500[A5E945](+500)[-]\n", screen);
            Assert.DoesNotContain("MainBuildSelectDlg/Button_02", screen);
            GameSession.Run("click CarrierChangeDlg/Button_Return", "wait 30");
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // A hangar squadron's detail upgrades it with the blueprints its next level's AircraftInfo
        // row asks (five: four are refused by the screen), then sells it for 30 % of its costs.
        [Fact]
        public void AHangarSquadronIsUpgradedWithBlueprintsThenSold()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Squadron s = Wildcat(user);
            user.Items.TryGetValue(6002, out int held);
            GameSession.Servers.Game.GiveItem(user, 6002, 4 - held);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(6002) == 4));
            // The test's own start: room in the storage for what the sale gives back (the screen sends nothing past it).
            long[] start = { user.Food, user.Iron, user.Oil };
            SetResources(user, 1000, 1000, 1000);

            GameSession.Run("click Plate_30/Castle", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_HangarSquadronList_0/Having_Aircraft/Btn_Having_Idle") != null));
            GameSession.Run("wait 10", "click GridItem_HangarSquadronList_0/Having_Aircraft/Btn_Having_Idle");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Popup_Hangar_2/Btn_Upgrade_popup") != null));
            string screen = GameSession.Run("wait 10", "click Popup_Hangar_2/Btn_Upgrade_popup", "wait 10", "click Popup_UpgradeAircraft/Btn_Upgrade01", "wait 10", "show");
            Assert.Contains("Blueprints : [ff6a4c]4[-]/5", screen);
            Assert.Contains("PopUpAlarmDlg\n  Not enough blueprints.\n", screen);

            GameSession.Servers.Game.GiveItem(user, 6002, 1);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(6002) == 5));
            GameSession.Run("click Popup_UpgradeAircraft/Btn_Upgrade01");
            Assert.True(GameSession.WaitFor(() => s.Level == 2 && GameSession.Show().Contains("Wildcat Fighter: the squadron is upgraded.")));
            Assert.Equal(0, user.Items[6002]);
            screen = GameSession.Run("wait 10", "click Popup_UpgradeAircraft/Btn_Yes01", "wait 10", "click Popup_Hangar_2/Btn_Sell_popup", "wait 10", "show");
            Assert.Contains("  Sell the Wildcat Fighter squadron for:\n  150\n  150\n  90\n", screen);
            GameSession.Run("click Popup_Hangar_2/SellFix_Popup/Btn_Yes02");
            Assert.True(GameSession.WaitFor(() => s.AircraftKind == 0 && GameSession.Show().Contains("The squadron is sold.")));
            Assert.Contains("  Squadrons 0/2\n", GameSession.Show());
            Assert.Equal(new long[] { 1150, 1150, 1090, 1150 }, new long[] { user.Food, user.Iron, user.Oil, User.Instance.Food });
            GameSession.Run("click MainHangarDlg/Button_Return", "wait 30");
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            SetResources(user, start[0], start[1], start[2]);
            GameSession.Home();
        }

        // A hangar squadron's detail repairs it (Btn_Charge_02, then Repair: GS_UNIT_REPAIR_REQ with
        // the squadron): half its HP lost costs a quarter of its build costs (RepairingFeesRate 500),
        // which too little food refuses, and it lasts less than the free repair time, so it ends at once.
        [Fact]
        public void AHangarSquadronIsRepairedFromItsDetail()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Squadron s = Wildcat(user);
            s.HPRate = 5000; s.AircraftCount = 2;
            User.Instance.Send_GS_SQUADRON_GET_REQ(0);
            Assert.True(GameSession.WaitFor(() => User.Instance.GetSquadron(s.SquadronID)?.m_iHPRate == 5000));
            long[] start = { user.Food, user.Iron, user.Oil };
            SetResources(user, 100, 1000, 1000);

            GameSession.Run("click Plate_30/Castle", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_HangarSquadronList_0/Having_Aircraft/Btn_Having_Idle") != null));
            GameSession.Run("wait 10", "click GridItem_HangarSquadronList_0/Having_Aircraft/Btn_Having_Idle");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Popup_Hangar_2/Btn_Charge_02") != null));
            string screen = GameSession.Run("wait 10", "click Popup_Hangar_2/Btn_Charge_02", "wait 10", "show");
            Assert.Contains("  Repair\n", screen);
            Assert.Contains("  Repair the Wildcat Fighter squadron?\n", screen);
            GameSession.Run("click Popup_Hangar_2/SellFix_Popup/Btn_Repair");
            Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains("PopUpAlarmDlg\n  Not enough resources.\n")));
            Assert.Equal(5000, s.HPRate);

            SetResources(user, 1000, 1000, 1000);
            GameSession.Run("wait 10", "click GridItem_HangarSquadronList_0/Having_Aircraft/Btn_Having_Idle");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Popup_Hangar_2/Btn_Charge_02") != null));
            GameSession.Run("wait 10", "click Popup_Hangar_2/Btn_Charge_02", "wait 10", "click Popup_Hangar_2/SellFix_Popup/Btn_Repair");
            Assert.True(GameSession.WaitFor(() => s.HPRate == 10000 && GameSession.Show().Contains("The squadron is repaired.")));
            Assert.Equal(4, s.AircraftCount);
            Assert.Equal(new long[] { 875, 875, 925, 875 }, new long[] { user.Food, user.Iron, user.Oil, User.Instance.Food });
            Assert.Equal(10000, User.Instance.GetSquadron(s.SquadronID).m_iHPRate);
            GameSession.Run("click MainHangarDlg/Button_Return", "wait 30");
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            SetResources(user, start[0], start[1], start[2]);
            GameSession.Home();
        }

        // The airport apron on lot 13 sets the port's air defence: the squadron chosen takes the
        // first place, which the stand-in keeps; OK with nothing changed is refused by the screen.
        [Fact]
        public void TheAirportApronPutsASquadronInThePortsAirDefence()
        {
            GameSession.Home();
            Servers.GameUser.Squadron s = Wildcat(GameSession.User);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Plate_13/Castle") != null, 30));
            GameSession.Run("click Plate_13/Castle", "wait 60", "click MainBuildSelectDlg/Button_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_AirportApron_0/Detail_Air_Able") != null));
            string screen = GameSession.Run("wait 10", "click AirportApronDlg/Btn_OK", "wait 10", "show");
            Assert.Contains("  [button] AirportApronDlg/Slot1\n  [button] AirportApronDlg/Slot2\n", screen);
            Assert.Contains("  Wildcat Fighter\n  100 / 100\n  Lv.1\n", screen);
            Assert.Contains("PopUpAlarmDlg\n  Nothing was changed.\n", screen);

            GameSession.Run("click GridItem_AirportApron_0/Detail_Air_Able", "wait 10", "click AirportApronDlg/Btn_OK");
            Assert.True(GameSession.WaitFor(() => s.TerritoryDefPos == 1 && GameSession.Show().Contains("The air defence is set.")));
            Assert.Contains("  [button] AirportApronDlg/Slot1\n  Lv.1\n  NORMAL\n  [button] AirportApronDlg/Slot2\n", GameSession.Show());
            Assert.Equal(1, User.Instance.GetSquadron(s.SquadronID).m_byTerritoryDefPos);
            GameSession.Run("click AirportApronDlg/Button_Return", "wait 30");
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // A test's own start: a Wildcat squadron at level 1 with full HP in the hangar's first place, the other
        // slots empty, and the game told so.
        static Servers.GameUser.Squadron Wildcat(Servers.GameUser user)
        {
            EmptyHangar(user);
            Servers.GameUser.Squadron s = user.Squadrons.Find(o => o.Position == 0 && o.AircraftKind == 0);
            s.Position = 1; s.AircraftKind = 1001; s.Level = 1; s.AircraftCount = 4; s.HPRate = 10000; // ConstInfo's SquadronHpMaxRate
            User.Instance.Send_GS_SQUADRON_GET_REQ(0);
            Assert.True(GameSession.WaitFor(() => User.Instance.GetValidSquadronCount() == 1));
            return s;
        }

        // A test's own start: the escort carrier at level 1 leads (the others away), with the
        // durability given, and the game told so.
        static Servers.GameUser.Carrier LeadingEscort(Servers.GameUser user, int durability)
        {
            Servers.GameUser.Carrier carrier = user.Carriers.Find(c => c.Group == 1);
            if (carrier == null)
                user.Carriers.Add(carrier = new Servers.GameUser.Carrier { CarrierID = ++user.LastCarrierID, Group = 1 });
            user.Carriers.ForEach(c => c.Position = 10000);
            carrier.Kind = 101; carrier.Level = 1; carrier.MaxDurability = 1000; carrier.Durability = durability; carrier.Position = 0;
            Territory.Instance.Send_GS_CARRIER_GET_REQ();
            Assert.True(GameSession.WaitFor(() => User.Instance.CARRIERID == carrier.CarrierID && User.Instance.GetCarrierInfo(carrier.CarrierID).m_iCarrierKind == 101
                && User.Instance.GetCarrierInfo(carrier.CarrierID).m_iCarrierDuability.Value == durability && Player.Commands.Find("TerritoryCarrier") != null));
            return carrier;
        }

        // A test's own start: the hangar's slots empty, and the game told so.
        static void EmptyHangar(Servers.GameUser user)
        {
            foreach (Servers.GameUser.Squadron s in user.Squadrons.FindAll(s => s.Position >= 0))
            {
                s.AircraftKind = s.Position = 0;
                s.TerritoryDefPos = 0;
            }
            User.Instance.Send_GS_SQUADRON_GET_REQ(0);
            Assert.True(GameSession.WaitFor(() => User.Instance.m_DicSquadron.Count > 0 && User.Instance.GetValidSquadronCount() == 0));
        }

        static void SetResources(Servers.GameUser user, long food, long iron, long oil)
        {
            user.Food = User.Instance.Food = food;
            user.Iron = User.Instance.Iron = iron;
            user.Oil = User.Instance.Oil = oil;
        }
    }
}
