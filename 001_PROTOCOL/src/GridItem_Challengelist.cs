using UnityEngine;
using ValtaNix;

/// <summary>
/// One reward of a lord level-up, the same item's counts added up: its name key, icon and atlas.
/// </summary>
public class LordLevelUpItemInfo : InfinityGridItemInfo
{
	public string _name = string.Empty;
	public string _image = string.Empty;
	public string _atlas = string.Empty;
	public int _count;
	public int _kind;
}

/// <summary>
/// A reward row of LordLevelUpDlg: icon and "name x count", under a Contents object that the dialog reveals row by row.
/// </summary>
public class GridItem_Challengelist : InfinityGridItem
{
	public enum Components
	{
		Sprite_Item = 0,

		Label_ItmeName,
	}

	public LordLevelUpItemInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as LordLevelUpItemInfo;
		if (_info == null)
			return;

		UIAtlas atlas = AtlasManager.Instance.Get(_info._atlas);
		if (atlas != null)
			SetSprite(Components.Sprite_Item, atlas, _info._image, false);

		SetText(Components.Label_ItmeName, string.Format("{0} x {1}", NTextManager.Instance.GetText(_info._name), _info._count));
	}
}
