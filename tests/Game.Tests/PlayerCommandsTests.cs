/*
 * Checks the screen text that GameSession prints: after Start, the login dialog and its ID input;
 * after a wait, the main bottom bar in its place; and the one-line answers to commands that name
 * nothing active or give a drag in the wrong form.
 */
using Xunit;

namespace Game.Tests
{
    public class PlayerCommandsTests
    {
        [Fact]
        public void ShowListsTheLoginScreenThenTheTerritorys()
        {
            GameSession.Start();
            Assert.Contains("LoginDlg\n", GameSession.LoginScreen);
            Assert.Contains("  [input] LoginDlg/Input_ID", GameSession.LoginScreen);

            string screen = GameSession.Run("wait 3", "show");
            Assert.DoesNotContain("LoginDlg", screen);
            Assert.Contains("MainBottomDlg\n", screen);
            Assert.Contains("  [button] MainBottomDlg/Button_Mail", screen);
        }

        [Fact]
        public void ACommandThatNamesNothingActiveSaysSo()
        {
            Assert.Equal("No_Such_Button: nothing active by that name\n", GameSession.Run("click No_Such_Button"));
            Assert.Equal("LoginDlg/Input_ID: nothing active by that name\n", GameSession.Run("type LoginDlg/Input_ID someone"));
            Assert.StartsWith("usage: drag", GameSession.Run("drag MainWorkerDlg x 1"));
        }
    }
}
