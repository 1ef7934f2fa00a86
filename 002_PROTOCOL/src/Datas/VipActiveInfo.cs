/*
 * Keeps the VIP activation table, read once from a FlatBuffers asset into a static list. It
 * answers which row belongs to a VIP level and at which level a given buff first takes effect.
 * WhenOpenVipBuffFromLevel combines the rows with BuffInfo, counting a row only if the buff
 * defines a non-zero quantity at that row's level.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class VipActiveInfo
    {
        static bool isLoaded = false;
        static readonly List<VipActiveInfoData> datas = new List<VipActiveInfoData>();
        public VipActiveInfo(){}
        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/VipActiveInfo.bytes");
            FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
            VipActiveInfoDatas data = VipActiveInfoDatas.GetRootAsVipActiveInfoDatas(bb);
            for(int i = 0; i < data.VipActiveInfosLength; ++i)
            {
                VipActiveInfoData value = data.GetVipActiveInfos(i);
                datas.Add(value);
            }
            isLoaded = true;
        }
        /// <summary>
        /// Skips null rows and returns the first row whose Level equals level, or null.
        /// </summary>
        public static VipActiveInfoData Find(int level)
        {
            if (!isLoaded) 
                Load(); 
            for(int i = 0; i < Length; ++i)
            {
                var info = Get(i);
                if(info != null && info.Level == level)
                    return info;
            }
            return null;
        }

        //! 버프가 켜지게되는 vip레벨 알아오기
        public static int WhenOpenVipBuffFromLevel(int BuffUID)
        {
            // Walks rows in table order and returns the Level of the first row that lists BuffUID
            // and whose buff has a non-zero quantity at that level; 0 means no row qualifies. If
            // buff 501 appears on rows for levels 2 and 3, with quantity 0 at level 2 and 5 at
            // level 3, the result is 3. The result is the lowest such level only if rows are
            // sorted by Level.
            if(!isLoaded)
                Load();
            for(int i=0; i < Length; ++i)
            {
                VipActiveInfoData tValue = datas[i];

                int nLevel = tValue.Level;
                for(int j=0, nSize=tValue.BuffUidLength; j < nSize; ++j)
                {
                    int nBuffUID = tValue.GetBuffUid(j);
                    if (BuffUID == nBuffUID)
                    {
                        Datas.BuffInfoData buffData = Datas.BuffInfo.Find(nBuffUID);
                        // Levels the buff does not define are skipped before GetLevelData is
                        // called.
                        if (buffData != null && buffData.IsExistLevel(nLevel))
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

        public static VipActiveInfoData Get(int index)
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
    }
}
