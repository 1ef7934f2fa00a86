using System;
using System.IO;
using Assets.Scripts.Network.WAS;
using UnityEngine;

/// <summary>
/// The game's versions against the server's: the bundles the game carries (the built-in version
/// list) and how many of them stand in the local bundle folder, and the app version check that the
/// game server asks for (APP_UPDATE_REQUIRE), which asks the web server for the versions it
/// expects. Rates run from 0 to 1.
/// </summary>
public static class VersionChecker
{
    /// <summary>
    /// The answer of the version check: the server's major and bundle versions.
    /// </summary>
    public class AppVersionCheckResult
    {
        public bool Success;
        public int MajorVersion;
        public int BundleVersion;
    }

    /// <summary>
    /// The game's community page (a setting; empty when the game has none).
    /// </summary>
    public static string CommunityUrl = string.Empty;

    /// <summary>
    /// This app's major version is above the server's (a build not yet released).
    /// </summary>
    public static bool IsMajorVersionOver { get; private set; }

    /// <summary>
    /// Same major version, but this app's bundles are newer than the server's.
    /// </summary>
    public static bool IsAppVersionOver { get; private set; }

    /// <summary>
    /// The bundle version the game was built with (from the binary's resources).
    /// </summary>
    public static BundleVersion.Version GetOldVersion()
    {
        TextAsset asset = Resources.Load<TextAsset>("version");
        if (asset == null)
            return new BundleVersion.Version() { Bundles = new System.Collections.Generic.List<BundleVersion.Bundle>() };
        return BundleVersion.FromJsonString(asset.text);
    }

    /// <summary>
    /// The share (by size) of the built-in bundles that stand in the local bundle folder.
    /// </summary>
    public static float DownloadRate
    {
        get
        {
            BundleVersion.Version builtin = GetOldVersion();
            long total = 0, present = 0;
            if (builtin.Bundles != null)
            {
                foreach (BundleVersion.Bundle bundle in builtin.Bundles)
                {
                    total += bundle.Size;
                    FileInfo file = new FileInfo(Path.Combine(BundleVersion.LocalRoot, bundle.Name));
                    if (file.Exists)
                        present += Math.Min(file.Length, bundle.Size);
                }
            }
            return total == 0 ? 1f : (float)present / total;
        }
    }

    /// <summary>
    /// The built-in bundles are copied into the same local folder that downloads fill.
    /// </summary>
    public static float CopyRate
    {
        get { return DownloadRate; }
    }

    /// <summary>
    /// Every bundle the game needs stands in the local folder.
    /// </summary>
    public static bool CompleteBundleVersionCheck
    {
        get { return DownloadRate >= 1f; }
    }

    /// <summary>
    /// Asks the web server for the versions it expects; the answer (or a failure) comes to onResult
    /// on the thread that finished the request.
    /// </summary>
    public static void AppVersionCheck(Action<AppVersionCheckResult> onResult)
    {
        int major = NBuildSettings.Instance.GetApplier<BS_ProjectCOF>().AppVersion;
        HttpRequest.Instance.RequestVersionCheck(NrTSingleton<User>.Instance.UserSN.ToString(), major, response =>
        {
            VersionCheckResponse answer = response as VersionCheckResponse;
            AppVersionCheckResult result = new AppVersionCheckResult();
            if (answer != null && answer.ResultCode == ErrorCode.Success)
            {
                result.Success = true;
                result.MajorVersion = answer.MajorVersion;
                result.BundleVersion = answer.BundleVersion;
                IsMajorVersionOver = major > answer.MajorVersion;
                IsAppVersionOver = major == answer.MajorVersion && GetOldVersion().Bundle > answer.BundleVersion;
            }
            onResult(result);
        });
    }
}
