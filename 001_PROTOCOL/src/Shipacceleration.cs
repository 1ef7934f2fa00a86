/*
 * A dialog for speeding up a ship group's field work with one of two items: kind 2800 in slot 0
 * and kind 2801 in slot 1. Each slot shows a gold purchase price. If the SHOP inventory holds that
 * kind with UseType 9, the slot shows the owned count and a Use button instead. SetTime supplies
 * the work's start and completion times. Each UIUpdate then refreshes the remaining-time label and
 * progress slider, and closes the dialog near completion. Buy and Use clicks check the group, gold
 * or item count, and work field before sending GS_WORK_FIELD_ACCELERATION_REQ. IsAccelationPending
 * and its stopwatch block repeat sends and hold the lock for at least BUTTON_DELAY_TIME ms. Close
 * clears the state through InitShipAcceleration.
 */
using UnityEngine;
using System;

using System.Collections.Generic;

public class Shipacceleration : UIForm
{
	public enum Components
	{
		Back_Collider,
		Button_X,
		Slider_Time,
		Label_LastTime,
		Sprite_Buff1,
		Sprite_Buff2,
		Label_BuffName1,
		Label_BuffName2,
		Label_ItemNum1,
		Label_ItemNum2,
		Label_Gold_01,
		Label_Gold_02,
		Button_Window1,
		Button_Window2,
		Button_Use1,
		Button_Use2,
		Button_Buy1,
		Button_Buy2,
		Label_Description1,
		Label_Description2,
		Sprite_Back1,
		Sprite_Back2,
		Label_ItemVol_01,
		Label_ItemVol_02,
		Sprite_Dark01,
		Sprite_Dark02,
	}

	/// <summary>
	/// Set while an acceleration request is in flight. Buy and Use clicks return without sending
	/// while it is true.
	/// </summary>
	private bool isAccelationPending = false;
	/// <summary>
	/// Marks a false set that came in before BUTTON_DELAY_TIME had passed. UpdateButtonDelayTime
	/// applies it later.
	/// </summary>
	private bool isAccelactionComplete = false;
	/// <summary>
	/// In milliseconds, compared against the stopwatch's ElapsedMilliseconds.
	/// </summary>
	private static readonly int BUTTON_DELAY_TIME = 1000;

	/// <summary>
	/// Compared with the value from PublicMethod.leftUTCDueDay, in the same unit.
	/// </summary>
	private static readonly int CLOSE_REMAIN_TIME = 3;

	public long StartTime = 0;
	public long CompleteTime = 0;
	public long TotalTime = 0;

	System.Diagnostics.Stopwatch swDelayOneSecond = new System.Diagnostics.Stopwatch();
	UISlider SliderTime;
	UILabel LabelLastTime;
	public TimeSpan timeSpan;

	/// <summary>
	/// Must be set to a positive value before any Buy or Use click does anything. Close puts it
	/// back to -1.
	/// </summary>
	public long ShipGroupID = -1;
	public int selectItemKind = -1;

	/// <summary>
	/// Setting true restarts the stopwatch and locks the buttons. A false set arriving within 1000
	/// ms, for example at 300 ms, is not applied. It only raises isAccelactionComplete, and the
	/// first UIUpdate after 1000 ms repeats the false set, which then passes.
	/// </summary>
	public bool IsAccelationPending { set {
			if (value) {
				swDelayOneSecond.Reset();
				swDelayOneSecond.Start();
			}

			if (value == false && swDelayOneSecond.ElapsedMilliseconds < BUTTON_DELAY_TIME) {
				isAccelactionComplete = true;
				return;
			}
			isAccelationPending = value;
		}
	}

	/// <summary>
	/// Index 0 goes with kind 2800 and the controls ending in 1. Index 1 goes with kind 2801 and
	/// the controls ending in 2.
	/// </summary>
	private ShipAccelerationContents[] shipAccelerationContents = new ShipAccelerationContents[2];
	private UISprite[] _gradeSprite = new UISprite[2];
	private UILabel[] _quantityLabel = new UILabel[2];
	private UISprite[] _backSprite = new UISprite[2];

	/// <summary>
	/// The gold price read by the last Buy click and sent in its request.
	/// </summary>
	private long spendGold = 0;
	/// <summary>
	/// The first completion time SetTime received while CompleteTime was 0. SetTime uses it to keep
	/// the slider's full span fixed after the completion time is moved forward.
	/// </summary>
	private long maxCompleteTime = 0;

