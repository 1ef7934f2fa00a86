// Stand-in for the Unity engine (not Unity itself): Resources, for now the registry of loaded assets.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Resources
    {
        private static readonly List<Object> s_Loaded = new List<Object>();

        internal static IEnumerable<Object> LoadedAssets() { return s_Loaded.ToArray(); }
        internal static void Remember(Object asset) { if (!s_Loaded.Contains(asset)) s_Loaded.Add(asset); }
    }
}
