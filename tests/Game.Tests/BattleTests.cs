using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class BattleTests : IDisposable
    {
        /// <summary>
        /// A real attack on a rival's isle: at least two ships of the player's at their docks, each at 100 for the fight, the
        /// isle's menu, its Attack, the quick line-up and Attack; returns the attacker's report once the fleet is home, with the
        /// fleet's ships. The ships' durabilities are given back after (Restore).
        /// </summary>
        static Servers.GameUser.Mail Attack(Servers.GameUser rival, out long[] sent)
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            given = FieldAttacksTests.Ships(user, 2);
            kept = user.Ships.ConvertAll(s => (s, s.Durability));
            user.Ships.ForEach(s => s.Durability = 100);
            int mails = user.Mails.Count;
            FieldAttacksTests.ToTheIsle(-2, rival);
            FieldAttacksTests.Click("CoordinateDlg/Button_Close", "Isle");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("\n  Attack\n")));
            FieldAttacksTests.Click(GameSession.Run("show").Contains("Button_Menu1\n  Attack\n") ? "MainFieldSelectDlg/Button_Menu1" : "MainFieldSelectDlg/Button_Menu2");
            FieldAttacksTests.Click("AttackOrganizationDlg_Isle/Btn_QuickChoice");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Sailing time: 00:00:")));
            FieldAttacksTests.Click("AttackOrganizationDlg_Isle/Btn_Attack_UseItem");
            Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 1));
            Servers.GameUser.Fleet fleet = user.Fleets[0];
            sent = fleet.ShipIDs;
            Assert.True(GameSession.WaitFor(() => user.Fleets.Count == 0 && Territory.Instance.GetFieldWorkUICount() == 0, 2 * (fleet.ArriveTime - fleet.StartTime) + 10));
            FieldAttacksTests.BackHome();
            return user.Mails.Skip(mails).Single(m => m.MailType == (short)DEFINE.GameDefine.eMAIL_TYPE.BATTLE_RESOURCE);
        }

        static long[] given;
        static System.Collections.Generic.List<(Servers.GameUser.Ship Ship, int Durability)> kept;

        /// <summary>The ships as they were before the attack (the game hears of them as of a defence's result), and the ships given taken back.</summary>
        static void Restore()
        {
            Servers.GameUser user = GameSession.User;
            kept.ForEach(k => k.Ship.Durability = k.Durability);
            FlatBuffers.FlatBufferBuilder fbb = new FlatBuffers.FlatBufferBuilder(256);
            FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.ASSET> asset = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
            FlatBuffers.VectorOffset ships = PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.CreateShipVector(fbb,
                kept.Select(k => PROTOCOL.FLATBUFFERS.SHIP.CreateSHIP(fbb, k.Ship.ShipID, k.Ship.Kind, k.Durability, ShipPositionIndex: k.Ship.PositionIndex)).ToArray());
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.CreateGS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY(fbb, asset, ships).Value);
            Servers.GameServer.Send(user, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY, fbb);
            Assert.True(GameSession.WaitFor(() => kept.All(k => User.Instance.GetShipInfo(k.Ship.ShipID).ShipDuability == k.Durability)));
            FieldAttacksTests.Scrap(user, given);
        }

        /// <summary>
        /// Opens the mail's report as a user does: the mail button, the battle tab, then the mail's row once it shows it unread.
        /// The new mail's notice is waited for first (the list shows what the game's mailbox holds when it opens), and the row
        /// is found by the mail's id, as the list's rows are reused and another job's mails may be listed too.
        /// </summary>
        static string OpenReport(Servers.GameUser.Mail mail)
        {
            Assert.True(GameSession.WaitFor(() => User.Instance.mailBox.GetMailTitle(DEFINE.GameDefine.eMAIL_CATEGORY.BATTLE, mail.MailID) != null), "the mail never reached the mailbox");
            GameSession.Home();
            string row = null;
            Func<string> mailRow = () =>
            {
                MailListDlg list = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
                GridItem_Mail_New item = list == null || !list.Visible ? null : list.GetInfinityGrid()._rollingObjManager.RollingObjList
                    .Where(o => o != null && o._idx >= 0 && o._obj != null).Select(o => o._obj.GetComponent<GridItem_Mail_New>()).FirstOrDefault(i => i != null && i.MailID() == mail.MailID);
                return item == null ? null : item.name + "/Mail_List_01";
            };
            foreach (string step in new[] { "Button_Mail", "MailListDlg/Battle", "row", "Mail_BattleReportDlg" })
            {
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find(step != "row" ? step : row = mailRow()) != null), step + " never showed");
                if (step != "Mail_BattleReportDlg")
                    GameSession.Run("click " + (step != "row" ? step : row), "wait 10");
            }
            return GameSession.Run("wait 10", "show");
        }

        public void Dispose()
        {
            GameSession.Run("click Mail_BattleReportDlg/Button_x", "click MailListDlg/Button_Return", "wait 30");
        }

        /// <summary>
        /// The player's fleet against a rival's isle with one ship (durability 1), one infantryman and 10000 of each resource:
        /// the fleet wins, sinks the ship, kills the soldier and brings home what its ships carry, a quarter of each resource;
        /// the attacker's report and the rival's (the invasion's, from his side) tell the same fight; its replay is refused.
        /// </summary>
        [Fact]
        public void AnAttackOnALordsIsleEndsInBothLordsReports()
        {
            Servers.GameUser me = GameSession.User;
            Servers.GameUser rival = GameSession.Servers.Game.SignInWithoutClient("battle-rival");
            rival.Ships.Add(new Servers.GameUser.Ship { ShipID = 1, Kind = 1, Durability = 1 });
            rival.Units[1] = 1;
            long food = me.Food;
            try
            {
                long[] sent;
                Servers.GameUser.Mail mail = Attack(rival, out sent);
                long taken = sent.Sum(id => (long)Datas.ShipInfo.Find(me.Ships.Find(s => s.ShipID == id).Kind).SpecMaxloadge) / 4;
                // The rival lost them, the player brought them home; his top bar shows them.
                Assert.Equal(new[] { 10000 - taken, 10000 - taken, 10000 - taken, 5000 - taken }, new[] { rival.Food, rival.Iron, rival.Oil, rival.Silver });
                Assert.Equal(food + taken, me.Food);
                Assert.True(GameSession.WaitFor(() => User.Instance.Food == me.Food));
                Assert.Equal(new[] { 0, 0 }, new[] { rival.Ships[0].Durability, rival.Units[1] });

                string screen = OpenReport(mail);
                Assert.Contains("Mail_BattleReportDlg\n", screen);
                Assert.Contains("  Isle attacked: victory\n", screen);
                Assert.Contains("  " + me.NickName + "\n", screen);
                Assert.Contains("  " + rival.NickName + "\n", screen);
                // Sunk / afloat of each side (the player's ships all afloat), the soldiers of each side, the resources taken.
                Assert.Contains("  Warships\n  Sunk / afloat\n  0 / " + sent.Length + "\n  1 / 0\n", screen);
                Assert.Contains("  Dead / injured / survived\n  0 / 0 / 0\n  1 / 0 / 0\n", screen);
                string loot = "[FFD116]" + PublicUIMethod.GetUnitizedString(taken) + "[-]\n";
                Assert.Contains("  Resources taken\n  " + loot + "  " + loot + "  " + loot + "  " + loot, screen);

                // The rival's report is the same fight, from his side.
                Servers.GameUser.Mail his = rival.Mails.Single();
                Assert.Equal(mail.ParamBytes, his.ParamBytes);
                Assert.Contains("\"BattleType\":" + (int)DEFINE.GameDefine.eBATTLE_TYPE.DEFENCE_TO_CASTLE_TROOP + ",\"IsWin\":false", his.Title);

                int watched = me.ReplaysWatched;
                Assert.Contains("This battle's replay can't be watched.", GameSession.Run("click Mail_BattleReportDlg/Buttons/Button_Replay", "wait 5", "show"));
                Assert.True(GameSession.WaitFor(() => me.ReplaysWatched == watched + 1));
                GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Confirm_2", "wait 5");
            }
            finally
            {
                GameSession.Servers.Game.SignOut("battle-rival");
                Restore();
            }
        }

        /// <summary>An isle stronger than the fleet (100 infantrymen against its ships): the fleet loses, its ships take the losses, and it takes nothing.</summary>
        [Fact]
        public void AFleetWeakerThanTheIsleLosesAndTakesNothing()
        {
            Servers.GameUser me = GameSession.User;
            Servers.GameUser rival = GameSession.Servers.Game.SignInWithoutClient("strong-rival");
            rival.Units[1] = 100;
            long food = me.Food;
            try
            {
                long[] sent;
                Servers.GameUser.Mail mail = Attack(rival, out sent);
                Assert.Equal(new[] { food, 10000 }, new[] { me.Food, rival.Food });
                Servers.GameUser.Ship[] ships = sent.Select(id => me.Ships.Find(s => s.ShipID == id)).ToArray();
                Assert.True(ships.Sum(s => s.Durability) < 100 * ships.Length);
                // The player's game shows the ships as the fight left them.
                Assert.True(GameSession.WaitFor(() => ships.All(s => User.Instance.GetShipInfo(s.ShipID).ShipDuability == s.Durability)));

                string screen = OpenReport(mail);
                Assert.Contains("  Isle attacked: defeat\n", screen);
                Assert.Contains("  Sunk / afloat\n  " + ships.Count(s => s.Durability == 0) + " / " + ships.Count(s => s.Durability > 0) + "\n", screen);
                Assert.Contains("  Resources taken\n  [FFD116]0[-]\n", screen);
            }
            finally
            {
                GameSession.Servers.Game.SignOut("strong-rival");
                Restore();
            }
        }

        /// <summary>The battle test writes the results it is given: a row for each attacker, its wins and both sides' survival against each defender.</summary>
        [Fact]
        public void TheBattleTestWritesItsResultsToAFile()
        {
            GameSession.Start();
            BattleTestToFile writer = new UnityEngine.GameObject("BattleTest").AddComponent<BattleTestToFile>();
            Func<string, int, int, int, BattleTestToFile.Result.Sub> sub = (name, wins, left, enemyLeft) => new BattleTestToFile.Result.Sub
            {
                defenderName = name, attackerWinCount = wins,
                attackerShipCount = new BattleTestToFile.Result.Sub.Counter { before = 20, after = left },
                defenderShipCount = new BattleTestToFile.Result.Sub.Counter { before = 20, after = enemyLeft },
            };
            BattleTestToFile.Result first = new BattleTestToFile.Result { attackerName = "S01", type = BattleTestToFile.Result.Type.Ship };
            first.subResults.Add(sub("S01", 5, 7, 10));
            BattleTestToFile.Result second = new BattleTestToFile.Result { attackerName = "S02", type = BattleTestToFile.Result.Type.Ship };
            second.subResults.Add(sub("S01", 9, 16, 0));
            second.subResults.Add(sub("S02", 4, 8, 9));
            writer.WriteShipResults(new System.Collections.Generic.List<BattleTestToFile.Result> { first, second }, true);
            UnityEngine.Object.Destroy(writer.gameObject);

            string file = System.IO.Directory.GetFiles("BattleTestResult", "*Ship_Rate.csv").Single();
            string csv = System.IO.File.ReadAllText(file);
            System.IO.Directory.Delete("BattleTestResult", true);
            Assert.Equal("users,S01,S02\nS01,\"5\n35%:50%\"\nS02,\"9\n80%:0%\",\"4\n40%:45%\"\n", csv.Replace("\r\n", "\n"));
        }

        [Fact]
        public void AManualBattleGivenUpIsLeftToTheFleet()
        {
            GameSession.Home();
            Servers.GameUser me = GameSession.User;
            GameSession.Servers.Game.WaitManualBattle(me, 77);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ManualBattleDecisionDlg/Ani_MessageBox/Button_No") != null));
            Assert.Contains("  Manual battle\n  Your fleet meets the enemy. Command the battle yourself?\n", GameSession.Run("show"));

            string screen = GameSession.Run("click ManualBattleDecisionDlg/Ani_MessageBox/Button_No", "wait 5", "show");
            Assert.Contains("The fleet will fight on its own. Give up the command?", screen);
            GameSession.Run("click MessageBoxDlg/Ani_MessageBox/Button_Yes", "wait 5");
            Assert.True(GameSession.WaitFor(() => me.ManualBattles[77] == Servers.GameUser.ManualBattle.Cancelled));
            Assert.DoesNotContain("ManualBattleDecisionDlg\n", GameSession.Run("show"));
        }

        [Fact]
        public void AManualBattleCommandedStartsIt()
        {
            GameSession.Home();
            Servers.GameUser me = GameSession.User;
            GameSession.Servers.Game.WaitManualBattle(me, 78);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ManualBattleDecisionDlg/Ani_MessageBox/Button_Yes") != null));
            Assert.Contains("  Command\n", GameSession.Run("show"));

            GameSession.Run("click ManualBattleDecisionDlg/Ani_MessageBox/Button_Yes", "wait 5");
            Assert.True(GameSession.WaitFor(() => me.ManualBattles[78] == Servers.GameUser.ManualBattle.Started));
            Assert.DoesNotContain("ManualBattleDecisionDlg\n", GameSession.Run("show"));
        }
    }
}
