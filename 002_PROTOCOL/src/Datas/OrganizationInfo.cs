/*
 * Lazily loads organization rows into a static list and finds them by position or by attack mode.
 * Length, Get and Find trigger Load the first time through the isLoaded check. Find compares each
 * row's Type with an eATTACK_MODE value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class OrganizationInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/OrganizationInfo.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // Rows are taken from the FlatBuffers root and appended to the static list in order.
            var datas = OrganizationInfoDatas.GetRootAsOrganizationInfoDatas(bb);
            for (int i = 0; i < datas.OrganizationInfosLength; ++i)
            {
                var data = datas.GetOrganizationInfos(i);
                OrganizationInfo.datas.Add(data);
            }

            // Load never reads this flag. The accessors use it to run Load just once.
            isLoaded = true;
        }

        public static OrganizationInfoData Find(eATTACK_MODE type)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The first row whose Type equals the requested mode is returned. If no row has
                // that mode, the result is null.
                if (data.Type == type)
                    return data;
            }
            return null;
        }

        public static OrganizationInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // Indexes at or above Length return null.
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
        private static List<OrganizationInfoData> datas = new List<OrganizationInfoData>();
        #endregion
    }
}
