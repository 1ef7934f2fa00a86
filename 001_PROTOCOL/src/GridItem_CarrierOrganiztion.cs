/*
 * Grid row of CarrierOrganizationDlg that chooses how many units of one crew kind to load onto a
 * carrier as freight. GridItem_CarrierOrganiztionInfo carries the carrier, the kind and type, the
 * count already loaded (ori), the count chosen now (cur) and the slider fraction, so a reused cell
 * can restore them. Plus, minus and typed input set cur directly and move the slider with bInput
 * set, which routes the slider event to Calc_Loadage_ByInput. A drag instead derives cur from the
 * slider in Calc_Lodage. Both paths ask the parent dialog to recompute freight and pull cur back
 * when the remaining freight is used up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DEFINE;
using Datas;
using ValtaNix;


public class GridItem_CarrierOrganiztionInfo
{
    public Carrier          carrierInfo;

	public long				carrierID;
	public int				crewIndex;
	public int				crewType;
	public int				crewKind;
	public int				crewCount;
	public int				actionCount;

    public float            SliderValue = 0.0f;
	public string stName = string.Empty;

    /// <summary>
    /// The difference cur minus ori is the amount being added to or taken off the carrier.
    /// </summary>
    public int oriFreightCrewCount = 0;
    public int curFreightCrewCount = 0;

    /// <summary>
    /// On a null carrier or unit data the object keeps a null carrierInfo, and SetCrewGridInfo then
    /// stops before touching the slider. crewCount and carrierID are not set here.
    /// </summary>
    public GridItem_CarrierOrganiztionInfo(Carrier info, ArmyInfoData unitInfo)
    {
        if (info == null)
            return;

        if (unitInfo == null)
            return;

        carrierInfo = info;

        stName = NTextManager.Instance.GetText(unitInfo.Name);
        crewKind = unitInfo.Kind;
        crewType = unitInfo.ArmyClass;
    }
};

public class GridItem_CarrierOrganiztion : InfinityGridItem
{
	public enum Components
	{
		Sprite_Crew,
		Label_CrewTier,
		Label_Tier,
		Sprite_Tier_SoldierType,
		Sprite_Tier,
		Slider_Quantity,
		Label_UseNum,
		Input_UseNum,
		Sprite_Minus,
		Sprite_Plus,
		Thumb
	}

	private CarrierOrganizationDlg	parentDlg;

	private UISlider 				sliderCrew;
	private int 					maxOwnCrewNum;

	private UIInput 				inputLabelNum;

	private GridItem_CarrierOrganiztionInfo	info;
	public GridItem_CarrierOrganiztionInfo	Info
	{
		get { return info; }
	}

	private bool bLimitSlider = false;                  // 슬라이더 최대치
	private bool bInput = false;				        // 직접입력
	/// <summary>
	/// Set during the organization tutorial once the slider reaches its maximum, holding it there
	/// until the thumb is released in onPressThumb.
	/// </summary>
	private bool bLockSlider = false;                   // 슬라이더 볼륨 락

    public int GetOriFreightCrewCount()
    {
        return info.oriFreightCrewCount;
    }

    public int GetCurFreightCrewCount()
    {
        return info.curFreightCrewCount;
    }

    public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();

		sliderCrew = this.GetControl<UISlider>(Components.Slider_Quantity);

		inputLabelNum = this.GetControl<UIInput>(Components.Input_UseNum);
		if (null != inputLabelNum) inputLabelNum.defaultText = "0";
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		this.BindEvent<UISlider>(Components.Slider_Quantity, OnSliderChange);
		this.BindEvent<UIButton>(Components.Sprite_Minus, OnClick_Minus);
		this.BindEvent<UIButton>(Components.Sprite_Plus, OnClick_Plus);
		sliderCrew.onDragFinished += OndragFinished;

		this.BindEvent<UIInput>(Components.Input_UseNum, InputEvent);

		UIEventListener.Get(GetGameObject(Components.Thumb)).onPress = onPressThumb;
	}

	public void onPressThumb(GameObject sender, bool press)
	{
		if( !press )
		{
			bLockSlider = false;
		}
	}

	void OnSliderChange()
	{
		PublicSoundMethod.PlaySliderMoveing();

		// Fraction of the row maximum that the territory's owned units of this kind can fill,
		// capped at 1: 30 owned with a maximum of 40 gives 0.75.
		float fMax = Mathf.Min(1f, NrTSingleton<Territory>.Instance.GetUnitCount(info.crewKind) / (float)maxOwnCrewNum);	// 최대치

		TutorialGuide currentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;

		// During the UNIT_ORGANIZATION guide, reaching that fraction clears the tutorial step and
		// locks the slider.
		if(currentGuide != null && currentGuide.Kind == (int)TutorialStep.TutorialStep_Type.UNIT_ORGANIZATION)
		{
			if(sliderCrew.value >= fMax)
			{
                NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.UNIT_ORGANIZATION, string.Empty, string.Empty);
				bLockSlider = true;
			}
		}

		if(bLockSlider)
			sliderCrew.value = fMax;

		// A change caused by a button or input keeps the count already set; a drag recomputes it.
		// bInput is cleared so the next drag takes the drag path.
		if(!bInput)
			Calc_Lodage();
		else
			Calc_Loadage_ByInput();

		bInput = false;

		// Saved so SetCrewGridInfo can restore the position when the cell is rebound.
		info.SliderValue = sliderCrew.value;
	}

	// 최대치 도달 검사
	public bool AlreadyMax()
	{
		float fMax = Mathf.Min(1f, NrTSingleton<Territory>.Instance.GetUnitCount(info.crewKind) / (float)maxOwnCrewNum);	// 최대치
		return sliderCrew.value >= fMax;
	}
	
	void OnClick_Minus()
	{
        if (info.curFreightCrewCount <= 0)
            return;

		bInput = true;

        info.curFreightCrewCount--;

		sliderCrew.value = PublicUIMethod.SliderValueFrom0(info.curFreightCrewCount, maxOwnCrewNum);
	}

	void OnClick_Plus()
	{
        // Adding is allowed only while the dialog reports free freight. Once the count reaches
        // maxOwnCrewNum, a further press only pins it there and the slider is not moved.
        if (parentDlg.GetRemainFreightNum() > 0)
        {
            if (maxOwnCrewNum > info.curFreightCrewCount)
            {
                bInput = true;

                info.curFreightCrewCount++;

                sliderCrew.value = PublicUIMethod.SliderValueFrom0(info.curFreightCrewCount, maxOwnCrewNum);
            }
            else
            {
                info.curFreightCrewCount = maxOwnCrewNum;
            }
        }
	}

	public void InputEvent()
	{
		int value = 0;
		// Unparsable text leaves value at 0. The count is stored clamped to 0..maxOwnCrewNum, and
		// bInput routes the following slider change to Calc_Loadage_ByInput.
		int.TryParse(inputLabelNum.value, out value);

        info.curFreightCrewCount = Mathf.Clamp(value, 0, maxOwnCrewNum);
        // The slider shows the count as a fraction, so 7 of 20 gives 0.35.
        sliderCrew.value = info.curFreightCrewCount / (float)maxOwnCrewNum;

		bInput = true;
	}

	public GameObject GetSlider()									// 슬라이더 손잡이를 리턴한다.
	{
		return GetGameObject(Components.Thumb);
	}

	void OndragFinished()
	{

	}

	public void StartInfo()
	{
		SetCrewGridInfo(true);

		// The coroutine runs for the cell's lifetime. On each frame that bLimitSlider is set, it
		// rewrites the input and slider from curFreightCrewCount.
		StartCoroutine(StartCheckSliderLimit());
	}

	/// <summary>
	/// Returns false when the dialog cannot load more and the units added so far already reach the
	/// remaining freight.
	/// </summary>
	private bool IsCalcLodage()
	{
		if(parentDlg)
		{
			if( (!parentDlg.IsLodable() ) && (info.curFreightCrewCount - info.oriFreightCrewCount) >= parentDlg.GetRemainFreightNum() )
			{
				return false;
			}
		}

		return true;
	}

	IEnumerator StartCheckSliderLimit()
	{
		while(true)
		{
			yield return null;

			if(bLimitSlider)
			{
				inputLabelNum.value = string.Format("{0}", info.curFreightCrewCount);
				sliderCrew.value = info.curFreightCrewCount / (float)maxOwnCrewNum;

                info.SliderValue = sliderCrew.value;
			}
		}
	}

	public void Calc_Lodage()
	{
		sliderCrew.value = Mathf.Clamp(sliderCrew.value, 0, 1);

		// Rounds up, so a fraction of 0.31 of 20 gives 7 rather than 6.
		info.curFreightCrewCount = Mathf.CeilToInt(sliderCrew.value * maxOwnCrewNum);

		if(parentDlg)
		{
			parentDlg.CalcCarrierFreightInfo();

			// While freight remains or the dialog allows loading, the count is accepted, and the
			// slider snaps to exactly count over max.
			if(parentDlg.GetRemainFreightNum() > 0 || (parentDlg.IsLodable() == true))
			{
				bLimitSlider = false;

				PublicSoundMethod.PlaySliderMoveing();

				inputLabelNum.value = string.Format("{0}", info.curFreightCrewCount);

				sliderCrew.value = Mathf.Clamp(info.curFreightCrewCount / (float)maxOwnCrewNum, 0f, 1f);
			}
			else
			{
				// When over capacity, the remaining value (zero or negative) is added to take the
				// excess back. For example, count 12 with remaining -3 becomes 9, clamped to
				// 0..max.
				if( (info.curFreightCrewCount - info.oriFreightCrewCount) >= parentDlg.GetRemainFreightNum() )
				{
					if(parentDlg.GetRemainFreightNum() <= 0 && ( parentDlg.IsLodable() == false ))
					{
                        info.curFreightCrewCount += parentDlg.GetRemainFreightNum();

                        if (info.curFreightCrewCount <= 0)
                            info.curFreightCrewCount = 0;
						else if(maxOwnCrewNum < info.curFreightCrewCount)
                            info.curFreightCrewCount = maxOwnCrewNum;

						PublicSoundMethod.PlaySliderMoveing();

                        inputLabelNum.value = string.Format("{0}", info.curFreightCrewCount);

                        sliderCrew.value = Mathf.Clamp(info.curFreightCrewCount / (float)maxOwnCrewNum, 0f, 1f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Same checks as Calc_Lodage, but it keeps the curFreightCrewCount already set by a button or
	/// input instead of recomputing it from the slider.
	/// </summary>
	private void Calc_Loadage_ByInput()
	{
		sliderCrew.value = Mathf.Clamp(sliderCrew.value, 0, 1);

		if(parentDlg)
		{
			parentDlg.CalcCarrierFreightInfo();

			if(parentDlg.GetRemainFreightNum() > 0 || (parentDlg.IsLodable() == true))
			{
				bLimitSlider = false;

				PublicSoundMethod.PlaySliderMoveing();

				inputLabelNum.value = string.Format("{0}", info.curFreightCrewCount);

				sliderCrew.value = Mathf.Clamp(info.curFreightCrewCount / (float)maxOwnCrewNum, 0f, 1f);
			}
			else
			{
				if( (info.curFreightCrewCount - info.oriFreightCrewCount) >= parentDlg.GetRemainFreightNum() )
				{
					if(parentDlg.GetRemainFreightNum() <= 0 && ( parentDlg.IsLodable() == false ))
					{
						info.curFreightCrewCount += parentDlg.GetRemainFreightNum();

						if(info.curFreightCrewCount <= 0)
							info.curFreightCrewCount = 0;
						else if(maxOwnCrewNum < info.curFreightCrewCount)
							info.curFreightCrewCount = maxOwnCrewNum;


						PublicSoundMethod.PlaySliderMoveing();

						inputLabelNum.value = string.Format("{0}", info.curFreightCrewCount);

						sliderCrew.value = Mathf.Clamp(info.curFreightCrewCount / (float)maxOwnCrewNum, 0f, 1f);

					}
				}
			}
		}
	}

	/// <summary>
	/// The row maximum is the smaller of the carrier's current unit capacity and crewCount plus the
	/// units already loaded. Capacity 50, 20 crew and 10 loaded give 30. crewCount is then lowered
	/// to that maximum if it is above it.
	/// </summary>
	public void SetCrewGridInfo(bool Init = false)
	{
		parentDlg = UIFormManager.Instance.GetUIForm<CarrierOrganizationDlg>("CrewOrganizationDlg", "UI Root");

		if(info == null)
			return;

        if (info.carrierInfo == null)
            return;

		info.oriFreightCrewCount = info.carrierInfo.GetFreightCount(info.crewType, info.crewKind);

		maxOwnCrewNum = info.carrierInfo.GetCurCapUnits();

		if( (info.crewCount + info.oriFreightCrewCount) < maxOwnCrewNum )
			maxOwnCrewNum = info.crewCount + info.oriFreightCrewCount;

		if(maxOwnCrewNum < info.crewCount)
            info.crewCount = maxOwnCrewNum;

        // On initialisation, or when no fraction has been saved, the row starts from the count
        // already loaded. Otherwise the saved fraction is restored and curFreightCrewCount is left
        // as it was.
        if (info.SliderValue == 0.0f || Init == true)
        {
            info.oriFreightCrewCount = info.carrierInfo.GetFreightCount(info.crewType, info.crewKind);

            info.curFreightCrewCount = info.oriFreightCrewCount;

			if(info.oriFreightCrewCount > 0)
			{
				sliderCrew.value = info.oriFreightCrewCount / (float)(maxOwnCrewNum);
			}
			else
			{
				sliderCrew.value = 0;
                info.oriFreightCrewCount = 0;
			}
		}
		else
		{
            sliderCrew.value = info.SliderValue;
		}

		inputLabelNum.value = string.Format("{0}",info.curFreightCrewCount);

		SetText(Components.Label_Tier, PublicUIMethod.GetTierString(info.crewKind));

		SetSprite(Components.Sprite_Tier, string.Format("{0:D2}",info.crewKind),false);

		string sTierImageFileName = "Unit_003";		
		sTierImageFileName = string.Format("Tier_{0:D3}",info.crewKind);

		SetSprite(Components.Sprite_Crew, sTierImageFileName, false);

		SetActive(Components.Sprite_Tier_SoldierType, true);
		SetSprite(Components.Sprite_Tier_SoldierType, PublicUIMethod.GetSoldierTypeString(info.crewType), false);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		// Slot 1 carries the row's info object. The name and tier are shown here, and
		// SetCrewGridInfo then keeps any saved slider fraction.
		info = obj[1] as GridItem_CarrierOrganiztionInfo;

		if(info == null)
			return;

		UILabel labelCrewTier = this.GetControl<UILabel>(Components.Label_CrewTier);
		labelCrewTier.text = info.stName;

		SetText(Components.Label_Tier, PublicUIMethod.GetTierString(info.crewKind));

		SetCrewGridInfo();
	}

	public GridItem_CarrierOrganiztionInfo	GetInfo()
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

/// <summary>
/// Counterpart of GridItem_CarrierOrganiztionInfo for aircraft of a squadron. Its constructor fills
/// only the squadron, name and aircraft kind, and does so only when both arguments are non-null.
/// </summary>
public class GridItem_CarrierSquadronOrganiztionInfo
{
	public Squadron m_SquadronInfo;

	public long				m_lSquadronID;
	public int				m_iAircraftKind;
	public int				m_iAircraftCount;

	public float            m_fSliderValue = 0;
	public string stName = string.Empty;

    public int m_iOriFreightAircraftCount = 0;
	public int m_iCurFreightAircraftCount = 0;

    public GridItem_CarrierSquadronOrganiztionInfo(Squadron squadronInfo, AircraftInfoData m_AircraftInfo)
    {
        if (squadronInfo == null)
            return;

        if (m_AircraftInfo == null)
            return;

        m_SquadronInfo			= squadronInfo;

        stName					= NTextManager.Instance.GetText(m_AircraftInfo.Name);
		m_iAircraftKind			= m_AircraftInfo.Kind;
    }
};
