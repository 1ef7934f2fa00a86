using UnityEngine;

/// <summary>
/// Row data of GridItem_MainDetailCarrier: a buff of the carrier (its icon, name and amount) or
/// one of its specs (name, value with its unit, and the gain over its group's first carrier).
/// SetDataPos(true) marks a row that shows the base value alone, without a gain.
/// </summary>
public class GridItem_MainDetailCarrierInfo : InfinityGridItemInfo
{
	public int _index;
	public Carrier _carrier;
	public string _statName = string.Empty;
	public double _value;
	public double _addValue;
	public string _iconName = string.Empty;
	public string _unit = string.Empty;
	public bool _isBuff;
	public bool _baseOnly;

	public GridItem_MainDetailCarrierInfo(int index, Carrier carrier, string statName, long buffValue, string iconName, string unit)
	{
		_index = index;
		_carrier = carrier;
		_statName = statName;
		_value = buffValue;
		_iconName = iconName;
		_unit = unit;
		_isBuff = true;
	}

	public GridItem_MainDetailCarrierInfo(int index, Carrier carrier, string statName, double value, string iconName, string unit, double addValue)
	{
		_index = index;
		_carrier = carrier;
		_statName = statName;
		_value = value;
		_iconName = iconName;
		_unit = unit;
		_addValue = addValue;
		_isBuff = false;
	}

	public void SetDataPos(bool baseOnly)
	{
		_baseOnly = baseOnly;
	}
}

/// <summary>
/// A row of the carrier detail of the change and popup dialogs: name and value, a buff with its
/// icon, a spec's gain in green after it ("12%(+3%)").
/// </summary>
public class GridItem_MainDetailCarrier : InfinityGridItem
{
	public enum Components
	{
		Label_KindInfo01,
		Label_Contetns01,
		Sprite_SkillIcon01,
	}

	private GridItem_MainDetailCarrierInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_MainDetailCarrierInfo;
		if (_info == null)
			return;

		SetText(Components.Label_KindInfo01, _info._statName);

		bool showIcon = _info._isBuff && !string.IsNullOrEmpty(_info._iconName);
		SetActive(Components.Sprite_SkillIcon01, showIcon);
		if (showIcon)
			SetSprite(Components.Sprite_SkillIcon01, _info._iconName, false);

		string text = string.Format("{0}{1}", _info._value.ToString("#,0.##"), _info._unit);
		if (!_info._isBuff && !_info._baseOnly && _info._addValue > 0)
			text += string.Format("[A5E945](+{0}{1})[-]", _info._addValue.ToString("#,0.##"), _info._unit);

		SetText(Components.Label_Contetns01, text);
	}
}
