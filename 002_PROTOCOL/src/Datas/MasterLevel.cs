/*
 * Loads the master level table and builds two indexes over its rows: categories keyed by category
 * kind, and rows keyed by kind and then level. Load parses the root, sets isLoaded, and then fills
 * both dictionaries by walking the rows through Length and Get. Find(kind) and GetMaxLevel read
 * the kind-and-level index, while Find(kind, level) scans the raw rows. GetCategories,
 * GetCategoryInfo and GetMasterKindsFromGroup read the dictionaries directly and do not load, so
 * something must have triggered Load before they are called.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    /// <summary>
    /// A category built from a level row's Category and CategoryName. One instance is kept per
    /// category kind.
    /// </summary>
    public class MasterCategoryInfo
    {
        public int Kind;
        public string Name;
    }

    public class MasterLevel
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MasterLevel.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);

            datas = MasterLevelDatas.GetRootAsMasterLevelDatas(bb);

            // The flag must be set before SetCategories and SetDatasForLevel run. Both loop
            // through Length and Get, which would call Load again and recurse endlessly if the
            // flag were still false.
            isLoaded = true;
            SetCategories();
            SetDatasForLevel();
        }

        public static Dictionary<short, MasterLevelData> Find(int kind)
        {
            if (isLoaded == false)
                Load();

            Dictionary<short, MasterLevelData> find = null;
            // Returns the shared level-to-row map for the kind, or null when no row has that kind.
            _data.TryGetValue(kind, out find);

            return find;
        }


        public static MasterLevelData Find(int kind, short curLevel)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // This scans the raw rows rather than _data. Because AddDatasForLevel keeps the
                // first row for each kind and level, both paths yield the same row.
                if (data.Kind == kind && data.Level == curLevel)
                    return data;
            }
            return null;
        }

        public static MasterLevelData Get(int index)
        {
            if (isLoaded == false)
                Load();

            if (index >= Length)
                return null;

            return datas.GetMasterLevels(index);
        }

        private static void SetCategories()
        {
            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // Get returns null only for indexes past Length, so this check does not fire
                // inside the loop.
                if (data == null)
                    continue;

                AddCategory(new MasterCategoryInfo()
                {
                    Kind = data.Category,
                    Name = data.CategoryName
                });
            }
        }

        private static void SetDatasForLevel()
        {
            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                if (data == null)
                    continue;

                AddDatasForLevel(data);
            }
        }

        private static void AddDatasForLevel(MasterLevelData info)
        {
            Dictionary<short, MasterLevelData> cachedData = null;
            // The inner map for a kind is created the first time one of its rows is seen, so no
            // stored map is ever empty.
            if (_data.TryGetValue(info.Kind, out cachedData) == false)
            {
                cachedData = new Dictionary<short, MasterLevelData>();
                _data.Add(info.Kind, cachedData);
            }

            // When the same kind and level appear more than once, the first row in table order is
            // kept and later ones are dropped.
            if (cachedData.ContainsKey(info.Level) == false)
                cachedData.Add(info.Level, info);
        }

        private static void AddCategory(MasterCategoryInfo category)
        {
            // The first row of each category kind fixes that category's name. Later rows with the
            // same category kind are ignored.
            if (_categories.ContainsKey(category.Kind) == false)
            {
                _categories.Add(category.Kind, category);
            }
        }

        public static Dictionary<int, MasterCategoryInfo> GetCategories()
        {
            // Returns the live shared dictionary, which is empty until Load has run.
            return _categories;
        }

        public static MasterCategoryInfo GetCategoryInfo(int categoryKind)
        {
            MasterCategoryInfo info = null;
            // Returns null for an unknown category kind, and also when Load has not yet run.
            _categories.TryGetValue(categoryKind, out info);

            return info;
        }

        public static int Length
        {
            get
            {
                if (isLoaded == false)
                    Load();

                return datas.MasterLevelsLength;
            }
        }

        /// <summary>
        /// The kind's top level: the highest level of its rows.
        /// </summary>
        public static int GetMaxLevel(int kind)
        {
            // For an unknown kind, Find returns null and the Max call throws. For example, a kind
            // whose rows have levels 1, 2 and 5 gives 5.
            return System.Linq.Enumerable.Max(Find(kind).Keys);
        }

        public static void GetMasterKindsFromGroup(int groupKind, List<int> kinds)
        {
            // The caller's list is cleared first, so afterwards it holds only this call's result.
            kinds.Clear();
            var enumerator = _data.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // A kind's group is read only from its level 1 row, so kinds without a level 1 row
                // are never added. For example, groupKind 3 with kind 10 (level 1, category 3) and
                // kind 11 (level 1, category 4) gives [10].
                if (enumerator.Current.Value.ContainsKey(1))
                {
                    if (enumerator.Current.Value[1].Category == groupKind)
                        kinds.Add(enumerator.Current.Key);
                }
            }
        }

        #endregion

        #region Fields /////////////////////////////////////////////////////////////
        private static bool isLoaded = false;
        private static MasterLevelDatas datas = null;
        private static Dictionary<int, MasterCategoryInfo> _categories = new Dictionary<int, MasterCategoryInfo>();
        /// <summary>
        /// Maps kind to level to row. It is filled once, during Load.
        /// </summary>
        private static Dictionary<int, Dictionary<short, MasterLevelData>> _data = new Dictionary<int, Dictionary<short, MasterLevelData>>();
        #endregion
    }
}
