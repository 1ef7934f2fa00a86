using System;
using System.IO;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using UnityEngine;
using ValtaNix;

/// <summary>
/// The text patch the game server hands out while the game runs: a text table of one language
/// that replaces the shipped one. The server names the patch's version (GS_RT_PATCH_VERSION_NFY);
/// a version not held yet is asked for (GS_RT_PATCH_FILE_REQ), and the file that comes is kept on
/// the device under its language and loaded as the main texts. Version 0 means no patch.
/// </summary>
public class RTPatch
{
    private static readonly RTPatch s_instance = new RTPatch();

    public static RTPatch Instance
    {
        get { return s_instance; }
    }

    /// <summary>
    /// The version of the patch the loaded texts carry; 0 when they carry none.
    /// </summary>
    public long version;

    private RTPatch()
    {
    }

    private static string PatchPath(string language)
    {
        return Path.Combine(Application.persistentDataPath, "RTPatch", language + "_" + TableTextLoader.TEXT_TABLE + ".txt");
    }

    private static string VersionPath(string language)
    {
        return PatchPath(language) + ".version";
    }

    private static long HeldVersion(string language)
    {
        long held;
        string path = VersionPath(language);
        if (File.Exists(path) && File.Exists(PatchPath(language)) && long.TryParse(File.ReadAllText(path).Trim(), out held))
            return held;
        return 0;
    }

    /// <summary>
    /// The server's patch version: a patch held in that version is loaded, another is asked for.
    /// At 0 the held patch is dropped; the loaded texts keep their version until the caller
    /// reloads the shipped table.
    /// </summary>
    public void CheckVersion(long serverVersion, string language)
    {
        if (serverVersion == 0)
        {
            File.Delete(PatchPath(language));
            File.Delete(VersionPath(language));
            return;
        }

        long held = HeldVersion(language);
        if (held == serverVersion)
        {
            Apply(held, language);
            return;
        }

        Func<object> makeBody = () => GS_RT_PATCH_FILE_REQ.CreateGS_RT_PATCH_FILE_REQ(NFlatBufferBuilder.FBB, held);
        NFlatBufferBuilder.SendBytes<GS_RT_PATCH_FILE_REQ>(ePACKET_ID.GS_RT_PATCH_FILE_REQ, ePACKET_ID.GS_RT_PATCH_FILE_ACK, makeBody);
    }

    /// <summary>
    /// Keeps the patch file that came (size is its length in bytes) and loads it. A file cut
    /// short is not kept.
    /// </summary>
    public void SaveRTPatchData(long patchVersion, int size, ArraySegment<byte>? data, string language)
    {
        if (!data.HasValue || data.Value.Count != size)
        {
            NDebug.LogError("RTPatch {0}: {1} bytes of {2}", patchVersion, data.HasValue ? data.Value.Count : 0, size);
            return;
        }

        string path = PatchPath(language);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (FileStream file = File.Create(path))
            file.Write(data.Value.Array, data.Value.Offset, data.Value.Count);
        File.WriteAllText(VersionPath(language), patchVersion.ToString());
        Apply(patchVersion, language);
    }

    private void Apply(long patchVersion, string language)
    {
        if (!NTextManager.Instance.LoadGroup(NTextManager.MAIN_GROUP, new ContextLoader.AtFile(), PatchPath(language)))
        {
            NDebug.LogError("RTPatch {0}: no text table in {1}", patchVersion, PatchPath(language));
            return;
        }
        version = patchVersion;
        if (TableTextLoader._onChange != null)
            TableTextLoader._onChange();
    }
}
