using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Helpers the stages share.
/// </summary>
public static class StageUtility
{
    /// <summary>
    /// Frees the assets no longer used and collects garbage, then waits the given frames.
    /// </summary>
    public static IEnumerator ClearMemory(int frames)
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
        for (int i = 0; i < frames; ++i)
            yield return null;
    }
}
