/*
 * Loads the crowd control UI table from a bundled FlatBuffers asset on first use and serves rows
 * by position or by kind. All accessors share the isLoaded flag and call Load when it is unset.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;

namespace Datas
{
	public class CrowdControlUiInfo
	{
		private static bool isLoaded = false;
		static List<CrowdControlUiInfoData> datas = new List<CrowdControlUiInfoData> ();

		public CrowdControlUiInfo ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/CrowdControlUiInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = CrowdControlUiInfoDatas.GetRootAsCrowdControlUiInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.CrowdControlUiInfosLength; ++i) {
				var element = clazz.GetCrowdControlUiInfos (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		/// <summary>
		/// Skips null rows and returns the first row whose Kind matches, or null.
		/// </summary>
		public static CrowdControlUiInfoData Find(int kind) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<CrowdControlUiInfo.Length; ++i)
			{
				CrowdControlUiInfoData info = CrowdControlUiInfo.Get (i);
				if (info != null && info.Kind == kind)
					return info;
			}
			return null;
		}

		public static CrowdControlUiInfoData Get(int index) {
			if (!isLoaded)
				Load ();

			// Indexes at or beyond the row count return null.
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
	}
}
