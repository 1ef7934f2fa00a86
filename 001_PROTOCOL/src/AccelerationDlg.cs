/*
 * A Unity UI dialog that lets the player spend accelerator items or gold to shorten one
 * in-progress work entry: a building job, a carrier job or a unit job. One of the Set… methods
 * first resets the shared fields, reads the WORK_INFO from Territory and calls CollectItems to
 * fill itemArray. Open then builds the grid from itemArray and jumps to a suggested entry through
 * IndexCalculationbyTime. Centering a grid entry sets selectedInfo and the usable count, UIUpdate
 * refreshes the time labels every frame, and Click_Confirm sends the acceleration request.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using PROTOCOL.GAME.ID;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;

public class AccelerationDlg : UIForm
{

	/// <summary>
	/// Text field for typing the count. OnSubmitRecruit reads it and then clamps the typed value
	/// into 1.._MaxItemCount.
	/// </summary>
	private UIInput inputUseNum;
    /// <summary>
    /// Scrolling item list. Each data entry wraps one itemArray element at the same index, which
    /// GetFocusByKind relies on.
    /// </summary>
    private ScrollGrid.InfinityGrid customGrid;
    private UISlider sliderAcceleration;
	/// <summary>
	/// Entry currently centered in the grid. It stays null until OnCenterCallback runs, so most
	/// count and time methods return early or depend on it being set.
	/// </summary>
	private AccelGridItemInfo selectedInfo;
    /// <summary>
    /// Upper bound for the count. Update_AccelOwnCount recomputes it from the owned quantity and
    /// the remaining time, and it is also the slider's step count.
    /// </summary>
    private int _MaxItemCount = 10;         // 최대 약물 개숫
    /// <summary>
    /// Count that will be sent. The minus, plus, slider and text paths keep it within
    /// 1.._MaxItemCount, but Update_AccelOwnCount can set it to 0 when the computed maximum is 0.
    /// </summary>
    private int _CurItemCount = 1;          // 사용할 약물 개숫
    public enum RepairAcc : int
    {
        RepairACC_None,
        /// <summary>
        /// 함선
        /// </summary>
        Ship_RepairACC,

        /// <summary>
        /// 1개 단대
        /// </summary>
        Squadron_RepairACC,
    }

    /// <summary>
    /// 즉시완료, 지금즉시 완료 쓰이는 변수 정리
    /// 
    /// _CompleteUTCTime : cur group utc time
    /// SaveCompleteTime : build complete utc time
    /// _AdjustUTCTime : speed up item's remaind time
    /// </summary>
    long _CompleteUTCTime;
    long _AdjustUTCTime;

    int _buildingKind;
    short _buildingPosIndex;
    /// <summary>
    /// Value of leftUTCDueDay for _CompleteUTCTime. It is recomputed every frame, and once it
    /// reaches 0 or below UIUpdate closes the dialog.
    /// </summary>
    long _ProgressRemainTime;
    /// <summary>
    /// Start-to-completion span. For buildings it is measured against SaveCompleteTime, so it stays
    /// tied to the first completion time this instance saw.
    /// </summary>
    float _ProgressTotalTime;
    /// <summary>
    /// Set only by SetUnit_ByWorkID, from SHIP_ID for repair commands or TARGET_IDX for teleport
    /// bomb commands, and 0 otherwise. A value above 0 also selects the unit branch in UpdateData.
    /// </summary>
    long _SelcetedUintID;
	/// <summary>
	/// SHIP_ID of a carrier job. A value above 0 selects the carrier branch in UpdateData and is
	/// sent with the request.
	/// </summary>
	long _SelcetedCarrierID;
    public PROTOCOL.COMMON.WORK_INFO _workInfo; // 연구, 건설 그림정보

    const int ConstItemKindGold = 5;      		// 골드 아이템 번호 5 표 참고

	/// <summary>
	/// Member names used as keys by BindControl, GetControl and BindEvent to reach the prefab's
	/// controls.
	/// </summary>
	public enum Components : int
	{
		Back_Collider,
		Button_X,
        Button_Confirm,

        Label_Confirm,

        Button_Sprite_Minus,
        Button_Sprite_Plus,

        ScrollView,
        Grid_Acceleration,

        Label_TitleLeft,
        Label_TimeLeft,

        Slider_Acceleration,

        Label_UseNum,

        Label_TitleAccel,
        Label_TimeAccel,

		Input_UseNum,
    }

	UILabel _timeLabel;

	/// <summary>
	/// Becomes true the first time SetBuilding_PosIndex succeeds. Nothing in this class sets it
	/// back, so SaveCompleteTime keeps the first completion time.
	/// </summary>
	bool isInit = false;
	long SaveCompleteTime;

	/// <summary>
	/// Optional callback run from Close_End, after the base close work is done.
	/// </summary>
	public EventDelegate.Callback _PrevUIFormShow;

    public override void BindUIControls()
    {
        base.BindUIControls();

		this.BindControl<Components> ();

		// Cached because several methods write the slider value and numberOfSteps directly.
		sliderAcceleration = GetControl<UISlider>(Components.Slider_Acceleration);
        _timeLabel = GetControl<UILabel>(Components.Label_TimeLeft);

		inputUseNum = GetControl<UIInput>(Components.Input_UseNum);
    }
    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_X, delegate () { Click_X(); });
        BindEvent<UIButton>(Components.Back_Collider, delegate () { OnClick_EmptySpace(); });

        BindEvent<UISlider>(Components.Slider_Acceleration, delegate () { OnSliderAcceleration(); });

        BindEvent<UIButton>(Components.Button_Sprite_Minus, delegate () { Click_Sprite_Minus(); });
        BindEvent<UIButton>(Components.Button_Sprite_Plus, delegate () { Click_Sprite_Plus(); });

		// Pressing return submits the typed count instead of adding a new line, and the submit
		// path goes through OnSubmitRecruit.
		if (null != this.inputUseNum)
		{
			this.inputUseNum.onReturnKey = UIInput.OnReturnKey.Submit;
			EventDelegate.Add(this.inputUseNum.onSubmit, new EventDelegate.Callback(this.OnSubmitRecruit), false);
		}
    }
    public override void Init()
    {
        base.Init();
        // The grid is fetched before InitGrid, which configures its template item and registers
        // the centering callback.
        customGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Acceleration);

        InitGrid();
        // Populates from whatever itemArray holds at this point. Open repopulates, so the list
        // reflects the latest CollectItems call.
        InfinityGrid_AddItem();

		var scrollView = GetControl<UIScrollViewEx>(Components.ScrollView);

		scrollView.onDragStarted = delegate ()
		{
			// Dragging clears every highlight. OnCenterCallback turns the highlight back on for
			// the entry that ends up centered.
			SetGlow_AllGridItem(false);
		};
    }

    public override void Open()
    {
        base.Open();

        InfinityGrid_AddItem();

        // Runs after the grid is rebuilt, because it jumps to an index in the new list.
        IndexCalculationbyTime();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();

        if (this._workInfo != null)
        {
            // Only building upgrades reopen the shop popup on close, and they pass the remaining
            // time along. Other command types just close.
            switch ((DEFINE.GameDefine.eCOMMAND_TYPE)this._workInfo.COMMANDTYPE)
            {
                case DEFINE.GameDefine.eCOMMAND_TYPE.ARCH_BUILD_UPGRADE:
                    NrTSingleton<User>.Instance.PopupShop.ShowPopupShop(PopupShop.POPUP_SHOP_TYPE.BUILD_UPGRADE_POPUP, 
                        _ProgressRemainTime);
                    break;
            }
        }
        // Empties the grid so the next Open does not show stale entries.
        customGrid.RemoveRange(0, customGrid._dataManager._TotalDataCount);
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        // Runs after base.Close_End.
        if (_PrevUIFormShow != null)
            _PrevUIFormShow();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        // 남은 시간 체크 초당 갱신	
        if (!IsValidInfo() && Visible)
        {
            // Closes once the remaining time is 0 or below, as long as the form is still visible.
            // No further label updates happen that frame.
            Close();
            return;
        }

        Update_TimeProgress();

    }

    private void InitGrid()
    {
        // Configures the template object. It is renamed, given an AccelGridItem component and
        // hidden, so only the clones the grid creates are shown.
        customGrid._serializeInfo.item.name = "AccelGridItem";					// 아이템이름
        customGrid._serializeInfo.item.AddComponent<AccelGridItem>();
		customGrid._serializeInfo.item.SetActive(false);                       // 프리팹 미리보기창에 표시 해제

		customGrid.AddOnCenterCallback(this.OnCenterCallback);							// 스크롤시 중앙에 위치한 아이템에 코드 추가 됨

		List<object> tempDisplayList = new List<object>();

		// The grid starts empty. Entries are added later by InfinityGrid_AddItem through
		// InsertRange.
		customGrid.Init(tempDisplayList, customGrid._serializeInfo.item);				// 아이템 초기화
    }

	/// <summary>
	/// Does the same drag-hook and repopulate-and-focus steps as Init and Open, without
	/// reinitializing the grid template.
	/// </summary>
	void ReLoadAcc_Info()
	{
		var scrollView = GetControl<UIScrollViewEx>(Components.ScrollView);
		scrollView.onDragStarted = delegate ()
		{
			SetGlow_AllGridItem(false);
		};

		InfinityGrid_AddItem();

		IndexCalculationbyTime();
	}

	void Click_X()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    void Click_Confirm(GameObject sender)
    {
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, sender.name);

		// Gold is refused when the user holds 0 or less. Item accelerators skip this check, since
		// their count comes from the owned quantity.
		if (this.selectedInfo.item.kind == ConstItemKindGold && NrTSingleton<User>.Instance.Gold <= 0)
		{
			PublicUIMethod.WarningEnoughGold ();

			return;
		}

        Send_Server_Acc_Req();
    }
    /// <summary>
    /// Builds a GS_COMMAND_ACCELERATION_REQ and sends it, with GS_COMMAND_ACCELERATION_ACK given as
    /// the expected reply id. Gold uses the ITEM_USE command type and items use ACCELERATION. Only
    /// the item path plays the click sound here.
    /// </summary>
    void Send_Server_Acc_Req()
    {
        SByteWrapper SbCommandType = new SByteWrapper();
        if (this.selectedInfo.item.kind == ConstItemKindGold)
        {
			SbCommandType.Value = (sbyte)DEFINE.GameDefine.eCOMMAND_TYPE.ITEM_USE;
        }
        else
        {
			SbCommandType.Value = (sbyte)DEFINE.GameDefine.eCOMMAND_TYPE.ACCELERATION;
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        }

        // The buffer is built inside this lambda, so the fields are read when func runs, not when
        // this method is entered.
        Func<object> func = () =>
        {
			var bb = FlatBuffers.NFlatBufferBuilder.FBB;

			// The request carries the user's current food, iron, oil, silver and gold as an ASSET
			// table.
			var assetOffset = ASSET.CreateASSET(bb, 
				NrTSingleton<User>.Instance.Food, 
				NrTSingleton<User>.Instance.Iron,
				NrTSingleton<User>.Instance.Oil,
				NrTSingleton<User>.Instance.Silver,
				NrTSingleton<User>.Instance.Gold);

			// The request includes the building kind and position, the count, the selected item
			// kind and quantity, the unit and carrier ids, and the work IDX. _workInfo must
			// therefore be set.
			var token = GS_COMMAND_ACCELERATION_REQ.CreateGS_COMMAND_ACCELERATION_REQ (bb, 
				SbCommandType.Value, 
				this._buildingKind, 
				this._CurItemCount, 
				this._buildingPosIndex, 
				0, 
				(sbyte)System.Convert.ToByte(false), 
				this.selectedInfo.item.kind, 
				this.selectedInfo.item.num, 
				this._SelcetedUintID, 
				this._SelcetedCarrierID, 
				assetOffset,
				this._workInfo.IDX);

			return token;
        };

		FlatBuffers.NFlatBufferBuilder.SendBytes<GS_COMMAND_ACCELERATION_REQ>(ePACKET_ID.GS_COMMAND_ACCELERATION_REQ, ePACKET_ID.GS_COMMAND_ACCELERATION_ACK, func, true);
    }

    void Click_Sprite_Minus()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // Lower bound is 1. For example, at count 1 the button leaves the count at 1 and only
        // refreshes the labels and slider.
        _CurItemCount = Math.Max(1, _CurItemCount - 1);        
        Set_AccelOwnCount(_CurItemCount);
    }

    void Click_Sprite_Plus()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // Upper bound is _MaxItemCount. For example, with a maximum of 4 and a count of 4, the
        // count stays at 4.
        _CurItemCount = Math.Min(_MaxItemCount, _CurItemCount + 1);
        Set_AccelOwnCount(_CurItemCount);
    }

    /// <summary>
    /// value input recruit
    /// </summary>
    void OnSubmitRecruit()
    {
		int parsedVal = 0;
		// Text that does not parse becomes 0, and the clamp below then raises it to 1.
		if (!int.TryParse(this.inputUseNum.value, out parsedVal))
		{
			parsedVal = 0;
		}

		// An unchanged value does nothing. Otherwise the value is clamped, written back, and
		// pushed to the slider and labels. For example, typing 25 with a maximum of 10 rewrites
		// the field to "10".
		if (parsedVal != _CurItemCount)
		{
			_CurItemCount = Mathf.Clamp(parsedVal, 1, _MaxItemCount);
			this.inputUseNum.value = string.Format("{0}", _CurItemCount);

			/// 슬라이더 바 조정이 필요함
			this.sliderAcceleration.value = PublicUIMethod.SliderValueFrom1(_CurItemCount, _MaxItemCount);

			this.Set_AccelOwnCount(_CurItemCount);
		}
    }

    void OnSliderAcceleration()
    {
        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

        // Without a centered entry there is nothing to size, so the slider move only plays its
        // sound.
        if (selectedInfo == null)
            return;
        Datas.ItemInfoData itemData = Datas.ItemInfo.Find(selectedInfo.item.kind);
        if (itemData == null)
            return;
		// Item accelerators with a non-positive GetAccelSecond are ignored. Gold has no such value
		// and is sized through TimeValuePerGold below.
		if (itemData.Kind != 5) // 골드배제
		{
			if (itemData.GetAccelSecond() <= 0)
				return;
		}

        long AccelTime = 0;
		if (itemData.Kind != 5) // 골드배제
		{
			// The slider position maps to a count from 1 to _MaxItemCount, and the item time is
			// count times GetAccelSecond. For example, 3 items of 300 seconds give 900.
			_CurItemCount = PublicUIMethod.SliderCountFrom1(sliderAcceleration.value, _MaxItemCount);
			AccelTime = (long)(_CurItemCount * itemData.GetAccelSecond());
		}
		else // 골드일경우 
		{
			_CurItemCount = PublicUIMethod.SliderCountFrom1(sliderAcceleration.value, _MaxItemCount);
			// For gold, the count is scaled by BP_RATE of TimeValuePerGold and then passed through
			// REVISE_WAITINGTIME.
			AccelTime = PublicMethod.REVISE_WAITINGTIME(_CurItemCount * PublicMethod.BP_RATE(Datas.ConstInfo.TimeValuePerGold));
		}

        // The preview subtracts the free-build time. When the result is 0 or less, the label reads
        // "Free" instead of a duration.
        long CurTime = _ProgressRemainTime - AccelTime - User.GetFreeBuildTime();
        SetText(Components.Label_TimeAccel, CurTime>0? PublicMethod.TimeToString(CurTime) : "Free");
        GetControl<UILabel>(Components.Label_UseNum).text = string.Format("{0}", _CurItemCount);
    }


    void OnClick_EmptySpace()
    {
		Close ();
    }

    /// <summary>
    /// Called by the grid when an entry settles in the center. That entry becomes the selection,
    /// its count and maximum are recomputed, and it alone gets the glow and the visible name.
    /// </summary>
    void OnCenterCallback(GameObject centeredObject)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.NONE);

        // Any missing piece of the grid's rolling list ends the callback before anything is
        // selected.
        if (centeredObject == null ||
            customGrid == null ||
            customGrid._rollingObjManager == null ||
            customGrid._rollingObjManager.RollingObjList == null)
            return;

        Update_AccelOwnCount(centeredObject.GetComponent<AccelGridItem>());

        //가운데 오면 감싸는 Texture Sprite On
        SetGlow_AllGridItem(false);
        centeredObject.GetComponent<AccelGridItem>().SetGlow(true);
        for (int i = 0; i < customGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (customGrid._rollingObjManager.RollingObjList[i] == null)
                continue;
            if (customGrid._rollingObjManager.RollingObjList[i]._obj == null)
                continue;

            // Name labels are shown only on the centered clone and hidden on every other live
            // clone.
            if (centeredObject == customGrid._rollingObjManager.RollingObjList[i]._obj)
                customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<AccelGridItem>().SetActiveItemName(true);
            else
                customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<AccelGridItem>().SetActiveItemName(false);
        }
        
    }

    /// <summary>
    /// Sets the glow on every live grid clone. Null entries are skipped, and the loop stops at the
    /// first clone that has no AccelGridItem component.
    /// </summary>
    void SetGlow_AllGridItem(bool pState)
    {
        if (customGrid._rollingObjManager.RollingObjList.Count == 0)
            return;
        AccelGridItem accelGridItem = null;
        for (int i = 0; i < customGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (customGrid._rollingObjManager.RollingObjList[i] == null)
                continue;
            accelGridItem = customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<AccelGridItem>();
            if (accelGridItem == null)
                return;
            accelGridItem.SetGlow(pState);
        }
    }

	/// <summary>
	/// Display order for the grid. CollectItems builds it from the common and special lists and the
	/// gold entry, and GetFocusByKind searches it by kind.
	/// </summary>
	public List<Item> itemArray = new List<Item>();

	/// <summary>
	/// 실시간 조정 가속기
	/// </summary>
    List<Item> specialAccels = new List<Item>();
	/// <summary>
	/// 일반 가속기
	/// </summary>
    List<Item> commonAccels = new List<Item>();

    /// <summary>
    /// Work entries whose gold costs are summed in Update_AccelOwnCount when the job is not a
    /// building. InitFields clears it.
    /// </summary>
    List<PROTOCOL.COMMON.WORK_INFO> _workInfos = new List<PROTOCOL.COMMON.WORK_INFO>();
    /// <summary>
    /// 선택될 Index 계산하여 이동 시킨다. 
    /// </summary>
    public void IndexCalculationbyTime()
    {
        List<Item> tempList;
        if (this.specialAccels.Count > 0)
            tempList = this.specialAccels;
        else if (this.commonAccels.Count > 0)
            tempList = commonAccels;
        else
        {
            this.customGrid.JumpOnTarget(0, true, true);
            return;
        }

        int UseKind = GetCalculationKind(tempList, _AdjustUTCTime);
        //시간 부족 하면 , 선택창 이동 시켜줌 
        if (UseKind == 0)
        {
            // The special list had nothing that fits, so the search is retried on the common list
            // if one exists.
            if (this.commonAccels.Count > 0)
                tempList = commonAccels;
            UseKind = GetCalculationKind(tempList, _AdjustUTCTime);
        }
        if (UseKind == 0)
        {
            if (this.commonAccels.Count < 1 && this.specialAccels.Count < 1)
            {
                GetFocusByKind(0);
            }
            else if (this.commonAccels.Count < 1)
            {
                GetFocusByKind(this.specialAccels[this.specialAccels.Count-1].kind);
            }
            else if (this.specialAccels.Count < 1)
            {
                GetFocusByKind(this.commonAccels[this.commonAccels.Count - 1].kind);
            }
            else
            {
                Datas.ItemInfoData specialItemData = Datas.ItemInfo.Find(this.specialAccels[this.specialAccels.Count - 1].kind);
                Datas.ItemInfoData commonItemData = Datas.ItemInfo.Find(this.commonAccels[this.commonAccels.Count - 1].kind);
                if (specialItemData == null || commonItemData == null)
                    return;
                // Both lists' last entries are the shortest in their sort order. The one with the
                // smaller absolute Value1 is chosen, and a tie goes to the special entry.
                if (Math.Abs(specialItemData.Value1) <= Math.Abs(commonItemData.Value1))
                {
                    GetFocusByKind(this.specialAccels[this.specialAccels.Count - 1].kind);
                }
                else
                {
                    GetFocusByKind(this.commonAccels[this.commonAccels.Count - 1].kind);
                }
            }
        }
        else
        {
            //포커스
            GetFocusByKind(UseKind);
        }

    }

    /// <summary>
    /// Returns the Kind of the first item in tempList that fits at least once into the remaining
    /// time minus _AdjustUTCTime, or 0 when none fits. Both lists are sorted by descending
    /// GetAccelSecond, so the first fit is the largest accelerator that does not overshoot.
    /// </summary>
    public int GetCalculationKind(List<Item> tempList, long _AdjustUTCTime)
    {
        // 남은구축 시간
        long TotalTime = 0;
		// The parameter shadows the field of the same name, and callers pass the field.
		TotalTime = PublicMethod.leftUTCDueDay(this._CompleteUTCTime) - _AdjustUTCTime;

        int UseKind = 0;
        for (int ii = 0; ii < tempList.Count; ++ii)
        {
            Datas.ItemInfoData itemData = Datas.ItemInfo.Find(tempList[ii].kind);
            if (itemData == null)
                continue;
            int RemainAccelCount = 0;

            for (int jj = 0; jj < tempList[ii].num; ++jj)
            {
                // Counts units while (jj+1)·|Value1| stays within TotalTime, capped at the owned
                // num. For example, TotalTime 1000 with |Value1| 3600 fits none, and with |Value1|
                // 300 it fits three units.
                if (TotalTime < Math.Abs((jj + 1) * itemData.Value1))
                {
                    break;
                }
                UseKind = itemData.Kind;
                RemainAccelCount++;
            }
            if (RemainAccelCount > 0)
                break;
        }
        return UseKind;
    }

    /// <summary>
    /// kind 알맞은 아이템 아이템 아이템 포커스
    /// index 쓰지 말아라 ㅋㅋ 
    /// </summary>
    /// <param name="Kind"></param>
    public void GetFocusByKind(int Kind)
    {
        
        if (Kind == 0)//시간 부족 하면 , 선택창 Left로 이동 시켜줌 
        {
            this.customGrid.JumpOnTarget(0, true, true);
            return;
        }
        // A kind that does not appear in itemArray leaves Focus at 0, so the grid jumps to the
        // first entry.
        int Focus = 0;
        for (int ii = 0; ii < this.itemArray.Count; ++ii)
        {
            // Takes the first match. When CollectItems adds the gold entry at both ends, gold
            // focuses the leading copy.
            if (this.itemArray[ii].kind == Kind)
            {
                Focus = ii;
                break;
            }
        }
        //포커스
        this.customGrid.JumpOnTarget(Focus, true, true);
        this.customGrid.JumpOnTarget(Focus, true, true);        //아이템들이 생성 된 다후 Focus 가 다시 잡히먼 드르륵 효과가 좀 이상해 보인다. 그래서 한번 더 기본초기화 한다
    }
	// 구축이 완료 되었을 경우 (필요한 부분만 초기화)
    public void UpdateData()
    {
        // 건물인 경우
        if(_buildingPosIndex > 0 && SetBuilding_PosIndex(_buildingPosIndex))
        {
			customGrid.RemoveRange(0, customGrid._dataManager._TotalDataCount);
			for (int ii = 0; ii < this.itemArray.Count; ++ii)
			{
				if (this.itemArray[ii].kind == 5) //골드임 
					this.itemArray[ii].num = (int)NrTSingleton<User>.Instance.Gold;
			}
			InfinityGrid_AddItem();

			IndexCalculationbyTime();

			// The dialog stays open only while the remaining time still exceeds _AdjustUTCTime.
			if (_ProgressRemainTime > _AdjustUTCTime)
				return;
			Close();
		}
		// 생산완료 후 선박을 받는 경우
        else if(_SelcetedCarrierID > 0 )
        {
	        if(_workInfo!=null && SetCarrier_ByWorkID(_workInfo.IDX))
	        {
				customGrid.RemoveRange(0, customGrid._dataManager._TotalDataCount);
				for (int ii = 0; ii < this.itemArray.Count; ++ii)
				{
					if (this.itemArray[ii].kind == 5) //골드임 
						this.itemArray[ii].num = (int)NrTSingleton<User>.Instance.Gold;
				}
				InfinityGrid_AddItem();

				IndexCalculationbyTime();
				if (_ProgressRemainTime > _AdjustUTCTime)
					return;
				Close();
			}
		}
        // 연구
        else if(_SelcetedUintID > 0 )
        {
	        if(_workInfo!=null && SetUnit_ByWorkID(_workInfo.IDX))
	        {
				customGrid.RemoveRange(0, customGrid._dataManager._TotalDataCount);
				for (int ii = 0; ii < this.itemArray.Count; ++ii)
				{
					if (this.itemArray[ii].kind == 5) //골드임 
						this.itemArray[ii].num = (int)NrTSingleton<User>.Instance.Gold;
				}
				InfinityGrid_AddItem();

				IndexCalculationbyTime();
				if (_ProgressRemainTime > _AdjustUTCTime)
					return;
			}
        }

            // Reached when no branch returned early. That covers a failed Set call, and because
            // every Set method runs InitFields, a failed building refresh also zeroes the ids the
            // later branches test. It also covers a remaining time that no longer exceeds
            // _AdjustUTCTime.
            Close();
    }
    private void ClearGrid()
    {
        if (customGrid == null)
            return;
        customGrid.RemoveRange(0, customGrid._dataManager._TotalDataCount);
    }

    /// <summary>
    /// Rebuilds the grid from itemArray in order, one AccelGridItemInfo per element. This keeps
    /// grid indices equal to itemArray indices.
    /// </summary>
    private void InfinityGrid_AddItem()
    {
        if (customGrid == null)
        {
            return;
        }

        ClearGrid();

        List<object> tempDisplayList = new List<object>();
        tempDisplayList.Clear();
        AccelGridItemInfo tempItemInfo = null;

        for (int i = 0; i < itemArray.Count; ++i)
        {
            tempItemInfo = new AccelGridItemInfo(itemArray[i]);
            tempDisplayList.Add(tempItemInfo);
        }

        customGrid.InsertRange(0, tempDisplayList);            // 리스트로 가속화 아이템 추가
    }


    // ======================================= 실시간 시간 체크 후 갱신 시작 =======================================
    // 연산 필요한 시간 얻어온다.  
    // 정상 데이터 인지 체크
    bool IsValidInfo()                  
    {
        if (_ProgressRemainTime <= 0)     // 남은 시간이 있는지 확인
            return false;
        return true;
    }

    /// <summary>
    /// Runs every frame. It recomputes the remaining time from _CompleteUTCTime, then previews the
    /// time left after the selected count is applied. The remaining-time label is written after the
    /// selectedInfo and item-data checks, so it is not refreshed while either is missing.
    /// </summary>
    void Update_TimeProgress()
    {
        if (!IsValidInfo())
            return;
 
		_ProgressRemainTime = PublicMethod.leftUTCDueDay(_CompleteUTCTime);

        float progressPos = _ProgressRemainTime;

        //남은 시간
        if (selectedInfo == null)
            return;
        Datas.ItemInfoData itemData = Datas.ItemInfo.Find(selectedInfo.item.kind);
        if (itemData == null)
            return;
        long progressTime = 0;

		if( itemData.Kind != ConstItemKindGold )
		{
			// The sign of Value1 is flipped, so a Value1 of -300 with a count of 3 gives 900
			// seconds removed.
			progressTime = -itemData.Value1 * _CurItemCount;                                            // 부하분 만큼 시간을 뺀다. 
			progressPos = PublicMethod.leftUTCDueDay(_CompleteUTCTime - progressTime);
		}
		else // 골드일경우 
		{
			progressTime = PublicMethod.REVISE_WAITINGTIME(_CurItemCount * PublicMethod.BP_RATE(Datas.ConstInfo.TimeValuePerGold));
			progressPos = PublicMethod.leftUTCDueDay(_CompleteUTCTime - progressTime);
		}
		_timeLabel.text = PublicMethod.TimeToString(Math.Max(_ProgressRemainTime, 0));

		// The preview subtracts the item time and _AdjustUTCTime from the live remaining time and
		// shows 0 instead of a negative value.
		long CurTime = _ProgressRemainTime - progressTime - _AdjustUTCTime;
		SetText(Components.Label_TimeAccel, PublicMethod.TimeToString((CurTime<0 ? 0 : CurTime)));
        GetControl<UILabel>(Components.Label_UseNum).text = string.Format("{0}", _CurItemCount);
    }
	// ======================================= 실시간 시간 체크 후 갱신 끝 =======================================
    // Input_UseNum 수치 업데이트를 위해 사용됨
    void Update_AccelOwnCount(AccelGridItem pItem)
    {
        if (pItem == null)
            return;

        selectedInfo = pItem.GetInfo();
        if (selectedInfo == null)
            return;

        Datas.ItemInfoData itemData = Datas.ItemInfo.Find(selectedInfo.item.kind);
        if (itemData == null)
            return;

        // 골드가 아닐때, 가속시간이 존재 하지 않을 때
		if (itemData.Kind != ConstItemKindGold)
		{
			if (itemData.GetAccelSecond() <= 0)
				return;
			// Number of units needed for the time left after _AdjustUTCTime. For example, 3700
			// divided by 900 gives about 4.11. The value is raised to at least 1.
			double Remain = PublicMethod.leftUTCDueDay(_CompleteUTCTime - _AdjustUTCTime) / (double)itemData.GetAccelSecond();
			//마이너스 없는 것이 확정이다. System.Math.Abs 붙이지 말자
			Remain = Math.Max(Remain, 1);
			double Ceiling = 0;
			int LastIndex_speacil = 0;
			if (specialAccels.Count - 1 >= 0) LastIndex_speacil = specialAccels.Count - 1;
			int LastIndex_common = 0;
			if (commonAccels.Count - 1 >= 0) LastIndex_common = commonAccels.Count - 1;

			Item tempSpecialAccel = null;
			if (specialAccels.Count > 0)
				tempSpecialAccel = specialAccels[LastIndex_speacil];
			Item tempCommonAccel = null;
			if (commonAccels.Count > 0)
				tempCommonAccel = commonAccels[LastIndex_common];

            double CheckTime = PublicMethod.leftUTCDueDay(_CompleteUTCTime - _AdjustUTCTime);

            // In both branches the rounding follows CountCeilingCalculationByTime. Rounding up
            // allows the last unit to overshoot the time, and rounding down keeps the total at or
            // under it.
            if( CheckTime < Math.Abs(itemData.Value1) * Math.Ceiling(Remain) && _AdjustUTCTime > 0)
            {
                bool ceiling = CountCeilingCalculationByTime(tempSpecialAccel, tempCommonAccel, itemData);
                if (ceiling == true)
                {
                    Ceiling = Math.Ceiling(Remain);
                }
                else
                {
                    Ceiling = Math.Floor(Remain);
                }
            } else
			if (CountCeilingCalculationByTime(tempSpecialAccel, tempCommonAccel, itemData) == true)
			{
				Ceiling = Math.Ceiling(Remain);
			}
			else
			{
				Ceiling = Math.Floor(Remain);
			}

			// For example, a Remain of 4.11 rounded down gives 4, and with only 3 owned both the
			// maximum and the count become 3. The slider then gets 3 steps.
			_MaxItemCount = _CurItemCount = Math.Min(selectedInfo.item.num, (int)Ceiling);
			sliderAcceleration.numberOfSteps = _MaxItemCount;
			Set_AccelOwnCount(_CurItemCount);
        }
        else // 우라늄이면 
        {
            long goldTotal = 0;
            // Without a building kind and position, the gold cost is summed over every _workInfos
            // entry. Otherwise only the current work's cost is used.
            if (this._buildingKind <= 0 || this._buildingPosIndex <= 0)
            {
                foreach (PROTOCOL.COMMON.WORK_INFO wInfo in this._workInfos)
                {
                    if (wInfo == null)
                    {
                        continue;
                    }

                    goldTotal += MainBuildSelectDlg.GetAccelerateGold(wInfo.IDX, _AdjustUTCTime);
                }
            }
            else
            {
				goldTotal = MainBuildSelectDlg.GetAccelerateGold(this._workInfo.IDX, _AdjustUTCTime);
            }

			// The maximum is the smaller of the user's gold and the cost. When either is 0, the
			// maximum and the count are 0.
			_MaxItemCount = _CurItemCount = (int)Math.Min(NrTSingleton<User>.Instance.Gold, goldTotal);
			sliderAcceleration.numberOfSteps = _MaxItemCount;
			Set_AccelOwnCount(_CurItemCount);
        }
    }

    /// <summary>
    /// 시간을 적용하여 추천 프로그레스 값을 결정한다.
    /// 단, 300초 가속기는 시간에 별도 계산을 적용하지않아, 모든 경우에 포함시킨다. ㅠㅠ
    /// </summary>
    /// <param name="tempSpecialAccel"></param>
    /// <param name="tempCommonAccel"></param>
    /// <param name="SelectItemInfo"></param>
    /// <returns></returns>
    private bool CountCeilingCalculationByTime(Item tempSpecialAccel, Item tempCommonAccel, Datas.ItemInfoData SelectItemInfo)
    {
        bool bLogic = false;
        bool specialcheck = true;
        if (tempSpecialAccel != null &&
            tempSpecialAccel.kind == this.selectedInfo.item.kind &&
            PublicMethod.leftUTCDueDay(_CompleteUTCTime) > Math.Abs(SelectItemInfo.Value1))
        {
            if (Math.Abs(SelectItemInfo.Value1) == 300)
            {
                bLogic = true;
            }
            // Once the special entry matches, the common list is not consulted.
            specialcheck = false;
        }

        if (specialcheck)
        {
            if (tempCommonAccel != null &&
            tempCommonAccel.kind == this.selectedInfo.item.kind &&
            PublicMethod.leftUTCDueDay(_CompleteUTCTime) > Math.Abs(SelectItemInfo.Value1))
            {
                if (Math.Abs(SelectItemInfo.Value1) == 300)
                {
                    bLogic = true;
                }
            }
        }

        return bLogic;
    }

    // 남은가속구축 시간 갱신
    // 사용할 약물 개수 텍스트 수치 갱신
    // 선택된 프로그레스 바 퍼센테이지 갱신
    void Set_AccelOwnCount( int count )
    {
        Datas.ItemInfoData itemData = Datas.ItemInfo.Find(selectedInfo.item.kind);
        if (itemData == null)
            return;

        // 골드가 아닐때, 가속시간이 존재 하지 않을 때
        if (itemData.Kind != ConstItemKindGold)
        {
            if (itemData.GetAccelSecond() <= 0)
                return;
        }

        long AccelTime = 0;
        _CurItemCount = count;

        if (itemData.Kind == ConstItemKindGold)
        {
            AccelTime = PublicMethod.REVISE_WAITINGTIME(_CurItemCount * PublicMethod.BP_RATE(Datas.ConstInfo.TimeValuePerGold));
        }
        else
        {
            AccelTime = (long)(_CurItemCount * itemData.GetAccelSecond());
        }
            // Shows only the time this count removes, not the time that would remain.
            SetText(Components.Label_TimeAccel, PublicMethod.TimeToString(AccelTime));
        // A maximum above 1 maps the slider through SliderValueFrom1. A maximum of 1 or less uses
        // SliderValueFrom0 instead.
        if (this._MaxItemCount > 1)
		{
			sliderAcceleration.value = PublicUIMethod.SliderValueFrom1(_CurItemCount, _MaxItemCount);
		}
		else
		{
			sliderAcceleration.value = PublicUIMethod.SliderValueFrom0(_CurItemCount, _MaxItemCount);
		}
        GetControl<UILabel>(Components.Label_UseNum).text = string.Format("{0}", _CurItemCount);
    }

    //////////////////////////////// 건물 업그레이드 ////////////////////////////////

    /// <summary>
    /// 건물 가속기 정보 초기화.
    /// WORK_INFO에서 정보 가져옴.
    /// 기존 갖고 있는 가속기 정보 표시
    /// </summary>
    public bool SetBuilding_PosIndex(int posIndex)
    {
        InitFields();

        if (NrTSingleton<Territory>.Instance.BuildingDic.ContainsKey(posIndex))
        {
            var building = NrTSingleton<Territory>.Instance.BuildingDic[posIndex];
            var workId = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(building.i64IDX);
            // A negative id from GetWorkIDXFromObjectID means there is no active work for this
            // building.
            if (workId < 0)
            {
                return false;
            }

            if (NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(workId))
            {
                PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.WorkDic[workId];
                
                _buildingKind = building.i32BuildKind;
                _buildingPosIndex = (short)posIndex;
                long utcTime = workInfo.STARTTIME;

				this._CompleteUTCTime = workInfo.COMPLETETIME;

                if (isInit == false)
                {
                    SaveCompleteTime = _CompleteUTCTime;
                    isInit = true;
                }

                // The total is measured from STARTTIME to the first saved completion time, not to
                // the current one.
                _ProgressTotalTime = (SaveCompleteTime - utcTime);
				_ProgressRemainTime = PublicMethod.leftUTCDueDay(_CompleteUTCTime);

                if (workInfo.COMMANDTYPE == (sbyte)DEFINE.GameDefine.eCOMMAND_TYPE.ARCH_BUILD_UPGRADE)
                {
                    // For upgrades, _AdjustUTCTime is the free-build allowance, which the count
                    // and time calculations subtract. Other commands keep the 0 set by InitFields.
                    _AdjustUTCTime = User.GetFreeBuildTime();
                }
              

                _workInfo = workInfo;

                if (PublicMethod.leftUTCDueDay(_CompleteUTCTime) > 0)
                {
                    // Binding here makes Confirm active only for a job that still has time left.
                    BindEvent<UIButton>(Components.Button_Confirm, Click_Confirm);
                    return CollectItems(_workInfo.COMMANDTYPE);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 연구 가속기 정보 초기화.
    /// WorkID는 WORK_INFO index.
    /// 기존 갖고 있는 가속기 정보 표시
    /// </summary>
    public bool SetUnit_ByWorkID(long WorkID)
    {
        InitFields();

        _workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(WorkID);
        if (_workInfo != null)
        {
            long utcTime = _workInfo.STARTTIME;

			this._CompleteUTCTime = _workInfo.COMPLETETIME;

            _ProgressTotalTime = (_CompleteUTCTime - utcTime);
			_ProgressRemainTime = PublicMethod.leftUTCDueDay(_CompleteUTCTime);

			// The table refresh runs only when IsCommand returns false for "COMMAND_ACC_INFO" in
			// the current world.
			if (NrTSingleton<NUIManager>.Instance.IsCommand("COMMAND_ACC_INFO", PublicMethod.GetCurWorld ())) {
				
			}
			else
			{
				NrTSingleton<Res_UnitListTableManager>.Instance.Refresh(
					1,
					(int)Datas.ConstInfo.RESEARCH_SHIP_REDUCETIME,
					(int)Datas.ConstInfo.BUILD_SPEED_VELODAMAGE,
					(int)Datas.ConstInfo.DECIDETIME_SPEED_NEEDGOLD);
			}

			// 갱신된 가속기 호출을 위해 추가 하였다 ..2014.12.15
			if(_workInfo.SHIP_ID>0)
			{
				if((DEFINE.GameDefine.eCOMMAND_TYPE.ARMOR_REPAIR_START==(DEFINE.GameDefine.eCOMMAND_TYPE)_workInfo.COMMANDTYPE
					||DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_REPAIR_START==(DEFINE.GameDefine.eCOMMAND_TYPE)_workInfo.COMMANDTYPE))
				{
					_SelcetedUintID = _workInfo.SHIP_ID;
				}
			}
			// 추가 끝...

		    // 텔레포트 폭탄
		    if (_workInfo.TARGET_IDX > 0)
		    {
		        switch ((DEFINE.GameDefine.eCOMMAND_TYPE) _workInfo.COMMANDTYPE)
		        {
		            case DEFINE.GameDefine.eCOMMAND_TYPE.TELEPORT_BOMB_REMOVE_START:
		            case DEFINE.GameDefine.eCOMMAND_TYPE.TELEPORT_BOMB_SETTING_START:
		                _SelcetedUintID = _workInfo.TARGET_IDX;
		                break;
		        }
		    }

            // _workInfos holds only the current work. The gold path sums over every entry.
            _workInfos.Add(_workInfo);

            if (PublicMethod.leftUTCDueDay(_CompleteUTCTime) > 0)
            {
                BindEvent<UIButton>(Components.Button_Confirm, Click_Confirm);
                return CollectItems(_workInfo.COMMANDTYPE);
            }
        }

        return false;
    }

    /// <summary>
    /// 함선 가속기 정보 초기화.
    /// WorkID는 WORK_INFO index.
    /// 기존 갖고 있는 가속기 정보 표시
    /// </summary>
    public bool SetCarrier_ByWorkID(long WorkID)
    {
        InitFields();

        _workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(WorkID);
        if (_workInfo != null)
        {
            Carrier tmpCarrier = NrTSingleton<User>.Instance.GetCarrierInfo(_workInfo.SHIP_ID);

            if (tmpCarrier == null)
            {
                return false;
            }

            long utcTime = _workInfo.STARTTIME;

			this._CompleteUTCTime = _workInfo.COMPLETETIME;

            _ProgressTotalTime = (_CompleteUTCTime - utcTime);
            _ProgressRemainTime = PublicMethod.leftUTCDueDay(_CompleteUTCTime);

            //갱신된 가속기 호출을 위해 추가 하였다 ..2014.12.15
            if (_workInfo.SHIP_ID > 0)
            {
                _SelcetedCarrierID = _workInfo.SHIP_ID;
            }
            //추가 끝...

            _workInfos.Add(_workInfo);
			if (PublicMethod.leftUTCDueDay(_CompleteUTCTime) > 0)
            {
                BindEvent<UIButton>(Components.Button_Confirm, Click_Confirm);
                return CollectItems(_workInfo.COMMANDTYPE);
            }

        }
        return false;
    }

    /// <summary>
    /// Clears the identifiers and the adjustment that choose the branch and build the request, and
    /// empties _workInfos. Time fields and _workInfo are overwritten by the Set method that calls
    /// this.
    /// </summary>
    private void InitFields()
    {
        _buildingKind = 0;
        _buildingPosIndex = 0;
		_SelcetedCarrierID =0;
		_SelcetedUintID =0;
        _AdjustUTCTime = 0;
        _workInfos.Clear();
    }


	/// <summary>
	/// CollectItems
	/// </summary>
	/// <param name="cmd"></param>
	public bool CollectItems(int cmd)
	{
        itemArray.Clear();

		List<Item> items = NrTSingleton<Inventory>.Instance.GetItems(DEFINE.GameDefine.eITEM_TYPE.ACCELERATE);

        // 골드역시 속도 업 낮ㄱㅌ가 되어 이 상황을 방지하기 위한 수정
        if (items.Count == 0 && NrTSingleton<User>.Instance.Gold < 1)
        {
            return false;
        }

        specialAccels.Clear();
        commonAccels.Clear();

        for (int i = 0; i < items.Count; i++)
        {
            Item item = items[i];

            Datas.ItemInfoData itemData = Datas.ItemInfo.Find(item.kind);
            if (itemData == null)
                continue;
            // Only items whose data Type is 2 are considered in either pass.
            if (itemData.Type != 2)
                continue;

            // Special accelerators are items whose use type is not the generic ACCELERATE but
            // matches the use type mapped from this work's command. Command types without a
            // mapping leave NONE and add nothing.
            if (itemData.UseType != (int)DEFINE.GameDefine.eITEM_USE_TYPE.ACCELERATE)
            {
                DEFINE.GameDefine.eITEM_USE_TYPE useType = DEFINE.GameDefine.eITEM_USE_TYPE.NONE;
                switch ((DEFINE.GameDefine.eCOMMAND_TYPE)cmd)
                {
                    case DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_FINISH:
                        useType = DEFINE.GameDefine.eITEM_USE_TYPE.ACC_BUILDING;
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.ARCH_BUILD_UPGRADE:
                        useType = DEFINE.GameDefine.eITEM_USE_TYPE.ACC_BUILDING;
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.UNIT_PRODUCTION:
                        useType = DEFINE.GameDefine.eITEM_USE_TYPE.ACC_UNIT_PRODUCTION;
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.UNIT_SUPPLY:
                        useType = DEFINE.GameDefine.eITEM_USE_TYPE.ACC_UNIT_SUPPLY;
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.DEMOLITION:
                        useType = DEFINE.GameDefine.eITEM_USE_TYPE.ACC_UNIT_CONSERVATION_DESTRUCTION;
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.ENHANCE_UNIT_START:
                        useType = DEFINE.GameDefine.eITEM_USE_TYPE.ACC_ENHANCE_UNIT_START;
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.CARRIER_PRODUCTION:
                        useType = DEFINE.GameDefine.eITEM_USE_TYPE.CARRIER_PRODUCTION;
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.MAINTANCE:
                        useType = DEFINE.GameDefine.eITEM_USE_TYPE.REPAIR;
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.REPAIR_START:
                        useType = DEFINE.GameDefine.eITEM_USE_TYPE.REPAIR;
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.ARMOR_REPAIR_START:
                        useType = DEFINE.GameDefine.eITEM_USE_TYPE.REPAIR_Ground;
                        break;
                    case DEFINE.GameDefine.eCOMMAND_TYPE.ENTER_PORT:	//부두 입항..폭탄장전 주입
                        useType = DEFINE.GameDefine.eITEM_USE_TYPE.ENTER_PORT;
                        break;
					case DEFINE.GameDefine.eCOMMAND_TYPE.TELEPORT_BOMB_SETTING_START:
						useType = DEFINE.GameDefine.eITEM_USE_TYPE.TELEPORT_BOMB_SETTING;
						break;
					case DEFINE.GameDefine.eCOMMAND_TYPE.TELEPORT_BOMB_REMOVE_START:
						useType = DEFINE.GameDefine.eITEM_USE_TYPE.TELEPORT_BOMB_REMOVE;
						break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.PROPOSE:
					useType = DEFINE.GameDefine.eITEM_USE_TYPE.PROPOSE;
					break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.ARK_OF_NOAH_ENFORCE:
		            useType = DEFINE.GameDefine.eITEM_USE_TYPE.ACC_UNIT_CONSERVATION_DESTRUCTION;
		            break;
                }
                if (useType == DEFINE.GameDefine.eITEM_USE_TYPE.NONE || itemData.UseType != (int)useType)
                    continue;

                specialAccels.Add(new Item(item));
            }
        }
        //////////////////////////// 가속기 정렬!!
        specialAccels.Sort((a, b) =>
        {
            Datas.ItemInfoData aitem = Datas.ItemInfo.Find(a.kind);
            Datas.ItemInfoData bitem = Datas.ItemInfo.Find(b.kind);
            if (aitem == null || bitem == null)
                return 0;
            // Sorted by descending GetAccelSecond, so the largest accelerator comes first. A pair
            // with missing data compares as equal.
            return bitem.GetAccelSecond().CompareTo(aitem.GetAccelSecond());
        });
        ///////////////////////////

        for (int i = 0; i < items.Count; i++)
        {
            Item item = items[i];

            Datas.ItemInfoData itemData = Datas.ItemInfo.Find(item.kind);
            if (itemData == null)
                continue;
            if (itemData.Type != 2)
                continue;
            // Common accelerators are the Type 2 items with the generic ACCELERATE use type,
            // whatever the command.
            if (itemData.UseType == (int)DEFINE.GameDefine.eITEM_USE_TYPE.ACCELERATE)
            {

                commonAccels.Add(new Item(item));
            }
        }

        //////////////////////////// 가속기 정렬!!
        commonAccels.Sort((a, b) =>
        {
            Datas.ItemInfoData aitem = Datas.ItemInfo.Find(a.kind);
            Datas.ItemInfoData bitem = Datas.ItemInfo.Find(b.kind);            
            return bitem.GetAccelSecond().CompareTo(aitem.GetAccelSecond());
        });
        ///////////////////////////

		// Gold 아이템 아이콘으로 보이게 하기 
        
		Item Gold = new Item();
		// A synthetic entry of kind 5 whose count is the user's current gold.
		Gold.kind = 5;
		Gold.num = (int)NrTSingleton<User>.Instance.Gold;

		// With more than 4 accelerators, gold is also placed at the front. It then appears at both
		// ends of the list.
		if (specialAccels.Count + commonAccels.Count > 4)
		{
			itemArray.Add(Gold);
		} // 갯수의 모호성 문제.

		// Common accelerators come before special ones, each list in its sorted order, and gold
		// always ends the list.
		itemArray.AddRange(commonAccels);
		itemArray.AddRange(specialAccels);

		itemArray.Add(Gold);

        return true;
    }
	
}
