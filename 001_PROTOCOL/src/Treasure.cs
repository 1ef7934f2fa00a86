/*
 * Binds one treasure slot of a treasure-book page to that page's button, name, level, progress bar
 * and sprite controls, and fills them from item data and the player's treasure inventory. The
 * constructor finds each control by computing its component index from the set kind and the
 * position. UpdateData refreshes the text and progress. Activate toggles the slot. Clicking the
 * button opens a message box dialog for this slot.
 */
using ValtaNix;
using System.Collections;
using UnityEngine;

public class Treasure
{
	private int _itemKind;
	private int _setKind;
	private int _setPosition;
	private Animator _animator;
	private Transform _treasureAquireDirect;

	private UIButton _button { get; set; }

	private UILabel _name { get; set; }

	private UILabel _level { get; set; }

	private UIProgressBar _exp { get; set; }

	private UISprite _sprite { get; set; }

	public Treasure(int itemKind, int setKind, int setPosition, GridItem_TreasureBookPage page)
	{
		this._itemKind = itemKind;
		this._setKind = setKind;
		this._setPosition = setPosition;
		int setIndex = this._setKind - 1;
		int length = Datas.TreasureCollectionInfo.Length;
		// Components are laid out in blocks of 5 per set, each control type from its own base (91
		// buttons, 1 names, 31 levels, 61 bars, 122 sprites); set kind and position are both
		// 1-based, e.g. setKind 2, position 3 gives 91 + 5 + 2 = 98.
		this._button = page.GetPageControl<UIButton>((GridItem_TreasureBookPage.Components)(91 + setIndex * 5 + this._setPosition - 1));
		this._name = page.GetPageControl<UILabel>((GridItem_TreasureBookPage.Components)(1 + setIndex * 5 + this._setPosition - 1));
		this._level = page.GetPageControl<UILabel>((GridItem_TreasureBookPage.Components)(31 + setIndex * 5 + this._setPosition - 1));
		this._exp = page.GetPageControl<UIProgressBar>((GridItem_TreasureBookPage.Components)(61 + setIndex * 5 + this._setPosition - 1));
		this._sprite = page.GetPageControl<UISprite>((GridItem_TreasureBookPage.Components)(122 + setIndex * 5 + this._setPosition - 1));
		// The click handler is bound to the same index as _button above.
		page.PageBindEvent<UIButton>((GridItem_TreasureBookPage.Components)(91 + setIndex * 5 + this._setPosition - 1), new EventDelegate.Callback(this.Button_Click));
	}

	public void UpdateData()
	{
		// If the item or collection data is missing, the method returns and the labels keep their
		// old content.
		Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(this._itemKind);
		if (itemInfoData == null)
		{
			return;
		}
		Datas.TreasureCollectionInfoData treasureCollectionInfoData = Datas.TreasureCollectionInfo.FindBySetKind(this._setKind);
		if (treasureCollectionInfoData == null)
		{
			return;
		}
		this._name.text = NTextManager.Instance.GetText(itemInfoData.Name);
		TreasureInventory.TreasureItem item = NrTSingleton<Inventory>.Instance.TreasureInven.GetItem(this._itemKind);
		// When the player does not own the item, only the name is updated; level and progress stay
		// as they were.
		if (item != null)
		{
			int level = item.Level;
			// The shown level is capped by building kind 14's Value2 at its current level, e.g.
			// item level 12 with Value2 10 shows 10. Without that building info the level is
			// uncapped.
			PROTOCOL.COMMON.BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo(14);
			if (buildInfo != null)
			{
				Datas.BuildingInfoData buildingInfoData = Datas.BuildingInfo.Find(14, buildInfo.i32Level);
				if (buildingInfoData != null)
				{
					level = Mathf.Min(level, (int)buildingInfoData.Value2);
				}
			}
			this._level.text = string.Format("{0}", level);
			// Progress is computed from the capped level, not from item.Level.
			this._exp.value = Datas.TreasureCollectionInfo.GetProgPercent(treasureCollectionInfoData, level, item.Exp);
		}
	}

	public void Activate(bool isActive)
	{
		// The level label and sprite are not touched here; only the button, name label and
		// progress bar follow isActive.
		this._button.isEnabled = isActive;
		this._name.enabled = isActive;
		this._exp.gameObject.SetActive(isActive);
	}

	private void Button_Click()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		TreasureBookMessageBoxDlg uiform = UIFormManager.Instance.GetUIForm<TreasureBookMessageBoxDlg>("TreasureBookMessageBoxDlg", "UI Root");
		if (uiform == null)
		{
			return;
		}
		// The dialog gets the slot's sprite object itself along with set, item and position.
		uiform.SetTreasureInfo(this._setKind, this._itemKind, this._setPosition, this._sprite);
		uiform.Open();
	}

	private IEnumerator Open_Animator()
	{
		this._treasureAquireDirect.gameObject.SetActive(true);
		// Rebind resets the animator so the play below starts from the beginning.
		this._animator.Rebind();
		this._animator.Play("TreasureAquireDirect", 0);
		// Yields once per frame until normalizedTime reaches 1, that is one full pass of the state
		// on layer 0.
		while (this._animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
		{
			yield return null;
		}
		yield break;
	}
}
