/*
 * Loads and caches one bundled asset holding lists of NPC, background and object textures. Load
 * retries the bundle load while the cached instance is still null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SAsset
{
    public class SAssetNPC : ScriptableObject
    {
        private static SAssetNPC instance;

        public List<Texture> NPCList = new List<Texture>();
        public List<Texture> BGList = new List<Texture>();
        public List<Texture> ObjectList = new List<Texture>();

        public static SAssetNPC Load()
        {
            if (instance == null)
            {
                instance = Assets.Bundles.Load<SAssetNPC>("Assets/Bundles/Main/ScriptableObject/SAssetNPC.asset");
            }
            return instance;
        }
    }
}
