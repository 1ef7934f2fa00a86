/*
 * Lazily loads the resource fleet table from its FlatBuffers bundle asset into a static list and
 * looks rows up by position or by Kind. The isLoaded flag lets whichever of Find, Get or Length
 * runs first perform the load; rows keep file order.
 */
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
    public class ResourceFleetInfo
    {
        private static bool isLoaded = false;

        private static List<Datas.ResourceFleetInfoData> datas = new List<Datas.ResourceFleetInfoData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/ResourceFleetInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.ResourceFleetInfoDatas data = Datas.ResourceFleetInfoDatas.GetRootAsResourceFleetInfoDatas(bb);
            for (int i = 0; i < data.ResourceFleetInfosLength; i++)
            {
                Datas.ResourceFleetInfoData resourceFleetInfo = data.GetResourceFleetInfos(i);
                datas.Add(resourceFleetInfo);
            }

            // Only set once every row has been added, which is what the lazy checks rely on.
            isLoaded = true;
        }

		public static ResourceFleetInfoData Find(int iKind)
		{
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                ResourceFleetInfoData rf = Get(i);
                // Returns the first row in file order whose Kind equals iKind, or null if none
                // does.
                if (rf.Kind == iKind)
                {
                    return rf;
                }
            }

            return null;
		}

        public static ResourceFleetInfoData Get(int index)
        {
            if (!isLoaded)
            {
                Load();
            }

            // Indexes of Length or more yield null instead of an exception.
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
