using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    /// <summary>
    /// Static table of ShopStaminaInfo rows, filled from ShopStaminaInfo.bytes on first access; written from its
    /// callers in the form of the loaders beside it.
    /// </summary>
    public class ShopStaminaInfo
    {
        private static bool isLoaded = false;
        private static List<ShopStaminaInfoData> datas = new List<ShopStaminaInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ShopStaminaInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = ShopStaminaInfoDatas.GetRootAsShopStaminaInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.ShopStaminaInfosLength; i++)
            {
                datas.Add(loaded.GetShopStaminaInfos(i));
            }

            isLoaded = true;
        }

        /// <summary>
        /// Returns the first row with the given item kind (ItemKind), or null when none matches.
        /// </summary>
        public static ShopStaminaInfoData Find(int kind)
        {
            if (false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                ShopStaminaInfoData q = Get(i);
                if (q.ItemKind == kind) { return q; }
            }

            return null;
        }

        public static ShopStaminaInfoData Get(int index)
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
