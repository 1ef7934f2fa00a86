/*
 * Edits how many units of one crew kind are chosen as freight, using a slider, plus and minus
 * buttons and a number input. The info classes carry the unit name, kind and class, the source
 * type or ship, and the original and current freight counts. SetGridData stores the info and, for
 * the all-units type, SetCrewGridAllInfo finds the parent CrewOrganizationDlg and reads the
 * available unit count into maxOwnCrewNum. That count is the divisor for every conversion between
 * count and slider. Slider changes pass through OnSliderChange. The bInput flag decides whether
 * the count is recomputed from the slider position or kept as the buttons or input set it. The
 * parent dialog then limits the count to the remaining freight capacity.
 */
using UnityEngine;
using System.Collections;

using Datas;
using ValtaNix;
using PROTOCOL.COMMON;

/// <summary>
/// If unitInfo is null, the constructor leaves the grid type at eGridTypeNone and the from-type at
/// -1, so the grid item's type switch does nothing for it.
/// </summary>
public class GridItem_CrewOrganization_AllInfo : GridItem_CrewOrganizationInfo
{
	public int	m_eFromType = -1;

	public GridItem_CrewOrganization_AllInfo( ArmyInfoData unitInfo, int _fromType ) : base( unitInfo )
	{
		if( unitInfo == null )
			return;

		m_eFromType = _fromType;
		m_eGridType = GridItem_CrewOrganiztion.GridType.eGridType_All;
	}
}

public class GridItem_CrewOrganization_FromShipInfo : GridItem_CrewOrganizationInfo
{
	public Ship			m_shipInfo = null;
	public long			shipID;
	public int			m_eFromType = -1;

	/// <summary>
	/// A null unit or ship leaves the grid type at eGridTypeNone as well.
	/// </summary>
	public GridItem_CrewOrganization_FromShipInfo( Ship shipInfo , ArmyInfoData unitInfo , int _fromType ) : base( unitInfo )
	{
		if( unitInfo == null )
			return;

		if( shipInfo == null )
			return;

		m_eGridType = GridItem_CrewOrganiztion.GridType.eGridType_FromShip;
		m_shipInfo = shipInfo;
		m_eFromType = _fromType;
	}
}


/// <summary>
/// oriFreightCrewCount is the count the item starts with and curFreightCrewCount is the edited
/// count. Their difference is what gets checked against the parent's remaining freight. SliderValue
/// is a saved slider position, and 0 means no position was saved.
/// </summary>
public class GridItem_CrewOrganizationInfo
{
	public GridItem_CrewOrganiztion.GridType	m_eGridType;

	public int		crewIndex	   	 = 0;
	public string	stName 		   	 = string.Empty;
	public int	  	crewType	   	 = 0;
	public int	  	crewKind	   	 = 0;
	public int	  	crewCount	   	 = 0;
	public int	  	actionCount    	 = 0;
	public float    SliderValue    	 = 0.0f;
	public int      oriFreightCrewCount = 0;
	public int      curFreightCrewCount = 0;

