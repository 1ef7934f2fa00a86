/*
 * Lazily loads the army table from a FlatBuffers bytes asset into a static list and answers
 * lookups by kind or index. It also maps an entry's ArmyClass to buff stat kinds and fetches UI
 * materials. Load, Find, Get and Length all check the shared isLoaded flag, so the first access to
 * any of them triggers the load, and later calls read the cached list. The extension class works
 * with the mapping helpers: a stat kind returned by GetAttackBuffStatKind or one of its siblings
 * decides which Spec field GetUnitBaseStat reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using static DEFINE.GameDefine;

namespace Datas
{
    public class ArmyInfo
    {
        /// <summary>
        /// Set only at the very end of Load; every accessor tests it before touching datas.
        /// </summary>
        private static bool isLoaded = false;
        private static List<ArmyInfoData> datas = new List<ArmyInfoData>();

        /// <summary>
        /// Appends the root entries to datas in file order, so Get(i) returns the i-th entry of the
        /// bytes asset.
        /// </summary>
        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ArmyInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = ArmyInfoDatas.GetRootAsArmyInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.ArmyInfosLength; i++)
            {
                var item = loaded.GetArmyInfos(i);
                datas.Add(item);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Scans linearly from index 0 and returns the first entry whose Kind matches, so later
        /// duplicates of a kind are never returned. An unknown kind yields null.
        /// </summary>
        public static ArmyInfoData Find(int kind)
        {
            if(false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                ArmyInfoData q = Get(i);
                if (q.Kind == kind) { return q; }
            }

            return null;
        }

        /// <summary>
        /// Only an index at or past Length becomes null; a negative index goes straight to the list
        /// indexer, which throws ArgumentOutOfRangeException.
        /// </summary>
        public static ArmyInfoData Get(int index)
        {
            if(false == isLoaded)
            {
                Load();
            }

            if (index >= Length)
            {
                return null;
            }

            return datas[index];
        }

        /// <summary>
        /// Collects the distinct ArmyClass values in the order they first appear; classes 1, 2, 1,
        /// 3 give {1, 2, 3}. Contains makes this quadratic in the table size, and an empty table
        /// gives an empty array.
        /// </summary>
        public static int[]FindArmyClasses()
        {
            var armyClasses = new System.Collections.Generic.List<int>();

            for (int i = 0; i < Length; ++i)
            {
                ArmyInfoData q = Get(i);
                if (!armyClasses.Contains(q.ArmyClass))
                {
                    armyClasses.Add(q.ArmyClass);
                }
            }

            return armyClasses.ToArray();
        }

        /// <summary>
        /// Reading Length is itself enough to trigger the load, so FindArmyClasses needs no
        /// isLoaded check of its own.
        /// </summary>
        public static int Length
        {
            get
            {
                if(false == isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }

        /// <summary>
        /// Only the armored, tank and artillery classes have an attack stat kind; any other
        /// ArmyClass returns ZERO, which GetUnitBaseStat turns into a base stat of 0. The three
        /// sibling methods below follow the same three-way mapping for defense, health and attack
        /// speed.
        /// </summary>
        public static eBUFF_STAT_KIND GetAttackBuffStatKind(ArmyInfoData data)
        {
            switch (data.ArmyClass)
            {
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_ARMORED: return eBUFF_STAT_KIND.BATTLE_TROOP_ATTACK_ARMORED;
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_TANK: return eBUFF_STAT_KIND.BATTLE_TROOP_ATTACK_TANK;
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_ARTILLERY: return eBUFF_STAT_KIND.BATTLE_TROOP_ATTACK_ARTILLERY;
            }

            return eBUFF_STAT_KIND.ZERO;
        }

        public static eBUFF_STAT_KIND GetDeffenseBuffStatKind(ArmyInfoData data)
        {
            switch (data.ArmyClass)
            {
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_ARMORED: return eBUFF_STAT_KIND.BATTLE_TROOP_DEFENSE_ARMORED;
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_TANK: return eBUFF_STAT_KIND.BATTLE_TROOP_DEFENSE_TANK;
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_ARTILLERY: return eBUFF_STAT_KIND.BATTLE_TROOP_DEFENSE_ARTILLERY;
            }

            return eBUFF_STAT_KIND.ZERO;
        }

        public static eBUFF_STAT_KIND GetHealthBuffStatKind(ArmyInfoData data)
        {
            switch (data.ArmyClass)
            {
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_ARMORED: return eBUFF_STAT_KIND.BATTLE_TROOP_HEALTH_ARMORED;
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_TANK: return eBUFF_STAT_KIND.BATTLE_TROOP_HEALTH_TANK;
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_ARTILLERY: return eBUFF_STAT_KIND.BATTLE_TROOP_HEALTH_ARTILLERY;
            }

            return eBUFF_STAT_KIND.ZERO;
        }

        public static eBUFF_STAT_KIND GetSpeedBuffStatKind(ArmyInfoData data)
        {
            switch (data.ArmyClass)
            {
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_ARMORED: return eBUFF_STAT_KIND.BATTLE_TROOP_ATTACKSPEED_ARMORED;
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_TANK: return eBUFF_STAT_KIND.BATTLE_TROOP_ATTACKSPEED_TANK;
                case (int)eUNIT_CLASS_TYPE.eUNIT_CLASS_TYPE_ARTILLERY: return eBUFF_STAT_KIND.BATTLE_TROOP_ATTACKSPEED_ARTILLERY;
            }

            return eBUFF_STAT_KIND.ZERO;
        }

        /// <summary>
        /// Material은 별도의 bundle 에 있어서 왠만하면 바로 가지고 있게 사용
        /// </summary>
        public static Material GetTextureMaterial(int index)
        {
            // "D2" pads the index to at least two digits, so 3 becomes "03" and 12 stays "12";
            // larger numbers keep all their digits.
            string k_path = "Assets/Bundles/UI/Texture/Vehicle_Tex/Materials/UITex_Vehicle_{0}.mat";

            return Assets.Bundles.Load<Material>(string.Format(k_path, index.ToString("D2")));
        }
    }
}

public static class ArmyInfoDataExtensions
{
    /// <summary>
    /// Pads Kind to at least three digits, so Kind 7 gives "Tier_007" and Kind 1234 gives
    /// "Tier_1234".
    /// </summary>
    public static string GetTierSpriteName(this Datas.ArmyInfoData data)
    {
        var k = string.Format("Tier_{0:D3}", data.Kind);
        return k;
    }

    // 버프를 제외한 기본 스탯.
    public static double GetUnitBaseStat(Datas.ArmyInfoData data, DEFINE.GameDefine.eBUFF_STAT_KIND i_statkind)
    {
        // 전차 기본 스탯에서만 지원
        if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_ATTACK_ARMORED ||
            i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_ATTACK_TANK || 
            i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_ATTACK_ARTILLERY)
        {
            // Any of the three attack kinds reads SpecGunpower without looking at the entry's own
            // ArmyClass. Passing BATTLE_TROOP_ATTACK_TANK for an armored entry still returns its
            // gunpower.
            return data.SpecGunpower;
        }
        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_DEFENSE_ARMORED ||
            i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_DEFENSE_TANK || 
            i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_DEFENSE_ARTILLERY)
        {
            return data.SpecArmor;
        }
        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_HEALTH_ARMORED ||
            i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_HEALTH_TANK || 
            i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_HEALTH_ARTILLERY)
        {
            return data.SpecDurability;
        }
        else if (i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_ATTACKSPEED_ARMORED ||
            i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_ATTACKSPEED_TANK || 
            i_statkind == DEFINE.GameDefine.eBUFF_STAT_KIND.BATTLE_TROOP_ATTACKSPEED_ARTILLERY)
        {
            return data.SpecFirespeed;
        }

        // Stat kinds outside the twelve listed above, including ZERO, return 0 rather than raising
        // an error.
        return 0;
    }


}
