/*
 * Holds one resource amount and a lock flag, and mirrors them onto a label and a sprite; the
 * sprite is visible only while locked.
 */
using UnityEngine;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using DEFINE;
using PROTOCOL.GAME;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;

public  class AssetButton
{
	int assetKind;
	long assetValue;
	bool isLock;
	PopupGuildResourceSupport.EResSptPopupType curType;
	UISprite SpriteAssetKind;
	UILabel LabelAssetValue;
	public AssetButton(int assetKind, int assetValue, int tex,UISprite SpriteAssetKind, UILabel LabelAssetValue)
	{
		this.assetKind = assetKind;
		this.assetValue = assetValue;
		this.SpriteAssetKind = SpriteAssetKind;
		this.LabelAssetValue = LabelAssetValue;
		this.SpriteAssetKind.SetActive(false);
		// The first label text pairs the value with tex in parentheses; for example, 500 and 3
		// give "500(3)".
		LabelAssetValue.text = string.Format("{0}({1})", assetValue, tex);
	}
	public int AssetKind
	{
		get { return assetKind; }
	}
	public long Value
	{
		get { return assetValue; }
	}
	public bool Lock
	{
		get { return isLock; }
	}
	public void SetAssetValue(long assetValue, float tex)
	{
		this.assetValue = assetValue;
		// The stored value stays raw, but the label adds the rate truncated toward zero: 1000 with
		// 0.15 stores 1000 and shows "1150".
		LabelAssetValue.text = string.Format("{0}", assetValue + (long)(assetValue * tex));
	}
	public bool IsEnoughResource(GameDefine.eRESOURCE_TYPE kind, long value)
	{
		// Ignores this button's fields and asks the user singleton about the given kind and
		// amount.
		if (NrTSingleton<User>.Instance.IsEnoughResource(kind, value))
			return true;
		return false;
	}
	public void SetLock()
	{
		isLock = true;
		this.SpriteAssetKind.SetActive(true);
	}
	public void SetUnlock()
	{
		isLock = false;
		this.SpriteAssetKind.SetActive(false);
	}
}
