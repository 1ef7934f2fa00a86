/*
 * Shows one reward of a period package as a grid cell. The cell holds the item icon with tooltip,
 * its localised name and day number, and a grade volume label. It adds a completed overlay once
 * the reward is claimed, and a level label when the item has an entry in PackageItemLabel.
 * SetGridData takes the GridItem_Package_PeriodInfo from the second argument, and SetItemInfo
 * builds everything from that kind's item table entry.
 */
using ValtaNix;
using UnityEngine;


/// <summary>
/// Carries the zero-based day index, the item kind and count, and whether that day's reward has
/// already been claimed.
/// </summary>
public class GridItem_Package_PeriodInfo : InfinityGridItemInfo
{
	public int Index;
	public int ItemKind;
	public int ItemCount;
	public bool IsRewarded;
	public GridItem_Package_PeriodInfo(int index, int itemKind, int itemCount, bool isRewarded)
	{
		Index = index;
		ItemKind = itemKind;
		ItemCount = itemCount;
		IsRewarded = isRewarded;
	}
}

public class GridItem_Package_Period : InfinityGridItem
{
	# region Enum

	public enum Components
	{
		ItemList,
		ItemList02,
		Label_Item_Name02,
		Label_ItemBg_DayNumber02,
		Sprite_ItemIcon02,
		Sprite_Grade02,
		Label_ItemVol_02,
		Label_LvReward02,
		Bg_Complete,
	}

	# endregion
	private GridItem_Package_PeriodInfo _info;

	UISprite _gradeSprite;
	UILabel _volumeLabel;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();

		_gradeSprite 		= GetControl<UISprite>(Components.Sprite_Grade02);
		_volumeLabel 		= GetControl<UILabel>(Components.Label_ItemVol_02);
	
	}

	protected override void BindEvents()
    {
		base.BindEvents();
	}

	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);
		_info = obj[1] as GridItem_Package_PeriodInfo;

		// InfoSetting
		SetItemInfo();
	}

	private void SetItemInfo()
	{
		Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(_info.ItemKind);

		if (itemInfo == null)
		{
			// On a missing table entry the error is logged and the cell keeps whatever it showed
			// before.
			Debug.LogErrorFormat("SetItemInfo() : item not found at table : {0}", _info.ItemKind);
			return;
		}

		// The first layout is always hidden and ItemList02 shown; only the 02 controls are filled.
		SetActive(Components.ItemList, false);
		SetActive(Components.ItemList02, true);
		SetActive(Components.Bg_Complete, _info.IsRewarded);
		SetItemSprite(itemInfo);
		SetItemName(itemInfo.Name);
		// Index is zero-based, so the first entry is labelled day 1.
		SetItemDay(_info.Index + 1);

		PublicUIMethod.SetCommonItemInfo(itemInfo, _volumeLabel);
		var LvRewardInfo = Datas.PackageItemLabel.Find(itemInfo.Kind);
		if ( LvRewardInfo != null )
		{
			// The level label is only touched when that object exists in the cell, both when
			// showing and when hiding it.
			if (GetGameObject(Components.Label_LvReward02) != null)
			{
				SetActive(Components.Label_LvReward02, true);
				SetText(Components.Label_LvReward02,
				string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), LvRewardInfo.LabelLevel));
			}
		}
		else
		{
			if (GetGameObject(Components.Label_LvReward02) != null)
			{
				SetActive(Components.Label_LvReward02, false);
			}
		}
	}

	private void SetItemSprite(Datas.ItemInfoData info)
	{
		UIAtlas atlasItemImage = AtlasManager.Instance.Get(info.IconAtlas);

		if (atlasItemImage != null)
		{
			SetSpriteTooltip(Components.Sprite_ItemIcon02, info.Icon, info.Kind, atlasItemImage);
		}
	}

	private void SetItemName(string itemName_Key)
	{
		SetText(Components.Label_Item_Name02, NTextManager.Instance.GetText(itemName_Key));
	}

	private void SetItemDay(int day)
	{
		SetText(Components.Label_ItemBg_DayNumber02, string.Format(NTextManager.Instance.GetText("SHOP_PERIOD_DAY"), day));
	}
}
