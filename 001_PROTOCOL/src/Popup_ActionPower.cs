/*
 * Popup for choosing action-power items and a use count. Init collects matching inventory items
 * into itemArray and prepares the infinite scroll grid with an empty data list. Open rebuilds the
 * grid from itemArray and jumps to the first entry. Centering an entry stores its info in
 * selectedInfo and moves the glow and visible name to that entry, while dragging clears every
 * glow. The use count lives in CurItemCount, kept between 1 and MaxItemCount by the minus and plus
 * buttons and by typed input.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DEFINE;

public class Popup_ActionPower : UIForm
{
	public enum Components
	{
		Back_Collider,
		Button_X,
		Button_Confirm,
		Label_Confirm,
		Button_Sprite_Minus,
		Button_Sprite_Plus,
		ScrollView,
		Grid_Acceleration,
		Slider_Timeleft,
		Slider_Timeleft_01,
		Label_TitleLeft,
		Label_ActionPower,
		Slider_Acceleration,
		Label_UseNum,
		Label_TitleAccel,
		Label_TimeAccel,
		Input_UseNum,
	}

	// 남은 시간
	UISlider sliderTimeLeft;
	// 소비 시간~
	UISlider sliderUsedTimeLeft;
	UIInput inputUseNum;

	ScrollGrid.InfinityGrid customGrid;

	// 현재 Acceleration
	UISlider sliderAcceleration;
    /// <summary>
    /// Info of the last centered grid item; it stays null until an entry is centered, which keeps
    /// Update_TimeProgress a no-op.
    /// </summary>
    AccelGridItemInfo selectedInfo;

	/// <summary>
	/// Upper bound for CurItemCount: the plus button and typed input clamp to it, and the slider
	/// position is computed from it.
	/// </summary>
	int MaxItemCount = 10;
	/// <summary>
	/// Starts at 1, and each handler that changes it keeps it at 1 or above.
	/// </summary>
	int CurItemCount = 1;
	/// <summary>
	/// Order here is the grid row order and also the index that GetFocusByKind jumps to.
	/// </summary>
	public List<Item> itemArray = new List<Item>();
    int needItemCount;
    int needStamina;

	public Squadron squadronInfo;

    private float ProgressRemainTime;

	UILabel actionPowerLabel;

	public Popup_ActionPower() { }

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		sliderTimeLeft = GetControl<UISlider>(Components.Slider_Timeleft);
		sliderUsedTimeLeft = GetControl<UISlider>(Components.Slider_Timeleft_01);
		sliderAcceleration = GetControl<UISlider>(Components.Slider_Acceleration);

		actionPowerLabel = GetControl<UILabel>(Components.Label_ActionPower);
		inputUseNum = GetControl<UIInput>(Components.Input_UseNum);
	}

	public override void BindUIEvents()
	{
		BindEvent<UIButton>(Components.Button_X, Click_X);
		BindEvent<UIButton>(Components.Button_Confirm, Click_Confirm);
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
		BindEvent<UISlider>(Components.Slider_Acceleration, OnSliderAcceleration);
		BindEvent<UIButton>(Components.Button_Sprite_Minus, Click_Sprite_Minus);
		BindEvent<UIButton>(Components.Button_Sprite_Plus, Click_Sprite_Plus);

		// The null check lets binding go on without the input field; Return submits, which routes
		// the typed value to OnSubmitRecruit.
		if (null != inputUseNum)
		{
			inputUseNum.onReturnKey = UIInput.OnReturnKey.Submit;
			EventDelegate.Add(inputUseNum.onSubmit, OnSubmitRecruit);
		}
	}

	/// <summary>
	/// Without a squadron, OnSliderAcceleration returns right after its sound.
	/// </summary>
	public void InitPopUp(Squadron info)
	{
		squadronInfo = info;
	}

	public override void Init()
	{
		base.Init();

		// itemArray is filled once per Init and read by Open, so items gained later appear only
		// after CollectItems runs again.
		CollectItems();

		customGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Acceleration);
		InitGrid();

		UIScrollViewEx uiScrollView = GetControl<UIScrollViewEx>(Components.ScrollView);
		// Any drag clears all glows; OnCenterCallback restores the glow on whichever entry becomes
		// centered.
		uiScrollView.onDragStarted = delegate
		{
			SetGlow_AllGridItem(false);
		};

    }

	public override void Open()
    {
        base.Open();

		// Rebuilds the rows on every open: ClearGrid empties the data, then one AccelGridItemInfo
		// per item is inserted.
		InfinityGrid_AddItem();
        customGrid.JumpOnTarget(0);
    }
    public override void CloseProcess()
	{
		base.CloseProcess();
	}

	public override void UIUpdate()
	{
		base.UIUpdate();

        Update_TimeProgress();
	}

	private void InitGrid()
    {
        // The template is renamed, given the AccelGridItem component that the GetComponent calls
        // on rows expect, and deactivated.
        customGrid._serializeInfo.item.name = "AccelGridItem";
        customGrid._serializeInfo.item.AddComponent<AccelGridItem>();
        customGrid._serializeInfo.item.SetActive(false);
        customGrid.AddOnCenterCallback(OnCenterCallback);

        // Starts empty; the real rows are inserted by InfinityGrid_AddItem.
        List<object> dataList = new List<object>();
        customGrid.Init(dataList, customGrid._serializeInfo.item);
    }

    private void ReLoadAcc_Info()
    {
        UIScrollViewEx uiScrollView = GetControl<UIScrollViewEx>(Components.ScrollView);
        uiScrollView.onDragStarted = delegate
        {
            SetGlow_AllGridItem(false);
        };

        InfinityGrid_AddItem();
        customGrid.JumpOnTarget(0);
    }

    private void Click_X()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<Popup_ActionPower>(); 
	}

    private void Click_Confirm(GameObject sender)
    {
        // Reports the click to the tutorial with this form's and the button's object names before
        // the request step.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);

            Send_Server_Acc_Req();
    }

	private void Send_Server_Acc_Req()
    {
    }

	private void Click_Sprite_Minus()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Example: at 1, Max(1, 0) keeps 1; plus mirrors this, so with MaxItemCount 10 a count of
        // 10 stays 10.
        CurItemCount = Math.Max(1, CurItemCount - 1);
        Set_AccelOwnCount(CurItemCount);
    }

	private void Click_Sprite_Plus()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		CurItemCount = Math.Min(MaxItemCount, CurItemCount + 1);
        Set_AccelOwnCount(CurItemCount);
    }

	private void OnSubmitRecruit()
	{
		int nValue = 0;
		// Non-numeric text becomes 0, which the clamp raises to 1. Example: typing 25 with
		// MaxItemCount 10 sets CurItemCount to 10 and rewrites both field and slider to 10. Typing
		// the current value changes nothing.
		if (int.TryParse(inputUseNum.value, out nValue) == false)
			nValue = 0;
		if (nValue != CurItemCount)
		{
			CurItemCount = Mathf.Clamp(nValue, 1, MaxItemCount);
			inputUseNum.value = string.Format("{0}", CurItemCount);
			sliderAcceleration.value = PublicUIMethod.SliderValueFrom1(CurItemCount, MaxItemCount);
            Set_AccelOwnCount(CurItemCount);
        }
	}

	private void OnSliderAcceleration()
    {
        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

        if (squadronInfo == null)
            return;
	}

	private void OnClick_EmptySpace()
	{
		UIFormManager.Instance.CloseUIForm<Popup_ActionPower>();
    }

	private void OnCenterCallback(GameObject centeredObject)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.NONE);

        // If any grid part is missing, it returns before touching the selection, glows or names.
        if (centeredObject == null || customGrid == null || customGrid._rollingObjManager == null || customGrid._rollingObjManager.RollingObjList == null)
            return;
        Update_AccelOwnCount(centeredObject.GetComponent<AccelGridItem>());

        SetGlow_AllGridItem(false);
        centeredObject.GetComponent<AccelGridItem>().SetGlow(true);

        // Only the centered row shows its item name; every other non-null row hides it.
        for (int i = 0; i < customGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (customGrid._rollingObjManager.RollingObjList[i] == null)
                continue;

            if (customGrid._rollingObjManager.RollingObjList[i]._obj == null)
                continue;

            if (centeredObject == customGrid._rollingObjManager.RollingObjList[i]._obj)
            {
                customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<AccelGridItem>().SetActiveItemName(true);
            }
            else
            {
                customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<AccelGridItem>().SetActiveItemName(false);
            }
        }

        OnSliderAcceleration();
    }

    private void SetGlow_AllGridItem(bool pState)
    {
        if (customGrid._rollingObjManager.RollingObjList.Count == 0)
            return;

        AccelGridItem accelGridItem = null;
        for (int i = 0; i < customGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (customGrid._rollingObjManager.RollingObjList[i] == null || customGrid._rollingObjManager.RollingObjList[i]._obj == null)
                continue;

            accelGridItem = customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<AccelGridItem>();
            // A row without AccelGridItem ends the whole pass, leaving the glow of later rows
            // unchanged.
            if (accelGridItem == null)
                return;

            accelGridItem.SetGlow(pState);
        }
    }

    public void IndexCalculationbyTime()
    {
    }

    public void GetFocusByKind(int Kind)
    {
        // Kind 0 means no specific item and goes to the first row; an unknown kind also lands on
        // index 0 because the index starts there.
        if (Kind == 0)
        {
            customGrid.JumpOnTarget(0);
            return;
        }
        
        int index = 0;
        for (int i = 0; i < itemArray.Count; i++)
        {
            if (itemArray[i].kind == Kind)
            {
                index = i;
                break;
            }
        }
        customGrid.JumpOnTarget(index);
        customGrid.JumpOnTarget(index);
    }

    public Item GetSelectedItemByKind(int Kind)
    {
        // Returns null for kind 0 or an empty list; an unknown kind returns the first item rather
        // than null.
        if (Kind == 0)
            return null;

        int index = 0;
        for (int i = 0; i < itemArray.Count; i++)
        {
            if (itemArray[i].kind == Kind)
            {
                index = i;
                break;
            }
        }

        return itemArray.Count > 0 ? itemArray[index] : null;
    }

    private void ClearGrid()
    {
        if (customGrid == null)
            return;

        // Removes every data entry, from index 0 through the grid's total data count.
        customGrid.RemoveRange(0, customGrid._dataManager._TotalDataCount);
    }

    private void InfinityGrid_AddItem()
    {
        if (customGrid == null)
            return;

        ClearGrid();

        List<object> dataList = new List<object>();
        dataList.Clear();

        AccelGridItemInfo accelGridItemInfo = null;
        for (int ii = 0; ii < itemArray.Count; ++ii)
        {
            accelGridItemInfo = new AccelGridItemInfo(itemArray[ii]);
            dataList.Add(accelGridItemInfo);
        }

        customGrid.InsertRange(0, dataList);
    }

    private bool IsValidInfo()
    {
        // Invalid when the slider is missing or no positive remaining time is set.
        if (sliderTimeLeft == null || ProgressRemainTime <= 0)
            return false;

        return true;
    }

    private void Update_TimeProgress()
    {
        if (selectedInfo == null)
            return;
    }

    /// <summary>
    /// Precondition: the centered object must carry AccelGridItem, since GetInfo is called on it
    /// without a null check.
    /// </summary>
    private void Update_AccelOwnCount(AccelGridItem pItem)
    {
        selectedInfo = pItem.GetInfo();
    }

    private void Set_AccelOwnCount(int count)
    {
    }

    /// <summary>
    /// Rebuilds itemArray from inventory items of the action-power item and use type, keeping only
    /// kinds with an ItemInfo entry under POPULATION; every path that completes returns true.
    /// </summary>
    public bool CollectItems()
    {
        itemArray.Clear();
        List<Item> pItem = NrTSingleton<Inventory>.Instance.GetItem(GameDefine.eITEM_TYPE.ACTION_POWER, GameDefine.eITEM_USE_TYPE.ACTION_POWER);
        for (int i = 0; i < pItem.Count; i++)
        {
            Datas.ItemInfoData item = Datas.ItemInfo.Find(pItem[i].kind, GameDefine.eRESOURCE_TYPE.POPULATION);
            if (item != null)
                itemArray.Add(pItem[i]);
        }

        return true;
    }
}
