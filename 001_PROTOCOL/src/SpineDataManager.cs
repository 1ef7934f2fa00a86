using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spine (animated character) data the guide dialogs show, kept by kind and tier once loaded;
/// Clear lets it go when the stage changes.
/// </summary>
public class SpineDataManager : NrTSingleton<SpineDataManager>
{
    public enum SpineDataType
    {
        Army,
        Marigold,
    }

    readonly Dictionary<KeyValuePair<SpineDataType, int>, Object> loaded = new Dictionary<KeyValuePair<SpineDataType, int>, Object>();

    private SpineDataManager()
    {
    }

    public void Clear()
    {
        loaded.Clear();
    }
}