	public override void BindUIControls()
	{
		// The contents are created before any binding so BindShipAccelerationContent has objects
		// to fill.
		for (int i = 0; i < 2; ++i)
		{
			shipAccelerationContents[i] = new ShipAccelerationContents();
		}
		base.BindUIControls();

		SliderTime = this.GetControl<UISlider>(Components.Slider_Time);
		LabelLastTime = this.GetControl<UILabel>(Components.Label_LastTime);

		this.BindControl<Components>();
		BindShipAccelerationContent();

		_gradeSprite[0] = this.GetControl<UISprite>(Components.Sprite_Back1);
		_gradeSprite[1] = this.GetControl<UISprite>(Components.Sprite_Back2);

		_quantityLabel[0] = this.GetControl<UILabel>(Components.Label_ItemVol_01);
		_quantityLabel[1] = this.GetControl<UILabel>(Components.Label_ItemVol_02);

		_backSprite[0] = this.GetControl<UISprite>(Components.Sprite_Dark01);
		_backSprite[1] = this.GetControl<UISprite>(Components.Sprite_Dark02);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Button_X, new EventDelegate.Callback (OnClick_Return));

		this.BindEvent<UIButton>(Components.Button_Window1, new EventDelegate.Callback (ClickWindow1));
		this.BindEvent<UIButton>(Components.Button_Window2, new EventDelegate.Callback (ClickWindow2));

