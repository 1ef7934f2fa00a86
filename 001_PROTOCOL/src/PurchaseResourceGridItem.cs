using UnityEngine;
using ValtaNix;

/// <summary>
/// Row data of the resource shop: an item kind and how many of it the player holds.
/// Update takes the count again from the inventory.
/// </summary>
public class PurchaseResourceGridItemInfo : InfinityGridItemInfo
{
	public int itemKind;
	public int itemNum;

	public PurchaseResourceGridItemInfo(int kind)
	{
		itemKind = kind;
		Update();
	}

	public PurchaseResourceGridItemInfo(int kind, int itemCount)
	{
		itemKind = kind;
		itemNum = itemCount;
	}

	public void Update()
	{
		itemNum = NrTSingleton<Inventory>.Instance.GetItemNum(itemKind);
	}
}

/// <summary>
/// An item row of the resource shop: the item's icon, name and instruction from its table record
/// and the count held. A tap opens the purchase confirm popup of the item, which uses it when held
/// and buys it otherwise.
/// </summary>
public class PurchaseResourceGridItem : InfinityGridItem
{
	public enum Components
	{
		Sprite_Icon,
		Label_Name,
		Label_Explain,
		Label_Count,
		Button_Use,
	}

	private PurchaseResourceGridItemInfo _info = null;

	public PurchaseResourceGridItemInfo getInfo()
	{
		return _info;
	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Use, OnClick_Use);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as PurchaseResourceGridItemInfo;
		UpdateData();
	}

	public void UpdateData()
	{
		if (_info == null)
			return;

		Datas.ItemInfoData data = Datas.ItemInfo.Find(_info.itemKind);
		if (data == null)
			return;

		UIAtlas atlas = AtlasManager.Instance.Get(data.IconAtlas);
		if (atlas != null)
			SetSprite(Components.Sprite_Icon, atlas, data.Icon, false);

		SetText(Components.Label_Name, NTextManager.Instance.GetText(data.Name));
		SetText(Components.Label_Explain, NTextManager.Instance.GetText(data.Instruction));
		SetText(Components.Label_Count, PublicUIMethod.ThousandSeparateString(_info.itemNum));
	}

	private void OnClick_Use()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_info == null)
			return;

		PurchaseConfirmDlg dlg = UIFormManager.Instance.OpenUIForm<PurchaseConfirmDlg>("PurchaseConfirmDlg", "UI Root", true);
		if (dlg != null)
			dlg.OpenPopup(_info.itemKind);
	}
}
