/*
 * IQuest is the abstract base for one quest entry. Its constructor sets the quest's levels,
 * condition and switches, and CompareTo orders quests for sorting. Subclasses call SetHelper to
 * turn a condition type into a Helper indicator that guides the player. Help then schedules CoHelp
 * on GameMain. CoHelp moves to the helper's start stage if needed, waits until that stage is
 * ready, clears old tutorial guide objects, runs Helper.Help and, for Quest instances, starts the
 * NPC talk. If no subclass has called SetHelper, Help shows a popup message instead.
 */
using UnityEngine;
using System;

using System.Collections;
using System.Collections.Generic;
using DEFINE;


using Datas;
using GameLogic.Field;
using ConditionType = DEFINE.GameDefine.eEVENTCONDITION_TYPE;



/// <summary>
/// Generic IComparable lets Comparer&lt;IQuest&gt;.Default, and so List&lt;IQuest&gt;.Sort, use the
/// typed CompareTo below rather than the object overload.
/// </summary>
public abstract class IQuest : System.IComparable<IQuest>
{
	public int Kind { get; protected set; } // 퀘스트 종류
	public int RequiredCastleLevel { get; protected set; } // 퀘스트 필요 성 등급
	public int RecommandLevel { get; protected set; } // 퀘스트 권장 등급
	/// <summary>
	/// Unlike the protected setters above, ConditionKind and ConditionValue have private setters,
	/// so only this constructor can assign them.
	/// </summary>
	public int ConditionKind { get; private set; } // 퀘스트 조건 종류
	public int ConditionValue { get; private set; } // 퀘스트 조건 값


	public int ValidSwitch { get; protected set; } // 퀘스트 완료시 활성화 스위치
	public IQuestHelper Helper { get; protected set; }


	public QuestList.QuestType Type { get; protected set; }
	/// <summary>
	/// CompleteType has a public setter, so code outside the quest hierarchy may overwrite the
	/// completion state.
	/// </summary>
	public QuestList.QuestCompleteType CompleteType { get; set; }
	public int RecommandIndex { get; protected set; }	// 기본값 0 , 1 ~ 10 까지 여러개일 경우 값을 유지
	public bool TutorialEnable { get; protected set; }	// 기본값 전체 활성화

	/// <summary>
	/// Base constructor bodies run before subclass bodies, so TutorialEnable is already set by the
	/// time a subclass calls SetHelper, which passes it to CarrierForwardIndicator.
	/// </summary>
	public IQuest( int kind, int requiredCastleLevel, int recommandLevel, int recommandIndex,
			int conditionKind, int conditionValue, int validSwitch = 0, bool tutorialEnable = true)
	{
		this.Kind = kind;
		this.RequiredCastleLevel = requiredCastleLevel;
		this.RecommandLevel = recommandLevel;
		this.RecommandIndex = recommandIndex;
		this.ValidSwitch = validSwitch;
		this.ConditionKind = conditionKind;
		this.ConditionValue = conditionValue;
		this.TutorialEnable = tutorialEnable;
	}

	/// <summary>
	/// Returns 0 for any argument. Sorting through Comparer&lt;IQuest&gt;.Default takes the IQuest
	/// overload, not this one.
	/// </summary>
	public int CompareTo( object obj )
	{
		return 0;
	}

	// 기존 정렬 : 레벨, 성단계, 번호 순
	public int CompareTo( IQuest other )
	{
		// Sorts ascending by RecommandLevel, then RequiredCastleLevel, then Kind. A null other
		// sorts after this quest. Equal keys return 0; any other pair not ordered by an earlier
		// test returns 1.
		if( other == null )
			return -1;

		// Example: this has level 5, castle 3, kind 10 and other has 5, 3, 12, so the levels tie,
		// the castles tie and Kind 10 < 12 gives -1. Against other 4, 9, 1 the level test fails
		// and falls through to 1, even though this castle level is lower.
		if( RecommandLevel < other.RecommandLevel )	// 레벨 순
		{
			return -1;
		}
		else if( RecommandLevel == other.RecommandLevel )
		{
			if( RequiredCastleLevel < other.RequiredCastleLevel )	// 성 단계 순
			{
				return -1;
			}
			else if( RequiredCastleLevel == other.RequiredCastleLevel )	// 번호 순
			{
				if( Kind < other.Kind )
					return -1;
				else if( Kind == other.Kind )
					return 0;
			}

		}

		// Reached when this RecommandLevel is greater, or levels tie and this castle level is
		// greater, or both tie and this Kind is greater.
		return 1;
	}

