/*
 * Loads the epic quest table from a FlatBuffers binary in the asset bundles and serves its rows by
 * position, by quest index or by chapter. Load reads the root table and keeps each row whose
 * QuestState is not EXPIRED in a static list, then sets isLoaded. FindQuest, FindQuestByChapter,
 * Get and Length call Load first when that flag is false, so the table loads on first use. Because
 * expired rows are dropped, the positions used by Get and Length count only the kept rows.
 */
using System;
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
    public static class QuestEpicInfo
    {
        private static bool isLoaded = false;

        private static List<Datas.QuestEpicInfoData> datas = new List<Datas.QuestEpicInfoData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/QuestEpicInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.QuestEpicInfoDatas data = Datas.QuestEpicInfoDatas.GetRootAsQuestEpicInfoDatas(bb);
            for (int i = 0; i < data.QuestEpicInfosLength; i++)
            {
                Datas.QuestEpicInfoData questEpicInfo = data.GetQuestEpicInfos(i);

                // Skipping here shifts positions: with five rows where the third is expired,
                // Length is 4 and Get(2) returns the fourth row of the file.
                if(IsExpire(questEpicInfo)) continue;

                datas.Add(questEpicInfo);
            }

            isLoaded = true;
        }

        public static QuestEpicInfoData FindQuest(int questKind)
        {
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                QuestEpicInfoData questEpicInfoData = Get(i);
                // Matches on the row's Index field and returns the first hit in list order; null
                // when no kept row matches, which includes expired quests.
                if (questEpicInfoData.Index == questKind)
                {
                    return questEpicInfoData;
                }
            }

            return null;

        }

        public static List<QuestEpicInfoData> FindQuestByChapter(int chapterKind)
        {
            if (!isLoaded)
            {
                Load();
            }
            
            // A fresh list per call, empty rather than null when no row has this chapter.
            List<QuestEpicInfoData> questEpicInfoDatas = new List<QuestEpicInfoData>();
            for (int i = 0; i < Length; i++)
            {
                QuestEpicInfoData questEpicInfoData = Get(i);
                if (questEpicInfoData.ChapterIndex == chapterKind)
                {
                    questEpicInfoDatas.Add(questEpicInfoData);
                }
            }

            return questEpicInfoDatas;
        }

        public static QuestEpicInfoData Get(int index)
        {
            if (!isLoaded)
            {
                Load();
            }

            // An index of Length or more returns null instead of throwing.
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

        public static bool IsExpire(this QuestEpicInfoData info)
        {
            return info.QuestState == eEPIC_QUEST_STATE.EXPIRED;
        }
    }
}
