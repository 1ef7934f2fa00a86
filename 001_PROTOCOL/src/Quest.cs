/*
 * Models a normal quest built from a QuestInfoData row. It keeps a list of QuestCondition progress
 * counters, derives its completion state from them, and builds the description, value and progress
 * strings for the UI. Server progress arrives through Update, which passes the totals to each
 * condition and records whether the reward was already taken. CheckCompletion then turns that into
 * REWARDED, COMPLETED or PROCESSING. The text methods read Info and look up display names in data
 * tables keyed by ConditionValue, and ReqRewardGet sends a reward request packet guarded by a flag
 * on QuestManager.
 */
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;

#region MAKE_FLATBUFFERS
using FlatBuffers;
#endregion

using Datas;
using UnityEngine;
using System.Collections.Generic;
using System;
using ValtaNix;
using PROTOCOL.GAME;
using DEFINE;


/// <summary>
/// A quest that holds one or more progress conditions. It is complete only when every condition in
/// _conditions has reached its target.
/// </summary>
public class Quest : IQuest
{
    /// <summary>
    /// Passes castle level, recommendation fields, condition kind and value, and the switch to the
    /// base class, then seeds the quest with a single condition taken from the same info row.
    /// AddCondition does not read Info, so the order of the Info assignment and that call does not
    /// affect the seeded condition.
    /// </summary>
    public Quest(int kind, QuestInfoData info) : base(kind, info.CastleLevel, info.RecommendIndex, info.RecommendLabel, info.ConditionKind, info.ConditionValue, info.ValidSwitch, true)
    {
		Type = QuestList.QuestType.NORMAL;

        SetHelper((GameDefine.eEVENTCONDITION_TYPE)info.ConditionKind, info.ConditionValue, info.TargetValue);
        Info = info;
        AddCondition(info.ConditionKind, info.ConditionValue, info.TargetValue);
    }

    public QuestInfoData Info { get; private set; }

    public void OnEvent()
    {
    }

    /// <summary>
    /// Treats _conditions as a single AND group: the first unmet condition returns false, and an
    /// empty list returns true. The constructor always adds one condition, so the list is empty
    /// only after RemoveCondition.
    /// </summary>
    public bool CheckCondition()
    {
        foreach(var condition in _conditions)
        {
            if(condition.CheckCondition() == false)
            {
                return false;
            }
        }

        return true;
    }

    public void Clear()
    {
    }

    /// <summary>
    /// Picks the format arguments for the localized Contents text by condition kind. Arena ranking
    /// and division kinds insert ConditionValue, castle inserts the level string of TargetValue,
    /// and capture, letter and memory-piece sale kinds insert TargetValue.
    /// </summary>
    public string GetDesc()
    {
        string result = string.Empty;

        switch ((GameDefine.eEVENTCONDITION_TYPE)Info.ConditionKind)
        {
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_GROUP_SEASON_RANKING1:
			case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_GROUP_SEASON_RANKING2:
			case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_GROUP_SEASON_RANKING3:
			case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_GROUP_WEEK_RANKING1:
			case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_GROUP_WEEK_RANKING2:
			case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_GROUP_WEEK_RANKING3:
                result = string.Format(NTextManager.Instance.GetText(Info.Contents), Info.ConditionValue);
                break;
			case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_DIVISION1:
			case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_DIVISION2:
			case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_DIVISION3:
			case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_DIVISION4:
			case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_DIVISION5:
			case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PEACE_ARENA_DIVISION6:
                result = string.Format(NTextManager.Instance.GetText(Info.Contents), Info.ConditionValue);
                break;
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_CASTLE:
                result = string.Format(NTextManager.Instance.GetText(Info.Contents), PublicUIMethod.GetLevelString(Info.TargetValue));
                break;
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_HAS_SHIP:
                // This and the other no-argument string.Format branches still parse braces, so a
                // placeholder such as {0} in the text raises FormatException, while the default
                // branch returns the text unchanged.
                result = string.Format(NTextManager.Instance.GetText(Info.Contents));
                break;
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_NPC_HONORARIUM_ENTER:
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_INDUN_ALLIANCE_BATTLE_SEAT:
                result = string.Format(NTextManager.Instance.GetText(Info.Contents));
                break;
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SET_ACCESSORY_LIMIT_2:
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SET_ACCESSORY_REMPVE_2:
                result = string.Format(NTextManager.Instance.GetText(Info.Contents));
                break;
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SET_ACCESSORY_LIMIT:
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SET_ACCESSORY_REMPVE:
                result = string.Format(NTextManager.Instance.GetText(Info.Contents));
                break;
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_HAS_AIRCRAFT:
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_HAS_AIRCRAFT_LIMIT_UNIT:
                result = string.Format(NTextManager.Instance.GetText(Info.Contents));
                break;
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_RESOURCE:
                result = string.Format(NTextManager.Instance.GetText(Info.Contents));
                break;
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_CONSUME_CAPTURE_CHARACTER:
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_REWARD_HERO_LETTER:
            case GameDefine.eEVENTCONDITION_TYPE.CONDITION_CONSUME_LORDSKILL_MEMORYPIECE_SALE:
                result = string.Format(NTextManager.Instance.GetText(Info.Contents), Info.TargetValue);
                break;
            default:
                // Kinds not listed get the raw localized text with no formatting.
                result = NTextManager.Instance.GetText(Info.Contents);
                break;
        }

        return result;
    }

