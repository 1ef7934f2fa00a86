/*
 * Loads the event table from its bundled bytes file into a static list on first use. Entries can
 * be looked up by list position, by their Index field or by EVENT_TYPE. Every lookup calls Load
 * first while isLoaded is false.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class EventInfo
	{
		static bool isLoaded = false;
		static List<EventInfoData> datas = new List<EventInfoData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/EventInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			EventInfoDatas eventinfos = EventInfoDatas.GetRootAsEventInfoDatas(bb);
			for (int i = 0; i < eventinfos.EventInfosLength; i++)
			{
				EventInfoData data = eventinfos.GetEventInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		/// <summary>
		/// Matches the entry's Index field, not its list position, which is what Get takes. The
		/// first match wins.
		/// </summary>
		public static EventInfoData Find(int index)
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				EventInfoData data = Get(i);
				if(data.Index == index)
					return data;
			}
			return null;
		}
		public static EventInfoData Get(int index)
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
		/// <summary>
		/// Unlike Find by index, this overload checks each entry for null before reading Type. It
		/// returns the first entry of the given type.
		/// </summary>
		public static EventInfoData Find(EVENT_TYPE type)
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				var data = Get(i);
				if (data != null && data.Type == type)
				{
					return data;
				}
			}
			return null;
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