	/// <summary>
	/// IQuest calls none of these abstract members itself, so when they run and in what order
	/// depends on the subclasses and their callers.
	/// </summary>
	public abstract void Update( int conditionKind, int conditionVlaue, long totalValue, short rewardLevel, bool hasRewarded );
	public abstract QuestList.QuestCompleteType CheckCompletion();
	public abstract void ReqRewardGet();
	public abstract void NotiyCompleteQuest();
	public abstract void Refresh( int castleLevel );

	public abstract void Rewarded( byte reardLevel = 0 );

	/// <summary>
	/// 가이드 종류
	/// 만약 퀘스트 가이드가 필요하다면 재정의하라.
	/// 0 : 가이드 없음
	/// 1 : 포인팅만 함.
	/// 2 : 최적의 루트로 이동시킴.
	/// </summary>
	public virtual int QuestGuideKind()
	{
		// With the default 0, GetGuideInfo returns null without a lookup. A subclass must override
		// this to get guide data.
		return 0;
	}

	/// <summary>
	/// 이동후 추천 시점
	/// 0 : 이동 제한 없음
	/// 1 : 이동 후 바로 추천 말풍선 호출
	/// 2 : 이동 후 NPC 말풍선 한 번 보여주고 스킵, 추천 말풍선 호출
	/// </summary>
	public virtual int RecommendStartingPosition()
	{
		// Nothing in this class reads this value. It only supplies a default of 0 for subclasses
		// that do not override it.
		return 0;
	}

	/// <summary>
	/// QuestGuideKind is called twice, so an override should return the same value on both calls or
	/// the lookup key may differ from the checked one.
	/// </summary>
	public Datas.QuestGuideInfoData GetGuideInfo()
	{
		if( QuestGuideKind() == 0 )
			return null;

		// The non-zero guide kind is the key passed to QuestGuideInfo.Find.
		return Datas.QuestGuideInfo.Find( QuestGuideKind() );
	}

	/// <summary>
	/// A true result only means the coroutine was scheduled; the guidance itself runs over later
	/// frames.
	/// </summary>
	public bool Help()
	{
		if( Helper == null )
		{
			PublicUIMethod.SetPopUpAlarmMsg( ValtaNix.NTextManager.Instance.GetText( "ERROR_NOT_DEVELOPMENT_YET" ) );
			return false;
		}
		else
		{
			// The coroutine is driven by GameMain, so IQuest needs no MonoBehaviour of its own.
			GameMain.Instance.UpdateCoroutine( CoHelp() );
		}

		return true;
	}

