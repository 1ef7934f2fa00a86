/*
 * NextLevelInfo carries a kind and level pair for the next upgrade step, with -1 meaning none.
 * CarrierInfo reads carrier rows from a FlatBuffers asset into a list and into datasMap, which
 * nests rows by Group and then by Level. Lookups call Load first when isLoaded is false, except
 * GetCinematicPath and IsUpgradeCarrierMaxLevel, which read no table; IsCarrierMaxLevel loads
 * through MapFind. Scans such as Find and GetNextUpgradeKind walk the list in asset order, while
 * group and level lookups go through datasMap.
 */
using System.Collections.Generic;

namespace Datas
{
    public class NextLevelInfo
    {
        public int NextKind = -1;
        public int NextLevel = -1;

        public NextLevelInfo(int kind, int level)
        {
            NextKind = kind;
            NextLevel = level;
        }

        public bool IsEmpty()
        {
            // Empty when either value is zero or negative, so the -1 defaults count as empty.
            return ((0 >= NextKind) || (0 >= NextLevel)) ? true : false;
        }

        public void SetData(int kind, int level)
        {
            NextKind = kind;
            NextLevel = level;
        }
    }

    public class CarrierInfo
    {
        static private bool isLoaded = false;
        static private List<CarrierInfoData> datas = new List<CarrierInfoData>();
        /// <summary>
        /// Maps Group to an inner map of Level to row. It is public and static, so changes made
        /// through it, or through maps returned by MapFind, are seen by every caller.
        /// </summary>
        static public Dictionary<int, Dictionary<int, CarrierInfoData>> datasMap = new Dictionary<int, Dictionary<int, CarrierInfoData>>();
        /// <summary>
        /// Indexed by group minus 1 in GetCinematicPath; the last five entries are the same path,
        /// so groups 6 to 10 share it.
        /// </summary>
        public static readonly List<string> cinematicPaths = new List<string>()
        {
            @"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_01_T.prefab",
            @"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_02_T.prefab",

            @"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_03_T.prefab", 
            @"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_04_T.prefab", 
            @"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_05_T.prefab",
            @"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_06_T.prefab",
            @"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_06_T.prefab",
            @"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_06_T.prefab",
            @"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_06_T.prefab",
            @"Assets/Bundles/Char/Carrier/Prefabs/T_Carrier/Carrier_06_T.prefab",
        };

        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/CarrierInfo.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            CarrierInfoDatas data = CarrierInfoDatas.GetRootAsCarrierInfoDatas(buffer);
            // datasMap is cleared here but datas is not, so a second Load would duplicate list
            // entries while rebuilding the map.
            datasMap.Clear();
            for (int i = 0; i < data.CarrierInfosLength; i++)
            {
                var carrierData = data.GetCarrierInfos(i);
                datas.Add(carrierData);
                if (false == datasMap.ContainsKey(carrierData.Group))
                {
                    datasMap.Add(carrierData.Group, new Dictionary<int, CarrierInfoData>());
                }
                // Dictionary.Add throws if one group holds two rows with the same Level.
                datasMap[carrierData.Group].Add(carrierData.Level, carrierData);
            }
            isLoaded = true;
        }

        static public CarrierInfoData GetCreateData(int index)
        {
            if (!isLoaded)
                Load();

            var createData = CarrierInfo.Get(index);
            // Only a level 0 row whose UpgradeItem1 has a nonzero key is returned; any other row
            // gives null.
            if (0 == createData.Level)
            {
                if (0 == createData.UpgradeItem1.Key)
                {
                    return null;
                }
                return createData;
            }

            return null;
        }
        static public CarrierInfoData Find(int kind)
        {
            if (!isLoaded)
                Load();
            // Returns the first row in asset order with this Kind, or null.
            for (int i = 0; i < CarrierInfo.Length; i++)
            {
                var find = CarrierInfo.Get(i);
                if (find.Kind == kind)
                {
                    return find;
                }
            }
            return null;
        }

