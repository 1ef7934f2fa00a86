using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 07: the workshop at the home port (lot 25) crafts the lord's equipment from materials.
    /// </summary>
    public class ForgeTests
    {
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
    }
}
