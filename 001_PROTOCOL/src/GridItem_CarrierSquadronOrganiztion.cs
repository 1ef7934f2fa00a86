/*
 * Drives one row of the squadron organization list, where a slider, minus and plus buttons and a
 * text input all set how many aircraft of one kind are loaded as freight, kept in
 * info.m_iCurFreightAircraftCount. SetGridData or StartInfo first calls SetAircraftGridInfo, which
 * finds the parent dialog, derives maxOwnAircraftNum and seeds the slider and input; the handlers
 * depend on that having run. Buttons and typed input change the count directly, set bInput and
 * then move the slider, whose change event reaches OnSliderChange; a drag leaves bInput clear, so
 * the count is derived from the slider position instead. Either path asks the parent dialog to
 * recalculate and takes aircraft back when the remaining freight would go below zero.
 */
using System;
using System.Collections;
using UnityEngine;

public class GridItem_CarrierSquadronOrganiztion : InfinityGridItem
{
	public enum Components
    {
        Sprite_Aircraft, 
        Label_AircraftTier, 
        Label_Tier,
        Sprite_Tier,
        Slider_Quantity, 
        Label_UseNum, 
        Input_UseNum,
        Sprite_Minus, 
        Sprite_Plus,
        Thumb,
    }

    SquadronOrganizationDlg parentDlg;

    UISlider sliderAircraft;
    /// <summary>
    /// Upper bound of the count for this row and the slider's full-scale value, set in
    /// SetAircraftGridInfo: at most 4, lower when owned plus already loaded aircraft are fewer.
    /// </summary>
    int maxOwnAircraftNum;
    UIInput inputLabelNum;

    GridItem_CarrierSquadronOrganiztionInfo info;
    public GridItem_CarrierSquadronOrganiztionInfo Info { get { return info; } }

    //슬라이더 리미트
    bool bLimitSlider = false;
    /// <summary>
    /// Set just before a button or typed value moves the slider, so the next OnSliderChange keeps
    /// the count instead of deriving it from the slider position; that handler clears it again.
    /// </summary>
    bool bInput = false;
    /// <summary>
    /// Set in OnSliderChange during the tutorial step to pin the slider at the owned limit; OnPress
    /// clears it when the thumb is released.
    /// </summary>
    bool bLockSlider = false;

    public int GetOriFreightAircraftCount()
    {
        return info.m_iOriFreightAircraftCount;
    }

    public int GetCurFreightAircraftCount()
    {
        return info.m_iCurFreightAircraftCount;
    }
    
    #region Event
    public override void BindControls()
    {
		base.BindControls();
		this.BindControl<Components>();

		sliderAircraft = GetControl<UISlider>(Components.Slider_Quantity);

		inputLabelNum = GetControl<UIInput>(Components.Input_UseNum);
		if (null != inputLabelNum)
		{
			inputLabelNum.defaultText = "0";
		}
    }

    protected override void BindEvents()
    {
        base.BindEvents();
		this.BindEvent<UISlider>(Components.Slider_Quantity, new EventDelegate.Callback(OnSliderChange));
			this.BindEvent<UIButton>(Components.Sprite_Minus, new EventDelegate.Callback(OnClick_Minus));
			this.BindEvent<UIButton>(Components.Sprite_Plus, new EventDelegate.Callback(OnClick_Plus));

			// 슬라이더 스크립트에 이벤트를 동적으로 넣는다.
			UIProgressBar sliderProgressBar = sliderAircraft;
			sliderProgressBar.onDragFinished += OndragFinished;

			// 동적으로 이벤트를 넣는 방식이다.		
			this.BindEvent<UIInput>(Components.Input_UseNum, new EventDelegate.Callback(InputEvent));

		// Press events on the thumb object go to OnPress, which only reacts to the release.
		UIEventListener.Get(GetGameObject(Components.Thumb)).onPress = OnPress;
    }

	public void OnPress(GameObject sender, bool press)
	{
        if (!press)
        {
            bLockSlider = false;
        }		
	}
    #endregion

