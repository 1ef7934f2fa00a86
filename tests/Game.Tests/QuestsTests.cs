/*
 * Drives the quest screens of a running game session through text commands, and checks both what
 * they show and what the server's user records. Each test starts from home with every building of
 * the user placed. Dispose puts the camera back, because guides and touched buildings move it.
 * Quests opens the list and picks a row's button by the text the row shows. The tests then change
 * the server's user, such as a building's level or the daily points, to force a refusal or a known
 * start, and restore it in finally blocks so later tests see the same state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class QuestsTests : IDisposable
    {
        /// <summary>
        /// Path prefix of the quest rows; the row's number and its button name follow it, as in
        /// Rows + "1".
        /// </summary>
        const string Rows = "QuestsDlg/Quest/Scroll_Quest/Grid_Quest/GridItem_Quest_";

        // A touched lot or a guide brings the camera to a building; it goes back after.
        readonly Vector3 _camera;
        readonly float _zoom;

        /// <summary>
        /// Waits, with a limit of 30 passed to WaitFor, until every building the server holds for
        /// the user has a controller in the territory, so tests can find and touch them; only then
        /// are the camera's target and zoom saved.
        /// </summary>
        public QuestsTests()
        {
            GameSession.Home();
            GameSession.WaitFor(() => GameSession.User.Buildings.All(b => TerritoryController.Instance.GetBuildingController(b.PosIndex) != null), 30);
            _camera = GameCameraController.Instance.GetTargetPos();
            _zoom = GameCameraController.Instance.TARGET_ZOOM;
        }

        /// <summary>
        /// Goes home, puts back the saved zoom and camera target, and runs 30 frames so the camera
        /// can settle before going home once more.
        /// </summary>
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
            // Row 1 existing means the grid has been filled; the wait then lets its labels catch
            // up before the screen is read.
            GameSession.WaitFor(() => Player.Commands.Find(Rows + "1") != null);
            string screen = GameSession.Run("wait 10", "show");
            // Finds the first row path after the given text, so the button is the one printed
            // under that row. If the text is absent, IndexOf gives -1 and the outer IndexOf throws
            // ArgumentOutOfRangeException.
            int at = screen.IndexOf(Rows, screen.IndexOf(text));
            // Cuts from the path to the end of its line: for the line "  [button]
            // QuestsDlg/.../GridItem_Quest_0/Button_Reward", the button is
            // "QuestsDlg/.../GridItem_Quest_0/Button_Reward".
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
            // The building of kind 1; its level is lowered below and put back in finally.
            Servers.GameUser.Building castle = user.Buildings.First(b => b.Kind == 1);
            // The list is read while the level is still as the server holds it, so it shows the
            // quest at 1/1.
            string list = Quests("Have the headquarters at level 1.", out string reward), screen;
            // With level 0, the server's check finds the quest not done and answers the reward
            // click with a refusal.
            castle.Level = 0;
            try
            {
                GameSession.Run("click " + reward);
                GameSession.WaitFor(() => Player.Commands.Find("MessageBoxDlg") != null);
                screen = GameSession.Run("wait 5", "show");
            }
            finally
            {
                // Set back to 1 even if the click or the wait fails, so the user is left as the
                // later tests expect.
                castle.Level = 1;
            }
            // Confirming the message, leaving the quests and opening them again has the list
            // fetched anew, now with the level restored.
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm", "click QuestsDlg/Button_Return", "click Button_Mission");
            // ToldQuestValues holds what the server reported for each quest; the test waits for
            // the value 1 for quest 101.
            Assert.True(GameSession.WaitFor(() => user.ToldQuestValues[101] == 1));

            Assert.Contains("The headquarters\n  Have the headquarters at level 1.\n  [FFD116FF][Headquarters][-](1/1)\n", list);
            Assert.Contains("The iron mines\n  Build a second iron mine.\n", list);
            Assert.Contains("The barracks\n  Train 100 soldiers.\n", list);
            Assert.EndsWith("/Button_Reward", reward);
            Assert.Contains("MessageBoxDlg\n  [button] MessageBoxDlg/Back_Collider\n  Notice\n  CONDITION_NOT_EXIST\n", screen);
            // The refused click must not have marked quest 101 as rewarded.
            Assert.DoesNotContain(101, user.RewardedQuests);
        }

        /// <summary>The barracks' quest (soldiers trained) leads from its go button to the barracks: the
        /// quests close and the camera goes there, the port around it (the headquarters is touched).</summary>
        [Fact]
        public void AQuestsGuideLeadsToItsBuilding()
        {
            Quests("Train 100 soldiers.", out string go);
            // World position of the building of kind 6, which the camera is expected to reach
            // after the go button.
            Vector3 barracks = TerritoryController.Instance.GetBuildingController_ByKind(6).transform.position;
            GameSession.Run("click " + go);

            // Only x and z count: the camera's ground position is compared with the building's
            // position at y 0, within one unit.
            Assert.True(GameSession.WaitFor(() => Vector3.Distance(GameCameraController.Instance.CamGroundPosition, new Vector3(barracks.x, 0, barracks.z)) < 1));
            Assert.Null(Player.Commands.Find("QuestsDlg"));
            // Touching a building shows the territory takes input again once the quests have
            // closed. The regex allows any number of indented lines between the select dialog's
            // name and its Headquarters line.
            GameSession.Run("click Plate_01/Castle");
            Assert.True(GameSession.WaitFor(() => System.Text.RegularExpressions.Regex.IsMatch(Player.Commands.Show(), "MainBuildSelectDlg\n(  .*\n)*  Headquarters\n")));
        }

        /// <summary>The daily quests: the headquarters' is done, its reward gives 10 daily points, which
        /// reach the first daily points level; its reward is taken (QuestDailyAchievementInfo's silver).</summary>
        [Fact]
        public void ADailyQuestsPointsGiveADailyPointsReward()
        {
            Servers.GameUser user = GameSession.User;
            // Clearing the daily levels, point rewards and points gives a known start, so the one
            // reward brings points to exactly 10 and the first points level is still unclaimed.
            user.DailyRewardLevels.Clear();
            user.DailyPointRewards.Clear();
            user.DailyPoint = 0;
            // Only opens the quests dialog; the row's button is not needed.
            Quests("The headquarters", out string _);
            string daily = GameSession.Run("click QuestsDlg/Btn_Tab2", "wait 30", "show");
            // Silver is read before any reward is taken, so the check below sees only the points
            // level's 100.
            long silver = user.Silver;
            GameSession.Run("click QuestsDlg/Daily/Scroll_Daily/Grid_Daily/GridItem_DailyQuest_0/Button_Reward");
            // Waits for the server to record the 10 points before the screen is read; the quest
            // then shows 1/2 with its reset timer.
            GameSession.WaitFor(() => user.DailyPoint == 10);
            string points = GameSession.Run("wait 20", "show");
            // The first points level's button; its reward is the silver checked below.
            GameSession.Run("click QuestsDlg/Daily/PointTab/ScrollView_DailyPoint/First_1(Clone)/Button_First_1");
            // DailyPointRewards holding 1 marks the first level as claimed.
            GameSession.WaitFor(() => user.DailyPointRewards.Contains(1));
            string screen = GameSession.Run("wait 20", "show");

            Assert.Contains("Daily: the headquarters\n  Keep the headquarters standing.\n  1/1\n  [button] QuestsDlg/Daily/Scroll_Daily/Grid_Daily/GridItem_DailyQuest_0/Button_Reward\n", daily);
            Assert.Contains("Daily: the iron mines\n  Have three iron mines.\n", daily);
            Assert.Contains("Daily: the headquarters\n  Keep the headquarters standing.\n  1/2\n  Resets in ", points);
            Assert.Contains("First_1(Clone)/Button_First_1#2\n  50\n  10\n", points);
            Assert.Equal(silver + 100, user.Silver);
            Assert.Contains("PopUpAlarmDlg\n  Reward received.\n", screen);
            Assert.Contains("PopUpQuestRewardDlg\n  Silver [FFD24C]100[-]", screen);
        }

        /// <summary>The epic chapter from the bottom bar: its two quests, both standing; the first's reward
        /// refused while the stand-in does not find the headquarters, then both taken, which opens the
        /// chapter's reward (QuestEpicInfo's and QuestEpicChapterInfo's rewards).</summary>
        [Fact]
        public void TheEpicChaptersQuestsGiveTheChaptersReward()
        {
            // Epic is the dialog's path prefix; Row adds the quest list's rows, numbered from 1.
            const string Epic = "EpicQuestDlg/Ani_EpicQuest/", Row = Epic + "ScrollView_QuestList/Grid_QuestList/QuestList_";
            Servers.GameUser user = GameSession.User;
            Servers.GameUser.Building castle = user.Buildings.First(b => b.Kind == 1);
            // Resources and the level are saved so the rewards can be checked as differences and
            // the level put back exactly as it was.
            long food = user.Food, iron = user.Iron, silver = user.Silver;
            int level = castle.Level;
            GameSession.Run("click Button_EpicQuest");
            // Row 2 being listed means both quests are shown.
            GameSession.WaitFor(() => Player.Commands.Find(Row + "2") != null);
            string list = GameSession.Run("wait 10", "show"), refused;
            castle.Level = 0;
            try
            {
                GameSession.Run("click " + Row + "1/Button_QuestReward");
                GameSession.WaitFor(() => Player.Commands.Find("MessageBoxDlg") != null);
                refused = GameSession.Run("wait 5", "show");
            }
            finally
            {
                castle.Level = level;
            }
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm", "click " + Row + "1/Button_QuestReward");
            Assert.True(GameSession.WaitFor(() => user.RewardedEpicQuests.Contains(301)));
            GameSession.Run("wait 10");
            // Records whether the chapter reward could be taken with only the first quest
            // rewarded; the test expects it could not.
            bool early = Player.Commands.Find(Epic + "Button_GetReward").GetComponent<UIButton>().isEnabled;
            GameSession.Run("click " + Row + "2/Button_QuestReward");
            Assert.True(GameSession.WaitFor(() => user.RewardedEpicQuests.Contains(302)));
            // The pause lets the chapter button turn on after the second quest before it is
            // clicked.
            GameSession.Run("wait 10", "click " + Epic + "Button_GetReward");
            // Waits for both the chapter being recorded as rewarded and its dialog closing before
            // the screen is read.
            Assert.True(GameSession.WaitFor(() => user.RewardedEpicChapters.Contains(2) && Player.Commands.Find("EpicQuestDlg") == null));
            string screen = GameSession.Run("wait 10", "show");

            Assert.Contains("[button] MainBottomDlg/Button_EpicQuest\n  2/2\n", list);
            Assert.Contains("Chapter 2: the home port\n  Keep the headquarters and the carrier shipyard standing.\n", list);
            Assert.Contains("Have the headquarters at level 1.\n  1/1\n  [button] " + Row + "1/Button_QuestReward\n", list);
            Assert.Contains("Have the carrier shipyard at level 1.\n  1/1\n", list);
            Assert.Contains("MessageBoxDlg\n  [button] MessageBoxDlg/Back_Collider\n  Notice\n  CONDITION_NOT_EXIST\n", refused);
            Assert.False(early);
            // Over the whole test, each of food, iron and silver has risen by 1000, from the
            // quests' and the chapter's rewards together.
            Assert.Equal((food + 1000, iron + 1000, silver + 1000), (user.Food, user.Iron, user.Silver));
            Assert.DoesNotContain("A new chapter begins!", list);
            Assert.Contains("GetItemPackageDlg\n  [button] GetItemPackageDlg/Back_Collider\n  [button] GetItemPackageDlg/Button_x\n  Reward\n  Silver\n  x 1000\n  Oil\n  x 1000\n", screen);
            // With the chapter rewarded, the bottom bar no longer offers the epic quest button.
            Assert.Null(Player.Commands.Find("Button_EpicQuest"));
        }

        /// <summary>The challenges' tab: the headquarters' first level is reached and its gold taken
        /// (QuestChallenge's RewardGold); the row then counts towards the next level.</summary>
        [Fact]
        public void AChallengesLevelGivesItsGold()
        {
            Servers.GameUser user = GameSession.User;
            // The headquarters' level as the server holds it; the challenge row prints it as its
            // progress.
            int castle = user.Buildings.First(b => b.Kind == 1).Level;
            long gold = user.Gold;
            Quests("The headquarters", out string _);
            string list = GameSession.Run("click QuestsDlg/Btn_Tab3", "wait 30", "show");
            // Finds the first button line after the challenge's text and skips the 9 characters of
            // "[button] ": "  [button] QuestsDlg/.../Button_Reward" leaves
            // "QuestsDlg/.../Button_Reward".
            int at = list.IndexOf("[button] ", list.IndexOf("Raise the headquarters.")) + 9;
            string reward = list.Substring(at, list.IndexOf('\n', at) - at);
            GameSession.Run("click " + reward);
            // Once the server has given the reward, ChallengeRewardLevels holds key 401.
            Assert.True(GameSession.WaitFor(() => user.ChallengeRewardLevels.ContainsKey(401)));
            string screen = GameSession.Run("wait 20", "show");

            Assert.Contains($"Challenge: the headquarters\n  Raise the headquarters.\n  {castle}/1\n", list);
            Assert.Contains("Challenge: the iron mines\n  Build many iron mines.\n", list);
            Assert.EndsWith("/Button_Reward", reward);
            Assert.Equal(gold + 10, user.Gold);
            // After the first level, the same row counts towards the next one, with 5 as its
            // target.
            Assert.Contains($"Raise the headquarters.\n  {castle}/5\n", screen);
        }

        /// <summary>The first kills from the field's search: the two pirate fleets, each a first kill to
        /// make with its reward (QuestInfo's hidden rows); the brig is above the level the search
        /// reaches (ConstInfo's MonsterNaviBlockLevelMax) and is refused.</summary>
        [Fact]
        public void TheFirstKillsListTheFleetsAndTheirRewards()
        {
            // Rows of the first kill list, numbered from 0.
            const string Rows = "FirstKillListDlg/ScrollView_KillList/Grid_KillList/GridItem_FirstKillList_";
            string list, reward, refused;
            try
            {
                // Button_Convert switches from the territory to the field; the search button
                // appearing shows the field is ready.
                GameSession.Run("click MainBottomDlg/Button_Convert");
                Assert.True(GameSession.WaitFor(() => GameMain.IsFieldStage && Player.Commands.Find("MainBottomDlg/Button_Search") != null));
                GameSession.Run("wait 30", "click MainBottomDlg/Button_Search");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find(Rows + "1") != null));
                list = GameSession.Run("wait 10", "show");
                // Row 0's reward box opens the package of its reward.
                GameSession.Run("click " + Rows + "0/Sprite_reward_box1");
                GameSession.WaitFor(() => Player.Commands.Find("GetItemPackageDlg") != null);
                reward = GameSession.Run("wait 10", "show");
                // Row 1 is the brig, above the level the search reaches, so its challenge only
                // raises an alarm.
                refused = GameSession.Run("click " + Rows + "1/Button_Challenge", "wait 5", "show");
            }
            finally
            {
                // Whatever happened, forms are closed and the game is brought back to the
                // territory. If converting does not get there in time, the stage is changed
                // directly, so later tests start from the territory.
                UIFormManager.Instance.CloseAllForms();
                GameSession.Run("wait 5", "click MainBottomDlg/Button_Convert");
                if (!GameSession.WaitFor(() => GameMain.IsTerritoryStage))
                    GameMain.Instance.ChangeStage(typeof(TerritoryStage));
                GameSession.WaitFor(() => GameMain.IsTerritoryStage);
            }

            Assert.Contains("Lv.1 Pirate Sloop\n  [button] " + Rows + "0/Button_Reward\n  [button] " + Rows + "0/Button_Challenge\n", list);
            Assert.Contains("Lv.2 Pirate Brig\n", list);
            Assert.Contains("GetItemPackageDlg\n  [button] GetItemPackageDlg/Back_Collider\n  [button] GetItemPackageDlg/Button_x\n  Items obtained\n  Silver\n  x 300\n", reward);
            Assert.Contains("PopUpAlarmDlg\n  This fleet can't be searched for yet.\n", refused);
        }
    }
}
