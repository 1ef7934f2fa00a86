/*
 * Fills a popup with the rewards of a ranking event, read from `RankingEventInfo` row 1. The row
 * holds three reward tiers, R1 to R3. Each tier has one headline reward with a text name, atlas
 * and icon, and two items looked up by key in `ItemInfo` and shown with their counts.
 * `BindUIControls` caches every control in a field, so it must run before `Open` uses those
 * fields. The close button and the background collider both close the popup.
 */
using ValtaNix;
using UnityEngine;

public class RankEventPopupDlg : UIForm
{
	/// <summary>
	/// `BindControl` binds these members by enum; `Button_x` is pinned to 0 and the rest follow in
	/// declaration order.
	/// </summary>
	private enum Components : int
	{
		Button_x = 0,
		Back_Collider,
		Label_TitleText01,
		Label_TitleText02,
		Label_TitleText03,
		Sprite_RankReward01,
		Label_ItemName01,
		Label_ItemVol_1,
		Label_ItemNum_1,
		Sprite_ItemImage_1,
		Label_ItemVol_2,
		Label_ItemNum_2,
		Sprite_ItemImage_2,
		Sprite_RankReward03,
		Label_ItemName30,
		Label_ItemVol_3,
		Label_ItemNum_3,
		Sprite_ItemImage_3,
		Label_ItemVol_4,
		Label_ItemNum_4,
		Sprite_ItemImage_4,
		Sprite_RankReward05,
		Label_ItemName10,
		Label_ItemVol_5,
		Label_ItemNum_5,
		Sprite_ItemImage_5,
		Label_ItemVol_6,
		Label_ItemNum_6,
		Sprite_ItemImage_6,
	}

	/// <summary>
	/// Cached once so that `Open` avoids a control lookup for each of its many assignments.
	/// </summary>
	private UILabel Label_TitleText01;
	private UILabel Label_TitleText02;
	private UILabel Label_TitleText03;

	private UISprite Sprite_RankReward01;
	private UILabel Label_ItemName01;
	private UILabel Label_ItemVol_1;
	private UILabel Label_ItemNum_1;
	private UISprite Sprite_ItemImage_1;
	private UILabel Label_ItemVol_2;
	private UILabel Label_ItemNum_2;
	private UISprite Sprite_ItemImage_2;

	private UISprite Sprite_RankReward03;
	private UILabel Label_ItemName30;
	private UILabel Label_ItemVol_3;
	private UILabel Label_ItemNum_3;
	private UISprite Sprite_ItemImage_3;
	private UILabel Label_ItemVol_4;
	private UILabel Label_ItemNum_4;
	private UISprite Sprite_ItemImage_4;

	private UISprite Sprite_RankReward05;
	private UILabel Label_ItemName10;
	private UILabel Label_ItemVol_5;
	private UILabel Label_ItemNum_5;
	private UISprite Sprite_ItemImage_5;
	private UILabel Label_ItemVol_6;
	private UILabel Label_ItemNum_6;
	private UISprite Sprite_ItemImage_6;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		// The controls are bound just above, so these lookups must come after `BindControl`.
		Label_TitleText01 = GetControl<UILabel>(Components.Label_TitleText01);
		Label_TitleText02 = GetControl<UILabel>(Components.Label_TitleText02);
		Label_TitleText03 = GetControl<UILabel>(Components.Label_TitleText03);

		Sprite_RankReward01 = GetControl<UISprite>(Components.Sprite_RankReward01);
		Label_ItemName01 = GetControl<UILabel>(Components.Label_ItemName01);
		Label_ItemVol_1 = GetControl<UILabel>(Components.Label_ItemVol_1);
		Label_ItemNum_1 = GetControl<UILabel>(Components.Label_ItemNum_1);
		Sprite_ItemImage_1 = GetControl<UISprite>(Components.Sprite_ItemImage_1);
		Label_ItemVol_2 = GetControl<UILabel>(Components.Label_ItemVol_2);
		Label_ItemNum_2 = GetControl<UILabel>(Components.Label_ItemNum_2);
		Sprite_ItemImage_2 = GetControl<UISprite>(Components.Sprite_ItemImage_2);

		Sprite_RankReward03 = GetControl<UISprite>(Components.Sprite_RankReward03);
		Label_ItemName30 = GetControl<UILabel>(Components.Label_ItemName30);
		Label_ItemVol_3 = GetControl<UILabel>(Components.Label_ItemVol_3);
		Label_ItemNum_3 = GetControl<UILabel>(Components.Label_ItemNum_3);
		Sprite_ItemImage_3 = GetControl<UISprite>(Components.Sprite_ItemImage_3);
		Label_ItemVol_4 = GetControl<UILabel>(Components.Label_ItemVol_4);
		Label_ItemNum_4 = GetControl<UILabel>(Components.Label_ItemNum_4);
		Sprite_ItemImage_4 = GetControl<UISprite>(Components.Sprite_ItemImage_4);