	private IEnumerator CoHelp()
	{
		// The coroutine re-checks Helper because it is a separate run that may start after Help
		// returned.
		if( Helper != null )
		{
			// 같은 가이드 진행중
			if( NrTSingleton<TutorialManager>.Instance.CurrentGuide != null
				&& NrTSingleton<TutorialManager>.Instance.CurrentGuide.Kind == Kind )
			{
				yield break;
			}

			// The stage change is skipped when the current state is unknown, the helper names no
			// start stage, or the right stage is already active. In those cases help begins at
			// once.
			if( GameMain.Instance.GetCurCoState() != null
				&& Helper.StartStage != null
				&& GameMain.Instance.GetCurCoState().GetType() != Helper.StartStage )
			{
				// The camera is stopped before the stage change and any field selection is cleared
				// after it.
				GameCameraController.Instance.StopMoveForce();
				GameMain.Instance.ChangeStage( Helper.StartStage );
				GameCameraController.Instance.UnSelectFieldObject();

				// The loop yields one frame at a time and its only exits are the breaks below, so
				// the coroutine keeps waiting until the start stage becomes current.
				while( true )
				{
					if( GameMain.Instance.GetCurCoState() != null &&
							GameMain.Instance.GetCurCoState().GetType() == Helper.StartStage )
					{
						// TerritoryStage also has to raise its static _InitComplete flag before
						// help starts; any other stage only has to be current.
						if( Helper.StartStage == typeof( TerritoryStage ) )
						{
							if( TerritoryStage._InitComplete ) break;
						}
						else break;
					}

					yield return null;
				}
			}


			// Guide field objects from an earlier guide are removed before Helper.Help places new
			// ones.
			NrTSingleton<TutorialManager>.Instance.RemoveTutorialGuideFieldObjectAll();
			Helper.Help();

			// The NPC talk runs only when the runtime type is Quest or derives from it; other
			// IQuest subclasses get the indicator alone.
			if( this is Quest )
				NrTSingleton<QuestGuideManager >.Instance.StartNpcTalk( this as Quest );
		}
	}

