using UnityEngine;
using ValtaNix;

/// <summary>
/// Row data of GridItem_Package: an item of a package or gift popup and how many.
/// </summary>
public class GridItem_PackageInfo : InfinityGridItemInfo
{
	public int _itemKind;
	public int _itemCount;

	public GridItem_PackageInfo(int itemKind, int itemCount)
	{
		_itemKind = itemKind;
		_itemCount = itemCount;
	}
}

/// <summary>
/// An item row of the package and short gift popups: the item's icon from its table record,
/// its name and the count. An item without a record shows nothing new.
/// </summary>
public class GridItem_Package : InfinityGridItem
{
	public enum Components
	{
		Sprite_Item,
		Label_ItemName,
		Label_Count,
	}

	private GridItem_PackageInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_PackageInfo;
		if (_info == null)
			return;

		Datas.ItemInfoData data = Datas.ItemInfo.Find(_info._itemKind);
		if (data == null)
			return;

		UIAtlas atlas = AtlasManager.Instance.Get(data.IconAtlas);
		if (atlas != null)
			SetSprite(Components.Sprite_Item, atlas, data.Icon, false);

		SetText(Components.Label_ItemName, NTextManager.Instance.GetText(data.Name));
		SetText(Components.Label_Count, string.Format("x {0}", _info._itemCount));
	}
}