		Sprite_RankReward05 = GetControl<UISprite>(Components.Sprite_RankReward05);
		Label_ItemName10 = GetControl<UILabel>(Components.Label_ItemName10);
		Label_ItemVol_5 = GetControl<UILabel>(Components.Label_ItemVol_5);
		Label_ItemNum_5 = GetControl<UILabel>(Components.Label_ItemNum_5);
		Sprite_ItemImage_5 = GetControl<UISprite>(Components.Sprite_ItemImage_5);
		Label_ItemVol_6 = GetControl<UILabel>(Components.Label_ItemVol_6);
		Label_ItemNum_6 = GetControl<UILabel>(Components.Label_ItemNum_6);
		Sprite_ItemImage_6 = GetControl<UISprite>(Components.Sprite_ItemImage_6);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		// Tapping outside the popup closes it the same way as the close button.
		BindEvent<UIButton>(Components.Button_x, Close);
		BindEvent<UIButton>(Components.Back_Collider, Close);
	}

	public override void Open()
	{
		base.Open();

		// Only row 1 is read. If it is missing, `Open` returns after `base.Open` and the popup
		// keeps whatever its controls held before.
		var data = Datas.RankingEventInfo.Find(1);
		if (data == null)
			return;

		Label_TitleText01.text = NTextManager.Instance.GetText(data.PopupTitle);
		Label_TitleText02.text = NTextManager.Instance.GetText(data.PopupDesc1);
		Label_TitleText03.text = NTextManager.Instance.GetText(data.PopupDesc2);

		// Tier R1's headline reward uses the controls ending in 01.
		Label_ItemName01.text = NTextManager.Instance.GetText(data.R1Reward1Name);
		Sprite_RankReward01.atlas = AtlasManager.Instance.Get(data.R1Reward1Atlas);
		Sprite_RankReward01.spriteName = data.R1Reward1Icon;

		// The reward pair's Key is an item ID. If no item is found, this slot's sprite and labels
		// are left unchanged.
		var imageReward_1 = Datas.ItemInfo.Find(data.R1Reward2.Key);
		if (imageReward_1 != null)
		{
			Sprite_ItemImage_1.atlas = AtlasManager.Instance.Get(imageReward_1.IconAtlas);
			Sprite_ItemImage_1.spriteName = imageReward_1.Icon;
			// The item and its volume label are passed to the shared helper that fills item
			// details.
			PublicUIMethod.SetCommonItemInfo(imageReward_1, Label_ItemVol_1);
			// The pair's Value is the count, formatted with group separators and no decimals; for
			// example, 12000 shows as "12,000" under an English culture.
			Label_ItemNum_1.text = string.Format("{0:n0}", data.R1Reward2.Value);
		}

		var imageReward_2 = Datas.ItemInfo.Find(data.R1Reward3.Key);
		if (imageReward_2 != null)
		{
			Sprite_ItemImage_2.atlas = AtlasManager.Instance.Get(imageReward_2.IconAtlas);
			Sprite_ItemImage_2.spriteName = imageReward_2.Icon;
			PublicUIMethod.SetCommonItemInfo(imageReward_2, Label_ItemVol_2);
			Label_ItemNum_2.text = string.Format("{0:n0}", data.R1Reward3.Value);
		}

		// Tier R2's headline reward fills `Sprite_RankReward03` and `Label_ItemName30`, and its
		// two items fill slots 3 and 4.
		Label_ItemName30.text = NTextManager.Instance.GetText(data.R2Reward1Name);
		Sprite_RankReward03.atlas = AtlasManager.Instance.Get(data.R2Reward1Atlas);
		Sprite_RankReward03.spriteName = data.R2Reward1Icon;

		var imageReward_3 = Datas.ItemInfo.Find(data.R2Reward2.Key);
		if (imageReward_3 != null)
		{
			Sprite_ItemImage_3.atlas = AtlasManager.Instance.Get(imageReward_3.IconAtlas);
			Sprite_ItemImage_3.spriteName = imageReward_3.Icon;
			PublicUIMethod.SetCommonItemInfo(imageReward_3, Label_ItemVol_3);
			Label_ItemNum_3.text = string.Format("{0:n0}", data.R2Reward2.Value);
		}

		var imageReward_4 = Datas.ItemInfo.Find(data.R2Reward3.Key);
		if (imageReward_4 != null)
		{
			Sprite_ItemImage_4.atlas = AtlasManager.Instance.Get(imageReward_4.IconAtlas);
			Sprite_ItemImage_4.spriteName = imageReward_4.Icon;
			PublicUIMethod.SetCommonItemInfo(imageReward_4, Label_ItemVol_4);
			Label_ItemNum_4.text = string.Format("{0:n0}", data.R2Reward3.Value);
		}

		// Tier R3's headline reward fills `Sprite_RankReward05` and `Label_ItemName10`, and its
		// two items fill slots 5 and 6.
		Label_ItemName10.text = NTextManager.Instance.GetText(data.R3Reward1Name);
		Sprite_RankReward05.atlas = AtlasManager.Instance.Get(data.R3Reward1Atlas);
		Sprite_RankReward05.spriteName = data.R3Reward1Icon;

		var imageReward_5 = Datas.ItemInfo.Find(data.R3Reward2.Key);
		if (imageReward_5 != null)
		{
			Sprite_ItemImage_5.atlas = AtlasManager.Instance.Get(imageReward_5.IconAtlas);
			Sprite_ItemImage_5.spriteName = imageReward_5.Icon;
			PublicUIMethod.SetCommonItemInfo(imageReward_5, Label_ItemVol_5);
			Label_ItemNum_5.text = string.Format("{0:n0}", data.R3Reward2.Value);
		}

		// The last item slot follows the same rule: if the lookup fails, slot 6 is left as it was.
		var imageReward_6 = Datas.ItemInfo.Find(data.R3Reward3.Key);
		if (imageReward_6 != null)
		{
			Sprite_ItemImage_6.atlas = AtlasManager.Instance.Get(imageReward_6.IconAtlas);
			Sprite_ItemImage_6.spriteName = imageReward_6.Icon;
			PublicUIMethod.SetCommonItemInfo(imageReward_6, Label_ItemVol_6);
			Label_ItemNum_6.text = string.Format("{0:n0}", data.R3Reward3.Value);
		}
	}
}
