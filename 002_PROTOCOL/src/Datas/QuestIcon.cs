/*
 * Lazily loads the quest icon table from its FlatBuffers bundle asset into a static list and looks
 * rows up by position or by condition kind. Find, Get and Length trigger Load on first use through
 * the isLoaded flag, and rows stay in file order.
 */
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
	public class QuestIcon
	{
		private static bool isLoaded = false;

		private static List<Datas.QuestIconData> datas = new List<Datas.QuestIconData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/QuestIcon.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.QuestIconDatas data = Datas.QuestIconDatas.GetRootAsQuestIconDatas(bb);
            for (int i = 0; i < data.QuestIconsLength; i++)
            {
                Datas.QuestIconData questIcon = data.GetQuestIcons(i);
                datas.Add(questIcon);
            }

            isLoaded = true;
        }

        public static QuestIconData Find(int kind)
        {
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                QuestIconData qg = Get(i);
                // The lookup key is ConditionKind, not a Kind field; the first matching row in
                // file order wins and null means no match.
                if (qg.ConditionKind == kind)
                {
                    return qg;
                }
            }

            return null;
        }

        public static QuestIconData Get(int index)
        {
            if (!isLoaded)
            {
                Load();
            }

            // Indexes of Length or more return null instead of throwing.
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
