using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 12: the warehouse at the home port (lot 28) and the trade cities' quotes.
    /// </summary>
    public class TradeCitiesTests
    {
        static void Click(string name)
        {
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(name) != null, 30), name + " never showed");
            GameSession.Run("click " + name, "wait 5");
        }

        [Fact]
        public void TheWarehousesTradeInfoListsTheCitiesQuotes()
        {
            GameSession.Home();
            Click("Plate_28/Castle");
            Click("MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("WareHouseMainDlg/BestTrade/ScrollView_BestTrade") != null, 30));
            string screen = GameSession.Run("wait 5", "show");
            // A good, where it is bought and sold, the profit, then the buy and sell prices of the cities' rows.
            Assert.Contains("  Tea\n  Portsmouth\n  Lisbon\n  [26b7ff]40%[-]\n  Tea\n  Portsmouth\n  100\n", screen);
            Assert.Contains("  Spice\n  Portsmouth\n  Lisbon\n  [26b7ff]30%[-]\n  Spice\n  Portsmouth\n  300\n", screen);
            Assert.Contains("  Lisbon\n  390\n", screen);
            Assert.Contains("  0/1,000\n", screen);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Run("click WareHouseMainDlg/Button_Return", "wait 5");
            GameSession.Home();
        }
    }
}
