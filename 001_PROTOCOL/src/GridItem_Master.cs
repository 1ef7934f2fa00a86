using System.Collections.Generic;
using ValtaNix;

/// <summary>
/// Row data of the master list (MasterLvDlg): one master category.
/// </summary>
public class GridItem_MasterInfo : InfinityGridItemInfo
{
	public int CategoryKind;

	public GridItem_MasterInfo(int categoryKind)
	{
		CategoryKind = categoryKind;
	}
}

/// <summary>
/// A master category of the master list: its name as the title, and under it one row for each
/// master of the category (ExtWindowItem_Master), with its level, progress and detail button.
/// </summary>
public class GridItem_Master : InfinityGridItem
{
	public enum Components
	{
		Label_Title,
	}

	private GridItem_MasterInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_MasterInfo;
		if (_info == null)
			return;

		Datas.MasterCategoryInfo category = Datas.MasterLevel.GetCategoryInfo(_info.CategoryKind);
		SetText(Components.Label_Title, category != null ? NTextManager.Instance.GetText(category.Name) : string.Empty);
		SetExtensionWindow(true, 0);
	}

	protected override void UpdateExtWindowItem()
	{
		base.UpdateExtWindowItem();

		List<int> kinds = new List<int>();
		Datas.MasterLevel.GetMasterKindsFromGroup(_info.CategoryKind, kinds);

		List<object> rows = new List<object>();
		foreach (int kind in kinds)
			rows.Add(new ExtWindowItem_MasterInfo(kind));

		InitExtensionWindow<ExtWindowItem_Master>(rows.Count);
		SetExtesionWindowItemInfo(rows);
	}
}

/// <summary>
/// Row data of a master's level detail (MasterLvDetailDlg): the master, the table level (zero
/// based, shown one up), one buff of that level and the guild buff beside it, and whether it is the
/// level's first buff row.
/// </summary>
public class GridItem_MasterDetailInfo : InfinityGridItemInfo
{
	public int MasterKind;
	public short Level;
	public int BuffKind;
	public int GuildBuffKind;
	public bool IsFirst;

	public GridItem_MasterDetailInfo(int masterKind, short level, int buffKind, int guildBuffKind, bool isFirst)
	{
		MasterKind = masterKind;
		Level = level;
		BuffKind = buffKind;
		GuildBuffKind = guildBuffKind;
		IsFirst = isFirst;
	}
}

/// <summary>
/// A buff of one master level: the level on the level's first row, the buff and the guild buff it
/// gives at that level; the levels the master has reached show lit, the others grey.
/// </summary>
public class GridItem_MasterDetail : InfinityGridItem
{
	public enum Components
	{
		Label_Level,
		Label_Buff,
		Label_GuildBuff,
		Sprite_Reached,
	}

	private GridItem_MasterDetailInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_MasterDetailInfo;
		if (_info == null)
			return;

		int level = _info.Level + 1;
		SetActive(Components.Label_Level, _info.IsFirst);
		if (_info.IsFirst)
			SetText(Components.Label_Level, PublicUIMethod.GetLevelString(level));

		SetText(Components.Label_Buff, PublicUIMethod.GetBuffString(_info.BuffKind, level) ?? string.Empty);
		SetActive(Components.Label_GuildBuff, _info.GuildBuffKind > 0);
		if (_info.GuildBuffKind > 0)
			SetText(Components.Label_GuildBuff, PublicUIMethod.GetBuffString(_info.GuildBuffKind, level) ?? string.Empty);

		bool reached = MasterLvDlg.MasterContainer.GetMasterLevel(_info.MasterKind) >= level;
		SetActive(Components.Sprite_Reached, reached);
	}
}

/// <summary>
/// Row data of the master support list (MasterSupportDlg): a master of the player's that the
/// target lord can be given.
/// </summary>
public class GridItem_MasterSupportInfo : InfinityGridItemInfo
{
	public int MasterKind;

	public GridItem_MasterSupportInfo(int masterKind)
	{
		MasterKind = masterKind;
	}
}

/// <summary>
/// A master the player can support the target lord with: its icon and name at the player's level,
/// and the level the target has of it now.
/// </summary>
public class GridItem_MasterSupport : InfinityGridItem
{
	public enum Components
	{
		Sprite_MasterItem,
		Label_MasterKind,
		Label_TargetLevel,
	}

	private GridItem_MasterSupportInfo _info;
	private MasterDisplayUnit _masterUnit;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
		_masterUnit = new MasterDisplayUnit(GetControl<UISprite>(Components.Sprite_MasterItem), GetControl<UILabel>(Components.Label_MasterKind));
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_MasterSupportInfo;
		if (_info == null)
			return;

		_masterUnit.Update(_info.MasterKind, NrTSingleton<User>.Instance.MasterContainer.GetMasterLevel(_info.MasterKind));
		SetText(Components.Label_TargetLevel, PublicUIMethod.GetLevelString(NrTSingleton<User>.Instance.TargetMasters.GetMasterLevel(_info.MasterKind)));
	}
}
