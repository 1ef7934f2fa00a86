/*
 * Grid row of the carrier hospital dialog, fed a GridItem_CarrierHospitalUnitInfo through slot 1
 * of the grid data. A repairing row shows the unit count and a live countdown of its
 * CARRIER_REPAIR work, and its acceleration button opens AccelerationDlg for that work. Any other
 * row shows wounded crew, and the player picks how many to use with a slider, plus and minus
 * buttons or a typed number. Calc_Cure copies the chosen count and slider fraction back into the
 * info object so a reused cell can restore them, then asks the parent CarrierHospitalDlg to
 * recalculate resources.
 */
using UnityEngine;
using DEFINE;
using Datas;
using ValtaNix;

public class GridItem_CarrierHospitalUnitInfo
{
	public int		crewIndex;
	public int		crewType;
	public int		crewKind;
    public int		crewCount;
    public int		actionCount;
	public float	value;
    public bool		repairing;
	public long		curCarrierID;

	public string stName = string.Empty;

	/// <summary>
	/// Only the name, kind and carrier ID are set here; the counts, value and repairing flag stay
	/// at their defaults until the caller fills them.
	/// </summary>
	public GridItem_CarrierHospitalUnitInfo(string Name, int Kind, long carrierID)
	{
		stName		= Name;
		crewKind	= Kind;
		curCarrierID = carrierID;
	}

	/// <summary>
	/// Count implied by the stored slider fraction, truncated: crewCount 10 and value 0.35 give 3.
	/// </summary>
	public int GetUnitCount()
	{
		return (int)(crewCount * value);
	}

	public int GetCurUnitCount()
	{
		return actionCount;
	}
};

public class GridItem_CarrierHospitalUnit : InfinityGridItem
{
	public enum Components
	{
		WoundedList,
		Label_Tier,
		Sprite_lord_01,
		Label_Lord_NickName_01,
		Slider_Quantity,
		Label_UseNum,
		Label_Total,
		Button_Sprite_Plus,
		Button_Sprite_Minus,
		Input_UseNum,
		Sprite_ArmyType,

		Contents_Repair,
		Btn_Acceleration,
		Label_Quantity_No,
		Label_Quantity,
		Label_Time_No
	}

	private CarrierHospitalDlg 	parentDlg;

	private UISlider			sliderCrew;
	private UIInput				inputCrew;
	private int					MaxUnitCount	 = 0;
	private int					curUnitCount	 = 0;
	private bool				bChangede			= false;
	/// <summary>
	/// Upper bound for the selection, copied from info.crewCount in StartInfo.
	/// </summary>
	private int					maxOwnCrewNum	 = 0;
	/// <summary>
	/// When true, the next Calc_Cure keeps curUnitCount as set by a button or typed value instead
	/// of deriving it from the slider position; Calc_Cure clears it again.
	/// </summary>
	private bool				bButton = false;

	/// <summary>
	/// Completion time of the repair work being counted down; 0 stops the countdown in Update.
	/// </summary>
	private long				_completeTime	= 0;

	private GridItem_CarrierHospitalUnitInfo info;
	public GridItem_CarrierHospitalUnitInfo	Info
	{
		get { return info; }
	}


	public int		GetMaxUnitCount()			{ return MaxUnitCount; }
	public int		GetCurUnitCount()			{ return curUnitCount; }
	public bool		IsChangeUnitCount()			{ return bChangede; }

	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();

		sliderCrew				= this.GetControl<UISlider>(Components.Slider_Quantity);
		inputCrew				= this.GetControl<UIInput>(Components.Input_UseNum);
		if (null != inputCrew) inputCrew.defaultText = "0";
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		this.BindEvent<UISlider>(Components.Slider_Quantity, OnSliderChange);
		this.BindEvent<UIButton>(Components.Button_Sprite_Plus, OnClickPlus);
		this.BindEvent<UIButton>(Components.Button_Sprite_Minus, OnClickMinus);
		this.BindEvent<UIInput>(Components.Input_UseNum, OnSubmitValue);
		this.BindEvent<UIButton>(Components.Btn_Acceleration, OnClickAcceleration);

