/*
 * Holds a lazily loaded list of blacklisted text entries and checks input strings against them.
 * FilteringCheck triggers the load through Length, then tests each entry in table order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class BlacklistText
    {
        private static bool isLoaded = false;
        private static List<BlacklistTextData> datas = new List<BlacklistTextData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/BlacklistText.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = BlacklistTextDatas.GetRootAsBlacklistTextDatas(byteBuffer);
            for (var i = 0; i < loaded.BlacklistTextsLength; i++)
            {
                var item = loaded.GetBlacklistTexts(i);
                datas.Add(item);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Takes no key: Get returns null only past the end of the list, so this yields the first
        /// entry, or null for an empty table.
        /// </summary>
        public static BlacklistTextData Find()
        {
            if(false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                BlacklistTextData q = Get(i);
                if (null!= q) { return q; }
            }

            return null;
        }

        public static BlacklistTextData Get(int index)
        {
            if(false == isLoaded)
            {
                Load();
            }

            if (index >= Length)
            {
                return null;
            }

            return datas[index];
        }

        /// <summary>
        /// Lowercases both sides with ToLower and tests for a substring. It returns the index of
        /// the first matching entry and -1 when none matches; with entries "abc" then "b", the
        /// input "xABCx" gives 0. input must not be null, since ToLower is called on it directly.
        /// </summary>
        public static int FilteringCheck(string input)
        {
            for (int i = 0; i < Length; ++i)
            {
                BlacklistTextData blackListColumn = Get(i);

                if (input.ToLower().Contains(blackListColumn.Text.ToLower()))
                {
                    return i;                
                }
            }

            return -1;
        }

        public static int Length
        {
            get
            {
                if(false == isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }
    }
}
