/*
 * Lazily loads the help table from a FlatBuffers asset into a static list, exposed by position
 * through Get and Length and as a single row through Find.
 */
using UnityEngine;

namespace Datas
{
	public class HelpInfo
	{
		public static void Load()
		{
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/HelpInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
			HelpInfoDatas rootDatas = HelpInfoDatas.GetRootAsHelpInfoDatas(bb);
			for (int i = 0; i < rootDatas.HelpInfosLength; ++i)
			{
				HelpInfoData data = rootDatas.GetHelpInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		
		/// <summary>
		/// Returns the first non-null entry, so row 0 when it is present, or null if the loaded
		/// table is empty.
		/// </summary>
		public static HelpInfoData Find()
		{
			if (isLoaded == false)
				Load();
			for (int i = 0; i < Length; ++i)
			{
				HelpInfoData data = HelpInfo.Get(i);
				if (data != null)
					return data;
			}
			return null;
		}
		
		public static HelpInfoData Get(int index)
		{
			if (isLoaded == false)
				Load();
			// Indices at or beyond Length return null.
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

		private static bool isLoaded = false;
		private static System.Collections.Generic.List<HelpInfoData> datas = new System.Collections.Generic.List<HelpInfoData>();
	}
}
