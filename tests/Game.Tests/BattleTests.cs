using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class BattleTests : IDisposable
    {
        /// <summary>A won battle for a level 3 farm isle: the player's two ships (one sunk) against the empire's admiral, who leaves a food crate.</summary>
        static Servers.GameUser.Mail Report(short version = Servers.GameServer.BATTLE_REPORT_VERSION)
        {
            GameSession.Start();
            Servers.GameUser me = GameSession.User;
            Servers.GameServer.BattleSide att = new Servers.GameServer.BattleSide { Uid = me.Uid, LordName = me.NickName, LordLevel = me.Level, CellX = 64, CellY = 56,
                PowerBefore = 1200, PowerAfter = 700, SurvivedSoldiers = 40, Food = 800, Iron = 300 };
            att.Ships.Add(new[] { 1, 500, 0, 500 });
            att.Ships.Add(new[] { 1, 500, 320, 500 });
            Servers.GameServer.BattleSide def = new Servers.GameServer.BattleSide { LordName = "@ADMIRAL_7", LordLevel = 3, CellX = 70, CellY = 58, PowerBefore = 900, PowerAfter = 0, DeadSoldiers = 25, InjuredSoldiers = 5 };
            def.Ships.Add(new[] { 1, 400, 0, 400 });
            return GameSession.Servers.Game.DeliverBattleReport(me, att, def, true, (int)DEFINE.GameDefine.eRESOURCE_TYPE.FOOD, 3, new sbyte[] { 0, 1, 1 }, new[] { 1011 }, version);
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

        [Fact]
        public void ABattleReportMailShowsBothSidesShipsLossesAndSpoils()
        {
            string screen = OpenReport(Report());
            Assert.Contains("Mail_BattleReportDlg\n", screen);
            Assert.Contains("  Lv.3 Farm isle taken\n", screen);
            Assert.Contains("  " + GameSession.User.NickName + "\n", screen);
            Assert.Contains("  Imperial admiral\n", screen);
            // Sunk / afloat of each side, the dead, injured and survived of each side's army, the food and iron taken.
            Assert.Contains("  Warships\n  Sunk / afloat\n  1 / 1\n  1 / 0\n", screen);
            Assert.Contains("  Dead / injured / survived\n  0 / 0 / 40\n  25 / 5 / 0\n", screen);
            Assert.Contains("  Resources taken\n  [FFD116]800[-]\n  [FFD116]300[-]\n", screen);
            Assert.Contains("  Spoils: Food crate\n", screen);
        }

        [Fact]
        public void TheReplayOfAReportTheReplayCannotReadShowsTheGamesMessage()
        {
            OpenReport(Report(1));
            int watched = GameSession.User.ReplaysWatched;
            string screen = GameSession.Run("click Mail_BattleReportDlg/Buttons/Button_Replay", "wait 5", "show");
            Assert.Contains("This battle's replay can't be watched.", screen);
            Assert.True(GameSession.WaitFor(() => GameSession.User.ReplaysWatched == watched + 1));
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
