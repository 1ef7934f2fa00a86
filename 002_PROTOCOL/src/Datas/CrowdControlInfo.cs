/*
 * Loads the crowd control table from a bundled FlatBuffers asset on first use and offers lookup by
 * table Index. It also builds a localized description for a crowd control kind. GetCrowdString
 * finds the row, reads two number pairs from it, and fills a text template fetched by key from
 * NTextManager. Only three control kinds produce text; every other kind yields an empty string.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;
using DEFINE;

namespace Datas
{
	public class CrowdControlInfo
	{
		private static bool isLoaded = false;
		static List<CrowdControlInfoData> datas = new List<CrowdControlInfoData> ();

		public CrowdControlInfo ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/CrowdControlInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = CrowdControlInfoDatas.GetRootAsCrowdControlInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.CrowdControlInfosLength; ++i) {
				var element = clazz.GetCrowdControlInfos (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		/// <summary>
		/// Skips null rows and returns the first row whose Index equals tableIndex.
		/// </summary>
		public static CrowdControlInfoData Find(int tableIndex) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<CrowdControlInfo.Length; ++i)
			{
				CrowdControlInfoData info = CrowdControlInfo.Get (i);
				if (info != null && info.Index == tableIndex)
					return info;
			}
			return null;
		}

		public static CrowdControlInfoData Get(int index) {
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
		/// Returns an empty string both when no row has this index and when its kind has no
		/// template below.
		/// </summary>
		public static string GetCrowdString(int crowdKind)
		{
			CrowdControlInfoData crowdInfo = CrowdControlInfo.Find (crowdKind);

			if (crowdInfo == null)
				return string.Empty;
			
			// Value supplies the attack pair and Rate the HP pair, each read as Key for the
			// minimum and Value for the maximum.
			float atkMin = crowdInfo.Value.Key;
			float atkMax = crowdInfo.Value.Value;
			float hpMin = crowdInfo.Rate.Key;
			float hpMax = crowdInfo.Rate.Value;
				
			// 인명 기준으로 나머지 있는 거로 쓰는 경우
			switch ((GameDefine.eCROWD_CONTROL_KIND)crowdInfo.Kind) 
			{
			// All four numbers are divided by 10 and printed with one decimal, so a stored 25
			// shows as "2.5". Template slot {0} is MaintainTurn and slots {1} to {4} are the
			// attack and HP ranges.
			case GameDefine.eCROWD_CONTROL_KIND.CROWD_CONTROL_FLOODING:
					{
						atkMin /= 10f;
						atkMax /= 10f;
						hpMin /= 10f;
						hpMax /= 10f;

						// The text fetched for this key is used as the composite format string, so
						// it must contain slots {0} to {4}.
						string format = ValtaNix.NTextManager.Instance.GetText ("CROWD_CONTROL_INSTRUCTION_01_FLOODING");
                        string palstAtkMin =string.Format("{0:F1}",atkMin);
                        string palstAtkMax = string.Format("{0:F1}",atkMax);
                        string palsthpMin = string.Format("{0:F1}",hpMin);
                        string palsthpMax = string.Format("{0:F1}",hpMax);
                        return string.Format (format, crowdInfo.MaintainTurn, palstAtkMin, palstAtkMax, palsthpMin, palsthpMax);

					}
				case GameDefine.eCROWD_CONTROL_KIND.CROWD_CONTROL_ELECTRIC_SHOCK:
					{
						atkMin /= 10f;
						atkMax /= 10f;
						hpMin /= 10f;
						hpMax /= 10f;

						string format = ValtaNix.NTextManager.Instance.GetText("CROWD_CONTROL_INSTRUCTION_02_LEAKAGE");
                        string palstAtkMin = string.Format("{0:F1}", atkMin);
                        string palstAtkMax = string.Format("{0:F1}", atkMax);
                        string palsthpMin = string.Format("{0:F1}", hpMin);
                        string palsthpMax = string.Format("{0:F1}", hpMax);
                        return string.Format (format, crowdInfo.MaintainTurn, palstAtkMin, palstAtkMax, palsthpMin, palsthpMax);
					}
				// Only the HP pair is scaled by 10 and formatted here; the attack values go into
				// the template as raw floats.
				case GameDefine.eCROWD_CONTROL_KIND.CROWD_CONTROL_FIRE:
					{
						hpMin /= 10f;
						hpMax /= 10f;

						string format = ValtaNix.NTextManager.Instance.GetText("CROWD_CONTROL_INSTRUCTION_03_FIRE");
                        string palsthpMin = string.Format("{0:F1}", hpMin);
                        string palsthpMax = string.Format("{0:F1}", hpMax);
                        return string.Format (format, crowdInfo.MaintainTurn, atkMin, atkMax, palsthpMin, palsthpMax);
					}
			default:
				break;
			}

			return string.Empty;
		}
	}
}
