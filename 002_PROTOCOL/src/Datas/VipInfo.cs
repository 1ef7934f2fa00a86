/*
 * Holds the VIP level table, loaded lazily from a FlatBuffers asset into a static list. It offers
 * lookups by level, the level at which a buff becomes active, and the point requirement of the
 * last row. WhenOpenVipBuffFromLevel cross-checks each row's buff ids against BuffInfo, so a buff
 * listed with zero quantity does not count as open.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class VipInfo
    {
        static bool isLoaded = false;
        static readonly List<VipInfoData> datas = new List<VipInfoData>();
        public VipInfo(){}
        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/VipInfo.bytes");
            FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
            VipInfoDatas data = VipInfoDatas.GetRootAsVipInfoDatas(bb);
            for(int i = 0; i < data.VipInfosLength; ++i)
            {
                VipInfoData value = data.GetVipInfos(i);
                datas.Add(value);
            }
            isLoaded = true;
        }
        /// <summary>
        /// Returns the first row in table order whose Level matches, or null if none does.
        /// </summary>
        public static VipInfoData Find(int level)
        {
            if (!isLoaded) 
                Load(); 
            for(int i = 0; i < Length; ++i)
            {
                var info = Get(i);
                if(info.Level == level)
                    return info;
            }
            return null;
        }
        public static VipInfoData Get(int index)
        {
            if (!isLoaded) 
                Load(); 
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

        /// <summary>
        /// Returns the Level of the first row in table order that lists BuffUID with a non-zero
        /// quantity at that level in BuffInfo, or 0 when no row qualifies. A row whose level the
        /// buff does not define is skipped.
        /// </summary>
        public static int WhenOpenVipBuffFromLevel(int BuffUID)
        {
            if(!isLoaded)
                Load();
            for( int i = 0; i < Length; ++i )
            {
                VipInfoData   tValue = datas[i];

                int nLevel = tValue.Level;
                for( int j = 0, nSize = tValue.BuffUidLength; j < nSize; ++j )
                {
                    int nBuffUID = tValue.GetBuffUid(j);
                    if ( BuffUID == nBuffUID )
                    {
                        Datas.BuffInfoData buffData = Datas.BuffInfo.Find(nBuffUID);
                        if ( buffData != null && buffData.IsExistLevel(nLevel) )
                        {
                            double quantity = buffData.GetLevelData(nLevel).quantity;
                            if(System.Math.Abs(quantity) > 0.0)
                                return nLevel;
                        }
                    }
                }
            }

            return 0;
        }
        /// <summary>
        /// True only when 1 &lt;= buffLevel &lt;= levelLength: with levelLength 10, levels 0 and 11
        /// are false and level 10 is true. It needs no loaded data.
        /// </summary>
        public static bool IsExistLevel(int levelLength, int buffLevel)
        {
            return !((buffLevel <= 0) || (buffLevel > levelLength));
        }

        /// <summary>
        /// Returns RequirePoint of the last row in table order. On an empty table, Length - 1 is
        /// -1, which passes Get's upper-bound check and makes the list indexer throw.
        /// </summary>
        public static long GetVIPLastPoint()
        {
            if(false == isLoaded)
                Load();
            return Get(Length-1).RequirePoint;
        }
    }
}
