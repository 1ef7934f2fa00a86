/*
 * Lazily loads missile rows from a FlatBuffers bytes asset into a static list and offers indexed
 * and by-kind lookup over it. Length, Get and Find check isLoaded and run Load the first time.
 * GetTextureMaterial stands apart from the table: it builds an asset path from an index and loads
 * a material through Bundles.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class MissileInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MissileInfo.bytes");

            // The parsed root's rows are copied into the static list one by one, in table order.
            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            var datas = MissileInfoDatas.GetRootAsMissileInfoDatas(bb);
            for (int i = 0; i < datas.MissileInfosLength; ++i)
            {
                var data = datas.GetMissileInfos(i);
                MissileInfo.datas.Add(data);
            }

            // Load itself does not check this flag. It is the guards in the accessors that run
            // Load only once.
            isLoaded = true;
        }

        public static MissileInfoData Find(int kind)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The first row with an equal Kind is returned. If nothing matches, the result is
                // null.
                if (data.Kind == kind)
                    return data;
            }
            return null;
        }

        public static MissileInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // An index at or above Length yields null.
            if (index >= Length)
                return null;

            return datas[index];
        }

        public static int Length
        {
            get
            {
                if (isLoaded == false)
                    Load();

                return datas.Count;
            }
        }

        public static Material GetTextureMaterial(int index)
        {
            var path = "Assets/Bundles/UI/Texture/Missile_Tex/Materials/UITex_Missile_{0}.mat";
            // The index is padded to two digits: 3 gives UITex_Missile_03, 12 gives
            // UITex_Missile_12, and a three-digit index keeps all of its digits. This method does
            // not read the missile table.
            return Bundles.Load<Material>(string.Format(path, index.ToString("D2")));
        }
        #endregion

        #region Fields /////////////////////////////////////////////////////////////
        private static bool isLoaded = false;
        private static List<MissileInfoData> datas = new List<MissileInfoData>();
        #endregion
    }
}
