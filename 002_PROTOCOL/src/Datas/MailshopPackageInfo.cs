/*
 * Lazily loads the mailshop package table from a FlatBuffers asset into a static list and answers
 * lookups from that list. Length, Get and Find each call Load on first use while isLoaded is
 * false, so callers need no setup step. Find walks the rows through Length and Get and matches on
 * Kind.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class MailshopPackageInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MailshopPackageInfo.bytes");

            // The bytes asset holds a serialized FlatBuffers root. The loop copies each row
            // accessor into the static list so later reads only index the list.
            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            var datas = MailshopPackageInfoDatas.GetRootAsMailshopPackageInfoDatas(bb);
            for (int i = 0; i < datas.MailshopPackageInfosLength; ++i)
            {
                var data = datas.GetMailshopPackageInfos(i);
                MailshopPackageInfo.datas.Add(data);
            }

            // The flag is set only after every row is added. Load itself does not check it, so it
            // is the accessors' flag checks that keep Load to a single call.
            isLoaded = true;
        }

        public static MailshopPackageInfoData Find(int kind)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // This is a linear scan in table order, so the first row with a matching Kind
                // wins. Null means no row has that kind. Get never returns null inside this loop
                // because index stays below Length.
                if (data.Kind == kind)
                    return data;
            }
            return null;
        }

        public static MailshopPackageInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // An index at or past Length gives null instead of an exception.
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
        private static List<MailshopPackageInfoData> datas = new List<MailshopPackageInfoData>();
        #endregion
    }
}