	public GridItem_CrewOrganizationInfo(ArmyInfoData unitInfo)
	{
		if(unitInfo == null)
			return;

		stName = NTextManager.Instance.GetText(unitInfo.Name);
		crewKind = unitInfo.Kind;
		crewType = unitInfo.ArmyClass;
	}
}
public class GridItem_CrewOrganiztion : InfinityGridItem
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
		Thumb,
	}

	public enum GridType
	{
		eGridTypeNone,
		eGridType_FromShip,
		eGridType_All
	}

	/// <summary>
	/// Set by SetCrewGridAllInfo. When it is null, the Calc methods skip every capacity check.
	/// </summary>
	private CrewOrganizationDlg parentDlg;
	private UISlider			sliderCrew;
	/// <summary>
	/// The number of units available to load. It is read from the territory or from the carrier's
	/// freight, depending on the from-type.
	/// </summary>
	private	int					maxOwnCrewNum;
	private UIInput				inputLabelNum;
	private GridItem_CrewOrganizationInfo   info;
	/// <summary>
	/// When true, the StartCheckSliderLimit loop forces the slider and input back to the stored
	/// count every frame. The Calc paths set it to false.
	/// </summary>
	private bool				    bLimitSlider;
	/// <summary>
	/// Set by the button and input handlers so that the next OnSliderChange keeps their count.
	/// OnSliderChange clears it.
	/// </summary>
	private bool				    bInput = false;

	/// <summary>
	/// Pins the slider at its tutorial maximum until the thumb is released.
	/// </summary>
	private bool				    bLockSlider;

	public GridItem_CrewOrganiztion()
	{
		
	}

	public GridItem_CrewOrganizationInfo Info
	{
		get{ return info; }
	}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<Components>();
		// BindEvents uses sliderCrew, so BindControls must have run first.
		sliderCrew = this.GetControl<UISlider>(Components.Slider_Quantity);
		inputLabelNum = this.GetControl<UIInput>(Components.Input_UseNum);
		if( null != inputLabelNum )
		{
			// An empty input field shows "0".
			inputLabelNum.defaultText = "0";
		}
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		this.BindEvent<UISlider>(Components.Slider_Quantity, OnSliderChange);
		this.BindEvent<UIButton>(Components.Sprite_Minus,  OnClick_Minus );
		this.BindEvent<UIButton>(Components.Sprite_Plus,  OnClick_Plus );
		((UIProgressBar)sliderCrew).onDragFinished   += OndragFinished; 
		this.BindEvent<UIInput>(Components.Input_UseNum, InputEvent);
		UIEventListener.Get( GetGameObject(Components.Thumb) ).onPress = onPressThumb;
	}

	private void OnPress(bool isPress)
	{
	}

	public void onPressThumb(GameObject sender, bool press)
	{
		// Releasing the thumb lifts the lock set in OnSliderChange during tutorial step 22.
		if( !press )
		{
			bLockSlider = false;
		}
	}

	private void OnSliderChange()
	{
		PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

        GridItem_CrewOrganization_AllInfo allInfo = info as GridItem_CrewOrganization_AllInfo;
		if(allInfo == null)
			return;

		float maxValue = 0;

		// maxValue is the fraction of maxOwnCrewNum that the source can supply, capped at 1. For
		// example, 30 territory units with maxOwnCrewNum 50 give 0.6. For DEPLOY the divisor is
		// the carrier's current capacity instead.
		switch( (CrewOrganizationDlg.TYPE_FROM)allInfo.m_eFromType )
		{
		case CrewOrganizationDlg.TYPE_FROM.CITY:
		case CrewOrganizationDlg.TYPE_FROM.FIELD:
		case CrewOrganizationDlg.TYPE_FROM.CAVE:
			maxValue = System.Math.Min( 1f , NrTSingleton<Territory>.Instance.GetUnitCount(info.crewKind) / (float)maxOwnCrewNum );
			break;
		case CrewOrganizationDlg.TYPE_FROM.DEPLOY:
			Carrier car = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
			if( car != null )
				maxValue = System.Math.Min( 1f , NrTSingleton<Territory>.Instance.GetUnitCount(info.crewKind) / (float)car.GetCurCapUnits() );	
			break;

		case CrewOrganizationDlg.TYPE_FROM.CARRIER:
            CARRIER_FREIGHT_INFO freightInfo = new CARRIER_FREIGHT_INFO();
			Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
			carrier.freightInfoDic.TryGetValue( allInfo.crewKind , out freightInfo );
			if( freightInfo != null)
				maxValue = System.Math.Min( 1f , freightInfo.curLodage / (float)maxOwnCrewNum ); 
			break;
		}

		TutorialGuide st = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
		if( st != null )
		{
		    // Tutorial guide 22 is cleared once the slider reaches maxValue, and from then on the
		    // slider is locked there.
		    if( st.Kind == 22 )
		    {
		        if( sliderCrew.value >= maxValue )
		        {
		            NrTSingleton<TutorialManager>.Instance.OnClear( TutorialStep.TutorialStep_Type.UNIT_ORGANIZATION, string.Empty, string.Empty );
		            bLockSlider = true;
		        }
		    }
		}

		if( bLockSlider )
		{
			sliderCrew.value = maxValue;
		}

		// A drag derives the count from the slider position. A button or typed value keeps its
		// count. The flag is then reset, so the next drag is treated as a drag again.
		if( !bInput )
			Calc_Lodage();
		else
			Calc_Loadage_ByInput();
		bInput = false;
	}

	public bool AlreadyMax()
	{
		// Always compares against the territory unit count, whatever the from-type.
		float maxValue = System.Math.Min( 1f , NrTSingleton<Territory>.Instance.GetUnitCount(info.crewKind) / (float)maxOwnCrewNum );

		return sliderCrew.value >= maxValue;
	}

	private void OnClick_Minus()
	{
		if(info.curFreightCrewCount <= 0)
			return;

		bInput = true;
		info.curFreightCrewCount = info.curFreightCrewCount - 1;
		// bInput is set before the slider moves, so the change handler keeps this decremented
		// count.
		sliderCrew.value = PublicUIMethod.SliderValueFrom0(info.curFreightCrewCount, maxOwnCrewNum);
	}

	private void OnClick_Plus()
	{
		// Nothing changes unless the parent reports free capacity. When the count has already
		// reached maxOwnCrewNum, it is held at that maximum and the slider is not moved.
		if(parentDlg.GetRemainFreightNum() > 0)
		{
			if(maxOwnCrewNum > info.curFreightCrewCount)
			{
				bInput = true;
				info.curFreightCrewCount = info.curFreightCrewCount + 1;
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
		int typedCount = 0;
		// Text that fails to parse counts as 0. A typed "75" with maxOwnCrewNum 50 is clamped to
		// 50, which gives a slider value of 1.0.
		int.TryParse( inputLabelNum.value , out typedCount );
		info.curFreightCrewCount = Mathf.Clamp(typedCount, 0, maxOwnCrewNum);
		sliderCrew.value = info.curFreightCrewCount / (float)(maxOwnCrewNum);
		bInput = true;
	}

	public GameObject GetSlider()
	{
		return GetGameObject(Components.Thumb);
	}

	private void OndragFinished()
	{
	}

	public void StartInfo()
	{
		// Repeats the type dispatch from SetGridData without reading new data.
		switch(info.m_eGridType)
		{
		case GridItem_CrewOrganiztion.GridType.eGridType_FromShip:
			SetCrewGridShipInfo( true );
			break;
		case GridItem_CrewOrganiztion.GridType.eGridType_All:
			SetCrewGridAllInfo();
			break;
		}
	}

	private bool IsCalcLodage()
	{
		// Returns false only when the dialog cannot load more and the added units (cur minus ori)
		// are at least the remaining freight. For example, cur 30, ori 10 and remaining 5 give
		// false.
		if( parentDlg && !parentDlg.IsLodable() && (info.curFreightCrewCount - info.oriFreightCrewCount) >= parentDlg.GetRemainFreightNum() )
			return false;
		return true;
	}

	/// <summary>
	/// Yields first, then checks bLimitSlider once per frame. When it is set, the input and slider
	/// are overwritten from the count and the slider position is saved in SliderValue.
	/// </summary>
	IEnumerator StartCheckSliderLimit()
	{
		while(true)
		{
			yield return null;
			if( bLimitSlider )
			{
				inputLabelNum.value = string.Format("{0}",info.curFreightCrewCount);
				sliderCrew.value = info.curFreightCrewCount / (float)maxOwnCrewNum;
				info.SliderValue = sliderCrew.value;
			}
		}
	}

	public void Calc_Lodage()
	{
		sliderCrew.value = Mathf.Clamp01(sliderCrew.value);

		// Rounds up, so slider 0.41 with maxOwnCrewNum 50 gives CeilToInt(20.5) = 21 units.
		info.curFreightCrewCount = Mathf.CeilToInt(sliderCrew.value * maxOwnCrewNum);
		if(parentDlg)
		{
			// The parent recalculates the ship freight before its remaining capacity is read.
			parentDlg.CalcShipFreightInfo();
			
			if(parentDlg.GetRemainFreightNum() > 0 || parentDlg.IsLodable())
			{
				bLimitSlider = false;
				PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
				inputLabelNum.value = string.Format("{0}",info.curFreightCrewCount);
				sliderCrew.value = Mathf.Clamp01(info.curFreightCrewCount / (float)maxOwnCrewNum);
			}
			else 
			{
				// Once over capacity, the negative remainder is added back. For example, cur 30
				// and remaining -5 give 25, which is clamped to 0..maxOwnCrewNum, and the slider
				// moves to 25/50 = 0.5.
				if( (info.curFreightCrewCount - info.oriFreightCrewCount) >= parentDlg.GetRemainFreightNum() )
				{
					if(parentDlg.GetRemainFreightNum() <= 0 && !parentDlg.IsLodable())
					{
						info.curFreightCrewCount = info.curFreightCrewCount + parentDlg.GetRemainFreightNum();
						if(info.curFreightCrewCount <= 0)
							info.curFreightCrewCount = 0;
						else if(maxOwnCrewNum < info.curFreightCrewCount)
							info.curFreightCrewCount = maxOwnCrewNum;
						PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
						inputLabelNum.value = string.Format("{0}",info.curFreightCrewCount);
						sliderCrew.value = Mathf.Clamp01(info.curFreightCrewCount / (float)maxOwnCrewNum);
					}
				}
			}
		}
	}

	/// <summary>
	/// Same limiting as Calc_Lodage, except that the count set by the buttons or input is kept
	/// rather than recomputed from the slider.
	/// </summary>
	private void Calc_Loadage_ByInput()
	{
		sliderCrew.value = Mathf.Clamp01(sliderCrew.value);
		
		if(parentDlg)
		{
			parentDlg.CalcShipFreightInfo();
			
			if(parentDlg.GetRemainFreightNum() > 0 || parentDlg.IsLodable())
			{
				bLimitSlider = false;
				PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
				inputLabelNum.value = string.Format("{0}",info.curFreightCrewCount);
				sliderCrew.value = Mathf.Clamp01(info.curFreightCrewCount / (float)maxOwnCrewNum);
			}
			else 
			{
				if( (info.curFreightCrewCount - info.oriFreightCrewCount) >= parentDlg.GetRemainFreightNum() )
				{
					if(parentDlg.GetRemainFreightNum() <= 0 && !parentDlg.IsLodable())
					{
						info.curFreightCrewCount = info.curFreightCrewCount + parentDlg.GetRemainFreightNum();
						if(info.curFreightCrewCount <= 0)
							info.curFreightCrewCount = 0;
						else if(maxOwnCrewNum < info.curFreightCrewCount)
							info.curFreightCrewCount = maxOwnCrewNum;
						PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
						inputLabelNum.value = string.Format("{0}",info.curFreightCrewCount);
						sliderCrew.value = Mathf.Clamp01(info.curFreightCrewCount / (float)maxOwnCrewNum);
					}
				}
			}
		}
	}

	public void SetCrewGridAllInfo()
	{
		parentDlg = UIFormManager.Instance.GetUIForm<CrewOrganizationDlg>("CrewOrganizationDlg", "UI Root");

	    GridItem_CrewOrganization_AllInfo allInfo = info as GridItem_CrewOrganization_AllInfo;
		if(allInfo == null)
			return;

		// The CARRIER case keeps this fresh UNIT_INFO and fills it only when a freight entry
		// exists for the kind. The other cases replace it with the territory data, which may be
		// null.
		UNIT_INFO unitInfo = new UNIT_INFO();
		switch((CrewOrganizationDlg.TYPE_FROM)allInfo.m_eFromType)
		{
		case CrewOrganizationDlg.TYPE_FROM.CITY:
		case CrewOrganizationDlg.TYPE_FROM.FIELD:
		case CrewOrganizationDlg.TYPE_FROM.DEPLOY:
		case CrewOrganizationDlg.TYPE_FROM.CAVE:
			unitInfo = NrTSingleton<Territory>.Instance.GetUnitData(allInfo.crewKind);
			break;
		case CrewOrganizationDlg.TYPE_FROM.CARRIER:
            CARRIER_FREIGHT_INFO freightInfo = new CARRIER_FREIGHT_INFO();
			Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
			carrier.freightInfoDic.TryGetValue( allInfo.crewKind , out freightInfo );
			if( freightInfo != null)
			{
				unitInfo.i32UnitKind = freightInfo.freightKind;
				unitInfo.i32Cnt = freightInfo.curLodage;
			}
			break;
		}

		if(unitInfo == null)
			return;

		maxOwnCrewNum = unitInfo.i32Cnt;


		// Without a saved position the slider starts from the original count. For example, ori 20
		// of 50 gives 0.4. Otherwise the saved SliderValue is restored.
		if(allInfo.SliderValue == 0f)
		{
			allInfo.curFreightCrewCount = allInfo.oriFreightCrewCount;
			if(allInfo.oriFreightCrewCount > 0)
				sliderCrew.value = allInfo.oriFreightCrewCount / (float)maxOwnCrewNum;
			else
			{
				sliderCrew.value = 0f;
				allInfo.oriFreightCrewCount = 0;
			}
		}
		else
		{
			sliderCrew.value = allInfo.SliderValue;
		}
		inputLabelNum.value = string.Format("{0}", allInfo.curFreightCrewCount);

		SetText( Components.Label_Tier , PublicUIMethod.GetTierString( allInfo.crewKind ) );
		// D2 pads the kind to two digits, so kind 5 becomes "05". The crew icon below uses D3 and
		// becomes "Tier_005".
		SetSprite(Components.Sprite_Tier, string.Format("{0:D2}", allInfo.crewKind),false);
		
		string crewIcon = "Unit_003";
		crewIcon = string.Format("Tier_{0:D3}", allInfo.crewKind);
		SetSprite( Components.Sprite_Crew, crewIcon,false);

		SetActive( Components.Sprite_Tier_SoldierType , true );
		SetSprite( Components.Sprite_Tier_SoldierType , PublicUIMethod.GetSoldierTypeString( allInfo.crewType ) , false );
	}

    public void SetCrewGridShipInfo(bool Init = false)
    {

    }

	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);

		// The second argument must be crew info. Otherwise nothing is shown.
		info = obj[1] as GridItem_CrewOrganizationInfo;
		if(info == null)
			return;

		UILabel title = this.GetControl<UILabel>(Components.Label_CrewTier);
		title.text = info.stName;

		SetText( Components.Label_Tier , PublicUIMethod.GetTierString( info.crewKind ) );

		switch(info.m_eGridType)
		{
		case GridItem_CrewOrganiztion.GridType.eGridType_FromShip:
			SetCrewGridShipInfo( true );
			break;
		case GridItem_CrewOrganiztion.GridType.eGridType_All:
			SetCrewGridAllInfo();
			break;
		}
	}
}
