// Stand-in for the Unity engine (not Unity itself): Debug and the log, written to the console
// (errors to standard error) and passed to Application.logMessageReceived handlers.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        void Log(LogType logType, object message);
    }

    internal sealed class ConsoleLogger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;

        /// <summary>
        /// Log never reads filterLogType, so every type passes while logEnabled is set; Unity's
        /// logger drops a type that ranks below the filter.
        /// </summary>
        public void Log(LogType logType, object message)
        {
            if (!logEnabled) return;
            Debug.Write(logType, message == null ? "Null" : message.ToString(), Environment.StackTrace);
        }
    }

    public static class Debug
    {
        private static readonly ILogger s_Logger = new ConsoleLogger();

        public static ILogger unityLogger { get { return s_Logger; } }
        public static ILogger logger { get { return s_Logger; } }
        /// <summary>
        /// Settable and true by default here; in Unity it is read-only and reflects the build type.
        /// </summary>
        public static bool isDebugBuild { get; set; } = true;
        public static bool developerConsoleVisible { get; set; }

        // Messages below this level are not written to the console (they still reach the handlers).
        public static LogType ConsoleLevel = LogType.Log;

        internal static void Write(LogType type, string text, string stack)
        {
            if (Rank(type) <= Rank(ConsoleLevel))
            {
                string line = "[" + type + "] " + text;
                if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert) Console.Error.WriteLine(line);
                else Console.WriteLine(line);
            }
            Application.RaiseLog(text, stack, type);
        }

        private static int Rank(LogType t)
        {
            switch (t)
            {
                case LogType.Exception: return 0;
                case LogType.Error: return 1;
                case LogType.Assert: return 2;
                case LogType.Warning: return 3;
                default: return 4;
            }
        }

        private static void Emit(LogType type, object message)
        {
            if (!s_Logger.logEnabled) return;
            Write(type, message == null ? "Null" : message.ToString(), "");
        }

        public static void Log(object message) { Emit(LogType.Log, message); }
        /// <summary>
        /// The context object is ignored by this and every overload below that takes one; Unity
        /// keeps it with the console entry so the editor can highlight that object.
        /// </summary>
        public static void Log(object message, Object context) { Emit(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Emit(LogType.Log, string.Format(format, args)); }
        public static void LogFormat(Object context, string format, params object[] args) { Emit(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Emit(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Emit(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Emit(LogType.Warning, string.Format(format, args)); }
        public static void LogWarningFormat(Object context, string format, params object[] args) { Emit(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Emit(LogType.Error, message); }
        public static void LogError(object message, Object context) { Emit(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Emit(LogType.Error, string.Format(format, args)); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { Emit(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception)
        {
            if (!s_Logger.logEnabled) return;
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        public static void LogAssertion(object message) { Emit(LogType.Assert, message); }

        public static void Assert(bool condition) { if (!condition) Emit(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Emit(LogType.Assert, message); }
        public static void Assert(bool condition, string message) { if (!condition) Emit(LogType.Assert, message); }
        public static void Assert(bool condition, object message, Object context) { if (!condition) Emit(LogType.Assert, message); }
        public static void AssertFormat(bool condition, string format, params object[] args) { if (!condition) Emit(LogType.Assert, string.Format(format, args)); }

        // Lines and rays are drawn in the editor's scene view only: nothing to draw here.
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
        /// <summary>
        /// Break does nothing here; Unity pauses the editor when it is called.
        /// </summary>
        public static void Break() { }
        public static void ClearDeveloperConsole() { }
    }
}
