/*
 * Loads the gambling house table from its bundled bytes file into a static list on first use.
 * Entries are looked up by list position or by kind. Each member calls Load while isLoaded is
 * false.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class Gamblinghouse
	{
		static bool isLoaded = false;
		static List<GamblinghouseData> datas = new List<GamblinghouseData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/Gamblinghouse.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			GamblinghouseDatas gamblinghouses = GamblinghouseDatas.GetRootAsGamblinghouseDatas(bb);
			for (int i = 0; i < gamblinghouses.GamblinghousesLength; i++)
			{
				GamblinghouseData data = gamblinghouses.GetGamblinghouses(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		/// <summary>
		/// A linear scan returns the first entry with a matching Kind, or null when none matches.
		/// </summary>
		public static GamblinghouseData Find(int kind)
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				GamblinghouseData data = Get(i);
				if(data.Kind == kind)
					return data;
			}
			return null;
		}
		public static GamblinghouseData Get(int index)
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
