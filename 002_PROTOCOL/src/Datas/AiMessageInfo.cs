/*
 * Loads the AiMessageInfo FlatBuffers table from an asset bundle into a static list on first use
 * and picks message text by kind. GetEmperorMessage maps two flags to a kind. GetMessage collects
 * every row of that kind through Find and returns one of their messages at random.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;
using Assets;
using Datas;

namespace Datas
{
    public class AiMessageInfo
    {
        static bool isLoaded = false;
        private static List<Datas.AiMessageInfoData> datas = new List<Datas.AiMessageInfoData>();

        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/AiMessageInfo.bytes");
            ByteBuffer buf = new ByteBuffer(asset.bytes);
            Datas.AiMessageInfoDatas table = Datas.AiMessageInfoDatas.GetRootAsAiMessageInfoDatas(buf);
            for (int i = 0; i < table.AiMessageInfosLength; i++)
            {
                Datas.AiMessageInfoData data = table.GetAiMessageInfos(i);
                datas.Add(data);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Returns every row with a matching Kind in table order; the list is new on each call and
        /// is empty, never null, when nothing matches.
        /// </summary>
        public static List<AiMessageInfoData> Find(int kind)
        {
            List<AiMessageInfoData> infoList = new List<AiMessageInfoData>();

            if (isLoaded == false)
                Load();

            int len = Length;
            for (int i=0; i< len; ++i)
            {
                AiMessageInfoData data = Get(i);
                if (data.Kind == kind)
                {
                    infoList.Add(data);
                }
            }
            return infoList;
        }

        public static AiMessageInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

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

        public static string GetMessage(int kind)
        {
            string str = string.Empty;
            List<AiMessageInfoData> infoList = Find(kind);

            if (infoList != null && infoList.Count > 0)
            {
                // A fresh System.Random is built on each call, and Next(Count) gives an index from
                // 0 to Count - 1, so each matching message is equally likely; no match yields
                // string.Empty.
                System.Random rnd = new System.Random();
                str = infoList[rnd.Next(infoList.Count)].Message;
            }
            return str;
        }

        public static string GetEmperorMessage(bool isAppear, bool isWin)
        {
            // isAppear wins over isWin: (true, either) gives kind 1100, (false, true) gives kind
            // 1300, and (false, false) gives kind 1200.
            if (isAppear == true)
            {
                return GetMessage(1100);
            }
            else if (isWin == true)
            {
                return GetMessage(1300);
            }
            else
            {
                return GetMessage(1200);
            }
        }
    }
}
