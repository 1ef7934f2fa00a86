using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class QuestsTests : IDisposable
    {
        const string Rows = "QuestsDlg/Quest/Scroll_Quest/Grid_Quest/GridItem_Quest_";

        // A touched lot or a guide brings the camera to a building; it goes back after.
        readonly Vector3 _camera;
        readonly float _zoom;

        public QuestsTests()
        {
            GameSession.Home();
            GameSession.WaitFor(() => GameSession.User.Buildings.All(b => TerritoryController.Instance.GetBuildingController(b.PosIndex) != null), 30);
            _camera = GameCameraController.Instance.GetTargetPos();
            _zoom = GameCameraController.Instance.TARGET_ZOOM;
        }

        public void Dispose()
        {
            GameSession.Home();
            GameCameraController.Instance.TARGET_ZOOM = _zoom;
            GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, _camera, 0.01f);
            GameSession.Frames(30);
            GameSession.Home();
        }

        // Opens the quests: the screen, and the button of the row that shows the text.
        static string Quests(string text, out string button)
        {
            GameSession.Run("click Button_Mission");
            GameSession.WaitFor(() => Player.Commands.Find(Rows + "1") != null);
            string screen = GameSession.Run("wait 10", "show");
            int at = screen.IndexOf(Rows, screen.IndexOf(text));
            button = screen.Substring(at, screen.IndexOf('\n', at) - at);
            return screen;
        }

        /// <summary>The quests with their progress; the headquarters' quest, done in the game, is refused
        /// while the stand-in does not find it done (its headquarters came down since): the game shows
        /// why, nothing is given, and the quest is done again once it stands.</summary>
        [Fact]
        public void TheRewardOfAnUnfinishedQuestIsRefused()
        {
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Building castle = user.Buildings.First(b => b.Kind == 1);
            string list = Quests("Have the headquarters at level 1.", out string reward), screen;
            castle.Level = 0;
            try
            {
                GameSession.Run("click " + reward);
                GameSession.WaitFor(() => Player.Commands.Find("MessageBoxDlg") != null);
                screen = GameSession.Run("wait 5", "show");
            }
            finally
            {
                castle.Level = 1;
            }
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm", "click QuestsDlg/Button_Return", "click Button_Mission");
            Assert.True(GameSession.WaitFor(() => user.ToldQuestValues[101] == 1));

            Assert.Contains("The headquarters\n  Have the headquarters at level 1.\n  [FFD116FF][Headquarters][-](1/1)\n", list);
            Assert.Contains("The iron mines\n  Build a second iron mine.\n", list);
            Assert.Contains("The barracks\n  Train 100 soldiers.\n", list);
            Assert.EndsWith("/Button_Reward", reward);
            Assert.Contains("MessageBoxDlg\n  [button] MessageBoxDlg/Back_Collider\n  Notice\n  CONDITION_NOT_EXIST\n", screen);
            Assert.DoesNotContain(101, user.RewardedQuests);
        }

        /// <summary>The barracks' quest (soldiers trained) leads from its go button to the barracks: the
        /// quests close and the camera goes there.</summary>
        [Fact]
        public void AQuestsGuideLeadsToItsBuilding()
        {
            Quests("Train 100 soldiers.", out string go);
            Vector3 barracks = TerritoryController.Instance.GetBuildingController_ByKind(6).transform.position;
            GameSession.Run("click " + go);

            Assert.True(GameSession.WaitFor(() => Vector3.Distance(GameCameraController.Instance.CamGroundPosition, new Vector3(barracks.x, 0, barracks.z)) < 1));
            Assert.Null(Player.Commands.Find("QuestsDlg"));
        }

        /// <summary>The daily quests: the headquarters' is done, its reward gives 10 daily points, which
        /// reach the first daily points level; its reward is taken (QuestDailyAchievementInfo's silver).</summary>
        [Fact]
        public void ADailyQuestsPointsGiveADailyPointsReward()
        {
            Servers.GameUser user = GameSession.User;
            user.DailyRewardLevels.Clear();
            user.DailyPointRewards.Clear();
            user.DailyPoint = 0;
            Quests("The headquarters", out string _);
            string daily = GameSession.Run("click QuestsDlg/Btn_Tab2", "wait 30", "show");
            long silver = user.Silver;
            GameSession.Run("click QuestsDlg/Daily/Scroll_Daily/Grid_Daily/GridItem_DailyQuest_0/Button_Reward");
            GameSession.WaitFor(() => user.DailyPoint == 10);
            string points = GameSession.Run("wait 20", "show");
            GameSession.Run("click QuestsDlg/Daily/PointTab/ScrollView_DailyPoint/First_1(Clone)/Button_First_1");
            GameSession.WaitFor(() => user.DailyPointRewards.Contains(1));
            string screen = GameSession.Run("wait 20", "show");

            Assert.Contains("Daily: the headquarters\n  Keep the headquarters standing.\n  1/1\n  [button] QuestsDlg/Daily/Scroll_Daily/Grid_Daily/GridItem_DailyQuest_0/Button_Reward\n", daily);
            Assert.Contains("Daily: the iron mines\n  Have three iron mines.\n", daily);
            Assert.Contains("Daily: the headquarters\n  Keep the headquarters standing.\n  1/2\n  Resets in ", points);
            Assert.Contains("First_1(Clone)/Button_First_1\n  50\n  10\n", points);
            Assert.Equal(silver + 100, user.Silver);
            Assert.Contains("PopUpAlarmDlg\n  Reward received.\n", screen);
            Assert.Contains("PopUpQuestRewardDlg\n  Silver [FFD24C]100[-]", screen);
        }
    }
}
