/*
 * Loads the short-term attendance event table from its bundled bytes file into a static list the
 * first time Get, Length or Find runs. Entries are then served by list position.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class EventAttendShortTerm
	{
		static bool isLoaded = false;
		static List<EventAttendShortTermData> datas = new List<EventAttendShortTermData>();
		/// <summary>
		/// Entries are appended in the order of the root's vector. isLoaded is set only after all
		/// of them are added.
		/// </summary>
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/EventAttendShortTerm.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			EventAttendShortTermDatas eventattendshortterms = EventAttendShortTermDatas.GetRootAsEventAttendShortTermDatas(bb);
			for (int i = 0; i < eventattendshortterms.EventAttendShortTermsLength; i++)
			{
				EventAttendShortTermData data = eventattendshortterms.GetEventAttendShortTerms(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		/// <summary>
		/// Has no search key. It returns the first non-null entry, so an empty list yields null.
		/// </summary>
		public static EventAttendShortTermData Find()
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				EventAttendShortTermData data = Get(i);
				if(data != null)
					return data;
			}
			return null;
		}
		public static EventAttendShortTermData Get(int index)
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
