/*
 * Building rows are read from a FlatBuffers asset into a list for index access and into a
 * dictionary keyed by kind and level for Find. Load runs on the first call to Find, Get or Length,
 * guarded by isLoaded, so callers need not call it first. The level-scan helpers walk levels 1 to
 * 24 of one kind through Find. The extension class at the end combines a building row with the
 * kind 1 row to work out possession limits.
 */
using System.Collections.Generic;

namespace Datas
{
    public class BuildingInfo
    {
        static private bool isLoaded = false;
        static private List<BuildingInfoData> datas = new List<BuildingInfoData>();

        private class BuildingInfoKeyComparer : IEqualityComparer<Key>
        { 
	        public bool Equals(Key x, Key y) { return x.kind == y.kind && x.level == y.level; }
	        /// <summary>
	        /// Works out to 391 * kind + level; for kind 2, level 3 that gives 785. Pairs such as
	        /// (1, 391) and (2, 0) share a hash, and Equals still tells them apart.
	        /// </summary>
	        public int GetHashCode(Key obj)
	        {
                int hashkey = 17;
                hashkey = hashkey * 23 * obj.kind + obj.level;
                return hashkey;
	        }
        }
        static private Dictionary<Key,BuildingInfoData> dic = new Dictionary<Key, BuildingInfoData>(new BuildingInfoKeyComparer());
        /// <summary>
        /// One shared key that Find overwrites on each call instead of building a new one; being a
        /// struct, it is passed to TryGetValue by value.
        /// </summary>
        static private Key dummyKey = new Key();
        struct Key
        {
	        public int kind; 
	        public int level; 
        }

        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/BuildingInfo.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            BuildingInfoDatas data = BuildingInfoDatas.GetRootAsBuildingInfoDatas(buffer);
            for (int i = 0; i < data.BuildingInfosLength; i++)
            {
                var buildingInfoData = data.GetBuildingInfos(i);
                datas.Add(buildingInfoData);
                // Dictionary.Add throws on a repeated kind and level pair, so each pair must
                // appear once in the asset. Load appends without clearing, so it must run only
                // once.
                dic.Add(new Key() { kind = buildingInfoData.Kind, level = buildingInfoData.Level }, buildingInfoData);
            }
            isLoaded = true;
        }

        static public BuildingInfoData Find(int kind)
        {
            // Level 1 is used when no level is given.
            return Find(kind, 1);
        }

        static public BuildingInfoData Find(int kind, int level)
        {
            if (!isLoaded)
                Load();
            dummyKey.kind = kind;
            dummyKey.level = level;
            BuildingInfoData find = null;
            // find stays null when no row has this kind and level.
            dic.TryGetValue(dummyKey, out find);
            return find;
        }

        static public BuildingInfoData Get(int index)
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

        static public int GetPossessionLimitCount(int kind, int castleLevel)
        {
            // The limit for kind comes from its level 1 row, adjusted by the kind 1 row at
            // castleLevel; the result is 0 when kind has no level 1 row.
            BuildingInfoData data = Find(kind, 1);
            BuildingInfoData castleData = Find(1, castleLevel);
            return data != null ? data.GetPossessionLimitCount(castleData) : 0;
        }

        static public int GetLevelForTier(int kind, int tier)
        {
            const int ForCount = 24;
            // Levels are probed upward, so the lowest level whose Value0 equals tier is returned;
            // if levels 1 to 24 all miss, the result is 1.
            for (var i = 0; i < ForCount; i++)
            {
                var level = i + 1;
                var data = Find(kind, level);
                if (tier == data.Value0)
                {
                    return level;
                }
            }

            return 1;
        }

        static public int GetHangarNextOpenLevel(int slotNum)
        {
            const int ForCount = 24;
            // Same scan over kind 22 rows, matching slotNum against Value0; 0 means no level from
            // 1 to 24 matches.
            for (var i = 0; i < ForCount; i++)
            {
                var level = i + 1;
                var data = Find(22, level);
                if (slotNum == data.Value0)
                {
                    return level;
                }
            }

            return 0;
        }

        static public int GetShipyardNextOpenLevel(int slotNum)
        {
            const int ForCount = 24;
            // Kind 7 rows are scanned, this time matching slotNum against Value3; the result is 0
            // when none match.
            for (var i = 0; i < ForCount; i++)
            {
                var level = i + 1;
                var data = Find(7, level);
                if (slotNum == data.Value3)
                {
                    return level;
                }
            }

            return 0;
        }
    }
}

public static class BuildingInfoDataExtensions
{
    static public int GetPossessionLimitCount( this Datas.BuildingInfoData data, Datas.BuildingInfoData castleData )
    {
        // Starts from the building's own limit and lowers it to the value of the first
        // OtherPossessionLimit pair whose Key is this kind, never raising it. With PossessionLimit
        // 5, a pair value of 3 gives 3 and a pair value of 8 keeps 5. A null castleData, or no
        // matching pair, keeps PossessionLimit.
        int limitCount = data.PossessionLimit;
        if (castleData != null)
        {
            for (int i = 0; i < castleData.OtherPossessionLimitLength; i++)
            {
                var pair = castleData.GetOtherPossessionLimit(i);
                if (pair.Key == data.Kind)
                {
                    if ( pair.Value < limitCount )
                    {
                        limitCount = pair.Value;
                    }
                        
                    return limitCount;
                }
            }
        }
        
        return limitCount;
    }

    static public Datas.BuildingInfoData Find( this Datas.BuildingInfoData data, int level )
    {
        // Returns the same kind at another level through the dictionary lookup.
        return Datas.BuildingInfo.Find( data.Kind, level );
    }

    static public float GetValue(this Datas.BuildingInfoData data, int index)
    {
        // Indexes 0 to 6 map to Value0 to Value6 as float; any other index gives 0.
        switch (index)
        {
            case 0: return data.Value0;
            case 1: return data.Value1;
            case 2: return data.Value2;
            case 3: return data.Value3;
            case 4: return data.Value4;
            case 5: return data.Value5;
            case 6: return data.Value6;
        }

        return 0;
    }
}
