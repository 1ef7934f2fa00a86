using System;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using ValtaNix;

/// <summary>
/// Row data of the test gold shop (PurchaseGoldDlg_Test): the gold item, its shop product and its
/// price.
/// </summary>
public class PurchaseGoldGridItemInfo_Test : InfinityGridItemInfo
{
	public int itemKind;
	public int shopItemId;
	public long price;

	public PurchaseGoldGridItemInfo_Test(int itemKind, int shopItemId, long price)
	{
		this.itemKind = itemKind;
		this.shopItemId = shopItemId;
		this.price = price;
	}
}

/// <summary>
/// A row of the test gold shop: the gold the product gives and its price. Buying asks the server
/// for the test purchase; its answer (GS_SHOP_QA_GOLD_PURCHASE_ACK) adds the gold and the totals
/// to the test dialog.
/// </summary>
public class PurchaseGoldGridItem_Test : InfinityGridItem
{
	public enum Components
	{
		Label_Gold,
		Label_Price,
		Button_Buy,
	}

	private PurchaseGoldGridItemInfo_Test _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Buy, OnClick_Buy);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as PurchaseGoldGridItemInfo_Test;
		if (_info == null)
			return;

		Datas.ItemInfoData data = Datas.ItemInfo.Find(_info.itemKind);
		SetText(Components.Label_Gold, data != null ? PublicUIMethod.ThousandSeparateString(data.Value2) + NTextManager.Instance.GetText("UI_GOLDSHOP_GOLD") : string.Empty);
		SetText(Components.Label_Price, PublicUIMethod.ThousandSeparateString(_info.price));
	}

	private void OnClick_Buy()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_info == null)
			return;

		long uid = NrTSingleton<User>.Instance.UID;
		long gold = NrTSingleton<User>.Instance.Gold;
		int shopItemId = _info.shopItemId;

		Func<object> makepacket = () => GS_SHOP_QA_GOLD_PURCHASE_REQ.CreateGS_SHOP_QA_GOLD_PURCHASE_REQ(NFlatBufferBuilder.FBB, uid, shopItemId, gold);
		NFlatBufferBuilder.SendBytes<GS_SHOP_QA_GOLD_PURCHASE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SHOP_QA_GOLD_PURCHASE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHOP_QA_GOLD_PURCHASE_ACK, makepacket);
	}
}