		this.BindEvent<UIButton> (Components.Button_Use1, new EventDelegate.Callback (ClickUse1));
		this.BindEvent<UIButton> (Components.Button_Use2, new EventDelegate.Callback (ClickUse2));
		this.BindEvent<UIButton>(Components.Button_Buy1, new EventDelegate.Callback (ClickBuy1));
		this.BindEvent<UIButton>(Components.Button_Buy2, new EventDelegate.Callback (ClickBuy2));
		this.BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback (OnClick_EmptySpace));
	}

	public override void UIUpdate ()
	{
		base.UIUpdate();
		UpdateShipAccelerationTime();
		UpdateButtonDelayTime();
	}

	public override void Open ()
	{
		base.Open();

		// The controls are fetched again if they were not bound.
		if (SliderTime == null) SliderTime = this.GetControl<UISlider> (Components.Slider_Time);
		if (LabelLastTime == null) LabelLastTime = this.GetControl<UILabel>(Components.Label_LastTime);

		ShowShipAccelerationItemInfo();
		UpdateItemGrade();
	}

	public override void Close ()
	{
		base.Close();

		InitShipAcceleration ();
	}

	public void InitShipAcceleration()
	{
		ShipGroupID = -1;
		selectItemKind = -1;
		StartTime = 0;
		CompleteTime = 0;
		TotalTime = 0;
		spendGold = 0;
	}

	private void BindShipAccelerationContent()
	{
		// Adding i to the slot-1 enum value picks the slot-2 control. This needs each 1/2 pair to
		// stay next to each other, in that order, in Components.
		for (int i = 0; i < 2; i++) {
			shipAccelerationContents [i].BuffSprite = this.GetControl<UISprite>(Components.Sprite_Buff1 + i);
			shipAccelerationContents [i].BuffName = this.GetControl<UILabel>(Components.Label_BuffName1 + i);
			shipAccelerationContents [i].ItemNum = this.GetControl<UILabel>(Components.Label_ItemNum1 + i);
			shipAccelerationContents [i].UseButton = this.GetControl<UIButton> (Components.Button_Use1 + i);
			shipAccelerationContents [i].BuyButton = this.GetControl<UIButton> (Components.Button_Buy1 + i);
			shipAccelerationContents [i].LabelDescription = this.GetControl<UILabel>(Components.Label_Description1 + i);
		}
	}

	public void ShowShipAccelerationItemInfo()
	{
		// Default state for each slot: the Buy button and the gold price from Value6 are visible,
		// and the count and Use button are hidden.
		Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(2800);
		if (itemInfoData != null)
		{
			SetSprite (Components.Sprite_Buff1, itemInfoData.IconAtlas, itemInfoData.Icon);
			shipAccelerationContents[0].BuffName.text = ValtaNix.NTextManager.Instance.GetText(itemInfoData.Name);
			shipAccelerationContents[0].ItemNum.gameObject.SetActive(false);
			shipAccelerationContents[0].UseButton.gameObject.SetActive(false);
			shipAccelerationContents[0].BuyButton.gameObject.SetActive(true);
			SetText(Components.Label_Gold_01, string.Format("{0}", itemInfoData.Value6));
			shipAccelerationContents[0].LabelDescription.text = ValtaNix.NTextManager.Instance.GetText(itemInfoData.Instruction);
			_quantityLabel[0].text = ItemInfoDataExtensions.GetItemVolumnText(itemInfoData);
		}

		itemInfoData = Datas.ItemInfo.Find(2801);
		if (itemInfoData != null)
		{
			SetSprite (Components.Sprite_Buff2, itemInfoData.IconAtlas, itemInfoData.Icon);
			shipAccelerationContents[1].BuffName.text = ValtaNix.NTextManager.Instance.GetText(itemInfoData.Name);
			shipAccelerationContents[1].ItemNum.gameObject.SetActive(false);
			shipAccelerationContents[1].UseButton.gameObject.SetActive(false);
			shipAccelerationContents[1].BuyButton.gameObject.SetActive(true);
			SetText(Components.Label_Gold_02, string.Format("{0}", itemInfoData.Value6));
			shipAccelerationContents[1].LabelDescription.text = ValtaNix.NTextManager.Instance.GetText(itemInfoData.Instruction);
			_quantityLabel[1].text = ItemInfoDataExtensions.GetItemVolumnText(itemInfoData);
		}

		//인벤토리 아이템 갯수 적용
		List<Item> itemList = NrTSingleton<Inventory>.Instance.GetItems(DEFINE.GameDefine.eITEM_TYPE.SHOP, false);

		// A SHOP item of UseType 9 that matches a slot's kind switches that slot to show the count
		// and the Use button. If several entries share a kind, the last one sets the count.
		for (int i = 0; i < itemList.Count; i++)
		{
			if (itemList[i] == null)
				continue;

			Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(itemList[i].kind);
			if (itemInfo == null)
				continue;

			if (itemInfo.UseType == 9)
			{
				if (itemList [i].kind == 2800)
				{
					shipAccelerationContents [0].ItemNum.text = string.Format ("{0}", itemList [i].num);
					shipAccelerationContents[0].ItemNum.gameObject.SetActive(true);
					shipAccelerationContents[0].UseButton.gameObject.SetActive(true);
					shipAccelerationContents[0].BuyButton.gameObject.SetActive(false);
				}
				else if (itemList[i].kind == 2801)
				{
					shipAccelerationContents[1].ItemNum.text = string.Format ("{0}", itemList [i].num);
					shipAccelerationContents[1].ItemNum.gameObject.SetActive(true);
					shipAccelerationContents[1].UseButton.gameObject.SetActive(true);
					shipAccelerationContents[1].BuyButton.gameObject.SetActive(false);
				}
			}
		}
	}

	public void UpdateShipAccelerationTime ()
	{
		// Does nothing until SetTime has given a completion time. Close puts it back to 0, so
		// updates stop after closing.
		if (CompleteTime <= 0)
			return;
		
		float fRemain = PublicMethod.leftUTCDueDay(CompleteTime);
		// Close runs once the remaining time reaches CLOSE_REMAIN_TIME or less, and the return
		// skips the label and slider updates for that frame.
		if (fRemain <= CLOSE_REMAIN_TIME)
		{
			Close();
			return;
		}
		
		LabelLastTime.text = PublicMethod.TimeToString((long)fRemain); 

		// Progress is the elapsed share of TotalTime. A remaining time of 150 out of 300 gives
		// 0.5.
		SliderTime.value = 1.0f - fRemain / TotalTime;
	}

	private void UpdateButtonDelayTime()
	{
		// Applies a deferred false set once more than BUTTON_DELAY_TIME ms have passed since the
		// lock was taken, then clears the flag and stops the stopwatch.
		if (isAccelactionComplete && swDelayOneSecond.ElapsedMilliseconds > BUTTON_DELAY_TIME)
		{
			IsAccelationPending = false;
			isAccelactionComplete = false;
			swDelayOneSecond.Stop();
		}
	}


	/// <summary>
	/// TotalTime works out to maxCompleteTime minus startTime. Example: (100, 400) first gives max
	/// 400 and total 300. A later (100, 250) still gives 150 + 150 = 300, so a shortened completion
	/// shows as a jump in progress and not as a smaller span.
	/// </summary>
	public void SetTime(long startTime, long completeTime)
	{
		StartTime = startTime;
		if (CompleteTime == 0)
			maxCompleteTime = completeTime;
		CompleteTime = completeTime;
		TotalTime = CompleteTime - StartTime + (maxCompleteTime - CompleteTime);
	}

	public void ClickWindow1()
	{
		selectItemKind = 2800;
	}

	public void ClickWindow2()
	{
		selectItemKind = 2801;
	}

	void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		Close();
	}

	void OnClick_EmptySpace(){
		Close ();
	}

	/// <summary>
	/// Checks run in this order: group set, item data found, price positive, enough gold (with a
	/// warning), work field found, no request pending. Only after every check passes is the lock
	/// taken, so a failed check leaves the buttons free.
	/// </summary>
	public void ClickBuy1()
	{
		if (ShipGroupID <= 0)
		{
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		int itemKind = 2800;
		int itemCount = 0;

		Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find (itemKind);
		if (itemInfo == null)
			return;

		spendGold = itemInfo.Value6;

		if (spendGold <= 0)
		{
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		if (NrTSingleton<User>.Instance.Gold < spendGold)
		{	
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			PublicUIMethod.WarningEnoughGold();
			return;
		}

		FieldWorkInfo WorkField = NrTSingleton<Territory>.Instance.GetFieldWorkFromShipGroupIDX(ShipGroupID);
		if (WorkField == null)
		{
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		if (isAccelationPending) {
			return;
		}

		IsAccelationPending = true;

		// The delegate reads ShipGroupID and spendGold from the fields when it runs, not when it
		// is created. It sends an item count of 0 and the gold price, along with the work field's
		// start and end cells and the current gold.
		Func<object> funcRequest = delegate
		{
			var packet = PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_ACCELERATION_REQ.CreateGS_WORK_FIELD_ACCELERATION_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
				ShipGroupID, itemKind, 0, spendGold, WorkField.start_cell_X, WorkField.start_cell_Y, WorkField.end_cell_X, WorkField.end_cell_Y, NrTSingleton<User>.Instance.Gold,itemCount);
			return packet;
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_ACCELERATION_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_FIELD_ACCELERATION_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_FIELD_ACCELERATION_ACK, funcRequest, true);
	}

	/// <summary>
	/// Sets the enabled state of both Use and Buy buttons. The gray flag is changed only when
	/// enabling. Disabling leaves it as it is.
	/// </summary>
	void SetAccelButtonEnable(bool enable)
	{
		UIButton buttonUse1 = this.GetControl<UIButton>(Components.Button_Use1);
		UIButton buttonUse2 = this.GetControl<UIButton>(Components.Button_Use2);

		UIButton buttonBuy1 = this.GetControl<UIButton>(Components.Button_Buy1);
		UIButton buttonBuy2 = this.GetControl<UIButton>(Components.Button_Buy2);

		UISprite sprUse1 = this.GetControl<UISprite>(Components.Button_Use1);
		UISprite sprUse2 = this.GetControl<UISprite>(Components.Button_Use2);

		UISprite sprBuy1 = this.GetControl<UISprite>(Components.Button_Buy1);
		UISprite sprBuy2 = this.GetControl<UISprite>(Components.Button_Buy2);

		buttonUse1.isEnabled = enable;
		buttonUse2.isEnabled = enable;

		buttonBuy1.isEnabled = enable;
		buttonBuy2.isEnabled = enable;

		if (enable) {
			sprUse1.gray = false;
			sprUse2.gray = false;
			sprBuy1.gray = false;
			sprBuy2.gray = false;
		}
	}

	/// <summary>
	/// Does the same as ClickBuy1 for kind 2801, except that missing item data also plays the click
	/// sound.
	/// </summary>
	public void ClickBuy2()
	{
		if (ShipGroupID <= 0)
		{
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		int itemKind = 2801;
		int itemCount = 0;

		Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find (itemKind);
		if (itemInfo == null) {
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		spendGold = itemInfo.Value6;

		if (spendGold <= 0)
		{
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		if (NrTSingleton<User>.Instance.Gold < spendGold)
		{	
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			PublicUIMethod.WarningEnoughGold();
			return;
		}

		FieldWorkInfo WorkField = NrTSingleton<Territory>.Instance.GetFieldWorkFromShipGroupIDX(ShipGroupID);
		if (WorkField == null)
		{
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		if (isAccelationPending) {
			return;
		}

		IsAccelationPending = true;

		Func<object> funcRequest = delegate
		{
			var packet = PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_ACCELERATION_REQ.CreateGS_WORK_FIELD_ACCELERATION_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
				ShipGroupID, itemKind, 0, spendGold, WorkField.start_cell_X, WorkField.start_cell_Y, WorkField.end_cell_X, WorkField.end_cell_Y, NrTSingleton<User>.Instance.Gold,itemCount);
			return packet;
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_ACCELERATION_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_FIELD_ACCELERATION_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_FIELD_ACCELERATION_ACK, funcRequest, true);
	}

	/// <summary>
	/// Uses one owned item of kind 2800 and sends no gold. If GetItemKindNum reports fewer than
	/// one, an alarm popup opens and nothing is sent.
	/// </summary>
	public void ClickUse1()
	{
		if (ShipGroupID <= 0)
		{
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		int itemKind = 2800;
		int itemCount = 1;

		int checkInvenItemNum = 0;

		checkInvenItemNum = NrTSingleton<Inventory>.Instance.GetItemKindNum (itemKind);

		if (itemCount > checkInvenItemNum) {
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg> ("PopUpAlarmDlg", "UI Root", true);
			if (alarmDlg != null) {
				alarmDlg.Set (ValtaNix.NTextManager.Instance.GetText("ERROR_WORKSHOP_NOT_SELECTED_ITEM"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		FieldWorkInfo WorkField = NrTSingleton<Territory>.Instance.GetFieldWorkFromShipGroupIDX(ShipGroupID);
		if (WorkField == null)
		{
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		// This sound plays before the pending check, so a click blocked by an earlier request
		// still plays it.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_bottom_guild", AudioManager.ePlayType.OVERLAP, 0, 0, 1);

		if (isAccelationPending) {
			return;
		}

		IsAccelationPending = true;

		// Sends a count of 1, a gold amount of 0 and the owned count. The delegate reads
		// ShipGroupID when it runs.
		Func<object> funcRequest = delegate
		{
			var packet = PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_ACCELERATION_REQ.CreateGS_WORK_FIELD_ACCELERATION_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
				ShipGroupID, itemKind, itemCount, 0, WorkField.start_cell_X, WorkField.start_cell_Y, WorkField.end_cell_X, WorkField.end_cell_Y, NrTSingleton<User>.Instance.Gold,checkInvenItemNum);
			return packet;
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_ACCELERATION_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_FIELD_ACCELERATION_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_FIELD_ACCELERATION_ACK, funcRequest, true);
	}

	public void ClickUse2()
	{
		if (ShipGroupID <= 0)
		{
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		int itemKind = 2801;
		int itemCount = 1;

		int checkInvenItemNum = 0;

		// GetItemKindNum gives the starting count. A matching SHOP entry of UseType 9 below
		// replaces it, with the last match winning.
		checkInvenItemNum = NrTSingleton<Inventory>.Instance.GetItemKindNum (itemKind);

		//인벤토리 아이템 갯수 적용
		List<Item> itemList = NrTSingleton<Inventory>.Instance.GetItems(DEFINE.GameDefine.eITEM_TYPE.SHOP, false);
		
		for (int i = 0; i < itemList.Count; i++)
		{
			if (itemList[i] == null)
				continue;
			
			Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(itemList[i].kind);
			if (itemInfo == null)
				continue;
			
			if (itemInfo.UseType == 9 && itemList [i].kind == itemKind)
			{
				checkInvenItemNum = itemList [i].num;
			}
		}

		if (itemCount > checkInvenItemNum) {
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg> ("PopUpAlarmDlg", "UI Root", true);
			if (alarmDlg != null) {
				alarmDlg.Set (ValtaNix.NTextManager.Instance.GetText("ERROR_WORKSHOP_NOT_SELECTED_ITEM"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		FieldWorkInfo WorkField = NrTSingleton<Territory>.Instance.GetFieldWorkFromShipGroupIDX(ShipGroupID);
		if (WorkField == null)
		{
			PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
			return;
		}

		// Unlike ClickUse1, the sound here plays only after the pending check passes.
		if (isAccelationPending) {
			return;
		}

		IsAccelationPending = true;

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_bottom_guild", AudioManager.ePlayType.OVERLAP, 0, 0, 1);
		Func<object> funcRequest = delegate
		{
			var packet = PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_ACCELERATION_REQ.CreateGS_WORK_FIELD_ACCELERATION_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
				ShipGroupID, itemKind, itemCount, 0, WorkField.start_cell_X, WorkField.start_cell_Y, WorkField.end_cell_X, WorkField.end_cell_Y, NrTSingleton<User>.Instance.Gold,checkInvenItemNum);
			return packet;
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_WORK_FIELD_ACCELERATION_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_FIELD_ACCELERATION_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_FIELD_ACCELERATION_ACK, funcRequest, true);
	}

	void UpdateItemGrade ()
	{
	}
}
