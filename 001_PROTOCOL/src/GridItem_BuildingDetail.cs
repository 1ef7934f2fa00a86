/*
 * Fills one row of a building-detail list with an icon, a title, a main value and an optional
 * "(+n)" gain, comparing a building's current level with a target level. SetGridData stores the
 * row data and calls SetBuildingInfo, which picks a layout from the row's Form. When ReferValue is
 * non-zero, it reads a value from both level records, applies the player's buffs and shows either
 * the current or the target figure. When ReferValue is zero, SetExceptionBuildingInfo builds a
 * building-specific text or value. The small Set* helpers at the end write the labels, and they
 * format differently for plain numbers and percent marks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GameLogic.BuffEx;
using Datas;
using ValtaNix;

public class GridItem_BuildingDetail : InfinityGridItem
{
    /// <summary>
    /// Each member names a child control that BindControl&lt;Components&gt; binds. SetText,
    /// SetActive and GetControl use the same members to address those controls.
    /// </summary>
    public enum Components
    {
        Label_InfoNum = 0,
        Label_InfoPlusNum,
        Label_IconName,
        Sprite_InfoIcon,
        IconList,
        Label_Description1,
    }

    /// <summary>
    /// Row data taken from slot 1 of the grid data array. Every display method below reads the
    /// detail template and the current and target building records from it.
    /// </summary>
    private GridItem_BuildingDetailInfo _info;

    public GridItem_BuildingDetail()
    {
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    /// <summary>
    /// Expects obj[1] to be a GridItem_BuildingDetailInfo, because the "as" cast yields null for
    /// any other type. The row is fully redrawn on every call.
    /// </summary>
    public override void SetGridData( object[] obj )
	{
		base.SetGridData ( obj );
		_info = obj [1] as GridItem_BuildingDetailInfo;
		SetBuildingInfo ();
	}

	/// <summary>
	/// Does nothing if the row has no detail template. Otherwise it switches layouts before writing
	/// any values, so the later Set* calls land on whichever controls are visible.
	/// </summary>
	private void SetBuildingInfo()
	{
		if ( _info.BuildingDetailInfo == null)
			return;

		// Form 2 rows show a single description line instead of the icon-and-number list. Every
		// other Form value shows the list.
		if (_info.BuildingDetailInfo.Form == 2) 
		{
			SetActive ( Components.IconList, false);
			SetActive ( Components.Label_Description1, true);
		} 
		else 
		{
			SetActive ( Components.IconList, true);
			SetActive ( Components.Label_Description1, false);
		}

		if (_info.BuildingDetailInfo.ReferValue == 0) // ReferValue=0 일 경우 별도 처리
		{
			SetExceptionBuildingInfo ();
		}
		else // ReferValue=0이 아니면 상위 건물에서 추출해 사용
		{
			int statkind = _info.BuildingDetailInfo.RelatedStatKind;
			var bli = LordBuffListInfo.Find( statkind );

            // ReferValue is one-based, so ReferValue 1 reads index 0 of the building's value
            // array.
            double currentBuildingValue = _info.CurrentBuildingInfo.GetValue( _info.BuildingDetailInfo.ReferValue - 1 );
			double currentBuildingBuffValue = 0;

			// Buffed values are truncated to int before any percent scaling, so a buffed total of
			// 1650.7 becomes 1650.
			if(statkind == 0 )	// 계산식에 버프가 들어가지 않는 경우
				currentBuildingBuffValue =  (int)(currentBuildingValue);
			else if(_info.TargetBuildingInfo != null && _info.TargetBuildingInfo.Kind == 16 ) // 병영은 버프가 들어가지 않음
				currentBuildingBuffValue =  (int)(currentBuildingValue);
			else
                currentBuildingBuffValue = (int)Select_Revice(statkind, NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(statkind, currentBuildingValue, default(BuffCondition), null));

			// Decides below whether the row shows per-level values (Normal) or the player's total
			// buff for the stat.
			int buffDisplayFlag = _info.BuildingDetailInfo.BuffDisplayFlag;

			// With no target record, the target value and its buffed value are both 0.
			double targetBuildingValue = _info.TargetBuildingInfo == null ? 0 : _info.TargetBuildingInfo.GetValue(_info.BuildingDetailInfo.ReferValue - 1);
			double targetBuildingBuffValue = 0;

			if(statkind == 0 )	// 계산식에 버프가 들어가지 않는 경우
				targetBuildingBuffValue =  (int)(targetBuildingValue); 
			else if(_info.TargetBuildingInfo != null && _info.TargetBuildingInfo.Kind == 16 ) // 병영은 버프가 들어가지 않음
				targetBuildingBuffValue =  (int)(targetBuildingValue);
			else
                targetBuildingBuffValue = (int)Select_Revice(statkind, NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(statkind, targetBuildingValue, default(BuffCondition), null));

            // 템플릿의 마크로 1이 들어가면 퍼센트를 베이스로 +- (10000) -> (100) 만큼 계산하는것으로 판단.
			if (_info.BuildingDetailInfo.Mark == 1) // PostType 이 1,2가 아닌경우에는 Percent 계산. => 100을 나눠줌!
			{
                // The int-truncated total becomes a percent with one decimal possible. For
                // example, 1650 becomes 16.5.
                currentBuildingBuffValue /= 100.0f;
				targetBuildingBuffValue /= 100.0f;
			}
			
			double statTempValue;
			double statTempPercentValue;
			// Only the flat part of the total buff, statTempValue, is used later, in the Buff
			// display branch.
			NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalBuffValue(statkind , out statTempValue, out statTempPercentValue, BuffCondition.Default);

			var statDefineInfo = Datas.StatDefine.Find(statkind);

			SetIcon( _info.BuildingDetailInfo.Icon );
			SetTitle( _info.BuildingDetailInfo.Title );


			// List 에서 Item 이 4개가 넘어가는 버그가 있어 막기 위해 DisplayType 검사 후 연산
			if(buffDisplayFlag == (int)EDisplayType.eDisplayType_Normal) // Normal Display
			{
                // The current level is shown in white when there is no target or the target equals
                // the current level. Otherwise the row previews the target level in grey.
                if (_info.TargetBuildingInfo == null || _info.CurrentBuildingInfo.Level == _info.TargetBuildingInfo.Level )
				{	
					Color32 tempColor = (Color32)(Color.white);
					GetControl <UILabel> (Components.Label_IconName).color = tempColor;

                    // 용맹원정기지는 테크트리에 적용되어 있지만, 용맹원정군은 버프정보에 적용되지 않은 경우
                    if (_info.BuildingDetailInfo.Kind == 10 && _info.BuildingDetailInfo.InfoNumber == 2)
                        currentBuildingBuffValue = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(3202, currentBuildingBuffValue, default(BuffCondition), null);

					// For Kind 10 with InfoNumber 2, the value here has already been passed
					// through GetTotal a second time for stat kind 3202.
					SetValueAndColor (currentBuildingBuffValue, _info.BuildingDetailInfo.Mark, tempColor);
					// For percent rows, the gain is the buffed value scaled back by 100 minus the
					// raw value. For example, 16.5 × 100 − 1500 = 150, which SetValue_Plus shows
					// as "(+1.5%)".
					SetValue_Plus( (_info.BuildingDetailInfo.Mark == 1 ? currentBuildingBuffValue * 100.0f : currentBuildingBuffValue) - currentBuildingValue, _info.BuildingDetailInfo.Mark);
				}
				else
				{
					// The grey label colour marks a preview of a level the building has not
					// reached yet.
					Color32 tempColor = new Color32(150, 150, 150, 255);
					GetControl <UILabel> (Components.Label_IconName).color = tempColor;

					SetValueAndColor( targetBuildingBuffValue, _info.BuildingDetailInfo.Mark, tempColor);
					// The gain compares the buffed target with the raw target value of the same
					// level, not with the current level.
					SetValue_Plus( (_info.BuildingDetailInfo.Mark == 1 ? targetBuildingBuffValue * 100.0f : targetBuildingBuffValue) - targetBuildingValue, _info.BuildingDetailInfo.Mark);
				}
			}
			else // Buff Display
			{
				Color32 tempColor = (Color32)(Color.white);
				GetControl <UILabel> (Components.Label_IconName).color = tempColor;

				// Shows the flat buff total scaled by the stat's DeclineType. SetValuePercent also
				// hides the plus label when Mark is percent.
				SetValuePercent( statTempValue * 0.01 * statDefineInfo.DeclineType, _info.BuildingDetailInfo.Mark);
			}
		}
	}

    /// <summary>
    /// Chooses a correction by the thousands digit of the stat kind, using integer division. Kind
    /// 1500 gives 1 (waiting time), kind 2100 gives 2 (required amount), and kind 3202 gives 3
    /// (reward). Any other kind, such as 500, returns the value unchanged.
    /// </summary>
    private double Select_Revice(int kind, double value)
    {
        double valueResult = 0;
        // point = 템플릿 인덱스 값
        if (kind / 1000 == 1) // 생산시간
        {
            valueResult = PublicMethod.REVISE_WAITINGTIME(value);
        }
        else if (kind / 1000 == 2) // 자원요구량
        {
            valueResult = PublicMethod.REVISE_REQUIRED(value);
        }
        else if (kind / 1000 == 3) // 획득보상
        {
            valueResult = PublicMethod.REVISE_REWARD(value);
        }
        else
        {
            valueResult = value;
        }
        
        return valueResult;
    }

    // ReferValue=0 일 경우 설정
    private void SetExceptionBuildingInfo()
    {
        // These cases read TargetBuildingInfo without a null check, so they expect a target record
        // to be present.
        switch (_info.BuildingDetailInfo.Kind)
        {
            case (int)EBuildingKind.COMMAND: // 사령소
                {
                    List<int> kindsWithMeetCondition = new List<int>();
                    // Scans every building kind whose enum value lies between TOWNHALL and
                    // FLOATINGOIL, using each kind's level-1 record.
                    for (int kind = (int)EBuildingKind.TOWNHALL; kind <= (int)EBuildingKind.FLOATINGOIL; kind++)
                    {
                        BuildingInfoData data = BuildingInfo.Find(kind, 1); // level = 1 use
                        if (data == null || data.ReqKindLevelLength == 0)
                            continue;
                        // A kind qualifies only if its single build requirement is COMMAND at
                        // exactly the target level. Kinds with two or more requirements are
                        // skipped.
                        if (data.ReqKindLevelLength == 1 &&
                            data.GetReqKindLevel(0).Key == (int)EBuildingKind.COMMAND &&
                            data.GetReqKindLevel(0).Value == _info.TargetBuildingInfo.Level)
                        {
                            kindsWithMeetCondition.Add(kind);
                        }
                    }
                    if (kindsWithMeetCondition.Count == 0)
                    {
                        SetLineTitle(string.Format("{0} : {1}"
                            , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                            , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE")));
                    }
                    else
                    {
                        // Joins the qualifying building names with ", ". The first name gets no
                        // leading separator.
                        StringBuilder overlapNames = new StringBuilder();

                        for (int buildingIndex = 0; buildingIndex < kindsWithMeetCondition.Count; buildingIndex++)
                        {
                            var buildingInfo = BuildingInfo.Find(kindsWithMeetCondition[buildingIndex]);
                            if (buildingIndex > 0)
                            {
                                overlapNames.Append(string.Format(", {0}", NTextManager.Instance.GetText(buildingInfo.Name)));
                            }
                            else
                            {
                                overlapNames.Append(NTextManager.Instance.GetText(buildingInfo.Name));
                            }
                        }

                        SetLineTitle(string.Format("{0} : {1}"
                            , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                            , overlapNames.ToString()));
                    }
                }
                break;
            case (int)EBuildingKind.BARRACK: // 병영
                {
                    // A different Value0 from the previous level means this level unlocks a new
                    // unit, so its ArmyInfo name is shown. At the lowest level, where no previous
                    // record exists, or when Value0 is unchanged, the NONE text is shown.
                    var previousInfo = BuildingInfo.Find(_info.TargetBuildingInfo.Kind, _info.TargetBuildingInfo.Level - 1);
                    if (previousInfo != null)
                    {
                        if (previousInfo.Value0 != _info.TargetBuildingInfo.Value0)
                        {
                            var combInfo = Datas.ArmyInfo.Find((int)(_info.TargetBuildingInfo.Value0));
                            SetLineTitle(string.Format("{0} : {1}"
                            , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                            , NTextManager.Instance.GetText(combInfo.Name)));
                        }
                        else
                        {
                            SetLineTitle(string.Format("{0} : {1}"
                            , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                            , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE")));
                        }
                    }
                    else
                    {
                        SetLineTitle(string.Format("{0} : {1}"
                        , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                        , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE")));
                    }
                }
                break;
            case (int)EBuildingKind.SHIPYARD: // 조선소
                {
                    // Follows the same previous-level Value0 comparison as BARRACK, but looks the
                    // name up in ShipInfo.
                    var previousInfo = BuildingInfo.Find(_info.TargetBuildingInfo.Kind, _info.TargetBuildingInfo.Level - 1);
                    if (previousInfo != null)
                    {
                        if (previousInfo.Value0 != _info.TargetBuildingInfo.Value0)
                        {
                            var shipInfo = ShipInfo.Find((int)(_info.TargetBuildingInfo.Value0));
                            SetLineTitle(string.Format("{0} : {1}"
                            , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                            , NTextManager.Instance.GetText(shipInfo.Name)));
                        }
                        else
                        {
                            SetLineTitle(string.Format("{0} : {1}"
                            , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                            , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE")));
                        }
                    }
                    else
                    {
                        SetLineTitle(string.Format("{0} : {1}"
                        , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                        , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE")));
                    }
                }
                break;
            case (int)EBuildingKind.DEPOT: // 저장소
                {
                    SetTitle( _info.BuildingDetailInfo.Title );

                    // Only InfoNumber 5 to 8 pick a resource. Any other InfoNumber leaves both
                    // values at 0, so the row shows 0 and an empty gain.
                    double value = 0.0f;
                    double plusValue = 0.0f;

                    // Storage capacities come from DepotInfo keyed only by level, for both the
                    // target and the current building.
                    var targetBuildInfo = DepotInfo.Find(_info.TargetBuildingInfo.Level);
                    var curBuildInfo = DepotInfo.Find(_info.CurrentBuildingInfo.Level);
                    
                    switch(_info.BuildingDetailInfo.InfoNumber)
                    {
                        case 5: // 식량
                        {
                            value = targetBuildInfo.MaxFood;
                            plusValue = targetBuildInfo.MaxFood - curBuildInfo.MaxFood;
                            break;
                        }
                        case 6: // 철
                        {
                            value = targetBuildInfo.MaxIron;
                            plusValue = targetBuildInfo.MaxIron - curBuildInfo.MaxIron;
                            break;
                        }
                        case 7: // 원유
                        {
                            value = targetBuildInfo.MaxOil;
                            plusValue = targetBuildInfo.MaxOil - curBuildInfo.MaxOil;
                            break;
                        }
                        case 8: // 자유포인트
                        {
                            value = targetBuildInfo.MaxSilver;
                            plusValue = targetBuildInfo.MaxSilver - curBuildInfo.MaxSilver;
                            break;
                        }
                    }

                    // Mark 0 forces the plain-number format for both the capacity and its gain.
                    SetIcon( _info.BuildingDetailInfo.Icon );
                    SetValue( value, 0 );
                    SetValue_Plus( plusValue, 0 );
                }
                break;
            case (int)EBuildingKind.RESIDENCE: // 주거시설
                {
                    // Rows other than InfoNumber 2 only get the description line.
                    if (_info.BuildingDetailInfo.InfoNumber == 2)   // 계급
                    {
                        SetIcon(_info.BuildingDetailInfo.Icon);
                        SetTitle(_info.BuildingDetailInfo.Title);
                        SetLineTitle(NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title));
                    
                        Color32 tempColor = (Color32)(Color.white);
                        GetControl<UILabel>(Components.Label_IconName).color = tempColor;

                        double targetClassValue = _info.TargetBuildingInfo == null ? 0 : _info.TargetBuildingInfo.Value0;

                        // Value0 is divided by 100 and truncated. For example, 1250 becomes 12,
                        // which shows as "12%" for a percent mark.
                        SetValuePercent((long)(targetClassValue * 0.01), _info.BuildingDetailInfo.Mark);
                    }
                    else
                        SetLineTitle(NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title));	
    
                }
                break;
            case (int)EBuildingKind.OILHARBOR: // 석유항
                {
                    SetLineTitle(NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title));
                }
                break;
            case (int)EBuildingKind.OFFICERCLUB: // 장교클럽
                {
                    int statkind = _info.BuildingDetailInfo.RelatedStatKind;

                    double tempValue;
                    double tempPercentValue;

                    // Here the percent part of the total buff is displayed, unlike the normal
                    // path, which uses the flat part.
                    NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalBuffValue(statkind, out tempValue, out tempPercentValue, BuffCondition.Default);

                    var statDefineInfo = Datas.StatDefine.Find(statkind);

                    SetIcon( _info.BuildingDetailInfo.Icon );
                    SetTitle( _info.BuildingDetailInfo.Title );

                    Color32 tempColor = (Color32)(Color.white);
                    GetControl <UILabel> (Components.Label_IconName).color = tempColor;

                    SetValuePercent(tempPercentValue, _info.BuildingDetailInfo.Mark);
                }
                break;
            case (int)EBuildingKind.CASINO: // 카지노
                {
                    // InfoNumber 2 writes nothing, and InfoNumber values outside 1 to 4 also leave
                    // the row untouched.
                    switch (_info.BuildingDetailInfo.InfoNumber)
                    {
                        case 1: // 주사위
						{
							//	이전,다음이 없는 경우가 있기 때문에 Level로 처리 한다.
							var targetBuildingInfo = Datas.GambleDice.Find(_info.TargetBuildingInfo.Level); 
							// Free dice counts are looked up by level in GambleDice. The gain is
							// the target count minus the current count.
							var currentBuildingInfo = Datas.GambleDice.Find(_info.CurrentBuildingInfo.Level);
						
							SetTitle(_info.BuildingDetailInfo.Title);
                            SetValue(targetBuildingInfo.FreeCount, 0);
                            SetValue_Plus(targetBuildingInfo.FreeCount - currentBuildingInfo.FreeCount, 0);
						}
						break;
                        case 2: // 다이아 정산
                            break;
                        // InfoNumber 3 and 4 share one text-only branch.
                        case 3: // 주사위 - 정신력 최소값
                        case 4: // 주사위 - 명중률 확률
                            SetLineTitle(NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title));
                            break;
                    }
                }
                break;
            case (int)EBuildingKind.MILITARYACADEMY: // 군사학교
				{
					//	이전,다음이 없는 경우가 있기 때문에 Level로 처리 한다.
					var previousInfo = BuildingInfo.Find(_info.TargetBuildingInfo.Kind, _info.TargetBuildingInfo.Level - 1);
					if( previousInfo != null ) // 이전 level의 건물 info가 있을 경우 value0이 상이하다면 새로운 조합 표기
					{
						// When Value0 has changed, the name comes from the ItemInfo record found
						// under the shown base index with Value0. It is displayed only if that
						// record's Value7 matches Value0; otherwise nothing is written.
						if (previousInfo.Value0 != _info.TargetBuildingInfo.Value0 )
						{
							int itemBaseIndex     = 31000;// 특수군 ItemInfo 템플릿 인덱스
							var itemInfo		  = ItemInfo.Find(itemBaseIndex, (int)_info.TargetBuildingInfo.Value0);
							
							if (itemInfo != null && itemInfo.Value7 == _info.TargetBuildingInfo.Value0)
							{
                                SetLineTitle(string.Format("{0} : {1}"
                                , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                                , NTextManager.Instance.GetText(itemInfo.Name)));
							}
						}
						else
						{
                            SetLineTitle(string.Format("{0} : {1}"
                            , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                            , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE")));
						}
					}
					else
					{
                        SetLineTitle(string.Format("{0} : {1}"
                        , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                        , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE")));
					}
				}
                break;
            case (int)EBuildingKind.AIR_BASE: // 항공본부
                {
                    // This case switches to the description layout itself, whatever the row's
                    // Form.
                    SetActive(Components.IconList, false);
                    SetActive(Components.Label_Description1, true);

                    List<string> combNameList = new List<string>();
                    // Collects the name of every aircraft whose production building level equals
                    // the target level exactly. Null entries are skipped.
                    for (int i = 0; i < AircraftInfo.Length; ++i)
                    {
                        AircraftInfoData data = AircraftInfo.Get(i);
                        if (data == null)
                            continue;

                        if (data.ProductionBulidingLevel == _info.TargetBuildingInfo.Level)
                        {
                            combNameList.Add(NTextManager.Instance.GetText(data.Name));
                        }
                    }
                    
                    StringBuilder combNames = new StringBuilder();
                    for (int i = 0; i < combNameList.Count; ++i )
                    {
                        if (i > 0)
                            combNames.Append(string.Format(", {0}", combNameList[i]));
                        else
                            combNames.Append(combNameList[i]);
                    }

                    // If no aircraft matched, the NONE text replaces the empty list.
                    if (combNameList.Count <= 0)
                        combNames.Append(NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE"));

                    SetLineTitle(string.Format("{0} : {1}"
                        , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                        , combNames.ToString()));
                }
                break;
            case (int)EBuildingKind.WORKSHOP: // 공장
                {
                    // Two stat-based percents are added together: the flat buff scaled by
                    // DeclineType / 100, and the target's Value0 / 100. The sum is truncated to a
                    // whole number.
                    if (_info.BuildingDetailInfo.InfoNumber == 8) // 건조시간, stat 값을 퍼센트로 변환
                    {
                        int statkind = _info.BuildingDetailInfo.RelatedStatKind;

                        double tempValue;
                        double tempPercentValue;

                        NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalBuffValue(statkind, out tempValue, out tempPercentValue, BuffCondition.Default);

                        var statDefineInfo = Datas.StatDefine.Find(statkind);

                        SetIcon(_info.BuildingDetailInfo.Icon);
                        SetTitle(_info.BuildingDetailInfo.Title);

                        Color32 tempColor = (Color32)(Color.white);
                        GetControl<UILabel>(Components.Label_IconName).color = tempColor;

                        double targetClassValue = _info.TargetBuildingInfo == null ? 0 : _info.TargetBuildingInfo.Value0;

                        SetValuePercent((long)(tempValue * 0.01 * statDefineInfo.DeclineType + targetClassValue * 0.01), _info.BuildingDetailInfo.Mark);
                    }
                    else    // 그 외
                    {
                        // Any other InfoNumber maps to a zero-based workshop slot index, so
                        // InfoNumber 1 reads slot 0.
                        var targetInfo = BuildingInfo.Find(_info.TargetBuildingInfo.Kind, _info.TargetBuildingInfo.Level);
                        int workShopIndex = _info.BuildingDetailInfo.InfoNumber - 1;
                        // An index beyond the record's slot count yields 0 instead of reading past
                        // the array.
                        int workShopSlotOpen = targetInfo.WorkShopSlotLength > workShopIndex ? targetInfo.GetWorkShopSlot(workShopIndex) : 0;
                        
                        // The localised title is used as the format string, so its {0} placeholder
                        // receives the slot value.
                        SetLineTitle(string.Format(NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title), workShopSlotOpen));
                    }
                }
                break;
            case (int)EBuildingKind.MISSILESITE: // 전술유도탄사령부
                {
                    // Follows the same previous-level Value0 comparison as BARRACK, but looks the
                    // name up in MissileInfo.
                    var previousInfo = BuildingInfo.Find(_info.TargetBuildingInfo.Kind, _info.TargetBuildingInfo.Level - 1);
                    if (previousInfo != null)
                    {
                        if (previousInfo.Value0 != _info.TargetBuildingInfo.Value0)
                        {
                            var missileInfo = MissileInfo.Find((int)(_info.TargetBuildingInfo.Value0));
                            SetLineTitle(string.Format("{0} : {1}"
                            , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                            , NTextManager.Instance.GetText(missileInfo.Name)));
                        }
                        else
                        {
                            SetLineTitle(string.Format("{0} : {1}"
                            , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                            , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE")));
                        }
                    }
                    else
                    {
                        SetLineTitle(string.Format("{0} : {1}"
                        , NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title)
                        , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE")));
                    }
                }
                break;
            case (int)EBuildingKind.WALL: // 성벽
                {
                    Debug.Log("Please Insert Code");
                }
                break;
            case (int)EBuildingKind.CHURCH: // 성당
                {
                    double value = 0;
                    // Bp 회복량 = class="building" index="100" infoType="성당" -> 성당 건설조건 레벨 "value1" 값 / 1분 * 30
                    BuildingInfoData data = BuildingInfo.Find(_info.TargetBuildingInfo.Kind, _info.TargetBuildingInfo.Level);
                    if (data != null)
                    {
                        // Value1 is multiplied by 60 before BP_RATE converts it. If no record
                        // exists for the target level, the value stays 0.
                        value = PublicMethod.BP_RATE(data.Value1 * 60.0f);
                    }

                    SetTitle(_info.BuildingDetailInfo.Title);
                    // This case never shows a gain, so the plus label is cleared.
                    SetValue_Plus(0d, 0);
                    SetIcon(_info.BuildingDetailInfo.Icon);

                    // The label is white at the current level and grey when previewing a different
                    // level, as on the normal path.
                    if (_info.CurrentBuildingInfo.Level == _info.TargetBuildingInfo.Level)
                    {
                        var tempColor = (Color32)(Color.white);
                        GetControl<UILabel>(Components.Label_IconName).color = tempColor;
                        SetValueAndColor(value, 0, tempColor);
                    }
                    else
                    {
                        var tempColor = new Color32(150, 150, 150, 255);
                        GetControl<UILabel>(Components.Label_IconName).color = tempColor;
                        SetValueAndColor(value, 0, tempColor);
                    }
                }
                break;
            default:
                {
                    SetLineTitle(NTextManager.Instance.GetText(_info.BuildingDetailInfo.Title));
                }
                break;
        }

    }

	// 아이콘 SetIcon
    private void SetIcon(string iconName)
    {
        // A null name, an empty name, or the literal text "NULL" hides the sprite instead of
        // loading it.
        if (string.IsNullOrEmpty(iconName) || iconName == "NULL")
        {
            SetActive(Components.Sprite_InfoIcon, false);
            return;
        }

        SetActive(Components.Sprite_InfoIcon, true);
        SetSprite(Components.Sprite_InfoIcon, iconName, false);
    }

    // 제목 SetTitle
    private void SetTitle(string title)
    {
        // The title is passed through NTextManager first, while SetLineTitle writes its text
        // unchanged.
        SetText(Components.Label_IconName, NTextManager.Instance.GetText(title));
    }

	// 라인 제목 SetTitle
    private void SetLineTitle(string title)
    {
        // Callers pass text that is already localised and formatted.
        SetText(Components.Label_Description1, title);
    }
	
	// 수치 SetValue (int)
	private void SetValue(double value, int mark)
	{
		// Mark values other than None and Percent leave the label unchanged.
		if(mark == (int)EMark.eMark_None)	// 수
		{
			SetText( Components.Label_InfoNum, string.Format("{0}", PublicUIMethod.ThousandSeparateString(value)));
		}
		else if(mark == (int)EMark.eMark_Percent)	// Percent
		{
            // The value is expected in hundredths of a percent. For example, 1500 shows as
            // "15.0%".
            SetText(Components.Label_InfoNum, string.Format("{0:F1}%", (value * 0.01f)));
		}
	}
	
	// 수치 SetValueAndColor
	private void SetValueAndColor(double value, int mark, Color32 color)
	{
		if(mark == (int)EMark.eMark_None)	// 수
		{
			SetText( Components.Label_InfoNum, string.Format("{0}", PublicUIMethod.ThousandSeparateString((long)value)));
		}
		else if(mark == (int)EMark.eMark_Percent)	// Percent
		{
            // Percent values expected here are already scaled. 16.5 shows as "16.5%", and 15.0
            // shows as "15%".
            if (value - Math.Floor(value) > 0)
            {
                SetText(Components.Label_InfoNum, string.Format("{0:F1}%", (value)));
            }
            else
            {
                SetText(Components.Label_InfoNum, string.Format("{0}%", (long)(value)));
            }
		}

		GetControl<UILabel>(Components.Label_InfoNum).color = color;
	}

	/// <summary>
	/// In None mode the value is truncated to a whole number.
	/// </summary>
	private void SetValuePercent(double value, int mark)
	{
		if(mark == (int)EMark.eMark_None)	// 수
		{
			SetText( Components.Label_InfoNum, string.Format("{0}", PublicUIMethod.ThousandSeparateString((long)value)));
		}
		else if(mark == (int)EMark.eMark_Percent)	// Percent
		{
			// In percent mode the number is drawn in green and the gain label is hidden.
			GetControl<UILabel>(Components.Label_InfoNum).color = new Color32(149, 210, 62, 255);
            if (value - Math.Floor(value) > 0)
            {
                SetText(Components.Label_InfoNum, string.Format("{0:F1}%", (value)));
            }
            else
            {
                SetText(Components.Label_InfoNum, string.Format("{0}%", (long)(value)));
            }
			SetActive(Components.Label_InfoPlusNum, false );
		}
	}

	// 상승치 SetValue_Plus
	private void SetValue_Plus(double value, int mark)
	{
		// A zero or negative gain clears the text but leaves the label's active state as it was.
		if(value <= 0)
		{
			SetText( Components.Label_InfoPlusNum, string.Empty);
		}
		else
		{
			// Reactivates the label, which SetValuePercent may have hidden on an earlier call.
			SetActive( Components.Label_InfoPlusNum , true );

			if(mark == (int)EMark.eMark_None)	// 수
			{
				SetText( Components.Label_InfoPlusNum, string.Format("(+{0})", PublicUIMethod.ThousandSeparateString(value)));
			}
			else	// Percent
			{
                // Percent gains arrive in hundredths of a percent. For example, 150 shows as
                // "(+1.5%)".
                SetText(Components.Label_InfoPlusNum, string.Format("(+{0:F1}%)", (value * 0.01f)));
			}
		}
	}

}
