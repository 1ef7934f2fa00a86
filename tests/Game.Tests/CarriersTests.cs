using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 04: the carrier shipyard on lot 9 of the home port. A build is real: the stand-in takes the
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
            Assert.Equal(new[] { 101, 1000, 1 }, new[] { carrier.Kind, carrier.Durability, carrier.Position });
            Assert.Equal(new[] { food - 1000, iron - 1000, oil - 500 }, new[] { user.Food, user.Iron, user.Oil });

            // The fleet carrier costs 60,000 iron: the screen refuses it before asking the stand-in.
            screen = GameSession.Run("drag GridItem_CarrierCreateItem_0 -300 0", "wait 60", "click CarriersShipyardDlg/Button_Built", "wait 30", "show");
            Assert.Contains("  Fleet Carrier\n  RARE\n", screen);
            Assert.Contains("PopUpAlarmDlg\n  Not enough resources.\n", screen);
            Assert.Single(user.Carriers);
            Assert.Equal(food - 1000, user.Food);

            GameSession.Run("click CarriersShipyardDlg/Button_Return", "wait 30");

            // The first carrier of a kind has its presentation, which the field starts: its cut-scene,
            // whose timeline ends with its EndAction event (the engine stand-in plays no timeline, so
            // the test sends it), then the new unit's card.
            GameSession.Run("click MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => UnityEngine.Object.FindObjectOfType<CinemaActor>() != null, 30));
            UnityEngine.Object.FindObjectOfType<CinemaActor>().gameObject.SendMessage("EndAction");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GetUnitDlg/Anchor_Center/Button_GetReward") != null));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("UI_GetFirstUnitTextAnim\n  Normal\n  Escort Carrier\n  A light carrier for two ships and a squadron.\n  Carries 2 ships\n", screen);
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
            user.Food = User.Instance.Food = Math.Max(user.Food, 2000);
            user.Iron = User.Instance.Iron = Math.Min(Math.Max(user.Iron, 2000), 50000);
            user.Oil = User.Instance.Oil = Math.Max(user.Oil, 1000);
            long iron = user.Iron;
            // The test's own start: the hangar's slots empty, and the game told so.
            foreach (Servers.GameUser.Squadron s in user.Squadrons.FindAll(s => s.Position >= 0))
                s.AircraftKind = s.Position = 0;
            User.Instance.Send_GS_SQUADRON_GET_REQ(0);
            Assert.True(GameSession.WaitFor(() => User.Instance.m_DicSquadron.Count > 0 && User.Instance.GetValidSquadronCount() == 0));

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
            Assert.Equal(iron - 1300, user.Iron);

            GameSession.Run("click MainAirFactoryDlg/Button_Return", "wait 30", "click Plate_30/Castle", "wait 60", "click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainHangarDlg/Button_Return") != null));
            screen = GameSession.Run("wait 30", "show");
            Assert.Contains("  Squadrons 2/2\n", screen);
            Assert.Contains("  Hellcat Fighter\n", screen);
            Assert.Contains("  Wildcat Fighter\n", screen);
            GameSession.Run("click MainHangarDlg/Button_Return", "wait 30");
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }
    }
}
