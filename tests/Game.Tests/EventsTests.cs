using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 17: the events from the home port's event button (MainBmButtonDlg's MainButton_02).
    /// </summary>
    public class EventsTests
    {
        [Fact]
        public void TheEventListShowsTheEventsTheTableRuns()
        {
            GameSession.Home();
            string screen = GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02", "wait 30", "show");

            // The two rows that EventInfo.json enables, the notice first; the power ranking's row is not enabled.
            Assert.Contains("GridItem_Event_0/Button_Event\n  Welcome, Admiral\n  New fleets sail every week: read the notices.\n", screen);
            Assert.Contains("GridItem_Event_1/Button_Event\n  Hell Sea\n  Sink the hell fleets for points and rewards.\n  Coming soon\n  Ends in\n", screen);
            Assert.DoesNotContain("GridItem_Event_2", screen);
            Assert.DoesNotContain("Raise your power", screen);
            GameSession.Home();
        }
    }
}
