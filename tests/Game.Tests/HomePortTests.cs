/*
 * Checks the home port screen by driving the game through GameSession. Home() returns to the home
 * port, and Run sends text commands such as click, wait and show, returning whatever the commands
 * printed. Assertions then search that text for dialog names, button paths and label lines. The
 * tests keep GameSession.User (the server's record of the player) and User.Instance (the game's
 * own copy) in step by setting both. The no-server test starts a separate Player process from a
 * copy of its build output, with settings that point at a free port. It feeds that process
 * commands on standard input and keeps the in-process game running frame by frame until the
 * process exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Game.Tests
{
    public class HomePortTests
    {
        [Fact]
        public void TheStartReachesTheHomePortWithItsBars()
        {
            // Starting from Home makes the check independent of whatever screen an earlier test
            // left open.
            GameSession.Home();
            string screen = GameSession.Show();

            Assert.Contains("MainTopDlg\n", screen);
            Assert.Contains("  [button] MainTopDlg/Resource_Food/Button_ResourceFood\n", screen);
            // The gold figure is read from the user at run time, so the check follows any gold
            // change earlier tests made; in the dump the figure's line comes just before its
            // button's line.
            Assert.Contains("  " + GameSession.User.Gold + "\n  [button] MainTopDlg/Resource_Gold/Button_Gold\n", screen);
            Assert.Contains("MainBottomDlg\n", screen);
            Assert.Contains("  [button] MainBottomDlg/Button_Mail\n", screen);

            // Touching the headquarters opens its head-up menu.
            screen = GameSession.Run("click Plate_01/Castle", "wait 60", "show");
            Assert.Contains("MainBuildSelectDlg\n", screen);
            // The Upgrade label is printed on the line right after Button_02, so both must appear
            // together.
            Assert.Contains("  [button] MainBuildSelectDlg/Button_02\n  Upgrade\n", screen);
            // Returning home closes the build menu so later tests do not start with it open.
            GameSession.Home();
        }

        /// <summary>The top bar's figures cut off after one decimal, and a whole tenth prints as itself.</summary>
        [Fact]
        public void TheTopBarsFiguresAreCutOffAfterOneDecimal()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // The old figures are restored before any assertion runs, so a failing assertion still
            // leaves the player's real resources for the other tests.
            long food = user.Food, iron = user.Iron;
            // Both the server record and the game copy are set, and UpdateResources redraws the
            // bar. 10000 prints as 10.0K, and 1990000 is 1.99M cut to 1.9M rather than rounded to
            // 2.0M.
            User.Instance.Food = user.Food = 10000;
            User.Instance.Iron = user.Iron = 1990000;
            PublicUIMethod.UpdateResources();
            string screen = GameSession.Run("wait 5", "show");
            User.Instance.Food = user.Food = food;
            User.Instance.Iron = user.Iron = iron;
            PublicUIMethod.UpdateResources();
            Assert.Contains("  10.0[4a9ea0]K[-]\n  [button] MainTopDlg/Resource_Food/Button_ResourceFood\n", screen);
            Assert.Contains("  1.9[4a9ea0]M[-]\n  [button] MainTopDlg/Resource_Iron/Button_ResourceIron\n", screen);
        }

        [Fact]
        public void ThePlayersBuildingsStandOnTheirLotsWithTheirNamesAndLevels()
        {
            GameSession.Home();
            // Every building the server holds for the player must match a controller on the lot
            // with the same index.
            foreach (Servers.GameUser.Building building in GameSession.User.Buildings)
            {
                TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController(building.PosIndex);
                // The lot object's name is the index with two digits, so PosIndex 5 gives
                // Plate_05.
                Assert.Equal(string.Format("Plate_{0:d2}", building.PosIndex), controller.transform.parent.name);
                Assert.Equal(building.Kind, controller.BuildingData.kind);
                if (building.Kind == DEFINE.GameDefine.KIND_BUILD_GAMBLINGHOUSE || building.Kind == DEFINE.GameDefine.KIND_BUILD_AIRPORT_APRON)
                    continue; // the gambling house and the airport apron show no name (TerritoryBuildingController)
                // All label texts under the building are collected, so the name and level only
                // need to appear somewhere among them.
                string[] headups = controller.GetComponentsInChildren<UILabel>().Select(label => label.text).ToArray();
                Assert.Contains(ValtaNix.NTextManager.Instance.GetText(Datas.BuildingInfo.Find(building.Kind).Name), headups);
                if (building.Kind != DEFINE.GameDefine.KIND_BUILD_CARRIERSSHIPYARD) // its level flag waits for the first epic chapter's reward (CheckLockCondition)
                    Assert.Contains(building.Level.ToString(), headups);
            }
        }

        [Fact]
        public void TheStartWithNoServerShowsTheErrorAndItsButtonClosesIt()
        {
            // The player gets 150 waits, a dump, a click on the error's confirm button, 30 more
            // waits, a second dump and quit, all in a single output string.
            string screens = RunPlayerWithNoServer("wait 150", "show", "click Button_Confirm", "wait 30", "show", "quit");
            // The search starts at the message box, so closed is positive only when a LoginDlg
            // follows it in the output.
            int closed = screens.IndexOf("LoginDlg\n", screens.IndexOf("ImportantMessageBoxDlg\n", StringComparison.Ordinal), StringComparison.Ordinal);

            Assert.Contains("ImportantMessageBoxDlg\n  Error\n  NetworkError\n  [button] ImportantMessageBoxDlg/Ani_ImportantMessageBox/Button_Confirm\n  OK\n", screens);
            Assert.True(closed > 0, screens);
            // From that LoginDlg onward the message box must be absent, which shows the confirm
            // click closed it.
            Assert.DoesNotContain("ImportantMessageBoxDlg", screens.Substring(closed));
            Assert.DoesNotContain("Exception", screens);
        }

        // Player started as a user starts it, from a copy of its output whose settings name a port
        // where no server listens; returns what it printed.
        static string RunPlayerWithNoServer(params string[] lines)
        {
            // Player's own output folder, beside the tests' (as GameSession finds its Data).
            string testDir = AppContext.BaseDirectory, root = testDir;
            // Walks up from the test folder one parent at a time until a folder holding
            // Player/Data is found.
            while (!Directory.Exists(Path.Combine(root, "Player", "Data")))
                root = Path.GetDirectoryName(root);
            // The part of the test folder from bin onward, such as bin/Debug/<framework>/, is
            // reused under Player, so the player build of the same configuration is run.
            string player = Path.Combine(root, "Player", testDir.Substring(testDir.LastIndexOf(Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar) + 1));
            // A fresh folder under the temp path for each run, named with a 32-digit hex Guid.
            string copy = Path.Combine(Path.GetTempPath(), "no-server-" + Guid.NewGuid().ToString("N"));
            try
            {
                foreach (string file in Directory.GetFiles(player, "*", SearchOption.AllDirectories))
                {
                    string to = Path.Combine(copy, Path.GetRelativePath(player, file));
                    // Anything under a folder whose name starts with Persistent is skipped, so the
                    // copy starts with none of those files.
                    if (to.Contains(Path.DirectorySeparatorChar + "Persistent"))
                        continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                    File.Copy(file, to);
                }
                int port = FreePort();
                File.AppendAllText(Path.Combine(copy, "Data", "player.settings"), string.Format(
                    "\nGameFramework.authServerPort = {0}\nGameFramework.WasServerURL = http://127.0.0.1:{0}/one/game\n", port));

                // The player runs for 600 frames in the copy folder, with both its input and its
                // output redirected.
                var start = new ProcessStartInfo("dotnet", "Player.dll --frames 600")
                {
                    WorkingDirectory = copy,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                };
                using (Process process = Process.Start(start))
                {
                    // All commands go in as one write, and closing input ends the player's command
                    // stream.
                    process.StandardInput.Write(string.Join("\n", lines) + "\n");
                    process.StandardInput.Close();
                    // Output is read asynchronously so the pipe cannot fill up and stall the
                    // player while this thread loops.
                    var output = process.StandardOutput.ReadToEndAsync();
                    // The game of the other tests goes on meanwhile, as its server stand-ins and timers expect.
                    while (!process.HasExited)
                    {
                        if (GameSession.Servers != null)
                            GameSession.Frames(1);
                        else
                            System.Threading.Thread.Sleep(10);
                    }
                    // After the process exits, Result waits for the reader to reach the end of the
                    // output.
                    return output.Result;
                }
            }
            finally
            {
                // An IOException while deleting the copy is ignored, so the test result does not
                // depend on the cleanup.
                try { Directory.Delete(copy, true); } catch (IOException) { }
            }
        }

        static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port. Stopping the listener leaves
            // that port with nothing listening on it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
