using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    /// <summary>
    /// Static table of the tips the territory NPCs say, filled from TerritoryNpcTooltipInfo.bytes on
    /// first access; written from its callers in the form of the loaders beside it.
    /// </summary>
    public class TerritoryNpcTooltipInfo
    {
        private static bool isLoaded = false;
        private static List<TerritoryNpcTooltipInfoData> datas = new List<TerritoryNpcTooltipInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/TerritoryNpcTooltipInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = TerritoryNpcTooltipInfoDatas.GetRootAsTerritoryNpcTooltipInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.TerritoryNpcTooltipInfosLength; i++)
            {
                datas.Add(loaded.GetTerritoryNpcTooltipInfos(i));
            }

            isLoaded = true;
        }

        /// <summary>The row at index, or null past the end.</summary>
        public static TerritoryNpcTooltipInfoData Get(int index)
        {
            if (false == isLoaded)
            {
                Load();
            }

            if (index >= datas.Count)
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
}
