using UnityEngine;

namespace NDream
{
    /// <summary>
    /// The game's log calls: they go to the engine log with the caller's message as given.
    /// </summary>
    public static class WDebug
    {
        public static bool isDebugBuild
        {
            get { return Debug.isDebugBuild; }
        }

        public static void FLog(string message)
        {
            Debug.Log(message);
        }

        public static void FLogWarning(string message)
        {
            Debug.LogWarning(message);
        }

        public static void FLogError(object message)
        {
            Debug.LogError(message);
        }

        public static void FLogErrorFormat(string format, params object[] args)
        {
            Debug.LogErrorFormat(format, args);
        }
    }
}
