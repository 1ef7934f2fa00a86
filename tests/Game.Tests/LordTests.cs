using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The lord from the home port: the lord's screen (the top bar's portrait), his rename and his
    /// skills.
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

        [Fact]
        public void ASkillRisesWithTheLordsPointUntilNoneIsLeft()
        {
            // A level 1 lord has the one point of his LordInfo row.
            GameSession.Home();
            const string Gunnery = "click LordTreeDlg/ScrollView/Button_Group/Button_Temp(Clone)";
            string screen = GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 5", "click LordInfoDlg/Button_Skill", "wait 5", Gunnery, "wait 5", "show");
            Assert.Contains("  Skill points : [ffec16]1[-]\n", screen);
            Assert.Contains("LordSkillDetailDlg\n  [button] LordSkillDetailDlg/Back_Collider\n  Gunnery\n  0/2\n", screen);

            screen = GameSession.Run("click LordSkillDetailDlg/Button_Point1", "wait 10", "show");
            Assert.Contains("PopUpAlarmDlg\n  The lord's skill is raised.\n", screen);
            Assert.Contains("  Skill points : [ffec16]0[-]\n", screen);
            Assert.Contains("Button_Temp(Clone)\n  Gunnery\n  1/2\n", screen);
            Assert.Equal(1, GameSession.User.LordSkills[10101]);
            Assert.Equal(0, GameSession.User.LordSkillPoint());

            // With no point left the skill's details say so instead of offering the raise.
            screen = GameSession.Run(Gunnery, "wait 5", "show");
            Assert.Contains("  1/2\n  The fleet's guns hit harder.\n  Now: 0%\n  No skill points are left.\n", screen);
            Assert.DoesNotContain("Button_Point1", screen);
            GameSession.Home();
        }
    }
}
