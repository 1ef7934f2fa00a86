/*
 * Lazily loads the daily quest table from its bytes asset into a static list for lookups by index
 * or kind. Length, Get and Find check isLoaded and run Load the first time. Find is a linear scan
 * built on Length and Get.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class QuestDailyInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/QuestDailyInfo.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // The root's rows are copied one at a time into the shared list, in order.
            var datas = QuestDailyInfoDatas.GetRootAsQuestDailyInfoDatas(bb);
            for (int i = 0; i < datas.QuestDailyInfosLength; ++i)
            {
                var data = datas.GetQuestDailyInfos(i);
                QuestDailyInfo.datas.Add(data);
            }

            // The flag is raised once every row is stored. Load itself does not consult it.
            isLoaded = true;
        }

        public static QuestDailyInfoData Find(int kind)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The first row whose Kind equals the argument is returned, or null if no row
                // matches.
                if (data.Kind == kind)
                    return data;
            }
            return null;
        }

        public static QuestDailyInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // A high out-of-range index returns null.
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
        #endregion

        #region Fields /////////////////////////////////////////////////////////////
        private static bool isLoaded = false;
        private static List<QuestDailyInfoData> datas = new List<QuestDailyInfoData>();
        #endregion
    }
}
