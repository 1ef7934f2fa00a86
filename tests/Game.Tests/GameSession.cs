using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// The game as Player starts it, against the server stand-ins in this process: started once for
    /// the test run (the game's singletons live as long as the process, as on a device), then driven
    /// by the commands a user types. Frames run in real time, as Player's do, since the servers answer
    /// on their own threads.
    /// </summary>
    public static class GameSession
    {
        static Servers.StandIns servers;

        /// <summary>The server stand-ins the game runs against (the game is started at the first use).</summary>
        public static Servers.StandIns Servers
        {
            get
            {
                Start();
                return servers;
            }
        }

        /// <summary>The screen as `show` printed it when the login screen first stood.</summary>
        public static string LoginScreen { get; private set; }

        /// <summary>
        /// The screens as `show` printed them while the new account's intro was skipped and Marigold's
        /// lines read on the way to the port: before the first touch, after each touch on the intro,
        /// after each line but the last.
        /// </summary>
        public static string[] Intro { get; private set; }

        /// <summary>Every exception the engine or the game logged since the start.</summary>
        public static readonly List<string> Exceptions = new List<string>();

        /// <summary>The player the game logged in as, as the game server stand-in keeps it.</summary>
        public static Servers.GameUser User
        {
            get { return Servers.Game.Users.Single(u => u.Uid == NrTSingleton<User>.Instance.UID); }
        }

        /// <summary>Starts the game once, for a new account: through the intro into the territory.</summary>
        public static void Start()
        {
            if (servers != null)
                return;
            servers = new Servers.StandIns(0, 0, 0);
            string data = PlayerDataFolder();
            string persistent = Path.Combine(Path.GetTempPath(), "game-session-" + Guid.NewGuid().ToString("N"));
            Application.SetFolders(data, persistent);
            Application.logMessageReceived += (text, stack, type) =>
            {
                if (type == LogType.Exception)
                    lock (Exceptions) Exceptions.Add(text + "\n" + stack);
            };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                PROTOCOL.NetFB.Instance.Close();
                Servers.Dispose();
                try { Directory.Delete(persistent, true); } catch (IOException) { }
            };

            var scene = Player.StartScene.Build(Path.Combine(data, "StartScene.txt"));
            Player.StartScene.ApplySettings(Path.Combine(data, "player.settings"), scene);
            WebAccess.Rewrite = Translator.TranslatorService.Rewrite;
            GameFramework framework = (GameFramework)scene[typeof(GameFramework)][0];
            framework.authServerPort = Servers.Auth.Port;
            framework.WasServerURL = string.Format("http://127.0.0.1:{0}/one/game", Servers.Web.Port);

            WaitFor(() =>
            {
                if (LoginScreen == null && GameObject.Find("LoginDlg") != null)
                    LoginScreen = Player.Commands.Show();
                return Player.Commands.Find("Tutorial_Dialogue/Button_next") != null && Player.Commands.Find("InputBlockDlg") == null;
            }, 30);
            // The new account's intro: two touches skip it, then Marigold's lines are read, and the
            // game records the intro read and goes on to the port.
            Intro = new[]
            {
                Show(), Run("click IntroDlg/Button_Skipcollider", "wait 40", "show"), Run("click IntroDlg/Button_Skipcollider", "wait 5", "show"),
                Run("click Tutorial_Dialogue/Button_next", "wait 20", "show"), Run("click Tutorial_Dialogue/Button_next", "wait 20", "show"),
            };
            Run("click Tutorial_Dialogue/Button_next");
            WaitFor(() => GameMain.IsTerritoryStage && TerritoryStage._InitComplete, 30);
            // The home port is up once the top bar shows the resources its castle's level unlocks.
            WaitFor(() => Player.Commands.Find("MainTopDlg/Resource_Oil/Button_ResourceOil") != null, 30);
            Frames(30);
        }

        /// <summary>
        /// Runs the command lines as Player takes them (a `wait N` runs N frames, every other line
        /// one frame after it); returns what they printed, a line each.
        /// </summary>
        public static string Run(params string[] lines)
        {
            Start();
            StringBuilder printed = new StringBuilder();
            foreach (string line in lines)
            {
                int frames;
                string output = Player.Commands.Run(line, out frames);
                if (output.Length > 0)
                    printed.Append(output).Append('\n');
                Frames(Math.Max(1, frames));
            }
            return printed.ToString();
        }

        /// <summary>What `show` prints now.</summary>
        public static string Show()
        {
            return Run("show");
        }

        /// <summary>Runs frames in real time until the condition holds; false when the time runs out.</summary>
        public static bool WaitFor(Func<bool> condition, double seconds = 10)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds > seconds)
                    return false;
                Frames(1);
            }
            return true;
        }

        /// <summary>Runs the frames in real time, a frame each 1/30 s as Player runs them.</summary>
        public static void Frames(int count)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 1; i <= count; ++i)
            {
                FrameLoop.RunFrame();
                int wait = (int)(i * 1000 / 30 - clock.ElapsedMilliseconds);
                if (wait > 0)
                    System.Threading.Thread.Sleep(wait);
            }
        }

        /// <summary>Back to the home port: the forms a job opened are closed.</summary>
        public static void Home()
        {
            Start();
            if (!GameMain.IsTerritoryStage)
                throw new InvalidOperationException("the game is not at the home port: " + GameMain.Instance.mainStage);
            UIFormManager.Instance.CloseAllForms();
            // The bars come back as the territory stage brings them.
            PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
            Frames(10);
            WaitFor(() => Player.Commands.Find("MainTopDlg/Resource_Oil/Button_ResourceOil") != null);
        }

        // Player's own output folder (its Data holds the start scene, the settings and the tables the build made).
        static string PlayerDataFolder()
        {
            string testDir = AppContext.BaseDirectory;
            string dir = testDir;
            while (!Directory.Exists(Path.Combine(dir, "Player", "Data")))
                dir = Path.GetDirectoryName(dir);
            string binPart = testDir.Substring(testDir.LastIndexOf(Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar) + 1);
            return Path.Combine(dir, "Player", binPart, "Data");
        }
    }
}
