/*
 * Loads the AiTicketInfo FlatBuffers table from an asset bundle into a static list on first use
 * and maps either a grade or a player level to a ticket row. Level lookups treat the span from
 * each row's MinLevel to its MaxLevel as a range.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;
using Assets;
using Datas;

namespace Datas
{
    public class AiTicketInfo
    {
        static bool isLoaded = false;
        private static List<Datas.AiTicketInfoData> datas = new List<Datas.AiTicketInfoData>();

        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/AiTicketInfo.bytes");
            ByteBuffer buf = new ByteBuffer(asset.bytes);
            Datas.AiTicketInfoDatas table = Datas.AiTicketInfoDatas.GetRootAsAiTicketInfoDatas(buf);
            for (int i = 0; i < table.AiTicketInfosLength; i++)
            {
                Datas.AiTicketInfoData data = table.GetAiTicketInfos(i);
                datas.Add(data);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Returns the first row whose Grade equals grade, or null.
        /// </summary>
        public static AiTicketInfoData Find(int grade)
        {
            if (isLoaded == false)
                Load();

            int len = Length;
            for (int i=0; i< len; ++i)
            {
                AiTicketInfoData data = Get(i);
                if (data.Grade == grade)
                    return data;
            }
            return null;
        }

        /// <summary>
        /// Both bounds are inclusive and rows are checked in table order, so with overlapping
        /// ranges the earlier row wins. Example: a row with MinLevel 10 and MaxLevel 19 matches
        /// levels 10 and 19 but not 20.
        /// </summary>
        public static AiTicketInfoData FindByLevel(int level)
        {
            if (isLoaded == false)
                Load();

            int len = Length;
            for (int i = 0; i < len; ++i)
            {
                AiTicketInfoData data = Get(i);
                if (level >= data.MinLevel && level <= data.MaxLevel)
                    return data;
            }
            return null;
        }

        /// <summary>
        /// Same range scan as FindByLevel, but it returns only the grade, and 0 when no range
        /// contains the level.
        /// </summary>
        public static int GetGrade(int level)
        {
            if (isLoaded == false)
                Load();

            int len = Length;
            for (int i = 0; i < len; ++i)
            {
                AiTicketInfoData data = Get(i);
                if (level >= data.MinLevel && level <= data.MaxLevel)
                    return data.Grade;
            }
            return 0;
        }

        public static AiTicketInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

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
