/*
 * Lazily loads building detail rows from their FlatBuffers bytes asset into a static list. Find
 * gathers every row that shares a kind rather than stopping at the first one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class BuildingDetailInfo
    {
        private static bool isLoaded = false;
        private static List<BuildingDetailInfoData> datas = new List<BuildingDetailInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/BuildingDetailInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = BuildingDetailInfoDatas.GetRootAsBuildingDetailInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.BuildingDetailInfosLength; i++)
            {
                var item = loaded.GetBuildingDetailInfos(i);
                datas.Add(item);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Builds a new list holding every row whose Kind matches, in file order; three rows with
        /// Kind 5 give a three-element list. When nothing matches, the result is an empty list,
        /// never null.
        /// </summary>
        public static List<BuildingDetailInfoData> Find(int kind)
        {
            List<BuildingDetailInfoData> results = new List<BuildingDetailInfoData>();

            if (false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                BuildingDetailInfoData q = Get(i);
                if (q.Kind == kind) { results.Add(q); }
            }

            return results;
        }

        public static BuildingDetailInfoData Get(int index)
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
        /// Reading Length loads the table when needed, so the loop in Find would still see loaded
        /// data without its own isLoaded check.
        /// </summary>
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
