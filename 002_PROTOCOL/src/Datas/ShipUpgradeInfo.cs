using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    /// <summary>
    /// Static table of ShipUpgradeInfo rows (one row per upgrade kind and level), filled from
    /// ShipUpgradeInfo.bytes on first access; written from its callers in the form of the loaders beside it.
    /// </summary>
    public class ShipUpgradeInfo
    {
        /// <summary>The enchant point pool an upgrade level spends from (UpgradeType of a row).</summary>
        public enum eUpgradeType
        {
            ET_PRIMARY,
            ET_SECONDARY,
        }

        private static bool isLoaded = false;
        private static List<ShipUpgradeInfoData> datas = new List<ShipUpgradeInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ShipUpgradeInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = ShipUpgradeInfoDatas.GetRootAsShipUpgradeInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.ShipUpgradeInfosLength; i++)
            {
                datas.Add(loaded.GetShipUpgradeInfos(i));
            }

            isLoaded = true;
        }

        /// <summary>
        /// Returns the first row with the given Kind, or null when none matches.
        /// </summary>
        public static ShipUpgradeInfoData Find(int kind)
        {
            if (false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < datas.Count; ++i)
            {
                if (datas[i].Kind == kind) { return datas[i]; }
            }

            return null;
        }

        internal static List<ShipUpgradeInfoData> Rows
        {
            get
            {
                if (false == isLoaded)
                {
                    Load();
                }

                return datas;
            }
        }
    }
}

public static class ShipUpgradeInfoExtensions
{
    /// <summary>The row of an upgrade kind at a level, or null when the table has none.</summary>
    public static Datas.ShipUpgradeInfoData Get(this int kind, int level)
    {
        foreach (var row in Datas.ShipUpgradeInfo.Rows)
        {
            if (row.Kind == kind && row.Level == level)
                return row;
        }

        return null;
    }

    /// <summary>Every row of an upgrade group, in table order.</summary>
    public static List<Datas.ShipUpgradeInfoData> GetGroup(this int group)
    {
        var groupRows = new List<Datas.ShipUpgradeInfoData>();
        foreach (var row in Datas.ShipUpgradeInfo.Rows)
        {
            if (row.Group == group)
                groupRows.Add(row);
        }

        return groupRows;
    }
}
