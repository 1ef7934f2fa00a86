/*
 * Loads the dice gamble table from its bundled bytes file into a static list the first time it is
 * needed. Entries are served by list position or by level.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class GambleDice
	{
		static bool isLoaded = false;
		static List<GambleDiceData> datas = new List<GambleDiceData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/GambleDice.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			GambleDiceDatas gamblemakings = GambleDiceDatas.GetRootAsGambleDiceDatas(bb);
			for (int i = 0; i < gamblemakings.GambleDicesLength; i++)
			{
				GambleDiceData data = gamblemakings.GetGambleDices(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		/// <summary>
		/// Returns the first entry whose Level equals the argument, or null when no level matches.
		/// </summary>
		public static GambleDiceData Find(int level)
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				GambleDiceData data = Get(i);
				if(data.Level == level)
					return data;
			}
			return null;
		}
		public static GambleDiceData Get(int index)
		{
			if (!isLoaded)
			{
				Load();
			}
			if (index >= Length)
			{		
				return null;
			}
			return datas[index];
		}
		public static int Length
		{
			get {
				if (!isLoaded)
				{
					Load();
				}
				return datas.Count;
			}
		}
	}

}
