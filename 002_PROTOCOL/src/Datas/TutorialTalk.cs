/*
 * Lazily reads tutorial dialogue rows from a FlatBuffers asset into a static list and collects
 * them on request by tutorial type. Find gathers every match rather than a single row, so one
 * tutorial can yield many talk lines, returned in table order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class TutorialTalk
    {
        static bool isLoaded = false;
        static readonly List<TutorialTalkData> datas = new List<TutorialTalkData>();
        public TutorialTalk(){}
        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/TutorialTalk.bytes");
            FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
            TutorialTalkDatas data = TutorialTalkDatas.GetRootAsTutorialTalkDatas(bb);
            for(int i = 0; i < data.TutorialTalksLength; ++i)
            {
                TutorialTalkData value = data.GetTutorialTalks(i);
                datas.Add(value);
            }
            isLoaded = true;
        }
        /// <summary>
        /// Never returns null: no match, or an empty table, gives an empty list. Rows keep table
        /// order, so the caller receives talk lines in the sequence they are stored.
        /// </summary>
        public static List<TutorialTalkData> Find(int tutorialType)
        {
            if (!isLoaded) 
                Load(); 

            List<TutorialTalkData> returnList = new List<TutorialTalkData>();

            for(int i = 0; i < Length; ++i)
            {
                var info = Get(i);
                if(info != null && info.TutorialType == tutorialType)
                    returnList.Add(info);
            }
            return returnList;
        }
        public static TutorialTalkData Get(int index)
        {
            if (!isLoaded) 
                Load(); 
            // Only the upper bound is checked before indexing.
            if(index >= Length )
                return null;

            return datas[index];
        }
        public static int Length{
            get{
                if (!isLoaded) 
                    Load(); 
                return datas.Count;
            }
        }
    }
}
