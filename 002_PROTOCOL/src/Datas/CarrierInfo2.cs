/*
 * Three lazily loaded tables, CarrierMake, CarrierTip and CarrierUiInfo, are each read from their
 * own FlatBuffers asset into a static list the first time Get, Length or a find method runs.
 * Lookups walk the list in asset order and return the first matching row or null. FlatBuffers is
 * the exception: FindLevel gathers every match instead. Get returns null for an index at or past
 * Length, and the find loops also skip null rows.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class CarrierMake
    {
        static private bool isLoaded = false;
        static private List<CarrierMakeData> datas = new List<CarrierMakeData>();

        /// <summary>
        /// Appends without clearing, so it must run once; isLoaded keeps the other members from
        /// calling it again.
        /// </summary>
        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/CarrierMake.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            CarrierMakeDatas data = CarrierMakeDatas.GetRootAsCarrierMakeDatas(buffer);
            for (int i = 0; i < data.CarrierMakesLength; i++)
            {
                var carrierMakeData = data.GetCarrierMakes(i);
                datas.Add(carrierMakeData);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Returns the first non-null row, which is the table's first row unless that row is null.
        /// </summary>
        static public CarrierMakeData Find()
        {
            if (!isLoaded)
                Load();
            for (int i = 0; i < CarrierMake.Length; i++)
            {
                var find = CarrierMake.Get(i);
                if (null != find)
                {
                    return find;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first row with this Kind in asset order; null when none match or the table
        /// is empty.
        /// </summary>
        static public CarrierMakeData Find(int kind)
        {
            if (!isLoaded)
                Load();
            for (int i = 0; i < CarrierMake.Length; i++)
            {
                var find = CarrierMake.Get(i);
                if (null != find && find.Kind == kind)
                {
                    return find;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on Group instead of Kind, again taking the first row in asset order.
        /// </summary>
        static public CarrierMakeData FindGroup(int group)
        {
            if (!isLoaded)
                Load();
            for (int i = 0; i < CarrierMake.Length; i++)
            {
                var find = CarrierMake.Get(i);
                if (null != find && find.Group == group)
                {
                    return find;
                }
            }
            return null;
        }

        static public CarrierMakeData Get(int index)
        {
            if (!isLoaded)
                Load();
            // Only the upper bound is checked; a negative index reaches the list indexer, which
            // throws.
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

    public class CarrierTip
    {
        static private bool isLoaded = false;
        static private List<CarrierTipData> datas = new List<CarrierTipData>();

        /// <summary>
        /// Appends to the list each time it runs, so it relies on isLoaded to run once.
        /// </summary>
        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/CarrierTip.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            CarrierTipDatas data = CarrierTipDatas.GetRootAsCarrierTipDatas(buffer);
            for (int i = 0; i < data.CarrierTipsLength; i++)
            {
                var carrierTipData = data.GetCarrierTips(i);
                datas.Add(carrierTipData);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Same as CarrierMake.Find(): returns the first non-null tip row.
        /// </summary>
        static public CarrierTipData Find()
        {
            if (!isLoaded)
                Load();
            for (int i = 0; i < CarrierTip.Length; i++)
            {
                var find = CarrierTip.Get(i);
                if (null != find)
                {
                    return find;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a new list on each call holding every tip whose HqLevel equals castleLevel, in
        /// asset order; with no match the list is empty rather than null.
        /// </summary>
        static public List<CarrierTipData> FindLevel(int castleLevel)
        {
            if (!isLoaded)
                Load();
            List<CarrierTipData> find = new List<CarrierTipData>();
            for (int i = 0; i < CarrierTip.Length; i++)
            {
                var tip = CarrierTip.Get(i);
                if (null != tip && tip.HqLevel == castleLevel)
                {
                    find.Add(tip);
                }
            }
            return find;
        }

        static public CarrierTipData Get(int index)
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


    }

    public class CarrierUiInfo
    {
        static private bool isLoaded = false;
        static private List<CarrierUiInfoData> datas = new List<CarrierUiInfoData>();

        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/CarrierUiInfo.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            CarrierUiInfoDatas data = CarrierUiInfoDatas.GetRootAsCarrierUiInfoDatas(buffer);
            for (int i = 0; i < data.CarrierUiInfosLength; i++)
            {
                var carrierUiInfoData = data.GetCarrierUiInfos(i);
                datas.Add(carrierUiInfoData);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Returns the first UI row with this Kind, or null when none match.
        /// </summary>
        static public CarrierUiInfoData Find(int kind)
        {
            if (!isLoaded)
                Load();
            for (int i = 0; i < CarrierUiInfo.Length; i++)
            {
                var find = CarrierUiInfo.Get(i);
                if (null != find && find.Kind == kind)
                {
                    return find;
                }
            }
            return null;
        }

        static public CarrierUiInfoData Get(int index)
        {
            if (!isLoaded)
                Load();
            // Negative indexes are not checked here and reach the list indexer.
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
