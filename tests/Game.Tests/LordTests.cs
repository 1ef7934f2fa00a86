/*
 * Tests the lord's screens, the royal society's research, the VIP screens and passes, portraits,
 * buffs and guild masters by driving the game with GameSession.Run commands. Each test reads the
 * printed screen and also checks both GameSession.User, the server's record, and User.Instance,
 * the game's state. Most tests first set both sides to a known start (gold, items, levels), act
 * through clicks, and poll with WaitFor until the server record or the game object changes. They
 * then restore the values and return Home so the next test sees the usual new player. Step and
 * OpenReign wait for named objects before dumping the screen. ResearchFromScratch saves resources
 * in s_held, and GiveBack puts them back. All tests share one session, so state such as the lord's
 * name, his portrait and presentations queued by other tests is handled inside each test.
 */
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The lord from the home port: the lord's screen (the top bar's portrait), his rename and his
    /// skills; the research in the royal society (lot 26).
    /// </summary>
    public class LordTests
    {
        /// <summary>
        /// Always starts from Home, opens the lord screen through the top bar's portrait, then
        /// opens the rename dialog. The caller's commands are run last and their output is
        /// returned, which is a screen only when those commands end with show.
        /// </summary>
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
            // The ticket is given on the server side, and the following wait 5 lets the game
            // receive it before the dialog opens.
            GameSession.Servers.Game.GiveItem(GameSession.User, 32027, 1);
            GameSession.Run("wait 5");
            // Gold and name are saved to prove the ticket paid for the rename and to rename back
            // afterwards.
            long gold = GameSession.User.Gold;
            string name = GameSession.User.NickName;
            string screen = OpenRename("show");
            Assert.Contains("LordReNameDlg\n  [button] LordReNameDlg/Back_Collider\n  Enter the lord's new name.\n", screen);
            Assert.Contains("[button] LordReNameDlg/Button_UseItem\n", screen);

            // The type command puts Nemo into the input; Button_UseItem spends the ticket rather
            // than gold.
            screen = GameSession.Run("type LordReNameDlg/UIInput Nemo", "click LordReNameDlg/Button_UseItem", "wait 10", "show");
            Assert.DoesNotContain("LordReNameDlg\n", screen);
            Assert.Contains("LordInfoDlg\n  [button] LordInfoDlg/Button_Return\n  Nemo\n", screen);
            Assert.Contains("PopUpAlarmDlg\n  The lord is now called Nemo.\n", screen);
            Assert.Equal("Nemo", GameSession.User.NickName);
            // The ticket's key stays in Items with a count of 0 after use.
            Assert.Equal(0, GameSession.User.Items[32027]);
            // Unchanged gold shows the rename was paid with the ticket alone.
            Assert.Equal(gold, GameSession.User.Gold);

            // Back to the first name, which other tests show.
            GameSession.Servers.Game.GiveItem(GameSession.User, 32027, 1);
            // The player gets a second ticket so the rename back also costs no gold; no screen is
            // needed, only the server's name.
            OpenRename("type LordReNameDlg/UIInput " + name, "click LordReNameDlg/Button_UseItem", "wait 10");
            Assert.Equal(name, GameSession.User.NickName);
            GameSession.Home();
        }

        [Fact]
        public void AnEmptyNameIsRefusedWithTheNameRule()
        {
            GameSession.Home();
            string name = GameSession.User.NickName;
            // Clicking the gold button with the input left empty must bring up a message box.
            string screen = OpenRename("click LordReNameDlg/Button_UseGold", "wait 5", "show");
            Assert.Contains("MessageBoxDlg\n", screen);
            // The search starts at the MessageBoxDlg line, so the name rule must belong to that
            // box and not to some other dialog.
            Assert.Contains("  A name has 3 to 12 letters or digits, without spaces.\n", screen.Substring(screen.IndexOf("MessageBoxDlg\n")));
            // The rename dialog stays open behind the refusal, and the name is unchanged.
            Assert.Contains("LordReNameDlg\n", screen);
            Assert.Equal(name, GameSession.User.NickName);
            GameSession.Home();
        }

        [Fact]
        public void ASkillRisesWithTheLordsPointUntilNoneIsLeft()
        {
            // A level 1 lord has the one point of his LordInfo row.
            GameSession.Home();
            // Gunnery is the first clone in the skill tree's group, as the detail check below
            // confirms.
            const string Gunnery = "click LordTreeDlg/ScrollView/Button_Group/Button_Temp(Clone)";
            string screen = GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 5", "click LordInfoDlg/Button_Skill", "wait 5", Gunnery, "wait 5", "show");
            // 0/2 in the details is the skill's level over its top level.
            Assert.Contains("  Skill points : [ffec16]1[-]\n", screen);
            Assert.Contains("LordSkillDetailDlg\n  [button] LordSkillDetailDlg/Back_Collider\n  Gunnery\n  0/2\n", screen);

            // Button_Point1 spends one point on the shown skill.
            screen = GameSession.Run("click LordSkillDetailDlg/Button_Point1", "wait 10", "show");
            Assert.Contains("PopUpAlarmDlg\n  The lord's skill is raised.\n", screen);
            Assert.Contains("  Skill points : [ffec16]0[-]\n", screen);
            Assert.Contains("Button_Temp(Clone)\n  Gunnery\n  1/2\n", screen);
            // Skill 10101 is Gunnery on the server side; one point spent leaves 0.
            Assert.Equal(1, GameSession.User.LordSkills[10101]);
            Assert.Equal(0, GameSession.User.LordSkillPoint());

            // With no point left the skill's details say so instead of offering the raise.
            screen = GameSession.Run(Gunnery, "wait 5", "show");
            // At level 1 of 2 the details list the current 2% and the next 4%, then the no-points
            // line.
            Assert.Contains("  1/2\n  The fleet's guns hit harder.\n  Now: 2%\n  Next: 4%\n  No skill points are left.\n", screen);
            Assert.DoesNotContain("Button_Point1", screen);
            GameSession.Home();
        }

        /// <summary>
        /// Charts is the first clone in the reign tree's group.
        /// </summary>
        const string Charts = "click MainRoyalTreeDlg_2/ScrollView/Button_Group/Button_Temp(Clone)";

        // A click, then the screen once the named object is shown.
        static string Step(string click, string shown)
        {
            // The click is sent, then the named object is polled with a limit of 10; a timeout
            // fails with the click and the object in the message. The screen is dumped after a
            // further wait 5.
            GameSession.Run(click);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(shown) != null, 10), click + ": no " + shown);
            return GameSession.Run("wait 5", "show");
        }

        // The reign category's tree, once the carousel has it in the centre (glowing).
        static void OpenReign()
        {
            // The glow object exists only while item 0 is centred, so clicking before it appears
            // could hit the wrong category.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("RSGridItem_0/Fx_Sprite_Glow") != null));
            GameSession.Run("click RSGridItem_0/Button_Round");
            // Returning only once the tree's return button exists means the next click lands on
            // the tree.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainRoyalTreeDlg_2/Button_Return") != null));
        }

        [Fact]
        public void TheSkillsResetGivesThePointsBackForTheTicketsGold()
        {
            // A level 2 lord (two points) with one in Gunnery, holding no reset ticket (4005, 30 gold).
            GameSession.Home();
            // Any reset tickets are taken away with a negative GiveItem, so the reset must be paid
            // in gold.
            Servers.GameUser user = GameSession.User;
            if (user.Items.TryGetValue(4005, out int held) && held > 0)
                GameSession.Servers.Game.GiveItem(user, 4005, -held);
            // Level, skills and the game's skill tree are set on both sides, so the server and the
            // lord screen agree on one point spent and one left.
            user.Level = 2;
            User.Instance.LORD.SetLevel(2);
            user.LordSkills.Clear();
            user.LordSkills[10101] = 1;
            User.Instance._lordSkillTree.AddSkill(10101, 1, true);
            User.Instance.LORD.SetSkillPoint(0, 1);
            // Gold is 100 on both sides, so the reset's 30 gold leaves 70.
            long gold = user.Gold = User.Instance.Gold = 100;
            string screen = GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 5", "click LordInfoDlg/Button_Skill", "wait 5", "click LordTreeDlg/Button_Init", "wait 5", "show");
            Assert.Contains("  Reset skills\n  Reset the lord's skills? Their points come back.\n", screen);

            // Confirming the message box sends the reset.
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm_2");
            // The server clears the lord's skills when the reset is done.
            Assert.True(GameSession.WaitFor(() => user.LordSkills.Count == 0));
            // The popup shows its messages one after another (others' may come first).
            Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("PopUpAlarmDlg\n  The lord's skills are reset.\n")));
            screen = GameSession.Run("show");
            // Both of the level 2 lord's points come back, and Gunnery drops to 0/2.
            Assert.Contains("  Skill points : [ffec16]2[-]\n", screen);
            Assert.Contains("Button_Temp(Clone)\n  Gunnery\n  0/2\n", screen);
            Assert.Equal(gold - 30, user.Gold);

            // Back to a new player's level 1 lord.
            user.Level = 1;
            User.Instance.LORD.SetLevel(1);
            User.Instance.LORD.SetSkillPoint(0, 1);
            GameSession.Home();
        }

        // The resources as they were before a research test (other jobs' tests spend them after).
        static long[] s_held;

        /// <summary>
        /// Puts food, iron and gold from s_held back on both sides and returns home. It must follow
        /// a ResearchFromScratch call, which fills s_held.
        /// </summary>
        static void GiveBack()
        {
            Servers.GameUser user = GameSession.User;
            user.Food = User.Instance.Food = s_held[0];
            user.Iron = User.Instance.Iron = s_held[1];
            user.Gold = User.Instance.Gold = s_held[2];
            GameSession.Home();
        }

        // Charts (research 1) back at the level (0 unless given) in the stand-in and the game, with the resources given.
        static Servers.GameUser ResearchFromScratch(long food, short level = 0)
        {
            // The current resources are saved first, so GiveBack can undo the food and iron set
            // here and any gold a test changes.
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            s_held = new[] { user.Food, user.Iron, user.Gold };
            // Research 1 gets the same level on the server and in the game's tree; iron is always
            // 5000 and food is whatever the caller passes.
            user.Researches[1] = level;
            user.Food = User.Instance.Food = food;
            user.Iron = User.Instance.Iron = 5000;
            User.Instance._rsSkillTree.AddSkill(1, level, true);
            // The royal society's lot 26 must exist before its castle is clicked, which is polled
            // with a limit of 30.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Plate_26/Castle") != null, 30));
            // Button_03 in the building's menu opens the royal society, and then OpenReign opens
            // the reign tree.
            Step("click Plate_26/Castle", "MainBuildSelectDlg/Button_03");
            Step("click MainBuildSelectDlg/Button_03", "RSGridItem_0/Button_Round");
            OpenReign();
            return user;
        }

        [Fact]
        public void TwoResearchesCompleteOneOverTimeOneAtOnce()
        {
            // With 5000 food and 5000 iron, the first level is affordable both over time and at
            // once.
            Servers.GameUser user = ResearchFromScratch(5000);
            string screen = Step(Charts, "MainRoyalDetailDlg_2/Button_x");
            Assert.Contains("Button_Temp(Clone)\n  Charts\n  0/2\n", screen);
            Assert.Contains("MainRoyalDetailDlg_2/Button_x\n  Charts\n  0/2\n  The fleet sails faster.\n", screen);
            // Level 0 to 1 takes 3 seconds.
            Assert.Contains("  Research\n  00:00:03\n", screen);

            // Over time: 500 food and iron now, level 1 after the row's 3 seconds.
            GameSession.Run("click MainRoyalDetailDlg_2/Button_Upgrade");
            // The server sets user.Research when the work starts; 5000 food less 500 leaves 4500.
            Assert.True(GameSession.WaitFor(() => user.Research != null));
            Assert.Equal(4500, user.Food);
            screen = GameSession.Run("wait 5", "click MainRoyalTreeDlg_2/Button_Return", "wait 5", "show");
            // The category's figure stays at 0% while the first level is running.
            Assert.Contains("  0%\n  Charts\n", screen);
            // Done means the server cleared the running research and the game's node reached level
            // 1, within a limit of 20.
            Assert.True(GameSession.WaitFor(() => user.Research == null && User.Instance._rsSkillTree.GetNode(1).STOCK._level == 1, 20));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("PopUpAlarmDlg\n  Reign : Charts: research complete.\n", screen);
            // With one of Charts' levels done the category shows 33.3% and no running research.
            Assert.Contains("  33.3%\n  No research running.\n", screen);

            // At once: level 2 for the 1,000 iron and, for the 500 food missing and its 5 seconds, 6 gold.
            user.Gold = User.Instance.Gold = 100;
            user.Food = User.Instance.Food = 500;
            // The tree was left through its return button, so the reign category is opened again.
            OpenReign();
            screen = Step(Charts, "MainRoyalDetailDlg_2/Button_x");
            Assert.Contains("  1/2\n", screen);
            Assert.Contains("  At once\n  6\n", screen);
            GameSession.Run("click MainRoyalDetailDlg_2/Button_Imm");
            Assert.True(GameSession.WaitFor(() => User.Instance._rsSkillTree.GetNode(1).STOCK._level == 2));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("Button_Temp(Clone)\n  Charts\n  2/2\n", screen);
            // Research level, gold, food and iron: 100 gold less 6 is 94, the 500 food is spent to
            // 0, and iron goes 5000 to 4500 to 3500.
            Assert.Equal(new long[] { 2, 94, 0, 3500 }, new long[] { user.Researches[1], user.Gold, user.Food, user.Iron });
            // At its top level the research shows its master's details instead.
            screen = Step(Charts, "MainRoyalDetailMasterDlg_2/Button_x");
            Assert.Contains("MainRoyalDetailMasterDlg_2\n  [button] MainRoyalDetailMasterDlg_2/Back_Collider\n  [button] MainRoyalDetailMasterDlg_2/Button_x\n  Charts\n  2/2\n  The fleet sails faster.\n  Now: 10%\n", screen);
            GiveBack();
        }

        [Fact]
        public void ARunningResearchCountsDownOverTheRoyalSocietyAndInItsDetails()
        {
            // Charts from level 1 to 2: its row's 5 seconds.
            Servers.GameUser user = ResearchFromScratch(5000, 1);
            Step(Charts, "MainRoyalDetailDlg_2/Button_x");
            GameSession.Run("click MainRoyalDetailDlg_2/Button_Upgrade");
            // The node's RSStock gets a non-zero _workIDX while its research runs in the game.
            Assert.True(GameSession.WaitFor(() => ((Skill.Tree.RSStock)User.Instance._rsSkillTree.GetNode(1).STOCK)._workIDX != 0));

            // While it runs its node opens its details (MainRoyalDetailWorkDlg), and the royal
            // society's head-up shows the time left too.
            string screen = Step(Charts, "MainRoyalDetailWorkDlg/Button_x");
            // The regex captures the single seconds digit of the time left in the details.
            var details = System.Text.RegularExpressions.Regex.Match(screen, @"MainRoyalDetailWorkDlg\n  \[button\] MainRoyalDetailWorkDlg/Back_Collider\n  \[button\] MainRoyalDetailWorkDlg/Button_x\n"
                + @"  Charts\n  1/2\n  The fleet sails faster\.\n  Now: 5%\n  Next: 10%\n  00:00:0(\d)\n");
            Assert.True(details.Success, screen);
            // The royal society's head-up shows between 1 and 6 seconds left.
            Assert.Matches(@"  Royal Society\nHeadupDlg\n  00:00:0[1-6]\n", screen);
            screen = GameSession.Run("wait 45", "show");
            // After wait 45 the digit must be below the captured one: a captured 4 gives the range
            // [0-3]. The three skipped lines are the description, Now and Next.
            Assert.Matches(@"  Charts\n  1/2\n(.*\n){3}  00:00:0[0-" + (int.Parse(details.Groups[1].Value) - 1) + @"]\n", screen);

            // Both go when it ends.
            Assert.True(GameSession.WaitFor(() => user.Research == null && User.Instance._rsSkillTree.GetNode(1).STOCK._level == 2, 20));
            screen = GameSession.Run("wait 5", "show");
            Assert.DoesNotContain("MainRoyalDetailWorkDlg\n", screen);
            Assert.DoesNotContain("  Royal Society\nHeadupDlg\n", screen);
            GiveBack();
        }

        [Fact]
        public void AResearchWithTooFewResourcesIsRefused()
        {
            // Only 100 food is given, below the 500 the level costs.
            Servers.GameUser user = ResearchFromScratch(100);
            Step(Charts, "MainRoyalDetailDlg_2/Button_x");
            string screen = GameSession.Run("click MainRoyalDetailDlg_2/Button_Upgrade", "wait 5", "show");
            Assert.Contains("PopUpAlarmDlg\n  Not enough resources.\n", screen);
            // A refusal starts no research and spends no food.
            Assert.Null(user.Research);
            Assert.Equal(100, user.Food);
            GiveBack();
        }

        [Fact]
        public void TheVipScreenShowsThePlayersLevelAndItsBenefits()
        {
            // The player's 0 points are VIP level 1 (VipInfo); level 2 takes 1,000 and opens more soldiers.
            GameSession.Home();
            // With 0 points the player is at VIP level 1.
            Assert.Equal(1, GameSession.User.VipLevel());
            GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 5");
            string screen = Step("click LordInfoDlg/Button_VIP", "VIPDlg/Button_Return");
            // 01 is the level, and 0/1,000 is the points held over the points the next level
            // takes.
            Assert.Contains("VIPDlg\n  VIP\n  [button] VIPDlg/Button_Return\n  01\n  0/1,000\n", screen);
            Assert.Contains("  VIP 1 benefits\n", screen);
            // The first benefit row shows its VIP 1 value 1 beside VIP 2's 2.
            Assert.Contains("GridItem_InfoList_0/Button_DetailInfo\n  Auto-hunts\n  1\n  VIP 2\n  2\n", screen);
            // A benefit not yet open at level 1 shows the level it opens at instead of a value.
            Assert.Contains("GridItem_InfoList_1/Button_DetailInfo\n  More soldiers\n  Opens at VIP 2\n", screen);

            // A benefit's details: its value at each VIP level.
            screen = Step("click GridItem_InfoList_0/Button_DetailInfo", "VIPBuffDetailDlg/Button_X");
            Assert.Contains("VIPBuffDetailDlg\n  [button] VIPBuffDetailDlg/Button_X\n  Details\n  Auto-hunts\n  VIP 1\n  1\n  VIP 2\n  2\n  VIP 3\n  3\n", screen);
            GameSession.Run("click VIPBuffDetailDlg/Button_X", "wait 5");

            // The right scroll moves the benefits page to VIP 2.
            screen = GameSession.Run("click VIPDlg/Button_RightScroll", "wait 5", "show");
            Assert.Contains("  VIP 2 benefits\n", screen);
            Assert.Contains("/Button_DetailInfo\n  More soldiers\n  100\n  VIP 3\n  200\n", screen);

            // The levels' details: the points each takes.
            screen = Step("click VIPDlg/Button_DetailLevel", "VIPLevelDetailDlg/Button_X");
            Assert.Contains("  VIP levels\n  The VIP points each level takes.\n  VIP 1\n  0\n  VIP 2\n  1000\n  VIP 3\n  3000\n", screen);
            GameSession.Home();
        }

        [Fact]
        public void AVipPassIsBoughtWithGoldAndRunsForItsDay()
        {
            // No pass held nor running: the VIP pass (38001) is bought for its 100 gold.
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Passes already held are removed, so the shop's Use button offers the gold purchase.
            if (user.Items.TryGetValue(38001, out int held) && held > 0)
                GameSession.Servers.Game.GiveItem(user, 38001, -held);
            // The running pass is cleared on both sides, so the shop says none is active.
            user.VipStart = user.VipEnd = User.Instance.vipInfo.CompleteGameTime = 0;
            long gold = user.Gold;
            // Gold is 500, so the pass's 100 gold leaves 400.
            user.Gold = User.Instance.Gold = 500;
            GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 5");
            Step("click LordInfoDlg/Button_VIP", "VIPDlg/Button_Return");
            string screen = Step("click VIPDlg/Button_VIPShop", "VIPShopDlg/Button_Return");
            Assert.Contains("  No VIP pass is active.\n  500\n", screen);
            Assert.Contains("  VIP pass (1 day)\n  The VIP benefits for a day.\n  0\n", screen);
            // The first row of the resource grid is the pass; with none held its Use button opens
            // the gold purchase confirm.
            screen = Step("click VIPShopDlg/ScrollView_Resource/Grid_Resourcelist/_resourceGrid_0/Button_Use", "PurchaseConfirmDlg/GoldUse/Button_GoldUse");
            Assert.Contains("  Buy VIP pass (1 day) with gold and use it at once?\n  [button] PurchaseConfirmDlg/GoldUse/Button_GoldUse\n  100\n", screen);

            GameSession.Run("click PurchaseConfirmDlg/GoldUse/Button_GoldUse");
            // The server sets VipEnd when the pass starts.
            Assert.True(GameSession.WaitFor(() => user.VipEnd > 0));
            Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("PopUpAlarmDlg\n  The VIP pass is active.\n")));
            // The time left shows either 1 days 00:00:0x or 23:59:xx, depending on when a second
            // ticks over; the gold then shows 400.
            Assert.Matches(@"VIPShopDlg/Button_Return\n  01\n  0/1,000\n  (1 days 00:00:0\d|23:59:\d\d)\n  400\n", GameSession.Run("show"));
            // 86400 seconds is the pass's one day.
            Assert.Equal(new long[] { 400, 86400 }, new[] { user.Gold, user.VipEnd - user.VipStart });
            // The player's own gold is restored once the purchase is checked.
            user.Gold = User.Instance.Gold = gold;
            GameSession.Home();
        }

        [Fact]
        public void AHeldVipPassIsUsedAndTheActiveBuffsListItsBenefits()
        {
            // One pass held: used from the VIP shop, then the top bar's buffs list VIP 1's benefits.
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            user.VipStart = user.VipEnd = User.Instance.vipInfo.CompleteGameTime = 0;
            // GiveItem's count is 1 less the amount held, so exactly one pass is held; holding 2
            // gives -1.
            GameSession.Servers.Game.GiveItem(user, 38001, 1 - (user.Items.TryGetValue(38001, out int held) ? held : 0));
            // The game's inventory must show the pass before the shop opens, or the shop would
            // offer the gold purchase.
            Assert.True(GameSession.WaitFor(() => Inventory.Instance.GetItemNum(38001) == 1));
            GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 5");
            Step("click LordInfoDlg/Button_VIP", "VIPDlg/Button_Return");
            Step("click VIPDlg/Button_VIPShop", "VIPShopDlg/Button_Return");
            // With a pass held the confirm dialog shows OneItemUse instead of GoldUse.
            string screen = Step("click VIPShopDlg/ScrollView_Resource/Grid_Resourcelist/_resourceGrid_0/Button_Use", "PurchaseConfirmDlg/OneItemUse/Button_Confirm2");
            Assert.Contains("  Use VIP pass (1 day)?\n", screen);
            long gold = user.Gold;
            GameSession.Run("click PurchaseConfirmDlg/OneItemUse/Button_Confirm2");
            Assert.True(GameSession.WaitFor(() => user.VipEnd > 0));
            // The pass is used up, gold is unchanged and the pass runs for 86400 seconds.
            Assert.Equal(new long[] { 0, gold, 86400 }, new[] { user.Items.TryGetValue(38001, out held) ? held : 0, user.Gold, user.VipEnd - user.VipStart });

            GameSession.Home();
            // Btn_Buff01 on the top bar opens the active buffs list.
            screen = Step("click MainTopDlg/Btn_Buff01", "BuffActivePopupDlg/Button_x");
            Assert.Contains("  Active buffs\n  The buffs working for the port now.\n  VIP\n  Auto-hunts\n  [c][95D23E]+1[-][/c]\n  Time left\n", screen);
            // More soldiers opens only at VIP 2, so it is not listed for VIP 1.
            Assert.DoesNotContain("More soldiers", screen);
            GameSession.Home();
        }

        [Fact]
        public void VipPointsReachingTheNextLevelShowItsLevelUpOnTheField()
        {
            // 950 points, no VIP medal held: the medal's 100 points (50 gold) reach VIP 2.
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Gold and points are saved for the finally block, which restores them even when an
            // assertion fails.
            long gold = user.Gold, points = user.VipPoint;
            // Medals already held are removed, so the shop's Use button buys one with gold.
            if (user.Items.TryGetValue(1061, out int held) && held > 0)
                GameSession.Servers.Game.GiveItem(user, 1061, -held);
            try
            {
                // 950 points plus the medal's 100 make 1050, past the 1000 that VIP 2 takes.
                user.VipPoint = User.Instance.vipInfo.Point = 950;
                user.Gold = User.Instance.Gold = 100;
                Assert.True(GameSession.WaitFor(() => Inventory.Instance.GetItemNum(1061) == 0));
                GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 5");
                Step("click LordInfoDlg/Button_VIP", "VIPDlg/Button_Plus");
                string screen = Step("click VIPDlg/Button_Plus", "VIPShopDlg/Button_Return");
                // The regex takes the first Use button listed in the shop's dump and clicks it by
                // its full path.
                Step("click " + System.Text.RegularExpressions.Regex.Match(screen, @"\[button\] (VIPShopDlg/\S+/Button_Use)").Groups[1].Value, "PurchaseConfirmDlg/GoldUse/Button_GoldUse");
                GameSession.Run("click PurchaseConfirmDlg/GoldUse/Button_GoldUse");
                // The game's vipInfo rising to 2 shows the points came through.
                Assert.True(GameSession.WaitFor(() => User.Instance.vipInfo.Level == 2));
                Assert.Equal(1050, user.VipPoint);

                // The level-up waits for the field (its presentations' queue), then plays and closes.
                GameSession.Home();
                // Button_Convert leaves the home port for the field; the finally block switches
                // back if still on the field.
                GameSession.Run("click MainBottomDlg/Button_Convert");
                // Presentations queued before it (another test's first unit: its cinema, then its card) play first.
                Assert.True(GameSession.WaitFor(() =>
                {
                    // Each unit card that shows is dismissed, so the queue moves on; the poll ends
                    // when the level-up's label appears, within a limit of 60.
                    if (Player.Commands.Find("GetUnitDlg/Anchor_Center/Button_GetReward") != null)
                        GameSession.Run("click GetUnitDlg/Anchor_Center/Button_GetReward");
                    return Player.Commands.Find("VIPLevelUpDlg/Label_InfoText") != null;
                }, 60));
                Assert.Contains("VIPLevelUpDlg\n  02\n  The VIP level rose!\n  More soldiers\n  100\n", GameSession.Run("show"));
                // The level-up closes by itself, so the test waits for its label to go.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("VIPLevelUpDlg/Label_InfoText") == null));
            }
            finally
            {
                // The game's level is recomputed from the restored points with VipLevel, and its
                // buffs are set for that level.
                user.VipPoint = User.Instance.vipInfo.Point = points;
                User.Instance.vipInfo.Level = user.VipLevel();
                User.Instance.vipInfo.SetBuff(User.Instance.vipInfo.Level);
                user.Gold = User.Instance.Gold = gold;
                if (!GameMain.IsTerritoryStage)
                {
                    GameSession.Run("click MainBottomDlg/Button_Convert");
                    GameSession.WaitFor(() => GameMain.IsTerritoryStage, 30);
                }
                GameSession.Home();
            }
        }

        [Fact]
        public void TheIslesCityBuffsListTheBuffsAndTheItemsThatGiveThem()
        {
            // No shield held: the peace shield's items are the eight-hour one for its 200 gold (the
            // one-hour one is listed only when held).
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Both peace shield items are removed, so the detail lists only what is shown when
            // none is held.
            foreach (int kind in new[] { 3100, 3101 })
                if (user.Items.TryGetValue(kind, out int held) && held > 0)
                    GameSession.Servers.Game.GiveItem(user, kind, -held);
            try
            {
                // The game's inventory must show no shields before the buffs dialog opens.
                Assert.True(GameSession.WaitFor(() => Inventory.Instance.GetItemNum(3100) + Inventory.Instance.GetItemNum(3101) == 0));
                // FieldAttacksTests.ToTheIsle moves to the field; closing the coordinate dialog
                // then lets the isle be clicked.
                FieldAttacksTests.ToTheIsle(-2);
                Step("click CoordinateDlg/Button_Close", "Isle");
                Step("click Isle", "MainFieldSelectDlg/Button_Menu4");
                // Menu4 in the isle's menu opens the city buffs list, whose first row is the peace
                // shield.
                string screen = Step("click MainFieldSelectDlg/Button_Menu4", "BaseBuffDlg/Button_Return");
                Assert.Contains("BaseBuffDlg\n  [button] BaseBuffDlg/Button_Return\n  Peace shield\n  No one can attack or scout the isle.\n"
                    + "  [button] BaseBuffDlg/ScrollView_Bufflist/Grid_Bufflist/GridItem_Bufflist_0/Contents/Button_Detail\n  Faster gathering\n", screen);
                // The first row's detail lists the shield items to buy.
                screen = Step("click GridItem_Bufflist_0/Contents/Button_Detail", "BuffDetailDlg/Button_Return");
                Assert.Contains("  8h\n  Peace shield (8 hours)\n  Shields the isle for eight hours.\n  A shield keeps the isle safe while it lasts.\n"
                    + "  [button] BuffDetailDlg/ScrollView/Grid_Bufflist/GridItem_BuffDetaillist_0/Button_Buy_01/Button_Buy\n  Buy\n  200\n", screen);
                Assert.DoesNotContain("(1 hour)", screen);
            }
            finally
            {
                // Every form is closed before switching back to the port, so a failure partway
                // through leaves no dialog open.
                UIFormManager.Instance.CloseAllForms();
                GameSession.Run("click MainBottomDlg/Button_Convert");
                GameSession.WaitFor(() => GameMain.IsTerritoryStage, 30);
                GameSession.Home();
            }
        }

        // The lord's screen's portrait change (Button_Change), its portraits centred on the lord's.
        static string OpenPortraits()
        {
            // Always starts from Home and returns the portrait dialog's screen once its return
            // button exists.
            GameSession.Home();
            GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 5");
            return Step("click LordInfoDlg/Button_Change", "LordPortraitDlg/Button_Return");
        }

        // A new lord's portrait is the table's first, the one the dialog centres: touched at once,
        // it is the lord's already and takes no gold (before the next test picks another).
        [Fact]
        public void ANewLordsOwnPortraitIsNotBoughtAtTheFirstTouch()
        {
            Servers.GameUser user = GameSession.User;
            // Gold is 100 on both sides, so any charge would show.
            user.Gold = User.Instance.Gold = 100;
            OpenPortraits();
            string screen = GameSession.Run("click LordPortraitDlg/Button_UseGold", "wait 5", "show");
            Assert.Contains("  Warning\n  That is the lord's portrait already.\n", screen);
            // The lord keeps image 1, and the gold stays at 100.
            Assert.Equal(new long[] { 1, 100 }, new long[] { user.LordImage, user.Gold });
            GameSession.Home();
        }

        [Fact]
        public void APortraitIsPickedAndPaidWithGoldButNotTheLordsOwn()
        {
            // No portrait ticket held: the change costs its ItemInfo row's 50 gold.
            Servers.GameUser user = GameSession.User;
            // No portrait ticket may be held, or the change would be paid with the ticket instead
            // of gold.
            Assert.False(user.Items.TryGetValue(32028, out int held) && held > 0);
            user.Gold = User.Instance.Gold = 100;
            // LordImage counts from 1 and grid items from 0; to is the next portrait, wrapping
            // over three. Image 1 gives from 0 and to 1; image 3 gives from 2 and to 0.
            int from = System.Math.Max(user.LordImage - 1, 0), to = (from + 1) % 3;
            Assert.Contains("LordPortraitDlg/Button_UseGold\n  50\n", OpenPortraits());
            // The drag moves the grid by (from - to) times 200: 0 to 1 drags by -200, and 2 to 0
            // drags by 400. The wait 60 lets the grid centre before the purchase.
            GameSession.Run("drag GridItem_LordImage_" + from + " " + (from - to) * 200 + " 0", "wait 60", "click LordPortraitDlg/Button_UseGold");
            // The server records portrait to + 1, and 100 gold less the 50 leaves 50.
            Assert.True(GameSession.WaitFor(() => user.LordImage == to + 1));
            Assert.Equal(50, user.Gold);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("LordInfoDlg/Button_Change") != null));
            // The game's lord image is read once the lord screen is back.
            Assert.Equal(to + 1, User.Instance.LORD.GetImage());

            // Opened again on the lord's own portrait, which is not bought twice.
            OpenPortraits();
            string screen = GameSession.Run("click LordPortraitDlg/Button_UseGold", "wait 5", "show");
            Assert.Contains("  Warning\n  That is the lord's portrait already.\n", screen);
            Assert.Equal(50, user.Gold);
            GameSession.Home();
        }

        [Fact]
        public void TheLordsStatsShowTheFleetsAttackFromThePlayersBuffs()
        {
            // The war group's attack row: the sum of the player's attack buffs in %, as the game holds them.
            GameSession.Home();
            // Buff 102 is attack. The percentage is held at a hundred times its size: a value of
            // 500 gives 5, which prints as +5%.
            User.Instance.GetBuffStatManager().GetTotalBuffValue(102, out double percentage, out double value);
            double attack = percentage * 0.01;
            GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 5");
            // The lord's screen's question mark explains the plunder bar.
            Assert.Contains("LordInfoQuestionDlg\n  [button] LordInfoQuestionDlg/Back_Collider\n  [button] LordInfoQuestionDlg/Button_Close\n  The plunder bar",
                Step("click LordInfoDlg/Button_Question", "LordInfoQuestionDlg/Button_Close"));
            GameSession.Run("click LordInfoQuestionDlg/Button_Close", "wait 10");
            string screen = Step("click LordInfoDlg/Button_LordInfo", "LordSkillStatusDlg/Button_Return");
            // The sign is added only for a positive value. The format #,0.## drops trailing zeros,
            // so 5 prints as 5 and 2.5 as 2.5.
            Assert.Contains(string.Format(System.Globalization.CultureInfo.InvariantCulture, "LordSkillStatusDlg\n  [button] LordSkillStatusDlg/Button_Return\n  War\n  Attack\n  {0}{1:#,0.##}%\n",
                attack > 0 ? "+" : "", attack), screen);
            // Defence shows only while a buff gives it (DisplayType).
            User.Instance.GetBuffStatManager().GetTotalBuffValue(101, out percentage, out value);
            // Buff 101 is defence; its line appears exactly when either its percentage or its
            // value is non-zero.
            Assert.Equal(percentage != 0 || value != 0, screen.Contains("  Defence\n"));
            GameSession.Home();
        }

        [Fact]
        public void ATreasureSkillIsUsedFromTheIntelligenceAgency()
        {
            // One treasure of the Admiral's Logbook (200001, its set's first) opens Fleet tactics at level 1.
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Any earlier use of skill 400 is removed, so the use button is offered again.
            user.SkillUses.Remove(400);
            // No VIP pass running (its rows would come first in the active buffs).
            user.VipStart = user.VipEnd = User.Instance.vipInfo.CompleteGameTime = 0;
            // GiveTreasure with 1 less the amount held leaves exactly one treasure.
            GameSession.Servers.Game.GiveTreasure(user, 200001, 1 - (user.Items.TryGetValue(200001, out int held) ? held : 0));
            // The null-conditional covers the skill not yet being known to the game.
            Assert.True(GameSession.WaitFor(() => ActiveSkillManager.Instance.Get(400)?.Level == 1));
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Plate_11/Castle") != null, 30));
            // Lot 11's Button_03 opens the intelligence agency.
            Step("click Plate_11/Castle", "MainBuildSelectDlg/Button_03");
            Step("click MainBuildSelectDlg/Button_03", "IntelligenceAgencyMainDlg/Button_Return");
            // The sets' carousel swiped to the first.
            string screen = GameSession.Run("drag GridItem_ActiveSkill_0 -10 0", "wait 60", "show");
            Assert.Contains("  Shipwright's Tools\n  Admiral's Logbook\n  Lv.1\n  The fleet's attack rises by 5% for an hour.\n  1/3\n  [button] IntelligenceAgencyMainDlg/UsingSkill/Btn_UsingSkill\n", screen);
            // Its help lists the skill's levels and what each gives.
            screen = Step("click IntelligenceAgencyMainDlg/Button_Help", "IntelligenceSkillInfoPopupDlg/Button_X");
            Assert.Contains("IntelligenceSkillInfoPopupDlg\n  [button] IntelligenceSkillInfoPopupDlg/Back_Collider\n  [button] IntelligenceSkillInfoPopupDlg/Button_X\n"
                + "  Fleet tactics\n  Level\n  Effect\n  Lv.1\n  Fleet attack 5%\n  Lv.2\n  Fleet attack 10%\n", screen);
            Assert.Contains("  Lv.8\n  Fleet attack 40%\n", screen);
            GameSession.Run("click IntelligenceSkillInfoPopupDlg/Button_X", "wait 5");

            GameSession.Run("click IntelligenceAgencyMainDlg/UsingSkill/Btn_UsingSkill");
            Assert.True(GameSession.WaitFor(() => user.SkillUses.ContainsKey(400)));
            // The skill runs for 3600 seconds.
            Assert.Equal(3600, user.SkillUses[400].Expire - user.SkillUses[400].Start);
            Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("PopUpAlarmDlg\n  The treasure's skill is in use.\n")));
            // Using the skill closes the agency dialog.
            Assert.Null(Player.Commands.Find("IntelligenceAgencyMainDlg/Button_Return"));
            // The game's clock is the login's whole second, up to 1 s behind the stand-in's: the skill
            // is on once that clock reaches its start (the popup lists it from then).
            Assert.True(GameSession.WaitFor(() => ActiveSkillManager.Instance.Get(400).State() == ActiveSkill.ACTIVE_SKILL_STATE.ONACTIVE));
            // Time left is 01:00:00 or 00:59:xx, depending on when the dump falls.
            Assert.Matches(@"  Treasures\n  Fleet tactics\n  \[c\]\[95D23E\]\+5%\[-\]\[/c\]\n  Time left\n  (01:00:00|00:59:\d\d)\n", Step("click MainTopDlg/Btn_Buff01", "BuffActivePopupDlg/Button_x"));

            // The skill ended and the treasure given back, as for a new player.
            user.SkillUses.Remove(400);
            ActiveSkillManager.Instance.RemoveBuff(400);
            GameSession.Servers.Game.GiveTreasure(user, 200001, -1);
            Assert.True(GameSession.WaitFor(() => ActiveSkillManager.Instance.Get(400)?.Level == 0));
            GameSession.Home();
        }

        [Fact]
        public void AGuildMatesMastersShowFromHisCardAndAMasterAboveHisSupportsHim()
        {
            // The player's guild, which a second account joins with Gunnery at level 1 (1,500 exp).
            GameSession.Home();
            Servers.GameServer server = GameSession.Servers.Game;
            long gold = GameSession.User.Gold;
            // Gold is raised to at least 100 for the guild creation and restored in the finally
            // block.
            GameSession.User.Gold = User.Instance.Gold = System.Math.Max(gold, 100);
            // The create request is sent through the game's packet builder with the name Lords and
            // the tag LRD.
            FlatBuffers.NFlatBufferBuilder.SendBytes<GS_GUILD_CREATE_REQ>(ePACKET_ID.GS_GUILD_CREATE_REQ, ePACKET_ID.GS_GUILD_CREATE_ACK, () => GS_GUILD_CREATE_REQ.CreateGS_GUILD_CREATE_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                GS_GUILD_CREATE_REQ.CreateGuildNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes("Lords")), GS_GUILD_CREATE_REQ.CreateGuildNickNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes("LRD"))));
            // A non-zero GUILDID in the game shows the guild exists.
            Assert.True(GameSession.WaitFor(() => User.Instance.GUILDID != 0));
            // The second account exists only on the server side and has no game client.
            Servers.GameUser mate = server.SignInWithoutClient("lord-mate");
            try
            {
                // The mate's master 1 is Gunnery, at level 1 with 1500 exp.
                mate.Masters[1] = (1, 1500);
                FlatBuffers.FlatBufferBuilder fbb = new FlatBuffers.FlatBufferBuilder(16);
                // The apply request is built by hand with the player's guild id and sent as the
                // mate.
                fbb.Finish(GS_GUILD_MEMBER_APPLY_REQ.CreateGS_GUILD_MEMBER_APPLY_REQ(fbb, GameSession.User.GuildID).Value);
                server.Request(mate, ePACKET_ID.GS_GUILD_MEMBER_APPLY_REQ, fbb);
                // The game's guild manager must list the mate before the member list is opened.
                Assert.True(GameSession.WaitFor(() => GuildManager.Instance.GetMemberInfoFromPersonID(mate.Uid) != null));
                GameSession.Home();
                Step("click MainBottomDlg/Button_Guild", "GuildMenuDlg_new");
                // The guild menu opens with Popup_GuildBuild on top, which is closed first.
                GameSession.Run("wait 20", "click Popup_GuildBuild/Button_x", "wait 5");
                Step("click GuildMenuDlg_new/Button_GuildMember", "GuildMemberListDlg_new");
                // The arrow expands the member group so the mate's entry can be clicked.
                GameSession.Run("click Button_Arrow_GuildMember", "wait 5");
                Step("click GuildMember", "GuildMemberDlg/Button_MasterBuff");
                string screen = Step("click GuildMemberDlg/Button_MasterBuff", "MasterLvDlg/Button_Return");
                Assert.Contains("  Seamanship\n  Gunnery Lv.1\n  500/2,000\n", screen);
                Assert.Contains("  Navigation \n  0/1,000\n", screen);
                // Gunnery's details: each level's buffs; level 2 gives 2 % more attack.
                screen = Step("click Button_DetailInfo01", "MasterLvDetailDlg/Button_X");
                Assert.Contains("MasterLvDetailDlg\n  [button] MasterLvDetailDlg/Back_Collider\n  [button] MasterLvDetailDlg/Button_X\n  Gunnery\n  Lv.2\n  [c][95D23E]+2%[-][/c]\n", screen);
                GameSession.Run("click MasterLvDetailDlg/Button_X", "wait 5");

                // The player has no master above his: none to give.
                const string Support = "click MasterLvDlg/Anchor_Bottom/Button_BuffSupport";
                // With no master of his own above the mate's, the support is refused.
                Assert.Contains("PopUpAlarmDlg\n  None of your masters is above this lord's.\n", Step(Support, "PopUpAlarmDlg"));

                // With Navigation at level 1 (as a login tells), he gives it for an hour.
                GameSession.User.Masters[2] = (1, 1500);
                User.Instance.MasterContainer.UpdateMaster(2, 1, 1500);
                Step(Support, "MasterSupportDlg/Button_Support");
                GameSession.Run("click MasterSupportDlg/Button_Support");
                // The server records master 2 supported for the mate at level 1 for 3600 seconds.
                Assert.True(GameSession.WaitFor(() => mate.SupportedMasters.ContainsKey(2)));
                Assert.Equal(1, mate.SupportedMasters[2].Level);
                Assert.Equal(3600, mate.SupportedMasters[2].Expire - mate.SupportedMasters[2].Start);
                Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("PopUpAlarmDlg\n  Your masters support " + mate.NickName + ".\n")));
            }
            finally
            {
                // The mate leaves the guild and signs out, then the guild is deleted and the game
                // polled until GUILDID is 0.
                FlatBuffers.FlatBufferBuilder leave = new FlatBuffers.FlatBufferBuilder(32);
                leave.Finish(GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(leave, GameSession.User.GuildID, mate.Uid).Value);
                server.Request(mate, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ, leave);
                server.SignOut("lord-mate");
                FlatBuffers.NFlatBufferBuilder.SendBytes<GS_GUILD_DELETE_REQ>(ePACKET_ID.GS_GUILD_DELETE_REQ, ePACKET_ID.GS_GUILD_DELETE_ACK, () => GS_GUILD_DELETE_REQ.CreateGS_GUILD_DELETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0));
                GameSession.WaitFor(() => User.Instance.GUILDID == 0);
                // Masters are cleared on both sides, so later tests see none.
                GameSession.User.Masters.Clear();
                User.Instance.MasterContainer.Clear();
                GameSession.User.Gold = User.Instance.Gold = gold;
                GameSession.Home();
            }
        }

        [Fact]
        public void TheAttacksDetailsShowTheBuffsThatMakeIt()
        {
            // An attack order (7001) used from the inventory: its buff (BuffInfo 8001) gives 10 % more attack.
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // GiveItem with 1 less the amount held leaves exactly one attack order.
            GameSession.Servers.Game.GiveItem(user, 7001, 1 - (user.Items.TryGetValue(7001, out int held) ? held : 0));
            Assert.True(GameSession.WaitFor(() => Inventory.Instance.GetItemNum(7001) == 1));
            try
            {
                // Button_Item opens the inventory.
                GameSession.Run("click Button_Item", "wait 10");
                // i is the order's place among the craft materials, and the grid holds four per
                // row: i 5 is button 1 on the second visible row.
                int i = Inventory.Instance.GetItems(DEFINE.GameDefine.eITEM_TYPE.ITEM_TYPE_CRAFT_MATERIAL, true).FindIndex(item => item.kind == 7001);
                UnityEngine.Transform grid = Player.Commands.Find("MainItemDlg/Scroll_Item/Grid_Item").transform;
                // Only active rows count, so hidden rows do not shift the row index.
                string row = Enumerable.Range(0, grid.childCount).Select(grid.GetChild).Where(r => r.gameObject.activeSelf).ElementAt(i / 4).name;
                // Button_01 uses the selected item.
                GameSession.Run("click " + row + "/Button_Item_" + i % 4, "wait 5", "click Button_01");
                // The server records buff 8001 once the order is used.
                Assert.True(GameSession.WaitFor(() => user.ItemBuffs.ContainsKey(8001)));
                GameSession.Home();
                // The attack total is read after the buff, so the detail's figure can be checked
                // against it.
                User.Instance.GetBuffStatManager().GetTotalBuffValue(102, out double percentage, out double value);
                GameSession.Run("click MainTopDlg/Button_UserPortrait", "wait 5");
                Step("click LordInfoDlg/Button_LordInfo", "LordSkillStatusDlg/Button_Return");
                string screen = Step("click Button_DetailInfo", "LordBuffDetailDlg/Button_X");
                // The percentage is scaled as on the stats screen, and here the plus sign is
                // always shown.
                Assert.Contains(string.Format(System.Globalization.CultureInfo.InvariantCulture, "LordBuffDetailDlg\n  [button] LordBuffDetailDlg/Back_Collider\n  [button] LordBuffDetailDlg/Button_X\n  Attack\n  [c][95D23E]+{0:#,0.##}%[-][/c]\n", percentage * 0.01), screen);
                Assert.Contains("  Others\n  [c][95D23E]+", screen);
            }
            finally
            {
                // Other tests see the player without the buff.
                lock (user) user.ItemBuffs.Remove(8001);
                // The game's record of the item's active buff goes too, matching the server's
                // removal.
                Inventory.Instance.DeleteItemActiveBuffData(7001);
                GameSession.Home();
            }
        }
    }
}
