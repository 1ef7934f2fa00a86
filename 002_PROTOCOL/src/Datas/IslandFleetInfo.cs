/*
 * Keeps the parsed FlatBuffers root for the island fleet table instead of copying rows into a
 * list. Get and Length read straight from that root, and Find scans it by Kind.
 */
using UnityEngine;

namespace Datas
{
	public class IslandFleetInfo
	{
		public static void Load()
		{
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/IslandFleetInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
			// Only the root is stored, so each call to Get fetches its row from the buffer through
			// GetIslandFleetInfos.
			datas = IslandFleetInfoDatas.GetRootAsIslandFleetInfoDatas(bb);
			isLoaded = true;
		}
		
		public static IslandFleetInfoData Find(int kind)
		{
			if (isLoaded == false)
				Load();
			for (int i = 0; i < Length; ++i)
			{
				IslandFleetInfoData data = IslandFleetInfo.Get(i);
				if (data != null && data.Kind == kind)
					return data;
			}
			return null;
		}
		
		public static IslandFleetInfoData Get(int index)
		{
			if (isLoaded == false)
				Load();
			if (index >= Length)
				return null;
			return datas.GetIslandFleetInfos(index);
		}
		
		public static int Length
		{
			get
			{
				if (isLoaded == false)
					Load();
				return datas.IslandFleetInfosLength;
			}
		}

		private static bool isLoaded = false;
		private static IslandFleetInfoDatas datas;
	}
}