        static public CarrierInfoData Get(int index)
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

        public static Dictionary<int, CarrierInfoData> MapFind(int Group)
        {
            if (!isLoaded)
                Load();

            Dictionary<int, CarrierInfoData> map = null;

            // map stays null when the group is absent; otherwise the stored inner dictionary is
            // returned, not a copy.
            CarrierInfo.datasMap.TryGetValue(Group, out map);

            return map;
        }

        /// <summary>Without a level this is the group's base carrier, level 1.</summary>
        public static CarrierInfoData GetGroupbyCarrierInfo(int Group, int Level = 1)
        {
            if (!isLoaded)
                Load();

            var map = CarrierInfo.MapFind(Group);
            CarrierInfoData data = null;
            // The result is null when the group is absent or has no row at Level.
            if (null != map)
            {
                map.TryGetValue(Level, out data);
            }

            return data;

        }

        public static bool IsUpgradeCarrierMaxLevel(int CurLevel)
        {
            // ConstInfo.CarrierUpgradeMax is the threshold; this method reads no loaded table.
            return ConstInfo.CarrierUpgradeMax <= CurLevel;
        }

        public static bool IsCarrierMaxLevel(int Group, int Level)
        {
            var groupMap = MapFind(Group);

            // The group's row count is taken as its top level: a group of 5 rows reports max at
            // level 5 or above. The group must exist, because Count is read from MapFind's result
            // without a null check.
            return groupMap.Count <= Level;
        }

        public static NextLevelInfo GetNextUpgradeKind(int CurGroup, int CurLevel)
        {
            if (!isLoaded)
                Load();

            NextLevelInfo kind = new NextLevelInfo(-1, -1);

            // Only Type 2 rows are considered. The first one in asset order with the same group
            // and a level above CurLevel wins, which is the next level only if rows are ordered by
            // level. With no match, the (-1, -1) result stays empty.
            for (int i = 0; i < CarrierInfo.Length; i++)
            {
                var find = CarrierInfo.Get(i);
                if (2 != find.Type)
                    continue;
                if (find.Level > CurLevel && CurGroup == find.Group)
                {
                    kind.SetData(find.Kind, find.Level);
                    return kind;
                }
            }
            return kind;
        }

        public static PROTOCOL.COMMON.ASSET GetRepairNeedResources(int Kind)
        {
            if (!isLoaded)
                Load();

            PROTOCOL.COMMON.ASSET asset = new PROTOCOL.COMMON.ASSET();
            asset.Clear();
            int resourceKind = 0;
            // Kind is passed to Get, which treats it as a list index.
            CarrierInfoData data = Get(Kind);
            if (null != data)
            {
                // Each upgrade slot counts toward one fixed resource key: slot 1 only for key 1,
                // and so on up to slot 4 for key 4. A slot 2 with key 2 and value 500 sets i64Iron
                // to 500; had its key been 3, i64Iron would be 0.
                resourceKind = 1;
                asset.i64Food = data.UpgradeItem1.Key == resourceKind ? data.UpgradeItem1.Value : 0;
                resourceKind = 2;
                asset.i64Iron = data.UpgradeItem2.Key == resourceKind ? data.UpgradeItem2.Value : 0;
                resourceKind = 3;
                asset.i64Oil = data.UpgradeItem3.Key == resourceKind ? data.UpgradeItem3.Value : 0;
                resourceKind = 4;
                asset.i64Silver = data.UpgradeItem4.Key == resourceKind ? data.UpgradeItem4.Value : 0;

            }
            return asset;
        }

        public static string GetCinematicPath(int group)
        {
            // Group 1 maps to the first path; groups outside 1 to the list count give an empty
            // string.
            var index = group - 1;
            if (index >= 0 && index < cinematicPaths.Count)
            {
                return cinematicPaths[index];
            }

            return string.Empty;
        }
    }

}
