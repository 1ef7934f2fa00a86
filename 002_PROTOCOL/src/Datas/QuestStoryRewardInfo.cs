/*
 * Lazily loads the quest story reward table from its FlatBuffers bundle asset and keeps only the
 * root table, reading rows from it by position on demand. The isLoaded flag makes the first Find,
 * Get or Length call perform the load.
 */
using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
	public class QuestStoryRewardInfo
	{
		private static bool isLoaded = false;

        private static QuestStoryRewardInfoDatas datas;

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/QuestStoryRewardInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            datas = Datas.QuestStoryRewardInfoDatas.GetRootAsQuestStoryRewardInfoDatas(bb);
            isLoaded = true;
        }

        public static QuestStoryRewardInfoData Find()
        {
            if (!isLoaded)
            {
                Load();
            }

            // Takes no key; the result is the first non-null entry in table order, or null for an
            // empty table.
            for (int i = 0; i < Length; i++)
            {
                QuestStoryRewardInfoData qg = Get(i);
                if ( qg != null )
                {
                    return qg;
                }
            }

            return null;
        }

        public static QuestStoryRewardInfoData Get(int index)
        {
            if (!isLoaded)
            {
                Load();
            }

            // Positions of Length or more return null before the root table is asked for them.
            if (index >= Length)
            {
                return null;
            }

            return datas.GetQuestStoryRewardInfos(index);
        }

        public static int Length
        {
            get
            {
                if (!isLoaded)
                {
                    Load();
                }

                return datas.QuestStoryRewardInfosLength;
            }
        }
	}
}
