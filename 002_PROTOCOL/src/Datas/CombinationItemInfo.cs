/*
 * Combination item rows are read from a FlatBuffers asset into a static list on first use and
 * looked up by index or by Kind.
 */
using System.Collections.Generic;

namespace Datas
{
    public class CombinationItemInfo
    {
        static private bool isLoaded = false;
        static private List<CombinationItemInfoData> datas = new List<CombinationItemInfoData>();

        /// <summary>
        /// Appends without clearing; isLoaded keeps the other members from loading twice.
        /// </summary>
        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/CombinationItemInfo.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            CombinationItemInfoDatas data = CombinationItemInfoDatas.GetRootAsCombinationItemInfoDatas(buffer);
            for (int i = 0; i < data.CombinationItemInfosLength; i++)
            {
                var CombinationItemInfoData = data.GetCombinationItemInfos(i);
                datas.Add(CombinationItemInfoData);
            }
            isLoaded = true;
        }

        static public CombinationItemInfoData Find(int kind)
        {
            if (!isLoaded)
                Load();
            // Linear scan in asset order that returns the first row with this Kind, so a repeated
            // kind hides later rows; null when none match.
            for (int i = 0; i < CombinationItemInfo.Length; i++)
            {
                var find = CombinationItemInfo.Get(i);
                if (find.Kind == kind)
                {
                    return find;
                }
            }
            return null;
        }

        static public CombinationItemInfoData Get(int index)
        {
            if (!isLoaded)
                Load();
            // Indexes at or past Length give null; a negative index reaches the list indexer,
            // which throws.
            if (index >= Length)
                return null;
            return datas[index];
        }

        static public int Length
        {
            get
            {
                if (!isLoaded)
                    Load();
                return datas.Count;
            }
        }


    }
}
