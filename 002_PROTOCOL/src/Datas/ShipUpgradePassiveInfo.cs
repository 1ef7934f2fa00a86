using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    /// <summary>
    /// Static table of ShipUpgradePassiveInfo rows, filled from ShipUpgradePassiveInfo.bytes on first access; written from its
    /// callers in the form of the loaders beside it.
    /// </summary>
    public class ShipUpgradePassiveInfo
    {
        private static bool isLoaded = false;
        private static List<ShipUpgradePassiveInfoData> datas = new List<ShipUpgradePassiveInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ShipUpgradePassiveInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = ShipUpgradePassiveInfoDatas.GetRootAsShipUpgradePassiveInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.ShipUpgradePassiveInfosLength; i++)
            {
                datas.Add(loaded.GetShipUpgradePassiveInfos(i));
            }

            isLoaded = true;
        }

        /// <summary>
        /// Returns the first row with the given Kind, or null when none matches.
        /// </summary>
        public static ShipUpgradePassiveInfoData Find(int kind)
        {
            if (false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                ShipUpgradePassiveInfoData q = Get(i);
                if (q.Kind == kind) { return q; }
            }

            return null;
        }

        public static ShipUpgradePassiveInfoData Get(int index)
        {
            if (false == isLoaded)
            {
                Load();
            }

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
                if (false == isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }
    }
    /// <summary>
    /// The passive skills a ship earns from its upgrades. Each row covers a range of the ship's
    /// upgrade score (UpgradeSumRange, Key to Value): the blue points spent count up and the red
    /// points count down, so red rows (UpgradeType 1) sit below zero, blue rows (2) above it and
    /// the centre row (0) between them.
    /// </summary>
    public static class ShipUpgradePassiveInfoExtensions
    {
        /// <summary>Every passive row of a ship kind, in table order.</summary>
        public static List<ShipUpgradePassiveInfoData> GetDatas(this int shipKind)
        {
            var rows = new List<ShipUpgradePassiveInfoData>();
            for (int i = 0; i < ShipUpgradePassiveInfo.Length; ++i)
            {
                ShipUpgradePassiveInfoData row = ShipUpgradePassiveInfo.Get(i);
                if (row.ShipKind == shipKind)
                    rows.Add(row);
            }

            return rows;
        }

        /// <summary>The lowest and highest upgrade score a ship kind's passive rows cover.</summary>
        public static KeyValuePair<int, int> GetScoreMinMax(this int shipKind)
        {
            List<ShipUpgradePassiveInfoData> rows = shipKind.GetDatas();
            if (rows.Count == 0)
                return new KeyValuePair<int, int>(0, 0);

            int min = int.MaxValue, max = int.MinValue;
            foreach (ShipUpgradePassiveInfoData row in rows)
            {
                IntPair range = row.UpgradeSumRange;
                if (range == null)
                    continue;
                min = Mathf.Min(min, range.Key);
                max = Mathf.Max(max, range.Value);
            }

            return min > max ? new KeyValuePair<int, int>(0, 0) : new KeyValuePair<int, int>(min, max);
        }

        /// <summary>
        /// The passive whose score range holds blue minus red points, or null when none does (or
        /// the list is null).
        /// </summary>
        public static ShipUpgradePassiveInfoData GetScoreType(this List<ShipUpgradePassiveInfoData> datas, int red, int blue)
        {
            if (datas == null)
                return null;

            int score = blue - red;
            foreach (ShipUpgradePassiveInfoData row in datas)
            {
                IntPair range = row.UpgradeSumRange;
                if (range != null && range.Key <= score && score <= range.Value)
                    return row;
            }

            return null;
        }

        /// <summary>
        /// The passive's description with the value of its buff at the passive's level, as the
        /// passive popup prints it; empty when the buff, its level or its stat is unknown.
        /// </summary>
        public static string GetUpgradePassiveStr(this ShipUpgradePassiveInfoData data)
        {
            BuffInfoData buffData = BuffInfo.Find(data.BuffUid);
            if (null == buffData || !buffData.IsExistLevel(data.BuffLevel))
                return string.Empty;

            BuffInfo.LVDATA lvData = buffData.GetLevelData(data.BuffLevel);
            StatDefineData statDefine = StatDefine.Find(buffData.GetStatKind(0));
            if (null == statDefine)
                return string.Empty;

            return string.Format(ValtaNix.NTextManager.Instance.GetText(data.PassiveDesc),
                statDefine.GetPrintedString(lvData.quantity, buffData.TargetType, buffData.IsBPValue(), buffData.IsPercentage()));
        }
    }
}
