using System;
using Assets.Scripts.Network.WAS;

/// <summary>
/// The client's versions against those the web server expects: the app's major version and the
/// bundle version, asked for when the game server refuses the login for an old app.
/// </summary>
public static class VersionChecker
{
    /// <summary>
    /// The server's answer; Success is false when none came or it was an error.
    /// </summary>
    public class AppVersionCheckResult
    {
        public bool Success;
        public int MajorVersion;
        public int BundleVersion;
    }

    /// <summary>
    /// Asks the web server for the versions it expects; onResult gets them on the thread that
    /// finished the request.
    /// </summary>
    public static void AppVersionCheck(Action<AppVersionCheckResult> onResult)
    {
        int appVersion = NBuildSettings.Instance.GetApplier<BS_ProjectCOF>().AppVersion;
        HttpRequest.Instance.RequestVersionCheck(NrTSingleton<User>.Instance.UserSN.ToString(), appVersion, response =>
        {
            VersionCheckResponse answer = response as VersionCheckResponse;
            AppVersionCheckResult result = new AppVersionCheckResult();
            if (answer != null && answer.ResultCode == ErrorCode.Success)
            {
                result.Success = true;
                result.MajorVersion = answer.MajorVersion;
                result.BundleVersion = answer.BundleVersion;
            }
            onResult(result);
        });
    }

    /// <summary>
    /// The bundle version the app was built with.
    /// </summary>
    public static BundleVersion.Version GetOldVersion()
    {
        return BundleVersion.Builtin;
    }
}
