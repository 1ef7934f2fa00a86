/*
 * Lazily loads the lord character table into a static list and looks rows up by Kind, returning
 * either the row or its position in the list.
 */
using System.Collections.Generic;

using FlatBuffers;

namespace Datas
{
	public class LordCharacterInfo
	{
		private static bool isLoaded = false;
		private static List<LordCharacterInfoData> datas = new List<LordCharacterInfoData>();

		public LordCharacterInfo()
		{
		}

		public static void Load()
		{
			UnityEngine.TextAsset binAsset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/LordCharacterInfo.bytes");
			ByteBuffer bu = new ByteBuffer(binAsset.bytes);
			LordCharacterInfoDatas buGraph = LordCharacterInfoDatas.GetRootAsLordCharacterInfoDatas(bu);
			
			for (int i=0; i<buGraph.LordCharacterInfosLength; ++i)
			{
				LordCharacterInfoData data = buGraph.GetLordCharacterInfos(i);
				datas.Add(data);
			}

			isLoaded = true;
		}

		/// <summary>
		/// Linear scan; returns null when no row has the kind.
		/// </summary>
		public static LordCharacterInfoData Find(int kind)
		{
			if (!isLoaded)
				Load();

			for (int i=0; i<Length; ++i)
			{
				LordCharacterInfoData data = Get(i);
				if (data.Kind == kind)
				    return data;
			}

			return null;
		}

		/// <summary>
		/// Returns the list position of the first row with this Kind, usable with Get; a kind that
		/// is not present also yields 0, the same as a match on the first row.
		/// </summary>
		public static int FindIndex(int kind)
		{
			if (!isLoaded)
				Load();
			
			for (int i=0; i<Length; ++i)
			{
				LordCharacterInfoData data = Get(i);
				if ( data.Kind == kind )
					return i;
			}

			return 0;
		}

		public static LordCharacterInfoData Get(int index)
		{
			if (!isLoaded)
				Load();

			// Only indices at or past Length map to null.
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
	}
}
