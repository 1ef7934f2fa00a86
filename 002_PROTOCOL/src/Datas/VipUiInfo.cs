/*
 * Reads the VIP UI table lazily from a FlatBuffers asset into a static list and serves rows by
 * index or by kind. The first call to Find, Get or Length performs the load.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Datas
{
    public class VipUiInfo
    {
        static bool isLoaded = false;
        static readonly List<VipUiInfoData> datas = new List<VipUiInfoData>();
        public VipUiInfo(){}
        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/VipUiInfo.bytes");
            FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
            VipUiInfoDatas data = VipUiInfoDatas.GetRootAsVipUiInfoDatas(bb);
            for(int i = 0; i < data.VipUiInfosLength; ++i)
            {
                VipUiInfoData value = data.GetVipUiInfos(i);
                datas.Add(value);
            }
            isLoaded = true;
        }
        /// <summary>
        /// A linear scan that returns the first row with a matching Kind, or null if there is none.
        /// </summary>
        public static VipUiInfoData Find(int kind)
        {
            if (!isLoaded) 
                Load(); 
            for(int i = 0; i < Length; ++i)
            {
                var info = Get(i);
                if(info.Kind == kind)
                    return info;
            }
            return null;
        }
        public static VipUiInfoData Get(int index)
        {
            if (!isLoaded) 
                Load(); 
            // Guards only the upper bound; negative indices throw.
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
