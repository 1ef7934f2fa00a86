/*
 * Shows one crafting-material slot in a grid. The info class carries an item kind, a count and a
 * per-unit amount. SetGridData reads it from obj[1] and draws the item's icon and an
 * "owned/required" label, where the required amount is max(1, ItemCount) × ItemUnit and the label
 * colour follows the item's grade.
 */
using UnityEngine;
using System;
using Datas;
using DEFINE;

public class GridItem_CombinationItemInfo : InfinityGridItemInfo
{
	public int ItemKind;
	public int ItemCount;
	public int ItemUnit;

	public GridItem_CombinationItemInfo(int itemkind, int itemcount, int itemunit)
	{
		ItemKind = itemkind;
		ItemCount = itemcount;
		ItemUnit = itemunit;
	}
}

public class GridItem_CombinationItem : InfinityGridItem
{
	public enum Components
	{
        Sprite_MixItem,
        Sprite_MixItemBack,
		Label_MixItemNum,
	}

    GridItem_CombinationItemInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_CombinationItemInfo;

        if (_info == null)
            return;

        SetItemInfo();
    }

    void SetItemInfo()
    {
        ItemInfoData itemInfo = ItemInfo.Find(_info.ItemKind);
        // An unknown item kind leaves the slot exactly as it was.
        if (null == itemInfo)
        {
            return;
        }

        UIAtlas atlas = AtlasManager.Instance.Get(itemInfo.IconAtlas);
        if (null != atlas)
            SetSprite(Components.Sprite_MixItem, atlas, itemInfo.Icon, false);

        SetSpriteColor(Components.Label_MixItemNum, PublicUIMethod.GetEquipmentGradeColor(itemInfo.Grade));

        // When the owned count is below ItemUnit, the label is wrapped in a colour tag. Example:
        // owning 3 with count 2 and unit 5 shows "3/10" tagged, because 3 < 5.
        if (NrTSingleton<Inventory>.Instance.GetItemNum(_info.ItemKind) < _info.ItemUnit)
            SetText(Components.Label_MixItemNum, "[FF6A4C]" + NrTSingleton<Inventory>.Instance.GetItemNum(_info.ItemKind) + "/" + (Math.Max(1, _info.ItemCount) * _info.ItemUnit) + "[-]");
        else
            SetText(Components.Label_MixItemNum, NrTSingleton<Inventory>.Instance.GetItemNum(_info.ItemKind) + "/" + (Math.Max(1, _info.ItemCount) * _info.ItemUnit));
    }
}
