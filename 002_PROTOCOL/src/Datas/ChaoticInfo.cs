/*
 * ChaoticInfo reads its rows from a FlatBuffers asset into a static list on first use of Find, Get
 * or Length, and hands them out by index or as the first row.
 */
using System.Collections.Generic;

namespace Datas
{
    public class ChaoticInfo
    {
        static private bool isLoaded = false;
        static private List<ChaoticInfoData> datas = new List<ChaoticInfoData>();

        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/ChaoticInfo.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            ChaoticInfoDatas data = ChaoticInfoDatas.GetRootAsChaoticInfoDatas(buffer);
            // Load appends without clearing; isLoaded keeps the other members from running it
            // twice.
            for (int i = 0; i < data.ChaoticInfosLength; i++)
            {
                var ChaoticInfoData = data.GetChaoticInfos(i);
                datas.Add(ChaoticInfoData);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Returns the first non-null row; null when the table is empty.
        /// </summary>
        static public ChaoticInfoData Find()
        {
            if (!isLoaded)
                Load();
            for (int i = 0; i < ChaoticInfo.Length; i++)
            {
                var find = ChaoticInfo.Get(i);
                if (null != find)
                {
                    return find;
                }
            }
            return null;
        }

        static public ChaoticInfoData Get(int index)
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
