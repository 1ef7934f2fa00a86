/*
 * Shows one grid row of up to four inventory slots, each with icon, owned count, grade background,
 * "new" marker and reward-box level. It also drives an extension window where the selected slot's
 * item is used with a chosen quantity. SetGridData stores the row's ItemGridItemInfo and
 * UpdateData paints the slots. A slot click records itemIndex, and Update_ExtensionWindowData then
 * resets MaxItemCount and CurItemCount, while UpdateResourceData caps AvailableCount by how much
 * the user can still take in. The slider, input field and plus/minus buttons all read and write
 * these three counters. The use button branches on item type to dialogs, confirmations or
 * SendUseItemPacket, which sends GS_ITEM_USE_REQ.
 */
using System.Collections.Generic;
using ValtaNix;
using UnityEngine;

public class ItemGridItem : InfinityGridItem
{
	/// <summary>
	/// Code adds a slot index (0-3) to the _0 members of several groups (Sprite_Dark0,
	/// Label_ItemVol_0, Sprite_ItemSelect_0, New0, Label_RewardBox_Lv_0), and GetItemControl casts
	/// an index straight to this enum. Each group's four members must therefore stay consecutive
	/// and in slot order, and Button_Item_0..3 must remain the first four values.
	/// </summary>
	public enum Components
	{
		Button_Item_0,
		Button_Item_1,
		Button_Item_2,
		Button_Item_3,
		Sprite_ItemImage_0,
		Sprite_ItemImage_1,
		Sprite_ItemImage_2,
		Sprite_ItemImage_3,
		Sprite_SelectFrame_0,
		Sprite_SelectFrame_1,
		Sprite_SelectFrame_2,
		Sprite_SelectFrame_3,
		Label_ItemNum_0,
		Label_ItemNum_1,
		Label_ItemNum_2,
		Label_ItemNum_3,
		Button_Ext,
		Label_ExtButtonTitle,
		Label_ItemTitle,
		Label_ItemExplanation,
		Slider_UseNum,
		Input_UseNum,
		Button_Sprite_Plus,
		Button_Sprite_Minus,
		TweenWindow,
		Sprite_ItemSelect_0,
		Sprite_ItemSelect_1,
		Sprite_ItemSelect_2,
		Sprite_ItemSelect_3,
		Sprite_Grade_0,
		Sprite_Grade_1,
		Sprite_Grade_2,
		Sprite_Grade_3,
		Label_ItemVol_0,
		Label_ItemVol_1,
		Label_ItemVol_2,
		Label_ItemVol_3,
		Sprite_Dark0,
		Sprite_Dark1,
		Sprite_Dark2,
		Sprite_Dark3,
		Label_HaveReource,
		New0,
		New1,
		New2,
		New3,
		Label_RewardBox_Lv_0,
		Label_RewardBox_Lv_1,
		Label_RewardBox_Lv_2,
		Label_RewardBox_Lv_3
	}

	/// <summary>
	/// Slot (0-3) whose item the extension window and the use button act on; it starts at 0 until a
	/// slot is clicked.
	/// </summary>
	private int itemIndex;

	/// <summary>
	/// True when the latest SetItemIndex picked a different slot than before. It is not the
	/// inventory "new" flag; Update_ExtensionWindow uses it to choose between opening the window
	/// and toggling it.
	/// </summary>
	private bool isNewItem;

	private UISlider sliderUseNum;

	private UIInput inputUserNum;

	/// <summary>
	/// Upper bound of the quantity slider and input. Update_ExtensionWindowData sets it to the
	/// owned count for multi-use items and to 1 otherwise.
	/// </summary>
	private int MaxItemCount = 10;

	/// <summary>
	/// Quantity that the use button sends. It is kept between 1 and MaxItemCount by the input
	/// handler and lowered to AvailableCount by UpdateResourceData.
	/// </summary>
	private int CurItemCount = 1;

	/// <summary>
	/// Largest quantity that can still be used given the user's current limits. UpdateResourceData
	/// recomputes it and falls back to MaxItemCount when the item has no such limit.
	/// </summary>
	private int AvailableCount;

	/// <summary>
	/// Tint applied to each filled slot's grade sprite after PublicUIMethod.UpdateItemGrade has
	/// run.
	/// </summary>
	private Color32 defaultColor = new Color32(84, 83, 78, byte.MaxValue);

	private ItemGridItemInfo info;

	/// <summary>
	/// Per-slot caches indexed 0-3, one entry for each of the four item buttons.
	/// </summary>
	private GameObject[] _newEffect = new GameObject[4];
	private UISprite[] _gradeSprite = new UISprite[4];
	private UILabel[] _quantityLabel = new UILabel[4];
	private UISprite[] _backSprite = new UISprite[4];
	private UILabel[] _RewardBoxLevelLabel = new UILabel[4];

