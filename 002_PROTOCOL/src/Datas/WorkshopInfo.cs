/*
 * Loads the workshop table lazily from a FlatBuffers asset and indexes each row twice: in a flat
 * list, and in a nested map from item grade to option slot count. The Find overloads read the map
 * and treat grade 0 as grade 1. The equipment overload first resolves the equipment's craft
 * material to an item grade through ItemInfo. The notice helpers compare a grade against a row's
 * thresholds.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class WorkshopInfo
    {
        static bool isLoaded = false;
        static readonly List<WorkshopInfoData> datas = new List<WorkshopInfoData>();
        /// <summary>
        /// Maps item grade to a map of OptionSlotNum to row. It is public, so changes made from
        /// outside alter every Find result.
        /// </summary>
        public static Dictionary<int, Dictionary<short, WorkshopInfoData>> mapWorkshopInfo = new Dictionary<int, Dictionary<short, WorkshopInfoData>>();
        public WorkshopInfo(){}
        public static void Load()
        {
            mapWorkshopInfo.Clear();
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/WorkshopInfo.bytes");
            FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
            WorkshopInfoDatas data = WorkshopInfoDatas.GetRootAsWorkshopInfoDatas(bb);
            for(int i = 0; i < data.WorkshopInfosLength; ++i)
            {
                WorkshopInfoData value = data.GetWorkshopInfos(i);
                datas.Add(value);
                if(!mapWorkshopInfo.ContainsKey(value.ItemGrade))
                    mapWorkshopInfo.Add(value.ItemGrade,new Dictionary<short, WorkshopInfoData>());
                // Each (ItemGrade, OptionSlotNum) pair must be unique: Dictionary.Add throws
                // ArgumentException on a repeat, and Load then stops before isLoaded is set.
                mapWorkshopInfo[value.ItemGrade].Add(value.OptionSlotNum,value);
            }
            isLoaded = true;
        }
        public static Dictionary<short, WorkshopInfoData> Find(int iMaterialGrade)
        {
            if (!isLoaded)
                Load();

            Dictionary<short, WorkshopInfoData> tValue = null;
            // Grade 0 is looked up as grade 1; an unknown grade leaves tValue null.
            mapWorkshopInfo.TryGetValue(iMaterialGrade == 0 ? 1 : iMaterialGrade, out tValue);
            return tValue;
        }
        public static WorkshopInfoData Find(short sOptionSlotNum, int iMaterialGrade)
        {
            if (!isLoaded)
                Load();

            Dictionary<short, WorkshopInfoData> tSubValue = Find(iMaterialGrade == 0 ? 1 : iMaterialGrade);
            WorkshopInfoData tWorkShopValue = null;

            if (null != tSubValue)
                tSubValue.TryGetValue(sOptionSlotNum, out tWorkShopValue);

            return tWorkShopValue;
        }
        public static WorkshopInfoData Find(PROTOCOL.COMMON.EQUIPMENT_INFO equipinfo)
        {
            if (!isLoaded)
                Load();

            // Null equipment or an empty material-kind array returns null before any lookup.
            if (null == equipinfo || equipinfo._optMaterialKind.Length == 0)
                return null;

            ItemInfoData temp = ItemInfo.GetFromCraftMaterialKind(equipinfo.GetMaterialKind());
            if (null == temp)
                return null;

            // _slotCount is read only after SetSlotCount has run on the same object. The lookup
            // then uses the material item's Grade, not a grade taken from the equipment.
            equipinfo.SetSlotCount();

            return Find(equipinfo._slotCount,temp.Grade);
        }
        public static WorkshopInfoData Get(int index)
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

        public static bool PossibleGuildNotice(WorkshopInfoData data, int grade)
        {
            // The threshold is inclusive: with NoticeGuild 4, grade 4 is true and grade 3 is
            // false.
            if ( grade >= data.NoticeGuild )
                return true;

            return false;
        }


        public static bool PossibleFacebookNotice(WorkshopInfoData data, int grade)
        {
            // Uses the same inclusive comparison, against NoticeFacebook.
            if ( grade >= data.NoticeFacebook )
                return true;

            return false;
        }
    }
}
