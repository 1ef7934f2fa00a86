using System;
using System.IO;
using System.Net.Http;
using UnityEngine;

/// <summary>
/// The game's versions against the server's: the bundles the game carries (the built-in version
/// list) and how many of them stand in the local bundle folder, and the app version check that the
/// game server asks for (APP_UPDATE_REQUIRE), which reads the current versions from the version
/// check address. Rates run from 0 to 1.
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

    // The version check address's answer, in the form of the version files (JsonUtility fields).
    [Serializable]
    class VersionAnswer
    {
        public int Major;
        public int Bundle;
        public string CommunityUrl;
    }

    static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

    /// <summary>
    /// The game's community page; the version check's answer names it.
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
    /// Asks the version check address for the current versions; the answer (or a failure) comes
    /// to onResult on the thread that finished the request.
    /// </summary>
    public static void AppVersionCheck(Action<AppVersionCheckResult> onResult)
    {
        s_client.GetStringAsync(DradevoURL.CheckServerStatusURL).ContinueWith(task =>
        {
            AppVersionCheckResult result = new AppVersionCheckResult();
            if (task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
            {
                VersionAnswer answer = JsonUtility.FromJson<VersionAnswer>(task.Result);
                if (answer != null)
                {
                    result.Success = true;
                    result.MajorVersion = answer.Major;
                    result.BundleVersion = answer.Bundle;
                    if (!string.IsNullOrEmpty(answer.CommunityUrl))
                        CommunityUrl = answer.CommunityUrl;

                    int major = NBuildSettings.Instance.GetApplier<BS_ProjectCOF>().AppVersion;
                    IsMajorVersionOver = major > answer.Major;
                    IsAppVersionOver = major == answer.Major && GetOldVersion().Bundle > answer.Bundle;
                }
            }
            else
            {
                NDream.WDebug.FLogWarning("AppVersionCheck failed: " + (task.Exception != null ? task.Exception.GetBaseException().Message : task.Status.ToString()));
            }
            onResult(result);
        });
    }
}
