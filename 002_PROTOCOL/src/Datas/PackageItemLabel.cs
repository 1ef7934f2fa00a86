/*
 * Lazily copies package item label rows into a static list and looks them up by position or by
 * item kind. The first call to Length, Get or Find runs Load because each checks isLoaded. Find
 * matches on the row's ItemKind field rather than on a Kind field.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class PackageItemLabel
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/PackageItemLabel.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // The root is parsed from the asset bytes, and each of its rows is appended to the
            // list.
            var datas = PackageItemLabelDatas.GetRootAsPackageItemLabelDatas(bb);
            for (int i = 0; i < datas.PackageItemLabelsLength; ++i)
            {
                var data = datas.GetPackageItemLabels(i);
                PackageItemLabel.datas.Add(data);
            }

            // The flag becomes true only after all rows are copied. Load itself does not check it.
            isLoaded = true;
        }

        public static PackageItemLabelData Find(int kind)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The first row whose ItemKind equals the argument is returned. Null means no
                // label exists for that item kind.
                if (data.ItemKind == kind)
                    return data;
            }
            return null;
        }

        public static PackageItemLabelData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // An index at or beyond Length yields null.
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
        private static List<PackageItemLabelData> datas = new List<PackageItemLabelData>();
        #endregion
    }
}
