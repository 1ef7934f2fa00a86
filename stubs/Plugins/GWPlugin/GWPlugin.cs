// Plain stand-in for the game's native platform plug-in (local push, browser, clipboard, camera and
// gallery pictures, error reports, network state, screen lock). This machine has no phone
// services: local pushes are kept in a schedule that nothing shows, the browser link goes to
// Application.OpenURL, the clipboard is a string kept here, error reports go to the log, there is
// no push token, and taking a picture answers that none was taken.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GWPlugin
{
    public class LocalPush
    {
        public DateTime dueTime;
        public string title;
        public string message;
    }

    /// <summary>The local pushes waiting, by id.</summary>
    public static readonly Dictionary<int, LocalPush> ScheduledPushes = new Dictionary<int, LocalPush>();

    public static string Clipboard { get; private set; } = string.Empty;

    /// <summary>A later push with the same id takes the place of the earlier one.</summary>
    public static void SendLocalPush(int id, long delayMilliseconds, string title, string message)
    {
        LocalPush push = new LocalPush();
        push.dueTime = DateTime.UtcNow.AddMilliseconds(delayMilliseconds);
        push.title = title;
        push.message = message;
        ScheduledPushes[id] = push;
    }

    public static void CancelLocalPush(int id)
    {
        ScheduledPushes.Remove(id);
    }

    /// <summary>This machine has no push service.</summary>
    public static string GetPushToken()
    {
        return string.Empty;
    }

    public static void SetBrowserUrl(string url)
    {
        Application.OpenURL(url);
    }

    public static void CopyStringToClipboard(string text)
    {
        Clipboard = text ?? string.Empty;
    }

    public static void SendErrorReport(string title, string message)
    {
        Debug.LogError("[ErrorReport] " + title + "\n" + message);
    }

    public static bool IsNetworkReachable()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public static void SetKeepScreenOn()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    /// <summary>No camera here: the callback hears at once that no picture was taken.</summary>
    public static void OpenCamera(Action<string> callback, bool crop)
    {
        NoPicture(callback);
    }

    /// <summary>No gallery here: the callback hears at once that no picture was chosen.</summary>
    public static void OpenGallery(Action<string> callback, bool crop)
    {
        NoPicture(callback);
    }

    static void NoPicture(Action<string> callback)
    {
        if (callback != null)
            callback("{\"succeeded\":false,\"path\":\"\"}");
    }
}
