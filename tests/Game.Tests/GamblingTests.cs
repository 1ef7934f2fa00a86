using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The dice gambling house from the home port: its building's menu opens the dice game, a card
    /// of each play is played free first and then for gold, and the roll's reward is the card's
    /// bonus of the dice table (GambleDice level 1: food 1,000; Gamblinghouse dice: 50 gold, then
    /// 100 more for each gold play of the deck that day).
    /// </summary>
    public class GamblingTests
    {
        static string OpenTheDiceGame()
        {
            return GameSession.Run("click Plate_08/Castle", "wait 60", "click MainBuildSelectDlg/Button_03", "wait 30", "show");
        }

        [Fact]
        public void TwoPlaysOneFreeOneForGoldBringTheCardsBonus()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long gold = user.Gold, food = user.Food;
            string screen = OpenTheDiceGame();
            Assert.Contains("  Free plays : 1\n  Plays left today : 10\n", screen);
            Assert.Contains("Card_Deck_01/Thumb_01\n  1,000\n", screen);

            screen = GameSession.Run("click Thumb_01", "wait 5", "click Button_Play", "wait 350", "show");
            Assert.Contains("  Free plays : 0\n  Plays left today : 9\n", screen);
            Assert.Contains("Button_FreeAdd\n  1000\n", screen);
            Assert.Equal(food + 1000, user.Food);
            Transform dlg = GameObject.Find("GamblingDiceDlg_2").transform;
            Assert.Equal(user.DiceRoll[0] - 1, dlg.Find("Dice_1").GetComponent<DiceSelector>().faceIndex);
            Assert.Equal(user.DiceRoll[1] - 1, dlg.Find("Dice_2").GetComponent<DiceSelector>().faceIndex);

            // The first gold play of the day asks first, with its price.
            screen = GameSession.Run("click Thumb_01", "wait 5", "show");
            Assert.Contains("  From now on each card costs gold. Play on?\n  [button] MessageBoxDlg/Ani_MessageBox/Button_Confirm_2\n  OK\n  50\n", screen);
            screen = GameSession.Run("click Button_Confirm_2", "wait 5", "click Button_Play", "wait 350", "show");
            Assert.Contains("  Plays left today : 8\n", screen);
            Assert.Contains("Button_Gold\n  " + (gold - 50) + "\n", screen);
            Assert.Equal(gold - 50, user.Gold);
            Assert.Equal(food + 2000, user.Food);
            Assert.Equal(2, user.DicePlayCount);
            Assert.Equal(0, user.DiceFreeCount);
            GameSession.Home();
        }

        [Fact]
        public void CardsCostingMoreGoldThanThePlayerHasAreNotPlayed()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long gold = user.Gold;
            short plays = user.DicePlayCount;
            OpenTheDiceGame();
            // The free play (if any) and then 50 and 150 gold on the silver deck: more than the player has.
            string screen = GameSession.Run("click Thumb_04", "wait 5", "click Thumb_04", "wait 5", "click Button_Confirm_2", "wait 5",
                "click Thumb_04", "wait 5", "click Button_Play", "wait 5", "show");
            Assert.Contains("MessageBoxDlg\n  [button] MessageBoxDlg/Back_Collider\n  Notice\n  Not enough gold. Buy gold?\n", screen);
            Assert.Equal(gold, user.Gold);
            Assert.Equal(plays, user.DicePlayCount);
            GameSession.Home();
        }
    }
}
