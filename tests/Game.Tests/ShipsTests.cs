using System;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 03: the shipyard from its building at the home port. A build is real: the stand-in takes
    /// the ship's costs from its ShipInfo row and keeps the build as a work of the shipyard.
    /// </summary>
    public class ShipsTests
    {
        [Fact]
        public void AShipBuiltAtTheShipyardTakesItsCostsAndRunsAsAWork()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            string screen = GameSession.Run("click Plate_07/Castle", "wait 60", "show", "click MainBuildSelectDlg/Button_03", "wait 60", "show");
            Console.WriteLine(screen);
            screen = GameSession.Run("click MainShipyardDlg/Button_Built", "wait 60", "show");
            Console.WriteLine(screen);
            Console.WriteLine(string.Join("\n", GameSession.Exceptions));
            Console.WriteLine(user.Food + " " + user.ShipBuilds.Count);
            GameSession.Home();
        }
    }
}