    /// <summary>
    /// Builds the highlighted subject shown next to the quest, such as the name of the building,
    /// unit, ship, item or missile whose id is stored in ConditionValue. A ConditionValue of 0, or
    /// a kind with no case here, returns an empty string.
    /// </summary>
    public string GetValueText()
    {
        string result = string.Empty;

        if (Info.ConditionValue != 0)
        {
            switch ((GameDefine.eEVENTCONDITION_TYPE)Info.ConditionKind)
            {
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_CONSUME_INVEST_RESOURCE:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_REWARD_RESOURCE:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_UPDATE_CASTLE_LEVEL:
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_UPGRADE_RESOURCE_FIELD_WORKER:
                    Datas.BuildingInfoData BuildingInfo = Datas.BuildingInfo.Find(Info.ConditionValue);
                    // Bracketed form: a building whose localized name is Barracks becomes
                    // "[Barracks]" before the colour wrapping below.
                    result = string.Format("[{0}]", NTextManager.Instance.GetText(BuildingInfo.Name));
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_LORD_SKILL_MEMORYPIECE:
                    result = string.Format(NTextManager.Instance.GetText("QUEST_SUBJECT_MONSTERKILL_LEVEL"), Info.ConditionValue);
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_ROYALSOCIETY_UPGRADE:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_CONNNECTION_LIGHT:
                    var RoyalsocietyUiInfo = Datas.RoyalsocietyUiInfo.Find(Info.ConditionValue);
                    var RoyalsocietyGroup = Datas.RoyalsocietyUiInfo.Find(Info.ConditionValue);
                    // Combines the group name and the entry name from the same RoyalsocietyUiInfo
                    // record into "[group : name]".
                    result = string.Format("[{0} : {1}]", RoyalsocietyGroup.GetGroupName(), NTextManager.Instance.GetText(RoyalsocietyUiInfo.Name));
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SOLDIER_LEVELUP:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_BEGINNER_UNIT_MAKE:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_CONSUME_TRAINING_UNIT:
                    var ArmyInfo = Datas.ArmyInfo.Find(Info.ConditionValue);
                    result = string.Format("[{0}]", NTextManager.Instance.GetText(ArmyInfo.Name));
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SHIP_LEVELUP:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SHIP_CHANGE_GRADE:	//	대체로 쿼스트에 사용된 값인 ShipKind를 조회하므로, 원래 있던 조회 코드들을 이벤트 조건에 모두 적용
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SHIP_SKILL_ADJUST_FRIST:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SHIP_SKILL_ADJUST_SECOND:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SHIP_FUSION_MATERIAL:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SHIP_FUSION:
					Datas.ShipInfoData ShipInfo = Datas.ShipInfo.Find(Info.ConditionValue);
					// The ship lookup is checked for null, so an unknown ship id leaves the result
					// empty and no colour tag is added.
					if (ShipInfo != null) {
						result = string.Format("[{0}]", NTextManager.Instance.GetText(ShipInfo.Name));
					}
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_AIRCRAFT_LEVEL_UP:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_AIRCRAFT_SKILL_OPEN:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_AIRCRAFT_SKILL_REROLL:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_AIRCRAFT_STAR_UPGRADE:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_AIRCRAFT_CAPTURE:
                    Dictionary<short,AircraftInfoData> Info2 = AircraftInfo.Find(Info.ConditionValue);
					if (Info2 != null) {
						// AircraftInfo.Find returns a dictionary keyed by a short value, and the
						// name is read from the entry at key 1.
						result = string.Format("[{0}]", NTextManager.Instance.GetText(Info2[1].Name));
					}
					break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_CASTLE:
					// 성 레벨의 경우 Targetvalue(쿼스트) == 현재 단계를 확인해서 조건 종료로 판단하므로 ConditionValue 값을 사용하지 않는다.
					result = string.Empty;
                    break;
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_ITEM_USED:
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SHIP_MISSILE_LEVELUP:
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SHIP_MISSILE_REFIT:
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_INDUN_BUY:
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_ITEM_BUY:
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_ITEM_COMPOSE:
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_ITEM_GET:
                    var ItemInfo = Datas.ItemInfo.Find(Info.ConditionValue);
                    result = string.Format("[{0}]", NTextManager.Instance.GetText(ItemInfo.Name));
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_TREASURE_SKILL:
                    var skill = Datas.TreasureCollectionInfo.FindBySkillKind(Info.ConditionValue);
                    if (skill != null)
                    {
                        result = string.Format("[{0}]", NTextManager.Instance.GetText(skill.SkillName));
                    }
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_RESOURCE:
                    result = string.Format("[{0}]", PublicUIMethod.GetResourceBuildingStr(Info.ConditionValue));
                    break;
                	// 장신구 관련 2개 > 11개로 늘어나지만 필요한 컨디션 value는 제한적일 것으로 예상되므로 개별처리
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SET_ACCESSORY_LIMIT:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SET_ACCESSORY_LIMIT_2:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SET_ACCESSORY_REMPVE:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_SET_ACCESSORY_REMPVE_2:
                    ItemInfoData accessory = Datas.ItemInfo.Find(Info.ConditionValue);
                    // The accessory, aircraft and ship ownership kinds insert the name into the
                    // CONDITION_ANDOVER_FORMAT text instead of using plain brackets.
                    result = string.Format(NTextManager.Instance.GetText("CONDITION_ANDOVER_FORMAT"), NTextManager.Instance.GetText(accessory.Name));
                    break;
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_HAS_AIRCRAFT:
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_HAS_AIRCRAFT_LIMIT_UNIT:
					ArmyInfoData arrayInfo = Datas.ArmyInfo.Find(Info.ConditionValue);
					result = string.Format(NTextManager.Instance.GetText("CONDITION_ANDOVER_FORMAT"), NTextManager.Instance.GetText(arrayInfo.Name));
					break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_HAS_SHIP:
                    ShipInfoData shipInfo = Datas.ShipInfo.Find(Info.ConditionValue);
                    result = string.Format(NTextManager.Instance.GetText("CONDITION_ANDOVER_FORMAT"), NTextManager.Instance.GetText(shipInfo.Name));
                    break;

				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_CONSUME_RESERCH_ROYALSOCIETY:
					result = string.Format("[{0}]", Datas.RoyalsocietyInfo.GetGroupName(Info.ConditionValue));
					break;
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_AIRSTRIKE_MISSILE_LEVELUP:
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_AIRSTRIKE_MISSILE_RESEARCH:
					var missileInfoData = Datas.MissileInfo.Find(Info.ConditionValue);
					result = string.Format("[{0}]", NTextManager.Instance.GetText(missileInfoData.Name));
					break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_PVE_RECON_LEVEL:
                    result = string.Format(NTextManager.Instance.GetText("QUEST_SUBJECT_PVE_RECON_LEVEL"), Info.ConditionValue);
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_NPC_HONORARIUM_LEVEL:
                    result = string.Format(NTextManager.Instance.GetText("QUEST_SUBJECT_NPC_AIRSTRIKE_LEVEL"), Info.ConditionValue);
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_CONSUME_LORD_SKILL:
				case GameDefine.eEVENTCONDITION_TYPE.CONDITION_CONSUME_BUY_LORD_SKILL:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_NPC_HONORARIUM_ENTER:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_INDUN_ALLIANCE_BATTLE_SEAT:
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_INDUN_ALLIANCE_BATTLE_ENTER:
                // Produces "[" + level string + ConditionValue + " " + fleet name + "]". For
                // example, a value of 5 gives the level prefix directly followed by 5.
                result = string.Format("[{0}{1} {2}]", PublicUIMethod.GetLevelString(), Info.ConditionValue, NTextManager.Instance.GetText("NPC_FLEETS_FIRSTNAME"));
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_LUCE_UPGRADE_DETAIL:
                    var luceData = Datas.LordSkillUiInfo.Find(Info.ConditionValue);
                    // Unlike most cases, this name is returned without brackets, though it still
                    // receives the colour wrapping below.
                    result = NTextManager.Instance.GetText(luceData.Name);
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_GATHER_FIELD_RESOURCE:
                    result = string.Format(NTextManager.Instance.GetText("QUEST_SUBJECT_GATHER_FIELD_RESOURCE_LEVEL"), Info.ConditionValue);
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_NPC_MONSTER_ATTACK:
                    result = string.Format(NTextManager.Instance.GetText("CONDITION_PVE_RECON_START"), Info.ConditionValue);
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_BUY_CARRIER:
                    var carrierInfo = Datas.CarrierInfo.Find(Info.ConditionValue);
                    result = string.Format("[{0}]", NTextManager.Instance.GetText(carrierInfo.Name));
                    break;
                case GameDefine.eEVENTCONDITION_TYPE.CONDITION_NPC_BATTLE_LEVEL:
                    result = string.Format(NTextManager.Instance.GetText("QUEST_SUBJECT_NPC_BATTLE_LEVEL"), Info.ConditionValue);
                    break;
                default:
                    break;
            }

            // Only non-empty results are wrapped, so the castle case and failed null-checked
            // lookups stay empty rather than becoming a bare tag pair.
            if(string.IsNullOrEmpty(result) == false)
            {
                // Encloses the text in the inline colour markup [FFD116FF]…[-].
                result = string.Format("[FFD116FF]{0}[-]", result);
            }
        }

        return result;
    }

