using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    /// <summary>
    /// Static table of ShopResourceInfo rows, filled from ShopResourceInfo.bytes on first access; written from its
    /// callers in the form of the loaders beside it.
    /// </summary>
    public class ShopResourceInfo
    {
        private static bool isLoaded = false;
        private static List<ShopResourceInfoData> datas = new List<ShopResourceInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ShopResourceInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = ShopResourceInfoDatas.GetRootAsShopResourceInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.ShopResourceInfosLength; i++)
            {
                datas.Add(loaded.GetShopResourceInfos(i));
            }

            isLoaded = true;
        }

        /// <summary>
        /// Returns the first row with the given item kind (ItemKind), or null when none matches.
        /// </summary>
        public static ShopResourceInfoData Find(int kind)
        {
            if (false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                ShopResourceInfoData q = Get(i);
                if (q.ItemKind == kind) { return q; }
            }

            return null;
        }

        public static ShopResourceInfoData Get(int index)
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
