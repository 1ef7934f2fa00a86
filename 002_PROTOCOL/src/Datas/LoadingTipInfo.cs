/*
 * Lazily loads loading-tip rows and picks, for a tip type and a level, the row with the highest
 * Level not above that level, then draws a random entry from its Indexes. The last successful Find
 * is cached in the static last* fields, and GetRandomIndex reuses that cache when the type and
 * level repeat.
 */
using System.Collections.Generic;

using FlatBuffers;

using Datas;

namespace Datas
{
	public class LoadingTipInfo
	{
		private static bool isLoaded = false;
		private static List<LoadingTipInfoData> datas = new List<LoadingTipInfoData>();
		private static int lastLevel = 0;
		private static LoadingTipInfoData lastData = null;
		private static Datas.ToolTipType lastType;

		public LoadingTipInfo()
		{
		}

		public static void Load()
		{
			UnityEngine.TextAsset binAsset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/LoadingTipInfo.bytes");
			ByteBuffer bu = new ByteBuffer(binAsset.bytes);
			LoadingTipInfoDatas buGraph = LoadingTipInfoDatas.GetRootAsLoadingTipInfoDatas(bu);
			
			for (int i=0; i<buGraph.LoadingTipInfosLength; ++i)
			{
				LoadingTipInfoData data = buGraph.GetLoadingTipInfos(i);
				datas.Add(data);
			}

			isLoaded = true;
		}

		public static LoadingTipInfoData Find(Datas.ToolTipType type, int level)
		{
			if (!isLoaded)
				Load();

			LoadingTipInfoData data = null;
			for (int i=0; i<Length; ++i)
			{
				LoadingTipInfoData loaded_data = Get(i);
				if (loaded_data == null)
					continue;

				if (loaded_data.Types != type)
					continue; //타입이 맞지 않음.

					
				// Best-fit selection: with rows at levels 1, 5 and 10 and a requested level of 7,
				// the level-5 row wins; on equal levels the earliest row stays.
				if (loaded_data.Level <= level)
				{
					if (data == null)
					{
						data = loaded_data;
					}
					else if (data.Level < loaded_data.Level) //찾은 인덱스에 하이어 버전을 찾았다면.
					{
						data = loaded_data;
					}
				}
			}

			// A failed search leaves the previous cache untouched.
			if (data != null)
			{
				lastType = type;
				lastLevel = level;
				lastData = data;
			}

			return data;
		}

		public static LoadingTipInfoData Get(int index)
		{
			if (!isLoaded)
				Load();

			if (index >= Length)
				return null;

			return datas[index];
		}

		public static int Length
		{
			get
			{
				if (!isLoaded)
					Load();

				return datas.Count;
			}
		}

		public static int GetRandomIndex(Datas.ToolTipType type, int level)
		{
			LoadingTipInfoData data = null;
			if (lastType == type && lastLevel == level && lastData != null)
			{
				data = lastData;
			}
			else
			{	
				data = Find(type, level);
			}

			if (data == null)
				return (int)DEFINE.GameDefine.eUSE.TRUE;

			if (data.IndexesLength > 0)
			{
				// Unity's integer Random.Range excludes the upper bound, so the index stays within
				// the vector.
				int index = UnityEngine.Random.Range(0, data.IndexesLength);
				return System.Math.Max((int)DEFINE.GameDefine.eUSE.TRUE, data.GetIndexes(index));
			}
			else
			{
				return (int)DEFINE.GameDefine.eUSE.TRUE;
			}
		}
	}
}
