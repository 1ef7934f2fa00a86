/*
 * Lazily loads the guild skill UI table from a FlatBuffers asset into a static list and looks rows
 * up by list position, by Kind, or by Category. Category lookups pass into GuildResearchInfo, so
 * this table acts as an index from a UI category to a research entry.
 */
using UnityEngine;

namespace Datas
{
	public class GuildSkillUiInfo
	{
		public static void Load()
		{
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/GuildSkillUiInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
			GuildSkillUiInfoDatas rootDatas = GuildSkillUiInfoDatas.GetRootAsGuildSkillUiInfoDatas(bb);
			for (int i = 0; i < rootDatas.GuildSkillUiInfosLength; ++i)
			{
				GuildSkillUiInfoData data = rootDatas.GetGuildSkillUiInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		
		/// <summary>
		/// Takes the first row in list order whose Category matches and returns
		/// GuildResearchInfo.Find(row.Kind, 0) for it. Later rows of the same category are never
		/// examined, and null comes back when no row matches.
		/// </summary>
		public static GuildResearchInfoData FindFirstInfo(int category)
		{
			if (isLoaded == false)
				Load();
			for (int i = 0; i < Length; ++i)
			{
				GuildSkillUiInfoData data = GuildSkillUiInfo.Get(i);
				if (data.Category == category)
					return GuildResearchInfo.Find(data.Kind, 0);
			}
			return null;
		}
		public static GuildSkillUiInfoData Find(int kind)
		{
			if (isLoaded == false)
				Load();
			for (int i = 0; i < Length; ++i)
			{
				GuildSkillUiInfoData data = GuildSkillUiInfo.Get(i);
				if (data.Kind == kind)
					return data;
			}
			return null;
		}
		
		public static GuildSkillUiInfoData Get(int index)
		{
			if (isLoaded == false)
				Load();
			// An index equal to or above Length gives null instead of reaching the list indexer.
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
		private static System.Collections.Generic.List<GuildSkillUiInfoData> datas = new System.Collections.Generic.List<GuildSkillUiInfoData>();
	}
}
