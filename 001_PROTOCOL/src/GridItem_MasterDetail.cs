using ValtaNix;

/// <summary>
/// Row data of MasterLvDetailDlg: one buff of a master level row (level is the row's Level in the
/// MasterLevel table; the buff applies at level + 1), with the guild buff listed beside it, and
/// whether it is the first buff of its level.
/// </summary>
public class GridItem_MasterDetailInfo : InfinityGridItemInfo
{
	public int _masterKind;
	public short _level;
	public int _buffKind;
	public int _guildBuffKind;
	public bool _isFirst;

	public GridItem_MasterDetailInfo(int masterKind, short level, int buffKind, int guildBuffKind, bool isFirst)
	{
		_masterKind = masterKind;
		_level = level;
		_buffKind = buffKind;
		_guildBuffKind = guildBuffKind;
		_isFirst = isFirst;
	}
}

/// <summary>
/// A buff row of MasterLvDetailDlg: the level (on the first buff of each level only), the buff's stat
/// name and its value at that level, the guild buff's value when the level has one, and a mark on
/// the level the shown lord's master stands at.
/// </summary>
public class GridItem_MasterDetail : InfinityGridItem
{
	public enum Components
	{
		Label_Level,
		Sprite_Current,
		Label_BuffName,
		Label_BuffValue,
		Label_GuildBuffValue,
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

		int buffLevel = _info._level + 1;

		SetActive(Components.Label_Level, _info._isFirst);
		SetText(Components.Label_Level, PublicUIMethod.GetLevelString(buffLevel));

		Master master = MasterLvDlg.MasterContainer.GetMaster(_info._masterKind);
		SetActive(Components.Sprite_Current, master != null && master.Level == _info._level);

		string buffName = string.Empty;
		Datas.BuffInfoData buff = Datas.BuffInfo.Find(_info._buffKind);
		if (buff != null && buff.StatKindLength > 0)
		{
			Datas.StatDefineData statDefine = Datas.StatDefine.Find(buff.GetStatKind(0));
			if (statDefine != null)
				buffName = NTextManager.Instance.GetText(statDefine.Name);
		}
		SetText(Components.Label_BuffName, buffName);
		SetText(Components.Label_BuffValue, PublicUIMethod.GetBuffString(buff, buffLevel));

		// Kind 0 means the level gives no guild buff beside this one.
		string guildBuffValue = _info._guildBuffKind != 0 ? PublicUIMethod.GetBuffString(_info._guildBuffKind, buffLevel) : null;
		SetActive(Components.Label_GuildBuffValue, string.IsNullOrEmpty(guildBuffValue) == false);
		SetText(Components.Label_GuildBuffValue, guildBuffValue);
	}
}
