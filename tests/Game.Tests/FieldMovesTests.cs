/*
 * End-to-end tests that drive the game client over the sea field. Each test starts at the home
 * port, reaches the field through the bottom bar, acts by clicking controls and typing into them,
 * and then checks two things: the text that "show" prints, and the state of the server-side user.
 * Click is the base of the other helpers: ToTheField, AtThePoint and Bookmark are built on it.
 * Every test returns through BackHome in a finally block. Each test also puts back what it changed
 * (bookmarks, ships, items, the isle's cell, a guild, drop boxes), because later tests use the
 * same session and user.
 */
using System;
using System.Linq;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The sea field from the home port's field button: the player's isle on it, the
    /// coordinates' jump, the bookmarks, and back to the home port.
    /// </summary>
    public class FieldMovesTests
    {
        /// <summary>
        /// Clicks the named controls in order, waiting before each one until Player.Commands.Find
        /// can see it. If a control never appears, the assertion fails with that control's name.
        /// The "wait 5" after each click lets a dialog it opened come up before the next name is
        /// looked for.
        /// </summary>
        static void Click(params string[] names)
        {
            foreach (string name in names)
            {
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find(name) != null), name + " never showed");
                GameSession.Run("click " + name, "wait 5");
            }
        }

        /// <summary>
        /// Waits for the field stage, then 30 more frames, so that field objects and dialogs exist
        /// before the caller clicks them.
        /// </summary>
        static void ToTheField()
        {
            Click("MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => GameMain.IsFieldStage));
            GameSession.Frames(30);
        }

        // The bottom bar's coordinates, the point typed in, and the dialog's button.
        static string AtThePoint(int x, int y, string button)
        {
            Click("MainBottomDlg/Button_Coordinate");
            GameSession.Run("type CoordinateDlg/Input_X " + x, "type CoordinateDlg/Input_Y " + y);
            // The button is Button_Move or Icon_Add. After it is clicked, the screen's text is
            // returned so callers can check the popup it raised.
            Click("CoordinateDlg/" + button);
            return GameSession.Run("wait 5", "show");
        }

        /// <summary>
        /// Closes every form first, so a dialog left open by the test body does not stay over the
        /// bottom bar.
        /// </summary>
        static void BackHome()
        {
            try
            {
                UIFormManager.Instance.CloseAllForms();
                Click("MainBottomDlg/Button_Convert");
                Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage));
            }
            finally
            {
                // If the click path failed or timed out, the territory stage is forced. The last
                // wait is not asserted, so clean-up never replaces the test body's own failure
                // with a new one.
                if (!GameMain.IsTerritoryStage)
                    GameMain.Instance.ChangeStage(typeof(TerritoryStage));
                GameSession.WaitFor(() => GameMain.IsTerritoryStage);
            }
        }

        /// <summary>
        /// Moving to the player's own cell raises "Sailing to x:y", opens CastleInfoDlg with level
        /// 1 and the nickname, and the coordinate readout then shows that cell.
        /// </summary>
        [Fact]
        public void TheFieldShowsThePlayersIsleAndTheHomePortComesBack()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            try
            {
                ToTheField();
                string screen = AtThePoint(user.CellX, user.CellY, "Button_Move");
                Assert.Contains("PopUpAlarmDlg\n  Sailing to " + user.CellX + ":" + user.CellY + ".\n", screen);
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("CastleInfoDlg\n  Lv.1 " + user.NickName)));
                Assert.Contains("X: " + user.CellX + " Y: " + user.CellY + "\n", GameSession.Run("show"));
            }
            finally
            {
                BackHome();
            }
            // This check is outside try/finally, so it runs only when the body passed. It proves
            // the castle dialog did not follow the player home.
            Assert.DoesNotContain("CastleInfoDlg", GameSession.Run("wait 5", "show"));
        }

        [Fact]
        public void AnotherPlayersIsleShowsWhereTheCameraGoes()
        {
            GameSession.Home();
            // The neighbour exists only on the server, with no client, so its isle stands on the
            // field at its own cell. It is signed out after BackHome.
            Servers.GameUser other = GameSession.Servers.Game.SignInWithoutClient("field-neighbour");
            try
            {
                ToTheField();
                AtThePoint(other.CellX, other.CellY, "Button_Move");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("CastleInfoDlg\n  Lv.1 " + other.NickName)));
            }
            finally
            {
                BackHome();
                GameSession.Servers.Game.SignOut("field-neighbour");
            }
        }

        [Fact]
        public void APointOffTheFieldIsRefused()
        {
            GameSession.Home();
            try
            {
                ToTheField();
                // An X of 500 lies off the sea, and the coordinates dialog refuses it with a popup
                // instead of moving.
                Assert.Contains("PopUpAlarmDlg\n  Those coordinates are off the sea.\n", AtThePoint(500, 40, "Button_Move"));
            }
            finally
            {
                BackHome();
            }
        }

        [Fact]
        public void ALoneMinusSignIsRefused()
        {
            GameSession.Home();
            try
            {
                ToTheField();
                Click("MainBottomDlg/Button_Coordinate");
                // A lone "-" is not a number. It gets the same refusal as a point off the sea.
                GameSession.Run("type CoordinateDlg/Input_X -", "type CoordinateDlg/Input_Y 40");
                Click("CoordinateDlg/Button_Move");
                Assert.Contains("PopUpAlarmDlg\n  Those coordinates are off the sea.\n", GameSession.Run("wait 5", "show"));
            }
            finally
            {
                BackHome();
            }
        }

        // A bookmark of the point, named as typed, from the coordinates' add button.
        static void Bookmark(Servers.GameUser user, int x, int y, string name)
        {
            int count = user.Bookmarks.Count;
            AtThePoint(x, y, "Icon_Add");
            Assert.Contains("BookmarkEditDlg/Button_Confirm\n", GameSession.Run("type BookmarkEditDlg/Coordinate_Input " + name, "show"));
            Click("BookmarkEditDlg/Button_Confirm");
            Assert.True(GameSession.WaitFor(() => user.Bookmarks.Count == count + 1 && Player.Commands.Find("BookmarkEditDlg/Button_Confirm") == null));
        }

        // The row of the bookmark list that shows the name.
        static string Row(string name)
        {
            // Only active rows of the list's grid are checked, so a hidden row that still holds an
            // old label is never matched. The match gives back the row's GameObject name, which
            // callers use to build the path of its wastebasket button.
            foreach (UnityEngine.Transform row in Player.Commands.Find("BookmarkDlg/ScrollView_Bookmark/Infinity_Grid_Script").transform)
                if (row.gameObject.activeInHierarchy && row.Find("Item_Name").GetComponent<UILabel>().text == name)
                    return row.name;
            // On no match this text names no control. The Click or Contains that uses it then
            // fails, and the failure shows the missing name.
            return "no row " + name;
        }

        [Fact]
        public void TwoBookmarksAreKeptAndOneIsDeleted()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            try
            {
                ToTheField();
                Bookmark(user, 60, 50, "Reef");
                Assert.Contains("PopUpAlarmDlg\n  The place 60:50 is in your bookmarks.\n", GameSession.Run("show"));
                Bookmark(user, 70, 40, "Cove");
                // Opens the bookmark list on its Mark tab. Bookmarks made with Icon_Add are of the
                // Mark type, as the check below asserts.
                Click("MainBottomDlg/Button_Bookmark", "BookmarkDlg/Tap_Mark");
                string list = GameSession.Run("wait 5", "show");
                // Each row prints its name, its wastebasket button, then the X and Y labels with
                // their values, in that order.
                Assert.Contains("  Reef\n  [button] BookmarkDlg/ScrollView_Bookmark/Infinity_Grid_Script/" + Row("Reef") + "/Sprite_Wastebask\n  X\n  60\n  Y\n  50\n", list);
                Assert.Contains("  Cove\n  [button] BookmarkDlg/ScrollView_Bookmark/Infinity_Grid_Script/" + Row("Cove") + "/Sprite_Wastebask\n  X\n  70\n  Y\n  40\n", list);

                // Deleting Reef first shows that a delete removes only its own row. Cove must
                // still be listed on the client and kept on the server with its cell and type.
                Click(Row("Reef") + "/Sprite_Wastebask");
                Assert.True(GameSession.WaitFor(() => !user.Bookmarks.Exists(b => b.Name == "Reef")));
                list = GameSession.Run("wait 5", "show");
                Assert.Contains("PopUpAlarmDlg\n  The bookmark is deleted.\n", list);
                Assert.DoesNotContain("Reef", list);
                Assert.Contains("  Cove\n", list);
                Assert.Contains(user.Bookmarks, b => b.Name == "Cove" && b.X == 70 && b.Y == 40 && b.Type == (byte)BookmarkInfo.BookmarkType.Mark);
                // The other one goes too, so the player's bookmarks are as they were.
                Click(Row("Cove") + "/Sprite_Wastebask");
                Assert.True(GameSession.WaitFor(() => !user.Bookmarks.Exists(b => b.Name == "Cove")));
            }
            finally
            {
                BackHome();
            }
        }

        /// <summary>A farm near the isle: its menu's gathering, a fleet loaded, sailed home, and its food the player's.</summary>
        [Fact]
        public void AFleetGathersAFarmAndTheFoodComesHome()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // FieldAttacksTests.Ships gives the user two ships and returns their ids. Scrap takes
            // them away again in finally.
            long[] given = FieldAttacksTests.Ships(user, 2);
            try
            {
                FieldAttacksTests.ToTheIsle(-6);
                // Selects the resource field, opens the gathering from its second menu button, and
                // lets quick choice fill the fleet.
                Click("ResourceField", "MainFieldSelectDlg/Button_Menu2", "AttackOrganizationDlg_Resource/Btn_QuickChoice");
                // A shown sailing time starting with 00:00:0 means the trip takes under ten
                // seconds. That keeps the gathering trip inside the test's waits.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Sailing time: 00:00:0")));
                Assert.Contains("AttackOrganizationDlg_Resource\n  [button] AttackOrganizationDlg_Resource/Btn_Back\n  [button] AttackOrganizationDlg_Resource/Tab/Btn_HQ\n  Gathering Fleet\n", GameSession.Run("show"));
                // Food and the field's remaining amount are read before the attack. The fleet's
                // load can then be checked against both.
                long food = user.Food, remain = user.ResourceFields[0].Remain;
                Click("AttackOrganizationDlg_Resource/Btn_Attack");
                // Waits for both sides together: one fleet on the server, and one field work UI on
                // the client.
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 1 && Territory.Instance.GetFieldWorkUICount() == 1));
                Servers.GameUser.Fleet fleet = user.Fleets[0];
                Assert.Equal(new[] { user.ResourceFields[0].X, user.ResourceFields[0].Y }, new[] { fleet.EndX, fleet.EndY });

                // It loads what its ships hold, sails home, and the food is the player's on both sides.
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 0 && Territory.Instance.GetFieldWorkUICount() == 0, 20));
                Assert.True(fleet.Value1 > 0);
                // The load comes out of the field and into the player's food. For example, remain
                // 1000 and Value1 40 give a field of 960 and 40 more food.
                Assert.Equal(remain - fleet.Value1, user.ResourceFields[0].Remain);
                Assert.Equal(food + fleet.Value1, user.Food);
                // The client's food is polled separately because it can lag behind the server's
                // value.
                Assert.True(GameSession.WaitFor(() => User.Instance.Food == user.Food));
                // Once home, every ship of the fleet has ShipGroupID 0 on the client, so none is
                // still counted as sailing.
                Assert.All(fleet.ShipIDs, id => Assert.Equal(0, User.Instance.GetShipInfo(id).ShipGroupID));
            }
            finally
            {
                BackHome();
                FieldAttacksTests.Scrap(user, given);
            }
        }

        /// <summary>The first kills' search for the sloop: the camera goes to the lair nearest to the isle that holds it.</summary>
        [Fact]
        public void TheSearchFindsTheSloopsLair()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            try
            {
                ToTheField();
                // Opens the search list, then the challenge button of its first row.
                Click("MainBottomDlg/Button_Search", "FirstKillListDlg/ScrollView_KillList/Grid_KillList/GridItem_FirstKillList_0/Button_Challenge");
                // The user's first monster house is taken as the lair the camera must reach.
                Servers.GameUser.MonsterHouse lair = user.MonsterHouses[0];
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("X: " + lair.X + " Y: " + lair.Y + "\n")));
                // Once the camera has moved, the first-kill list is no longer on screen.
                Assert.DoesNotContain("FirstKillListDlg", GameSession.Run("show"));
            }
            finally
            {
                BackHome();
            }
        }
    

        /// <summary>Another lord's isle scouted: the scout sails there, the report of his isle comes among the mails, and the scout sails home.</summary>
        [Fact]
        public void AScoutSailsToAnotherIsleAndItsReportComes()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameUser other = GameSession.Servers.Game.SignInWithoutClient("scout-target");
            try
            {
                FieldAttacksTests.ToTheIsle(-2, other);
                // Closes the coordinates dialog, selects the target's isle, and opens the scout
                // dialog from the fourth menu button.
                Click("CoordinateDlg/Button_Close", "Isle", "MainFieldSelectDlg/Button_Menu4");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("FieldScoutDlg_2/Button_Scout") != null));
                // Before scouting, the dialog shows the target's cell and "Not scouted yet".
                Assert.Contains("  " + other.CellX + ":" + other.CellY + "\n  Not scouted yet\n", GameSession.Run("wait 5", "show"));
                Assert.Contains("  " + other.NickName + "\n", GameSession.Run("show"));
                Click("FieldScoutDlg_2/Button_Scout");
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 1 && Territory.Instance.GetFieldWorkUICount() == 1));
                Servers.GameUser.Fleet scout = user.Fleets[0];
                Assert.Equal(new[] { other.CellX, other.CellY }, new[] { scout.EndX, scout.EndY });
                // The trip's length, in the fleet's own time units, widens the two waits below. A
                // longer sail then does not time them out.
                long trip = scout.ArriveTime - scout.StartTime;
                // The report arrives as a mail of type EMT_FIELD_SCOUT_MY that carries the target
                // lord's name.
                Assert.True(GameSession.WaitFor(() => user.Mails.Exists(m => m.MailType == (short)DEFINE.GameDefine.eMAIL_TYPE.EMT_FIELD_SCOUT_MY && m.LordName == other.NickName), trip + 10));
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 0 && Territory.Instance.GetFieldWorkUICount() == 0, trip + 10));
            }
            finally
            {
                BackHome();
                GameSession.Servers.Game.SignOut("scout-target");
            }
        }
    

        /// <summary>Another guild's fortress stands on the field where its master placed it, as the field's window lists it.</summary>
        [Fact]
        public void AGuildFortressShowsFromTheFieldsWindow()
        {
            GameSession.Home();
            Servers.GameServer server = GameSession.Servers.Game;
            Servers.GameUser master = server.SignInWithoutClient("fortress-master");
            // The gold is set on the server user before the create request is sent in the master's
            // name, without a client.
            master.Gold = 100;
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            // The guild name and nickname go in as byte vectors. The nickname TDW is the prefix
            // the fortress's title is checked for.
            fbb.Finish(GS_GUILD_CREATE_REQ.CreateGS_GUILD_CREATE_REQ(fbb, GS_GUILD_CREATE_REQ.CreateGuildNameVector(fbb, TKString.StringBytes("Tidewatch")), GS_GUILD_CREATE_REQ.CreateGuildNickNameVector(fbb, TKString.StringBytes("TDW"))).Value);
            server.Request(master, ePACKET_ID.GS_GUILD_CREATE_REQ, fbb);
            try
            {
                Assert.True(GameSession.WaitFor(() => master.GuildID != 0));
                fbb = new FlatBufferBuilder(64);
                // The guild's id is read from the master after creation. Cell 52:90 here is the
                // cell the camera moves to and the field object is looked up at below.
                fbb.Finish(GS_GUILD_BUILD_UPDATE_REQ.CreateGS_GUILD_BUILD_UPDATE_REQ(fbb, master.GuildID, 0, 1401, 52, 90, 1).Value);
                server.Request(master, ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ, fbb);
                // The building must be on the server's list before the field is opened, so the
                // field's window can carry it.
                Assert.True(GameSession.WaitFor(() => server.GuildBuildings.Exists(b => b.GuildID == master.GuildID)));
                ToTheField();
                AtThePoint(52, 90, "Button_Move");
                // The window's guild building (its title's text key is the window's own).
                Assert.True(GameSession.WaitFor(() => FieldMapManager.Get(GameLogic.Field.FieldType.FIELD).fManager.GetFieldObject(52, 90)?.foBuild.titleTextKey == "UI_GUILD_TERRITORY_GUILDFORTRESS"));
                Assert.Equal("[TDW]Guild fortress", FieldMapManager.Get(GameLogic.Field.FieldType.FIELD).fManager.GetFieldObject(52, 90).foBuild.title);
            }
            finally
            {
                BackHome();
                // The building is removed from the server's list directly and before the guild is
                // deleted, and the guild is gone before the master signs out.
                lock (server.GuildBuildings)
                    server.GuildBuildings.RemoveAll(b => b.GuildID == master.GuildID);
                fbb = new FlatBufferBuilder(16);
                fbb.Finish(GS_GUILD_DELETE_REQ.CreateGS_GUILD_DELETE_REQ(fbb, 0).Value);
                server.Request(master, ePACKET_ID.GS_GUILD_DELETE_REQ, fbb);
                GameSession.WaitFor(() => master.GuildID == 0);
                server.SignOut("fortress-master");
            }
        }
    

        /// <summary>A random teleport from the inventory: the isle stands on another free cell of the sea, the field that opens moves it there, and the ticket is used.</summary>
        [Fact]
        public void ARandomTeleportMovesTheIsle()
        {
            const int RANDOM_TELEPORT = 4004;
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            short x = user.CellX, y = user.CellY;
            user.Items.TryGetValue(RANDOM_TELEPORT, out int held);
            // Gives 1 - held, so the player holds exactly one ticket. Holding none gives 1;
            // holding three gives -2.
            GameSession.Servers.Game.GiveItem(user, RANDOM_TELEPORT, 1 - held);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(RANDOM_TELEPORT) == 1));
            try
            {
                GameSession.Run("click Button_Item", "wait 10");
                // The ticket's slot: the item tab's items, four a row.
                var items = NrTSingleton<Inventory>.Instance.GetItems(DEFINE.GameDefine.eITEM_TYPE.ITEM_TYPE_CRAFT_MATERIAL, true);
                // The ticket's index among the craft-material items, the list the item tab is
                // taken to show in the same order.
                int i = items.FindIndex(item => item.kind == RANDOM_TELEPORT);
                UnityEngine.Transform grid = Player.Commands.Find("MainItemDlg/Scroll_Item/Grid_Item").transform;
                // Only active rows count. With four items a row, index 6 is the second active
                // row's Button_Item_2.
                UnityEngine.Transform row = Enumerable.Range(0, grid.childCount).Select(grid.GetChild).Where(r => r.gameObject.activeSelf).ElementAt(i / 4);
                Click(row.name + "/Button_Item_" + (i % 4));
                Assert.Contains("  Random teleport\n", GameSession.Run("wait 5", "show"));
                // Button_01 uses the selected item, which raises the confirmation message box.
                Click("Button_01");
                Assert.Contains("Move your isle to a random place on the sea?", GameSession.Run("wait 5", "show"));
                Click("MessageBoxDlg/Ani_MessageBox/Button_Yes");
                // The server moves the isle first. The client's inventory and field position are
                // then awaited to agree with it.
                Assert.True(GameSession.WaitFor(() => user.CellX != x || user.CellY != y));
                Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(RANDOM_TELEPORT) == 0 && User.Instance.Field_Pos_X(User.Instance.Field_Type) == user.CellX));
                Assert.Equal(0, user.Items[RANDOM_TELEPORT]);
                Assert.True(GameSession.WaitFor(() => GameMain.IsFieldStage));
                GameLogic.Field.FieldManager field = FieldMapManager.Get(GameLogic.Field.FieldType.FIELD).fManager;
                // The isle's flight takes some 5 s, twice that on a loaded machine.
                Assert.True(GameSession.WaitFor(() => field.GetFieldObject(user.CellX, user.CellY)?.gameObject.activeSelf == true && !BuildingMove.MyselfIsleMove, 30));
                // Nothing is left on the old cell.
                Assert.Null(field.GetFieldObject(x, y));
                // The moved isle's model is the one the field's window gives the isle (the one with its banner).
                Assert.Equal(Recycler.KindId.GetKindValue(Recycler.RecycleType.Building, (int)DEFINE.GlobalDefine.eBUILDING_ASSET.ISLE + user.CastleLevel), field.GetFieldObject(user.CellX, user.CellY).foBuild.realKind);
                // A block away and back (the isle's block stays in the field's window): the window's answer shows the isle at its new cell with its banner.
                // The camera stays on the old cell through the flight, so the block away lies on the far side from it: a block the field has not just asked for.
                Click("MainBottomDlg/Button_Coordinate");
                // Moves 16 cells further from the old cell along Y. Old Y 40 and new Y 45 give 61;
                // new Y 30 gives 14.
                GameSession.Run("type CoordinateDlg/Input_X " + user.CellX, "type CoordinateDlg/Input_Y " + (user.CellY + (user.CellY >= y ? 16 : -16)));
                Click("CoordinateDlg/Button_Move");
                GameSession.Frames(30);
                // The Y input is set to two cells below the new cell, with X left as it was, so
                // the isle is back in view when the castle info is read.
                GameSession.Run("type CoordinateDlg/Input_Y " + (user.CellY - 2));
                Click("CoordinateDlg/Button_Move", "CoordinateDlg/Button_Close");
                // The castle info then shows the isle's owner with the user's current level and
                // nickname.
                Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("CastleInfoDlg\n  Lv." + user.Level + " " + user.NickName + "\n"), 10));
            }
            finally
            {
                // The isle back where the other tests find it, once its flight (which holds the touches) has ended.
                GameSession.WaitFor(() => !BuildingMove.MyselfIsleMove, 30);
                // The server's isle is moved again only after the flight has ended; the client's
                // stored cell is then set back to the old one.
                user.MoveIsle(null, null);
                User.Instance._field_Pos_X = x;
                User.Instance._field_Pos_Y = y;
                BackHome();
            }
        }

        [Fact]
        public void TheWarehousesTradeRoutesShowTheirSailTime()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Selects the castle on Plate_28, opens the warehouse from the third button of its
            // menu, and switches to the trade routes' tab.
            Click("Plate_28/Castle", "MainBuildSelectDlg/Button_03", "WareHouseMainDlg/Menu_Tab/Btn_Tab1");
            try
            {
                var routes = User.Instance.recommandQuotesList;
                Assert.True(GameSession.WaitFor(() => routes.Count > 0 && routes.All(r => r.SailTime > 0)));
                // The round trip (buy city, sell city, home) at the slowest ship's SpecSpeed cells a minute (1 with no ship).
                int speed = Math.Max(1, user.Ships.Select(s => (int)Servers.Tables.Find("ShipInfo", "ShipInfos", "Kind", s.Kind)["SpecSpeed"]).DefaultIfEmpty(0).Min());
                // The trip starts and ends at the client's own field cell.
                UnityEngine.Vector2 home = new UnityEngine.Vector2(User.Instance.Field_Pos_X(User.Instance.Field_Type), User.Instance.Field_Pos_Y(User.Instance.Field_Type)), from = home;
                long seconds = 0;
                foreach (UnityEngine.Vector2 to in new[] { routes[0].buyCityPosition, routes[0].sellCityPosition, home })
                {
                    // Each leg costs its straight-line distance times 60 over the speed, rounded
                    // up, and at least 1. For example, (10,10) to (13,14) at speed 2 is 5 cells,
                    // so 150 seconds.
                    seconds += Math.Max(1, (long)Math.Ceiling(Math.Sqrt(Math.Pow((short)to.x - (short)from.x, 2) + Math.Pow((short)to.y - (short)from.y, 2)) * 60 / speed));
                    from = to;
                }
                // The sum over the three legs must match the first route's SailTime exactly, and
                // the dialog shows it as formatted text.
                Assert.Equal(seconds, routes[0].SailTime);
                Assert.Contains("  " + PublicMethod.TimeToString(seconds) + "\n", GameSession.Run("wait 5", "show"));
            }
            finally
            {
                // Leaves the warehouse before Home, so the next test starts at the port.
                GameSession.Run("click WareHouseMainDlg/Button_Return", "wait 5");
                GameSession.Home();
            }
        }

        [Fact]
        public void ASupplyBoxIsCalledOntoTheIsleOnceAtATime()
        {
            const int OIL_CRATE = 1031;
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // The crate count and the new-item mark are saved now, so finally can put both back.
            user.Items.TryGetValue(OIL_CRATE, out int crates);
            bool wasNew = user.NewItems.Contains(OIL_CRATE);
            try
            {
                // The bottom-right menu's call: the plane flies over the port and drops the box in front of its buildings.
                Click("MainBmButtonDlg/BM_Parents/Bm_MainButton");
                // The second child of the bottom-right menu calls the supply plane.
                Click("MainBmButtonDlg/Bm_Child/Bm_Button_2");
                Assert.Contains("PopUpAlarmDlg\n  A supply plane is on its way to the port.\n", GameSession.Run("wait 5", "show"));
                // The box's head-up dialog shows that the drop has reached the port.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("DropBox/DM_Headup/HeadupDlg") != null));
                // DropboxInfo.json's first call at headquarters level 1: two oil crates, kept in the box's slot.
                Assert.Equal(new[] { OIL_CRATE, 2 }, user.DropBoxes[0]);
                Assert.Equal(1, user.DropBoxCount);

                // A second call while the box waits on the isle is refused.
                Click("MainBmButtonDlg/BM_Parents/Bm_MainButton");
                Click("MainBmButtonDlg/Bm_Child/Bm_Button_2");
                Assert.Contains("  The next supply box can't be called yet.\n", GameSession.Run("wait 5", "show"));
                Assert.Equal(1, user.DropBoxCount);
            }
            finally
            {
                // The box taken away, its crates given back and the day's calls as they were.
                if (Player.Commands.Find("DropBox") != null)
                {
                    // Clicking the box collects it. That empties the server's slot and adds the
                    // two crates to the client's inventory.
                    GameSession.Run("click DropBox");
                    GameSession.WaitFor(() => user.DropBoxes[0] == null && NrTSingleton<Inventory>.Instance.GetItemNum(OIL_CRATE) == crates + 2);
                    // The two collected crates are then taken back on the server.
                    GameSession.Servers.Game.GiveItem(user, OIL_CRATE, -2);
                }
                // The new-item mark is removed only if the crates were not marked before the test.
                if (!wasNew)
                    user.NewItems.Remove(OIL_CRATE);
                GameSession.WaitFor(() => Player.Commands.Find("DropBox") == null && NrTSingleton<Inventory>.Instance.GetItemNum(OIL_CRATE) == crates);
                // The day's call count and wait time are zeroed on the server, and the client's
                // drop is cleared, so the next call is not refused.
                user.DropBoxCount = 0;
                user.DropBoxWaitTime = 0;
                NrTSingleton<User>.Instance.ClearDropBoxDrop();
                GameSession.Home();
            }
        }
    }
}
