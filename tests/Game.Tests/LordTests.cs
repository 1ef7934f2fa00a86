using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The lord from the home port: the lord's screen (the top bar's portrait) and his rename.
    /// </summary>
    public class LordTests
    {
        static string OpenRename(params string[] then)
        {
            GameSession.Home();
            GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 5", "click LordInfoDlg/Button_Rename", "wait 5");
            return GameSession.Run(then);
        }

        [Fact]
        public void RenameWithTheTicket()
        {
            // The lord-name ticket (ItemInfo 32027) given as a reward: the dialog offers it.
            GameSession.Home();
            GameSession.Servers.Game.GiveItem(GameSession.User, 32027, 1);
            GameSession.Run("wait 5");
            long gold = GameSession.User.Gold;
            string name = GameSession.User.NickName;
            string screen = OpenRename("show");
            Assert.Contains("LordReNameDlg\n  [button] LordReNameDlg/Back_Collider\n  Enter the lord's new name.\n", screen);
            Assert.Contains("[button] LordReNameDlg/Button_UseItem\n", screen);

            screen = GameSession.Run("type LordReNameDlg/UIInput Nemo", "click LordReNameDlg/Button_UseItem", "wait 10", "show");
            Assert.DoesNotContain("LordReNameDlg\n", screen);
            Assert.Contains("LordInfoDlg\n  [button] LordInfoDlg/Button_Return\n  Nemo\n", screen);
            Assert.Contains("PopUpAlarmDlg\n  The lord is now called Nemo.\n", screen);
            Assert.Equal("Nemo", GameSession.User.NickName);
            Assert.Equal(0, GameSession.User.Items[32027]);
            Assert.Equal(gold, GameSession.User.Gold);

            // Back to the first name, which other tests show.
            GameSession.Servers.Game.GiveItem(GameSession.User, 32027, 1);
            OpenRename("type LordReNameDlg/UIInput " + name, "click LordReNameDlg/Button_UseItem", "wait 10");
            Assert.Equal(name, GameSession.User.NickName);
            GameSession.Home();
        }

        [Fact]
        public void AnEmptyNameIsRefusedWithTheNameRule()
        {
            GameSession.Home();
            string name = GameSession.User.NickName;
            string screen = OpenRename("click LordReNameDlg/Button_UseGold", "wait 5", "show");
            Assert.Contains("MessageBoxDlg\n", screen);
            Assert.Contains("  A name has 3 to 12 letters or digits, without spaces.\n", screen.Substring(screen.IndexOf("MessageBoxDlg\n")));
            Assert.Contains("LordReNameDlg\n", screen);
            Assert.Equal(name, GameSession.User.NickName);
            GameSession.Home();
        }
    }
}
