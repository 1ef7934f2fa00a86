/*
 * Lazily loads the ranking event table from its FlatBuffers bundle asset into a static list and
 * looks events up by position or by event type. Find, Get and Length each load the table on first
 * use through the isLoaded flag; rows stay in file order.
 */
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
    public class RankingEventInfo
    {
        private static bool isLoaded = false;

        private static List<Datas.RankingEventInfoData> datas = new List<Datas.RankingEventInfoData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/RankingEventInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.RankingEventInfoDatas data = Datas.RankingEventInfoDatas.GetRootAsRankingEventInfoDatas(bb);
            for (int i = 0; i < data.RankingEventInfosLength; i++)
            {
                Datas.RankingEventInfoData rankingEventInfo = data.GetRankingEventInfos(i);
                datas.Add(rankingEventInfo);
            }

            // Set after the loop, so a completed load is not repeated by the accessors.
            isLoaded = true;
        }

        public static RankingEventInfoData Find(int eventType)
        {
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                RankingEventInfoData renki = Get(i);
                // Compares EventType, so with several rows of one type only the first in file
                // order is ever returned; null when none match.
                if (renki.EventType == eventType)
                {
                    return renki;
                }
            }

            return null;
        }

        public static RankingEventInfoData Get(int index)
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
