using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pictures and texts of the permission pages, which show before the game's text tables load:
/// they ship in Resources/RuntimePermission, the texts one file a language (a key, a tab, then the
/// text, one entry a line), in the language the game starts in, else in English.
/// </summary>
public static class RuntimePermissionResource
{
    const string ROOT = "RuntimePermission/";

    static Dictionary<string, string> _texts;

    public static Texture GetWriteStorageImg()
    {
        return Resources.Load<Texture>(ROOT + "permission_writestore");
    }

    public static Texture GetReadPhoneImg()
    {
        return Resources.Load<Texture>(ROOT + "permission_readphone");
    }

    /// <summary>
    /// The text of the key; the key itself when no file has it.
    /// </summary>
    public static string GetText(string key)
    {
        if (_texts == null)
            _texts = Load(NrTSingleton<Language>.Instance.GetLanguage()) ?? Load(ValtaNix.NLanguage.k_English) ?? new Dictionary<string, string>();
        string text;
        return _texts.TryGetValue(key, out text) ? text : key;
    }

    static Dictionary<string, string> Load(string language)
    {
        TextAsset asset = string.IsNullOrEmpty(language) ? null : Resources.Load<TextAsset>(ROOT + language);
        if (asset == null)
            return null;
        Dictionary<string, string> texts = new Dictionary<string, string>();
        foreach (string line in asset.text.Split('\n'))
        {
            int tab = line.IndexOf('\t');
            if (tab > 0)
                texts[line.Substring(0, tab)] = line.Substring(tab + 1).TrimEnd('\r').Replace("\\n", "\n");
        }
        return texts;
    }
}
