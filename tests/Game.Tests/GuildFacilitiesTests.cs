/*
 * End-to-end guild tests that drive the game client with GameSession script lines ("click",
 * "type", "wait", "show") and check both the screen text and the server state under
 * GameSession.Servers.Game. InHisOwnGuild founds a guild when the player has none, opens the
 * guild's page and closes its building popup, runs the body, and always disbands the guild
 * afterwards. Field tests also return to the territory in their own finally blocks. Screen waits
 * for a form and returns the screen dump; Shop, ToTheField, MoveTo, PlaceFortress, Details,
 * PlaceOutOnTheField and PlaceInTheWaters chain it into longer journeys. Values that tests change
 * on both the server user and the client User singleton, such as honour, food, items and depot
 * counters, are set on both and put back where other tests depend on them.
 */
using System;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The guild's facilities, from the guild's page. Each test founds its own guild (as
    /// the founding form sends it) and disbands it, as the others expect the player with none.
    /// </summary>
    public class GuildFacilitiesTests
    {
        /// <summary>
        /// These item kinds are removed from the server user's items before the purchase and given
        /// back negatively afterwards, so their counts are exact.
        /// </summary>
        const int FOOD_CRATE = 1011, IRON_CRATE = 1021;

        /// <summary>Runs the lines, waits for the form and returns the screen.</summary>
        static string Screen(string form, params string[] lines)
        {
            // WaitFor polls the predicate and returns whether it came true. The failure message
            // carries the current screen dump, so a missing form shows what was open instead.
            GameSession.Run(lines);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(form) != null), form + " did not open:\n" + GameSession.Show());
            // A short wait after the form appears lets its text fill in before the dump is taken.
            return GameSession.Run("wait 5", "show");
        }

        /// <summary>The player's honour points, on the stand-in and in the game (a test's own setup).</summary>
        static void SetHonor(long points)
        {
            // The server's user and the client's User singleton each hold a copy. Setting both
            // keeps the shop's display and the server's price check on the same starting value.
            GameSession.User.HonorPoint = points;
            NrTSingleton<User>.Instance.HonorPoint = points;
        }

        /// <summary>Runs the test on the guild's page of the player's own guild.</summary>
        static void InHisOwnGuild(Action test)
        {
            GameSession.Home();
            // Gold is raised to at least 100 on both sides, and a larger amount already held is
            // kept.
            GameSession.User.Gold = NrTSingleton<User>.Instance.Gold = Math.Max(NrTSingleton<User>.Instance.Gold, 100);
            // The create request goes out only when the client sees no guild. Either way, the next
            // line waits until the client has a guild ID.
            if (NrTSingleton<User>.Instance.GUILDID == 0)
                NFlatBufferBuilder.SendBytes<GS_GUILD_CREATE_REQ>(ePACKET_ID.GS_GUILD_CREATE_REQ, ePACKET_ID.GS_GUILD_CREATE_ACK, () => GS_GUILD_CREATE_REQ.CreateGS_GUILD_CREATE_REQ(NFlatBufferBuilder.FBB,
                    GS_GUILD_CREATE_REQ.CreateGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes("Harbourmen")), GS_GUILD_CREATE_REQ.CreateGuildNickNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes("HBM"))));
            Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID != 0));
            try
            {
                // The guild's page first shows the Popup_GuildBuild guide, which is closed here so
                // every body starts on the bare page.
                Screen("GuildMenuDlg_new", "click MainBottomDlg/Button_Guild");
                GameSession.Run("wait 20", "click Popup_GuildBuild/Button_x", "wait 5");
                test();
            }
            finally
            {
                // This is in finally, so the guild is disbanded even after a failed assertion, and
                // the next test again finds the player without one.
                NFlatBufferBuilder.SendBytes<GS_GUILD_DELETE_REQ>(ePACKET_ID.GS_GUILD_DELETE_REQ, ePACKET_ID.GS_GUILD_DELETE_ACK, () => GS_GUILD_DELETE_REQ.CreateGS_GUILD_DELETE_REQ(NFlatBufferBuilder.FBB, 0));
                // The wait's result is not asserted, so cleanup never throws over the body's own
                // failure.
                GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID == 0);
                GameSession.Home();
            }
        }

        /// <summary>The guild shop, from the guild's page, once its goods are listed.</summary>
        static string Shop()
        {
            Screen("GuildMarketDlg", "click GuildMenuDlg_new/Button_Alli");
            // The shop counts as loaded only once the fourth slot's item sprite exists, so the
            // later reads of slots 1 and 2 find their text.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GuildMarketDlg/Button_Blue_04/Sprite_Item_04") != null), GameSession.Show());
            return GameSession.Run("wait 5", "show");
        }

        [Fact]
        public void TwoGoodsAreBoughtInTheGuildShopWithHonourPoints()
        {
            InHisOwnGuild(() =>
            {
                Servers.GameUser user = GameSession.User;
                user.Items.Remove(FOOD_CRATE);
                user.Items.Remove(IRON_CRATE);
                // With 300 points, both goods can be afforded: 300 − 100 = 200 after the food
                // crates, then 200 − 150 = 50 after the iron crate.
                SetHonor(300);
                string shop = Shop();
                Assert.Contains("  My honour points\n  300\n", shop);
                Assert.Contains("/Button_Blue_01/Sprite_Item_01\n  Food crate x 2\n  100\n", shop);
                Assert.Contains("/Button_Blue_02/Sprite_Item_02\n  Iron crate x 1\n  150\n", shop);

                GameSession.Run("click GuildMarketDlg/Button_Blue_01");
                // The second click is sent only after the first purchase lands, so the two
                // deductions cannot overlap.
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.HonorPoint == 200), GameSession.Show());
                GameSession.Run("click GuildMarketDlg/Button_Blue_02");
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.HonorPoint == 50), GameSession.Show());
                shop = GameSession.Run("wait 5", "show");
                Assert.Contains("  My honour points\n  50\n", shop);
                Assert.Contains("PopUpAlarmDlg\n  Bought: Iron crate x 1\n", shop);
                // The server side agrees: 50 honour left, 2 food crates and 1 iron crate.
                Assert.Equal(new object[] { 50L, 2, 1 }, new object[] { user.HonorPoint, user.Items[FOOD_CRATE], user.Items[IRON_CRATE] });

                // A free refresh (the first of GuildShopInfo's two) puts new goods on sale.
                long gold = user.Gold;
                GameSession.Run("click GuildMarketDlg/Free/Button_Renewal_01");
                Assert.True(GameSession.WaitFor(() => user.GuildShopRefreshCount == 1 && Player.Commands.Show().Contains("New goods are on sale.")), GameSession.Show());
                // The refresh is free, so gold must be exactly what it was before the click.
                Assert.Equal(gold, user.Gold);

                // The inventory holds them.
                GameSession.Home();
                string items = GameSession.Run("click MainBottomDlg/Button_Item", "wait 10", "show");
                // The client's inventory counts must match what the server handed out.
                Assert.Equal(new[] { 2, 1 }, new[] { NrTSingleton<Inventory>.Instance.GetItemNum(FOOD_CRATE), NrTSingleton<Inventory>.Instance.GetItemNum(IRON_CRATE) });
                Assert.Contains("\n  1K\n  2\n", items);
                foreach (int kind in new[] { FOOD_CRATE, IRON_CRATE })
                {
                    GameSession.Servers.Game.GiveItem(user, kind, -user.Items[kind]); // the inventory as the other tests expect it
                    // The key is removed after the negative gift, so a later read finds no entry
                    // rather than a zero.
                    user.Items.Remove(kind);
                }
                Assert.Empty(GameSession.Exceptions);
            });
        }

        [Fact]
        public void AGoodIsNotBoughtWithoutTheHonourPoints()
        {
            InHisOwnGuild(() =>
            {
                // Zero points cannot pay the 100 the first slot cost in the test above, so the
                // purchase is refused.
                SetHonor(0);
                Shop();
                string screen = Screen("PopUpAlarmDlg", "click GuildMarketDlg/Button_Blue_01");
                Assert.Contains("PopUpAlarmDlg\n  Not enough honour points.\n", screen);
                // The refusal also opens the honour points guide, dumped on the same screen.
                Assert.Contains("ItemHelpGuideDlg\n  [button] ItemHelpGuideDlg/Back_Collider\n  [button] ItemHelpGuideDlg/Button_x\n  Guide\n  Honour points\n", screen);
                Assert.False(GameSession.User.GuildShopSlots == null);
                // The server still holds the shop's slots and has taken nothing from the 0 points.
                Assert.Equal(0, GameSession.User.HonorPoint);
                Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            });
        }

        [Fact]
        public void TheMasterStartsAResearchAndTheGiftsRaiseIt()
        {
            InHisOwnGuild(() =>
            {
                Servers.GameUser user = GameSession.User;
                Servers.GameServer.GuildResearch research = GameSession.Servers.Game.Researches(user.GuildID)[20001];
                // 5,000 food covers the two gifts of 1,000 made below, on both sides.
                user.Food = NrTSingleton<User>.Instance.Food = 5000;
                // Food and honour are saved here so the end state can be checked as differences.
                long food = user.Food, honor = user.HonorPoint;
                // NODE clicks the tree's first node. GIVE clicks the support button of the first
                // row in the research detail's list.
                const string NODE = "click Button_Group/Button_Temp(Clone)", GIVE = "click GridItem_GuildResearchDetailList_0/Button_Support";
                Assert.Contains("Button_Temp(Clone)\n  Naval gunnery\n  0/2\n", Screen("GuildResearchDlg_new", "click GuildMenuDlg_new/Button_Research"));
                Assert.Contains("  Naval gunnery\n  Raises the attack of the guild's ships.\n  0/2\n", Screen("GuildDetailDlgDisabled", NODE));

                // The master starts it; each gift of 1,000 food fills half of what level 1 needs.
                GameSession.Run("click GuildDetailDlgDisabled/Research_Open/Sprite_Open");
                // Starting the research sets the server's State to 1 and closes the detail dialog.
                Assert.True(GameSession.WaitFor(() => research.State == 1 && Player.Commands.Find("GuildDetailDlgDisabled") == null), GameSession.Show());
                Assert.Contains("PopUpAlarmDlg\n  Naval gunnery: the guild researches it.\n", GameSession.Run("wait 5", "show"));
                // Level 1 needs 2,000 food and each gift is 1,000, so two gifts complete it.
                Assert.Contains("  0/2,000\n  [button] GuildResearchDetailDlg2/ScrollView_Support/Grid_Support/GridItem_GuildResearchDetailList_0/Button_Support\n  1,000\n",
                    Screen("GuildResearchDetailDlg2", NODE));
                // The master asks the members for help with it; then gives himself.
                GameSession.Run("click GuildResearchDetailDlg2/Button_Request");
                // A non-zero request time shows the server recorded the master's request for help
                // with this research.
                Assert.True(GameSession.WaitFor(() => GameSession.Servers.Game.SupportRequestTime(user.GuildID, 1, 20001, 0) != 0));
                GameSession.Run(GIVE);
                // Each gift is awaited before the next one is sent, so the food total is seen at
                // 1,000 before it reaches 2,000.
                Assert.True(GameSession.WaitFor(() => research.Food == 1000), GameSession.Show());
                Assert.Contains("  1,000/2,000\n", GameSession.Run("wait 5", "show"));
                GameSession.Run(GIVE);
                Assert.True(GameSession.WaitFor(() => research.Level == 1), GameSession.Show());
                string tree = GameSession.Run("wait 5", "show");
                Assert.Contains("Button_Temp(Clone)\n  Naval gunnery\n  1/2\n", tree);
                Assert.Contains("PopUpAlarmDlg\n  Naval gunnery: research complete.\n", tree);
                // After two gifts, food is 2,000 lower, honour is 20 higher and the research is at
                // level 1.
                Assert.Equal(new object[] { food - 2000, honor + 20, (short)1 }, new object[] { user.Food, user.HonorPoint, research.Level });
                // The tree's second node (its path the first's, `#2` after it) is Armour plating: the master starts it.
                Assert.Contains("  Armour plating\n", Screen("GuildDetailDlgDisabled", NODE + "#2"));
                // The second node is started with the same button, and its own server entry moves
                // to State 1.
                GameSession.Run("click GuildDetailDlgDisabled/Research_Open/Sprite_Open");
                Assert.True(GameSession.WaitFor(() => GameSession.Servers.Game.Researches(user.GuildID)[20002].State == 1), GameSession.Show());
                Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            });
        }

        // A research at its top level opens its master details; the cross closes them.
        [Fact]
        public void AResearchAtItsTopLevelShowsItsMasterDetails()
        {
            InHisOwnGuild(() =>
            {
                // The level is raised on the server directly, so the guild's page is left and
                // opened again before the tree is read.
                GameSession.Servers.Game.Researches(GameSession.User.GuildID)[20001].Level = 2;
                GameSession.Run("click GuildMenuDlg_new/Button_Return", "wait 30");
                Screen("GuildMenuDlg_new", "click MainBottomDlg/Button_Guild");
                GameSession.Run("wait 20", "click Popup_GuildBuild/Button_x", "wait 5");
                Assert.Contains("Button_Temp(Clone)\n  Naval gunnery\n  2/2\n", Screen("GuildResearchDlg_new", "click GuildMenuDlg_new/Button_Research"));
                // At 2/2, clicking the node opens GuildDetailMaster_2 rather than
                // GuildDetailDlgDisabled.
                Assert.Contains("GuildDetailMaster_2\n  [button] GuildDetailMaster_2/Back_Collider\n  [button] GuildDetailMaster_2/Button_x\n  Naval gunnery\n  2/2\n",
                    Screen("GuildDetailMaster_2", "click Button_Group/Button_Temp(Clone)"));
                GameSession.Run("click GuildDetailMaster_2/Button_x");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GuildDetailMaster_2") == null));
                Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            });
        }

        [Fact]
        public void AMembersWorkIsHelpedAndShortened()
        {
            // GameSession.Start comes first so the server object exists before the body signs in a
            // second user.
            GameSession.Start();
            Servers.GameServer server = GameSession.Servers.Game;
            InHisOwnGuild(() =>
            {
                // The second user has no client. He is signed out in the inner finally, before the
                // outer one disbands the guild.
                Servers.GameUser second = server.SignInWithoutClient("guild-helped");
                try
                {
                    // A second member joins and asks for help with his farm's upgrade (his own work, set here).
                    FlatBufferBuilder fbb = new FlatBufferBuilder(32);
                    // He applies with the master's guild ID, and the test goes on without waiting
                    // for the application itself.
                    fbb.Finish(GS_GUILD_MEMBER_APPLY_REQ.CreateGS_GUILD_MEMBER_APPLY_REQ(fbb, GameSession.User.GuildID).Value);
                    server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_APPLY_REQ, fbb);
                    long end = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
                    // The work began an hour ago and ends an hour from now, so a one-minute help
                    // cannot complete it.
                    Servers.GameUser.Work work = new Servers.GameUser.Work { Idx = 9001, CommandType = 2, Kind = 2, Level = 2, StartTime = end - 3600, CompleteTime = end };
                    second.Works[work.Idx] = work;
                    fbb = new FlatBufferBuilder(32);
                    fbb.Finish(GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(fbb, work.Idx).Value);
                    server.Request(second, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, fbb);
                    // The client's guild manager lists the request once the server has passed it
                    // on.
                    Assert.True(GameSession.WaitFor(() => NrTSingleton<GuildManager>.Instance.GetWorkCount() == 1));

                    // His work is listed; one help takes a minute (GuildWorkSupportTime) off it.
                    Assert.Contains("  " + second.NickName + "\n  0 / 1\n  [button] GuildCooperationDlg/Scroll_Timesupport/ScrollView_Timesupport/Grid_Timesupport/GridItem_Timesupport_0/Button_Support\n",
                        Screen("GuildCooperationDlg", "click GuildMenuDlg_new/Button_Cooperation"));
                    GameSession.Run("click GridItem_Timesupport_0/Button_Support");
                    // One help moves the completion time 60 seconds earlier than end.
                    Assert.True(GameSession.WaitFor(() => work.CompleteTime == end - 60), GameSession.Show());
                    string screen = GameSession.Run("wait 10", "show");
                    Assert.Contains("PopUpAlarmDlg\n  You helped 1 works.\n", screen);
                    // A helped work leaves the list, so its row is gone from the screen.
                    Assert.DoesNotContain("GridItem_Timesupport_0", screen);
                }
                finally
                {
                    FlatBufferBuilder fbb = new FlatBufferBuilder(32);
                    // His guild ID and uid are read from the server user, so he leaves whatever
                    // guild the server put him in.
                    fbb.Finish(GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(fbb, second.GuildID, second.Uid).Value);
                    server.Request(second, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ, fbb);
                    server.SignOut("guild-helped");
                }
            });
        }
    
        /// <summary>
        /// On the sea field at the cell, the guild's page
        /// shows the headquarters' guide; its button takes the officer to place the fortress there.
        /// </summary>
        static string PlaceFortress(string x, string y)
        {
            // Without this reset, a second call on the same day would not see the Popup_GuildBuild
            // guide opened on the next line.
            NrTSingleton<User>.Instance._guildBuildingGuideOneDayTime = 0; // the guide shows once a day
            ToTheField(x, y);
            Screen("Popup_GuildBuild", "click MainBottomDlg/Button_Guild");
            // The confirm screen shows the target cell, and it must be the one typed into the
            // coordinate dialog.
            string field = Screen("GuildBuilding/Button_Confirm", "click Popup_GuildBuild/Button_Build");
            Assert.Contains("X: " + x + " Y: " + y, field);
            // The returned screen is taken after confirming, so it holds any refusal popup, as the
            // isle test reads.
            return GameSession.Run("click GuildBuilding/Button_Confirm", "wait 5", "show");
        }

        /// <summary>The sea field, the camera on the cell.</summary>
        static void ToTheField(string x, string y)
        {
            GameSession.Run("click MainBottomDlg/Button_Convert");
            // Convert switches away from the territory. The field counts as ready once the
            // territory stage has ended and the coordinate button exists.
            Assert.True(GameSession.WaitFor(() => !GameMain.IsTerritoryStage && Player.Commands.Find("MainBottomDlg/Button_Coordinate") != null));
            GameSession.Run("wait 10");
            MoveTo(x, y);
        }

        static void MoveTo(string x, string y)
        {
            // X and Y are typed into the coordinate dialog and the camera moves there. The long
            // wait lets the field around the new point load.
            GameSession.Run("click MainBottomDlg/Button_Coordinate", "wait 5", "type CoordinateDlg/Input_X " + x, "type CoordinateDlg/Input_Y " + y, "click CoordinateDlg/Button_Move", "wait 30");
        }

        static void BackHome()
        {
            // Every form is closed before converting, and then the territory stage is awaited, so
            // the next test starts at home.
            UIFormManager.Instance.CloseAllForms();
            GameSession.Run("click MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage));
        }

        [Fact]
        public void TheMasterPlacesTheGuildFortressOnTheField()
        {
            // The guild's ID is kept outside the lambda so the last assertion can check it after
            // InHisOwnGuild has disbanded the guild.
            long guild = 0;
            InHisOwnGuild(() =>
            {
                try
                {
                    PlaceFortress("64", "40");
                    Servers.GameServer.GuildBuilding fortress = null;
                    Assert.True(GameSession.WaitFor(() => (fortress = GameSession.Servers.Game.GuildBuildings.Find(b => b.GuildID == GameSession.User.GuildID)) != null), GameSession.Show());
                    // The values are boxed into object arrays, so x and y are compared as shorts,
                    // and an int 64 would not equal a boxed short 64.
                    Assert.Equal(new object[] { 1401, 1, (short)64, (short)40 }, new object[] { fortress.Kind, fortress.Level, fortress.X, fortress.Y });
                    guild = fortress.GuildID;
                    // It stands on the field, and the guild's chat tells of it.
                    Assert.True(GameSession.WaitFor(() => FieldMapManager.Get(GameLogic.Field.FieldType.PVP).fManager.GetFieldObject(64, 40) != null));
                    // The title carries the guild's nickname, given at founding, in brackets
                    // before the building's name.
                    Assert.Equal("[HBM]Guild fortress", FieldMapManager.Get(GameLogic.Field.FieldType.PVP).fManager.GetFieldObject(64, 40).foBuild.title);
                    Assert.Contains("  Captain10001 placed the [url= 0][u][A5E945]Guild fortress[/u][-][/url].\n", GameSession.Run("wait 5", "show"));
                    // Durability is shown full, 10.0K of 10.0K, on a fortress just placed.
                    Assert.Contains("GuildFortDlg\n  [button] GuildFortDlg/Back_Collider\n  [button] GuildFortDlg/Button_x\n  Guild fortress\n  Durability 10.0K/10.0K\n  Effects\n", Details("64", "40"));
                    Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
                }
                finally
                {
                    BackHome();
                }
            });
            // The disbanded guild's fortress leaves the field.
            Assert.DoesNotContain(GameSession.Servers.Game.GuildBuildings, b => b.GuildID == guild);
        }

        /// <summary>The fortress on the cell touched (the camera two cells off, as it stands on the point it looks at): its details.</summary>
        static string Details(string x, string y)
        {
            MoveTo(x, (int.Parse(y) - 2).ToString());
            // After the coordinate dialog closes, the click lands on the field object named
            // GuildBuilding.
            GameSession.Run("click CoordinateDlg/Button_Close", "wait 5", "click FieldObject/GuildBuilding");
            // Menu5 must be labelled Details before it is clicked.
            Assert.Contains("  [button] MainFieldSelectDlg/Button_Menu5\n  Details\n", Screen("MainFieldSelectDlg/Button_Menu5"));
            return Screen("GuildFortDlg", "click MainFieldSelectDlg/Button_Menu5");
        }

        [Fact]
        public void TheMasterDrawsTheFortressBack()
        {
            InHisOwnGuild(() =>
            {
                try
                {
                    PlaceFortress("70", "40");
                    Assert.True(GameSession.WaitFor(() => FieldMapManager.Get(GameLogic.Field.FieldType.PVP).fManager.GetFieldObject(70, 40) != null));
                    Details("70", "40");
                    Assert.Contains("  Draw the guild fortress back from the field?\n", Screen("MessageBoxDlg", "click GuildFortDlg/Button_Remove"));
                    GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Yes");
                    // Confirming the removal takes the object off the field, out of the server's
                    // list, and leaves the client's status for kind 1401 as NO_LOCATION.
                    Assert.True(GameSession.WaitFor(() => FieldMapManager.Get(GameLogic.Field.FieldType.PVP).fManager.GetFieldObject(70, 40) == null), GameSession.Show());
                    Assert.DoesNotContain(GameSession.Servers.Game.GuildBuildings, b => b.GuildID == GameSession.User.GuildID);
                    Assert.Equal((byte)DEFINE.FIELD_OBJECT_GUILD_STATUS.NO_LOCATION, NrTSingleton<GuildManager>.Instance.GetBuildInfoFromKind(1401).Status);
                    Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
                }
                finally
                {
                    BackHome();
                }
            });
        }

        /// <summary>The master shares the guild's funds only when it holds enough (ConstInfo's conditions); a new guild holds none.</summary>
        [Fact]
        public void TheFundsAreNotSharedBelowTheCondition()
        {
            InHisOwnGuild(() =>
            {
                Screen("GuildStatisticsDlg", "click GuildMenuDlg_new/Button_GuildStats");
                string screen = Screen("MessageBoxDlg", "click GuildStatisticsDlg/Tab_Contribution", "wait 5", "click Contribution/Button_Distribution");
                // A new guild holds no funds, so sharing is refused with the notice of the
                // thresholds.
                Assert.Contains("  Notice\n  The funds are shared once the guild holds 10000 funds and 1000 contribution.\n", screen);
                GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm");
                Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            });
        }

        [Fact]
        public void TheFortressIsNotPlacedOnTheIsle()
        {
            InHisOwnGuild(() =>
            {
                try
                {
                    // The user's own cell already holds his territory, so placing the fortress
                    // there is refused and no building is added.
                    Assert.Contains("PopUpAlarmDlg\n  Nothing can be built there.\n", PlaceFortress(GameSession.User.CellX.ToString(), GameSession.User.CellY.ToString()));
                    Assert.DoesNotContain(GameSession.Servers.Game.GuildBuildings, b => b.GuildID == GameSession.User.GuildID);
                }
                finally
                {
                    BackHome();
                }
            });
        }
    
        [Fact]
        public void TheBuildingListsDepotIsNotPlacedOutOfTheGuildsWaters()
        {
            InHisOwnGuild(() =>
            {
                try
                {
                    // Without a fortress the guild has no waters, so the depot cannot be placed at
                    // 64:40.
                    ToTheField("64", "40");
                    // The list of the guild's buildings: the depot's five places, one open to the
                    // guild (GuildBuildCountDepot), the others waiting for the research.
                    Screen("GuildBuildingListDlg_new", "click MainBottomDlg/Button_Guild", "wait 20", "click Popup_GuildBuild/Button_x", "click GuildMenuDlg_new/Button_Building");
                    // Row 0 of the building list is the depot. Its arrow opens the depot's places.
                    string list = GameSession.Run("click GridItem_GuildBuildList_0/Button_Arrow", "wait 10", "show");
                    Assert.Contains("  Guild depot 1\n  [button] GuildBuildingListDlg_new/ScrollView_BuildingList/Grid_BuildingList/GridItem_GuildBuildList_0/ExtensionWindow/ExtensionWindow0/GuildBuild/NoBuild/Button_Build\n  Deploy\n  Not placed yet.\n", list);
                    // The places beyond the open one are locked behind Armour plating level 1.
                    Assert.Contains("  Deploy\n  Needs Armour plating Lv.1\n", list);
                    // A depot stands only in the guild's waters, and the guild holds none.
                    Screen("GuildBuilding/Button_Confirm", "click GuildBuild/NoBuild/Button_Build");
                    // The deploy is refused on confirmation, and the server's list stays without
                    // the guild's building.
                    Assert.Contains("PopUpAlarmDlg\n  Build it inside the guild's waters.\n", GameSession.Run("click GuildBuilding/Button_Confirm", "wait 5", "show"));
                    Assert.DoesNotContain(GameSession.Servers.Game.GuildBuildings, b => b.GuildID == GameSession.User.GuildID);
                    Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
                }
                finally
                {
                    BackHome();
                }
            });
        }
    
        /// <summary>
        /// On the field at the cell, the building list's row (its first place) deployed there; then
        /// the building, on the field, touched and its details opened.
        /// </summary>
        static string PlaceOutOnTheField(int row, string name, short x, short y, string details)
        {
            ToTheField(x.ToString(), y.ToString());
            Screen("GuildBuildingListDlg_new", "click MainBottomDlg/Button_Guild", "wait 20", "click Popup_GuildBuild/Button_x", "click GuildMenuDlg_new/Button_Building");
            // The row's first place must be listed as not placed, with its Deploy button at the
            // row's path.
            Assert.Contains("  " + name + " 1\n  [button] GuildBuildingListDlg_new/ScrollView_BuildingList/Grid_BuildingList/GridItem_GuildBuildList_" + row + "/ExtensionWindow/ExtensionWindow0/GuildBuild/NoBuild/Button_Build\n  Deploy\n  Not placed yet.\n",
                GameSession.Run("click GridItem_GuildBuildList_" + row + "/Button_Arrow", "wait 10", "show"));
            Assert.Contains("X: " + x + " Y: " + y, Screen("GuildBuilding/Button_Confirm", "click GuildBuild/NoBuild/Button_Build"));
            GameSession.Run("click GuildBuilding/Button_Confirm");
            Servers.GameServer.GuildBuilding building = null;
            // No fortress is placed in these tests, so the guild's only building on the server is
            // the one just deployed.
            Assert.True(GameSession.WaitFor(() => (building = GameSession.Servers.Game.GuildBuildings.Find(b => b.GuildID == GameSession.User.GuildID)) != null), GameSession.Show());
            Assert.Equal(new object[] { x, y }, new object[] { building.X, building.Y });
            Assert.True(GameSession.WaitFor(() => FieldMapManager.Get(GameLogic.Field.FieldType.PVP).fManager.GetFieldObject(x, y) != null));
            // The camera is moved two cells short of the building, then the dialog is closed and
            // the object clicked.
            MoveTo(x.ToString(), (y - 2).ToString());
            GameSession.Run("click CoordinateDlg/Button_Close", "wait 5", "click FieldObject/GuildBuilding");
            Screen("MainFieldSelectDlg/Button_Menu5");
            // The details form's name differs for each building, so the caller passes it in.
            return Screen(details, "click MainFieldSelectDlg/Button_Menu5");
        }

        [Fact]
        public void TheMasterPlacesTheGuildRadarOutOnTheField()
        {
            InHisOwnGuild(() =>
            {
                try
                {
                    // The radar stands out of the guild's waters (one a guild, GuildBuildCountRadar);
                    // its details: its scan every 10 minutes (Value1[0]); the guild's own withdraws it.
                    Assert.Contains("GuildRadarDlg\n  [button] GuildRadarDlg/Back_Collider\n  [button] GuildRadarDlg/Button_X\n  Guild radar\n  The radar watches the sea around it for the guild.\n  Scan every\n  00:10:00\n  [button] GuildRadarDlg/Button_Remove\n",
                        PlaceOutOnTheField(5, "Guild radar", 60, 50, "GuildRadarDlg"));
                    // The radar's kind on the server is 1701, which the removal below checks again
                    // on the client.
                    Assert.Equal(1701, GameSession.Servers.Game.GuildBuildings.Find(b => b.GuildID == GameSession.User.GuildID).Kind);
                    // Withdrawn: off the field, the guild's again, not placed.
                    Assert.Contains("  Withdraw this building from the field?\n", Screen("MessageBoxDlg", "click GuildRadarDlg/Button_Remove"));
                    GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Yes");
                    // The withdrawal takes the object off the field and out of the server's list,
                    // and the client marks kind 1701 as not placed.
                    Assert.True(GameSession.WaitFor(() => FieldMapManager.Get(GameLogic.Field.FieldType.PVP).fManager.GetFieldObject(60, 50) == null), GameSession.Show());
                    Assert.DoesNotContain(GameSession.Servers.Game.GuildBuildings, b => b.GuildID == GameSession.User.GuildID);
                    Assert.Equal((byte)DEFINE.FIELD_OBJECT_GUILD_STATUS.NO_LOCATION, NrTSingleton<GuildManager>.Instance.GetBuildInfoFromKind(1701).Status);
                    Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
                }
                finally
                {
                    BackHome();
                }
            });
        }

        [Fact]
        public void TheMasterLaysANavalMineOutOnTheField()
        {
            InHisOwnGuild(() =>
            {
                try
                {
                    // One a guild (GuildBuildCountMine); its details: its damage and reload (Value1).
                    Assert.Contains("GuildMineDlg\n  [button] GuildMineDlg/Back_Collider\n  [button] GuildMineDlg/Button_X\n  Naval mine\n  The mine strikes the enemy fleets that sail over it.\n  Damage\n  15-5%\n",
                        PlaceOutOnTheField(4, "Naval mine", 56, 50, "GuildMineDlg"));
                    // The rest of the mine's dialog is read from a second dump of the same screen.
                    Assert.Contains("  Reloads in\n  00:05:00\n  [button] GuildMineDlg/Button_Remove\n", GameSession.Run("show"));
                    Assert.Equal(1601, GameSession.Servers.Game.GuildBuildings.Find(b => b.GuildID == GameSession.User.GuildID).Kind);
                    Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
                }
                finally
                {
                    BackHome();
                }
            });
        }

        /// <summary>
        /// The fortress placed at 64:40 (its waters five cells around it); then, on the field at the
        /// cell in its waters, the building list's row (its first place) deployed there, the
        /// building (its model) touched and its details opened.
        /// </summary>
        static string PlaceInTheWaters(int row, string name, short x, short y, string model, string details)
        {
            // The plain form builds the row text of an unplaced place and deploys with the
            // standard NoBuild button. The fence's row uses the longer form with its own text and
            // button.
            return PlaceInTheWaters(row, "  " + name + " 1\n  [button] GuildBuildingListDlg_new/ScrollView_BuildingList/Grid_BuildingList/GridItem_GuildBuildList_" + row + "/ExtensionWindow/ExtensionWindow0/GuildBuild/NoBuild/Button_Build\n  Deploy\n  Not placed yet.\n",
                "GuildBuild/NoBuild/Button_Build", name, x, y, model, details);
        }

        /// <summary>As above, the row's place listed as it shows and deployed with its button.</summary>
        static string PlaceInTheWaters(int row, string listed, string deploy, string name, short x, short y, string model, string details)
        {
            // The fortress at 64:40 goes down first, because the other buildings stand only in its
            // waters.
            PlaceFortress("64", "40");
            Assert.True(GameSession.WaitFor(() => FieldMapManager.Get(GameLogic.Field.FieldType.PVP).fManager.GetFieldObject(64, 40) != null), GameSession.Show());
            MoveTo(x.ToString(), y.ToString());
            GameSession.Run("click CoordinateDlg/Button_Close", "wait 5");
            Screen("GuildBuildingListDlg_new", "click MainBottomDlg/Button_Guild", "wait 20", "click Popup_GuildBuild/Button_x", "click GuildMenuDlg_new/Button_Building");
            Assert.Contains(listed, GameSession.Run("click GridItem_GuildBuildList_" + row + "/Button_Arrow", "wait 10", "show"));
            Assert.Contains("X: " + x + " Y: " + y, Screen("GuildBuilding/Button_Confirm", "click " + deploy));
            GameSession.Run("click GuildBuilding/Button_Confirm");
            Servers.GameServer.GuildBuilding building = null;
            // The fortress is also the guild's, so kind 1401 is excluded to find the building just
            // deployed.
            Assert.True(GameSession.WaitFor(() => (building = GameSession.Servers.Game.GuildBuildings.Find(b => b.GuildID == GameSession.User.GuildID && b.Kind != 1401)) != null), GameSession.Show());
            Assert.Equal(new object[] { x, y }, new object[] { building.X, building.Y });
            Assert.True(GameSession.WaitFor(() => FieldMapManager.Get(GameLogic.Field.FieldType.PVP).fManager.GetFieldObject(x, y) != null));
            Assert.Equal("[HBM]" + name, FieldMapManager.Get(GameLogic.Field.FieldType.PVP).fManager.GetFieldObject(x, y).foBuild.title);
            MoveTo(x.ToString(), (y - 2).ToString());
            // Clicking the model must print nothing, so the click finds the object without an
            // error text.
            Assert.Equal("", GameSession.Run("click CoordinateDlg/Button_Close", "wait 5", "click FieldObject/" + model));
            Screen("MainFieldSelectDlg/Button_Menu5");
            return Screen(details, "click MainFieldSelectDlg/Button_Menu5");
        }

        [Fact]
        public void TheMasterPlacesADepotInTheGuildsWaters()
        {
            InHisOwnGuild(() =>
            {
                try
                {
                    // The depot stands only in the guild's waters (the fortress's); its details:
                    // the member's own stock in it (none yet).
                    Assert.Contains("GuildStorageDetailDlg\n  [button] GuildStorageDetailDlg/Back_Collider\n  [button] GuildStorageDetailDlg/Button_x\n  Guild depot\n  It fires on the enemy fleets that sail near it.\n  Your stock\n  0 / 100.0K\n  0\n  0\n  0\n  0\n  [button] GuildStorageDetailDlg/Button_Remove\n",
                        PlaceInTheWaters(0, "Guild depot", 64, 45, "GuildDepot", "GuildStorageDetailDlg"));
                    // The depot's kind on the server is 1411, told apart from the fortress by the
                    // 1401 filter.
                    Assert.Equal(1411, GameSession.Servers.Game.GuildBuildings.Find(b => b.GuildID == GameSession.User.GuildID && b.Kind != 1401).Kind);
                    // Its store: the day's room (the guild's daily limit) and the member's stock in it.
                    GameSession.Run("click GuildStorageDetailDlg/Button_x", "wait 5", "click FieldObject/GuildDepot");
                    // Menu3 opens the store. Nothing has been stored today against the guild's
                    // 10,000 limit.
                    Assert.Contains("GuildStorageDlg\n  [button] GuildStorageDlg/Back_Collider\n  [button] GuildStorageDlg/Button_x\n  Stored today: 0 / 10,000\n  Your stock\n  0\n",
                        Screen("GuildStorageDlg", "wait 5", "click MainFieldSelectDlg/Button_Menu3"));
                    Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
                }
                finally
                {
                    BackHome();
                }
            });
        }

        /// <summary>
        /// Food stored in the depot sails there and leaves the lord for his stock in it; Take out
        /// brings it back the same way (each trip twice the cells in seconds, as the dialogs show).
        /// </summary>
        [Fact]
        public void FoodStoredInTheDepotComesBackByTakeOut()
        {
            InHisOwnGuild(() =>
            {
                Servers.GameUser user = GameSession.User;
                try
                {
                    PlaceInTheWaters(0, "Guild depot", 64, 45, "GuildDepot", "GuildStorageDetailDlg");
                    // 10,000 food on both sides, so the two 250 loads and the 500 taken back can
                    // be checked exactly.
                    user.Food = NrTSingleton<User>.Instance.Food = 10000;
                    GameSession.Run("click GuildStorageDetailDlg/Button_x", "wait 5", "click FieldObject/GuildDepot");
                    Screen("GuildStorageDlg", "wait 5", "click MainFieldSelectDlg/Button_Menu3");
                    GameSession.Run("type GuildStorageDlg/Label_FoodNum 250", "wait 5", "click GuildStorageDlg/Button_Storage");
                    // Storing sends a fleet, and the second load is typed only once the first
                    // fleet exists.
                    Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 1), GameSession.Show());
                    Screen("GuildStorageDlg", "click FieldObject/GuildDepot", "wait 5", "click MainFieldSelectDlg/Button_Menu3");
                    GameSession.Run("type GuildStorageDlg/Label_FoodNum 250", "wait 5", "click GuildStorageDlg/Button_Storage");
                    // Both fleets sail to the depot: a third is refused with the limit's box (2 now, 5 by research) before they get there.
                    Assert.True(GameSession.WaitFor(() => Territory.Instance.GetFieldWorkUICount() == 2), GameSession.Show());
                    Assert.Contains("  Fleet limit\n  All your fleets are at sea: you may send 2 fleets at once. Research at the Royal Society raises it to 5.\n",
                        Screen("MessageBoxDlg", "click FieldObject/GuildDepot", "wait 5", "click MainFieldSelectDlg/Button_Menu3"));
                    // The limit's box must come while the fleets are still sailing, with nothing
                    // in the depot yet.
                    Assert.True(user.DepotStock[0] == 0 && user.Fleets.Count == 2, "the fleets reached the depot before the limit's box");
                    UIFormManager.Instance.CloseAllForms();
                    // Both loads arrive: 250 + 250 = 500 in stock, with up to 60 allowed for the
                    // trips.
                    Assert.True(GameSession.WaitFor(() => user.DepotStock[0] == 500, 60), GameSession.Show());
                    Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains("PopUpAlarmDlg\n  The resources are stored in the guild depot.\n")));
                    // The food has left the lord on both sides, and today's stored count for food
                    // (index 0) is 500.
                    Assert.True(user.Food == 9500 && NrTSingleton<User>.Instance.Food == 9500 && user.DepotStoredToday[0] == 500);
                    Assert.Contains("  Your stock\n  500 / 100.0K\n  500\n", Screen("GuildStorageDetailDlg", "click FieldObject/GuildDepot", "wait 5", "click MainFieldSelectDlg/Button_Menu5"));

                    GameSession.Run("click GuildStorageDetailDlg/Button_x", "wait 5");
                    // The fleets must be home before the take-out, so the fleet limit does not
                    // refuse it.
                    Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 0, 60));
                    GameSession.Run("click FieldObject/GuildDepot");
                    Assert.Contains("  Your stock\n  500\n", Screen("GuildWithdrawDlg/Button_WithDraw", "wait 5", "click MainFieldSelectDlg/Button_Menu2"));
                    GameSession.Run("type GuildWithdrawDlg/Label_FoodNum 500", "wait 5", "click GuildWithdrawDlg/Button_WithDraw");
                    // Taking out all 500 empties the stock, and food returns to 10,000 on both
                    // sides.
                    Assert.True(GameSession.WaitFor(() => user.DepotStock[0] == 0, 60), GameSession.Show());
                    Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains("PopUpAlarmDlg\n  The resources are taken out of the guild depot.\n")));
                    Assert.True(user.Food == 10000 && NrTSingleton<User>.Instance.Food == 10000);
                    Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 0, 60));
                    Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
                }
                finally
                {
                    // Fleets still at sea after a failure are waited for before the counters are
                    // cleared and the user goes home.
                    GameSession.WaitFor(() => user.Fleets.Count == 0, 60);
                    System.Array.Clear(user.DepotStoredToday, 0, 4); // the others' depot has stored nothing today
                    BackHome();
                }
            });
        }

        [Fact]
        public void TheMasterPlacesACannonTowerInTheGuildsWaters()
        {
            InHisOwnGuild(() =>
            {
                try
                {
                    // Its details: its damage to ships and to troops and its reload (Value1).
                    Assert.Contains("GuildCannonDlg\n  [button] GuildCannonDlg/Back_Collider\n  [button] GuildCannonDlg/Button_X\n  Guild cannon tower\n  It fires on the enemy fleets that sail near it.\n  Damage\n  900\n  Damage to troops\n  300\n  Reloads in\n  00:02:00\n  [button] GuildCannonDlg/Button_Remove\n",
                        PlaceInTheWaters(1, "Guild cannon tower", 64, 45, "GuildCannonTower", "GuildCannonDlg"));
                    // The cannon tower's kind on the server is 1421.
                    Assert.Equal(1421, GameSession.Servers.Game.GuildBuildings.Find(b => b.GuildID == GameSession.User.GuildID && b.Kind != 1401).Kind);
                    Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
                }
                finally
                {
                    BackHome();
                }
            });
        }

        [Fact]
        public void TheMasterPlacesABuoyInTheGuildsWaters()
        {
            InHisOwnGuild(() =>
            {
                try
                {
                    // Its details: its durability; the guild's own may withdraw it.
                    Assert.Contains("GuildBuoyDlg\n  [button] GuildBuoyDlg/Back_Collider\n  [button] GuildBuoyDlg/Button_x\n  Guild buoy\n  Durability 800/800\n  Effects\n  The guild's waters spread around its fortress.\n  [button] GuildBuoyDlg/Button_Remove\n",
                        PlaceInTheWaters(2, "Guild buoy", 64, 45, "GuildBuoy", "GuildBuoyDlg"));
                    // The buoy's kind on the server is 1431.
                    Assert.Equal(1431, GameSession.Servers.Game.GuildBuildings.Find(b => b.GuildID == GameSession.User.GuildID && b.Kind != 1401).Kind);
                    Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
                }
                finally
                {
                    BackHome();
                }
            });
        }

        [Fact]
        public void TheMasterPlacesAFenceInTheGuildsWaters()
        {
            InHisOwnGuild(() =>
            {
                try
                {
                    // The fence's places: none placed of the one (GuildBuildCountRampart); its
                    // details: its durability, the guild's own may withdraw it.
                    Assert.Contains("GuildWallDlg\n  [button] GuildWallDlg/Back_Collider\n  [button] GuildWallDlg/Button_x\n  Guild fence\n  Durability\n  Durability 6.0K/6.0K\n  [button] GuildWallDlg/Button_Remove\n",
                        PlaceInTheWaters(3, "  Guild fence\n  Placed\n  Being built\n  To repair\n  Not placed\n  0 / 1\n", "GuildBuild/BuildRampart/Button_Placement_Bule", "Guild fence", 64, 45, "GuildFence", "GuildWallDlg"));
                    // The fence's kind on the server is 1441.
                    Assert.Equal(1441, GameSession.Servers.Game.GuildBuildings.Find(b => b.GuildID == GameSession.User.GuildID && b.Kind != 1401).Kind);
                    Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
                }
                finally
                {
                    BackHome();
                }
            });
        }

        /// <summary>A member with the move's item moves his isle beside his guild: a guild with no fortress has no waters for it.</summary>
        [Fact]
        public void TheIsleIsNotMovedBesideAGuildWithoutWaters()
        {
            InHisOwnGuild(() =>
            {
                try
                {
                    // The item is given on the server, and its arrival in the client's inventory
                    // is awaited, because the region move button needs it.
                    GameSession.Servers.Game.GiveItem(GameSession.User, 32012, 1);
                    Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemKindNum(32012) > 0));
                    UIFormManager.Instance.CloseAllForms();
                    // The guild's page is awaited until its region move button exists.
                    Screen("GuildMenuDlg_new/Button_RegionMove", "click MainBottomDlg/Button_Guild", "wait 20");
                    Assert.Contains("  Notice\n  Use a Guild relocation ticket to move your territory beside your guild?\n", Screen("MessageBoxDlg", "click GuildMenuDlg_new/Button_RegionMove"));
                    GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Yes");
                    Assert.True(GameSession.WaitFor(() => Player.Commands.Find("PopUpAlarmDlg") != null), GameSession.Show());
                    // The new guild has no fortress, so the move is refused for lack of room in
                    // its waters.
                    Assert.Contains("PopUpAlarmDlg\n  There is no room for your territory in the guild's waters.\n", GameSession.Run("wait 5", "show"));
                    Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
                }
                finally
                {
                    // All of the item is taken back, whatever count the user holds, so later tests
                    // find none.
                    GameSession.Servers.Game.GiveItem(GameSession.User, 32012, -GameSession.User.Items[32012]);

                    BackHome();
                }
            });
        }
    }
}
