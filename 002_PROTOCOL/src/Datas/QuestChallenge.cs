/*
 * Lazily parses the quest challenge table and keeps its FlatBuffers root, so Get reads each row
 * through the root's accessor. Find takes no key and returns the first non-null row. Length, Get
 * and Find run Load on first use. The extension class derives a row's display text and its level
 * count from the row's fields.
 */
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class QuestChallenge
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/QuestChallenge.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // The root is stored and read from directly afterwards, with no list copy.
            datas = QuestChallengeDatas.GetRootAsQuestChallengeDatas(bb);

            isLoaded = true;
        }

        public static QuestChallengeData Find()
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // Null rows are skipped. An empty table gives null.
                if (data == null)
                    continue;
                
                return data;
            }
            return null;
        }

        public static QuestChallengeData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // Indexes at or past QuestChallengesLength yield null.
            if (index >= Length)
                return null;

            return datas.GetQuestChallenges(index);
        }

        public static int Length
        {
            get
            {
                if (isLoaded == false)
                    Load();

                return datas.QuestChallengesLength;
            }
        }

        #endregion

        #region Fields /////////////////////////////////////////////////////////////
        private static QuestChallengeDatas datas;
        private static bool isLoaded = false;
        #endregion
    }
}

public static class QuestChallengeExtenstion
{
    public static string GetContentsString(this Datas.QuestChallengeData info)
    {

        string contents = string.Empty;
        // For condition kind 540, ConditionValue is used as a treasure set kind. The localized
        // Contents text then acts as a format string whose first placeholder receives the
        // localized set name. If no set matches, the result stays an empty string.
        if (info.ConditionKind == 540)
        {
            var treasureSetData = Datas.TreasureCollectionInfo.FindBySetKind(info.ConditionValue);
            if (treasureSetData != null)
            {
                contents = string.Format(ValtaNix.NTextManager.Instance.GetText(info.Contents), ValtaNix.NTextManager.Instance.GetText(treasureSetData.SetName));
            }
        }
        else
        {
            // For every other condition kind, the localized Contents text is returned as is.
            contents = ValtaNix.NTextManager.Instance.GetText(info.Contents);
        }

        return contents;
    }
    public static int MaxLevel(this Datas.QuestChallengeData info)
    {
        int max = 0;

        // At most the first 30 target values are checked. The result is the 1-based position of
        // the last non-zero value, so zeros in between do not end the scan. For example, 10, 20,
        // 0, 40, 0 gives 4, and all zeros gives 0.
        for (int i = 0; i < 30 && i < info.TargetValueLength; ++i)
        {
            var value = info.GetTargetValue(i);
            if (value != 0)
                max = i + 1;
        }

        return max;
    }
}
