/*
 * Lazily loads the quest guide table from its FlatBuffers bundle asset into a static list and
 * looks rows up by position or by Kind. Find, Get and Length call Load when isLoaded is false, and
 * Load keeps all rows in file order.
 */
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
	public class QuestGuideInfo
	{
		private static bool isLoaded = false;

		private static List<Datas.QuestGuideInfoData> datas = new List<Datas.QuestGuideInfoData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/QuestGuideInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.QuestGuideInfoDatas data = Datas.QuestGuideInfoDatas.GetRootAsQuestGuideInfoDatas(bb);
            for (int i = 0; i < data.QuestGuideInfosLength; i++)
            {
                Datas.QuestGuideInfoData questGuideInfo = data.GetQuestGuideInfos(i);
                datas.Add(questGuideInfo);
            }

            // Set only after all rows are added, so the lazy checks in Find, Get and Length see a
            // complete list once it is true.
            isLoaded = true;
        }

        public static QuestGuideInfoData Find(int kind)
        {
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                QuestGuideInfoData qg = Get(i);
                // Returns the first row in list order whose Kind equals the argument; null when
                // none does.
                if (qg != null && qg.Kind == kind)
                {
                    return qg;
                }
            }

            return null;
        }

        public static QuestGuideInfoData Get(int index)
        {
            if (!isLoaded)
            {
                Load();
            }

            // Indexes at or past Length return null rather than throwing.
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
