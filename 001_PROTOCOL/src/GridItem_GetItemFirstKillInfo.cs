/*
 * Shows one reward item in a first-kill reward list, built from an item kind and a quantity.
 * SetGridData looks up ItemInfo by kind, then sets the icon, localized name, the quantity with
 * thousands separators and the common item info label. An unknown kind leaves the entry's controls
 * unchanged.
 */
using UnityEngine;
using PROTOCOL.GAME;
using ValtaNix;

public class GridItem_GetItemFirstKillInfo : InfinityGridItemInfo
{
	public int _kind;
	public int _quantity;

	public GridItem_GetItemFirstKillInfo(int kind, int quantity) 
	{
		_kind = kind;
		_quantity = quantity;
	}
}

public class GridItem_GetItemFirstKill : InfinityGridItem
{
	private GridItem_GetItemFirstKillInfo _info = null;

	public enum Components
	{
		Label_Item_Name,
		Label_Item_Number,
		Sprite_Grade,
		Sprite_ItemIcon,
		Label_ItemVol_01,
	}

	public GridItem_GetItemFirstKill()
		: base()
	{
	}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);

		// Only obj[1] is read, and a value of any other type makes the method return early.
		_info = obj[1] as GridItem_GetItemFirstKillInfo;
		if (_info == null)
			return;

		Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(_info._kind);
		if (itemInfoData == null)
			return;

		SetSprite(Components.Sprite_ItemIcon, itemInfoData.IconAtlas, itemInfoData.Icon);

		SetText(Components.Label_Item_Name, NTextManager.Instance.GetText(itemInfoData.Name));
		SetText(Components.Label_Item_Number, PublicUIMethod.ThousandSeparateString(_info._quantity));

		UILabel uiLabel = GetControl<UILabel>(Components.Label_ItemVol_01);
		PublicUIMethod.SetCommonItemInfo(itemInfoData, uiLabel);
	}
}
