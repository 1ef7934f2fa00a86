/*
 * Opens the home port's event screens by command strings and checks what they print against
 * per-user values set directly on the server's GameUser records. Most tests set points, steps or
 * items first, open the event list, and poll with GameSession.WaitFor until the named element
 * exists, because answers arrive asynchronously. Rival users are signed in without a client to fix
 * the ranking order. Every test then puts the fields, items and sign-ins back, since the same
 * session user carries over into the next test.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The events from the home port's event button (MainBmButtonDlg's MainButton_02).
    /// </summary>
    public class EventsTests
    {
        [Fact]
        public void TheEventListShowsTheEventsTheTableRuns()
        {
            GameSession.Home();
            // MainButton_02 opens the event menu and Bm_Button_2_02 opens the list; the 30-frame
            // wait lets the list's rows fill.
            string screen = GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02", "wait 30", "show");

            // The rows that EventInfo.json enables, the notice first.
            Assert.Contains("GridItem_Event_0/Button_Event\n  Welcome, Admiral\n  New fleets sail every week: read the notices.\n", screen);
            Assert.Contains("GridItem_Event_1/Button_Event\n  Hell Sea\n  Sink the hell fleets for points and rewards.\n  Ends in\n", screen);
            // Row 2 is only checked to exist with a first text line; its contents are not asserted
            // here.
            Assert.Contains("GridItem_Event_2/Button_Event\n  ", screen);
            Assert.Contains("GridItem_Event_3/Button_Event\n  Power Ranking\n  Raise your power to climb the ranking.\n", screen);
            // No fifth row may exist, so the list has exactly four enabled rows.
            Assert.DoesNotContain("GridItem_Event_4", screen);
            GameSession.Home();
        }

        // The hell event's gauge keeps its three divider lines when the list shows its rows again.
        [Fact]
        public void TheHellEventsGaugeKeepsThreeDividersWhenTheListOpensAgain()
        {
            // The "#3" and "#4" suffixes ask for the third and fourth element of that name: a
            // third must exist and a fourth must not.
            const string line = "GridItem_Event_1/Button_Event/RewardPoint/Slider_Progress/Sprite_Line01(Clone)";
            // Two passes: the second pass opens the list again, which is the case the test guards.
            for (int open = 0; open < 2; ++open)
            {
                GameSession.Home();
                GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02", "wait 30");
                Assert.NotNull(Player.Commands.Find(line + "#3"));
                Assert.Null(Player.Commands.Find(line + "#4"));
            }
            GameSession.Home();
        }

        [Fact]
        public void TheDailyEventShowsThePlayersPointsAndPlace()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Set before the list opens, so the event's response carries 150.
            user.DailyEventPoint = 150;
            GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
            // WaitFor returns false if the row never appears, which fails the assertion instead of
            // hanging.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Event_2/Button_Event") != null));
            GameSession.Run("click GridItem_Event_2/Button_Event");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDetailDailyDlg/EventInfo/Button_Link_Rank") != null));

            // Today's points and the place among the players, as the stand-in keeps them.
            string screen = GameSession.Run("show");
            // Rank 1 here is the player's place in both the daily and the weekly ranking.
            Assert.Contains("  Points\n  150\n  Daily ranking\n  Rank 1\n", screen);
            Assert.Contains("  Weekly ranking\n  Rank 1\n", screen);
            // Zeroed again so later ranking tests start without these points.
            user.DailyEventPoint = 0;
            GameSession.Home();
        }

        [Fact]
        public void TheDailyEventListsTodaysWayOfPointsAndItsRewards()
        {
            GameSession.Home();
            GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Event_2/Button_Event") != null));
            GameSession.Run("click GridItem_Event_2/Button_Event");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDetailDailyDlg/EventInfo/Button_Link_Rank") != null));

            // Today's way (DailyEventMissionInfo.json's Condition, DailyEventPointInfo.json's row) and the grades' rewards, the highest first.
            int day = NrTSingleton<EVENT.EventManager>.Instance.CurrentWeekDay() - 1;
            string way = new[] { "Building", "Research", "Training", "Gathering", "Battle" }[day];
            Assert.Contains("  How to earn points\n  [button] EventDetailDailyDlg/ScrollView/Grid_Event/GridItem_Method_2/ExtensionWindow/ExtensionWindow0/DailyEventExplain\n  "
                + way + "\n", GameSession.Run("wait 5", "show"));
            // Only the fifth way (index 4) has its top grade at 1000 points; every other day's top
            // grade is at 600.
            Assert.Contains(day == 4 ? "  Rewards\n  Reward at 1000 points\n" : "  Rewards\n  Reward at 600 points\n", GameSession.Run("show"));

            // The way's popup: what gives its points, and how many.
            GameSession.Run("click ExtensionWindow0/DailyEventExplain");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("HellEventMethodPopupDlg/Button_x") != null));
            // The same index picks the popup's action and its points, such as "Train a unit" for 2
            // points at index 2.
            Assert.Contains("  " + way + "\n  " + new[] { "Spend a minute building\n  5", "Spend a minute researching\n  5", "Train a unit\n  2",
                "Gather 1,000 resources\n  1", "Defeat a monster fleet\n  20" }[day] + " Points\n", GameSession.Run("wait 5", "show"));
            GameSession.Home();
        }

        [Fact]
        public void TodaysAttendanceGivesItsRewardAndTheNextDayWaits()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            int crates;
            // TryGetValue leaves crates at 0 when the player holds none, so the later counts still
            // work.
            user.Items.TryGetValue(1011, out crates);
            // Remembers whether the item was already marked new, so cleanup only removes a mark
            // this test added.
            bool wasNew = user.NewItems.Contains(1011);
            string screen = GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_1_02", "wait 10", "show");
            // Only day 1 has a receive button; day 2 is listed without one.
            Assert.Contains("  Day 1\n  [button] AttendanceShortTermDlg/Day_01/Receive_01/Btn_Receive_01\n  Food crate\n  1\n  Day 2\n  Iron crate\n", screen);

            // Day 1's reward (EventAttendShortTerm.json: a food crate) is given and kept.
            screen = GameSession.Run("click Btn_Receive_01", "wait 30", "show");
            Assert.Contains("PopUpAlarmDlg\n  Attendance reward of day 1 received.\n", screen);
            // Once claimed, the day 1 button is gone from the screen.
            Assert.DoesNotContain("Btn_Receive_01", screen);
            Assert.Equal(1, user.AttendanceRewardCount);
            // The server's count rises by one, and the next line waits for the client's inventory
            // to show the same count.
            Assert.Equal(crates + 1, user.Items[1011]);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(1011) == crates + 1));

            // Taken again today: day 2 waits for tomorrow, its button is not offered.
            Assert.Contains("Btn_Receive_02: nothing active by that name", GameSession.Run("click Btn_Receive_02", "wait 10"));
            Assert.Equal(1, user.AttendanceRewardCount);

            // The crate goes back, as the inventory's tests count the player's items.
            GameSession.Servers.Game.GiveItem(user, 1011, -1);
            if (!wasNew)
                user.NewItems.Remove(1011);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(1011) == crates));
            GameSession.Home();
        }

        [Fact]
        public void TheDailyRankingPlacesThePlayersByTheirPoints()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // A second user with no client who exists only to rank against the player.
            Servers.GameUser rival = GameSession.Servers.Game.SignInWithoutClient("event-rival");
            user.DailyEventPoint = 150;
            rival.DailyEventPoint = 300;
            GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Event_2/Button_Event") != null));
            GameSession.Run("click GridItem_Event_2/Button_Event");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDetailDailyDlg/EventInfo/Button_Link_Rank") != null));
            GameSession.Run("click Button_Link_Rank");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventRankDlg/Label_UserName1") != null));

            // The rival first, the player second, by today's points the stand-in keeps.
            Assert.Contains("  My rank: 2\n  Points\n  " + rival.NickName + "\n  300\n  [ffcd00]" + user.NickName + "[-]\n  [ffcd00]150[-]\n",
                GameSession.Run("wait 5", "show"));
            // Both users' points are zeroed and the rival is signed out, so later rankings are not
            // affected.
            user.DailyEventPoint = rival.DailyEventPoint = 0;
            GameSession.Servers.Game.SignOut("event-rival");
            GameSession.Home();
        }

        [Fact]
        public void TheWeeklyRankingPlacesThePlayersByTheWeeksPoints()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser rival = GameSession.Servers.Game.SignInWithoutClient("week-rival");
            user.DailyEventWeeklyPoint = 700;
            rival.DailyEventWeeklyPoint = 400;
            GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Event_2/Button_Event") != null));
            GameSession.Run("click GridItem_Event_2/Button_Event");
            // The weekly ranking has its own link, Button_Link_Rank_Week, separate from the daily
            // one.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDetailDailyDlg/EventInfo/Button_Link_Rank_Week") != null));
            GameSession.Run("click Button_Link_Rank_Week");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventRankDlg/Label_UserName1") != null));

            // The player first by the week's points the stand-in keeps, the rival second.
            Assert.Contains("  My rank: 1\n  Points\n  [ffcd00]" + user.NickName + "[-]\n  [ffcd00]700[-]\n  " + rival.NickName + "\n  400\n",
                GameSession.Run("wait 5", "show"));

            // The week's rewards by place (DailyEventRewardInfo.json's weekly rows): counts, then the items' values.
            Assert.Contains("  Reward\n  Rank 1\n  20\n  20\n  1K\n  1K\n  Rank 2 to 10\n  8\n  1K\n", GameSession.Run("click Btn_Tab1", "wait 10", "show"));
            user.DailyEventWeeklyPoint = rival.DailyEventWeeklyPoint = 0;
            GameSession.Servers.Game.SignOut("week-rival");
            GameSession.Home();
        }

        [Fact]
        public void TheWeeksHelpListsTheDailyEventsDays()
        {
            GameSession.Home();
            GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Event_2/Button_Event") != null));
            GameSession.Run("click GridItem_Event_2/Button_Event");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDetailDailyDlg/EventInfo/Button_Help_Week") != null));
            GameSession.Run("click Button_Help_Week");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDailyInfoPopupDlg/Button_x") != null));

            // The week's days and each day's event of DailyEventMissionInfo.json.
            Assert.Contains("  This week's daily events\n  Monday\n  Tuesday\n  Wednesday\n  Thursday\n  Friday to Sunday\n"
                + "  Monday: Build\n  Tuesday: Research\n  Wednesday: Train\n  Thursday: Gather\n  Weekend: Battle\n", GameSession.Run("show"));
            GameSession.Home();
        }

        // The power ranking event counts the rise of the lord's battle power since the event began:
        // a research reached (Tides at level 1, its RoyalsocietyInfo row's 10) raises his points by
        // 10 at his next request, and the event lists him, with its time left.
        [Fact]
        public void ThePowerRankingCountsTheRiseOfTheLordsBattlePower()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // The points before the change, so the test can check a rise of exactly 10 and restore
            // it afterwards.
            long points = user.PowerEventPoint;
            // Researches is changed under a lock on the user object.
            lock (user)
                user.Researches[2] = 1;
            try
            {
                GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Event_3/Button_Event") != null));
                // Opening the list is a request, and by the time its row appears the server has
                // added the research's 10.
                Assert.Equal(points + 10, user.PowerEventPoint);
                GameSession.Run("click GridItem_Event_3/Button_Event");
                // The ?. makes WaitFor keep polling while the label does not exist yet; the label
                // reads "1", the player's place.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDetailPowerRankingDlg/Label_My_Point")?.GetComponent<UILabel>().text == "1"));
                // The lookahead rejects "00:00:00", so the event must still have time left.
                Assert.Matches("  My ranking\n  1\n  Ends in\n  (?!00:00:00)\\d\\d:\\d\\d:\\d\\d\n", GameSession.Run("show"));
                GameSession.Run("click EventDetailPowerRankingDlg/Button_RankingList");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("RankDetailDlg/Button_Return") != null));
                // The ranking shows the player's name as "Captain" followed by the Uid. N0 adds
                // digit grouping, so 1234 points print as "1,234" under a culture that groups with
                // commas.
                Assert.Contains("RankDetailDlg\n  [ffcd00]Captain" + user.Uid + "[-]\n  [ffcd00]" + (points + 10).ToString("N0") + "[-]\n  Power Ranking Event\n", GameSession.Run("wait 10", "show"));
            }
            finally
            {
                // The lord's next request takes the research's 10 back off.
                lock (user)
                    user.Researches.Remove(2);
                GameSession.Home();
                GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
                // The list's request is what takes the 10 back off, so the test waits until the
                // points return to their saved value.
                Assert.True(GameSession.WaitFor(() => user.PowerEventPoint == points));
                GameSession.Home();
            }
        }

        [Fact]
        public void ThePowerRankingShowsThePlayersPlace()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser rival = GameSession.Servers.Game.SignInWithoutClient("power-rival");
            user.PowerEventPoint = 500;
            rival.PowerEventPoint = 900;
            GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Event_3/Button_Event") != null));
            GameSession.Run("click GridItem_Event_3/Button_Event");

            // Second behind the rival, by the event's points the stand-in keeps.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDetailPowerRankingDlg/Label_My_Point")?.GetComponent<UILabel>().text == "2"));
            Assert.Contains("  Power Ranking Event\n  Power Ranking Event\n  My ranking\n  2\n", GameSession.Run("show"));
            // Each place's rewards (RankingEventRewardInfo.json), the last row's down to its RankingMax.
            GameSession.Run("click EventDetailPowerRankingDlg/Button_MoreRewards");
            // The second argument is the failure message: the screen dump, printed if the popup
            // never opens.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GetItemRankingPopupDlg/Button_x") != null), GameSession.Show());
            string rewards = GameSession.Run("wait 5", "show");
            Assert.Contains("  Raise your battle power during the event: the strongest admirals win.\n  Rank 1\n  30\n  30\n  1K\n  1K\n  Rank 2\n", rewards);
            // The last reward row covers places 4 to 100.
            Assert.Contains("  Rank 4 to 100\n  5\n  1K\n  OK\n", rewards);
            user.PowerEventPoint = rival.PowerEventPoint = 0;
            GameSession.Servers.Game.SignOut("power-rival");
            GameSession.Home();
        }

        [Fact]
        public void TheHellEventGivesItsStepsInTurn()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // 350 points at step 1: past the first two thresholds (100 and 300) but short of the
            // third (600).
            user.HellEventPoint = 350;
            user.HellEventStep = 1;
            int crates;
            user.Items.TryGetValue(1011, out crates);
            bool wasNew = user.NewItems.Contains(1011);
            GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Event_1/Button_Event") != null));
            GameSession.Run("click GridItem_Event_1/Button_Event");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDetailHeatDlg/EventInfo/Reward_01") != null));
            string screen = GameSession.Run("wait 5", "show");
            // Points to the next reward is 600 − 350 = 250.
            Assert.Contains("  Points\n  350\n  Points to the next reward\n  250\n", screen);

            // Step 2 is reached, but step 1 comes first (HellEventAchievementInfo.json: 100, 300, 600 points).
            Assert.Contains("Take the earlier reward first.", GameSession.Run("click Reward_02", "wait 10", "show"));
            // The refused claim leaves the step where it was.
            Assert.Equal(1, user.HellEventStep);

            // Step 1 gives its two food crates.
            GameSession.Run("click Reward_01");
            // A successful claim moves the step on to 2 and adds two crates.
            Assert.True(GameSession.WaitFor(() => user.HellEventStep == 2));
            Assert.Equal(crates + 2, user.Items[1011]);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(1011) == crates + 2));

            // Takes back the two crates, then restores the new-item mark, the points and the step.
            GameSession.Servers.Game.GiveItem(user, 1011, -2);
            if (!wasNew)
                user.NewItems.Remove(1011);
            user.HellEventPoint = 0;
            user.HellEventStep = 1;
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(1011) == crates));
            GameSession.Home();
        }

        // A step not reached shows what it gives and the points it needs; its cross closes it.
        [Fact]
        public void TheHellEventsStepNotReachedPreviewsItsReward()
        {
            GameSession.Home();
            // With 0 points, step 1's 100 is not reached, so clicking its reward opens a preview
            // instead of claiming it.
            GameSession.User.HellEventPoint = 0;
            GameSession.User.HellEventStep = 1;
            GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Event_1/Button_Event") != null));
            GameSession.Run("click GridItem_Event_1/Button_Event");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDetailHeatDlg/EventInfo/Reward_01") != null));
            GameSession.Run("wait 5", "click Reward_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GetItemExPopupDlg/Button_x") != null));
            Assert.Contains("GetItemExPopupDlg\n  [button] GetItemExPopupDlg/Back_Collider\n  [button] GetItemExPopupDlg/Button_x\n  Points 100\n  Food crate\n  x 2\n", GameSession.Run("wait 5", "show"));
            GameSession.Run("click GetItemExPopupDlg/Button_x");
            // The cross closes the preview and the step stays at 1.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GetItemExPopupDlg") == null));
            Assert.Equal(1, GameSession.User.HellEventStep);
            GameSession.Home();
        }

        [Fact]
        public void TheHellEventsWaysOfPointsListWhatEachGives()
        {
            GameSession.Home();
            GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Event_1/Button_Event") != null));
            GameSession.Run("click GridItem_Event_1/Button_Event");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDetailHeatDlg/EventInfo/Reward_01") != null));
            // Opens the first way's explanation popup in the hell event's detail dialog.
            GameSession.Run("wait 5", "click ExtensionWindow0/HellEventExplain_1");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("HellEventMethodPopupDlg/Button_x") != null));

            // The flagship's ways by tier, from DailyEventPointInfo.json, under the way's title.
            Assert.Contains("  Defeat a hell flagship: 50 points\n  Defeat a tier 1 hell flagship\n  50 Points\n  Defeat a tier 2 hell flagship\n  80 Points\n",
                GameSession.Run("wait 5", "show"));
            GameSession.Home();
        }

        [Fact]
        public void TheGoldBonusShowsTheGoalsTheBoughtGoldReached()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // 1000 bought gold, which passes the 500 goal and falls short of 3,000.
            user.PaybackGold = 1000;
            GameSession.Run("click MainButton_02", "wait 10");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Bm_Button_GoldBounus") != null));
            GameSession.Run("click Bm_Button_GoldBounus");
            // WaitFor polls until the label shows the server's 1000.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("PopupEventGoldBounusDlg/Label_Gold_Num")?.GetComponent<UILabel>().text == "1000"));

            // EventPaybackInfo.json: 500 gold reached, 3,000 not yet.
            string screen = GameSession.Run("show");
            // A goal that is reached shows "Complete" and one that is not yet reached shows
            // "Challenge".
            Assert.Contains("  Complete\n  10% bonus\n  Bonus\n  Buy 500 gold\n  Challenge\n  20% bonus\n  Bonus\n  Buy 3,000 gold\n", screen);
            user.PaybackGold = 0;
            GameSession.Home();
        }

        [Fact]
        public void ATouchedSupplyBoxGivesItsReward()
        {
            const int OIL_CRATE = 1031;
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // crates is 0 when the player holds none.
            user.Items.TryGetValue(OIL_CRATE, out int crates);
            bool wasNew = user.NewItems.Contains(OIL_CRATE);
            try
            {
                // A box called onto the isle (the sea field's job), landed in front of the buildings.
                GameSession.Run("click MainBmButtonDlg/BM_Parents/Bm_MainButton", "wait 10", "click MainBmButtonDlg/Bm_Child/Bm_Button_2");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("DropBox/DM_Headup/HeadupDlg") != null));

                // Touched: the empire event's reward (DropboxInfo.json: two oil crates) is given and shown over the box.
                // (a touch while the camera still moves opens nothing)
                GameSession.Run("wait 60", "click DropBox");
                Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(OIL_CRATE) == crates + 2), GameSession.Show());
                Assert.Equal(crates + 2, user.Items[OIL_CRATE]);
                // The touched box's server slot is emptied.
                Assert.Null(user.DropBoxes[0]);
                Assert.Contains("N3DRewardItemDlg\n  1K\n  2\n", GameSession.Run("wait 5", "show"));
                // The box object goes away from the scene after the reward is shown.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("DropBox") == null));
            }
            finally
            {
                // Puts back only the difference. For example, a saved count of 1 and a held count
                // of 3 gives GiveItem −2.
                if (user.Items.TryGetValue(OIL_CRATE, out int held) && held != crates)
                    GameSession.Servers.Game.GiveItem(user, OIL_CRATE, crates - held);
                if (!wasNew)
                    user.NewItems.Remove(OIL_CRATE);
                // The WaitFor result is ignored here, so cleanup carries on even if the inventory
                // never catches up.
                GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(OIL_CRATE) == crates);
                // Clears the box slot, count and wait time on the server, and the client's box
                // drop, so later tests start with no box.
                user.DropBoxes[0] = null;
                user.DropBoxCount = 0;
                user.DropBoxWaitTime = 0;
                NrTSingleton<User>.Instance.ClearDropBoxDrop();
                GameSession.Home();
            }
        }

        [Fact]
        public void LastWeeksRankingShowsTheWeekThatPassed()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser rival = GameSession.Servers.Game.SignInWithoutClient("lastweek-rival");
            try
            {
                // Both players' week's points belong to last week: the week passes on the ranking's request.
                long lastWeek = Servers.GameServer.WeekStart() - 7 * 86400;
                user.DailyEventWeeklyPoint = 500;
                rival.DailyEventWeeklyPoint = 800;
                user.DailyEventWeek = rival.DailyEventWeek = lastWeek;
                GameSession.Run("click MainButton_02", "wait 10", "click Bm_Button_2_02");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Event_2/Button_Event") != null));
                GameSession.Run("click GridItem_Event_2/Button_Event");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventDetailDailyDlg/EventInfo/Button_Link_Rank_Week") != null));
                GameSession.Run("click Button_Link_Rank_Week");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("EventRankDlg/Btn_Tab3") != null));
                // The ranking's request moves the old week's points into DailyEventLastWeekPoint
                // and starts the week at 0.
                Assert.Equal(0, user.DailyEventWeeklyPoint);
                Assert.Equal(500, user.DailyEventLastWeekPoint);

                // The last ranking's tab: a week ago, the rival first.
                Assert.Contains("  Last ranking\n  My rank: 1\n  Points\n  1 week ago\n  " + rival.NickName + "\n  800\n  " + user.NickName + "\n  500\n",
                    GameSession.Run("click EventRankDlg/Btn_Tab3", "wait 10", "show"));
            }
            finally
            {
                // The last-week points are zeroed and the rival is signed out, even if an
                // assertion failed.
                user.DailyEventLastWeekPoint = rival.DailyEventLastWeekPoint = 0;
                GameSession.Servers.Game.SignOut("lastweek-rival");
                // The game holds no ranking again: the next ranking's link asks the stand-in anew.
                NrTSingleton<RANKING.RankManager>.Instance.ClearEventRankInfos();
                GameSession.Home();
            }
        }
    }
}