	/// <summary>
	/// Fills sliderUseNum, inputUserNum and the per-slot arrays. BindEvents only hooks the submit
	/// handler when inputUserNum is set, and UpdateData indexes these arrays, so this has to run
	/// before either of them.
	/// </summary>
	public override void BindControls()
	{
		base.BindControls();
		
		BindControl<Components>();

		sliderUseNum = GetControl<UISlider>(Components.Slider_UseNum);
		inputUserNum = GetControl<UIInput>(Components.Input_UseNum);

		_gradeSprite[0] = GetControl<UISprite>(Components.Sprite_Grade_0);
		_gradeSprite[1] = GetControl<UISprite>(Components.Sprite_Grade_1);
		_gradeSprite[2] = GetControl<UISprite>(Components.Sprite_Grade_2);
		_gradeSprite[3] = GetControl<UISprite>(Components.Sprite_Grade_3);

		_quantityLabel[0] = GetControl<UILabel>(Components.Label_ItemVol_0);
		_quantityLabel[1] = GetControl<UILabel>(Components.Label_ItemVol_1);
		_quantityLabel[2] = GetControl<UILabel>(Components.Label_ItemVol_2);
		_quantityLabel[3] = GetControl<UILabel>(Components.Label_ItemVol_3);

		_backSprite[0] = GetControl<UISprite>(Components.Sprite_Dark0);
		_backSprite[1] = GetControl<UISprite>(Components.Sprite_Dark1);
		_backSprite[2] = GetControl<UISprite>(Components.Sprite_Dark2);
		_backSprite[3] = GetControl<UISprite>(Components.Sprite_Dark3);

		_RewardBoxLevelLabel[0] = GetControl<UILabel>(Components.Label_RewardBox_Lv_0);
		_RewardBoxLevelLabel[1] = GetControl<UILabel>(Components.Label_RewardBox_Lv_1);
		_RewardBoxLevelLabel[2] = GetControl<UILabel>(Components.Label_RewardBox_Lv_2);
		_RewardBoxLevelLabel[3] = GetControl<UILabel>(Components.Label_RewardBox_Lv_3);
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent<UIButton>(Components.Button_Sprite_Plus, OnClick_Plus);
		BindEvent<UIButton>(Components.Button_Sprite_Minus, OnClick_Minus);
		BindEvent<UIButton>(Components.Button_Item_0, OnClick_Button_Item_0);
		BindEvent<UIButton>(Components.Button_Item_1, OnClick_Button_Item_1);
		BindEvent<UIButton>(Components.Button_Item_2, OnClick_Button_Item_2);
		BindEvent<UIButton>(Components.Button_Item_3, OnClick_Button_Item_3);
		BindEvent<UIButton>(Components.Button_Ext, OnClick_Button_Ext);
		BindEvent<UISlider>(Components.Slider_UseNum, OnSliderUseNum);

		// Without an input control there is nothing to submit, so typed quantities are only
		// supported when the control is bound.
		if (null != inputUserNum)
		{
			// Pressing return submits the field, which fires OnSubmitUserNum. Passing false to
			// NGUI's EventDelegate.Add keeps the handler for every later submit instead of
			// removing it after the first one.
			inputUserNum.onReturnKey = UIInput.OnReturnKey.Submit;
			EventDelegate.Add(inputUserNum.onSubmit, OnSubmitUserNum, false);
		}
	}

	/// <summary>
	/// When the grid clears this row, only the cached per-slot effect references are dropped.
	/// </summary>
	public override void OnClear()
	{
		ReleaseEffect();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		// Element 1 of the grid data is expected to be the row's ItemGridItemInfo. Anything else
		// yields null, and the row keeps whatever it showed before, with no repaint.
		info = obj[1] as ItemGridItemInfo;
		if (info == null)
			return;

		UpdateData();
	}

	/// <summary>
	/// Programmatic slot selection. It returns early when the row's first slot is empty (kind &lt;=
	/// 0), whichever index is asked for.
	/// </summary>
	public void Click_Item(int index)
	{
		if (index < 0 || index > 4)
			return;
		if (info.items[0].kind <= 0)
			return;

		// SetItemIndex has to run first because it sets isNewItem, which Update_ExtensionWindow
		// reads to decide whether to open or toggle.
		SetItemIndex(index);
		Update_ExtensionWindow();
	}

	/// <summary>
	/// The index is cast straight to Components, so 0-3 return Button_Item_0..3; any other value
	/// returns some other control from the enum.
	/// </summary>
	public GameObject GetItemControl(int index)
	{
		return GetGameObject((Components)index);
	}

	public GameObject GetUseButton()
	{
		return GetGameObject(Components.Button_Ext);
	}

	public ItemGridItemInfo GetInfo()
	{
		return info;
	}

	//for using without index
	public void UpdateData(float sliderValue)
	{
		// UpdateData can refresh the extension window, which repositions the slider, so the
		// caller's slider value is applied afterwards to survive that reset.
		UpdateData();
		sliderUseNum.value = sliderValue;
	}

	/// <summary>
	/// First switches on all sixteen per-slot widgets, then clears every "new" and reward-box
	/// marker. It then hides the widgets of empty slots and fills in the rest, so a slot that was
	/// emptied since the last paint does not keep stale visuals.
	/// </summary>
	public void UpdateData()
	{
		SetActive(Components.Sprite_ItemImage_0, true);
		SetActive(Components.Label_ItemNum_0, true);
		SetActive(Components.Sprite_SelectFrame_0, true);
		SetActive(Components.Sprite_Grade_0, true);
		SetActive(Components.Sprite_ItemImage_1, true);
		SetActive(Components.Label_ItemNum_1, true);
		SetActive(Components.Sprite_SelectFrame_1, true);
		SetActive(Components.Sprite_Grade_1, true);
		SetActive(Components.Sprite_ItemImage_2, true);
		SetActive(Components.Label_ItemNum_2, true);
		SetActive(Components.Sprite_SelectFrame_2, true);
		SetActive(Components.Sprite_Grade_2, true);
		SetActive(Components.Sprite_ItemImage_3, true);
		SetActive(Components.Label_ItemNum_3, true);
		SetActive(Components.Sprite_SelectFrame_3, true);
		SetActive(Components.Sprite_Grade_3, true);

		// New, 보상 상자 오브젝트 초기화
		for (int i = 0; i < (int)Components.Sprite_Grade_3 - (int)Components.Sprite_Grade_0 + 1; ++i)
		{
			SetNewItem(i, false);
			SetRewardBoxItem(i, 0, false);
		}

		for (int i = 0; i < info.items.Length; ++i)
		{
			// The dark grade background and the volume label only appear for slots that hold an
			// item (kind > 0).
			SetActive((Components)((int)Components.Sprite_Dark0 + i), (info.items[i].kind > 0));
			SetActive((Components)((int)Components.Label_ItemVol_0 + i), (info.items[i].kind > 0));

			if (info.items[i].kind <= 0)
			{
				switch (i)
				{
				case 0:
					SetActive(Components.Sprite_ItemImage_0, false);
					SetActive(Components.Label_ItemNum_0, false);
					SetActive(Components.Sprite_Grade_0, false);
					break;
				case 1:
					SetActive(Components.Sprite_ItemImage_1, false);
					SetActive(Components.Label_ItemNum_1, false);
					SetActive(Components.Sprite_Grade_1, false);
					break;
				case 2:
					SetActive(Components.Sprite_ItemImage_2, false);
					SetActive(Components.Label_ItemNum_2, false);
					SetActive(Components.Sprite_Grade_2, false);
					break;
				case 3:
					SetActive(Components.Sprite_ItemImage_3, false);
					SetActive(Components.Label_ItemNum_3, false);
					SetActive(Components.Sprite_Grade_3, false);
					break;
				}

				SetActive((Components)((int)Components.Sprite_ItemSelect_0 + i), false);
			}
			else
			{
				// If no item table entry exists, the slot keeps its switched-on icon and count
				// widgets without new content, but its "new" marker is still updated below.
				Datas.ItemInfoData data = Datas.ItemInfo.Find(info.items[i].kind);
				if (data != null)
				{
					// 인벤토리 아이템 이미지 변경 (data.Icon -> Background 를 Atlas로)
					UIAtlas atlas = AtlasManager.Instance.Get(data.IconAtlas);

					switch (i)
					{
					case 0:
						if(atlas != null)
							SetSprite(Components.Sprite_ItemImage_0, atlas, data.Icon);
						SetText(Components.Label_ItemNum_0, PublicUIMethod.ThousandSeparateString(info.items[i].num));
						break;
					case 1:
						if (atlas != null)
							SetSprite(Components.Sprite_ItemImage_1, atlas, data.Icon);
						SetText(Components.Label_ItemNum_1, PublicUIMethod.ThousandSeparateString(info.items[i].num));
						break;
					case 2:
						if (atlas != null)
							SetSprite(Components.Sprite_ItemImage_2, atlas, data.Icon);
						SetText(Components.Label_ItemNum_2, PublicUIMethod.ThousandSeparateString(info.items[i].num));
						break;
					case 3:
						if (atlas != null)
							SetSprite(Components.Sprite_ItemImage_3, atlas, data.Icon);
						SetText(Components.Label_ItemNum_3, PublicUIMethod.ThousandSeparateString(info.items[i].num));
						break;
					}

					// Grade styling goes to the quantity label and dark background, with no grade
					// sprite passed. The grade sprite is instead reset to defaultColor just below.
					PublicUIMethod.UpdateItemGrade(data.Kind, null, _quantityLabel[i], _backSprite[i]);
					_gradeSprite[i].color = defaultColor;


					// Items that have a package label entry show a reward-box level badge; all
					// others have it hidden.
					Datas.PackageItemLabelData labelData = Datas.PackageItemLabel.Find(data.Kind);
					if (labelData != null)
					{
						SetRewardBoxItem(i, labelData.LabelLevel, true);
					}
					else
					{
						SetRewardBoxItem(i, 0, false);
					}
				}

				// The "new" marker and select highlight follow the inventory's own new flag for
				// this item kind.
				SetNewItem(i, NrTSingleton<Inventory>.Instance.IsNewItem(info.items[i].kind));
			}
		}

		// When the row's extension window is open, its contents are rebuilt so they match the
		// freshly painted slot data.
		if (GetInfinityGridItemInfo().IsExtension)
			Update_ExtensionWindowData();
	}

