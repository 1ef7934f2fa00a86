/*
 * Loads the trophy-box grade table lazily from a FlatBuffers asset into a static list and exposes
 * it by index, with Find returning a single row. Find, Get and Length each load the table on first
 * use.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class TrophyboxGradeInfo
    {
        static bool isLoaded = false;
        static readonly List<TrophyboxGradeInfoData> datas = new List<TrophyboxGradeInfoData>();
        public TrophyboxGradeInfo(){}
        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/TrophyboxGradeInfo.bytes");
            FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
            TrophyboxGradeInfoDatas data = TrophyboxGradeInfoDatas.GetRootAsTrophyboxGradeInfoDatas(bb);
            for(int i = 0; i < data.TrophyboxGradeInfosLength; ++i)
            {
                TrophyboxGradeInfoData value = data.GetTrophyboxGradeInfos(i);
                datas.Add(value);
            }
            isLoaded = true;
        }
        /// <summary>
        /// Takes no key and returns the first non-null row in table order, or null for an empty
        /// table.
        /// </summary>
        public static TrophyboxGradeInfoData Find()
        {
            if (!isLoaded) 
                Load(); 
            for(int i = 0; i < Length; ++i)
            {
                var info = Get(i);
                if(info != null)
                    return info;
            }
            return null;
        }
        public static TrophyboxGradeInfoData Get(int index)
        {
            if (!isLoaded) 
                Load(); 
            // Indices at or above Length give null; negative indices throw from the list indexer.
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
