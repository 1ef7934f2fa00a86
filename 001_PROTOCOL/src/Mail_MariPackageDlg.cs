/*
 * Shows one shop mail from the character named in the sender label, in one of two layouts: a
 * purchasable package row or a gift row of attached items. SetMailPackageMail is the entry point
 * and must run after BindUIControls, since slot placement reads origins captured there. It stores
 * the title and contents, fills the texts and picks the row. The chosen row is drawn by
 * SetMailPackageItemDisplay, which fills up to five slots. The click handlers read the stored
 * title and contents to open the store, buy, receive, lock or delete this mail by its mail ID.
 */
using Datas;
using FlatBuffers;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using System;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class Mail_MariPackageDlg : UIForm
{
	/// <summary>
	/// Code reaches the numbered controls by adding an offset to the first member of a group (for
	/// example PackList_01 + i), so each group of five numbered members must stay consecutive and
	/// in order.
	/// </summary>
	public enum Components
	{
		Back_Collider,
		Label_MainTitle,
		Button_X,
		Mail_Button,
		Button_Wastebasket,
		Button_Lock,
		Button_Unlock,
		Send_People,
		Label_Sender_Name,
		Texture_Sender_Image,
		Sprite_Sender_Image,
		Bonus_Time,
		Label_Bonus_Time,
		Text_Explanation,
		Label_Explanation,
		Sprite_Explanation_Back,
		MariPackage,
		Label_MariScript,
		Package,
		Label_PackContents,
		Button_Purchase,
		Label_Sale_Buy_02,
		Label_Purchase,
		Button_PackMore,
		Label_PackMore,
		Sprite_PackGrade_01,
		Sprite_PackGrade_02,
		Sprite_PackGrade_03,
		Sprite_PackGrade_04,
		Sprite_PackGrade_05,
		Sprite_PackFrame_01,
		Sprite_PackFrame_02,
		Sprite_PackFrame_03,
		Sprite_PackFrame_04,
		Sprite_PackFrame_05,
		Sprite_PackDark01,
		Sprite_PackDark02,
		Sprite_PackDark03,
		Sprite_PackDark04,
		Sprite_PackDark05,
		Label_PackVol_01,
		Label_PackVol_02,
		Label_PackVol_03,
		Label_PackVol_04,
		Label_PackVol_05,
		Label_Pack_Number_01,
		Label_Pack_Number_02,
		Label_Pack_Number_03,
		Label_Pack_Number_04,
		Label_Pack_Number_05,
		Sprite_PackIcon_01,
		Sprite_PackIcon_02,
		Sprite_PackIcon_03,
		Sprite_PackIcon_04,
		Sprite_PackIcon_05,
		PackList_01,
		PackList_02,
		PackList_03,
		PackList_04,
		PackList_05,
		Gift,
		Label_GiftContents,
		Button_Receive,
		Label_Receive,
		Button_GiftMore,
		Label_GiftMore,
		Sprite_GiftGrade_01,
		Sprite_GiftGrade_02,
		Sprite_GiftGrade_03,
		Sprite_GiftGrade_04,
		Sprite_GiftGrade_05,
		Sprite_GiftFrame_01,
		Sprite_GiftFrame_02,
		Sprite_GiftFrame_03,
		Sprite_GiftFrame_04,
		Sprite_GiftFrame_05,
		Sprite_GiftDark01,
		Sprite_GiftDark02,
		Sprite_GiftDark03,
		Sprite_GiftDark04,
		Sprite_GiftDark05,
		Label_GiftVol_01,
		Label_GiftVol_02,
		Label_GiftVol_03,
		Label_GiftVol_04,
		Label_GiftVol_05,
		Label_Gift_Number_01,
		Label_Gift_Number_02,
		Label_Gift_Number_03,
		Label_Gift_Number_04,
		Label_Gift_Number_05,
		Sprite_GiftIcon_01,
		Sprite_GiftIcon_02,
		Sprite_GiftIcon_03,
		Sprite_GiftIcon_04,
		Sprite_GiftIcon_05,
		GiftList_01,
		GiftList_02,
		GiftList_03,
		GiftList_04,
		GiftList_05
	}

	/// <summary>
	/// Package kind parsed from the mail's package info. Both purchase handlers pass it to the
	/// mailbox to fetch that info again.
	/// </summary>
	private int _cashpackKind;

	public IMailTitle _title
	{
		get;
		set;
	}

	public IMailContents _contents
	{
		get;
		set;
	}

	/// <summary>
	/// Becomes true only when the player picks the receive button in the delete prompt of a mail
	/// that still has attachments.
	/// </summary>
	public bool DeleteMailAfterAppending
	{
		get
		{
			return this._bDeleteMailAfterAppending;
		}
	}

	private GameObject clone;

	private List<GameObject> _itemClones = new List<GameObject>();

	/// <summary>
	/// Slot positions before the centering offset, one per slot: the package row's, then the gift
	/// row's. Both are read once, when the controls are bound.
	/// </summary>
	private UnityEngine.Vector3[] OriginPosition = new Vector3[5];

	private UnityEngine.Vector3[] GiftOriginPosition = new Vector3[5];

	private bool _bDeleteMailAfterAppending;

	private const int MaxItemCount = 5;

	private EventDelegate.Callback _onFunction1;

	public Mail_MariPackageDlg()
	{
	}

	/// <summary>
	/// Each slot's original local position is saved here. SetPositionCenter always places a slot at
	/// saved origin plus offset, so offsets from repeated displays never add up.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<Mail_MariPackageDlg.Components>();
		for (int i = 0; i < 5; i++)
		{
			this.OriginPosition[i] = base.GetGameObject(Mail_MariPackageDlg.Components.PackList_01 + i).transform.localPosition;
			this.GiftOriginPosition[i] = base.GetGameObject(Mail_MariPackageDlg.Components.GiftList_01 + i).transform.localPosition;
		}
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(Mail_MariPackageDlg.Components.Back_Collider, new EventDelegate.Callback(this.OnClick_EmptySpace));
		base.BindEvent<UIButton>(Mail_MariPackageDlg.Components.Button_X, new EventDelegate.Callback(this.Click_Exit));
		base.BindEvent<UIButton>(Mail_MariPackageDlg.Components.Button_Wastebasket, new EventDelegate.Callback(this.Click_Wastebasket));
		base.BindEvent<UIButton>(Mail_MariPackageDlg.Components.Button_Lock, new EventDelegate.Callback(this.Click_Lock));
		// Both lock buttons toggle the same state; SetLockButton shows exactly one of them at a
		// time.
		base.BindEvent<UIButton>(Mail_MariPackageDlg.Components.Button_Unlock, new EventDelegate.Callback(this.Click_Lock));
		base.BindEvent<UIButton>(Mail_MariPackageDlg.Components.Button_PackMore, new EventDelegate.Callback(this.Click_PackMore));
		base.BindEvent<UIButton>(Mail_MariPackageDlg.Components.Button_Purchase, new EventDelegate.Callback(this.Click_Purchase));
		base.BindEvent<UIButton>(Mail_MariPackageDlg.Components.Button_GiftMore, new EventDelegate.Callback(this.Click_GiftMore));
		base.BindEvent<UIButton>(Mail_MariPackageDlg.Components.Button_Receive, new EventDelegate.Callback(this.Click_Receive));
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
	}

	/// <summary>
	/// Stores the title and contents first, because every click handler reads them later.
	/// </summary>
	public void SetMailPackageMail(MailContents_Shop contents, MailTitle_Shop title)
	{
		this._contents = contents;
		this._title = title;
		// IsKeep true shows Button_Lock and false shows Button_Unlock.
		this.SetLockButton(this._title.IsKeep);
		base.SetActive(Mail_MariPackageDlg.Components.Send_People, true);
		base.SetActive(Mail_MariPackageDlg.Components.MariPackage, true);
		base.SetActive(Mail_MariPackageDlg.Components.Button_Wastebasket, false);
		base.SetText(Mail_MariPackageDlg.Components.Label_MainTitle, this._title.title);
		// When contents.info is set, the sender texture is swapped for a fixed sprite and a fixed
		// localized name. Otherwise the sender widgets keep their current state.
		if (contents.info != null)
		{
			base.SetActive(Mail_MariPackageDlg.Components.Texture_Sender_Image, false);
			base.SetActive(Mail_MariPackageDlg.Components.Sprite_Sender_Image, true);
			base.SetSprite(Mail_MariPackageDlg.Components.Sprite_Sender_Image, "MariGold_pic");
			base.SetText(Mail_MariPackageDlg.Components.Label_Sender_Name, NTextManager.Instance.GetText("UI_QUEST_NPC_NAME_MARYGOLD"));
		}
		int textValue;
		// Up to three text keys fill, in order, the script label, the gift label and the package
		// label. One shared number fills a "{0}" placeholder in any of them.
		string[] localizeTexts = contents.GetLocalizeTexts(out textValue);
		if (localizeTexts.Length > 0)
		{
			string scriptText = NTextManager.Instance.GetText(localizeTexts[0]);
			// Texts without the placeholder are used as they are, so their braces never go through
			// string.Format.
			if (scriptText.Contains("{0}"))
			{
				base.SetText(Mail_MariPackageDlg.Components.Label_MariScript, string.Format(scriptText, textValue));
			}
			else
			{
				base.SetText(Mail_MariPackageDlg.Components.Label_MariScript, scriptText);
			}
		}
		if (localizeTexts.Length > 1)
		{
			string giftText = NTextManager.Instance.GetText(localizeTexts[1]);
			if (giftText.Contains("{0}"))
			{
				base.SetText(Mail_MariPackageDlg.Components.Label_GiftContents, string.Format(giftText, textValue));
			}
			else
			{
				base.SetText(Mail_MariPackageDlg.Components.Label_GiftContents, giftText);
			}
		}
		if (localizeTexts.Length > 2)
		{
			string packText = NTextManager.Instance.GetText(localizeTexts[2]);
			if (packText.Contains("{0}"))
			{
				base.SetText(Mail_MariPackageDlg.Components.Label_PackContents, string.Format(packText, textValue));
			}
			else
			{
				base.SetText(Mail_MariPackageDlg.Components.Label_PackContents, packText);
			}
		}
		UISprite receiveButton = base.GetControl<UISprite>(Mail_MariPackageDlg.Components.Button_Receive);
		UISprite purchaseButton = base.GetControl<UISprite>(Mail_MariPackageDlg.Components.Button_Purchase);
		if (purchaseButton != null)
		{
			// The purchase button is grayed once the mail is no longer billable; Click_Purchase
			// and Click_PackMore also return early in that case.
			purchaseButton.gray = !contents.IsBilling;
		}
		// Mails with attachments always show the gift row, and their receive button is active.
		// Without attachments the receive button is grayed, and the shop status decides which row
		// appears.
		if (this._title.hasAppendings)
		{
			this._onFunction1 = new EventDelegate.Callback(this.Send_Server_GetMailAppendings);
			base.SetActive(Mail_MariPackageDlg.Components.Package, false);
			base.SetActive(Mail_MariPackageDlg.Components.Gift, true);
			this.SetGiftInfo(contents.Appendings);
			if (receiveButton != null)
			{
				receiveButton.gray = false;
			}
		}
		else
		{
			if (receiveButton != null)
			{
				receiveButton.gray = true;
			}
			// With the shop off, the gift row is shown even when there are no attachments. An
			// empty Appendings list then hides all five gift slots.
			if (GameFramework.Instance.ShopStatus)
			{
				base.SetActive(Mail_MariPackageDlg.Components.Package, true);
				base.SetActive(Mail_MariPackageDlg.Components.Gift, false);
				// Stays 0 when parsing fails, without package info or for gift mails. Click_PackMore
				// and Click_Purchase use it to look up the package info.
				int.TryParse(contents.mailPackageInfo?.Info1.CASHPACK_KIND, out this._cashpackKind);
				this.SetPakageInfo(contents);
			}
			else
			{
				base.SetActive(Mail_MariPackageDlg.Components.Package, false);
				base.SetActive(Mail_MariPackageDlg.Components.Gift, true);
				this.SetGiftInfo(contents.Appendings);
			}
		}
	}

	/// <summary>
	/// Only acts when package info is present. Then it fills the two price labels and the details
	/// label, and draws the package row.
	/// </summary>
	private void SetPakageInfo(MailContents_Shop mailShop)
	{
		if (mailShop.mailPackageInfo != null)
		{
			string productCode = string.Empty;
			if (User.IsChina())
			{
				productCode = mailShop.mailPackageInfo.Info1.PRODUCTCODE_ANDROID;
			}
			else
			{
				productCode = mailShop.mailPackageInfo.Info1.PRODUCTCODE_ANDROID;
			}
			// A missing or non-numeric discount is taken as 0.
			int discount = 0;
			int.TryParse(mailShop.mailPackageInfo.Info1.PACKAGE_DISCOUNT, out discount);
			// The product code looks up the store entry that holds the price and currency. With no
			// entry, both price labels are set to empty text.
			LorrorixShopInfo shopInfo = NrTSingleton<User>.Instance.LorrorixShop.GetbyProductCode(productCode);
			if (shopInfo != null)
			{
				// The first label shows the price derived from the discount and the shown discount
				// price. The purchase label shows the shown discount price itself.
				base.SetText(Mail_MariPackageDlg.Components.Label_Sale_Buy_02, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetOriginPriceInfo(discount, shopInfo.ShowDiscountPrice, shopInfo.currency, false), shopInfo.currency_symbol, shopInfo.currency));
				base.SetText(Mail_MariPackageDlg.Components.Label_Purchase, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(shopInfo.ShowDiscountPrice, shopInfo.currency), shopInfo.currency_symbol, shopInfo.currency));
			}
			else
			{
				base.SetText(Mail_MariPackageDlg.Components.Label_Sale_Buy_02, string.Empty);
				base.SetText(Mail_MariPackageDlg.Components.Label_Purchase, string.Empty);
			}
			base.SetText(Mail_MariPackageDlg.Components.Label_PackMore, NTextManager.Instance.GetText("UI_COMMON_SEE_DETAIL"));
			this.SetMailPackageItemDisplay(mailShop.mailPackageInfo, null);
		}
	}

	/// <summary>
	/// Passing a non-null list, even an empty one, makes SetMailPackageItemDisplay use the gift
	/// controls.
	/// </summary>
	private void SetGiftInfo(List<PROTOCOL.COMMON.ITEM_INFO> appendings)
	{
		base.SetText(Mail_MariPackageDlg.Components.Label_GiftMore, NTextManager.Instance.GetText("UI_COMMON_SEE_DETAIL"));
		base.SetText(Mail_MariPackageDlg.Components.Label_Receive, NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_GIFT"));
		this.SetMailPackageItemDisplay(null, appendings);
	}

	/// <summary>
	/// Draws the gift row when gifts is non-null and the package row otherwise. It builds an item
	/// list, merges items that share an AddingType into one slot and centers the filled slots.
	/// Slots left unused are hidden.
	/// </summary>
	public void SetMailPackageItemDisplay(Assets.Scripts.Network.WAS.MailPackageInfoResponse mailPackageInfo, List<PROTOCOL.COMMON.ITEM_INFO> gifts)
	{
		UISprite[] gradeSprites = new UISprite[5];
		UISprite[] frameSprites = new UISprite[5];
		UISprite[] darkSprites = new UISprite[5];
		UILabel[] volLabels = new UILabel[5];
		// Collects the grade, frame, dark and volume widgets of the chosen row by slot index 0–4.
		for (int i = 0; i < 5; i++)
		{
			if (gifts != null)
			{
				gradeSprites[i] = base.GetControl<UISprite>(Mail_MariPackageDlg.Components.Sprite_GiftGrade_01 + i);
				frameSprites[i] = base.GetControl<UISprite>(Mail_MariPackageDlg.Components.Sprite_GiftFrame_01 + i);
				darkSprites[i] = base.GetControl<UISprite>(Mail_MariPackageDlg.Components.Sprite_GiftDark01 + i);
				volLabels[i] = base.GetControl<UILabel>(Mail_MariPackageDlg.Components.Label_GiftVol_01 + i);
			}
			else
			{
				gradeSprites[i] = base.GetControl<UISprite>(Mail_MariPackageDlg.Components.Sprite_PackGrade_01 + i);
				frameSprites[i] = base.GetControl<UISprite>(Mail_MariPackageDlg.Components.Sprite_PackFrame_01 + i);
				darkSprites[i] = base.GetControl<UISprite>(Mail_MariPackageDlg.Components.Sprite_PackDark01 + i);
				volLabels[i] = base.GetControl<UILabel>(Mail_MariPackageDlg.Components.Label_PackVol_01 + i);
			}
		}
		Mail_MariPackageDlg.Components nameLabelStart;
		Mail_MariPackageDlg.Components numberLabelStart;
		Mail_MariPackageDlg.Components iconStart;
		Mail_MariPackageDlg.Components listStart;
		UISprite[] grades;
		UISprite[] frames;
		UISprite[] darks;
		UILabel[] vols;
		UnityEngine.Vector3[] origins;
		if (gifts != null)
		{
			nameLabelStart = Mail_MariPackageDlg.Components.Label_Gift_Number_01;
			numberLabelStart = Mail_MariPackageDlg.Components.Label_Gift_Number_01;
			iconStart = Mail_MariPackageDlg.Components.Sprite_GiftIcon_01;
			listStart = Mail_MariPackageDlg.Components.GiftList_01;
			grades = gradeSprites;
			frames = frameSprites;
			darks = darkSprites;
			vols = volLabels;
			origins = this.GiftOriginPosition;
		}
		else
		{
			nameLabelStart = Mail_MariPackageDlg.Components.Label_Pack_Number_01;
			numberLabelStart = Mail_MariPackageDlg.Components.Label_Pack_Number_01;
			iconStart = Mail_MariPackageDlg.Components.Sprite_PackIcon_01;
			listStart = Mail_MariPackageDlg.Components.PackList_01;
			grades = gradeSprites;
			frames = frameSprites;
			darks = darkSprites;
			vols = volLabels;
			origins = this.OriginPosition;
		}
		int displayCount = 0;
		List<Item> items = new List<Item>();
		// Gift items come directly from the attachment list, one per entry, with no filtering.
		if (gifts != null)
		{
			for (int j = 0; j < gifts.Count; j++)
			{
				items.Add(new Item(gifts[j].ItemKind, gifts[j].ItemNum));
			}
		}
		else
		{
			// Any exception while parsing ends the parsing. Items found before it stay in the
			// list, and a null mailPackageInfo simply yields no items.
			try
			{
				string value = mailPackageInfo.Info2.VALUE;
				if (!string.IsNullOrEmpty(value))
				{
					// Example: "(1,1001,5),(1,1002,3)" splits on ')' into "(1,1001,5",
					// ",(1,1002,3" and an empty tail. The cleanup below turns each piece into
					// "1,1001,5" and "1,1002,3".
					string[] entries = value.Split(new char[]
					{
						')'
					});
					for (int k = 0; k < entries.Length; k++)
					{
						if (!string.IsNullOrEmpty(entries[k]))
						{
							string[] fields = entries[k].Replace(" ", string.Empty).Replace(",(", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty).Split(new char[]
							{
								','
							});
							int itemKind = 0;
							int itemNum = 0;
							// The second and third fields are kind and count; a piece with fewer
							// than three fields throws and ends the parse.
							int.TryParse(fields[1], out itemKind);
							int.TryParse(fields[2], out itemNum);
							// Entries with a zero, negative or unparsable kind or count are
							// dropped.
							if (itemKind > 0 && itemNum > 0)
							{
								items.Add(new Item(itemKind, itemNum));
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		// displayCount is capped at five slots and is counted before any merging.
		if (items.Count > 5)
		{
			displayCount = 5;
		}
		else
		{
			displayCount = items.Count;
		}
		// The first map totals Value2 × count for each non-zero AddingType. Example: one kind with
		// Value2 100 ×2 and another of the same type with Value2 50 ×3 give 350. The second map
		// records which types already have a slot.
		Dictionary<int, int> sumByAddingType = new Dictionary<int, int>();
		Dictionary<int, int> shownAddingTypes = new Dictionary<int, int>();
		for (int l = 0; l < items.Count; l++)
		{
			if (items[l] != null)
			{
				ItemInfoData itemInfoData = ItemInfo.Find(items[l].kind);
				if (itemInfoData != null && itemInfoData.AddingType != 0)
				{
					if (!sumByAddingType.ContainsKey(itemInfoData.AddingType))
					{
						sumByAddingType.Add(itemInfoData.AddingType, 0);
					}
					sumByAddingType[itemInfoData.AddingType] += itemInfoData.Value2 * items[l].num;
				}
			}
		}
		int skipped = 0;
		// m is the slot and index the item. skipped grows each time an item is merged away, so
		// later items move up into free slots.
		for (int m = 0; m < displayCount; m++)
		{
			int index = m + skipped;
			if (index >= items.Count)
			{
				break;
			}
			if (items[index] != null)
			{
				base.SetActive(listStart + m, true);
				// Shifts each slot by half a frame width for every empty slot. Example: frame
				// width 100 and 3 items give (5 − 3) × 50 = 100.
				float offsetX = frames[m].localSize.x / 2f * (5 - displayCount);
				this.SetPositionCenter(base.GetGameObject(listStart + m), origins[m], offsetX, 0f, 0f);
				ItemInfoData info = Datas.ItemInfo.Find(items[index].kind);
				if (info != null)
				{
					if (info.AddingType != 0)
					{
						if (!sumByAddingType.ContainsKey(info.AddingType))
						{
							continue;
						}
						// The first item of an AddingType claims the slot; later items of that
						// type step m back so the next item reuses this slot.
						if (!shownAddingTypes.ContainsKey(info.AddingType))
						{
							shownAddingTypes.Add(info.AddingType, info.Kind);
						}
						else
						{
							skipped++;
							m--;
							if (m < 0)
							{
								m = 0;
							}
							continue;
						}
						// Picks an item kind from the type and its total to draw the merged slot;
						// a zero result leaves the slot's grade, name and icon as they were.
						int sumItemKind = Datas.ItemInfo.GetItemByAddingTypeAndLimitValue(info.AddingType, sumByAddingType[info.AddingType]);
						if (sumItemKind == 0)
						{
							continue;
						}
						// Merged slots hide the number label and pass the summed value to the
						// grade update instead of a count.
						PublicUIMethod.UpdateSumItemGrade(sumItemKind, grades[m], vols[m], darks[m], sumByAddingType[info.AddingType]);
						base.SetText(nameLabelStart + m, NTextManager.Instance.GetText(info.Name));
						// The name text is set on this same numbered label just before it is
						// hidden here.
						base.SetActive(numberLabelStart + m, false);
						UIAtlas atlas = AtlasManager.Instance.Get(info.IconAtlas);
						if (atlas != null)
						{
							base.GetControl<UISprite>(iconStart + m).atlas = AtlasManager.Instance.Get(info.IconAtlas);
							base.SetSprite(iconStart + m, info.Icon);
						}
					}
					else
					{
						// Plain items show their own grade and their count with thousands
						// separators.
						PublicUIMethod.UpdateItemGrade(info.Kind, grades[m], vols[m], darks[m]);
						base.SetText(nameLabelStart + m, NTextManager.Instance.GetText(info.Name));
						base.SetActive(numberLabelStart + m, true);
						base.SetText(numberLabelStart + m, PublicUIMethod.ThousandSeparateString(items[index].num));
						UIAtlas iconAtlas = AtlasManager.Instance.Get(info.IconAtlas);
						if (iconAtlas != null)
						{
							base.GetControl<UISprite>(iconStart + m).atlas = AtlasManager.Instance.Get(info.IconAtlas);
							base.SetSprite(iconStart + m, info.Icon);
						}
					}
				}
			}
		}
		// Slots from displayCount to 4 are hidden so earlier contents do not remain visible.
		if (displayCount < 5)
		{
			for (int n = displayCount; n < 5; n++)
			{
				base.SetActive(listStart + n, false);
			}
		}
	}

	private void SetLockButton(bool isKeep)
	{
		base.SetActive(Mail_MariPackageDlg.Components.Button_Lock, isKeep);
		base.SetActive(Mail_MariPackageDlg.Components.Button_Unlock, !isKeep);
	}

	/// <summary>
	/// Sets the position from the saved origin, never from the current position, so the same offset
	/// gives the same result on every call.
	/// </summary>
	private void SetPositionCenter(GameObject obj, UnityEngine.Vector3 OriginPos, float x, float y, float z)
	{
		obj.transform.localPosition = new UnityEngine.Vector3(OriginPos.x + x, OriginPos.y + y, OriginPos.z + z);
	}

	/// <summary>
	/// Opens the store item list for this mail's package, but only while the mail is still
	/// billable.
	/// </summary>
	private void Click_PackMore()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		// Returns silently when the mailbox holds no package info for the stored kind, for example
		// when it stayed 0.
		Assets.Scripts.Network.WAS.MailPackageInfoResponse mailPackageInfo = NrTSingleton<User>.Instance.mailBox.GetMailPackageInfo(this._cashpackKind);
		if (mailPackageInfo == null)
		{
			return;
		}
		if (this._contents is MailContents_Shop)
		{
			MailContents_Shop contents = this._contents as MailContents_Shop;
			if (!contents.IsBilling)
			{
				return;
			}
			int packageKind = 0;
			int shopId = 0;
			int.TryParse(mailPackageInfo.Info1.PACKAGE_KIND, out packageKind);
			int.TryParse(mailPackageInfo.Info1.SHOP_ID, out shopId);
			// When PackageShop has no entry for this shop ID and package kind, the mail's package
			// info is passed to it before the store dialog opens.
			PackageShopItem packageItem = NrTSingleton<User>.Instance.PackageShop.GetbyKind(shopId, packageKind);
			if (packageItem == null)
			{
				NrTSingleton<User>.Instance.PackageShop.AddMailPakageInfo(mailPackageInfo);
			}
			StoreItemListDlg storeDlg = UIFormManager.Instance.GetUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root");
			// The mail ID is copied to a local so the purchase callback reports this mail even if
			// the dialog is later set to another one.
			long mailID = this._title.mailID;
			storeDlg.PackageKind = packageKind;
			storeDlg.ShopID = shopId;
			storeDlg.MailID = mailID;
			storeDlg.isFree = false;
			// On purchase success the mail is marked non-billable here and the billing state is
			// sent to the server for this mail ID.
			storeDlg.OnPurchaseSuccessCallback = delegate(Assets.Scripts.Network.WAS.PurchaseStatus purchaseStatus, string productId)
			{
				if (contents != null)
				{
					contents.IsBilling = false;
				}
				NrTSingleton<User>.Instance.SendGS_MAIL_BILLING_SET(mailID);
			};
			UIFormManager.Instance.OpenUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root", true);
		}
	}

	/// <summary>
	/// Opens the store item list in mail gift mode with no shop or package, handing it this mail's
	/// attachments.
	/// </summary>
	private void Click_GiftMore()
	{
		// Does nothing for mails without attachments, before the click sound would play.
		if (this._contents.Appendings.Count == 0 || !this._title.hasAppendings)
		{
			return;
		}
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		StoreItemListDlg storeDlg = UIFormManager.Instance.GetUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root");
		storeDlg.PackageKind = 0;
		storeDlg.ShopID = 0;
		storeDlg.isFree = false;
		storeDlg.isMailGift = true;
		storeDlg.MailID = this._title.mailID;
		storeDlg.Appendings = this._contents.Appendings;
		UIFormManager.Instance.OpenUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root", true);
	}

	/// <summary>
	/// Requests the attachments and grays the button right away, without waiting for a reply.
	/// </summary>
	private void Click_Receive()
	{
		if (this._contents.Appendings.Count == 0 || !this._title.hasAppendings)
		{
			return;
		}
		this.Send_Server_GetMailAppendings();
		UISprite receiveButton = base.GetControl<UISprite>(Mail_MariPackageDlg.Components.Button_Receive);
		if (receiveButton != null)
		{
			receiveButton.gray = true;
		}
	}

	/// <summary>
	/// Starts the purchase directly through the gold store dialog instead of opening the item list.
	/// The guards and the success callback are the same as in Click_PackMore.
	/// </summary>
	private void Click_Purchase()
	{
		if (this._contents is MailContents_Shop)
		{
			MailContents_Shop contents = this._contents as MailContents_Shop;
			if (!contents.IsBilling)
			{
				return;
			}
			// Uses the kind saved by SetMailPackageMail; a missing entry ends the click with no
			// feedback.
			Assets.Scripts.Network.WAS.MailPackageInfoResponse mailPackageInfo = NrTSingleton<User>.Instance.mailBox.GetMailPackageInfo(this._cashpackKind);
			if (mailPackageInfo == null)
			{
				return;
			}
			int packageKind = 0;
			int shopId = 0;
			int.TryParse(mailPackageInfo.Info1.PACKAGE_KIND, out packageKind);
			int.TryParse(mailPackageInfo.Info1.SHOP_ID, out shopId);
			PackageShopItem packageItem = NrTSingleton<User>.Instance.PackageShop.GetbyKind(shopId, packageKind);
			if (packageItem == null)
			{
				NrTSingleton<User>.Instance.PackageShop.AddMailPakageInfo(mailPackageInfo);
			}
			StoreGoldDlg storeDlg = UIFormManager.Instance.GetUIForm<StoreGoldDlg>("StoreGoldDlg", "UI Root");
			long billMailID = this._title.mailID;
			storeDlg.PurchasePacakage(shopId, packageKind, delegate(Assets.Scripts.Network.WAS.PurchaseStatus purchaseStatus, string productId)
			{
				if (contents != null)
				{
					contents.IsBilling = false;
				}
				NrTSingleton<User>.Instance.SendGS_MAIL_BILLING_SET(billMailID);
			});
		}
	}

	/// <summary>
	/// Closes without the click sound that Click_Exit plays.
	/// </summary>
	private void OnClick_EmptySpace()
	{
		this.Close();
	}

	private void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.Close();
	}

	/// <summary>
	/// Mails with attachments get a two-button prompt: delete now, or receive the attachments and
	/// set the delete-after-receiving flag. Kept mails get a plain confirmation. Any other mail is
	/// deleted at once.
	/// </summary>
	private void Click_Wastebasket()
	{
		if (this._title.hasAppendings)
		{
			PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("UI_MAIL_DELETE_GIFT_CONFIRM_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), new MessageBoxDlg.VoidDelegate(this.Send_Server_DeleteMail), NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_GIFT"), delegate
			{
				this.Send_Server_GetMailAppendings();
				this._bDeleteMailAfterAppending = true;
			}, MessageBoxDlg.DlgTypeFlag.TwoButton, null);
		}
		else if (this._title.IsKeep)
		{
			this.PopupDeleteBox();
		}
		else
		{
			this.Send_Server_DeleteMail();
		}
	}

	/// <summary>
	/// The button flip and the request both use the negation of IsKeep, and _title.IsKeep itself is
	/// not changed here.
	/// </summary>
	private void Click_Lock()
	{
		this.SetLockButton(!this._title.IsKeep);
		FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
		// The builder is read into fbb first and captured by the lambda; the request carries the
		// mail ID and the new keep state.
		NFlatBufferBuilder.SendBytes<GS_MAIL_KEEP_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_KEEP_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_KEEP_SET_ACK, () => GS_MAIL_KEEP_SET_REQ.CreateGS_MAIL_KEEP_SET_REQ(fbb, this._title.mailID, !this._title.IsKeep));
	}

	/// <summary>
	/// Sends a delete request for this one mail under its category, cast to a byte. The dialog
	/// closes right away without waiting for a reply.
	/// </summary>
	private void Send_Server_DeleteMail()
	{
		List<long> mailIds = new List<long>();
		mailIds.Add(this._title.mailID);
		HttpMail.Instance.RequestMailDeleteGet((byte)this._title.category, mailIds);
		this.Close();
	}

	/// <summary>
	/// Does nothing for mails without attachments; otherwise the request carries a one-element
	/// vector holding this mail's ID.
	/// </summary>
	private void Send_Server_GetMailAppendings()
	{
		if (this._title.hasAppendings)
		{
			NFlatBufferBuilder.SendBytes<GS_MAIL_APPENDING_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_APPENDING_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_APPENDING_GET_ACK, () => GS_MAIL_APPENDING_GET_REQ.CreateGS_MAIL_APPENDING_GET_REQ(NFlatBufferBuilder.FBB, GS_MAIL_APPENDING_GET_REQ.CreateMailIDVector(NFlatBufferBuilder.FBB, new long[]
			{
				this._title.mailID
			})));
		}
	}

	/// <summary>
	/// Shows the delete confirmation only when the message box form is found. Yes deletes the mail,
	/// and no callback is set for the second button.
	/// </summary>
	private void PopupDeleteBox()
	{
		MessageBoxDlg messageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
		if (messageBox != null)
		{
			messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("UI_MAIL_CONFIRM_DELETE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), new MessageBoxDlg.VoidDelegate(this.Send_Server_DeleteMail), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null, MessageBoxDlg.DlgTypeFlag.None, null);
			messageBox.Open();
		}
	}
}
