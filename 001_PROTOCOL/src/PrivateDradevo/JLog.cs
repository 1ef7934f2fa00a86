// Stand-in for the platform SDK's log helper (a part of the SDK that is not in the project),
// written from the SDK files beside it: it writes to the Unity log.
using UnityEngine;

namespace PrivateDradevo
{
    public static class JLog
    {
        public static void Verbose(string message)
        {
            if (Dradevo.Settings.LogMode == Dradevo.Common.LogLevel.DEBUG)
                Debug.Log("[Dradevo] " + message);
        }

        public static void Warning(string message)
        {
            Debug.LogWarning("[Dradevo] " + message);
        }

        public static void Error(string message)
        {
            Debug.LogError("[Dradevo] " + message);
        }
    }
}
