/*
 * Lazily loads daily achievement rows into a static list. Besides lookups by position and kind, it
 * derives an icon name from a row's tier. From a castle level it derives the highest unlocked
 * grade and the number of unlocked rows, and from a point total it derives the reached kind. The
 * derived helpers walk every row through Length and Get, so they also trigger Load on first use.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class QuestDailyAchievementInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/QuestDailyAchievementInfo.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // Rows from the FlatBuffers root are appended to the static list in table order.
            var datas = QuestDailyAchievementInfoDatas.GetRootAsQuestDailyAchievementInfoDatas(bb);
            for (int i = 0; i < datas.QuestDailyAchievementInfosLength; ++i)
            {
                var data = datas.GetQuestDailyAchievementInfos(i);
                QuestDailyAchievementInfo.datas.Add(data);
            }

            // Load does not check this flag. The accessors' guards keep it to one run.
            isLoaded = true;
        }

        public static QuestDailyAchievementInfoData Find(int Kind)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The first row whose Kind matches is returned, and null is returned when there is
                // none.
                if (data.Kind == Kind)
                    return data;
            }
            return null;
        }

        public static QuestDailyAchievementInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // An index at or beyond Length gives null.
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

        public static string GetIconName(QuestDailyAchievementInfoData data)
        {
            string outString = string.Empty;
            // Tiers 1 to 3 map to the three box icon names. Any other tier gives an empty string.
            switch (data.Tier)
            {
                case 1:
                    outString = "item_guild_reward_box_1";
                    break;
                case 2:
                    outString = "item_guild_reward_box_2";
                    break;
                case 3:
                    outString = "item_guild_reward_box_3";
                    break;
            }
            return outString;
        }
        public static int GetMaxPoint(int castleLevel)
        {
            int result = 0;
            for (int i = 0; i < Length; ++i)
            {
                var info =  QuestDailyAchievementInfo.Get(i);
                // Only rows whose Level is at most castleLevel count, and the result is the
                // highest Grade among them, or 0 if there are none. For example, with rows (level
                // 1, grade 100) and (level 5, grade 300), castle level 3 gives 100.
                if (castleLevel >= info.Level)
                {
                    if(info.Grade > result)
                        result = info.Grade;
                }   
            }

            return result;
        }

        public static byte GetMaxCount(int castleLevel)
        {
            byte result = 0;
            for (int i = 0; i < Length; ++i)
            {
                var info = QuestDailyAchievementInfo.Get(i);
                // Counts the rows whose Level is at most castleLevel. With row levels 1, 5 and 10,
                // castle level 5 gives 2.
                if (castleLevel >= info.Level)
                {
                    result++;
                }
            }

            return result;
        }

        public static byte GetLevel(int point)
        {
            byte result = 0;
            for(int i = 0; i < Length; ++i)
            {
                var info = QuestDailyAchievementInfo.Get(i);
                // Rows are walked in table order, and the Kind of the last row whose Grade is at
                // most point is kept, so the result depends on grades rising with row order. For
                // example, grades 100, 300 and 600 for kinds 1, 2 and 3 give kind 2 for 350
                // points, and 0 for fewer than 100 points.
                if(point >= info.Grade)
                {
                    result = (byte)info.Kind;
                }
            }

            return result;
        }

        #endregion

        #region Fields /////////////////////////////////////////////////////////////
        private static bool isLoaded = false;
        private static List<QuestDailyAchievementInfoData> datas = new List<QuestDailyAchievementInfoData>();
        #endregion
    }
}
