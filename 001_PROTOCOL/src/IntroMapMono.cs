using UnityEngine;

/// <summary>
/// The intro map's root: it registers itself so the intro dialogs can play their sounds on it.
/// </summary>
public class IntroMapMono : MonoBehaviour
{
    public static IntroMapMono Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }
}
