using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 07: the workshop at the home port (lot 25) crafts the lord's equipment from materials.
    /// </summary>
    public class ForgeTests
    {
        const int HARD_LEATHER = 28001; // a material for the helmet

        [Fact]
        public void TheWorkshopOpensItsCraftScreenAndRefusesACraftWithoutMaterials()
        {
            GameSession.Home();
            GameSession.Run("click Plate_25/Castle");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainBuildSelectDlg/Button_03") != null));
            GameSession.Run("click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("IndustryDlg_new/Button_Production") != null));
            string screen = GameSession.Run("wait 10", "show");
            Assert.Contains("IndustryDlg_new\n", screen);
            Assert.Contains("  Helmet\n  A helmet for the lord.\n", screen);
            Assert.Contains("  [button] IndustryDlg_new/Button_Production\n  Craft\n", screen);

            screen = GameSession.Run("click IndustryDlg_new/Button_Production", "wait 10", "show");
            Assert.Contains("PopUpAlarmDlg\n  Put a material in a slot first.\n", screen);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Run("click IndustryDlg_new/Button_Return", "wait 10");
            GameSession.Home();
        }

        [Fact]
        public void AMaterialPutInASlotShowsTheCraftsOddsSilverAndTime()
        {
            const string Row = "WorkshopItemSelectDlg/ScrollView_ItemSelect/Grid_ItemSelect/GridItem_ItemSelect_0";
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            GameSession.Servers.Game.GiveItem(user, HARD_LEATHER, 3);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(HARD_LEATHER) == user.Items[HARD_LEATHER]));
            GameSession.Run("click Plate_25/Castle");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainBuildSelectDlg/Button_03") != null));
            GameSession.Run("click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("IndustryDlg_new/Anchor_Top/Resource_slot1") != null));

            GameSession.Run("click IndustryDlg_new/Anchor_Top/Resource_slot1");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(Row) != null));
            string screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  Slots filled: 0 / 2\n  [button] " + Row + "\n  Hard leather\n  3 / 2\n  Defence : [95D23EFF]5% ~ ?[-]\n", screen);

            GameSession.Run("click " + Row, "wait 5", "click WorkshopItemSelectDlg/Button_Ok");
            Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("  Craft\n  00:01:00\n  1,000\n")));
            screen = GameSession.Run("show");
            Assert.Contains("  [button] IndustryDlg_new/Anchor_Top/Resource_slot1\n  2\n", screen);
            Assert.Contains("  Defence\n  5% ~ ?\n  100.00%\n", screen);
            Assert.DoesNotContain("WorkshopItemSelectDlg", screen);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Run("click IndustryDlg_new/Button_Return", "wait 10");
            GameSession.Home();
        }
    }
}
