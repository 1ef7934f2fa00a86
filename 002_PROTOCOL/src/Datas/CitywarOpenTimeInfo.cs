/*
 * Rows of the open-time table are read from a FlatBuffers asset into a static list the first time
 * Find, Get or Length runs. They are then served by index or as the first row.
 */
using System.Collections.Generic;

namespace Datas
{
    public class CitywarOpenTimeInfo
    {
        static private bool isLoaded = false;
        static private List<CitywarOpenTimeInfoData> datas = new List<CitywarOpenTimeInfoData>();

        /// <summary>
        /// Appends to the list without clearing it, so it must run once; the other members guard it
        /// with isLoaded.
        /// </summary>
        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/CitywarOpenTimeInfo.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            CitywarOpenTimeInfoDatas data = CitywarOpenTimeInfoDatas.GetRootAsCitywarOpenTimeInfoDatas(buffer);
            for (int i = 0; i < data.CitywarOpenTimeInfosLength; i++)
            {
                var CitywarOpenTimeInfoData = data.GetCitywarOpenTimeInfos(i);
                datas.Add(CitywarOpenTimeInfoData);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Returns the first non-null row, or null when the table is empty.
        /// </summary>
        static public CitywarOpenTimeInfoData Find()
        {
            if (!isLoaded)
                Load();
            for (int i = 0; i < CitywarOpenTimeInfo.Length; i++)
            {
                var find = CitywarOpenTimeInfo.Get(i);
                if (null != find)
                {
                    return find;
                }
            }
            return null;
        }

        static public CitywarOpenTimeInfoData Get(int index)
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
