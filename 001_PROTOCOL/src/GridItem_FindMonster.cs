using System;
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;

/// <summary>
/// Row data of GridItem_FindMonster: the three targets of row rowIndex of the monster finder,
/// general monsters (portrait Monster_pic_NN by recycler kind) or emperor NPCs (their own icon).
/// A row past the data has no target and shows empty slots.
/// </summary>
public class FindMonsterGridItemInfo : InfinityGridItemInfo
{
	public const int SLOT_COUNT = 3;

	public class Target
	{
		public DEFINE.GameDefine.eMONSTER_FIND_TYPE findType;
		public int kind;
		public int level;
		public string name;
		public string atlasName;
		public string iconName;
	}

	public List<Target> targets = new List<Target>();

	public FindMonsterGridItemInfo(List<Datas.MonsterInfoData> datas, int rowIndex)
	{
		for (int i = rowIndex * SLOT_COUNT; i < Math.Min(datas.Count, (rowIndex + 1) * SLOT_COUNT); ++i)
		{
			Datas.MonsterInfoData data = datas[i];
			targets.Add(new Target
			{
				findType = DEFINE.GameDefine.eMONSTER_FIND_TYPE.MONSTER_FIND_GENERAL,
				kind = data.Kind,
				level = data.Level,
				name = data.Name,
				atlasName = "Atlas_Portraits_New",
				iconName = string.Format("Monster_pic_{0:D2}", data.RecyclerKind),
			});
		}
	}

	public FindMonsterGridItemInfo(List<Datas.AiInfoData> datas, int rowIndex)
	{
		for (int i = rowIndex * SLOT_COUNT; i < Math.Min(datas.Count, (rowIndex + 1) * SLOT_COUNT); ++i)
		{
			Datas.AiInfoData data = datas[i];
			targets.Add(new Target
			{
				findType = DEFINE.GameDefine.eMONSTER_FIND_TYPE.MONSTER_FIND_EMPEROR,
				kind = data.Kind,
				level = data.Level,
				name = data.Name,
				atlasName = data.AtlasName,
				iconName = data.Icon,
			});
		}
	}
}

/// <summary>
/// A row of three targets of the monster finder: portrait and "Lv N name" each. A tap searches
/// the field for that kind of target at its level, from the territory or the carrier as the user
/// set.
/// </summary>
public class GridItem_FindMonster : InfinityGridItem
{
	public enum Components
	{
		Slot_01,
		Slot_02,
		Slot_03,
		Sprite_Portrait_01,
		Sprite_Portrait_02,
		Sprite_Portrait_03,
		Label_Name_01,
		Label_Name_02,
		Label_Name_03,
	}

	private FindMonsterGridItemInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent<UIButton>(Components.Slot_01, () => OnClick_Slot(0));
		BindEvent<UIButton>(Components.Slot_02, () => OnClick_Slot(1));
		BindEvent<UIButton>(Components.Slot_03, () => OnClick_Slot(2));
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as FindMonsterGridItemInfo;
		if (_info == null)
			return;

		for (int i = 0; i < FindMonsterGridItemInfo.SLOT_COUNT; ++i)
		{
			bool filled = i < _info.targets.Count;
			SetActive(Components.Slot_01 + i, filled);
			if (!filled)
				continue;

			FindMonsterGridItemInfo.Target target = _info.targets[i];
			UIAtlas atlas = AtlasManager.Instance.Get(target.atlasName);
			if (atlas != null)
				SetSprite(Components.Sprite_Portrait_01 + i, atlas, target.iconName, false);
			SetText(Components.Label_Name_01 + i, string.Format("{0} {1}", PublicUIMethod.GetLevelString(target.level), NTextManager.Instance.GetText(target.name)));
		}
	}

	private void OnClick_Slot(int slot)
	{
		if (_info == null || slot >= _info.targets.Count)
			return;

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		FindMonsterGridItemInfo.Target target = _info.targets[slot];
		FirstKillListDlg.Find_From findFrom = NrTSingleton<User>.Instance.FindMonsterFromTerritory ? FirstKillListDlg.Find_From.Territory : FirstKillListDlg.Find_From.Carrier;

		Func<object> makePacket = () => PROTOCOL.FLATBUFFERS.GS_MONSTER_FIND_REQ.CreateGS_MONSTER_FIND_REQ(FlatBuffers.NFlatBufferBuilder.FBB, (int)target.findType, (int)findFrom, target.level, 1, Datas.ConstInfo.MonsterNaviBlockLevelMax);
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MONSTER_FIND_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_MONSTER_FIND_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MONSTER_FIND_ACK, makePacket, false);
	}
}
