/*
 * Reads the Marygold table once from its bytes asset, copies every row into a static list and then
 * serves indexed and by-kind lookups from it. The first call to Length, Get or Find runs Load,
 * because each one checks isLoaded first. Find is a plain scan over Get.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class MarygoldInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MarygoldInfo.bytes");

            // Each row accessor from the parsed root is appended to the shared list, which keeps
            // its table order.
            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            var datas = MarygoldInfoDatas.GetRootAsMarygoldInfoDatas(bb);
            for (int i = 0; i < datas.MarygoldInfosLength; ++i)
            {
                var data = datas.GetMarygoldInfos(i);
                MarygoldInfo.datas.Add(data);
            }

            // Load does not test this flag itself. Only the accessors skip it once the flag is
            // true.
            isLoaded = true;
        }

        public static MarygoldInfoData Find(int kind)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The first row in table order whose Kind equals the argument is returned, or null
                // after a full scan with no match.
                if (data.Kind == kind)
                    return data;
            }
            return null;
        }

        public static MarygoldInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // Out-of-range high indexes return null.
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
        #endregion

        #region Fields /////////////////////////////////////////////////////////////
        private static bool isLoaded = false;
        private static List<MarygoldInfoData> datas = new List<MarygoldInfoData>();
        #endregion
    }
}
