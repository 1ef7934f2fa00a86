/*
 * Loads the delegation trade table from a bundled FlatBuffers asset on first use. It serves rows
 * by position or by kind and reads a base price from a row's first token quantity. Every accessor
 * goes through the shared isLoaded flag.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;

namespace Datas
{
	public class DelegationTradeInfo
	{
		private static bool isLoaded = false;
		static List<DelegationTradeInfoData> datas = new List<DelegationTradeInfoData> ();

		public DelegationTradeInfo ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/DelegationTradeInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = DelegationTradeInfoDatas.GetRootAsDelegationTradeInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.DelegationTradeInfosLength; ++i) {
				var element = clazz.GetDelegationTradeInfos (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		/// <summary>
		/// Returns the first row whose Kind matches, or null.
		/// </summary>
		public static DelegationTradeInfoData Find(int kind) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<DelegationTradeInfo.Length; ++i)
			{
				DelegationTradeInfoData info = DelegationTradeInfo.Get (i);
				if (info.Kind == kind)
					return info;
			}
			return null;
		}

		public static DelegationTradeInfoData Get(int index) {
			if (!isLoaded)
				Load ();

			if (index >= datas.Count)
				return null;

			return datas [index];
		}

		public static int Length
		{
			get { 
				if (!isLoaded)
					Load ();
				
				return datas.Count;
			}
		}

		/// <summary>
		/// Returns 0 when no row has this kind; otherwise the row's token quantity at position 0.
		/// </summary>
		public static int GetOrgPrice(int kind)
		{
			if (!isLoaded)
				Load ();

			var info = Find(kind);

			if (info == null)
				return 0;
			
			return info.GetTokenQuantity(0);
		}
	}
}
