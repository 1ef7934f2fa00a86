using System;
using ValtaNix;

/// <summary>
/// Loads the text tables of the chosen language into NTextManager: the FirstLoading texts and the
/// main table, from the language folder that Language names, as resources shipped with the game.
/// Listeners of _onChange refresh their texts after each load.
/// </summary>
public static class TableTextLoader
{
    public const string FIRSTLOADING_TABLE = "firstloading";
    public const string TEXT_TABLE = "text";

    public static Action _onChange = null;

    /// <summary>
    /// The texts the login screens show before the main table is loaded.
    /// </summary>
    public static void LoadFirstLoadingText()
    {
        string folder = NrTSingleton<Language>.Instance.GetLanguageFolder();
        if (!NTextManager.Instance.LoadGroup(NTextManager.FIRSTLOADING_GROUP, new ContextLoader.AtUnityResource(), folder + FIRSTLOADING_TABLE))
            NDebug.LogWarning("No text table {0}{1}", folder, FIRSTLOADING_TABLE);
    }

    public static void LoadTextList()
    {
        LoadFirstLoadingText();

        string folder = NrTSingleton<Language>.Instance.GetLanguageFolder();
        if (!NTextManager.Instance.LoadGroup(NTextManager.MAIN_GROUP, new ContextLoader.AtUnityResource(), folder + TEXT_TABLE))
            NDebug.LogError("No text table {0}{1}", folder, TEXT_TABLE);

        if (_onChange != null)
            _onChange();
    }
}
