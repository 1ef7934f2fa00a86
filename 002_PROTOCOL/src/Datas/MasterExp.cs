/*
 * Lazily parses the master experience table and keeps its FlatBuffers root instead of copying rows
 * into a list. As a result, every Get reads its row through the root's accessor. Length and Get
 * call Load on first use, and Find scans rows by MasterKind.
 */
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class MasterExp
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MasterExp.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // The root table is stored whole, and Length and Get read straight from it afterwards.
            datas = MasterExpDatas.GetRootAsMasterExpDatas(bb);

            isLoaded = true;
        }

        public static MasterExpData Find(int masterKind)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The first row whose MasterKind matches is returned, and null if no row matches.
                if (data.MasterKind == masterKind)
                    return data;
            }
            return null;
        }

        public static MasterExpData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // Indexes at or beyond MasterExpsLength give null.
            if (index >= Length)
                return null;

            return datas.GetMasterExps(index);
        }

        public static int Length
        {
            get
            {
                if (isLoaded == false)
                    Load();

                return datas.MasterExpsLength;
            }
        }
        #endregion

        #region Fields /////////////////////////////////////////////////////////////
        /// <summary>
        /// This stays null until Load has run, which is why Length checks the flag before reading
        /// it.
        /// </summary>
        private static MasterExpDatas datas;
        private static bool isLoaded = false;
        #endregion
    }
}
