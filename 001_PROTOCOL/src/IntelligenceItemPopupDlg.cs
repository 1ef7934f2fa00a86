/*
 * Popup for one treasure item of a collection set. SetInfo stores the set and item kinds, and Open
 * then fills the title, description, icon and level panel from Datas.ItemInfo, the player's
 * TreasureInventory and the set's collection data. The shown level is capped by a building's level
 * value, and the experience text and progress bar use that capped level. Both buttons close the
 * form with a click sound, and the background collider closes it without one.
 */
using UnityEngine;

public class IntelligenceItemPopupDlg : global::UIForm
{
	public enum Components
	{
		Back_Collider = 0,
		Sprite_Item = 1,
		Label_Title = 2,
		Label_LvNum = 3,
		Label_Exp = 4,
		Label_ItemName = 5,
		Label_ItemInfo = 6,
		Button_x = 7,
		Button_01 = 8,
		Slider_Time = 9
	}

	private int _setKind;

	private int _itemKind;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent(Components.Button_01, Click_Exit);
		BindEvent(Components.Button_x, Click_Exit);
		BindEvent(Components.Back_Collider, OnClick_EmptySpace);
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open();
		SetTreasureData();
	}

	public override void Close()
	{
		base.Close();
	}

	/// <summary>
	/// Must be called before Open, which reads these two fields; if it is skipped, the values from
	/// an earlier call are used.
	/// </summary>
	public void SetInfo(int setKind, int itemKind)
	{
		_setKind = setKind;
		_itemKind = itemKind;
	}

	private void SetTreasureData()
	{
		// Each setter looks up the item on its own; title, description and icon are left unchanged
		// when the item kind is unknown.
		Datas.TreasureCollectionInfoData treasureInfo = Datas.TreasureCollectionInfo.FindBySetKind(_setKind);
		SetTitle(treasureInfo);
		SetDesc(treasureInfo);
		SetLevel(treasureInfo);
		SetSprite(treasureInfo);
	}

	private void SetTitle(Datas.TreasureCollectionInfoData info)
	{
		Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(_itemKind);
		if (itemInfoData != null)
		{
			GetControl<UILabel>(Components.Label_Title).text = ValtaNix.NTextManager.Instance.GetText(itemInfoData.Name);
			GetControl<UILabel>(Components.Label_ItemName).text = ValtaNix.NTextManager.Instance.GetText(itemInfoData.Name);
		}
	}

	private void SetDesc(Datas.TreasureCollectionInfoData treasureInfo)
	{
		Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(_itemKind);
		if (itemInfoData != null)
		{
			GetControl<UILabel>(Components.Label_ItemInfo).text = ValtaNix.NTextManager.Instance.GetText(itemInfoData.Instruction);
		}
	}

	private void SetLevel(Datas.TreasureCollectionInfoData treasureInfo)
	{
		// An owned item shows its level, exp and progress. An unowned one shows level 0, 0 out of
		// the level 0 requirement, and an empty bar.
		TreasureInventory.TreasureItem item = NrTSingleton<Inventory>.Instance.TreasureInven.GetItem(_itemKind);
		if (item != null)
		{
			int level = item.Level;
			// The level is capped by Value2 of building 14 at its current level: item level 7 with
			// Value2 5 shows level 5, and the exp text and bar use 5 too. If the building or its
			// data is missing, the item level is used uncapped.
			PROTOCOL.COMMON.BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo(14);
			if (buildInfo != null)
			{
				Datas.BuildingInfoData buildingInfoData = Datas.BuildingInfo.Find(14, buildInfo.i32Level);
				if (buildingInfoData != null)
				{
					level = Mathf.Min(level, (int)buildingInfoData.Value2);
				}
			}
			SetText(Components.Label_LvNum, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), level));
			GetControl<UILabel>(Components.Label_Exp).text = $"{Datas.TreasureCollectionInfo.GetAcquiredExp(treasureInfo, level, item.Exp)}/{Datas.TreasureCollectionInfo.GetRequiredExp(treasureInfo, level)}";
			GetControl<UISlider>(Components.Slider_Time).value = Datas.TreasureCollectionInfo.GetProgPercent(treasureInfo, level, item.Exp);
		}
		else
		{
			SetText(Components.Label_LvNum, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), 0));
			GetControl<UILabel>(Components.Label_Exp).text = $"0/{Datas.TreasureCollectionInfo.GetRequiredExp(treasureInfo, 0)}";
			GetControl<UISlider>(Components.Slider_Time).value = 0f;
		}
	}

	private void SetSprite(Datas.TreasureCollectionInfoData treasureInfo)
	{
		Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(_itemKind);
		if (itemInfoData != null)
		{
			UISprite control = GetControl<UISprite>(Components.Sprite_Item);
			control.atlas = AtlasManager.Instance.Get(itemInfoData.IconAtlas);
			control.spriteName = itemInfoData.Icon;
		}
	}

	private void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}

	private void OnClick_EmptySpace()
	{
		Close();
	}
}
