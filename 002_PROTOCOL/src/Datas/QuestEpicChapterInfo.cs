/*
 * Lazily loads epic chapter rows into a static list and looks them up by position or chapter. Any
 * first call to Length, Get or Find runs Load through the isLoaded check. Find takes a chapter
 * number and compares it with each row's Kind field.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class QuestEpicChapterInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/QuestEpicChapterInfo.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // The FlatBuffers root is parsed once, and each row is appended to the static list in
            // table order.
            var datas = QuestEpicChapterInfoDatas.GetRootAsQuestEpicChapterInfoDatas(bb);
            for (int i = 0; i < datas.QuestEpicChapterInfosLength; ++i)
            {
                var data = datas.GetQuestEpicChapterInfos(i);
                QuestEpicChapterInfo.datas.Add(data);
            }

            // This flag is set after the copy loop. Load does not read it, so only the accessors
            // prevent a second load.
            isLoaded = true;
        }

        public static QuestEpicChapterInfoData Find(int chapter)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The chapter argument is matched against Kind, and the first matching row is
                // returned. A chapter with no row gives null.
                if (data.Kind == chapter)
                    return data;
            }
            return null;
        }

        public static QuestEpicChapterInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // An index at or past Length returns null.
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
        private static List<QuestEpicChapterInfoData> datas = new List<QuestEpicChapterInfoData>();
        #endregion
    }
}
