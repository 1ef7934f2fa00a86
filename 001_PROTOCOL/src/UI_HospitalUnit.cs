/*
 * Lets the player choose how many wounded units of one kind to treat, or shows a running cure.
 * GridItem_HospitalUnitInfo keeps the unit's counts and the chosen slider fraction. SetGridData
 * stores that info and calls StartInfo, which sets maxOwnCrewNum and restores the earlier choice.
 * The slider, the plus/minus buttons and the text input all update curUnitCount. Calc_Cure writes
 * it back to the info and asks the parent HospitalDlg to recalculate resources. Update counts down
 * a running cure.
 */
using UnityEngine;

	public class GridItem_HospitalUnitInfo
	{
		public int crewIndex = 0; 
		public int crewType = 0;
		public int crewKind = 0;
		public int crewCount = 0;
		public int actionCount = 0;
		public float value = 0f;
		public string stName = string.Empty;
		public bool repairing = false;

		/// <summary>
		/// A null unitInfo leaves the name empty and the kind at 0.
		/// </summary>
		public GridItem_HospitalUnitInfo(Datas.ArmyInfoData unitInfo)
		{
			if (unitInfo == null)
				return;
			
			stName = ValtaNix.NTextManager.Instance.GetText(unitInfo.Name);
			crewKind = unitInfo.Kind;
		}

		public int GetUnitCount()
		{
			// The count is truncated. For example, 50 × 0.33 = 16.5 gives 16.
			return (int)(crewCount * value);
		}

		public int GetCurUnitCount()
		{
			return actionCount;
		}
	};

	public class GridItem_HospitalUnit : InfinityGridItem  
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
			Label_Time_No,
		}

		private HospitalDlg parentDlg = null;
		private UISlider sliderCrew = null;
		private UIInput inputCrew = null;
		private int MaxUnitCount = 0;
		private int curUnitCount = 0;
		private long _completeTime = 0;

		private int maxOwnCrewNum = 0;
		bool bChangede = false;
		/// <summary>
		/// Marks that the count came from a plus/minus button. Calc_Cure then keeps curUnitCount
		/// instead of deriving it from the slider. For example, with max 3 and a count of 1, the
		/// slider fraction 0.3333 × 3 truncates back to 0.
		/// </summary>
		bool bButton = false;

		private GridItem_HospitalUnitInfo info = null;

		public GridItem_HospitalUnit()
		{

		}

		public GridItem_HospitalUnitInfo Info
		{
			get
			{
				return info;
			}
		}

		public int GetMaxUnitCount()
		{
			return MaxUnitCount;
		}
		public int GetCurUnitCount()
		{
			return curUnitCount;
		}

		public bool IsChangeUnitCount()
		{
			return bChangede;
		}

		public override void BindControls()
		{
			base.BindControls();
			this.BindControl<Components>();
			
			sliderCrew		= this.GetControl<UISlider>(Components.Slider_Quantity);
			inputCrew		= this.GetControl<UIInput>(Components.Input_UseNum);

			if(null != inputCrew )
			{
				// An empty input field shows 0.
				inputCrew.defaultText = "0";
			}
		}
		protected override void BindEvents()
		{
			base.BindEvents();

			this.BindEvent<UISlider>(Components.Slider_Quantity, OnSliderChange);
			this.BindEvent<UIButton>(Components.Button_Sprite_Plus, OnClickPlus);
			this.BindEvent<UIButton>(Components.Button_Sprite_Minus, OnClickMinus);
			this.BindEvent<UIInput>(Components.Input_UseNum, OnSubmitValue);
			this.BindEvent<UIButton>(Components.Btn_Acceleration, OnClickAcceleration);

			// Delegate.Combine adds OndragFinished to any existing drag-finished handlers rather
			// than replacing them.
			sliderCrew.onDragFinished = (UIProgressBar.OnDragFinished) System.Delegate.Combine(sliderCrew.onDragFinished, new UIProgressBar.OnDragFinished(OndragFinished));
		}

		void OnSubmitValue()
		{
			int curValue = 0;

			// Text that is not a number counts as 0.
			if (!int.TryParse(inputCrew.value, out curValue))
			{
				curValue = 0;
			}
		
			if (curValue != curUnitCount)
			{
				// The entry is clamped to 0..maxOwnCrewNum. For example, with max 40, an entry of
				// 55 becomes 40 and the slider is set to full.
				curUnitCount = Mathf.Clamp(curValue, 0, maxOwnCrewNum);
				inputCrew.value = string.Format("{0}", curUnitCount);
				sliderCrew.value = PublicUIMethod.SliderValueFrom0(curUnitCount, maxOwnCrewNum);


				Calc_Cure();

				if (curValue > maxOwnCrewNum)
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
			if (curUnitCount < 0)
				curUnitCount = 0;
			sliderCrew.value = curUnitCount / (float)maxOwnCrewNum;
		}

		void OnClickPlus()
		{
			// Plus stops at the owned maximum. Minus floors the count at 0.
			if (curUnitCount >= maxOwnCrewNum)
				return;
			bButton = true;
			curUnitCount++;
			sliderCrew.value = curUnitCount / (float)maxOwnCrewNum;
		}

		void OnClickAcceleration()
		{
			AccelerationDlg dlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");

			// This only acts while a cure is running. If there is no cure work, or the dialog
			// cannot take its ID, the gold warning is shown.
			if (null != dlg && info.repairing)
			{
				// 치료에 해당되는 액션의 정보를 가져왔습니다.
				PROTOCOL.COMMON.WORK_INFO workInfo = Territory.Instance.GetWorkInfoFromCommandType((int)DEFINE.GameDefine.eCOMMAND_TYPE.CURE_OP);
				if(workInfo != null && dlg.SetUnit_ByWorkID(workInfo.IDX))
				{
					dlg.Open();
				}
				else
				{
					PublicUIMethod.WarningEnoughGold();
				}
        	}
		}
		void OnSliderChange()
		{	
			
			PublicSoundMethod.PlaySliderMoveing();
			Calc_Cure();
		}

		void OndragFinished()
		{
			if (parentDlg)
				parentDlg.Calc_ChangeResource();
		}

		public void Update()
		{
			// A value of 0 means no countdown. Once time runs out, it is reset to 0 and the label
			// keeps its last text.
			if (_completeTime == 0)
				return;

			long Timer = PublicMethod.leftUTCDueDay(_completeTime);
			if (Timer > 0)
			{
				SetText(Components.Label_Time_No, PublicMethod.leftGameTimeToUTCString(_completeTime));
			}
			else
			{
				_completeTime = 0;
			}
		}
		

		public void StartInfo()
		{
			// The parent dialog is looked up only once and reused afterwards.
			if (parentDlg == null)
			{
				parentDlg = UIFormManager.Instance.GetUIForm<HospitalDlg>("HospitalDlg", "UI Root");
			}
			
			if(info == null)
			{ 
				return;
			}

			if (this.GetControl<UISprite>(Components.Sprite_lord_01))
			{
				// The d3 format pads the kind to three digits. For example, kind 7 gives Tier_007.
				string tierImagePath = ("Tier_" + info.crewKind.ToString("d3"));
				SetSprite(Components.Sprite_lord_01, string.Format(tierImagePath), false);
			}

			UILabel nickname = this.GetControl<UILabel>(Components.Label_Lord_NickName_01);
			nickname.text = info.stName;

			// 회복중인경우, 애매하게 간호병을 선택하지 못하게 하자.
			SetActive(Components.Contents_Repair, info.repairing);
			// The repair panel and the wounded list are shown one at a time, depending on
			// repairing.
			SetActive(Components.WoundedList, (info.repairing == false));
			
			// Cleared first so a reused row does not keep counting down an earlier cure.
			_completeTime = 0;
			if (info.repairing == true)
			{
				PROTOCOL.COMMON.WORK_INFO workInfo = Territory.Instance.GetWorkInfoFromCommandType((int)DEFINE.GameDefine.eCOMMAND_TYPE.CURE_OP);
				if (workInfo != null)
				{
					SetText(Components.Label_Quantity, ValtaNix.NTextManager.Instance.GetText("UI_LAUNCH_UNIT"));
					SetText(Components.Label_Quantity_No, workInfo.COUNT.ToString());

					if (PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME) > 0)
					{
						_completeTime = workInfo.COMPLETETIME;
					}
				}
			}
			else
			{
				SetText(Components.Label_Tier, PublicUIMethod.GetTierString(info.crewKind));
				SetText(Components.Label_UseNum, string.Format("{0}", curUnitCount));
				SetText(Components.Label_Total, string.Format("/{0}", info.crewCount));
				Datas.ArmyInfoData armyInfo = Datas.ArmyInfo.Find(info.crewKind);
				if (armyInfo == null)
				{
					// With no army data this returns before maxOwnCrewNum and the slider are set.
					return;
				}

				SetSprite(Components.Sprite_ArmyType, PublicUIMethod.GetArmyTypeString_Common((DEFINE.GameDefine.eUNIT_CLASS_TYPE)armyInfo.ArmyClass), false);
				maxOwnCrewNum = info.crewCount;

				if (info.value > 0)
				{
					sliderCrew.value = info.value;
				}
				else
				{
					sliderCrew.value = 0;
				}
				// Restores the earlier choice. For example, 80 units with value 0.25 gives 20.
				curUnitCount = (int)(maxOwnCrewNum * sliderCrew.value);
				info.actionCount = (int)(maxOwnCrewNum * sliderCrew.value);

				SetActive(Components.Contents_Repair, false);
			}
		}

		public void Calc_Cure()
		{
			if (info == null)
				return;

			// Keeps the fraction within 0..1 before it is turned into a count.
			sliderCrew.value = Mathf.Clamp(sliderCrew.value, 0, 1f);
			if (bButton == false)
				curUnitCount = (int)(maxOwnCrewNum * sliderCrew.value);

			inputCrew.value = curUnitCount.ToString();
	

			// Storing the count and fraction in info lets StartInfo restore them when the row is
			// bound again.
			info.actionCount = curUnitCount;
			info.value = sliderCrew.value;

			if (parentDlg)
				parentDlg.Calc_ChangeResource();

			bButton = false;
		}

		public override void SetGridData(object[] obj)
		{
			base.SetGridData(obj);

			// The row data is expected at obj[1]. Any other type leaves info null, and nothing is
			// shown.
			info = obj[1] as GridItem_HospitalUnitInfo;
			
			if(info == null)
			{
				return;
			}

			StartInfo();
		}

        public GridItem_HospitalUnitInfo GetInfo()
        {
            return info;
        }

	}
