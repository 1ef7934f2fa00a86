/*
 * BattleRewardItemInfo carries one reward's name key, image, atlas, count and kind. The grid row
 * draws it as a sprite from the named atlas and a "name x count" label.
 */
using UnityEngine;
using ValtaNix;


public class BattleRewardItemInfo : InfinityGridItemInfo
{
	public string _name = string.Empty;
	public string _image = string.Empty;
	public string _atlas = string.Empty;
	public int _count;
	public int _kind;
}

public class GridItem_BattleRewardItemlist : InfinityGridItem
{
	public enum Components
	{
		Sprite_Item = 0,

		Label_ItmeName,
	}

	// BindControls
	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	// BindEvents
	protected override void BindEvents()
	{
		base.BindEvents();
	}


	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		BattleRewardItemInfo info = obj[1] as BattleRewardItemInfo;

		if (info == null)
		{
			return;
		}

		UIAtlas atlas = AtlasManager.Instance.Get(info._atlas);

		// If the atlas is not found, the sprite keeps whatever it showed before, but the label is
		// still updated.
		if (atlas != null)
		{
			SetSprite(Components.Sprite_Item, atlas, info._image, false);
		}
		// The count is not formatted, so a localized name "Gold" with 1500 gives "Gold x 1500".
		SetText(Components.Label_ItmeName, string.Format("{0} x {1}", NTextManager.Instance.GetText(info._name), info._count));
	}
}