		// The dialog recalculates once more when a drag ends.
		sliderCrew.onDragFinished += OndragFinished;
	}

	/// <summary>
	/// Runs every frame. While a completion time is pending, it rewrites the remaining-time label;
	/// once the time has passed it sets the field to 0, and the label keeps its last text.
	/// </summary>
	public void Update()
	{
		if(_completeTime == 0)
			return;

		float diff = PublicMethod.leftUTCDueDay(_completeTime);

		if (diff > 0f)
		{
			SetText(Components.Label_Time_No, PublicMethod.leftGameTimeToUTCString(_completeTime));
		}
		else
		{
			_completeTime = 0;
		}
	}

	void OnSubmitValue()
	{
		int		value = 0;

		// Text that does not parse counts as 0.
		if(!int.TryParse(inputCrew.value, out value))
			value = 0;

		if(value != curUnitCount)
		{
			// Typed values are clamped to the owned crew: with 20 owned, typing 35 gives 20.
			curUnitCount = Mathf.Clamp(value, 0, maxOwnCrewNum);

			inputCrew.value = string.Format("{0}", curUnitCount);
			bButton = true;
			sliderCrew.value = PublicUIMethod.SliderValueFrom0(curUnitCount, maxOwnCrewNum);

            // bButton makes Calc_Cure keep the typed curUnitCount, and the text is
            // written again afterwards.
            bButton = true;
            Calc_Cure();

			if(value > maxOwnCrewNum)
			{
				curUnitCount = maxOwnCrewNum;
				sliderCrew.value = PublicUIMethod.SliderValueFrom0(curUnitCount, maxOwnCrewNum);
			}
			inputCrew.value = string.Format("{0}", curUnitCount);
		}
	}

	void OnClickMinus()
	{
		bButton = true;

		curUnitCount--;

		if(curUnitCount < 0)
			curUnitCount = 0;

		// Setting the slider is the path by which the new count reaches Calc_Cure, through the
		// slider's change event, with bButton keeping the exact count.
		sliderCrew.value = curUnitCount / (float)maxOwnCrewNum;
	}

	void OnClickPlus()
	{
		bButton = true;

		curUnitCount++;

		// The count stops at maxOwnCrewNum.
		if(maxOwnCrewNum < curUnitCount)
			curUnitCount = maxOwnCrewNum;

		sliderCrew.value = curUnitCount / (float)maxOwnCrewNum;
	}

	void OnClickAcceleration()
	{
		AccelerationDlg accelerationDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
		if(null != accelerationDlg)
		{
			// Only a repairing row can be accelerated. The dialog opens only if the carrier's
			// repair work is found and SetCarrier_ByWorkID accepts it.
			if(info.repairing == true)
			{
				PROTOCOL.COMMON.WORK_INFO wi = NrTSingleton<Territory>.Instance.GetWorkIDFrom_IDnType(info.curCarrierID, (int)DEFINE.Work.TYPE.CARRIER_REPAIR);
				if(wi != null)
				{
					bool bSuccess = accelerationDlg.SetCarrier_ByWorkID(wi.IDX);
					if(bSuccess == true)
						accelerationDlg.Open();
				}
			}
		}
	}

	void OnSliderChange()
	{
		PublicSoundMethod.PlaySliderMoveing();
		// A drag leaves bButton false, so Calc_Cure derives the count from the slider position.
		Calc_Cure();
	}

	void OndragFinished()
	{
		if(parentDlg)
		{
			parentDlg.Calc_ChangeResource();
		}
	}

	public void StartInfo()
	{
		// The parent dialog is looked up by form name once and kept for later recalculations.
		if(parentDlg == null)
			parentDlg = UIFormManager.Instance.GetUIForm<CarrierHospitalDlg>("HospitalDlg", "UI Root");

		if(info == null)
			return;

		UILabel LabelName = this.GetControl<UILabel>(Components.Label_Lord_NickName_01);
		LabelName.text = info.stName;

		SetActive(Components.Contents_Repair, info.repairing);
		SetActive(Components.WoundedList, !info.repairing);

		// Cleared first so a cell reused from an earlier repairing row stops its old countdown.
		_completeTime = 0;

		if(info.repairing)
		{
			PROTOCOL.COMMON.WORK_INFO wi = NrTSingleton<Territory>.Instance.GetWorkIDFrom_IDnType(info.curCarrierID, (int)DEFINE.Work.TYPE.CARRIER_REPAIR);
			if(wi != null)
			{
				SetText(Components.Label_Quantity, NTextManager.Instance.GetText("UI_LAUNCH_UNIT"));
				SetText(Components.Label_Quantity_No, wi.COUNT.ToString());

				float diff = PublicMethod.leftUTCDueDay(wi.COMPLETETIME);
				// The countdown starts only for a completion time still in the future.
				if(diff > 0)
				{
					_completeTime = wi.COMPLETETIME;
				}
			}
		}
		else
		{
			SetActive(Components.Sprite_lord_01, false);

			if(info.crewKind > 0)
			{
				SetText(Components.Label_Tier, PublicUIMethod.GetTierString(info.crewKind));

				ArmyInfoData data = Datas.ArmyInfo.Find(info.crewKind);
				if(data != null)
				{
					SetSprite(Components.Sprite_ArmyType, PublicUIMethod.GetArmyTypeString_Common((GameDefine.eUNIT_CLASS_TYPE)data.ArmyClass),false);
				}

				SetActive(Components.Sprite_lord_01, true);

				string fileName = string.Format("Tier_{0:D3}", info.crewKind);
				SetSprite(Components.Sprite_lord_01, fileName, false);
			}

			// The slider is restored from the saved fraction, and the count is truncated from it:
			// 12 crew at 0.5 gives 6.
			maxOwnCrewNum = info.crewCount;

			if(info.value > 0)
			{
				sliderCrew.value = info.value;
			}
			else
			{
				sliderCrew.value = 0;
			}

			curUnitCount = (int)(maxOwnCrewNum * sliderCrew.value);
			info.actionCount = curUnitCount;

			SetText(Components.Label_UseNum, string.Format("{0}", curUnitCount));
			SetText(Components.Label_Total, string.Format("/{0}", maxOwnCrewNum));
		}
	}

	public void Calc_Cure()
	{
		if(info == null)
            return;

		// Keeps the fraction inside 0..1 before it is saved to info.value.
		sliderCrew.value = Mathf.Clamp(sliderCrew.value, 0, 1);

		if (!bButton) 
		{
			// Truncation means 0.49 of 10 crew selects 4.
			curUnitCount = (int)(maxOwnCrewNum * sliderCrew.value);
		}

		inputCrew.value = curUnitCount.ToString();
        info.actionCount = curUnitCount;
        info.value = sliderCrew.value;

		if(parentDlg) {
			parentDlg.Calc_ChangeResource ();
		}

		// Reset so the next slider movement that does not come from a button or typed value
		// derives the count from the slider again.
		bButton = false;

	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		info = obj[1] as GridItem_CarrierHospitalUnitInfo;

		if(info == null)
			return;

		StartInfo();
	}

	public GridItem_CarrierHospitalUnitInfo GetInfo()
	{
		return info;
	}
}
