/*
 * City buff rows are read from a FlatBuffers asset into a static list on first use. Each row
 * carries a Position array of item kinds. The helpers either test one row's array for an item kind
 * or scan all rows for the first whose array holds it. Find and GetCityBuffKindByItemKind both
 * return the first match in asset order.
 */
using System.Collections.Generic;

namespace Datas
{
    public class CityBuffInfo
    {
        static private bool isLoaded = false;
        static private List<CityBuffInfoData> datas = new List<CityBuffInfoData>();

        /// <summary>
        /// Appends without clearing, so a second direct call would duplicate every row.
        /// </summary>
        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/CityBuffInfo.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            CityBuffInfoDatas data = CityBuffInfoDatas.GetRootAsCityBuffInfoDatas(buffer);
            for (int i = 0; i < data.CityBuffInfosLength; i++)
            {
                var CityBuffInfoData = data.GetCityBuffInfos(i);
                datas.Add(CityBuffInfoData);
            }
            isLoaded = true;
        }

        static public CityBuffInfoData Find(int kind)
        {
            if (!isLoaded)
                Load();
            // Returns the first row with this Kind, or null.
            for (int i = 0; i < CityBuffInfo.Length; i++)
            {
                var find = CityBuffInfo.Get(i);
                if (find.Kind == kind)
                {
                    return find;
                }
            }
            return null;
        }

        static public CityBuffInfoData Get(int index)
        {
            if (!isLoaded)
                Load();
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

        static public bool GetHasCityBuffPosition(int kind, int ItemKind)
        {
            if (false == isLoaded)
                Load();

            // An unknown kind gives a null row, which the overload below turns into false.
            var buffInfo = Find(kind);

            return GetHasCityBuffPosition(buffInfo, ItemKind);
        }

        static public bool GetHasCityBuffPosition(CityBuffInfoData data, int ItemKind)
        {
            if (null == data)
                return false;

            // Returns true as soon as ItemKind appears in Position; an empty array or a null row
            // gives false.
            for (int i = 0; i < data.PositionLength; i++)
            {
                if (ItemKind == data.GetPosition(i))
                {
                    return true;
                }
            }

            return false;
        }

        static public CityBuffInfoData GetCityBuffKindByItemKind(int ItemKind)
        {
            if (!isLoaded)
                Load();
            // Returns the row itself, not its Kind: the first row in asset order whose Position
            // array contains ItemKind, or null when none do.
            for (int i = 0; i < CityBuffInfo.Length; i++)
            {
                var find = CityBuffInfo.Get(i);
                for (int j = 0; j < find.PositionLength; j++)
                {
                    if (ItemKind == find.GetPosition(j))
                    {
                        return find;
                    }
                }
            }
            return null;
        }
    }



}
