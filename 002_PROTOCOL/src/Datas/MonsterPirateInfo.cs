/*
 * Lazily parses the monster pirate table and keeps its FlatBuffers root, reading each row through
 * the root's accessor. Find takes no key and returns the first non-null row. Length, Get and Find
 * call Load on first use.
 */
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class MonsterPirateInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MonsterPirateInfo.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // The whole root is kept, and later calls read from it instead of from a copied list.
            datas = MonsterPirateInfoDatas.GetRootAsMonsterPirateInfoDatas(bb);

            isLoaded = true;
        }

        public static MonsterPirateInfoData Find()
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // Null rows are skipped. An empty table gives null.
                if (data == null)
                    continue;
                
                return data;
            }
            return null;
        }

        public static MonsterPirateInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // Indexes at or past MonsterPirateInfosLength return null.
            if (index >= Length)
                return null;

            return datas.GetMonsterPirateInfos(index);
        }

        public static int Length
        {
            get
            {
                if (isLoaded == false)
                    Load();

                return datas.MonsterPirateInfosLength;
            }
        }
        #endregion

        #region Fields /////////////////////////////////////////////////////////////
        /// <summary>
        /// Null until Load runs, which is why Length checks the flag before using it.
        /// </summary>
        private static MonsterPirateInfoDatas datas;
        private static bool isLoaded = false;
        #endregion
    }
}