	/// <summary>
	/// Converts the slider position into a count and keeps the input field and caps in step. For
	/// example, with MaxItemCount 10 and AvailableCount 4, a drag to the count 7 sets CurItemCount
	/// to 7 and shows "7". UpdateResourceData then lowers CurItemCount to 4, and because 7 &gt; 4
	/// the slider is moved back to the position for 4 and the field shows "4".
	/// </summary>
	void OnSliderUseNum()
	{
		if (CurItemCount > MaxItemCount)
		{
			CurItemCount = MaxItemCount;
			sliderUseNum.value = 1f;
		}

		Mathf.Clamp(sliderUseNum.value, 0f, 1f);
		// The raw slider value is forwarded to MainItemDlg on every change, before it is checked
		// against any cap.
		SetSliderNum(sliderUseNum.value);

		int calcCount = PublicUIMethod.SliderCountFrom1(sliderUseNum.value, MaxItemCount);
		// Only a change in the whole-number count triggers the sound, the input update and the
		// resource recalculation, so small drags within one step do nothing.
		if (calcCount != CurItemCount)
		{
			CurItemCount = Mathf.Clamp(calcCount, 1, MaxItemCount);
			CurItemCount = calcCount;
			PublicSoundMethod.PlaySliderMoveing();
			GetControl<UIInput>(Components.Input_UseNum).value = string.Format("{0}", CurItemCount);

			// This recomputes AvailableCount for the selected item and updates the resource
			// preview label before the check below uses it.
			UpdateResourceData();

			if (calcCount > AvailableCount)
			{
				CurItemCount = AvailableCount;
				sliderUseNum.value = PublicUIMethod.SliderValueFrom1(CurItemCount, MaxItemCount);
				GetControl<UIInput>(Components.Input_UseNum).value = string.Format("{0}", CurItemCount);
			}
		}
	}

	/// <summary>
	/// Handles a typed quantity. A non-numeric entry parses to 0, which the clamp turns into 1; an
	/// entry of 25 with MaxItemCount 10 becomes 10. The field is then rewritten with the clamped
	/// value and the slider is moved to match.
	/// </summary>
	void OnSubmitUserNum()
	{
		int count = 0;
		// inputUserNum에 숫자 아닌 다른 값 들어오면 파싱실패하니까 0으로 넣어주자
		if (!int.TryParse(GetControl<UIInput>(Components.Input_UseNum).value, out count))
			count = 0;

		// Submitting the same number as the current count leaves the slider and the resource label
		// untouched.
		if (count != CurItemCount)
		{
			CurItemCount = Mathf.Clamp(count, 1, MaxItemCount);
			GetControl<UIInput>(Components.Input_UseNum).value = string.Format("{0}", CurItemCount);
			sliderUseNum.value = PublicUIMethod.SliderValueFrom1(CurItemCount, MaxItemCount);

			UpdateResourceData();
		}
	}

