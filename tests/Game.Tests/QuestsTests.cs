using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class QuestsTests
    {
        const string Row1 = "QuestsDlg/Quest/Scroll_Quest/Grid_Quest/GridItem_Quest_1/";

        /// <summary>The quests from the home port: the headquarters' is done, the farm's is at 1 of 2;
        /// the done one's reward is refused while the stand-in no longer finds it done (the headquarters
        /// came down since the list was sent), then given as its QuestInfo row says.</summary>
        [Fact]
        public void QuestsShowTheirProgressAndGiveTheRewardOfADoneOne()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            string screen = GameSession.Run("click Button_Mission", "wait 20", "show");
            Assert.Contains("The headquarters", screen);
            Assert.Contains("[Headquarters][-](1/1)", screen);
            Assert.Contains("[Farm][-](1/2)", screen);
            Assert.Contains(Row1 + "Button_Reward", screen);
            Assert.Contains("GridItem_Quest_2/Button_Go", screen);

            Servers.GameUser.Building castle = user.Buildings.First(b => b.Kind == 1);
            castle.Level = 0;
            try
            {
                screen = GameSession.Run("click " + Row1 + "Button_Reward", "wait 20", "show");
            }
            finally
            {
                castle.Level = 1;
            }
            Assert.Contains("MessageBoxDlg\n  [button] MessageBoxDlg/Back_Collider\n  Notice\n  CONDITION_NOT_EXIST\n", screen);
            Assert.Empty(user.RewardedQuests);

            long silver = user.Silver;
            int crates = user.Items.TryGetValue(1031, out int held) ? held : 0;
            screen = GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm", "click " + Row1 + "Button_Reward", "wait 20", "show");
            Assert.Contains(101, user.RewardedQuests);
            Assert.Equal(silver + 500, user.Silver);
            Assert.Equal(crates + 1, user.Items[1031]);
            Assert.Contains("Oil crate", screen);
            Assert.DoesNotContain("CONDITION_NOT_EXIST", screen);
            Assert.DoesNotContain(Row1 + "Button_Reward", screen);
            GameSession.Home();
        }
    }
}
