/*
 * Lazily loads the restriction table from its FlatBuffers bundle asset into a static list and
 * looks rows up by position or by Type. Whichever of Find, Get or Length runs first loads the
 * table through the isLoaded flag, and rows stay in file order.
 */
using System;
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
    public class Restriction
    {
        private static bool isLoaded = false;

        private static List<Datas.RestrictionData> datas = new List<Datas.RestrictionData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/Restriction.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.RestrictionDatas data = Datas.RestrictionDatas.GetRootAsRestrictionDatas(bb);
            for (int i = 0; i < data.RestrictionsLength; i++)
            {
                Datas.RestrictionData restrictionInfo = data.GetRestrictions(i);
                datas.Add(restrictionInfo);
            }

            // Set after the loop so the accessors' lazy checks see the full list.
            isLoaded = true;
        }

        public static RestrictionData Find(int iType)
        {
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                RestrictionData restrictionInfo = Get(i);
                // Keyed on the row's Type field; the first match in file order is returned and
                // null means no row has that type.
                if (restrictionInfo.Type == iType)
                {
                    return restrictionInfo;
                }
            }

            return null;
        }

        public static RestrictionData Get(int index)
        {
            if (!isLoaded)
            {
                Load();
            }

            // Indexes of Length or more return null rather than throwing.
            if (index >= Length)
            {
                return null;
            }

            return datas[index];
        }

        public static int Length
        {
            get
            {
                if (!isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }
    }
}
