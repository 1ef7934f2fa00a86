using UnityEngine;

/// <summary>
/// Log calls that each level's switch can silence (GameFramework turns all three off at start).
/// A message given with arguments is a format string; one given alone is printed as it is.
/// </summary>
public static class NDebug
{
    public static bool EnableNormal = true;
    public static bool EnableWarning = true;
    public static bool EnableError = true;

    public static void Log(string message, params object[] args)
    {
        if (EnableNormal)
            Debug.Log(Format(message, args));
    }

    public static void LogWarning(string message, params object[] args)
    {
        if (EnableWarning)
            Debug.LogWarning(Format(message, args));
    }

    public static void LogError(string message, params object[] args)
    {
        if (EnableError)
            Debug.LogError(Format(message, args));
    }

    static string Format(string message, object[] args)
    {
        if (args == null || args.Length == 0)
            return message;
        return string.Format(message, args);
    }
}
