/*
 * Lazily loads the ranking event reward table from its FlatBuffers bundle asset into a static
 * list, looks rows up by position or Kind, and derives the largest RankingMax for a reward type.
 * The first call to any accessor, including GetMax through Length, triggers Load via the isLoaded
 * flag.
 */
using System;
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
    public class RankingEventRewardInfo
    {
        private static bool isLoaded = false;

        private static List<Datas.RankingEventRewardInfoData> datas = new List<Datas.RankingEventRewardInfoData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/RankingEventRewardInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.RankingEventRewardInfoDatas data = Datas.RankingEventRewardInfoDatas.GetRootAsRankingEventRewardInfoDatas(bb);
            for (int i = 0; i < data.RankingEventRewardInfosLength; i++)
            {
                Datas.RankingEventRewardInfoData rankingEventRewardInfo = data.GetRankingEventRewardInfos(i);
                datas.Add(rankingEventRewardInfo);
            }

            isLoaded = true;
        }

        public static RankingEventRewardInfoData Find(int kind)
        {
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                RankingEventRewardInfoData renki = Get(i);
                // The first row in file order with this Kind is returned; null when none has it.
                if (renki.Kind == kind)
                {
                    return renki;
                }
            }

            return null;
        }

        public static RankingEventRewardInfoData Get(int index)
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

        /// <summary>
        /// Scans every row of the given Type and keeps the largest RankingMax; for example rows of
        /// type 2 with RankingMax 10, 50 and 100 give 100. Since max starts at 0, an unknown type,
        /// or rows whose RankingMax is never above 0, yields 0.
        /// </summary>
        public static int GetMax(int type)
        {
            int max = 0;
            for (int i = 0; i < Length; i++)
            {
                RankingEventRewardInfoData data = Get (i);
                if (data == null) continue;
                if (data.Type != type) continue;

                if (data.RankingMax > max) max = data.RankingMax;
            }

            return max;
        }
	}
}
