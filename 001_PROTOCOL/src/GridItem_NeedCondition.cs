using UnityEngine;

/// <summary>
/// Row data of GridItem_NeedCondition: one perk of the subscription, its icon (in the atlas
/// named, or the row's own when empty), its text and its amount.
/// </summary>
public class GridItem_NeedConditionInfo : InfinityGridItemInfo
{
	public string _atlasName;
	public string _iconName;
	public string _text;
	public string _quantity;

	public GridItem_NeedConditionInfo(string atlasName, string iconName, string text, string quantity)
	{
		_atlasName = atlasName;
		_iconName = iconName;
		_text = text;
		_quantity = quantity;
	}
}

/// <summary>
/// A perk row of the subscription dialog: icon, text and amount.
/// </summary>
public class GridItem_NeedCondition : InfinityGridItem
{
	public enum Components
	{
		Sprite_Icon,
		Label_Condition,
		Label_Quantity,
	}

	private GridItem_NeedConditionInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_NeedConditionInfo;
		if (_info == null)
			return;

		UIAtlas atlas = string.IsNullOrEmpty(_info._atlasName) ? null : AtlasManager.Instance.Get(_info._atlasName);
		if (atlas != null)
			SetSprite(Components.Sprite_Icon, atlas, _info._iconName, false);
		else
			SetSprite(Components.Sprite_Icon, _info._iconName, false);

		SetText(Components.Label_Condition, _info._text);
		SetText(Components.Label_Quantity, _info._quantity);
	}
}
