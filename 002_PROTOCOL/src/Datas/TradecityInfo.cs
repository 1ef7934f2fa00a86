/*
 * Lazily loads the trade-city table from a FlatBuffers asset into a static list, then serves rows
 * by index or by Kind. Every public accessor calls Load while isLoaded is false, so the first
 * access of any kind reads the whole table.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class TradecityInfo
    {
        static bool isLoaded = false;
        static readonly List<TradecityInfoData> datas = new List<TradecityInfoData>();
        public TradecityInfo(){}
        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/TradecityInfo.bytes");
            FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
            TradecityInfoDatas data = TradecityInfoDatas.GetRootAsTradecityInfoDatas(bb);
            for(int i = 0; i < data.TradecityInfosLength; ++i)
            {
                TradecityInfoData value = data.GetTradecityInfos(i);
                datas.Add(value);
            }
            isLoaded = true;
        }
        /// <summary>
        /// This is a linear scan in table order. The first row whose Kind matches wins, and null
        /// means no row matches.
        /// </summary>
        public static TradecityInfoData Find(int Kind)
        {
            if (!isLoaded) 
                Load(); 
            for(int i = 0; i < Length; ++i)
            {
                var info = Get(i);
                if(info.Kind == Kind)
                    return info;
            }
            return null;
        }
        public static TradecityInfoData Get(int index)
        {
            if (!isLoaded) 
                Load(); 
            // Only the upper bound is checked here: a negative index reaches the list indexer,
            // which throws ArgumentOutOfRangeException.
            if(index >= Length )
                return null;

            return datas[index];
        }
        public static int Length{
            get{
                if (!isLoaded) 
                    Load(); 
                return datas.Count;
            }
        }
    }
}
