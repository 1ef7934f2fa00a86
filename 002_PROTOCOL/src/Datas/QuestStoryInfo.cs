/*
 * Lazily loads the quest story table from its FlatBuffers bundle asset and serves rows straight
 * from the root table rather than copying them into a list. Get reads each row from the root on
 * every call, and Length reads the vector length from it; both call Load first so that datas is
 * set.
 */
using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
	public class QuestStoryInfo
	{
		private static bool isLoaded = false;

        private static QuestStoryInfoDatas datas;

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/QuestStoryInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            datas = Datas.QuestStoryInfoDatas.GetRootAsQuestStoryInfoDatas(bb);
            isLoaded = true;
        }

        public static QuestStoryInfoData Find()
        {
            if (!isLoaded)
            {
                Load();
            }

            // No key is compared: this returns the first entry Get yields that is not null, or
            // null when the table is empty.
            for (int i = 0; i < Length; i++)
            {
                QuestStoryInfoData qg = Get(i);
                if ( qg != null )
                {
                    return qg;
                }
            }

            return null;
        }

        public static QuestStoryInfoData Get(int index)
        {
            if (!isLoaded)
            {
                Load();
            }

            if (index >= Length)
            {
                return null;
            }

            return datas.GetQuestStoryInfos(index);
        }

        public static int Length
        {
            get
            {
                if (!isLoaded)
                {
                    Load();
                }

                return datas.QuestStoryInfosLength;
            }
        }
	}
}
