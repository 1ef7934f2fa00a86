/// <summary>
/// Row data of MasterSupportDlg: one of the player's master kinds that can support the lord shown.
/// </summary>
public class GridItem_MasterSupportInfo : InfinityGridItemInfo
{
	public int _masterKind;

	public GridItem_MasterSupportInfo(int masterKind)
	{
		_masterKind = masterKind;
	}
}

/// <summary>
/// A row of MasterSupportDlg: the master's icon and name at the player's level, the level the
/// support gives, beside the level the lord has of it now (its own or a support it already has,
/// whichever is higher).
/// </summary>
public class GridItem_MasterSupport : InfinityGridItem
{
	public enum Components
	{
		Sprite_Master,
		Label_MasterName,
		Label_CurrentLv,
	}

	private GridItem_MasterSupportInfo _info;
	private MasterDisplayUnit _masterUnit;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();

		_masterUnit = new MasterDisplayUnit(GetControl<UISprite>(Components.Sprite_Master), GetControl<UILabel>(Components.Label_MasterName));
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_MasterSupportInfo;
		if (_info == null)
			return;

		User user = NrTSingleton<User>.Instance;
		_masterUnit.Update(_info._masterKind, user.MasterContainer.GetMasterLevel(_info._masterKind));

		short targetLevel = user.TargetMasters.GetMasterLevel(_info._masterKind);
		short supportedLevel = user.TargetSupportedMasters.GetMasterLevel(_info._masterKind);
		SetText(Components.Label_CurrentLv, PublicUIMethod.GetLevelString(System.Math.Max(targetLevel, supportedLevel)));
	}
}
