/*
 * Loads a sectioned UTF-8 build-settings text through NDataReader into a lazily created
 * NBuildSettings singleton. The singleton owns one IBSItem per section and runs their Load methods
 * in list order. Each item reads its own bracketed section and keys, but BS_Build writes into the
 * singleton's own fields rather than into itself. Settings come either from a file path, which is
 * checked for UTF-8 and copied to Assets/Resources/BuildSettings.txt, or from the Resources asset
 * of that name, which GetApplier loads on first use. Each item's isloaded flag stops a pass from
 * reading it twice, and a file load clears those flags first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ValtaNix;
using UnityEngine;

/// <summary>
/// Has no fields of its own: it stores the [Build] values on NBuildSettings.Instance, the same
/// object whose OutputPath and binaryExtension read them back.
/// </summary>
public class BS_Build : IBSItem
{
    public BS_Build()
    {
    }

    public override bool Load(NDataReader ndr)
    {
        // When the section is absent nothing is read and the singleton keeps its constructor
        // values (binaryName "noname", OutPath empty); Load still returns true, so a missing
        // section never fails the load.
        if (ndr.BeginSection("[Build]"))
        {
            ndr.ReadKeyData("buildTarget", out NBuildSettings.Instance.buildTarget, string.Empty);
            ndr.ReadKeyData("binaryName", out NBuildSettings.Instance.binaryName, string.Empty);
            ndr.ReadKeyData("OutPath", out NBuildSettings.Instance.OutPath, string.Empty);
            ndr.ReadKeyData("DebugBuild", out NBuildSettings.Instance.DebugBuild, false);
        }
        return true;
    }

    /// <summary>
    /// Lists the four build values one per line, each as key : value.
    /// </summary>
    public override string ToString()
    {
        string summary = string.Empty;
        summary = summary + "buildTarget : " + NBuildSettings.Instance.buildTarget;
        summary = summary + "\n";
        summary = summary + "binaryName : " + NBuildSettings.Instance.binaryName;
        summary = summary + "\n";
        summary = summary + "OutPath : " + NBuildSettings.Instance.OutPath;
        summary = summary + "\n";
        summary = summary + "DebugBuild : " + NBuildSettings.Instance.DebugBuild;
        return (summary + "\n");
    }
}

/// <summary>
/// Collects every row of the [ExcludeAtDataPath] section as one string each, in file order.
/// </summary>
public class BS_ExcludeAtDataPath : IBSItem
{
    public List<string> excludeAtDataPath;

    public BS_ExcludeAtDataPath()
    {
        this.excludeAtDataPath = new List<string>();
    }

    public override bool Load(NDataReader ndr)
    {
        // Cleared first so a reload replaces the list instead of appending to it; if the section
        // is missing the list stays empty.
        this.excludeAtDataPath.Clear();
        if (ndr.BeginSection("[ExcludeAtDataPath]"))
        {
            // Each row's ToDataString result is added as it is, duplicates included.
            foreach (NDataReader.Row row in ndr)
            {
                this.excludeAtDataPath.Add(row.ToDataString());
            }
        }
        return true;
    }

    /// <summary>
    /// Returns an empty string when no paths were loaded.
    /// </summary>
    public override string ToString()
    {
        string summary = string.Empty;
        foreach (string path in this.excludeAtDataPath)
        {
            summary = summary + "excludeAtDataPath : " + path;
            summary = summary + "\n";
        }
        return summary;
    }
}

/// <summary>
/// Resolves where patch data lives: a local file path and a download address built from the
/// [NPatch] Type and RootPath, with different sources in the editor and on devices.
/// </summary>
public class BS_NPatch : IBSItem
{
    /// <summary>
    /// Set from outside before Load to override RootPath; null, the static constructor's value,
    /// means the file's RootPath is used.
    /// </summary>
    public static string externRootPath;
    public string downloadPath;
    public string localFilePath;
    public string rootPath;
    public string type;

    static BS_NPatch()
    {
        externRootPath = null;
    }

    public override bool Load(NDataReader ndr)
    {
        if (ndr.BeginSection("[NPatch]"))
        {
            ndr.ReadKeyData("Type", out this.type, string.Empty);
            ndr.ReadKeyData("RootPath", out this.rootPath, string.Empty);
            // The override applies only when the section exists, since it sits inside this branch.
            if (externRootPath != null)
            {
                this.rootPath = externRootPath;
            }
        }
        // This branch runs whether or not the [NPatch] section was found.
        if (TsPlatform.IsEditor)
        {
            // In the editor the local path comes from the PlayerPrefs key, with backslashes turned
            // into forward slashes and a trailing slash added, e.g. res\data becomes res/data/; no
            // download address is used.
            this.localFilePath = PlayerPrefs.GetString("NUnityBuilder.ResourcePath");
            this.localFilePath = string.Format("{0}/", this.localFilePath.Replace('\\', '/'));
            this.downloadPath = string.Empty;
        }
        else
        {
            // On devices files are cached under persistentDataPath/one/cacheroot/ and the download
            // address is Type, then "://", then RootPath; if the section was missing both are null
            // and string.Format leaves only "://".
            this.localFilePath = string.Format("{0}/one/cacheroot/", Application.persistentDataPath);
            this.downloadPath = string.Format("{0}://{1}", this.type, this.rootPath);
        }
        NDebug.Log("localFilePath : {0}", new object[] { this.localFilePath });
        NDebug.Log("downloadPath : {0}", new object[] { this.downloadPath });
        return true;
    }

    /// <summary>
    /// True in the editor, or when Type is exactly "file" (case-sensitive); any other or missing
    /// Type counts as remote.
    /// </summary>
    public bool IsLocal()
    {
        if (TsPlatform.IsEditor)
        {
            return true;
        }
        if (this.type == "file")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only Type and RootPath are listed; the derived paths are logged in Load instead.
    /// </summary>
    public override string ToString()
    {
        string summary = string.Empty;
        summary = summary + "Type : " + this.type;
        summary = summary + "\n";
        summary = summary + "RootPath : " + this.rootPath;
        return (summary + "\n");
    }
}

/// <summary>
/// Holds the [PlayerSettings] values; Android values are read from keys prefixed "Android." into
/// the nested object.
/// </summary>
public class BS_PlayerSettings : IBSItem
{
    public Android android;
    public string bundleIdentifier;
    public string bundleVersion;
    public string companyName;
    public string defineSymbols;
    public IOS ios;
    public string productName;
    public string _UIOrientation;

    public BS_PlayerSettings()
    {
        // The nested groups are created here because Load writes into their fields through out
        // parameters, which needs the objects to exist.
        this.android = new Android();
        this.ios = new IOS();
    }

    public override bool Load(NDataReader ndr)
    {
        if (ndr.BeginSection("[PlayerSettings]"))
        {
            ndr.ReadKeyData("productName", out this.productName, string.Empty);
            ndr.ReadKeyData("companyName", out this.companyName, string.Empty);
            ndr.ReadKeyData("UIOrientation", out this._UIOrientation, string.Empty);
            ndr.ReadKeyData("bundleIdentifier", out this.bundleIdentifier, string.Empty);
            ndr.ReadKeyData("bundleVersion", out this.bundleVersion, string.Empty);
            // bundleVersionCode uses the overload without a default, as do the other numeric and
            // boolean keys in this file.
            ndr.ReadKeyData("Android.bundleVersionCode", out this.android.bundleVersionCode);
            ndr.ReadKeyData("Android.keystoreName", out this.android.keystoreName, string.Empty);
            ndr.ReadKeyData("Android.keystorePass", out this.android.keystorePass, string.Empty);
            ndr.ReadKeyData("Android.keyaliasName", out this.android.keyaliasName, string.Empty);
            ndr.ReadKeyData("Android.keyaliasPass", out this.android.keyaliasPass, string.Empty);
            ndr.ReadKeyData("Android.SDKLevel", out this.android.SDKLevel, string.Empty);
            ndr.ReadKeyData("defineSymbols", out this.defineSymbols, string.Empty);
        }
        return true;
    }

    /// <summary>
    /// Lists the string settings with the Android signing values last; bundleVersionCode and
    /// SDKLevel are not included.
    /// </summary>
    public override string ToString()
    {
        string summary = string.Empty;
        summary = summary + "productName : " + this.productName;
        summary = summary + "\n";
        summary = summary + "companyName : " + this.companyName;
        summary = summary + "\n";
        summary = summary + "_UIOrientation : " + this._UIOrientation;
        summary = summary + "\n";
        summary = summary + "defineSymbols : " + this.defineSymbols;
        summary = summary + "\n";
        summary = summary + "bundleIdentifier : " + this.bundleIdentifier;
        summary = summary + "\n";
        summary = summary + "bundleVersion : " + this.bundleVersion;
        summary = summary + "\n";
        summary = summary + "android.keystoreName : " + this.android.keystoreName;
        summary = summary + "\n";
        summary = summary + "android.keystorePass : " + this.android.keystorePass;
        summary = summary + "\n";
        summary = summary + "android.keyaliasName : " + this.android.keyaliasName;
        summary = summary + "\n";
        summary = summary + "android.keyaliasPass : " + this.android.keyaliasPass;
        return (summary + "\n");
    }

    /// <summary>
    /// Android-specific values filled from the Android.* keys.
    /// </summary>
    public class Android
    {
        public int bundleVersionCode;
        public string keyaliasName;
        public string keyaliasPass;
        public string keystoreName;
        public string keystorePass;
        public string SDKLevel;
    }

    public class IOS
    {
        public string certification;
        public string networkFolder;
        public string provision;
        public string serverURL;
    }
}

/// <summary>
/// Holds server endpoints and version numbers from the [Project:COF] section.
/// </summary>
public class BS_ProjectCOF : IBSItem
{
    public int AppVersion;
    public string AuthServerIP;
    public int AuthServerPort;
    public bool External;
    public string ServerIP;
    public string ServerName;
    public int ServerPort;
    public string StorageServerIP;
    public int StorageServerPort;
    public int Version;
    public string WasUrl;

    /// <summary>
    /// Zero, false and empty-string defaults give every field a defined value when the section is
    /// absent and Load reads nothing.
    /// </summary>
    public BS_ProjectCOF()
    {
        this.ServerPort = 0;
        this.AuthServerPort = 0;
        this.External = false;
        this.Version = 0;
        this.AppVersion = 0;
        this.StorageServerPort = 0;
        this.ServerName = string.Empty;
        this.ServerIP = string.Empty;
        this.AuthServerIP = string.Empty;
        this.StorageServerIP = string.Empty;
        this.WasUrl = string.Empty;
    }

    public override bool Load(NDataReader ndr)
    {
        // Values change only if the section exists; otherwise the constructor defaults remain.
        if (ndr.BeginSection("[Project:COF]"))
        {
            ndr.ReadKeyData("ServerName", out this.ServerName, string.Empty);
            ndr.ReadKeyData("ServerIP", out this.ServerIP, string.Empty);
            ndr.ReadKeyData("ServerPort", out this.ServerPort);
            ndr.ReadKeyData("AuthServerIP", out this.AuthServerIP, string.Empty);
            ndr.ReadKeyData("AuthServerPort", out this.AuthServerPort);
            ndr.ReadKeyData("External", out this.External);
            ndr.ReadKeyData("Version", out this.Version);
            ndr.ReadKeyData("AppVersion", out this.AppVersion);
            ndr.ReadKeyData("StorageServerIP", out this.StorageServerIP, string.Empty);
            ndr.ReadKeyData("StorageServerPort", out this.StorageServerPort);
            ndr.ReadKeyData("WasUrl", out this.WasUrl, string.Empty);
        }
        return true;
    }

    public override string ToString()
    {
        string summary = string.Empty;
        summary = summary + "ServerName : " + this.ServerName;
        summary = summary + "\n";
        summary = summary + "ServerIP : " + this.ServerIP;
        summary = summary + "\n";
        summary = summary + "ServerPort : " + this.ServerPort;
        summary = summary + "\n";
        summary = summary + "AuthServerIP : " + this.AuthServerIP;
        summary = summary + "\n";
        summary = summary + "AuthServerPort : " + this.AuthServerPort;
        summary = summary + "\n";
        summary = summary + "External : " + this.External;
        summary = summary + "\n";
        summary = summary + "ServerIP : " + this.ServerIP;
        summary = summary + "\n";
        summary = summary + "Version : " + this.Version;
        summary = summary + "\n";
        summary = summary + "AppVersion : " + this.AppVersion;
        summary = summary + "\n";
        summary = summary + "StorageServerIP : " + this.StorageServerIP;
        summary = summary + "\n";
        summary = summary + "StorageServerPort : " + this.StorageServerPort;
        summary = summary + "\n";
        summary = summary + "WasUrl : " + this.WasUrl;
        return (summary + "\n");
    }
}

/// <summary>
/// Base for each build-settings section. Load reads the item's section from the shared reader and
/// returns false to stop NBuildSettings.LoadContext; every item in this file returns true. isloaded
/// is set by LoadContext after a successful Load and stays set until ChangeItemUnload clears it.
/// </summary>
public abstract class IBSItem
{
    protected IBSItem()
    {
    }

    public abstract bool Load(NDataReader ndr);

    public bool isloaded;
}

/// <summary>
/// Singleton holding the [Build] values and the ordered list of section items.
/// </summary>
public class NBuildSettings
{
    /// <summary>
    /// Created on first access to Instance and never replaced.
    /// </summary>
    private static NBuildSettings _instance = null;
    public string binaryName;
    public string buildTarget;
    public bool DebugBuild;
    /// <summary>
    /// Set once the Resources asset has loaded successfully, so later GetApplier calls skip
    /// reloading.
    /// </summary>
    private bool isLoadAtResources;
    public List<IBSItem> Items;
    public string OutPath;

    /// <summary>
    /// The Add order fixes the order in which LoadContext reads sections and GetApplier searches;
    /// there is one item per class.
    /// </summary>
    private NBuildSettings()
    {
        this.Items = new List<IBSItem>();
        this.binaryName = "noname";
        this.OutPath = string.Empty;
        this.Items.Add(new BS_Build());
        this.Items.Add(new BS_NPatch());
        this.Items.Add(new BS_ExcludeAtDataPath());
        this.Items.Add(new BS_PlayerSettings());
        this.Items.Add(new BS_ProjectCOF());
    }

    /// <summary>
    /// Clears every item's flag so the next LoadContext reads all sections again.
    /// </summary>
    private void ChangeItemUnload()
    {
        foreach (IBSItem item in this.Items)
        {
            item.isloaded = false;
        }
    }

    public static NBuildSettings Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NBuildSettings();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Derives the build output file path and creates the output directory as a side effect.
    /// Application.dataPath ends in the Assets folder, so cutting at the last slash gives the
    /// project root. E.g. root /proj, OutPath Build, binaryName game and target android give
    /// /proj/Build/game.apk, while a webplayer target returns /proj/Build itself. An absolute
    /// OutPath replaces the root, as Path.Combine does.
    /// </summary>
    public string OutputPath
    {
        get
        {
            string dataPath = Application.dataPath;
            dataPath = dataPath.Substring(0, dataPath.LastIndexOf("/"));
            string path = Path.Combine(dataPath, Instance.OutPath);
            string binaryExtension = Instance.binaryName + Instance.binaryExtension;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            if (this.buildTarget.ToLower() == "webplayer")
            {
                return path;
            }
            if ((this.buildTarget.ToLower() == "ios") || (this.buildTarget.ToLower() == "iphone"))
            {
                return Path.Combine(path, binaryExtension);
            }
            return Path.Combine(path, binaryExtension);
        }
    }

    /// <summary>
    /// Maps the lowercased target to an extension: webplayer gives .unity3d, android gives .apk,
    /// ios gives none, and anything else gives .null.
    /// </summary>
    public string binaryExtension
    {
        get
        {
            if (Instance.buildTarget.ToLower() == "webplayer")
            {
                return ".unity3d";
            }
            if (Instance.buildTarget.ToLower() == "android")
            {
                return ".apk";
            }
            if (Instance.buildTarget.ToLower() == "ios")
            {
                return string.Empty;
            }
            return ".null";
        }
    }

    /// <summary>
    /// The file under Assets/Resources that Resources.Load("BuildSettings") in LoadAtResources
    /// reads, since Resources looks assets up by name without the extension.
    /// </summary>
    public string EmbededPath
    {
        get
        {
            return Path.Combine(Application.dataPath, "Resources/BuildSettings.txt");
        }
    }

    /// <summary>
    /// Makes sure the Resources settings were tried, then returns the first item that is a T
    /// (derived types included), or null. The item is returned even if loading failed, holding
    /// whatever values it already had.
    /// </summary>
    public T GetApplier<T>() where T : IBSItem
    {
        this.LoadAtResources();
        foreach (IBSItem item in this.Items)
        {
            if (item is T)
            {
                return (T)item;
            }
        }
        return null;
    }

    /// <summary>
    /// Reloads from the embedded copy itself, which skips the encoding check and copy in
    /// Load(string).
    /// </summary>
    public bool Load(bool useMD5 = false)
    {
        return this.Load(this.EmbededPath, useMD5);
    }

    /// <summary>
    /// Loads settings from the BuildSettings text asset once; a failure leaves the flag false so
    /// the next call retries. Item flags are not cleared here, so items already loaded from a file
    /// keep those values.
    /// </summary>
    private bool LoadAtResources()
    {
        if (this.isLoadAtResources)
        {
            return true;
        }
        TextAsset asset = Resources.Load("BuildSettings") as TextAsset;
        if (asset != null)
        {
            string text = asset.text;
            bool loaded = false;
            NDataReader reader = new NDataReader();
            if (reader.LoadFrom(text))
            {
                loaded = this.LoadContext(ref reader);
            }
            this.isLoadAtResources = loaded;
            return loaded;
        }
        return false;
    }

    /// <summary>
    /// Loads from a given file. Unless it already is the embedded path (compared ignoring case and
    /// slash direction), its encoding must be UTF-8, and it is then copied over the embedded path
    /// so LoadAtResources later finds the same content. The reading itself still uses the given
    /// file.
    /// </summary>
    public bool Load(string buildsetFileName, bool useMD5 = false)
    {
        if (!Directory.Exists(this.EmbededPath))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(this.EmbededPath));
        }
        if (this.EmbededPath.ToLower().Replace("/", @"\") != buildsetFileName.ToLower().Replace("/", @"\"))
        {
            Encoding encoding;
            byte[] buffer = File.ReadAllBytes(buildsetFileName);
            // CheckBOM reports the encoding from the buffer; anything other than UTF-8 returns
            // before the copy, so the embedded file is left unchanged.
            NDataReader.CheckBOM(ref buffer, out encoding);
            if (!encoding.Equals(Encoding.UTF8))
            {
                Debug.LogError(string.Format("Failed BuildSettings! - {0} Encoding is {1}!", buildsetFileName, encoding));
                Debug.LogError(string.Format("NUnityBuilder support UTF-8. Check BuildSetting file's Encoding!", new object[0]));
                return false;
            }
            File.Copy(buildsetFileName, this.EmbededPath, true);
        }
        bool isLoaded = false;
        NDataReader reader = new NDataReader();
        if (reader.Load(buildsetFileName))
        {
            // Flags are cleared only after the reader loads, so a failed read keeps the previous
            // loaded state.
            this.ChangeItemUnload();
            isLoaded = this.LoadContext(ref reader);
        }
        if (isLoaded)
        {
            Debug.Log("Success BuildSettings! - " + buildsetFileName);
        }
        else
        {
            Debug.LogError("Failed BuildSettings! - " + buildsetFileName);
        }
        return isLoaded;
    }

    /// <summary>
    /// Runs each item's Load in list order on the same reader. It returns false at the first item
    /// that fails, leaving later items unread. It returns true at the first item already marked
    /// loaded, so the items after it are not visited in that case.
    /// </summary>
    public bool LoadContext(ref NDataReader ndr)
    {
        foreach (IBSItem item in this.Items)
        {
            if (item.isloaded)
            {
                return true;
            }
            if (!item.Load(ndr))
            {
                return false;
            }
            item.isloaded = true;
        }
        return true;
    }
}
