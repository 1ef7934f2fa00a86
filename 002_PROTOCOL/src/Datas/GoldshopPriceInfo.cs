/*
 * Lazily loads a FlatBuffers table of gold shop price rows from a bundled .bytes asset into a
 * static list and serves lookups over it. Every public accessor first checks isLoaded and calls
 * Load on first use, so callers need no setup step. Find and FindByBaseKrw are linear scans
 * through Length and Get. Each returns the first row in file order whose key matches, or null.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas
{
    public class GoldshopPriceInfo
    {
        public static void Load()
        {
            // The fixed asset path is read and its raw bytes are wrapped in a ByteBuffer for
            // FlatBuffers access.
            UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GoldshopPriceInfo.bytes");
            ByteBuffer bb = new ByteBuffer(asset.bytes);

            GoldshopPriceInfoDatas infoDatas = GoldshopPriceInfoDatas.GetRootAsGoldshopPriceInfoDatas(bb);
            // Rows are appended in the order they appear in the file, so list index i equals the
            // file's vector index i.
            for (int i = 0; i < infoDatas.GoldshopPriceInfosLength; i++)
            {
                GoldshopPriceInfoData data = infoDatas.GetGoldshopPriceInfos(i);
                datas.Add(data);
            }

            // Set only after the list is filled, so the lazy checks elsewhere skip Load from then
            // on.
            isLoaded = true;
        }

        public static GoldshopPriceInfoData Find(int kind)
        {
            if (isLoaded == false)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                GoldshopPriceInfoData data = Get(i);
                if (data.Kind == kind)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Same scan as Find but keyed on BaseKrw; when two rows share a value, the earlier one
        /// wins.
        /// </summary>
        public static GoldshopPriceInfoData FindByBaseKrw(int baseKrw)
        {
            if (isLoaded == false)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                GoldshopPriceInfoData data = Get(i);
                if (data.BaseKrw == baseKrw)
                {
                    return data;
                }
            }

            return null;
        }

        public static GoldshopPriceInfoData Get(int index)
        {
            if (isLoaded == false)
            {
                Load();
            }

            // Only indices at or past the end give null here; in-range indices read the cached
            // list directly.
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
                if (isLoaded == false)
                {
                    Load();
                }

                return datas.Count;
            }
        }

        /// <summary>
        /// Shared by every accessor; false until Load has run.
        /// </summary>
        private static bool isLoaded = false;
        private static List<GoldshopPriceInfoData> datas = new List<GoldshopPriceInfoData>();
    }
}