	/// <summary>
	/// Replaces Helper on each call. Most cases pass a fixed building number and ignore
	/// conditionValue, and targetValue is read only in the first kill-unit cases. Any condition
	/// type not listed falls to the default conversion dialog indicator.
	/// </summary>
	protected void SetHelper( ConditionType conditionType, int conditionValue, int targetValue )
	{
		switch( conditionType )
		{
			case ConditionType.QUEST_TYPE_KILL_UNIT:			// 몬스터 타입 처치
			case ConditionType.QUEST_TYPE_KILL_UNIT_RARE:			// 몬스터 타입 처치 ( 희귀 이상 몬스터 )
				// targetValue 1 selects a plate indicator; any other value, including 0, selects a
				// building indicator for the same conditionValue.
				if( targetValue == 1 )//땅
					Helper = new PlateIndicator( conditionValue, false );
				else
					Helper = new BuildingIndicator( conditionValue, false );
				break;
			case ConditionType.QUEST_TYPE_KILL_BOSS_MONSTER:			// 보스몬스터 타입 처치  
				Helper = new BuildingIndicator( conditionValue, false );
				break;
			case ConditionType.QUEST_TYPE_KILL_UNIT_DEVICE:		// 몬스터 타입 처치 ( 장치 )
				Helper = new PlateIndicator( conditionValue, false );
				break;

			case ConditionType.QUEST_TYPE_KILL_UNIT_COUNT:
			case ConditionType.QUEST_TYPE_KILL_UNIT_DEVICE_COUNT:
			case ConditionType.QUEST_TYPE_GET_GUARD:
			case ConditionType.QUEST_TYPE_TRAINING_ROOM:
			case ConditionType.QUEST_TYPE_BATTLE_COUNT:
				// The fixed argument here, as in most BuildingIndicator cases, means
				// conditionValue has no effect on where the guide points.
				Helper = new BuildingIndicator( 6, false );
				break;

			case ConditionType.QUEST_TYPE_COMPOSE_BUILDING:		// 건물 제작
			case ConditionType.QUEST_TYPE_UPGRADE_BUILDING:		// 건물 강화
			case ConditionType.QUEST_TYPE_GET_BUILDING:			// 건물 보유
			case ConditionType.QUEST_TYPE_PLANET_MINE_TIME:		// 1시간 지상 자원 채집
				Helper = new BuildingIndicator( 17, false );
				break;

			case ConditionType.QUEST_TYPE_LUCKYSTONE_LEVEL:		// 성스톤 강화/장착
			case ConditionType.QUEST_TYPE_SKILL_STONE_LEVEL:		// 스킬 강화/ 장착
				Helper = new BuildingIndicator( 23, false );
				break;
			case ConditionType.QUEST_TYPE_NORMAL_BOOK_COMPLETE:		// 동의보감 달성
				Helper = new BuildingIndicator( 20, false );
				break;

			case ConditionType.QUEST_TYPE_MAKE_SHIP:				// 조선
				Helper = new BuildingIndicator( 13, false );
				break;

			case ConditionType.QUEST_TYPE_COOKING:				// 조리
				Helper = new BuildingIndicator( 53, false );
				break;

			case ConditionType.QUEST_TYPE_WAR_POINT:				// 전투력
			case ConditionType.QUEST_TYPE_SECTOR_COMPLETE:		// 섹터 정복
				Helper = new BuildingIndicator( 10, false );
				break;

			case ConditionType.QUEST_TYPE_PLANET_ANNIHILATION:
			case ConditionType.QUEST_TYPE_TACTICS_RESEARCH:
			case ConditionType.QUEST_TYPE_TACTICS_COUNT:
			case ConditionType.QUEST_TYPE_TACTICS_LEVEL:
			case ConditionType.QUEST_TYPE_SUPPLY_CAMPAIGN:
				Helper = new BuildingIndicator( 7, false );
				break;

			case ConditionType.QUEST_UA_CONDITION_PLAYERINFO_WEAPON_LEVEL:			// 함선 무기 레벨
			case ConditionType.QUEST_UA_CONDITION_PLAYERINFO_SHIELD_LEVEL:			// 함선 실드 레벨
			case ConditionType.QUEST_UA_CONDITION_PLAYERINFO_ENGINE_LEVEL:			// 함선 엔진 레벨
			case ConditionType.QUEST_UA_CONDITION_PLAYERINFO_WEAPON_DURABILITY:	// 함선 내구도
			case ConditionType.QUEST_TYPE_MOVEMENT_SPEED:							// 함선 이동 속도
				Helper = new ShipIndicator( conditionValue );
				break;

			//기계족 난이도
			case ConditionType.QUEST_TYPE_MACHINE_DIFFICALT:
			//세균족 난이도
			case ConditionType.QUEST_TYPE_GERM_DIFFICALT:
				Helper = new PlateIndicator( conditionValue, false );
				break;

			case ConditionType.QUEST_TYPE_SCOUT_SHIP:
			case ConditionType.QUEST_TYPE_PLAYER_SQUAD_MINE:
			case ConditionType.QUEST_TYPE_SQUAD_LEVEL:
			case ConditionType.QUEST_TYPE_SQUAD_COUNT:
			case ConditionType.QUEST_TYPE_TRAINING_ROOM_LEVEL:
				Helper = new BuildingIndicator( 22, false );
				break;

			case ConditionType.QUEST_TYPE_CAMPAIGN_BUFF:
			case ConditionType.QUEST_TYPE_MISSION_USE:
			case ConditionType.QUEST_TYPE_MISSION_DROP:
			case ConditionType.QUEST_TYPE_MISSION_COMPLETE:
			case ConditionType.QUEST_TYPE_CAMPAIGN_ATTACK:
			case ConditionType.QUEST_TYPE_CAMPAIGN_COUNT:
			case ConditionType.QUEST_TYPE_CAMPAIGN_SQUAD:
			case ConditionType.QUEST_TYPE_CAMPAIGN_TRAINING:
				Helper = new BuildingIndicator( 24, false );
				break;

			case ConditionType.QUEST_TYPE_GOLD_MINING:
				Helper = new BuildingIndicator( 13, false );
				break;

			case ConditionType.QUEST_TYPE_PLANET_COUNT:			// 행성 갯수로 변경
			case ConditionType.QUEST_TYPE_PLANET_GET:
			case ConditionType.QUEST_TYPE_PLANET_LEVEL:
				// Example: conditionValue 5 gives FieldObjectIndicator(Planet, 5, 5); a value of
				// 1, 0 or less gives (Planet, -1, -1).
				if(conditionValue >= 2)
				{
					Helper = new FieldObjectIndicator( Field.Occupancy.Planet, conditionValue, ( short )conditionValue );
				}
				else
				{
					Helper = new FieldObjectIndicator( Field.Occupancy.Planet, -1, -1 );
				}
				break;

			case ConditionType.QUEST_TYPE_NEARSTAR:
			case ConditionType.QUEST_TYPE_STAR_CONQUEST:
				// The second argument is fixed at 1 and the condition value is narrowed to short
				// as the third argument.
				Helper = new FieldObjectIndicator( Field.Occupancy.Star, 1,( short )conditionValue );
				FieldObjectIndicator findicator = Helper as FieldObjectIndicator;
				// The cast cannot fail because Helper was just assigned a FieldObjectIndicator.
				// AddKind(3) adds a second kind to the one given to the constructor.
				findicator.AddKind( 3 );
				break;
			case ConditionType.QUEST_TYPE_KILL_UNIT_CLASS_1:		//  저지선 상병급 몬스터처치
				// The four class cases differ only in the second argument, 1 through 4, with -1 as
				// the third.
				Helper = new FieldObjectIndicator( Field.Occupancy.Star, 1, -1 );
				break;
			case ConditionType.QUEST_TYPE_KILL_UNIT_CLASS_2:		// 저지선 중사급 몬스터처치
				Helper = new FieldObjectIndicator( Field.Occupancy.Star, 2, -1 );
				break;
			case ConditionType.QUEST_TYPE_KILL_UNIT_CLASS_3:		// 저지선 대위급 몬스터처치
				Helper = new FieldObjectIndicator( Field.Occupancy.Star, 3, -1 );
				break;
			case ConditionType.QUEST_TYPE_KILL_UNIT_CLASS_4:		// 저지선 준장급 몬스터처치
				Helper = new FieldObjectIndicator( Field.Occupancy.Star, 4, -1 );
				break;
			case ConditionType.QUEST_TYPE_MECHA_QUEEN_KILL:
				Helper = new FieldObjectIndicator( Field.Occupancy.Enemy, 0, -1 );
				break;

			case ConditionType.QUEST_TYPE_GET_ITEM:			// 아이템 획득
			case ConditionType.QUEST_TYPE_USE_ITEM:				// 아이템 사용
				Helper = new DlgIndicator( DlgIndicator.DLG_TYPE.DLG_INVENTORY );
				break;

			case ConditionType.QUEST_TYPE_MAIL:				// 우편보냄
			case ConditionType.QUEST_TYPE_SEND_MAIL:				// 우편(메일)전송
				Helper = new DlgIndicator( DlgIndicator.DLG_TYPE.DLG_MAIL );
				break;

			case ConditionType.QUEST_TYPE_PAYMENT:				// 결제
			case ConditionType.QUEST_TYPE_PAYMENT_FIRST_ONE:		// 결제
				Helper = new DlgIndicator( DlgIndicator.DLG_TYPE.DLG_LORD );
				break;
			case ConditionType.QUEST_TYPE_SEREN_TREE:			// 문지기 나무
				Helper = new ForestIndicator();
				break;
			case ConditionType.QUEST_TYPE_FORCE_1: // 병종강화-장갑보병 ( 강화 )
			case ConditionType.QUEST_TYPE_FORCE_2: // 병종강화-장갑보병 ( 착용 )
			case ConditionType.QUEST_TYPE_FORCE_3: // 병종강화-차등보병 ( 강화 )
			case ConditionType.QUEST_TYPE_FORCE_4: // 병종강화-차등보병 ( 착용 )
			case ConditionType.QUEST_TYPE_FORCE_5: // 병종강화-중장보병 ( 강화 )
			case ConditionType.QUEST_TYPE_FORCE_6: // 병종강화-중장보병 ( 착용 )
			case ConditionType.QUEST_TYPE_LUCKYSTONE_REINFORCE:
			case ConditionType.QUEST_TYPE_WAREHOUSE_TAPUP:
			case ConditionType.QUEST_TYPE_WAREHOUSE_BUTTON:
			case ConditionType.QUEST_TYPE_WAREHOUSE_SLOT:
			case ConditionType.QUEST_TYPE_WAREHOUSE_GRADEUP:
			case ConditionType.QUEST_TYPE_WAREHOUSE_OPTION_CHANGE:
				Helper = new BuildingIndicator( 23, false );
				break;

			case ConditionType.QUEST_TYPE_FOCUS_MILITARY:			// 군수용함 조립
				Helper = new BuildingIndicator( 53, false );
				break;
			case ConditionType.QUEST_TYPE_FARMING_DROPITEM:			// 아이템 획득
				// The ship ID is read from the User singleton when SetHelper runs, not when Help
				// is later called.
				Helper = new ShipIndicator( NrTSingleton<User>.Instance.shipCrew_ShipID );
				break;
			case ConditionType.QUEST_TYPE_REGISTER_BOOST:
				Helper = new BuildingIndicator( 14, false );
				break;
			case ConditionType.QUEST_TYPE_PLANET_FARMING:			// 자원 수집 함선 출병
				Helper = new PlateIndicator( 0, true );
				break;
			case ConditionType.QUEST_TYPE_AWAKENING_CATALYST:			// 드랍박스
				Helper = new DropBoxIndicator();
				break;
			case ConditionType.QUEST_TYPE_TERRITORY:					// 쟁탈전
			case ConditionType.QUEST_TYPE_TERRITORY_OCCUPY:			// 쟁탈전 포인트 수령
			case ConditionType.QUEST_TYPE_TERRITORY_RANK:				// 쟁탈전 포인트 순위 달성
			case ConditionType.QUEST_TYPE_TERRITORY_RESOURCE_BUFF_RATIO:		// 쟁탈전 나노틴 버프 달성
			case ConditionType.QUEST_TYPE_ASSEMBLE_CARRIER:			// 항공모함 조립
			case ConditionType.QUEST_TYPE_FRIEND_ADD:					// 친구 추가
				Helper = new DlgIndicator( DlgIndicator.DLG_TYPE.DLG_LORD );
				break;

			case ConditionType.QUEST_TYPE_OPERATION_SUCCESS:			// 강제작전 성공
			case ConditionType.QUEST_TYPE_OPERATION_OPEN:				// 강제작전 열기
			case ConditionType.QUEST_TYPE_OPERATION_DAY_SUCCESS:		// 강제작전 성공 (일일)
			case ConditionType.QUEST_TYPE_OPERATION_DAY_OPEN:			// 강제작전 열기 (일일)
			case ConditionType.QUEST_TYPE_KILL_PVP:				// 다른 유저 함선 처치
			case ConditionType.QUEST_TYPE_LOSS_PVP:				// 사망
			case ConditionType.QUEST_TYPE_LOSSBATTLE_PVE:				// 사망
			case ConditionType.QUEST_TYPE_ALLIANCE_ATTACK:				// 연합 공격 요청
				// Example: conditionValue 0 opens the conversion dialog, while 12 points at an
				// Enemy field object with 12 as a short. A value outside the short range wraps
				// when it is cast.
				if( conditionValue == 0 )
					Helper = new DlgIndicator( DlgIndicator.DLG_TYPE.DLG_CONVERT );
				else
					Helper = new FieldObjectIndicator( Field.Occupancy.Enemy, 0, ( short )conditionValue );
				break;

			case ConditionType.QUEST_TYPE_REGISTER_BOOST_COUNT:
				Helper = new BuildingIndicator( 14, false );
				break;

			case ConditionType.QUEST_TYPE_PLANET_OCCUPATION:
				Helper = new FieldObjectIndicator( Field.Occupancy.Planet, 0, 0 );
				break;

			case ConditionType.QUEST_TYPE_OPEN_BOX:
				Helper = new DlgIndicator( DlgIndicator.DLG_TYPE.DLG_INVENTORY );
				break;

			case ConditionType.QUEST_TYPE_MAKE_SHIP_COUNT:
				Helper = new BuildingIndicator( 13, false );
				break;

			case ConditionType.QUEST_TYPE_EQUIP_LUCKYSTONNE:			// 성스톤 장착
				Helper = new BuildingIndicator( 23, false );
				break;

			case ConditionType.QUEST_TYPE_SECTORMAP_CLEAR:			// 섹터 클리어
				Helper = new BuildingIndicator( 72, false );
				break;

			case ConditionType.QUEST_TYPE_DAILY_GUILD_DONATION:			// 기부하기
			case ConditionType.QUEST_TYPE_JOIN_GUILD:					// 길드 가입하기
			case ConditionType.QUEST_TYPE_CHARGE_GUILD_OUTPOST:
				Helper = new DlgIndicator( DlgIndicator.DLG_TYPE.DLG_GUILD );
				break;

			case ConditionType.QUEST_TYPE_BIO_HELL_PUZZLE_COMPLETE_COUNT:	//퍼즐도전
			case ConditionType.QUEST_TYPE_BIO_HELL_PUZZLE_START:
			case ConditionType.QUEST_TYPE_BIO_HELL_PUZZLE_CLEAR:
			case ConditionType.QUEST_TYPE_GET_UNIT_DEVICE_CARD:
				Helper = new BuildingIndicator( 21, false );
				break;

			case ConditionType.QUEST_TYPE_REPEAT_MAP:
			case ConditionType.QUEST_TYPE_WORLD_MAP_COMPLETE_COUNT:
			case ConditionType.QUEST_TYPE_WORLD_MAP_COMPLETE_COUNT_HERO:
				Helper = new BuildingIndicator( 22, false );
				break;

			case ConditionType.QUEST_TYPE_MISSION:
				Helper = new DlgIndicator( DlgIndicator.DLG_TYPE.DLG_MISSION );
				break;
			case ConditionType.QUEST_TYPE_GUILD_MISSION:
			case ConditionType.QUEST_TYPE_WORLD_MAP_TICKET_USE:
				Helper = new BuildingIndicator( 63, false );
				break;

			case ConditionType.QUEST_TYPE_ALLIANCE_INTEREST:
			case ConditionType.QUEST_TYPE_ALLIANCE_WITHDRAW:
				Helper = new DlgIndicator( DlgIndicator.DLG_TYPE.DLG_GUILD );
				break;
			case ConditionType.QUEST_TYPE_SKILL_STONE_USE:	// 스킬스톤 탭 확인
				Helper = new BuildingIndicator( 53, false );
				break;
		  case ConditionType.QUEST_TYPE_SYSTEM_HOLE_COIN_SUCCESS_COUNT:
			Helper = new BuildingIndicator( 26, false );
			break;

			case ConditionType.QUEST_TYPE_CARRIER_FORWARD:	// 항공모함 출병
			case ConditionType.QUEST_TYPE_CARRIER_FORWARD_BASE:
				// Passes the constructor-set TutorialEnable through, so this indicator is the only
				// helper whose setup depends on that flag.
				Helper = new CarrierForwardIndicator( TutorialEnable );
				break;

			case ConditionType.QUEST_TYPE_RESOURCE_PLANET_OCCUPATION:	// 자원행성 정복
				Helper = new FieldObjectIndicator( Field.Occupancy.Resource, 0, 0 );
				break;
			case ConditionType.QUEST_TYPE_CARRIER_CLEAR:
				Helper = new TerritoryCarrierIndicator(false);
				break;
			case ConditionType.QUEST_TYPE_CALL_DROPBOX_OCCUPY_1_HOUR:
				Helper = new CallDropBoxIndicator();
				break;
			default:
				// Unlisted condition types, including any added to the enum later, fall back to
				// the conversion dialog indicator, so Helper is never left null after SetHelper.
				Helper = new DlgIndicator( DlgIndicator.DLG_TYPE.DLG_CONVERT );
				break;
		}
	}
}
