// Stand-in for the Unity engine (not Unity itself): Application. Its folders (data, persistent data,
// streaming assets, cache) are plain folders that the player sets with Application.SetFolders;
// until then they sit under the system's temp folder.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
    }

    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
        Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
        Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22,
        Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29,
        Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36,
        Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public enum ThreadPriority
    {
        Low = 0,
        BelowNormal = 1,
        Normal = 2,
        High = 4,
    }

    public enum ApplicationInstallMode
    {
        Unknown = 0,
        Store = 1,
        DeveloperBuild = 2,
        Adhoc = 3,
        Enterprise = 4,
        Editor = 5,
    }

    public static class Application
    {
        private static string s_Root = Path.Combine(Path.GetTempPath(), "game-player");
        private static string s_DataPath, s_PersistentDataPath, s_StreamingAssetsPath, s_TemporaryCachePath;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void LowMemoryCallback();

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event LowMemoryCallback lowMemory;
        public static event Action quitting;
        public static event Func<bool> wantsToQuit;
        public static event Action<bool> focusChanged;

        /// <summary>Sets the player's folders: game data (read), persistent data and cache (written).</summary>
        public static void SetFolders(string dataPath, string persistentDataPath)
        {
            s_DataPath = dataPath;
            s_PersistentDataPath = persistentDataPath;
            s_StreamingAssetsPath = Path.Combine(dataPath, "StreamingAssets");
            s_TemporaryCachePath = Path.Combine(persistentDataPath, "Cache");
        }

        private static string Folder(ref string path, string fallback)
        {
            if (path == null) path = Path.Combine(s_Root, fallback);
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        public static string dataPath { get { return Folder(ref s_DataPath, "Data"); } }
        public static string persistentDataPath { get { return Folder(ref s_PersistentDataPath, "Persistent"); } }
        public static string streamingAssetsPath
        {
            get { if (s_StreamingAssetsPath == null) s_StreamingAssetsPath = Path.Combine(dataPath, "StreamingAssets"); return Folder(ref s_StreamingAssetsPath, "Data/StreamingAssets"); }
        }
        public static string temporaryCachePath { get { return Folder(ref s_TemporaryCachePath, "Cache"); } }
        /// <summary>
        /// Unlike Unity, which gives the path of the player's log file on desktop platforms, this
        /// property always returns an empty string.
        /// </summary>
        public static string consoleLogPath { get { return ""; } }

        /// <summary>
        /// In Unity, platform, systemLanguage, internetReachability, version, identifier,
        /// productName and companyName are read-only; in this stub they have setters and fixed
        /// starting values.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string version { get; set; } = "1.0.0";
        /// <summary>
        /// Unlike Unity, which reports the engine's version number, this returns a fixed label.
        /// </summary>
        public static string unityVersion { get { return "stand-in"; } }
        public static string identifier { get; set; } = "com.game.client";
        public static string bundleIdentifier { get { return identifier; } }
        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "";
        public static string cloudProjectId { get { return ""; } }
        public static string installerName { get { return ""; } }
        public static ApplicationInstallMode installMode { get { return ApplicationInstallMode.Unknown; } }
        /// <summary>
        /// isPlaying is always true, isEditor always false and isBatchMode always true here,
        /// whatever the process is doing; Unity reports the real state, for example isBatchMode
        /// only when started in batch mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isConsolePlatform { get { return false; } }
        public static bool isFocused { get; private set; } = true;
        public static bool isBatchMode { get { return true; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static bool genuine { get { return true; } }
        public static bool genuineCheckAvailable { get { return false; } }
        public static string absoluteURL { get { return ""; } }

        /// <summary>The URLs the game asked to open (the player shows them; nothing is opened here).</summary>
        public static readonly System.Collections.Generic.List<string> OpenedURLs = new System.Collections.Generic.List<string>();
        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
            Debug.Log("OpenURL: " + url);
        }

        /// <summary>Set once the game asked to quit; the player stops its loop then.</summary>
        public static bool QuitRequested { get; private set; }
        public static int ExitCode { get; private set; }
        public static void Quit() { Quit(0); }
        /// <summary>
        /// Unlike Unity, this Quit does not end the process or raise quitting itself; it only sets
        /// QuitRequested and ExitCode once no wantsToQuit handler returned false.
        /// </summary>
        public static void Quit(int exitCode)
        {
            if (wantsToQuit != null)
                foreach (Func<bool> f in wantsToQuit.GetInvocationList())
                    if (!f()) return;
            QuitRequested = true;
            ExitCode = exitCode;
        }

        internal static void ResetQuit() { QuitRequested = false; ExitCode = 0; }

        /// <summary>
        /// Unity checks the build's scene list; this stub accepts any name, and any index of zero
        /// or more.
        /// </summary>
        public static bool CanStreamedLevelBeLoaded(string levelName) { return true; }
        public static bool CanStreamedLevelBeLoaded(int levelIndex) { return levelIndex >= 0; }
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback callback) { return false; }
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        [ThreadStatic] private static bool s_InLogHandler;

        // A handler that logs again is not called again for that message; one that throws is reported on the console.
        internal static void RaiseLog(string text, string stack, LogType type)
        {
            if (s_InLogHandler) return;
            s_InLogHandler = true;
            try
            {
                logMessageReceived?.Invoke(text, stack, type);
                logMessageReceivedThreaded?.Invoke(text, stack, type);
            }
            catch (Exception e) { Console.Error.WriteLine("[Exception] in a log handler: " + e); }
            finally { s_InLogHandler = false; }
        }

        internal static void RaiseQuitting() { quitting?.Invoke(); }

        /// <summary>Tells the game that memory runs low (the player or a test calls it).</summary>
        public static void SendLowMemory() { lowMemory?.Invoke(); }

        /// <summary>Tells the game its window gained or lost focus.</summary>
        public static void SendFocus(bool focused)
        {
            isFocused = focused;
            focusChanged?.Invoke(focused);
            FrameLoop.SendApplicationFocus(focused);
        }
    }
}
