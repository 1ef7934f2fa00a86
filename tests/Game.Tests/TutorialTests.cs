using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 21: a new player's intro and the tutorial's talk with Marigold. A new player is a
    /// territory the account founds that has not read the intro (the stand-in's first player has).
    /// </summary>
    public class TutorialTests
    {
        // The account's list of territories, then a click on the row that names the territory.
        static void ClickRow(Servers.GameUser territory, params string[] open)
        {
            GameSession.Run(open);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ManagementDlg/Button_Window_Option_002") != null));
            string list = GameSession.Run("wait 5", "show");
            string row = list.Substring(0, list.IndexOf("[b]" + territory.NickName + " ("));
            GameSession.Run("click " + row.Substring(row.LastIndexOf("[button] ") + 9).Trim());
        }

        // Plays the territory; the game logs in again as it.
        static void Play(Servers.GameUser territory)
        {
            ClickRow(territory, "click MainTopDlg/Button_UserPortrait", "wait 10", "click LordInfoDlg/Button_Account");
            GameSession.Run("click Button_Blue_001");
            Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.UID == territory.Uid, 30));
        }

        // Back to the account's first lord, and the new one deleted through the options, so the
        // account's list stays as the other jobs' tests find it.
        static void Leave(Servers.GameUser first, Servers.GameUser lord)
        {
            Play(first);
            GameSession.WaitFor(() => GameMain.IsTerritoryStage && TerritoryStage._InitComplete, 30);
            GameSession.Home();
            ClickRow(lord, "click MainTopDlg/Button_UserPortrait", "wait 10", "click LordInfoDlg/Button_Option", "wait 10",
                "click OptionMainDlg/ScrollView/Grid_List/GridItem_OptionItem_0/Button_Option_0", "wait 5", "click GridItem_AccountMenu_1/Sprite_Item_Background", "wait 10");
            GameSession.Run("click ManagementDlg/Button_Delete", "wait 5", "click ImportantMessageBoxDlg/Ani_ImportantMessageBox/Button_Yes", "wait 10");
            Assert.DoesNotContain(lord, GameSession.Servers.Game.TerritoriesOf(first));
            GameSession.Home();
        }

        /// <summary>
        /// The first fleet's tutorial (QUEST_OPEN_25), Marigold's next quest once the first is
        /// rewarded: refused with no ship in the port; with one, her talk, then the spot on the
        /// field button, which waits while the user touches around it.
        /// </summary>
        [Fact]
        public void TheFirstFleetsTutorialLeadsToTheField()
        {
            GameSession.Home();
            Servers.GameUser first = GameSession.User;
            Servers.GameUser lord = GameSession.Servers.Game.NewTerritory(first, 1);
            lord.RewardedQuests.UnionWith(new[] { 102, 103 });
            Play(lord);
            try
            {
                Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage && TerritoryStage._InitComplete, 30));
                GameSession.Run("click MainBottomDlg/Button_TalkBox");
                Assert.True(GameSession.WaitFor(() => lord.Tutorials.ContainsKey(25)));
                Assert.Equal(0, lord.Tutorials[25]);
                string screen = GameSession.Run("click MainBottomDlg/Button_TalkBox", "wait 20", "show");
                Assert.Contains("Attack a pirate fleet at sea.", screen);
                Assert.Contains("PopUpAlarmDlg\n  There is no ship in the port.\n", screen);
                Assert.DoesNotContain("Tutorial_Dialogue", screen);

                FieldAttacksTests.Ships(lord, 1);
                screen = GameSession.Run("click MainBottomDlg/Button_TalkBox", "wait 20", "show");
                Assert.Contains("  Marigold\n  Pirates lurk off our coast, Commander.\n", screen);
                GameSession.Run("click Tutorial_Dialogue/Button_next", "wait 20");
                screen = GameSession.Run("click Tutorial_Dialogue/Button_next", "wait 20", "show");
                Assert.Contains("SpotGuideDlg\n  [button] SpotGuideDlg/Back_Center\n", screen);
                screen = GameSession.Run("click SpotGuideDlg/Back_Top", "wait 20", "show");
                Assert.Contains("SpotGuideDlg\n", screen);
                Assert.True(GameMain.IsTerritoryStage);
                GameSession.Run("click SpotGuideDlg/Back_Center");
                Assert.True(GameSession.WaitFor(() => GameMain.IsFieldStage, 30));
                Assert.IsType<TutorialStep_FieldObjectGuide>(NrTSingleton<TutorialManager>.Instance.CurrentGuide.GetCurrentStep());
            }
            finally
            {
                Leave(first, lord);
            }
            Assert.Empty(GameSession.Exceptions);
        }

        [Fact]
        public void ANewPlayerSkipsTheIntroAndTalksWithMarigold()
        {
            GameSession.Home();
            Servers.GameUser first = GameSession.User;
            Servers.GameUser lord = GameSession.Servers.Game.NewTerritory(first, 1);
            lord.ReadIntro = false;
            Play(lord);
            try
            {
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Tutorial_Dialogue/Button_next") != null, 30));
                Assert.Equal("IntroStage", GameMain.Instance.mainStage);
                string screen = GameSession.Run("click IntroDlg/Button_Skipcollider", "wait 40", "show");
                Assert.Contains("IntroDlg\n  Tap again to skip\n", screen);
                Assert.Contains("Tutorial_Dialogue\n  [button] Tutorial_Dialogue/Back_Collider\n  Marigold\n  Commander, you made it!", screen);
                screen = GameSession.Run("click IntroDlg/Button_Skipcollider", "wait 5", "show");
                Assert.DoesNotContain("IntroDlg", screen);
                // The touches on the intro left Marigold's first line waiting, and the server untold.
                Assert.Contains("  Marigold\n  Commander, you made it!", screen);
                Assert.Empty(lord.Tutorials);

                screen = GameSession.Run("click Tutorial_Dialogue/Button_next", "wait 20", "show");
                Assert.Contains("  Marigold\n  The allied fleets are setting out.", screen);
                screen = GameSession.Run("click Tutorial_Dialogue/Button_next", "wait 20", "show");
                Assert.Contains("  " + lord.NickName + "\n  Then let us begin. Show me the port.\n", screen);
                Assert.False(lord.ReadIntro);
                GameSession.Run("click Tutorial_Dialogue/Button_next");
                Assert.True(GameSession.WaitFor(() => lord.ReadIntro && NrTSingleton<User>.Instance.isReadTuto_Intro));
                Assert.Equal(1, lord.Tutorials[(int)DEFINE.GameDefine.eTUTORIAL_TYPE.INTRO_SCENE_1]);
                // The allied fleets set out, then the new player's port.
                Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage && TerritoryStage._InitComplete, 30));
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainTopDlg/Button_UserPortrait") != null));
            }
            finally
            {
                lord.ReadIntro = true;
                Leave(first, lord);
            }
            Assert.Empty(GameSession.Exceptions);
        }
    }
}
