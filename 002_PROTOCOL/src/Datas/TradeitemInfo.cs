/*
 * Reads the trade-item table once from a FlatBuffers asset bundle entry into a static list, then
 * answers lookups by position or by Kind. Find, Get and Length each trigger Load while isLoaded is
 * still false, so callers need no separate setup step.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class TradeitemInfo
    {
        static bool isLoaded = false;
        static readonly List<TradeitemInfoData> datas = new List<TradeitemInfoData>();
        public TradeitemInfo(){}
        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/TradeitemInfo.bytes");
            FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
            TradeitemInfoDatas data = TradeitemInfoDatas.GetRootAsTradeitemInfoDatas(bb);
            for(int i = 0; i < data.TradeitemInfosLength; ++i)
            {
                TradeitemInfoData value = data.GetTradeitemInfos(i);
                datas.Add(value);
            }
            isLoaded = true;
        }
        /// <summary>
        /// Returns the first row in table order whose Kind equals the argument, or null when no row
        /// does.
        /// </summary>
        public static TradeitemInfoData Find(int Kind)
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
        public static TradeitemInfoData Get(int index)
        {
            if (!isLoaded) 
                Load(); 
            // An index at or past Length gives null; a negative index is passed to the list
            // indexer and throws.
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
