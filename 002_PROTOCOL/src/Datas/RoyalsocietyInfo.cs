/*
 * Loads the royal society research table from its FlatBuffers bundle asset and indexes it two
 * ways: a flat list in file order for Get and Length, and a dictionary from Kind to that kind's
 * rows, also in file order, for level lookups, max level, group name and element counts. Every
 * static accessor of RoyalsocietyInfo loads lazily through isLoaded. Extension methods turn a
 * row's requirement pairs into Skill.Tree.ReqParent, ReqBuilding and ReqItem objects, and a second
 * loader serves the UI table, whose rows map their group to the same localized category texts.
 */
using System;
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;
using ValtaNix;
namespace Datas
{
    public class RoyalsocietyInfo
    {
        private static bool isLoaded = false;

        /// <summary>
        /// Kind to the rows of that kind in the order they appear in the file; GetMaxLevel and
        /// GetTotalElemCount rely on this order and grouping.
        /// </summary>
        private static Dictionary<int, List<Datas.RoyalsocietyInfoData>> dics = new Dictionary<int, List<Datas.RoyalsocietyInfoData>>();
        private static List<Datas.RoyalsocietyInfoData> datas = new List<Datas.RoyalsocietyInfoData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/RoyalsocietyInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.RoyalsocietyInfoDatas data = Datas.RoyalsocietyInfoDatas.GetRootAsRoyalsocietyInfoDatas(bb);
            for (int i = 0; i < data.RoyalsocietyInfosLength; i++)
            {
                Datas.RoyalsocietyInfoData royalsocietyInfo = data.GetRoyalsocietyInfos(i);
                datas.Add(royalsocietyInfo);
                int kind = royalsocietyInfo.Kind;
                // Creates the bucket on the first row of a kind so later rows of that kind append
                // to it.
                if (!dics.ContainsKey(kind))
                {
                    dics[kind] = new List<RoyalsocietyInfoData>();
                }
                dics[kind].Add(royalsocietyInfo);
            }

            isLoaded = true;
        }

        public static RoyalsocietyInfoData Find(int kind, short level)
        {
            if (!isLoaded)
            {
                Load();
            }

            // An unknown kind returns null; within a kind, the first row whose Level equals level
            // is returned.
            if (dics.ContainsKey(kind))
            {
                var resList = dics[kind];
                foreach (var res in resList)
                {
                    if (res.Level == level) return res;
                }
            }

            return null;
        }

        public static RoyalsocietyInfoData Get(int index)
        {
            if (!isLoaded)
            {
                Load();
            }

            if (index >= Length)
            {
                return null;
            }

            return datas[index];
        }

        public static int GetMaxLevel(int kind)
        {
            if (!isLoaded)
            {
                Load();
            }

            // The kind must already be a key; the dictionary indexer throws KeyNotFoundException
            // otherwise.
            List<RoyalsocietyInfoData> kindRows = dics[kind];
            // Takes the last row of the kind in file order, so this is the highest level only when
            // each kind's rows are listed in ascending level; for rows at levels 1 to 10 it
            // returns 10.
            RoyalsocietyInfoData dat = kindRows[kindRows.Count - 1];

            return dat.Level;
        }

        public static string GetGroupName(int kind)
        {
            if (!isLoaded)
            {
                Load();
            }

            string res = string.Empty;

            // The group is read from the kind's level 1 row; a kind without one gets an empty
            // string.
            var dat = Find(kind, 1);
            if (dat == null) return res;

            switch (dat.Group)
            {
                case RoyalsocietyGroupCommon.REIGN:
                    res = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_REIGN");
                    break;
                case RoyalsocietyGroupCommon.MUNITIONS:
                    res = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_MUNITIONS");
                    break;
                case RoyalsocietyGroupCommon.BATTLE:
                    res = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_BATTLE");
                    break;
                case RoyalsocietyGroupCommon.MILITARY:
                    // MILITARY maps to the WAR text key, not a MILITARY one.
                    res = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_WAR");
                    break;
                case RoyalsocietyGroupCommon.SHIP:
                    res = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_SHIP");
                    break;
                case RoyalsocietyGroupCommon.ECONOMY:
                    res = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_ECONOMY");
                    break;
            }

            // A group outside the six cases leaves res empty.
            return res;
        }


        //同グループの研究情報数を加算していく(nullでerror回避したいからグループ情報から加算しただけで、有効な情報のみを数えるならグループ込で加算してないと駄目)
        public static int GetTotalElemCount(RoyalsocietyGroupCommon group, bool validOnly)
        {
            if (!isLoaded)
            {
                Load();
            }

            int count = 0;

            foreach (var data in dics)
            {
                if (data.Value.Count <= 0) continue;
                // A kind's group is judged by its first row only.
                if (data.Value[0].Group != group) continue;

                // Example: two kinds in this group with 6 and 4 rows give 10, or 8 when validOnly
                // takes one row off each kind.
                count += data.Value.Count - (validOnly ? 1 : 0);
            }

            return count;
        }