    /// <summary>
    /// Builds the progress text. Castle and carrier kinds show nothing, the three listed kinds show
    /// only the target level, the royal society research kind shows scaled points, and every other
    /// kind shows current/target. When the target is 1 or less, it shows a 0-or-1 flag instead.
    /// </summary>
    public string GetTargetText()
    {
        string result = string.Empty;
        
        // 지정 레벨은 현재값 / 목표값이 아닌 목표값만
        if (Info.ConditionKind == 170 || Info.ConditionKind == 901 || Info.ConditionKind == 900) {
            result = PublicUIMethod.GetLevelString(Info.TargetValue);
        }
        else if (Info.ConditionKind == (int)GameDefine.eEVENTCONDITION_TYPE.CONDITION_CASTLE
            || Info.ConditionKind == (int)GameDefine.eEVENTCONDITION_TYPE.CONDITION_BUY_CARRIER)
        {
            result = string.Empty;
        }
        else if (Info.ConditionKind == (int)GameDefine.eEVENTCONDITION_TYPE.CONDITION_CONSUME_RESERCH_ROYALSOCIETY) {
            // Both values are divided by 100 before display. A current value of 250 with a target
            // of 1000 gives "2.5/" followed by ApplyPercentString("10").
            double point = CurrentValue() * 0.01;
            double maxPoint = Info.TargetValue * 0.01;
            result = string.Format("{0}/{1}", point.ToString(), PublicUIMethod.ApplyPercentString(maxPoint.ToString()));
        }
        else
        {
            if (Info.TargetValue > 1)
            {
                // CurrentValue is already capped at TargetValue by QuestCondition, so the first
                // number never exceeds the second.
                result = string.Format(NTextManager.Instance.GetText("QUEST_TARGET_VALUE_2"), CurrentValue(), Info.TargetValue.ToString());
            }
            else
            {
                // Shows 1 only for COMPLETED. Every other state, including REWARDED, shows 0.
                result = string.Format(NTextManager.Instance.GetText("QUEST_TARGET_VALUE_1"), ((CompleteType == QuestList.QuestCompleteType.COMPLETED) ? 1 : 0));
            }
        }

        return result;
    }

