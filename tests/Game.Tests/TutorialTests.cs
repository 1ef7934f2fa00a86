using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A new player's intro and the tutorial's talk with Marigold: the session's new account
    /// went through them on its way to the port (GameSession.Intro).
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
        /// rewarded: refused with no ship in the port; with one, her talk, the spot on the field
        /// button, which waits while the user touches around it, the lair, the fleet sent; its
        /// fight ends the quest and the tutorial.
        /// </summary>
        [Fact]
        public void TheFirstFleetsTutorialSendsAFleetAgainstThePirates()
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
                // Ahead of the isle, the spot's lair: the pirates' list, the quick line-up, the attack.
                GameSession.Run("click MainBottomDlg/Button_Coordinate", "wait 10", "type CoordinateDlg/Input_X " + lord.CellX,
                    "type CoordinateDlg/Input_Y " + (lord.CellY + 2), "click CoordinateDlg/Button_Move", "wait 30", "click MonsterHouse", "wait 30");
                GameSession.Run("click MainFieldSelectDlg/Button_Menu2");
                Assert.True(GameSession.WaitFor(() => NrTSingleton<TutorialManager>.Instance.CurrentGuide.GetCurrentStep() is Tutorialstep_MonsterOrg));
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_AttackList_0/BTN") != null));
                GameSession.Run("click GridItem_AttackList_0/BTN");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("AttackOrganizationDlg_Monster/Btn_QuickChoice") != null));
                GameSession.Run("click AttackOrganizationDlg_Monster/Btn_QuickChoice", "wait 60", "click AttackOrganizationDlg_Monster/Btn_Attack");
                // The fleet fights the pirates: the quest is done, and with it the tutorial, the server told.
                Assert.True(GameSession.WaitFor(() => lord.Tutorials[25] == 1, 30));
                Assert.Null(NrTSingleton<TutorialManager>.Instance.Get(25));
                Assert.Contains("Attack a pirate fleet at sea. [b](Complete)[/b]", GameSession.Run("show"));
                GameSession.Run("click MainBottomDlg/Button_Convert");
                Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage, 30));
            }
            finally
            {
                Leave(first, lord);
            }
            Assert.Empty(GameSession.Exceptions);
        }

        /// <summary>
        /// The session's new account: its intro skipped with two touches (the first one asks for
        /// another), Marigold's lines read, the intro's tutorial recorded and the port reached.
        /// </summary>
        [Fact]
        public void ANewAccountSkipsTheIntroAndTalksWithMarigold()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            string[] screens = GameSession.Intro;
            Assert.Contains("IntroDlg\n  [button] IntroDlg/Button_Skipcollider\n", screens[0]);
            Assert.Contains("Tutorial_Dialogue\n  [button] Tutorial_Dialogue/Back_Collider\n  Marigold\n  Commander, you made it!", screens[0]);
            Assert.Contains("IntroDlg\n  Tap again to skip\n", screens[1]);
            Assert.DoesNotContain("IntroDlg", screens[2]);
            // The touches on the intro left Marigold's first line waiting.
            Assert.Contains("  Marigold\n  Commander, you made it!", screens[2]);
            Assert.Contains("  Marigold\n  The allied fleets are setting out.", screens[3]);
            Assert.Contains("  " + user.NickName + "\n  Then let us begin. Show me the port.\n", screens[4]);

            Assert.True(user.ReadIntro);
            Assert.Equal(1, user.Tutorials[(int)DEFINE.GameDefine.eTUTORIAL_TYPE.INTRO_SCENE_1]);
            Assert.True(NrTSingleton<User>.Instance.isReadTuto_Intro);
            Assert.Contains("MainTopDlg/Button_UserPortrait", GameSession.Show());
        }
    }
}
