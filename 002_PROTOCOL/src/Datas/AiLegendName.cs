/*
 * Holds the AiLegendName FlatBuffers table in a static list that is loaded from an asset bundle on
 * first access through Find, Get or Length. Callers look a row up by its Kind value or by
 * position.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;
using Assets;
using Datas;

namespace Datas
{
    public class AiLegendName
    {
        static bool isLoaded = false;
        private static List<Datas.AiLegendNameData> datas = new List<Datas.AiLegendNameData>();

        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/AiLegendName.bytes");
            ByteBuffer buf = new ByteBuffer(asset.bytes);
            Datas.AiLegendNameDatas table = Datas.AiLegendNameDatas.GetRootAsAiLegendNameDatas(buf);
            for (int i = 0; i < table.AiLegendNamesLength; i++)
            {
                Datas.AiLegendNameData data = table.GetAiLegendNames(i);
                datas.Add(data);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Linear scan that returns the first row whose Kind equals kind, so among rows sharing a
        /// kind only the earliest is reachable; returns null when nothing matches.
        /// </summary>
        public static AiLegendNameData Find(int kind)
        {
            if (isLoaded == false)
                Load();

            int len = Length;
            for (int i=0; i< len; ++i)
            {
                AiLegendNameData data = Get(i);
                if (data.Kind == kind)
                    return data;
            }
            return null;
        }

        public static AiLegendNameData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // An index equal to or past Length returns null instead of throwing.
            if (index >= Length)
                return null;
            return datas[index];
        }

        public static int Length
        {
            get
            {
                if (isLoaded == false)
                    Load();
                return datas.Count;
            }
        }
    }
}
