/*
 * Drives the game client through its field screens with scripted clicks, and checks both what the
 * screens show and what Servers.GameServer records, for monster lairs, another lord's isle, air
 * strikes, a rally on a trade city and support fleets. The helpers share one pattern: Ships and
 * Scrap add ships to the server user and take them away again, each time pushing the matching
 * notice so User.Instance agrees; ToTheIsle moves the field camera to a lord's cell; and BackHome
 * always returns to the territory stage. Each test puts back, in a finally block, whatever it
 * changed (ships, squadrons, gold, guilds, signed-in lords, a city war), so tests that share the
 * session find the state they expect.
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
    /// From the sea field, a fleet organised against a monster's lair, sent, back home
    /// with the battle report as mail; and the organisation refused with no ship in it.
    /// </summary>
    public class FieldAttacksTests
    {
        /// <summary>
        /// Each name is waited for before it is clicked, and each click is followed by "wait 5", so
        /// a later name may be a control that an earlier click opens. A name that never appears
        /// fails the test, with that name in the message.
        /// </summary>
        internal static void Click(params string[] names)
        {
            foreach (string name in names)
            {
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find(name) != null), name + " never showed");
                GameSession.Run("click " + name, "wait 5");
            }
        }

        /// <summary>
        /// The player holds at least that many ships at their docks (the stand-in's launch notice, as
        /// a build's end sends it); returns those given, which Scrap takes back after the test.
        /// </summary>
        internal static long[] Ships(Servers.GameUser user, int count)
        {
            // Collects only the ships this call adds, so Scrap removes those and leaves the
            // player's own ships alone. If the player already has count ships or more, the result
            // is empty.
            System.Collections.Generic.List<long> given = new System.Collections.Generic.List<long>();
            while (user.Ships.Count < count)
            {
                // Picks the lowest dock index that no ship holds: with ships at docks 0 and 2,
                // dock ends at 1.
                int dock = 0;
                while (user.Ships.Exists(s => s.PositionIndex == dock))
                    ++dock;
                // Pre-incrementing LastShipID gives each new ship an id one higher than the last
                // one issued.
                Servers.GameUser.Ship ship = new Servers.GameUser.Ship { ShipID = ++user.LastShipID, Kind = 1, Durability = 100, PositionIndex = dock };
                user.Ships.Add(ship);
                given.Add(ship.ShipID);
                // The notice wraps a GS_SHIP_SET_ACK table built in the same builder, and that
                // inner table has to be created before the outer one that points at it.
                FlatBufferBuilder fbb = new FlatBufferBuilder(64);
                Offset<GS_SHIP_SET_ACK> data = GS_SHIP_SET_ACK.CreateGS_SHIP_SET_ACK(fbb, 0, ship.ShipID, ship.Kind, ship.Durability, 1, 0, false, 0, ship.PositionIndex);
                fbb.Finish(GS_SHIP_SET_NFY.CreateGS_SHIP_SET_NFY(fbb, 0, data).Value);
                Servers.GameServer.Send(user, ePACKET_ID.GS_SHIP_SET_NFY, fbb);
                // The loop goes on only once the client has taken the ship in, so the next pass
                // and the caller see both sides agree.
                Assert.True(GameSession.WaitFor(() => User.Instance.GetShipInfo(ship.ShipID) != null));
            }
            return given.ToArray();
        }

        /// <summary>The ships given leave the player again (as a decommission's answer takes them), so the other jobs' tests find the ships they had.</summary>
        internal static void Scrap(Servers.GameUser user, long[] ships)
        {
            foreach (long id in ships)
            {
                // The server's list loses the ship first, then the decommission answer tells the
                // client, and the wait holds until User.Instance no longer finds the ship.
                user.Ships.RemoveAll(s => s.ShipID == id);
                FlatBufferBuilder fbb = new FlatBufferBuilder(64);
                fbb.Finish(GS_SHIP_DECOMMISSION_ACK.CreateGS_SHIP_DECOMMISSION_ACK(fbb, Result: 0, ShipID: id, ShipKind: 1).Value);
                Servers.GameServer.Send(user, ePACKET_ID.GS_SHIP_DECOMMISSION_ACK, fbb);
                Assert.True(GameSession.WaitFor(() => User.Instance.GetShipInfo(id) == null));
            }
            // Home is called even when ships is empty.
            GameSession.Home();
        }

        /// <summary>
        /// From the home port to the field, dy cells off the player's isle. The field opens where an
        /// earlier step sent it (a guide's or a notice's forced position, a list's tracking): the
        /// coordinates bring the camera home. The camera stands on the point it looks at, so what is
        /// touched lies ahead of it and the isle not in between.
        /// </summary>
        internal static void ToTheIsle(int dy = 0, Servers.GameUser lord = null)
        {
            // Button_Convert switches between territory and field. The wait confirms the field
            // stage before the coordinate dialog is used, and the 30 frames let the field finish
            // opening.
            Click("MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => GameMain.IsFieldStage));
            GameSession.Frames(30);
            // With no lord given, the camera goes to the player's own isle.
            Servers.GameUser user = lord ?? GameSession.User;
            Click("MainBottomDlg/Button_Coordinate");
            // dy shifts only the Y cell: ToTheIsle(-2, rival) enters the rival's CellX and CellY -
            // 2.
            GameSession.Run("type CoordinateDlg/Input_X " + user.CellX, "type CoordinateDlg/Input_Y " + (user.CellY + dy));
            Click("CoordinateDlg/Button_Move");
            GameSession.Frames(30);
        }

        /// <summary>The first lair's menu and its monsters.</summary>
        static string ToTheLair()
        {
            // Two cells off the player's isle in Y, where the next click expects to find
            // MonsterHouse.
            ToTheIsle(2);
            Click("MonsterHouse", "MainFieldSelectDlg/Button_Menu2");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_AttackList_0/BTN") != null));
            // Returns the screen text once the attack list's first entry is there, so callers can
            // assert on the lair's menu.
            return GameSession.Run("wait 5", "show");
        }

        /// <summary>
        /// Leaves any test on the territory stage. The click route is tried first; if it throws or
        /// times out, the finally block switches the stage directly, so a failing test does not
        /// leave the next one on the field.
        /// </summary>
        internal static void BackHome()
        {
            try
            {
                // Open dialogs are closed first so that nothing covers the bottom bar's convert
                // button.
                UIFormManager.Instance.CloseAllForms();
                Click("MainBottomDlg/Button_Convert");
                Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage));
            }
            finally
            {
                // Runs even when the try block threw; an assertion's exception still propagates
                // once the stage has been changed.
                if (!GameMain.IsTerritoryStage)
                    GameMain.Instance.ChangeStage(typeof(TerritoryStage));
                GameSession.WaitFor(() => GameMain.IsTerritoryStage);
            }
        }

        [Fact]
        public void AFleetSailsAgainstAMonsterAndItsReportComesAsMail()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // At least two ships, because the fleet is later expected to hold two or more.
            long[] given = Ships(user, 2);
            // The mail count before the battle, so that the report can be checked as exactly one
            // new mail.
            int mails = user.Mails.Count;
            try
            {
                string screen = ToTheLair();
                Servers.GameUser.MonsterHouse lair = user.MonsterHouses[0];
                Assert.Contains("MonsterInfo_Dlg\n", screen);
                // The lair's first entry is expected to list two warships.
                Assert.Contains("  Lv.1 Pirate Sloop\n  Warships : 2\n  Attack\n", screen);
                Assert.Contains("  Pirate Lair\n  Lv.1-1\n", screen);

                // Quick choice fills the fleet's line-up from the docks.
                Click("GridItem_AttackList_0/BTN", "AttackOrganizationDlg_Monster/Btn_QuickChoice");
                // The line-up is ready once a sailing time shows. The pattern only matches a time
                // whose tens-of-seconds digit is 0, such as 00:00:07.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Sailing time: 00:00:0")));
                screen = GameSession.Run("show");
                Assert.Contains("AttackOrganizationDlg_Monster\n", screen);
                Assert.Contains("  Attack Fleet\n", screen);
                Click("AttackOrganizationDlg_Monster/Btn_Attack");

                // The fleet sails: the stand-in keeps it, the game shows it out on the field.
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 1 && Territory.Instance.GetFieldWorkUICount() == 1));
                // The fleet's record on the server, read once it exists; its end cell must be the
                // lair's cell.
                Servers.GameUser.Fleet fleet = user.Fleets[0];
                Assert.Equal(new[] { lair.X, lair.Y }, new[] { fleet.EndX, fleet.EndY });
                Assert.True(fleet.ShipIDs.Length >= 2);

                // It fights, sails home, and its ships stand free at their docks again.
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 0 && Territory.Instance.GetFieldWorkUICount() == 0, 20));
                // Checked only after the fleet is gone from both sides: the battle left exactly
                // one new mail.
                Assert.Equal(mails + 1, user.Mails.Count);
                // A ShipGroupID of 0 on the client means the ship no longer belongs to a fleet;
                // this must hold for every ship the fleet took.
                Assert.All(fleet.ShipIDs, id => Assert.Equal(0, User.Instance.GetShipInfo(id).ShipGroupID));

                // The Battle tab of the mail list must show the report's title and the monster's
                // name.
                Click("MainBottomDlg/Button_Mail", "MailListDlg/Battle");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Battle report: pirates\n  Pirate Sloop\n")));
                Click("MailListDlg/Button_Return");
            }
            finally
            {
                // BackHome comes before Scrap, so the ships are taken away while the territory
                // stage is showing.
                BackHome();
                Scrap(user, given);
            }
        }

        [Fact]
        public void APiratesDetailsShowItsDropsAndShips()
        {
            GameSession.Home();
            try
            {
                // ToTheLair's screen text is not needed here; only the detail popup is checked.
                ToTheLair();
                // Detail, beside the first entry's BTN, opens the monster's popup, whose full text
                // is asserted in order.
                Click("GridItem_AttackList_0/Detail");
                // The sloop's drops (MonsterInfo) and its ships by kind (MonsterFleetInfo: two patrol boats).
                Assert.Contains("popup_Monster_Detail\n  [button] popup_Monster_Detail/Back_Collider\n  [button] popup_Monster_Detail/Button_x\n  Bounty\n  Rewards\n"
                    + "  [button] popup_Monster_Detail/Item_Rewards01/Sprite_Item01\n  Hard leather\n  [button] popup_Monster_Detail/Item_Rewards02/Sprite_Item02\n  1-minute speed-up\n  Pirate fleet\n  Patrol Boat\n  X2\n",
                    GameSession.Run("show"));
                // The popup must close on its x button; the current screen is given as the failure
                // message.
                Click("popup_Monster_Detail/Button_x");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("popup_Monster_Detail") == null), GameSession.Show());
            }
            finally
            {
                BackHome();
            }
        }

        [Fact]
        public void AFleetWithNoShipIsRefused()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // One ship is given so that a fleet could be formed; the test then empties the line-up
            // itself to get a fleet with no ships.
            long[] given = Ships(user, 1);
            try
            {
                ToTheLair();
                Click("GridItem_AttackList_0/BTN");
                // A line-up kept from an earlier order is taken apart slot by slot.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GridItem_Slot(Clone)/Slots/Slot1") != null));
                // Clicks Slot1 for as long as it still shows a ship and stops as soon as it shows
                // none; if its first slot is already empty, the line-up is left as it is.
                while (Player.Commands.Find("Slots/Slot1/Slot1_Ship") != null)
                    Click("GridItem_Slot(Clone)/Slots/Slot1");
                Click("AttackOrganizationDlg_Monster/Btn_Attack");
                // The refusal shows as an alarm popup, and the server records no fleet.
                Assert.Contains("PopUpAlarmDlg\n  Choose a ship for the fleet first.\n", GameSession.Run("wait 5", "show"));
                Assert.Empty(user.Fleets);
            }
            finally
            {
                BackHome();
                Scrap(user, given);
            }
        }

        /// <summary>Another lord's isle: its "Attack" organises a fleet against it, which sails there and home again.</summary>
        [Fact]
        public void AFleetSailsAgainstAnotherLordsIsle()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameServer server = GameSession.Servers.Game;
            long[] given = Ships(user, 1);
            // A second lord who is signed in only on the server; his isle is the target, and he is
            // signed out in finally.
            Servers.GameUser rival = server.SignInWithoutClient("isle-rival");
            try
            {
                ToTheIsle(-2, rival);
                // Its menu leads with the attack (the first or second entry, as the air strike's level and a guild set it).
                Click("CoordinateDlg/Button_Close", "Isle");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("\n  Attack\n")));
                // The Attack entry is Button_Menu1 when the screen lists it there, and
                // Button_Menu2 otherwise.
                Click(GameSession.Run("show").Contains("Button_Menu1\n  Attack\n") ? "MainFieldSelectDlg/Button_Menu1" : "MainFieldSelectDlg/Button_Menu2");
                Click("AttackOrganizationDlg_Isle/Btn_QuickChoice");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Sailing time: 00:00:")));
                Assert.Contains("AttackOrganizationDlg_Isle\n  [button] AttackOrganizationDlg_Isle/Btn_Back\n  [button] AttackOrganizationDlg_Isle/Tab/Btn_HQ\n  Isle Attack\n", GameSession.Run("show"));
                // Btn_Attack_UseItem is the button that sends the isle attack here.
                Click("AttackOrganizationDlg_Isle/Btn_Attack_UseItem");
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 1 && Territory.Instance.GetFieldWorkUICount() == 1));
                Servers.GameUser.Fleet fleet = user.Fleets[0];
                // The fleet's end cell is the rival's isle cell, not the cell two below it where
                // the camera was moved.
                Assert.Equal(new[] { rival.CellX, rival.CellY }, new[] { fleet.EndX, fleet.EndY });
                // The limit covers the outbound leg twice, there and back, plus ten: an ArriveTime
                // 15 after StartTime gives 2 * 15 + 10 = 40.
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 0 && Territory.Instance.GetFieldWorkUICount() == 0, 2 * (fleet.ArriveTime - fleet.StartTime) + 10));
            }
            finally
            {
                BackHome();
                // The rival is signed out after BackHome, and Scrap still runs last.
                server.SignOut("isle-rival");
                Scrap(user, given);
            }
        }

        /// <summary>Another lord's isle's "Lord info" opens his lord's details.</summary>
        [Fact]
        public void AnotherLordsIsleOpensHisLordsDetails()
        {
            GameSession.Home();
            Servers.GameServer server = GameSession.Servers.Game;
            // The rival needs no ships, because only his lord details are opened.
            Servers.GameUser rival = server.SignInWithoutClient("isle-rival");
            try
            {
                ToTheIsle(-2, rival);
                Click("CoordinateDlg/Button_Close", "Isle");
                // This test expects Lord info at Button_Menu5, whatever sits in the other entries.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  [button] MainFieldSelectDlg/Button_Menu5\n  Lord info\n")));
                Click("MainFieldSelectDlg/Button_Menu5");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GuildLordInfoDlg_2") != null), GameSession.Show());
                // The details dialog must show level 1 and the rival's nickname, which is read
                // from the server user.
                Assert.Contains("GuildLordInfoDlg_2\n  [button] GuildLordInfoDlg_2/Button_Return\n  Lv.1\n  " + rival.NickName + "\n", GameSession.Run("wait 5", "show"));
            }
            finally
            {
                BackHome();
                server.SignOut("isle-rival");
            }
        }

        /// <summary>The quick line-up against another lord's isle takes a damaged ship too, and says so.</summary>
        [Fact]
        public void AQuickLineUpWithADamagedShipSaysSo()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameServer server = GameSession.Servers.Game;
            long[] given = Ships(user, 1);
            // The first ship in the server's list; this may be one the player already had rather
            // than the one just given.
            Servers.GameUser.Ship ship = user.Ships[0];
            // The durability before the test, which is put back in finally.
            int durability = ship.Durability;
            Servers.GameUser rival = server.SignInWithoutClient("isle-rival");
            try
            {
                // The change is made under a lock on the user object.
                lock (user)
                    ship.Durability = durability / 2;
                // ShipList is a non-public static method of Servers.GameServer reached by
                // reflection; its builder is sent as a full ship list, so the client takes in the
                // new durability.
                object list = typeof(Servers.GameServer).GetMethod("ShipList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { user });
                Servers.GameServer.Send(user, ePACKET_ID.GS_SHIP_GET_NFY, (FlatBufferBuilder)list);
                // With durability 100, the client must show 50; integer division turns 75 into 37.
                Assert.True(GameSession.WaitFor(() => User.Instance.GetShipInfo(ship.ShipID).ShipDuability == durability / 2));
                ToTheIsle(-2, rival);
                Click("CoordinateDlg/Button_Close", "Isle");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("\n  Attack\n")));
                Click(GameSession.Run("show").Contains("Button_Menu1\n  Attack\n") ? "MainFieldSelectDlg/Button_Menu1" : "MainFieldSelectDlg/Button_Menu2");
                Click("AttackOrganizationDlg_Isle/Btn_QuickChoice");
                // The quick line-up took the damaged ship and the popup says so; the test ends
                // without sending the fleet.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("PopUpAlarmDlg\n  Damaged ships were put in the fleet.\n")));
            }
            finally
            {
                BackHome();
                server.SignOut("isle-rival");
                // The durability is restored the same way it was lowered, and the client is
                // awaited before Scrap runs.
                lock (user)
                    ship.Durability = durability;
                object list = typeof(Servers.GameServer).GetMethod("ShipList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { user });
                Servers.GameServer.Send(user, ePACKET_ID.GS_SHIP_GET_NFY, (FlatBufferBuilder)list);
                Assert.True(GameSession.WaitFor(() => User.Instance.GetShipInfo(ship.ShipID).ShipDuability == durability));
                Scrap(user, given);
            }
        }

        /// <summary>Another lord's isle's "Air strike" with no squadron in the hangars: the game says so and nothing sails.</summary>
        [Fact]
        public void AnAirStrikeWithNoSquadronIsRefused()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameServer server = GameSession.Servers.Game;
            Servers.GameUser rival = server.SignInWithoutClient("strike-rival");
            // The squadrons an earlier test left are kept aside (as CarriersTests empties its hangar) and given back after.
            var kept = user.Squadrons.FindAll(s => s.Position > 0).ConvertAll(s => (s, s.Position, s.AircraftKind));
            // The client's count of valid squadrons now; it is awaited again after the restore.
            int valid = User.Instance.GetValidSquadronCount();
            // Place and kind are set to 0 on the server, after which the client's valid count is
            // expected to drop to 0.
            kept.ForEach(k => k.s.AircraftKind = k.s.Position = 0);
            // Asks the server for the squadron list again, so the client picks up the cleared
            // hangar.
            User.Instance.Send_GS_SQUADRON_GET_REQ(0);
            try
            {
                Assert.True(GameSession.WaitFor(() => User.Instance.GetValidSquadronCount() == 0));
                ToTheIsle(-2, rival);
                Click("CoordinateDlg/Button_Close", "Isle");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("\n  Air strike\n")));
                string menu = GameSession.Run("show");
                // The air strike's button is read from the screen. LastIndexOf searches back from
                // the label to the nearest button name, and 31 characters are
                // "MainFieldSelectDlg/Button_Menu" (30) plus one digit. With "[button]
                // MainFieldSelectDlg/Button_Menu3\n  Air strike\n", the click goes to
                // Button_Menu3; the wait above makes sure the label is there.
                Click(menu.Substring(menu.LastIndexOf("MainFieldSelectDlg/Button_Menu", menu.IndexOf("\n  Air strike\n")), 31));
                Assert.Contains("PopUpAlarmDlg\n  No squadron can fly the strike.\n", GameSession.Run("wait 5", "show"));
                // Nothing sails after the refusal.
                Assert.Empty(user.Fleets);
            }
            finally
            {
                BackHome();
                server.SignOut("strike-rival");
                // Places and kinds go back as they were, then the list is requested again.
                kept.ForEach(k => { k.s.Position = k.Position; k.s.AircraftKind = k.AircraftKind; });
                User.Instance.Send_GS_SQUADRON_GET_REQ(0);
                // The result of this wait is not asserted.
                GameSession.WaitFor(() => User.Instance.GetValidSquadronCount() == valid);
            }
        }

        /// <summary>
        /// Another lord's isle's "Air strike" with a squadron in the hangar: the strike's line-up
        /// takes the squadron, which flies there and home again.
        /// </summary>
        [Fact]
        public void AnAirStrikeFliesASquadronToAnotherLordsIsle()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameServer server = GameSession.Servers.Game;
            Servers.GameUser rival = server.SignInWithoutClient("strike-target");
            // One squadron in the hangar's first place (as CarriersTests sets its own), the others kept aside and given back after.
            var kept = user.Squadrons.ConvertAll(s => (s, s.Position, s.AircraftKind, s.Level, s.AircraftCount, s.HPRate));
            // Every squadron that has a place is emptied.
            user.Squadrons.ForEach(s => { if (s.Position > 0) s.AircraftKind = s.Position = 0; });
            // After the line above, the first empty squadron is picked and becomes the only one in
            // the hangar.
            Servers.GameUser.Squadron wildcat = user.Squadrons.Find(s => s.Position == 0 && s.AircraftKind == 0);
            wildcat.Position = 1; wildcat.AircraftKind = 1001; wildcat.Level = 1; wildcat.AircraftCount = 4; wildcat.HPRate = Datas.ConstInfo.SquadronHpMaxRate;
            User.Instance.Send_GS_SQUADRON_GET_REQ(0);
            try
            {
                // Exactly one valid squadron must be on the client before the field is opened.
                Assert.True(GameSession.WaitFor(() => User.Instance.GetValidSquadronCount() == 1));
                ToTheIsle(-2, rival);
                Click("CoordinateDlg/Button_Close", "Isle");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("\n  Air strike\n")));
                string menu = GameSession.Run("show");
                // The same lookup of the Air strike button as in the refusal test.
                Click(menu.Substring(menu.LastIndexOf("MainFieldSelectDlg/Button_Menu", menu.IndexOf("\n  Air strike\n")), 31));
                // "wait 30" gives a warning dialog time to show before the code checks for it.
                GameSession.Run("wait 30");
                // A young port is warned that no scout went first: the strike goes on.
                if (Player.Commands.Find("MessageBoxDlg/Ani_MessageBox/Button_Yes") != null)
                    Click("MessageBoxDlg/Ani_MessageBox/Button_Yes");
                Click("AttackOrganizationDlg_Strike/Btn_QuickChoice");
                // The wait rules out 00:00:00, so the line-up has taken the squadron and worked
                // out a flight time before it is sent.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Sailing time: 00:00:") && !Player.Commands.Show().Contains("  Sailing time: 00:00:00")));
                string screen = GameSession.Run("show");
                Assert.Contains("AttackOrganizationDlg_Strike\n  [button] AttackOrganizationDlg_Strike/Btn_Back\n  [button] AttackOrganizationDlg_Strike/Tab/Btn_HQ\n  Air strike\n", screen);
                // The line-up must list the squadron as a Wildcat Fighter.
                Assert.Contains("/GridItem_DetailAir(Clone)/DetailButton\n  Wildcat Fighter\n", screen);
                Click("AttackOrganizationDlg_Strike/Btn_Attack");
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 1 && Territory.Instance.GetFieldWorkUICount() == 1));
                Servers.GameUser.Fleet fleet = user.Fleets[0];
                // The fleet carries only the squadron, and its ShipIDs are empty.
                Assert.Equal(new[] { wildcat.SquadronID }, fleet.SquadronIDs);
                Assert.Empty(fleet.ShipIDs);
                Assert.Equal(new[] { rival.CellX, rival.CellY }, new[] { fleet.EndX, fleet.EndY });
                // The same limit as in the isle attack: the outbound leg twice, plus ten.
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 0 && Territory.Instance.GetFieldWorkUICount() == 0, 2 * (fleet.ArriveTime - fleet.StartTime) + 10));
                // An m_lShipGroupID of 0 means the squadron is free of any fleet again.
                Assert.Equal(0, User.Instance.GetSquadron(wildcat.SquadronID).m_lShipGroupID);
                // The strike fought there (GameServer.Battle): both lords have its report, each of his side.
                Assert.Contains("\"BattleType\":" + (int)DEFINE.GameDefine.eBATTLE_TYPE.CASTLE_STRIKE_ATTACK + ",\"IsWin\":true", user.Mails.Last().Title);
                // The titles carry JSON-like text: the player's last mail has the attack type and
                // a win, and the rival's only mail has the defence type and a loss.
                Assert.Contains("\"BattleType\":" + (int)DEFINE.GameDefine.eBATTLE_TYPE.CASTLE_STRIKE_DEFENCE + ",\"IsWin\":false", rival.Mails.Single().Title);
            }
            finally
            {
                BackHome();
                server.SignOut("strike-target");
                // All five saved fields go back on every squadron, including the one reused above.
                kept.ForEach(k => { k.s.Position = k.Position; k.s.AircraftKind = k.AircraftKind; k.s.Level = k.Level; k.s.AircraftCount = k.AircraftCount; k.s.HPRate = k.HPRate; });
                User.Instance.Send_GS_SQUADRON_GET_REQ(0);
                // Waits until the client's valid count matches the number of squadrons that had
                // both a place and a kind before.
                GameSession.WaitFor(() => User.Instance.GetValidSquadronCount() == kept.Count(k => k.Position > 0 && k.AircraftKind > 0));
            }
        }

        /// <summary>
        /// A rally against a trade city while its war is on: the port's Rally, the gathering's
        /// minutes, the line-up; the rally lists its lords, a guild mate's fleet joins it, the
        /// leader speeds it up with the rally's item and disbands it, and the fleets go home.
        /// </summary>
        [Fact]
        public void ARallyAgainstATradeCityIsJoinedSpedUpAndDisbanded()
        {
            // The trade port's id and the rally item's key, as the code below uses them.
            const int PORTSMOUTH = 1, RALLY_SPEEDUP = 4016;
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameServer server = GameSession.Servers.Game;
            // Gold is saved before it is overwritten, and it is restored near the end of finally.
            long gold = user.Gold;
            long[] given = Ships(user, 1);
            // Gold is set to the same value on the server user and on the client's User, so both
            // sides agree before the guild is created.
            user.Gold = NrTSingleton<User>.Instance.Gold = 100;
            // The client sends the guild creation request, named "Armada" with tag "ARM", and the
            // helper waits for GS_GUILD_CREATE_ACK; the GUILDID wait confirms the client has the
            // guild.
            NFlatBufferBuilder.SendBytes<GS_GUILD_CREATE_REQ>(ePACKET_ID.GS_GUILD_CREATE_REQ, ePACKET_ID.GS_GUILD_CREATE_ACK, () => GS_GUILD_CREATE_REQ.CreateGS_GUILD_CREATE_REQ(NFlatBufferBuilder.FBB,
                GS_GUILD_CREATE_REQ.CreateGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes("Armada")), GS_GUILD_CREATE_REQ.CreateGuildNickNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes("ARM"))));
            Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID != 0));
            // The mate exists only on the server and acts through requests sent in his name.
            Servers.GameUser mate = server.SignInWithoutClient("rally-mate");
            FlatBufferBuilder fbb = new FlatBufferBuilder(16);
            // The apply request names the player's guild; the wait holds until the client's guild
            // list includes the mate.
            fbb.Finish(GS_GUILD_MEMBER_APPLY_REQ.CreateGS_GUILD_MEMBER_APPLY_REQ(fbb, user.GuildID).Value);
            server.Request(mate, ePACKET_ID.GS_GUILD_MEMBER_APPLY_REQ, fbb);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(mate.Uid) != null));
            // The mate's ship goes straight into the server's list; with no client, no notice is
            // sent for it.
            mate.Ships.Add(new Servers.GameUser.Ship { ShipID = ++mate.LastShipID, Kind = 1, Durability = 100, PositionIndex = 0 });
            try
            {
                // The port's position comes from the main field map. The steps below repeat
                // ToTheIsle's route with the port's cell, two cells short in Y.
                UnityEngine.Vector2 port = FieldMapManager.Get(GameLogic.Field.FieldType.FT_MAIN).fMap.GetTradePortPosition(PORTSMOUTH);
                Click("MainBottomDlg/Button_Convert");
                Assert.True(GameSession.WaitFor(() => GameMain.IsFieldStage));
                GameSession.Frames(30);
                Click("MainBottomDlg/Button_Coordinate");
                GameSession.Run("type CoordinateDlg/Input_X " + (int)port.x, "type CoordinateDlg/Input_Y " + ((int)port.y - 2));
                Click("CoordinateDlg/Button_Move");
                GameSession.Frames(30);
                Click("CoordinateDlg/Button_Close");
                // The client must know the trade city before the war is opened on the server.
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.GetTradeCity(PORTSMOUTH) != null));
                // The war is opened on the server, and the wait checks that the client sees the
                // city's occupation as in progress.
                server.OpenCityWar(PORTSMOUTH);
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.GetTradeCity(PORTSMOUTH).eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_ING));
                // Up to five clicks on the port, each followed by a wait for Rally. The loop ends
                // early once the menu lists it; if it never does, the next click fails.
                for (int i = 0; i < 5 && !Player.Commands.Show().Contains("\n  Rally\n"); ++i)
                {
                    Click("TradePort/Port");
                    GameSession.WaitFor(() => Player.Commands.Show().Contains("\n  Rally\n"), 5);
                }
                // Button_Menu2 is Rally here, as the loop's screen check expects.
                Click("MainFieldSelectDlg/Button_Menu2");
                Assert.Contains("  5 minutes\n", GameSession.Run("wait 5", "show"));
                // The 5-minute choice comes first, then quick choice fills the rally's line-up.
                Click("AssembleTimeDlg/Button_5M", "AttackOrganizationDlg_Rally/Btn_QuickChoice");
                Assert.Contains("  Rally Fleet\n", GameSession.Run("wait 5", "show"));
                Click("AttackOrganizationDlg_Rally/Btn_Attack");

                // The rally gathers for the five minutes chosen; its list shows the leader.
                Assert.True(GameSession.WaitFor(() => server.Rallies.Exists(r => r.Leader == user)));
                // The rally is found by its leader, the player.
                Servers.GameServer.Rally rally = server.Rallies.Find(r => r.Leader == user);
                // The 5-minute choice gives 5 * 60 = 300 between StartTime and CompleteTime.
                Assert.Equal(5 * 60, rally.CompleteTime - rally.StartTime);
                // "1/5" means one lord in the rally, out of five.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  1/5\n")));
                Assert.Contains("AssembleDetailDlg_new\n", GameSession.Run("show"));

                // A guild mate's fleet joins: the list shows two lords.
                fbb = new FlatBufferBuilder(64);
                // The join request lists the mate's one ship and leaves the other two vectors
                // empty. It runs from the mate's cell to the player's, carrying the rally's id.
                VectorOffset ships = GS_FIELD_COMMAND_RALLY_JOIN_REQ.CreateShipIDXVector(fbb, new[] { mate.Ships[0].ShipID });
                fbb.Finish(GS_FIELD_COMMAND_RALLY_JOIN_REQ.CreateGS_FIELD_COMMAND_RALLY_JOIN_REQ(fbb, (byte)DEFINE.GameDefine.eFIELD_MOVE_GOTO.RALLYJOIN, ships, default(VectorOffset), default(VectorOffset),
                    mate.CellX, mate.CellY, user.CellX, user.CellY, rally.RallyID).Value);
                server.Request(mate, ePACKET_ID.GS_FIELD_COMMAND_RALLY_JOIN_REQ, fbb);
                // After the join, the list shows "2/5" and the mate's nickname.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  2/5\n")));
                Assert.Contains("  " + mate.NickName + "\n", GameSession.Run("show"));

                // The leader speeds it up with the rally's item: a minute sooner.
                user.Items[RALLY_SPEEDUP] = 1;
                // complete is read before the speed-up so the cut can be checked: a CompleteTime
                // of T must become T - 60. The item has to be in the server's inventory before
                // Button_Shortened is clicked.
                long complete = rally.CompleteTime;
                Click("AssembleDetailDlg_new/Button_Shortened", "MessageBoxDlg/Ani_MessageBox/Button_Yes");
                Assert.True(GameSession.WaitFor(() => rally.CompleteTime == complete - 60));
                // The one item was spent.
                Assert.Equal(0, user.Items[RALLY_SPEEDUP]);

                // And disbands it: the fleets go home.
                Click("AssembleDetailDlg_new/Button_Dissolution", "MessageBoxDlg/Ani_MessageBox/Button_Yes");
                // Disbanding removes the rally from the server and brings the leader's fleet home;
                // the mate's fleet is allowed up to 60 to get back.
                Assert.True(GameSession.WaitFor(() => !server.Rallies.Contains(rally) && user.Fleets.Count == 0));
                Assert.True(GameSession.WaitFor(() => mate.Fleets.Count == 0, 60));
            }
            finally
            {
                BackHome();
                // The war ends: the port trades again, as the trade cities' tests find it.
                server.EndCityWar(PORTSMOUTH);
                // The city leaves the war state on the client; the result is not asserted.
                GameSession.WaitFor(() => NrTSingleton<User>.Instance.GetTradeCity(PORTSMOUTH)?.eOccupationState != DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_ING);
                fbb = new FlatBufferBuilder(16);
                // The mate leaves the guild by his own request, giving the guild id and his uid,
                // before he signs out.
                fbb.Finish(GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(fbb, user.GuildID, mate.Uid).Value);
                server.Request(mate, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ, fbb);
                server.SignOut("rally-mate");
                // The guild is deleted from the client, and the wait holds until GUILDID is 0
                // again.
                NFlatBufferBuilder.SendBytes<GS_GUILD_DELETE_REQ>(ePACKET_ID.GS_GUILD_DELETE_REQ, ePACKET_ID.GS_GUILD_DELETE_ACK, () => GS_GUILD_DELETE_REQ.CreateGS_GUILD_DELETE_REQ(NFlatBufferBuilder.FBB, 0));
                GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID == 0);
                // Gold goes back to the saved value on both sides.
                user.Gold = NrTSingleton<User>.Instance.Gold = gold;
                Scrap(user, given);
            }
        }

        /// <summary>
        /// The player's isle opens the isle's menu (an isle's cell is the isle selector's); its
        /// "Support fleet" lists the fleets supporting the isle against the most it takes (none: no
        /// one can send to the player's own isle, so the send is off).
        /// </summary>
        [Fact]
        public void ThePlayersIsleOpensItsMenu()
        {
            GameSession.Home();
            try
            {
                // The player's own isle, two cells below in Y.
                ToTheIsle(-2);
                Click("CoordinateDlg/Button_Close", "Isle");
                // The menu is ready once Button_Menu5 is there; the next assertion fixes the order
                // of Repair, Enter, City Buffs and Support fleet.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainFieldSelectDlg/Button_Menu5") != null));
                Assert.Contains("  Repair\n  [button] MainFieldSelectDlg/Button_Menu3\n  Enter\n  [button] MainFieldSelectDlg/Button_Menu4\n  City Buffs\n"
                    + "  [button] MainFieldSelectDlg/Button_Menu5\n  Support fleet\n", GameSession.Run("wait 5", "show"));
                Click("MainFieldSelectDlg/Button_Menu5");
                // "0/5" means no fleet supports the isle, out of a limit of five.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  0/5\n")));
                Assert.Contains("FleetSupportDlg\n  [button] FleetSupportDlg/Back_Collider_01\n  [button] FleetSupportDlg/Button_Close\n  Support fleets\n  0/5\n", GameSession.Run("show"));
                Click("FleetSupportDlg/Button_Close");
            }
            finally
            {
                BackHome();
            }
        }

        /// <summary>
        /// A guild mate's isle: "Reinforce" lists its supporters and sends a fleet there, which
        /// stays, and the supporters then list the player; callBack calls it home, and it sails home.
        /// </summary>
        static void SupportAGuildMatesIsle(Action callBack)
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Servers.GameServer server = GameSession.Servers.Game;
            long gold = user.Gold;
            long[] given = Ships(user, 1);
            // As in the rally test, gold and a guild ("Convoy", tag "CVY") are set up, and the
            // mate joins it before the isle is visited.
            user.Gold = NrTSingleton<User>.Instance.Gold = 100;
            NFlatBufferBuilder.SendBytes<GS_GUILD_CREATE_REQ>(ePACKET_ID.GS_GUILD_CREATE_REQ, ePACKET_ID.GS_GUILD_CREATE_ACK, () => GS_GUILD_CREATE_REQ.CreateGS_GUILD_CREATE_REQ(NFlatBufferBuilder.FBB,
                GS_GUILD_CREATE_REQ.CreateGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes("Convoy")), GS_GUILD_CREATE_REQ.CreateGuildNickNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes("CVY"))));
            Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID != 0));
            Servers.GameUser mate = server.SignInWithoutClient("support-mate");
            FlatBufferBuilder fbb = new FlatBufferBuilder(16);
            fbb.Finish(GS_GUILD_MEMBER_APPLY_REQ.CreateGS_GUILD_MEMBER_APPLY_REQ(fbb, user.GuildID).Value);
            server.Request(mate, ePACKET_ID.GS_GUILD_MEMBER_APPLY_REQ, fbb);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(mate.Uid) != null));
            try
            {
                // The camera goes to the mate's isle.
                ToTheIsle(-2, mate);
                Click("CoordinateDlg/Button_Close", "Isle");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainFieldSelectDlg/Button_Menu5") != null));
                Assert.Contains("  [button] MainFieldSelectDlg/Button_Menu2\n  Reinforce\n  [button] MainFieldSelectDlg/Button_Menu5\n  Lord info\n", GameSession.Run("wait 5", "show"));
                // Reinforce is Button_Menu2, and it opens the isle's supporters, none yet.
                Click("MainFieldSelectDlg/Button_Menu2");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Support fleets\n  0/5\n")));
                // Send opens the support line-up, which quick choice fills.
                Click("FleetSupportDlg/Button_Send", "AttackOrganizationDlg_MilSpt/Btn_QuickChoice");
                Assert.Contains("AttackOrganizationDlg_MilSpt\n  [button] AttackOrganizationDlg_MilSpt/Btn_Back\n  [button] AttackOrganizationDlg_MilSpt/Tab/Btn_HQ\n  Support Fleet\n", GameSession.Run("wait 5", "show"));
                Click("AttackOrganizationDlg_MilSpt/Btn_Attack");
                // The isles stand as far apart as the stand-in lays out their lords' uids.
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 1));
                Servers.GameUser.Fleet fleet = user.Fleets[0];
                // The wait allows the outbound leg plus ten for ArriveTime to pass, with both
                // compared in Unix seconds.
                Assert.True(GameSession.WaitFor(() => fleet.ArriveTime <= DateTimeOffset.UtcNow.ToUnixTimeSeconds(), fleet.ArriveTime - fleet.StartTime + 10));
                Assert.Equal(new[] { mate.CellX, mate.CellY }, new[] { fleet.EndX, fleet.EndY });

                // It stands there: the isle's supporters list the player under the guild's tag.
                Click("Isle", "MainFieldSelectDlg/Button_Menu2");
                // With Reinforce opened again, the supporters now count one: the player, shown
                // with the guild's tag.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  1/5\n")));
                Assert.Contains("  Support fleets\n  Lv.1\n  [CVY]" + user.NickName + "\n", GameSession.Run("show"));
                // A second fleet is refused: he is among the supporters already.
                Click("FleetSupportDlg/Button_Send");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Error\n  A fleet of yours already supports there.\n")));
                Click("MessageBoxDlg/Ani_MessageBox/Button_Confirm");
                // callBack must open the recall prompt; the two tests reach "Call the fleet home?"
                // through different screens.
                callBack();
                Assert.Contains("Call the fleet home?", GameSession.Run("show"));
                Click("MessageBoxDlg/Ani_MessageBox/Button_Yes");
                // After Yes, the server marks the fleet Returning, then both sides drop it within
                // one leg plus ten.
                Assert.True(GameSession.WaitFor(() => fleet.Returning));
                Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 0 && Territory.Instance.GetFieldWorkUICount() == 0, fleet.ArriveTime - fleet.StartTime + 10));
            }
            finally
            {
                // The same teardown order as the rally test: BackHome, the mate leaves and signs
                // out, the guild is deleted, gold is restored and the ships are scrapped.
                BackHome();
                fbb = new FlatBufferBuilder(16);
                fbb.Finish(GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(fbb, user.GuildID, mate.Uid).Value);
                server.Request(mate, ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ, fbb);
                server.SignOut("support-mate");
                NFlatBufferBuilder.SendBytes<GS_GUILD_DELETE_REQ>(ePACKET_ID.GS_GUILD_DELETE_REQ, ePACKET_ID.GS_GUILD_DELETE_ACK, () => GS_GUILD_DELETE_REQ.CreateGS_GUILD_DELETE_REQ(NFlatBufferBuilder.FBB, 0));
                GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID == 0);
                user.Gold = NrTSingleton<User>.Instance.Gold = gold;
                Scrap(user, given);
            }
        }

        /// <summary>The mate's isle's menu offers "Return fleet" while the player's fleet supports it.</summary>
        [Fact]
        public void AFleetSupportingAGuildMatesIsleIsCalledBackFromTheIslesMenu()
        {
            // The supporters dialog is closed and the isle's menu reopened, where Button_Menu1 now
            // reads Return fleet.
            SupportAGuildMatesIsle(() =>
            {
                Click("FleetSupportDlg/Button_Close");
                // "wait 30" passes before the isle is clicked again.
                GameSession.Run("wait 30");
                Click("Isle");
                Assert.Contains("  [button] MainFieldSelectDlg/Button_Menu1\n  Return fleet\n", GameSession.Run("wait 5", "show"));
                Click("MainFieldSelectDlg/Button_Menu1");
            });
        }

        /// <summary>The player's row in the isle's supporters opens his fleet's detail, whose "Return fleet" calls it back.</summary>
        [Fact]
        public void AFleetSupportingAGuildMatesIsleIsCalledBackFromItsSupporters()
        {
            SupportAGuildMatesIsle(() =>
            {
                // GridItem_Assemble_0 is the first row of the supporters list, and it is the
                // player's because he is the only supporter.
                Click("GridItem_Assemble_0/Button_ShipDetail2");
                Assert.Contains("WatchtowerDetail3Dlg\n  [button] WatchtowerDetail3Dlg/Back_Collider\n  [button] WatchtowerDetail3Dlg/Button_Close\n  I\n"
                    + "  [button] WatchtowerDetail3Dlg/Button_Storage\n  Return fleet\n", GameSession.Run("wait 5", "show"));
                // In this dialog, Button_Storage carries the Return fleet label.
                Click("WatchtowerDetail3Dlg/Button_Storage");
            });
        }
    }
}