	/// <summary>
	/// Clicks on an empty slot are ignored. Otherwise the slot becomes the selection, its details
	/// open in MainItemPopupDlg, and the item-guide tutorial step is cleared. The handlers for
	/// slots 1-3 below differ only in the index.
	/// </summary>
	void OnClick_Button_Item_0()
	{
		if (info.items[0].kind <= 0)
			return;

		SetItemIndex(0);
		OnSelectItem();
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ITEMGUIDE, string.Empty, string.Empty);
	}

	void OnClick_Button_Item_1()
	{
		if (info.items[1].kind <= 0)
			return;

		SetItemIndex(1);
		OnSelectItem();
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ITEMGUIDE, string.Empty, string.Empty);
	}

	void OnClick_Button_Item_2()
	{
		if (info.items[2].kind <= 0)
			return;

		SetItemIndex(2);
		OnSelectItem();
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ITEMGUIDE, string.Empty, string.Empty);
	}

	void OnClick_Button_Item_3()
	{
		if (info.items[3].kind <= 0)
			return;

		SetItemIndex(3);
		OnSelectItem();
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ITEMGUIDE, string.Empty, string.Empty);
	}

	/// <summary>
	/// Hands the slider and both counts to a shared helper; no field of this class is changed here
	/// directly.
	/// </summary>
	void OnClick_Plus()
	{
		PublicUIMethod.SliderButtonPlus1(sliderUseNum, MaxItemCount, CurItemCount);
	}

	void OnClick_Minus()
	{
		PublicUIMethod.SliderButtonMinus1(sliderUseNum, MaxItemCount, CurItemCount);
	}

	/// <summary>
	/// Uses the selected slot's item. The tutorial step is cleared first, even when the item turns
	/// out not to be usable. Nothing happens unless the slot holds an item, the owned count is
	/// positive and the item can be used from the inventory. The item's type then decides whether a
	/// packet is sent at once, after a confirmation, or not at all.
	/// </summary>
	void OnClick_Button_Ext()
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ITEMGUIDE, string.Empty, string.Empty);

		Datas.ItemInfoData ItemInfo = Datas.ItemInfo.Find(info.items[itemIndex].kind);
		if (info.items[itemIndex].kind > 0
			&& info.items[itemIndex].num > 0
			&& ItemInfo.CanUseInInventory())
		{
			GameObject slotButton = null;
			switch (itemIndex)
			{
			case 0:
				slotButton = GetGameObject(Components.Button_Item_0);
				break;
			case 1:
				slotButton = GetGameObject(Components.Button_Item_1);
				break;
			case 2:
				slotButton = GetGameObject(Components.Button_Item_2);
				break;
			case 3:
				slotButton = GetGameObject(Components.Button_Item_3);
				break;
			}

			// An itemIndex outside 0-3 finds no slot button and ends the use attempt silently.
			if (null == slotButton)
				return;

			switch ((DEFINE.GameDefine.eITEM_TYPE)ItemInfo.Type)
			{
				default:
					bool bSendUseItem = true;
					// Items with Value1 9000 are first checked with Territory.IsUseShieldItem, and
					// fail with error 6040 when that returns false. If IsleStateShield is already
					// true, the immediate send is suppressed and the packet goes out only from the
					// confirmation dialog's OK button.
					if (ItemInfo.Value1 == 9000)
					{
						if (!NrTSingleton<Territory>.Instance.IsUseShieldItem())
						{
							PublicSoundMethod.PlayClickCommon();
							ErrorNetworkHandler.OnError(6040);
							return;
						}
						if (NrTSingleton<Territory>.Instance.IsleStateShield())
						{
							bSendUseItem = false;

							MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", UIFormManager.RootType.UIRoot);
							dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_ITEM_COMMON_CONFIRM_REPLACE_ALERT")
								, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
								, () => {
									// The lambda reads itemIndex and CurItemCount when OK is
									// pressed, not when the dialog opens, so a selection change in
									// between changes what is sent.
									SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
								}, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null);
						}
					}

					// For GainType 2 the item dialog is closed, and the stage switches to the
					// field when the user is allowed to move there. The use packet is still sent
					// afterwards when bSendUseItem is set.
					if (ItemInfo.GainType == 2)
					{
						UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");
						if(NrTSingleton<User>.Instance.CheckCanMoveToField(false))
							GameMain.Instance.ChangeStage(typeof(FieldStage));
					}
					if (bSendUseItem)
						SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
					break;
				// Lord items branch on Value1. Values 1 and 2 open the portrait and rename dialogs
				// without sending a packet. Value 4 asks before a field move request, 10, 14, 16,
				// 17 and 20 send the use packet directly, and 9 asks before a reset.
				case DEFINE.GameDefine.eITEM_TYPE.LORD:
				{
						if (ItemInfo.Value1 == 1)
						{
							PublicSoundMethod.PlayClickCommon();
							// The item dialog's close tween is skipped so it disappears right away
							// before the portrait dialog opens.
							UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", UIFormManager.RootType.UIRoot).IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
							UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");
							UIFormManager.Instance.OpenUIForm<LordPortraitDlg>("LordPortraitDlg", UIFormManager.RootType.UIRoot);
						}
						else if (ItemInfo.Value1 == 2)
						{
							PublicSoundMethod.PlayClickCommon();
							UIFormManager.Instance.OpenUIForm<LordReNameDlg>("LordReNameDlg", UIFormManager.RootType.UIRoot);
						}
						else if (ItemInfo.Value1 == 4) // 랜덤 텔레포트
						{
							PublicSoundMethod.PlayClickCommon();
							
							// While an assault is in progress the move is refused with error 6027
							// and no dialog opens.
							if(NrTSingleton<Territory>.Instance.IsAssaulting())
							{
								ErrorNetworkHandler.OnError(6027);
								PublicSoundMethod.PlayClickCommon();
								return;
							}

							// The owned count is captured now, while the user's gold is read only
							// when the request body is built. Both go into GS_FIELD_MOVE_ISLE_REQ
							// together with the item kind.
							int curItemCount = info.items[itemIndex].num;
							MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", UIFormManager.RootType.UIRoot);
							dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_RANDOM_TELEPORT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () =>
							{
								UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");
								if(NrTSingleton<User>.Instance.CheckCanMoveToField(true))
								{
									// The move request is registered as a field update callback
									// before the stage change, so it is sent once the field stage
									// raises eFieldOnUpdate rather than from the current stage.
									NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent((value) =>
									{
										// 요청
										FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_MOVE_ISLE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_MOVE_ISLE_ACK, () =>
										{
											return PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_REQ.CreateGS_FIELD_MOVE_ISLE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0, 0, ItemInfo.Kind, NrTSingleton<User>.Instance.Gold, curItemCount);
										});
									}, FieldEventType.eFieldOnUpdate);

									GameMain.Instance.ChangeStage(typeof(FieldStage));
									PublicSoundMethod.PlayItemGridItemUseing(info.items[itemIndex].kind);
								}
							}, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () =>
							{
								return;
							});
						}
						else if (ItemInfo.Value1 == 10)
						{
							// Both branches send the same packet. When the dice dialog is already
							// visible, the item dialog is also closed so the dice dialog is left
							// in front.
							GamblingDiceDlg_2 gamblingDlg = UIFormManager.Instance.GetUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2", UIFormManager.RootType.UIRoot);
							if (gamblingDlg.Visible)
							{
								SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
								UIFormManager.Instance.CloseUIForm<MainItemDlg>("MainItemDlg");
							}
							else
							{
								SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
							}
						}
						else if (ItemInfo.Value1 == 14)
						{
							SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
						}
						else if (ItemInfo.Value1 == 16)
						{
							SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
						}
						else if (ItemInfo.Value1 == 17)
						{
							SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
						}
						else if (ItemInfo.Value1 == 20)
						{
							SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
						}
						else if (ItemInfo.Value1 == 9)
						{
							// A reset is refused with an alarm popup when the lord is below level
							// 2 or no skill point has been spent, which is when remaining points
							// equal the total.
							if (NrTSingleton<User>.Instance.LORD.GetLevel() < 2 || NrTSingleton<User>.Instance.LORD.RemainSkillPoint() == NrTSingleton<User>.Instance.LORD.GetTotalSkillPoint())
							{
								PublicSoundMethod.PlayClickCommon();
								PopUpAlarmDlg popupDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", UIFormManager.RootType.UIRoot);
								popupDlg.Set(NTextManager.Instance.GetText("ERROR_ABILITYINFO_RESET_FAIL_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
							}
							else // 특성 초기화
							{
								// The reset packet goes out only from the OK button of the
								// confirmation box.
								MessageBoxDlg.VoidDelegate msgOkDelegate = () =>
								{
									SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
								};

								string TitleString = NTextManager.Instance.GetText("UI_ABILITYINFO_CONFRIM_RESET_TITLE");
								string strMessage = string.Format(NTextManager.Instance.GetText("UI_ABILITYINFO_CONFRIM_RESET"));
								string buttonLabel = NTextManager.Instance.GetText("UI_COMMON_CLEAR_SETTING");

								MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", UIFormManager.RootType.UIRoot);
								messageBoxDlg.Set(TitleString, strMessage, buttonLabel, msgOkDelegate, null, null);
							}
						}
					}
					break;
				// Cash items are handled only for UseType 1 with Value1 8, 9 or 10. Any other cash
				// item falls through this case without any feedback.
				case DEFINE.GameDefine.eITEM_TYPE.CASH:
					{
						if (ItemInfo.UseType == 1 && ItemInfo.Value1 == 8)
						{
							Datas.LordInfoData lordInfo = Datas.LordInfo.Find(NrTSingleton<User>.Instance.LORD.GetLevel());

							// When stamina is already at or above this level's StaminaDefault,
							// only a notice is shown and nothing is sent.
							if (NrTSingleton<User>.Instance.LORD.GetStamina() >= lordInfo.StaminaDefault)
							{ // 레드 포션 사용 조건 알림 메세지					
								PublicSoundMethod.PlayClickCommon();
								MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", UIFormManager.RootType.UIRoot);
								dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_LORD_STAMINA_IS_ALREADY_FULL"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null);
							}
							else
							{
								SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
							}
						}
						else if (ItemInfo.UseType == 1 && ItemInfo.Value1 == 9) // 펫찬스 카드
						{
							SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
						}
						else if (ItemInfo.UseType == 1 && ItemInfo.Value1 == 10) // 럭키 찬스
						{
							SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
						}
					}
					break;
				case DEFINE.GameDefine.eITEM_TYPE.BOX:
					{
						// UseType 4 boxes always send a quantity of 1, whatever the slider shows.
						if (ItemInfo.UseType == 4)
						{
							SendUseItemPacket(info.items[itemIndex].kind, 1, info.items[itemIndex].num, itemIndex);
						}
						else
						{
							int nItemInvenCount = NrTSingleton<Inventory>.Instance.GetItemNum(info.items[itemIndex].kind);
							if (0 < nItemInvenCount)
							{
								bool bHaveMine = false;
								Datas.ItemInfoData ItemBaseInfo = Datas.ItemInfo.Find(info.items[itemIndex].kind);
								if (ItemBaseInfo == null)
								{
									PublicSoundMethod.PlayClickCommon();
									return;
								}

								int nAlreadyUseItemKind = 0;
								string strAlreadyUseBuffCheck = string.Empty;
								// Finds the buff category the item belongs to. Items without a
								// city buff entry but with UseType 2 use the internal category 100
								// with the beginner supply description. Any other item without an
								// entry stops here with only a click sound.
								Datas.CityBuffInfoData CityBuffItemInfo = Datas.CityBuffInfo.GetCityBuffKindByItemKind(info.items[itemIndex].kind);
								if (CityBuffItemInfo == null)
								{
									if (ItemBaseInfo.UseType == 2)
									{
										nAlreadyUseItemKind = 100;
										strAlreadyUseBuffCheck = "CITY_BUFF_KIND_1_DESC";
									}
									else
									{
										PublicSoundMethod.PlayClickCommon();
										return;
									}
								}
								else
								{
									nAlreadyUseItemKind = CityBuffItemInfo.Kind;
									strAlreadyUseBuffCheck = CityBuffItemInfo.Comment;
								}

								// Category 100 gathers active works of both beginner supply
								// command types, while every other category looks at active city
								// buff works.
								List<PROTOCOL.COMMON.WORK_INFO> listBuff = null;
								if (nAlreadyUseItemKind == 100)
								{
									listBuff = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(DEFINE.GameDefine.eCOMMAND_TYPE.BUFF_BEGINNER_SUPPLY);
									List<PROTOCOL.COMMON.WORK_INFO> listBuff2 = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(DEFINE.GameDefine.eCOMMAND_TYPE.BUFF_BEGINNER_SUPPLY2);
									if (0 < listBuff2.Count)
										listBuff.AddRange(listBuff2);
								}
								else
								{
									listBuff = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(DEFINE.GameDefine.eCOMMAND_TYPE.CITY_BUFF);
								}							

								// Walks the active works to find a conflict and keeps the kind of
								// the last one found. In category 100 every active work counts;
								// for example, works of kind 501 and 502 end with alectKindItem
								// 502. In other categories a work conflicts when
								// GetHasCityBuffPosition matches it or its KIND is 0.
								int alectKindItem = 0;
								if (0 < listBuff.Count)
								{
									for (int j = 0; j < listBuff.Count; ++j)
									{
										if (nAlreadyUseItemKind == 100)
										{
											bHaveMine = true;
											alectKindItem = listBuff[j].KIND;
										}
										else
										{
											if (Datas.CityBuffInfo.GetHasCityBuffPosition(nAlreadyUseItemKind, listBuff[j].KIND))
											{
												bHaveMine = true;
												alectKindItem = listBuff[j].KIND;
											}
											else
											{
												if (listBuff[j].KIND == 0)
												{
													bHaveMine = true;
													alectKindItem = listBuff[j].KIND;
												}
											}
										}
									}
								}

								// With no conflict alectKindItem stays 0. The looked-up item is
								// only used to name the conflicting buff in the overlap message,
								// and an empty name is used when it is not found.
								Datas.ItemInfoData alertItemInfo = Datas.ItemInfo.Find(alectKindItem);
								if (!bHaveMine)
								{
									// CheckTimeAndLevel guards both paths, so a failed check stops
									// the use before any packet or dialog, with or without a
									// conflict.
									bool bResult = PublicUIMethod.CheckTimeAndLevel(nAlreadyUseItemKind, ItemInfo.Value4, ItemInfo.Value7, info.items[itemIndex].kind);
									if(!bResult)
									{
										PublicSoundMethod.PlayClickCommon();
										return;
									}
									SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
								}
								else
								{
									bool bResult = PublicUIMethod.CheckTimeAndLevel(nAlreadyUseItemKind, ItemInfo.Value4, ItemInfo.Value7, info.items[itemIndex].kind);
									if (!bResult)
									{
										PublicSoundMethod.PlayClickCommon();
										return;
									}
									MessageBoxDlg.VoidDelegate msgOkDelegate = () =>
									{
										SendUseItemPacket(info.items[itemIndex].kind, CurItemCount, info.items[itemIndex].num, itemIndex);
									};

									string TitleString = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
									// The overlap message is formatted with the new item's name,
									// the conflicting item's name, the new item's name again and
									// the buff category description, in that order.
									string strMessage =
										string.Format(NTextManager.Instance.GetText("CITY_BUFF_OVERLAP_ITEM_MESSAGE"),
										NTextManager.Instance.GetText(ItemInfo.Name),
										alertItemInfo != null ? NTextManager.Instance.GetText(alertItemInfo.Name) : string.Empty,
										NTextManager.Instance.GetText(ItemInfo.Name),
										NTextManager.Instance.GetText(strAlreadyUseBuffCheck));


									string buttonLabel01 = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
									string buttonLabel02 = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");

									MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", UIFormManager.RootType.UIRoot);
									messageBoxDlg.Set(TitleString, strMessage, buttonLabel01, msgOkDelegate, buttonLabel02, null);
								}
							}
						}
					}
					break;
				// Tank oil sends Value1 as the quantity instead of the slider count. When it
				// cannot be used, only the click sound plays.
				case DEFINE.GameDefine.eITEM_TYPE.TANK_OIL:
					{
						if( ItemInfo.CanUseInInventory() )
						{
							SendUseItemPacket(info.items[itemIndex].kind, ItemInfo.Value1, info.items[itemIndex].num, itemIndex);
						}
						else
						{
							PublicSoundMethod.PlayClickCommon();
						}
					}
					break;
				// Combine items send no packet; they open the combine dialog pre-set to the item
				// kind held in Value1.
				case DEFINE.GameDefine.eITEM_TYPE.ITEM_COMBINE:
					{
						int itemKind = ItemInfo.Value1;

						ItemCombineDlg combineDlg = UIFormManager.Instance.GetUIForm<ItemCombineDlg>("ItemCombineDlg", UIFormManager.RootType.UIRoot);
						if ( combineDlg != null )
						{
							PublicSoundMethod.PlayClickCommon();
							combineDlg.OpenWith(itemKind);
						}
					}
					break;
			}
		}
	}

	/// <summary>
	/// Takes the kind, the quantity to use, the owned count at click time and the slot index. With
	/// a slot index outside 0-3 there is no button to attach the effect to, so only a click sound
	/// plays and nothing is sent.
	/// </summary>
	void SendUseItemPacket(int kind, int count, int curItemCount, int itemIndex)
	{
		GameObject slotButton = null;
		switch (itemIndex)
		{
		case 0:
			slotButton = GetGameObject(Components.Button_Item_0);
			break;
		case 1:
			slotButton = GetGameObject(Components.Button_Item_1);
			break;
		case 2:
			slotButton = GetGameObject(Components.Button_Item_2);
			break;
		case 3:
			slotButton = GetGameObject(Components.Button_Item_3);
			break;
		}

		if (null == slotButton)
		{
			PublicSoundMethod.PlayClickCommon();
			return;
		}

		PublicSoundMethod.PlayItemGridItemUseing(kind);

		// The request expects GS_ITEM_USE_ACK in reply. Inside the builder the nested USE_ITEM
		// table is created before the GS_ITEM_USE_REQ that refers to it, as FlatBuffers requires
		// child tables to be finished before their parent.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_ACK, () =>
		{
			FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.USE_ITEM> offsetUseItem = PROTOCOL.FLATBUFFERS.USE_ITEM.CreateUSE_ITEM(FlatBuffers.NFlatBufferBuilder.FBB, kind, count, curItemCount);
			return PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ.CreateGS_ITEM_USE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, offsetUseItem);
		});

		// The used slot's button is handed to a visible MainItemDlg as its effect target; with the
		// dialog hidden, no effect target is set.
		MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", UIFormManager.RootType.UIRoot);
		if( null != mainItemDlg && mainItemDlg.Visible )
			mainItemDlg.effectgameObject = slotButton;
	}

	/// <summary>
	/// The slider value is applied after Click_Item because opening the extension window
	/// repositions the slider.
	/// </summary>
	public void OpenItem(int index, float sliderValue)
	{
		Click_Item(index);
		sliderUseNum.value = sliderValue;
	}

	/// <summary>
	/// Plays the click sound, records whether the selection moved to another slot, and tells
	/// MainItemDlg which item kind was clicked last. MainItemDlg is expected to exist here.
	/// </summary>
	void SetItemIndex(int pIndex)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
		if (itemIndex != pIndex)
			isNewItem = true;
		else
			isNewItem = false;

		itemIndex = pIndex;

		UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", UIFormManager.RootType.UIRoot).SetLastClickItemKind(info.items[pIndex].kind);
	}

	void SetSliderNum(float value)
	{
		UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", UIFormManager.RootType.UIRoot).SetSliderNum(value);
	}

	/// <summary>
	/// Choosing a different slot always opens and refills the window. Clicking the same slot
	/// toggles it: the first click opens, the second closes, the third opens again with freshly
	/// loaded data.
	/// </summary>
	void Update_ExtensionWindow()
	{
		if (isNewItem)
		{
			SetExtensionWindow(true, 0);
			Update_ExtensionWindowData();
		}
		else
		{
			if(ExtensionWindow.gameObject.activeSelf)
			{
				SetExtensionWindow(false, 0);
			}
			else
			{
				SetExtensionWindow(true, 0);
				Update_ExtensionWindowData();
			}
		}
	}

	/// <summary>
	/// The popup receives the selected slot's entry as is and is opened only if that form is
	/// available.
	/// </summary>
	void OnSelectItem()
	{
		MainItemPopupDlg mainItemPopupDlg = UIFormManager.Instance.GetUIForm<MainItemPopupDlg>("MainItemPopupDlg", UIFormManager.RootType.UIRoot);
		if (mainItemPopupDlg != null)
		{
			mainItemPopupDlg.SetItemInfoData(info.items[itemIndex]);
			mainItemPopupDlg.Open();
		}
	}

	/// <summary>
	/// Caps AvailableCount by what the user can still receive and lowers CurItemCount to that cap.
	/// It also fills the preview label with the total amount the chosen count would give. For
	/// example, with AvailableCount 3 and CurItemCount 5, CurItemCount becomes 3 and the label
	/// shows Value2 × 3. Items with no cap reset AvailableCount to MaxItemCount and hide the label.
	/// </summary>
	void UpdateResourceData()
	{
		Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(info.items[itemIndex].kind);

		if (itemInfo.Value1 == 1
			|| itemInfo.Value1 == 2
			|| itemInfo.Value1 == 3
			|| itemInfo.Value1 == 4) // 리소스 t, f, i, s 일 경우
		{
			// The room left in the depot, taken at the depot level that Territory reports for
			// building kind 9, decides how many resource items fit.
			int level = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(9);
			Datas.DepotInfoData depotinfo = Datas.DepotInfo.Find(level);

			long resource = 0;
			AvailableCount = MaxItemCount;
			if (itemInfo.Value1 == 1)
				resource = depotinfo.MaxFood - NrTSingleton<User>.Instance.Food;
			else if (itemInfo.Value1 == 2)
				resource = depotinfo.MaxIron - NrTSingleton<User>.Instance.Iron;
			else if (itemInfo.Value1 == 3)
				resource = depotinfo.MaxOil - NrTSingleton<User>.Instance.Oil;
			else if (itemInfo.Value1 == 4)
				resource = depotinfo.MaxSilver - NrTSingleton<User>.Instance.Silver;
			// SliderLimitedCount lowers AvailableCount from MaxItemCount, based on the amount each
			// item gives (Value2) and the room left.
			PublicUIMethod.SliderLimitedCount(itemInfo.Value2, resource, ref AvailableCount, 1);		// 최대 한계에 걸리면 다시 계산해준다
			CurItemCount = AvailableCount < CurItemCount ? AvailableCount : CurItemCount;

			SetActive(Components.Label_HaveReource, true);

			long total = itemInfo.Value2 * CurItemCount;
			SetText(Components.Label_HaveReource, NrTSingleton<Territory>.Instance.ToResourceFormat(itemInfo, total));
		}
		else if (itemInfo.Value1 == 8) // 스태미나
		{
			long amount = 0;
			AvailableCount = MaxItemCount;
            // Room for stamina is the lord's maximum stamina minus the current stamina.
            amount = NrTSingleton<User>.Instance.LORD.GetMaxStamina() - NrTSingleton<User>.Instance.LORD.GetStamina();
            PublicUIMethod.SliderLimitedCount(itemInfo.Value2, amount, ref AvailableCount, 1);		// 최대 한계에 걸리면 다시 계산해준다
			CurItemCount = AvailableCount < CurItemCount ? AvailableCount : CurItemCount;

			int total = itemInfo.Value2 * CurItemCount;

			SetActive(Components.Label_HaveReource, true);
			SetText(Components.Label_HaveReource, PublicUIMethod.ToStaminaFormat(itemInfo, total));
		}
		else if (itemInfo.Value1 == 10 && itemInfo.Type == (int)DEFINE.GameDefine.eITEM_TYPE.LORD)
		{
			long count = 0;
			AvailableCount = MaxItemCount;

			Datas.GamblinghouseData charge = Datas.Gamblinghouse.Find(1);
			// Dice plays still open are MaxPlayCount minus plays made and free plays, with each
			// item counting as one play.
			count = charge.MaxPlayCount - NrTSingleton<User>.Instance.GambleData.DicePlayCount - NrTSingleton<User>.Instance.GambleData.DiceFreeCount;

			PublicUIMethod.SliderLimitedCount(1, count, ref AvailableCount, 1); // 최대 한계에 걸리면 다시 계산해준다
			CurItemCount = AvailableCount < CurItemCount ? AvailableCount : CurItemCount;

			SetActive(Components.Label_HaveReource, true);
			SetText(Components.Label_HaveReource, PublicUIMethod.ToGambleFreeItemFormat(CurItemCount));
		}
        else if (itemInfo.Value1 == 20 && itemInfo.Type == (int)DEFINE.GameDefine.eITEM_TYPE.LORD)
        {
			AvailableCount = MaxItemCount;

			// Each challenge gate item counts as one charge, limited by the charges the gate info
			// still allows.
			PublicUIMethod.SliderLimitedCount(1, NrTSingleton<User>.Instance.ChallengeGateInfo.CharableCount(), ref AvailableCount, 1);
			CurItemCount = AvailableCount < CurItemCount ? AvailableCount : CurItemCount;

			SetActive(Components.Label_HaveReource, true);
			SetText(Components.Label_HaveReource, PublicUIMethod.ToChallengeGateFormat(CurItemCount));
		}
        else
        {
            AvailableCount = MaxItemCount;
			SetActive(Components.Label_HaveReource, false);
        }
    }

    /// <summary>
    /// Rebuilds the extension window for the selected slot. Multi-use items get MaxItemCount equal
    /// to the owned count, and the slider target is that full count unless the item defaults to
    /// one. For example, owning 7 gives MaxItemCount 7 and a target of 7, or 0 for default-one
    /// items. Single-use items get MaxItemCount 1, and the quantity controls show only for usable
    /// items with a maximum above 1.
    /// </summary>
    void Update_ExtensionWindowData()
	{
		Datas.ItemInfoData itemCountInfo = Datas.ItemInfo.Find(info.items[itemIndex].kind);

		int setValuePersent = 0;

		//슬라이더인지 확인한다.
		if (itemCountInfo.CanMultiUseInInventory())
		{
			MaxItemCount = info.items[itemIndex].num;
			CurItemCount = 1;
			if(false == itemCountInfo.IsDefaultOneInventory())
				setValuePersent = MaxItemCount;

		}
		else
		{
			MaxItemCount = 1;
			CurItemCount = 1;
		}

		GetControl<UIInput>(Components.Input_UseNum).value = string.Format("{0}", CurItemCount);

		if(null != sliderUseNum && itemCountInfo.CanUseInInventory())
		{
			if (MaxItemCount > 1)
			{
				sliderUseNum.value = 0f;
				SetActive(Components.Slider_UseNum, true);
				SetActive(Components.Input_UseNum, true);
				SetActive(Components.Button_Sprite_Minus, true);
				SetActive(Components.Button_Sprite_Plus, true);
			}
			else
			{
				sliderUseNum.value = 0f;
				// 핸들러 삭제
				SetActive(Components.Slider_UseNum, false);
				SetActive(Components.Input_UseNum, false);
				SetActive(Components.Button_Sprite_Minus, false);
				SetActive(Components.Button_Sprite_Plus, false);
			}
		}
		else
		{
			// 핸들러 삭제
			SetActive(Components.Slider_UseNum, false);
			SetActive(Components.Input_UseNum, false);
			SetActive(Components.Button_Sprite_Minus, false);
			SetActive(Components.Button_Sprite_Plus, false);
		}

		SetText(Components.Label_ItemTitle, NTextManager.Instance.GetText(itemCountInfo.Name));

		string strTranslation = string.Empty;
		// Package items with kind of at least 1000000 whose instruction key starts with
		// CASHPACKAGE_KIND use the key with "_01" appended. The exception is a device MCC of "450"
		// outside the China check, which keeps the plain key.
		if (itemCountInfo.Kind >= 1000000 && itemCountInfo.Instruction.StartsWith("CASHPACKAGE_KIND")) {
			if (User.IsChina())
				strTranslation = itemCountInfo.Instruction + "_01";
            else if (Dradevo.Common.GetDeviceMCC() == "450")
                strTranslation = itemCountInfo.Instruction;
            else
                strTranslation = itemCountInfo.Instruction + "_01";
        } else {
			strTranslation = itemCountInfo.Instruction;
		}
		SetText(Components.Label_ItemExplanation, NTextManager.Instance.GetText(strTranslation));

		// The use button appears only for a filled slot with a positive owned count whose item can
		// be used from the inventory.
		if (info.items[itemIndex].kind > 0
			&& info.items[itemIndex].num > 0
			&& itemCountInfo.CanUseInInventory())
		{
			SetActive(Components.Button_Ext, true);
		}
		else
		{
			SetActive(Components.Button_Ext, false);
		}

		
		
		// The button's gray look and enabled state are reset every time, so a grayed state left
		// over from a tank oil slot does not carry over to another item.
		UISprite controlIcon = GetControl<UISprite>(Components.Button_Ext);
		if (controlIcon != null)
			controlIcon.gray = false;
		UIButton control = GetControl<UIButton>(Components.Button_Ext);
		if (control != null)
			control.enabled = true;

		if (itemCountInfo.Type == (int)DEFINE.GameDefine.eITEM_TYPE.TANK_OIL)
		{
			// Tank oil gets a grayed, disabled button when IsSelfConsumable rejects the
			// inventory's current count of that kind.
			bool isGray = !itemCountInfo.IsSelfConsumable(NrTSingleton<Inventory>.Instance.GetItemNum(info.items[itemIndex].kind));

			if (controlIcon != null)
				controlIcon.gray = isGray;
			if (control != null)
				control.enabled = !isGray;
		}

		// Exactly one selection frame is shown, the one for itemIndex; the other three are hidden.
		SetActive(Components.Sprite_SelectFrame_0, false);
		SetActive(Components.Sprite_SelectFrame_1, false);
		SetActive(Components.Sprite_SelectFrame_2, false);
		SetActive(Components.Sprite_SelectFrame_3, false);

		switch (itemIndex)
		{
		case 0:
			SetActive(Components.Sprite_SelectFrame_0, true);
			break;
		case 1:
			SetActive(Components.Sprite_SelectFrame_1, true);
			break;
		case 2:
			SetActive(Components.Sprite_SelectFrame_2, true);
			break;
		case 3:
			SetActive(Components.Sprite_SelectFrame_3, true);
			break;
		}

		// Caps must be known before the slider is positioned, because UpdateResourceData can lower
		// CurItemCount and AvailableCount.
		UpdateResourceData();

		if(null != sliderUseNum && itemCountInfo.CanUseInInventory())
		{
			// Places the slider at the starting target computed above, which is the full owned
			// count or the position for 0 on default-one items.
			sliderUseNum.value = PublicUIMethod.SliderValueFrom1(setValuePersent, MaxItemCount);
		}		
	}

	public void CloseExtWnd()
	{
		if (ExtensionWindow != null)
			SetExtensionWindow(false, 0);
	}
	
	/// <summary>
	/// Only clears the cached references; the referenced objects themselves are left untouched.
	/// </summary>
	void ReleaseEffect()
	{
		for (int i = 0; i < _newEffect.Length; ++i)
		{
			if (_newEffect[i] != null)
				_newEffect[i] = null;
		}
	}

	// NEW 오브젝트 설정
	void SetNewItem(int index, bool isnew)
	{
		// The select highlight and the "new" marker share one flag and are found by adding the
		// slot index to their _0 members.
		SetActive((Components)((int)Components.Sprite_ItemSelect_0 + index), isnew);
		SetActive((Components)((int)Components.New0 + index), isnew);
	}

	// 보상 상자 오브젝트 설정
	void SetRewardBoxItem(int index, int level, bool isShow)
	{
		// The level text is written only when the badge is shown, using the localized level
		// format; a hidden badge keeps its old text.
		SetActive((Components)((int)Components.Label_RewardBox_Lv_0 + index), isShow);

		if (isShow && _RewardBoxLevelLabel[index] != null)
		{
			_RewardBoxLevelLabel[index].text = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), level);
		}
	}
}