    // 쿼스트에서 조건값을 여러개를 갖고 있을 수 있다는 가정하에 만든 함수 (부활서버 가입축하 쿼스트)
    // 단, {} 조건 하나가 AND로 구성된 것이고, 이들끼리 연결이 OR로 되는 것을 전제로 합니다.
    // Ex)  { 조건a } AND { 조건b} OR { 조건c} AND {조건d}  (x)
    //      { 조건a AND 조건b} OR { 조건c AND 조건d} (o)
    public void AddCondition(QuestCondition condition)
    {
        // Duplicates are detected by Kind alone, so a second condition with the same kind but a
        // different ConditionValue is dropped silently.
        if(NotExists(condition.Kind) == true)
        {
            _conditions.Add(condition);
        }
    }

    /// <summary>
    /// Same kind-based deduplication as the overload above, but constructs the QuestCondition here
    /// with its count starting at 0.
    /// </summary>
    public void AddCondition(int conditionKind, int conditionValue, int targetValue)
    {
        if (NotExists(conditionKind) == true)
        {
            _conditions.Add(new QuestCondition(conditionKind, conditionValue, targetValue));
        }
    }

    public void RemoveCondition(QuestCondition condition)
    {
        _conditions.Remove(condition);
    }

    /// <summary>
    /// Removes only the first condition with a matching kind. It returns right after Remove, so the
    /// foreach never continues over the modified list; AddCondition keeps at most one per kind
    /// anyway.
    /// </summary>
    public bool RemoveCondition(int conditionKind)
    {
        foreach (var condition in _conditions)
        {
            if (condition.Kind == conditionKind)
            {
                _conditions.Remove(condition);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// List.Find returns the first matching condition, or null when none has this kind.
    /// </summary>
    public QuestCondition GetCondtion(int conditionKind)
    {
        return _conditions.Find(first => first.Kind.Equals(conditionKind));
    }

    /// <summary>
    /// Reports progress of the condition matching Info.ConditionKind, the one seeded by the
    /// constructor. It returns 0 if that condition was removed.
    /// </summary>
    public long CurrentValue()
    {
        var condtion = GetCondtion(Info.ConditionKind);
        if (condtion != null)
        {
            return condtion.CurrentCount;
        }

        return 0;
    }

    private bool Exists(int conditionKind)
    {
        return (GetCondtion(conditionKind) == null) ? false : true;
    }

    /// <summary>
    /// Used by both AddCondition overloads to keep one condition per kind.
    /// </summary>
    private bool NotExists(int conditionKind)
    {
        return !Exists(conditionKind);
    }

    /// <summary>
    /// Debug text. It falls back to a fixed message when Info is not set.
    /// </summary>
    public override string ToString()
    {
        if(Info == null)
        {
            return string.Format("quest is null");
        }
        return string.Format("Kind : {0}, ConditionKind: {1}, ConditionValue: {2}, TargetValue: {3}",
            Info.Kind, Info.ConditionKind, Info.ConditionValue, Info.TargetValue);
    }

	/// <summary>
	/// Each condition ignores the update unless both kind and value match its own, so one call can
	/// advance several conditions only if they share that pair. The reward flag is stored on every
	/// call, even when no condition matched.
	/// </summary>
	public override void Update (int conditionKind, int conditionVlaue, long totalValue, short rewardLevel, bool hasRewarded)
	{
        foreach (var condition in _conditions)
        {
            condition.Update(conditionKind, conditionVlaue, totalValue);
        }

		_hasRewarded = hasRewarded;
	}

	/// <summary>
	/// Resolves state with a fixed priority: an already taken reward wins over met conditions,
	/// which win over in-progress. The result is also stored in CompleteType.
	/// </summary>
	public override QuestList.QuestCompleteType CheckCompletion() {
		if (_hasRewarded)
		{
			CompleteType = QuestList.QuestCompleteType.REWARDED;
		}
		else if (CheckCondition())
		{
			CompleteType = QuestList.QuestCompleteType.COMPLETED;
		}
		else
		{
			CompleteType = QuestList.QuestCompleteType.PROCESSING;
		}

		return CompleteType;
	}

	public override void ReqRewardGet ()
	{
		// Skips sending while QuestManager still reports a pending reward request, so repeated
		// taps do not send duplicate packets.
		if (NrTSingleton<QuestManager>.Instance.IsRequestReward)
		{
			return;
		}

		FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
		Func<object> messageCreator = () =>
		{

			// The pending flag is set inside the creator, so it becomes true when SendBytes
			// invokes the lambda to build the message.
			NrTSingleton<QuestManager>.Instance.IsRequestReward = true;

			#region MAKE_FLATBUFFERS
			// The request carries only the quest Kind from the base class.
			return GS_QUEST_REWARD_GET_REQ.CreateGS_QUEST_REWARD_GET_REQ(fbb, Kind);
			#endregion
		};

		NFlatBufferBuilder.SendBytes<GS_QUEST_REWARD_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_REWARD_GET_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_REWARD_GET_REQ, messageCreator, false);
	}

	public override void Refresh(int castleLevel)
	{
		
	}

	public override void NotiyCompleteQuest ()
	{
        // Opens the shared completion popup with the generic title and message texts, not text
        // specific to this quest.
        UIFormManager.Instance.GetUIForm<PopUpQuestCompleteDlg>("PopUpQuestCompleteDlg", "UI Root").Set(NTextManager.Instance.GetText("UI_QUEST_COMPLETE_DIALOGUE"), NTextManager.Instance.GetText("UI_QUEST_COMPLETE_MESSAGE"), string.Empty);

	}

	/// <summary>
	/// Marks the quest as rewarded locally. The next CheckCompletion recomputes the state from
	/// _hasRewarded, which is set only by Update.
	/// </summary>
	public override void Rewarded (byte reardLevel = 0)
	{
		CompleteType = QuestList.QuestCompleteType.REWARDED;
	}

    /// <summary>
    /// Returns 0 when Info is missing, which guards against use before construction finishes.
    /// </summary>
    public override int QuestGuideKind()
    {
        return Info == null ? 0 : Info.QuestGuideKind;
    }

	#region Condition
	public override int RecommendStartingPosition()
	{
		return Info.RecommendStartingPosition;
	}

	#endregion

    /// <summary>
    /// Progress entries for this quest, at most one per Kind, as enforced by AddCondition.
    /// </summary>
    private List<QuestCondition> _conditions = new List<QuestCondition>();
    /// <summary>
    /// Last reward state received through Update. It has priority in CheckCompletion.
    /// </summary>
    private bool _hasRewarded = false;
}

/// <summary>
/// One progress counter that matches server updates by the pair of kind and value, and counts up
/// toward TargetValue.
/// </summary>
public class QuestCondition
{
    public QuestCondition(int conditionKind, int conditionValue, int targetValue)
    {
        Kind = conditionKind;
        ConditionValue = conditionValue;
        TargetValue = targetValue;
    }

    public int Kind { get; private set; }
    public int ConditionValue { get; private set; }
    public long TargetValue { get; private set; }
    /// <summary>
    /// The setter clamps to TargetValue. With a target of 5, an update of 8 stores 5, so the
    /// condition reads as complete without overshooting.
    /// </summary>
    public long CurrentCount
    {
        get { return _currentCount; }
        private set { _currentCount = Math.Min(TargetValue, value); }
    }

    /// <summary>
    /// Takes an absolute total from the server rather than a delta, so a later smaller total lowers
    /// the count.
    /// </summary>
    public void Update(int conditionKind, int conditionValue, long totalValue)
    {
        if (conditionKind == Kind && conditionValue == ConditionValue)
        {
           CurrentCount = totalValue;
        }
    }

    /// <summary>
    /// Adds to the current count through the clamping setter. Adding 3 to 4 with a target of 5
    /// gives 5.
    /// </summary>
    public void IncreaseCount(int count)
    {
        CurrentCount += count;
    }

    /// <summary>
    /// With the clamp in place, this is true exactly when the count equals the target. A target of
    /// 0 or less is met at once.
    /// </summary>
    public bool CheckCondition()
    {
        return CurrentCount >= TargetValue;
    }

    private long _currentCount = 0;
}
