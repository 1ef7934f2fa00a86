// Part of the platform SDK that is not in the project, written from its callers and from
// Common.InitWithEditor's note: the start object that initialises the SDK from its own settings
// when it wakes, and says whether the SDK's push is in use.
using Dradevo;
using UnityEngine;

public class DradevoStarter : MonoBehaviour
{
    /// <summary>True once a starter set to use the SDK's push has woken.</summary>
    public static bool IsDradevoPushSet { get; private set; }

    public bool usePush;

    void Awake()
    {
        IsDradevoPushSet = usePush;
        Common.Init(Settings.ClientSecretKey, Settings.GameCode, Settings.SelectMarket, Settings.LogMode);
        Auth.SetAuthProviders(Settings.AuthProviders);
    }
}
