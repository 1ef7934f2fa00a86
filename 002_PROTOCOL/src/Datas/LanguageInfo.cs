/*
 * Lazily loads the language table from a FlatBuffers asset in the bundle into a static list and
 * answers lookups by kind, name or Unity system language. Every accessor calls Load on first use.
 * The name and system-language lookups scan the list in order, skip rows whose Use equals
 * eUSE.FALSE, and stop at the first match.
 */
using System.Collections.Generic;

using FlatBuffers;

using Datas;

namespace Datas
{
	public class LanguageInfo
	{
		/// <summary>
		/// Set only at the end of Load; Get, Find and Length check it, so the first access of any
		/// of them triggers the load.
		/// </summary>
		private static bool isLoaded = false;
		private static List<LanguageInfoData> datas = new List<LanguageInfoData>();


		public LanguageInfo()
		{
		}

		public static void Load()
		{
			UnityEngine.TextAsset binAsset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/LanguageInfo.bytes");
			ByteBuffer bu = new ByteBuffer(binAsset.bytes);
			LanguageInfoDatas buGraph = LanguageInfoDatas.GetRootAsLanguageInfoDatas(bu);
			
			for (int i=0; i<buGraph.LanguageInfosLength; ++i)
			{
				LanguageInfoData data = buGraph.GetLanguageInfos(i);
				datas.Add(data);
			}

			isLoaded = true;
		}

		/// <summary>
		/// Linear scan returning the first row whose Kind matches, or null; unlike the other
		/// lookups it does not skip unused rows.
		/// </summary>
		public static LanguageInfoData Find(short kind)
		{
			if (!isLoaded)
				Load();

			for (int i=0; i<Length; ++i)
			{
				LanguageInfoData data = Get(i);
				if (data != null && data.Kind == kind)
				    return data;
			}

			return null;
		}

		public static LanguageInfoData Get(int index)
		{
			if (!isLoaded)
				Load();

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

		public static short GetLanguageCode(string language)
		{
			// Both sides are lowercased before comparing, so "English" and "english" match the
			// same row; a null argument throws here.
			string lwLanguage = language.ToLower();
			
			for (int i = 0; i < Length; ++i)
			{
				var langData = Get(i);
				if (langData == null)
					continue;

				if (langData.Use == (int)DEFINE.GameDefine.eUSE.FALSE)
					continue; //미사용.

				if (lwLanguage.Equals(langData.Name.ToLower()))
				{
					return langData.Kind;
				}
			}

			return 0;
		}

		public static string GetSystemLanguage(UnityEngine.SystemLanguage eSysLanguage)
		{
			for (int i = 0; i < Length; ++i)
			{
				var langData = Get(i);
				if (langData == null)
					continue;

				if (langData.Use == (int)DEFINE.GameDefine.eUSE.FALSE)
					continue; //미사용.

				// The Unity enum value is cast to short and compared with the table's Unitysystem
				// column.
				if ((short)eSysLanguage == langData.Unitysystem)
				{
					return langData.Name.ToLower();
				}
			}

			return string.Empty;
		}

		public static short GetSystemLanguageKind(UnityEngine.SystemLanguage eSysLanguage )
		{
			for (int i = 0; i < Length; ++i)
			{
				var langData = Get(i);
				if (langData == null)
					continue;

				if (langData.Use == (int)DEFINE.GameDefine.eUSE.FALSE)
					continue; //미사용.

				if ((short)eSysLanguage == langData.Unitysystem)
				{
					return langData.Kind;
				}
			}

			return 0;
		}

		public static string GetLanguageFolder(string language)
		{
			string lwLanguage = language.ToLower();
			
			for (int i = 0; i < Length; ++i)
			{
				var langData = Get(i);
				if (langData == null)
					continue;

				if (langData.Use == (int)DEFINE.GameDefine.eUSE.FALSE)
					continue; //미사용.

				if (lwLanguage.Equals(langData.Name.ToLower()))
				{
					// The folder is built from the caller's lowercased string, e.g. "Korean" gives
					// "language/korean/", and only when an in-use row has that name; otherwise the
					// empty string is returned.
					return string.Format("language/{0}/", lwLanguage);
				}
			}

			return string.Empty;
		}
	}
}
