using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    /// <summary>
    /// Static table of ShopPackageInfo rows, filled from ShopPackageInfo.bytes on first access; written from its
    /// callers in the form of the loaders beside it.
    /// </summary>
    public class ShopPackageInfo
    {
        private static bool isLoaded = false;
        private static List<ShopPackageInfoData> datas = new List<ShopPackageInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ShopPackageInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = ShopPackageInfoDatas.GetRootAsShopPackageInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.ShopPackageInfosLength; i++)
            {
                datas.Add(loaded.GetShopPackageInfos(i));
            }

            isLoaded = true;
        }

        /// <summary>
        /// Returns the first row with the given package Kind, or null when none matches.
        /// </summary>
        public static ShopPackageInfoData Find(int kind)
        {
            if (false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                ShopPackageInfoData q = Get(i);
                if (q.Kind == kind) { return q; }
            }

            return null;
        }

        public static ShopPackageInfoData Get(int index)
        {
            if (false == isLoaded)
            {
                Load();
            }

            if (index >= Length)
            {
                return null;
            }

            return datas[index];
        }

        public static int Length
        {
            get
            {
                if (false == isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }
    }
}
