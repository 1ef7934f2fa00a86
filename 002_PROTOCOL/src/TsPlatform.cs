using UnityEngine;

/// <summary>
/// What the game runs on: the editor reads its patch files from the builder's resource folder.
/// </summary>
public static class TsPlatform
{
    public static bool IsEditor
    {
        get { return Application.isEditor; }
    }
}