        public static int Length
        {
            get
            {
                if (!isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }
    }
}

/// <summary>
/// Extension methods that copy a research row's requirement vectors into Skill.Tree objects, one
/// object per entry in vector order.
/// </summary>
public static class RoyalsocietyInfoExtension
{
    public static List<Skill.Tree.ReqParent> GetRequireResearchReqParent(this Datas.RoyalsocietyInfoData data)
    {
        List<Skill.Tree.ReqParent> res = new List<Skill.Tree.ReqParent>();
        for (int i = 0; i < data.RequireResearchLength; ++i)
        {
            var req = new Skill.Tree.ReqParent();
            // Each entry is read once for Key and again for Value; Key becomes the required
            // research kind and Value its level.
            req._kind = data.GetRequireResearch(i).Key;
            req._level = (short)data.GetRequireResearch(i).Value;
            res.Add(req);
        }

        return res;
    }
    public static List<Skill.Tree.ReqBuilding> GetRequireBuildingLevelReqBuilding(this Datas.RoyalsocietyInfoData data)
    {
        List<Skill.Tree.ReqBuilding> res = new List<Skill.Tree.ReqBuilding>();
        for (int i = 0; i < data.RequireBuildingLevelLength; ++i)
        {
            var req = new Skill.Tree.ReqBuilding();
            req._buildingKind = data.GetRequireBuildingLevel(i).Key;
            req._buildingLevel = (short)data.GetRequireBuildingLevel(i).Value;
            res.Add(req);
        }

        return res;
    }
    public static List<Skill.Tree.ReqItem> GetRequireItemReqItem(this Datas.RoyalsocietyInfoData data)
    {
        List<Skill.Tree.ReqItem> res = new List<Skill.Tree.ReqItem>();
        for (int i = 0; i < data.RequireItemLength; ++i)
        {
            var req = new Skill.Tree.ReqItem();
            req._itemKind = data.GetRequireItem(i).Key;
            // Unlike the two methods above, the count is assigned without a cast to short.
            req._itemCount = data.GetRequireItem(i).Value;
            res.Add(req);
        }
        return res;
    }

    /// <summary>
    /// Rebuilds the building requirement list on each call, then reports whether kind appears in
    /// it; on a match level receives the required level from the first matching entry.
    /// </summary>
    public static bool NeedBuilding(this Datas.RoyalsocietyInfoData data, int kind, ref int level)
    {
        var reqArr = GetRequireBuildingLevelReqBuilding(data);
        // level is reset up front, so a false result always leaves it at 0.
        level = 0;
        for (int i = 0; i < reqArr.Count; ++i)
        {
            if (reqArr[i]._buildingKind == kind)
            {
                level = reqArr[i]._buildingLevel;
                return true;
            }
        }

        return false;
    }
}

namespace Datas
{
    /// <summary>
    /// Lazily loads the royal society UI table from its FlatBuffers bundle asset into a static
    /// list, looked up by position or by Kind; the first match in file order wins.
    /// </summary>
    public class RoyalsocietyUiInfo
    {
        private static bool isLoaded = false;

        private static List<Datas.RoyalsocietyUiInfoData> datas = new List<Datas.RoyalsocietyUiInfoData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/RoyalsocietyUiInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.RoyalsocietyUiInfoDatas data = Datas.RoyalsocietyUiInfoDatas.GetRootAsRoyalsocietyUiInfoDatas(bb);
            for (int i = 0; i < data.RoyalsocietyUiInfosLength; i++)
            {
                Datas.RoyalsocietyUiInfoData royalsocietyUiInfo = data.GetRoyalsocietyUiInfos(i);
                datas.Add(royalsocietyUiInfo);
            }

            isLoaded = true;
        }

        public static RoyalsocietyUiInfoData Find(int kind)
        {
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                RoyalsocietyUiInfoData royalsocietyUiInfo = Get(i);
                if (royalsocietyUiInfo.Kind == kind)
                {
                    return royalsocietyUiInfo;
                }
            }

            return null;
        }


        public static RoyalsocietyUiInfoData Get(int index)
        {
            if (!isLoaded)
            {
                Load();
            }

            // Indexes of Length or more return null rather than throwing.
            if (index >= Length)
            {
                return null;
            }

            return datas[index];
        }

        public static int Length
        {
            get
            {
                if (!isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }
    }
}

/// <summary>
/// Maps a UI row's Datas.RoyalsocietyGroup to the same localized category texts used for research
/// rows, with MILITARY again using the WAR key; an unmatched group returns an empty string.
/// </summary>
public static class RoyalsocietyUiInfoDataExtension
{
    public static string GetGroupName(this Datas.RoyalsocietyUiInfoData data)
    {
        switch (data.Group)
        {
            case Datas.RoyalsocietyGroup.REIGN:
                return ValtaNix.NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_REIGN");

            case Datas.RoyalsocietyGroup.MUNITIONS:
                return ValtaNix.NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_MUNITIONS");

            case Datas.RoyalsocietyGroup.BATTLE:
                return ValtaNix.NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_BATTLE");

            case Datas.RoyalsocietyGroup.MILITARY:
                return ValtaNix.NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_WAR");

            case Datas.RoyalsocietyGroup.SHIP:
                return ValtaNix.NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_SHIP");

            case Datas.RoyalsocietyGroup.ECONOMY:
                return ValtaNix.NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_ECONOMY");
        }

        return string.Empty;
    }
}
