using UnityEngine;
using ValtaNix;
using DEFINE;

/// <summary>
/// One reward of a day of the login bonus: an item (its name key, icon and atlas are set) or a
/// unit or ship, which only has its kind and count.
/// </summary>
public class DailyRewardItemInfo : InfinityGridItemInfo
{
	public GameDefine.eDAILY_ITEM_TYPE _type;
	public string _name = string.Empty;
	public string _image = string.Empty;
	public string _atlas = string.Empty;
	public int _count;
	public int _kind;
}

/// <summary>
/// A reward row of GetDailyItemDlg: icon and "name x count". A unit or ship reward takes its
/// name (and a ship its icon) from its own table.
/// </summary>
public class GridItem_DailyRewardItemlist : InfinityGridItem
{
	public enum Components
	{
		Sprite_Item = 0,

		Label_ItmeName,
	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		DailyRewardItemInfo info = obj[1] as DailyRewardItemInfo;
		if (info == null)
			return;

		string name = info._name;
		string image = info._image;
		if (string.IsNullOrEmpty(name))
		{
			if (info._type == GameDefine.eDAILY_ITEM_TYPE.SHIP)
			{
				Datas.ShipInfoData ship = Datas.ShipInfo.Find(info._kind);
				if (ship != null)
				{
					name = ship.Name;
					image = ship.Icon;
				}
			}
			else
			{
				Datas.ArmyInfoData army = Datas.ArmyInfo.Find(info._kind);
				if (army != null)
					name = army.Name;
			}
		}

		UIAtlas atlas = string.IsNullOrEmpty(info._atlas) ? null : AtlasManager.Instance.Get(info._atlas);
		if (atlas != null)
			SetSprite(Components.Sprite_Item, atlas, image, false);
		else if (!string.IsNullOrEmpty(image))
			SetSprite(Components.Sprite_Item, image, false);

		SetText(Components.Label_ItmeName, string.Format("{0} x {1}", NTextManager.Instance.GetText(name), info._count));
	}
}
