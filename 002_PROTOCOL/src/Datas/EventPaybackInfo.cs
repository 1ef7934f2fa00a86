/*
 * Loads the payback event table from its bundled bytes file into a static list when any member
 * first needs it. Entries are then read by list position.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class EventPaybackInfo
	{
		static bool isLoaded = false;
		static List<EventPaybackInfoData> datas = new List<EventPaybackInfoData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/EventPaybackInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			EventPaybackInfoDatas eventpaybackinfos = EventPaybackInfoDatas.GetRootAsEventPaybackInfoDatas(bb);
			for (int i = 0; i < eventpaybackinfos.EventPaybackInfosLength; i++)
			{
				EventPaybackInfoData data = eventpaybackinfos.GetEventPaybackInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		/// <summary>
		/// Takes no key. It returns the first non-null entry in list order, or null for an empty
		/// list.
		/// </summary>
		public static EventPaybackInfoData Find()
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				EventPaybackInfoData data = Get(i);
				if(data != null)
					return data;
			}
			return null;
		}
		public static EventPaybackInfoData Get(int index)
		{
			if (!isLoaded)
			{
				Load();
			}
			// Positions at or past Length return null.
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
