/*
 * Lazily loads the quest table from its FlatBuffers bundle asset into a static list and answers
 * lookups by position or by Kind. The isLoaded flag makes the first call to Find, Get or Length
 * perform the load; later calls reuse the list.
 */
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
	public class QuestInfo
	{
		private static bool isLoaded = false;

		private static List<Datas.QuestInfoData> datas = new List<Datas.QuestInfoData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/QuestInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.QuestInfoDatas data = Datas.QuestInfoDatas.GetRootAsQuestInfoDatas(bb);
            for (int i = 0; i < data.QuestInfosLength; i++)
            {
                Datas.QuestInfoData questIcon = data.GetQuestInfos(i);
                datas.Add(questIcon);
            }

            isLoaded = true;
        }

        public static QuestInfoData Find(int Kind)
        {
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                QuestInfoData qg = Get(i);
                // The first row in file order with this Kind is returned; duplicates after it are
                // never reached, and no match gives null.
                if (qg.Kind == Kind)
                {
                    return qg;
                }
            }

            return null;
        }

        public static QuestInfoData Get(int index)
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
