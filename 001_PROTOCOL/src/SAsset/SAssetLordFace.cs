/*
 * Loads one bundled asset on first use and caches it. The asset maps lord image indices to face
 * and portrait textures.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SAsset
{
    [System.Serializable]
    public class LordFaceItem
    {
        public int LordImageIndex;
        public Texture Face;
        public Texture Portrait;
    }

    public class SAssetLordFace : ScriptableObject
    {
        static SAssetLordFace instance = null;

        //AssetBundleItem
        public List<LordFaceItem> FaceList = new List<LordFaceItem>();

        //----------------------------------------
        public static SAssetLordFace Instance
        {
            get
            {
                // Loads on the first access and caches the result in a static field; a null result
                // leads to another load attempt on the next access.
                if (instance == null)
                    instance = Assets.Bundles.Load<SAssetLordFace>("Assets/Bundles/Main/ScriptableObject/SAssetLordFace.asset");
                return instance;
            }
        }
        //----------------------------------------

        internal Texture GetPortrait(int faceID)
        {
            // An unknown faceID falls back to the entry for UserInitImageid. If that entry is also
            // absent, lordFaceItem stays null and reading Portrait throws NullReferenceException.
            LordFaceItem lordFaceItem = FaceList.Find(x => x.LordImageIndex == faceID);
            if (lordFaceItem == null)
            {
                lordFaceItem = FaceList.Find(x => x.LordImageIndex == Datas.ConstInfo.UserInitImageid);
            }

            return lordFaceItem.Portrait;
        }
    }
}
