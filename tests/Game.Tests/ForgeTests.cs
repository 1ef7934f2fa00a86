using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 07: the workshop at the home port (lot 25) crafts the lord's equipment from materials.
    /// </summary>
    public class ForgeTests
    {
        const int HARD_LEATHER = 28001; // a material for the helmet

        // One test: a craft started runs in the workshop (10 seconds), so the refusal without
        // materials comes before it, and the test waits for its end (the piece shows at once).
        [Fact]
        public void TheWorkshopRefusesACraftWithoutMaterialsThenCraftsFromAPickedMaterial()
        {
            const string Row = "WorkshopItemSelectDlg/ScrollView_ItemSelect/Grid_ItemSelect/GridItem_ItemSelect_0";
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            GameSession.Servers.Game.GiveItem(user, HARD_LEATHER, 3);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(HARD_LEATHER) == user.Items[HARD_LEATHER], 30));
            GameSession.Run("click Plate_25/Castle");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainBuildSelectDlg/Button_03") != null, 30));
            GameSession.Run("click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("IndustryDlg_new/Button_Production") != null));
            string screen = GameSession.Run("wait 10", "show");
            Assert.Contains("IndustryDlg_new\n", screen);
            Assert.Contains("  Helmet\n  A helmet for the lord.\n", screen);
            Assert.Contains("  [button] IndustryDlg_new/Button_Production\n  Craft\n", screen);
            screen = GameSession.Run("click IndustryDlg_new/Button_Production", "wait 10", "show");
            Assert.Contains("PopUpAlarmDlg\n  Put a material in a slot first.\n", screen);

            GameSession.Run("click IndustryDlg_new/Anchor_Top/Resource_slot1");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(Row) != null));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  Slots filled: 0 / 2\n  [button] " + Row + "\n  Hard leather\n  3 / 2\n  Defence : [95D23EFF]5% ~ ?[-]\n", screen);

            GameSession.Run("click " + Row, "wait 5", "click WorkshopItemSelectDlg/Button_Ok");
            Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("  Craft\n  00:00:10\n  1,000\n")));
            screen = GameSession.Run("show");
            Assert.Contains("  [button] IndustryDlg_new/Anchor_Top/Resource_slot1\n  2\n", screen);
            Assert.Contains("  Defence\n  5% ~ ?\n  100.00%\n", screen);
            Assert.DoesNotContain("WorkshopItemSelectDlg", screen);

            long silver = user.Silver;
            GameSession.Run("click IndustryDlg_new/Button_Production");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("WorkshopConfirmDlg/Button_Confirm") != null));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  Craft a helmet from these materials?\n  Materials needed : 2 each\n  Defence\n  5% ~ ?\n  1,000\n", screen);
            GameSession.Run("click WorkshopConfirmDlg/Button_Confirm");
            Assert.True(GameSession.WaitFor(() => user.Crafting != null && NrTSingleton<Inventory>.Instance.GetItemNum(HARD_LEATHER) == 1));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  The workshop is crafting a Helmet.\n", screen);
            Assert.DoesNotContain("WorkshopConfirmDlg", screen);
            Assert.Equal(silver - 1000, user.Silver);
            Assert.Equal(1, user.Items[HARD_LEATHER]);
            Assert.Equal(user.Silver, NrTSingleton<User>.Instance.Silver);

            // The craft ends while the workshop is open: the piece is taken at once and shown.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Popup_equip/Step1/Step1_Bottom/Button_Use_1") != null, 30));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("PopUpAlarmDlg\n  The workshop has crafted a piece of equipment.\n", screen);
            Assert.Contains("Popup_equip\n  Leather helmet\n  Tier 1\n  Defence\\n\n  5%\\n\n", screen);
            Assert.Contains("  [button] Popup_equip/Step1/Step1_Bottom/Button_Use_1\n  Equip\n", screen);
            Assert.Contains(user.Equipments, e => e.State == 0 && e.Type == 1 && e.Grade == 1 && e.OptPercentage[0] == 500);
            Assert.Null(user.Crafting);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Run("click IndustryDlg_new/Button_Return", "wait 10");
            GameSession.Home();
        }
    }
}
