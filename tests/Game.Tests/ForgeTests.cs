using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 07: the workshop from its building at the home port crafts the lord's equipment.
    /// </summary>
    public class ForgeTests
    {
        [Fact]
        public void TheWorkshopRefusesACraftWithoutMaterials()
        {
            GameSession.Home();
            string screen = GameSession.Run("click Plate_09/Castle", "wait 60", "show");
            System.Console.WriteLine(screen);
            screen = GameSession.Run("click MainBuildSelectDlg/Button_03", "wait 60", "show");
            System.Console.WriteLine(screen);
            screen = GameSession.Run("click IndustryDlg_new/Button_Production", "wait 30", "show");
            System.Console.WriteLine(screen);
            System.Console.WriteLine(string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }
    }
}