	#region Slider_Quantity
	void OnSliderChange()
	{	
        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

        // Fraction of the slider range covered by aircraft the user owns, capped at 1; owning 2 of
        // this kind with a maximum of 4 gives 0.5, owning 6 gives 1.
        float maxOwnValue = System.Math.Min(1, NrTSingleton<User>.Instance.GetAllAircraftCount(0, info.m_iAircraftKind) / (float)maxOwnAircraftNum);
        //튜토리얼중 항공기 선택중이라면, 기체수가 제한되어 있다면
        TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if( guide != null)
        {
            // In tutorial guide kind 22, reaching the owned fraction clears the organization step
            // and locks the slider there.
            if(guide.Kind == 22 && sliderAircraft.value >= maxOwnValue)
            {
                NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.UNIT_ORGANIZATION);
                bLockSlider = true;
            }
        }

        if(bLockSlider)
        {
            sliderAircraft.value = maxOwnValue;
        }

        // Button and input changes have already set the count, so only the dialog recalculation
        // runs; a drag recomputes the count from the slider.
        if(!bInput)
        {
            Calc_Lodage();
        }
        else
        {
            Calc_Loadage_ByInput();
        }
        bInput = false;

        // The final position is cached in info so SetAircraftGridInfo can restore it when the row
        // is rebound.
        info.m_fSliderValue = sliderAircraft.value;
	}

    public bool AlreadyMax()
    {
        float maxOwnValue = System.Math.Min(1, NrTSingleton<User>.Instance.GetAllAircraftCount(0, info.m_iAircraftKind) / (float)maxOwnAircraftNum);

        return (sliderAircraft.value >= maxOwnValue);
    }

    void OnClick_Minus()
    {
        // Stops at zero; the count changes first and the slider follows through OnSliderChange
        // with bInput set.
        if (info.m_iCurFreightAircraftCount <= 0)
            return;

        bInput = true;
        info.m_iCurFreightAircraftCount--;
        sliderAircraft.value = PublicUIMethod.SliderValueFrom0(info.m_iCurFreightAircraftCount, maxOwnAircraftNum);
    }

    void OnClick_Plus()
    {
        // Only increases while the parent dialog reports remaining freight room; at the row
        // maximum the count is pinned to it without moving the slider.
        if (parentDlg.GetRemainFreightNum() > 0)
        {
            if(maxOwnAircraftNum > info.m_iCurFreightAircraftCount)
            {
                bInput = true;
                info.m_iCurFreightAircraftCount++;
                sliderAircraft.value = PublicUIMethod.SliderValueFrom0(info.m_iCurFreightAircraftCount, maxOwnAircraftNum);
            }
            else
            {
                info.m_iCurFreightAircraftCount = maxOwnAircraftNum;
            }
        }               
    }

    public void InputEvent()
    {
        int _value = 0;
        // Unparsable text leaves 0, so the count drops to 0; typed values are clamped to
        // 0..maxOwnAircraftNum, e.g. 9 with a maximum of 3 gives 3 and a slider value of 1.
        int.TryParse(inputLabelNum.value, out _value);

        info.m_iCurFreightAircraftCount = Mathf.Clamp(_value, 0, maxOwnAircraftNum);
        sliderAircraft.value = info.m_iCurFreightAircraftCount / (float)maxOwnAircraftNum;
        bInput = true;
    }

    public GameObject GetSlider()
    {
        return GetGameObject(Components.Thumb);
    }

    void OndragFinished()
    {
    }
	#endregion

	/// <summary>
	/// Full reinitialization, then a coroutine that runs each frame until it is stopped.
	/// </summary>
	public void StartInfo()
	{
		SetAircraftGridInfo(true);
        StartCoroutine(StartCheckSliderLimit());
	}

    /// <summary>
    /// False only when the dialog reports it is not lodable and this row's added aircraft (current
    /// minus original) already reach the remaining freight number; with no dialog it is true.
    /// </summary>
    bool IsCalcLodage()
    {
        if (parentDlg)
        {
            if (parentDlg.IsLodable() == false)
            {
                if (info.m_iCurFreightAircraftCount - info.m_iOriFreightAircraftCount >= parentDlg.GetRemainFreightNum())
                {
                    return false;
                }
            }
        }
        return true;
    }

    IEnumerator StartCheckSliderLimit()
    {
        // Each frame, while bLimitSlider is set, forces the input, the slider and the cached
        // slider value back to the current count.
        while (true)
        {
            yield return null;
            if (bLimitSlider)
            {
                inputLabelNum.value = string.Format("{0}", info.m_iCurFreightAircraftCount);
                sliderAircraft.value = info.m_iCurFreightAircraftCount / (float)maxOwnAircraftNum;
                info.m_fSliderValue = sliderAircraft.value;
            }
        }
    }

    //해당 그리드의 수송 함대 이벤트 정보 계산
    public void Calc_Lodage()
    {
        // The slider is clamped, then the count is rounded up from its position: 0.6 of a maximum
        // of 4 is 2.4, giving 3.
        sliderAircraft.value = Mathf.Clamp(sliderAircraft.value, 0, 1f);
        info.m_iCurFreightAircraftCount = Mathf.CeilToInt(sliderAircraft.value * maxOwnAircraftNum);

        if (parentDlg)
        {
            // The dialog must recalculate the squadron freight before its remaining number and
            // lodable state are read below.
            parentDlg.CalcSquadronFreightInfo();

            // With room left or the dialog lodable, the count stands and the slider snaps to the
            // whole-number position, e.g. 3 of 4 puts it at 0.75.
            if (parentDlg.GetRemainFreightNum() > 0 || parentDlg.IsLodable())
            {
                bLimitSlider = false;
                PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
                SetText(Components.Label_UseNum, string.Format("{0}", info.m_iCurFreightAircraftCount));

                inputLabelNum.value = string.Format("{0}", info.m_iCurFreightAircraftCount);
                sliderAircraft.value = Mathf.Clamp(info.m_iCurFreightAircraftCount / (float)maxOwnAircraftNum, 0, 1f);
            }
            else
            {
                if (info.m_iCurFreightAircraftCount - info.m_iOriFreightAircraftCount >= parentDlg.GetRemainFreightNum())
                {
                    if (parentDlg.GetRemainFreightNum() <= 0 && parentDlg.IsLodable() == false)
                    {
                        // A negative remaining freight is taken back from this row: current 3 with
                        // remaining -1 becomes 2, and the result is held within
                        // 0..maxOwnAircraftNum.
                        info.m_iCurFreightAircraftCount = info.m_iCurFreightAircraftCount + parentDlg.GetRemainFreightNum();

                        if (info.m_iCurFreightAircraftCount < 0)
                        {
                            info.m_iCurFreightAircraftCount = 0;
                        }
                        else if (maxOwnAircraftNum < info.m_iCurFreightAircraftCount)
                        {
                            info.m_iCurFreightAircraftCount = maxOwnAircraftNum;
                        }

                        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

                        inputLabelNum.value = string.Format("{0}", info.m_iCurFreightAircraftCount);
                        sliderAircraft.value = Mathf.Clamp(info.m_iCurFreightAircraftCount / (float)maxOwnAircraftNum, 0, 1f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same steps as Calc_Lodage, except the count is kept as the button or input set it and the
    /// use label is not rewritten.
    /// </summary>
    void Calc_Loadage_ByInput()
    {
        sliderAircraft.value = Mathf.Clamp(sliderAircraft.value, 0, 1f);

        if (parentDlg)
        {
            parentDlg.CalcSquadronFreightInfo();

            if (parentDlg.GetRemainFreightNum() > 0 || parentDlg.IsLodable())
            {
                bLimitSlider = false;
                PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
                inputLabelNum.value = string.Format("{0}", info.m_iCurFreightAircraftCount);
                sliderAircraft.value = Mathf.Clamp(info.m_iCurFreightAircraftCount / (float)maxOwnAircraftNum, 0, 1f);
            }
            else
            {
                if (info.m_iCurFreightAircraftCount - info.m_iOriFreightAircraftCount >= parentDlg.GetRemainFreightNum())
                {
                    if (parentDlg.GetRemainFreightNum() <= 0 && parentDlg.IsLodable() == false)
                    {
                        info.m_iCurFreightAircraftCount = info.m_iCurFreightAircraftCount + parentDlg.GetRemainFreightNum();

                        if (info.m_iCurFreightAircraftCount < 0)
                        {
                            info.m_iCurFreightAircraftCount = 0;
                        }
                        else if (maxOwnAircraftNum < info.m_iCurFreightAircraftCount)
                        {
                            info.m_iCurFreightAircraftCount = maxOwnAircraftNum;
                        }

                        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

                        inputLabelNum.value = string.Format("{0}", info.m_iCurFreightAircraftCount);
                        sliderAircraft.value = Mathf.Clamp(info.m_iCurFreightAircraftCount / (float)maxOwnAircraftNum, 0, 1f);
                    }
                }
            }
        }
    }

    public void SetAircraftGridInfo(bool Init = false)
    {		
        // The parent dialog is looked up on every call, before the null checks, so it is set even
        // when info is missing.
        parentDlg = UIFormManager.Instance.GetUIForm<SquadronOrganizationDlg>("SquadronOrganizationDlg", "UI Root");

        if (info == null)
            return;

        if (info.m_SquadronInfo == null)
            return;

        info.m_iOriFreightAircraftCount = info.m_SquadronInfo.GetFreightAircraftCount();

        // Example: 1 aircraft owned plus 2 already loaded is 3, below 4, so the maximum becomes 3;
        // the owned count is then trimmed to the maximum if larger.
        maxOwnAircraftNum = 4;
        if(info.m_iAircraftCount + info.m_iOriFreightAircraftCount < maxOwnAircraftNum)
        {
            maxOwnAircraftNum = info.m_iAircraftCount + info.m_iOriFreightAircraftCount;
        }
        if( maxOwnAircraftNum < info.m_iAircraftCount )
        {
            info.m_iAircraftCount = maxOwnAircraftNum;
        }
        // A fresh start or an untouched slider reloads the counts from the squadron; otherwise the
        // cached slider value is restored and the counts in info are kept.
        if (info.m_fSliderValue == 0 || Init)
        {
            info.m_iOriFreightAircraftCount = info.m_SquadronInfo.GetFreightAircraftCount();
            info.m_iCurFreightAircraftCount = info.m_iOriFreightAircraftCount;

            if( info.m_iOriFreightAircraftCount > 0 )
            {
                sliderAircraft.value = info.m_iOriFreightAircraftCount / (float)maxOwnAircraftNum;
            }
            else
            {
                sliderAircraft.value = 0;
                info.m_iOriFreightAircraftCount = 0;
            }
        }
        else
        {
            sliderAircraft.value = info.m_fSliderValue;
        }
        inputLabelNum.value = string.Format("{0}", info.m_iCurFreightAircraftCount);

        SetText(Components.Label_Tier, PublicUIMethod.GetTierString(info.m_iAircraftKind));
        SetSprite(Components.Sprite_Tier, string.Format("{0:D2}", info.m_iAircraftKind), false);

        string stName = "Unit_003";
        // Sprite names come from the aircraft kind, e.g. kind 7 gives Aircraft_007 here and 07 for
        // the tier sprite.
        stName = string.Format("Aircraft_{0:D3}", info.m_iAircraftKind);
        SetSprite(Components.Sprite_Aircraft, stName, false);
	}
    #region Interface
    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);
		// The row's info is the second element of the grid data; any other type leaves info null
		// and skips the rest of the setup.
		info = obj[1] as GridItem_CarrierSquadronOrganiztionInfo;
		if (info == null)
			return;

        UILabel Label_AircraftTier = GetControl<UILabel>(Components.Label_AircraftTier);
        Label_AircraftTier.text = info.stName;

        SetText(Components.Label_Tier, PublicUIMethod.GetTierString(info.m_iAircraftKind));
        SetAircraftGridInfo(false);
    }
    #endregion
	public GridItem_CarrierSquadronOrganiztionInfo GetInfo()
	{
		return info;
	}

	public void Select()
    {
    }

    public void NoSelect()
    {
    }
}
