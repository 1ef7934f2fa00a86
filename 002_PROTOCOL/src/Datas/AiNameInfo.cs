/*
 * Keeps the AiNameInfo FlatBuffers table in a lazily loaded static list and uses it to turn stored
 * AI names into display text. Parse looks name segments up by Type through Find and passes the
 * matching row's Name to NTextManager for localized text. IsEmpire applies the same leading '@'
 * test that Parse uses to choose its first branch.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using FlatBuffers;
using Assets;
using Datas;
using ValtaNix;

namespace Datas
{
    public class AiNameInfo
    {
        static bool isLoaded = false;
        private static List<Datas.AiNameInfoData> datas = new List<Datas.AiNameInfoData>();

        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/AiNameInfo.bytes");
            ByteBuffer buf = new ByteBuffer(asset.bytes);
            Datas.AiNameInfoDatas table = Datas.AiNameInfoDatas.GetRootAsAiNameInfoDatas(buf);
            for (int i = 0; i < table.AiNameInfosLength; i++)
            {
                Datas.AiNameInfoData data = table.GetAiNameInfos(i);
                datas.Add(data);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Compares Type by string value and returns the first match, or null.
        /// </summary>
        public static AiNameInfoData Find(string type)
        {
            if (isLoaded == false)
                Load();

            int len = Length;
            for (int i=0; i< len; ++i)
            {
                AiNameInfoData data = Get(i);
                if (data.Type == type)
                    return data;
            }
            return null;
        }

        public static AiNameInfoData Get(int index)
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

        public static string Parse(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;

            StringBuilder builder = new StringBuilder();
            string str = name;

            // For '@' names, every segment except the last is replaced by its localized row text,
            // or left as is when no row matches, but only segment 0 ends up in the result.
            // Example: "@a_b_c" splits into three parts, "@a" and "b" are looked up, and the
            // returned string is the text for "@a". A name with no '_' skips the loop and comes
            // back unchanged.
            if (str.IndexOf('@') == 0)
            {
                string[] strLegends = str.Split('_');
                builder.Length = 0;
                for (int i = 0; i < (strLegends.Length -1); ++i)
                {
                    AiNameInfoData nameInfo = AiNameInfo.Find(strLegends[i]);
                    string text = string.Empty;
                    if (nameInfo != null)
                    {
                        text = NTextManager.Instance.GetText(nameInfo.Name);
                    }
                    else
                    {
                        text = strLegends[i];
                    }
                    strLegends[i] = text;     
                }
                builder.Append(strLegends[0]);
                str = builder.ToString();
            }
            else if(str.Contains("LEGEND"))
            {
                // Names containing LEGEND are used as a text key; the lookup result is kept unless
                // it contains noTextGroup, in which case the raw name is returned.
                string text = NTextManager.Instance.GetText(str);
                if (!text.Contains("noTextGroup"))
                    str = text;
            }

            return str;
        }

        public static bool IsEmpire(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            if (name.IndexOf('@') == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
