namespace Datas
{
	using FlatBuffers;

	using UnityEngine;

	/// <summary>
	/// 상수 정보
	/// </summary>
	public class ConstInfo
	{
		/// <summary>
		/// This holds the parsed table. It stays unassigned until Load finishes, and every public
		/// accessor reads through the Data property rather than this field.
		/// </summary>
		private static ConstInfoData data;

		/// <summary>
		/// All members are static, so an instance holds no state. Constructing one does not load
		/// the table.
		/// </summary>
		public ConstInfo()
		{
		}

		/// <summary>
		/// This is the single gateway to the table. Every public constant forwards through it, so
		/// the lazy load happens in one place only.
		/// </summary>
		private static ConstInfoData Data
		{
			// The getter has no lock. Two threads that arrive before isLoaded is set can each run
			// Load, and the later assignment wins.
			get
			{
				// The check is on isLoaded, not on whether data is null. ConstInfoData is
				// generated FlatBuffers accessor code and may be a struct, so a null test would
				// not mark it as unloaded. The flag is the only marker of a completed load.
				if (isLoaded == false)
				{
					// Load runs on the first read of any accessor, so the asset bundle must
					// already be usable by the time any game code reads a constant. Reading a
					// constant before that point runs Load too early.
					Load();
				}
				// The table is returned as it is. Each public property reads one field from it on
				// each call, and nothing is cached per value.
				return data;
			}
		}

		/// <summary>
		/// 길드 선물 발송 시간 간격
		/// </summary>
		public static int GuildSendpushInterval => Data.GuildSendpushInterval;
		/// <summary>
		/// 길드 선물 한도 캐시
		/// </summary>
		public static int GuildSendpushCash => Data.GuildSendpushCash;
		/// <summary>
		/// 길드 선물 캐시 누적 기준 일수
		/// </summary>
		public static int GuildSendpushDayCount => Data.GuildSendpushDayCount;
		/// <summary>
		/// 길드 선물 일수 계산 기준 시간
		/// </summary>
		public static int GuildSendpushResetTime => Data.GuildSendpushResetTime;
		/// <summary>
		/// 길드 전사 기부 기여도 계산 1시간 당 최대 값
		/// </summary>
		public static int GuildMemberDonationHourMax => Data.GuildMemberDonationHourMax;
		/// <summary>
		/// 길드 전사 기부 기여도 계산 최소 단위 분
		/// </summary>
		public static int GuildMemberDonationUnitMinute => Data.GuildMemberDonationUnitMinute;
		/// <summary>
		/// 전투 보고서 최대 페이지 수
		/// </summary>
		public static int GuildBattleReportPagerMax => Data.GuildBattleReportPagerMax;
		/// <summary>
		/// 길드 지원 유지 시간
		/// </summary>
		public static int GuildWorkSupportTime => Data.GuildWorkSupportTime;
		/// <summary>
		/// 병과 메세지 제한 시간
		/// </summary>
		public static int PushMessageBlockTimeLimit => Data.PushMessageBlockTimeLimit;
		/// <summary>
		/// 함대 기본 개수
		/// </summary>
		public static int FleetsDefaultCount => Data.FleetsDefaultCount;
		/// <summary>
		/// 함대 최대 개수
		/// </summary>
		public static int FleetsMaxCount => Data.FleetsMaxCount;
		/// <summary>
		/// 정찰 최초 경고 단계
		/// </summary>
		public static int ScoutFirstAlertLevel => Data.ScoutFirstAlertLevel;
		/// <summary>
		/// 길드 깃발 변경 다이아
		/// </summary>
		public static int GuildChangeFlagGold => Data.GuildChangeFlagGold;
		/// <summary>
		/// 길드 이름 변경 다이아
		/// </summary>
		public static int GuildChangeNameGold => Data.GuildChangeNameGold;
		/// <summary>
		/// 배당금 지급 기여도 조건
		/// </summary>
		public static long GuildDevidendConditionContributon => Data.GuildDevidendConditionContributon;
		/// <summary>
		/// 배당금 지급 자금 조건
		/// </summary>
		public static long GuildDevidendConditionFund => Data.GuildDevidendConditionFund;
		/// <summary>
		/// 토벌 스태미나
		/// </summary>
		public static int StaminaSailingForMonsterAttack => Data.StaminaSailingForMonsterAttack;
		/// <summary>
		/// 집결 스태미나
		/// </summary>
		public static int StaminaSailingForMonsterRallying => Data.StaminaSailingForMonsterRallying;
		/// <summary>
		/// 정찰 스태미나
		/// </summary>
		public static int StaminaSailingForScouting => Data.StaminaSailingForScouting;
		/// <summary>
		/// 교역 스태미나
		/// </summary>
		public static int StaminaSailingForTrading => Data.StaminaSailingForTrading;
		/// <summary>
		/// npc 침공 해전 스테미나
		/// </summary>
		public static int StaminaSailingForNpcAttack => Data.StaminaSailingForNpcAttack;
		/// <summary>
		/// npc 공습 스테미나
		/// </summary>
		public static int StaminaSailingForNpcAirstrike => Data.StaminaSailingForNpcAirstrike;
		/// <summary>
		/// 부대 전투력 환산치 : 일반유닛 공격력
		/// </summary>
		public static int BattlepowerUnitAttack => Data.BattlepowerUnitAttack;
		/// <summary>
		/// 부대 전투력 환산치 : 일반유닛 방어력
		/// </summary>
		public static int BattlepowerUnitDefense => Data.BattlepowerUnitDefense;
		/// <summary>
		/// 부대 전투력 환산치 : 일반유닛 체력
		/// </summary>
		public static int BattlepowerUnitHealth => Data.BattlepowerUnitHealth;
		/// <summary>
		/// 부대 전투력 환산치 : 장갑유닛 비율
		/// </summary>
		public static int BattlepowerUnitArmored => Data.BattlepowerUnitArmored;
		/// <summary>
		/// 부대 전투력 환산치 : 전차유닛 비율
		/// </summary>
		public static int BattlepowerUnitTank => Data.BattlepowerUnitTank;
		/// <summary>
		/// 부대 전투력 환산치 : 포병유닛 비율
		/// </summary>
		public static int BattlepowerUnitArtillery => Data.BattlepowerUnitArtillery;
		/// <summary>
		/// 병과 전투력 환산치 : 함공
		/// </summary>
		public static int BattlepowerShipGunpowertoship => Data.BattlepowerShipGunpowertoship;
		/// <summary>
		/// 병과 전투력 환산치 : 함공
		/// </summary>
		public static int BattlepowerShipGunpowertotroop => Data.BattlepowerShipGunpowertotroop;
		/// <summary>
		/// 병과 전투력 환산치 : 함공
		/// </summary>
		public static int BattlepowerShipGunpowertoaircraft => Data.BattlepowerShipGunpowertoaircraft;
		/// <summary>
		/// 병과 전투력 환산치 : 장갑
		/// </summary>
		public static int BattlepowerShipArmor => Data.BattlepowerShipArmor;
		/// <summary>
		/// 병과 전투력 환산치 : 내구도
		/// </summary>
		public static int BattlepowerShipDuability => Data.BattlepowerShipDuability;
		/// <summary>
		/// 병과 전투력 환산치 : 회전율
		/// </summary>
		public static int BattlepowerShipTurn => Data.BattlepowerShipTurn;
		/// <summary>
		/// 병과 전투력 환산치 : 운
		/// </summary>
		public static int BattlepowerShipLuck => Data.BattlepowerShipLuck;
		/// <summary>
		/// 병과 전투력 환산치 : 해적
		/// </summary>
		public static int BattlepowerShipPirate => Data.BattlepowerShipPirate;
		/// <summary>
		/// 병과 전투력 환산치 : 명중
		/// </summary>
		public static int BattlepowerShipAccuracy => Data.BattlepowerShipAccuracy;
		/// <summary>
		/// 병과 전투력 환산치 : 화력
		/// </summary>
		public static int BattlepowerShipGunpowder => Data.BattlepowerShipGunpowder;
		/// <summary>
		/// 병과 전투력 환산치 : 치명타공격
		/// </summary>
		public static int BattlepowerShipCriticalAttack => Data.BattlepowerShipCriticalAttack;
		/// <summary>
		/// 병과 전투력 환산치 : 전투시간
		/// </summary>
		public static int BattlepowerShipSkillGauge => Data.BattlepowerShipSkillGauge;
		/// <summary>
		/// 병과 전투력 환산치 : 구축함
		/// </summary>
		public static int BattlepowerShipDestroyer => Data.BattlepowerShipDestroyer;
		/// <summary>
		/// 병과 전투력 환산치 : 프리킷함
		/// </summary>
		public static int BattlepowerShipFrigate => Data.BattlepowerShipFrigate;
		/// <summary>
		/// 병과 전투력 환산치 : 잠수함
		/// </summary>
		public static int BattlepowerShipSubmarine => Data.BattlepowerShipSubmarine;
		/// <summary>
		/// 부대 전투력 환산치 : 미사일공격력
		/// </summary>
		public static int BattlepowerMissileAttack => Data.BattlepowerMissileAttack;
		/// <summary>
		/// 소함대 전투력 환산치 : 함공
		/// </summary>
		public static int BattlepowerSquadronGunpowertoship => Data.BattlepowerSquadronGunpowertoship;
		/// <summary>
		/// 소함대 전투력 환산치 : 함공
		/// </summary>
		public static int BattlepowerSquadronGunpowertotroop => Data.BattlepowerSquadronGunpowertotroop;
		/// <summary>
		/// 소함대 전투력 환산치 : 함공
		/// </summary>
		public static int BattlepowerSquadronGunpowertoaircraft => Data.BattlepowerSquadronGunpowertoaircraft;
		/// <summary>
		/// 소함대 전투력 환산치 : 장갑
		/// </summary>
		public static int BattlepowerSquadronArmor => Data.BattlepowerSquadronArmor;
		/// <summary>
		/// 소함대 전투력 환산치 : 내구도
		/// </summary>
		public static int BattlepowerSquadronDuability => Data.BattlepowerSquadronDuability;
		/// <summary>
		/// 소함대 전투력 환산치 : 회전율
		/// </summary>
		public static int BattlepowerSquadronTurn => Data.BattlepowerSquadronTurn;
		/// <summary>
		/// 소함대 전투력 환산치 : 치명타
		/// </summary>
		public static int BattlepowerSquadronCritical => Data.BattlepowerSquadronCritical;
		/// <summary>
		/// 소함대 전투력 환산치 : 항공기 비율
		/// </summary>
		public static int BattlepowerSquadronToaircraftRatio => Data.BattlepowerSquadronToaircraftRatio;
		/// <summary>
		/// 소함대 전투력 환산치 : 함선 비율
		/// </summary>
		public static int BattlepowerSquadronToshipRatio => Data.BattlepowerSquadronToshipRatio;
		/// <summary>
		/// 소함대 전투력 환산치 : 육상 비율
		/// </summary>
		public static int BattlepowerSquadronTolandRatio => Data.BattlepowerSquadronTolandRatio;
		/// <summary>
		/// 소함대 전투력 환산치 : 일반 클래스 비율
		/// </summary>
		public static int BattlepowerSquadronNormalClassRatio => Data.BattlepowerSquadronNormalClassRatio;
		/// <summary>
		/// 소함대 전투력 환산치 : 희귀 클래스 비율
		/// </summary>
		public static int BattlepowerSquadronRareClassRatio => Data.BattlepowerSquadronRareClassRatio;
		/// <summary>
		/// 소함대 전투력 환산치 : 유능 클래스 비율
		/// </summary>
		public static int BattlepowerSquadronEpicClassRatio => Data.BattlepowerSquadronEpicClassRatio;
		/// <summary>
		/// 소함대 전투력 환산치 : 전설 클래스 비율
		/// </summary>
		public static int BattlepowerSquadronLegendClassRatio => Data.BattlepowerSquadronLegendClassRatio;
		/// <summary>
		/// 함재기전투력 환산치 : 비행대 수송단위
		/// </summary>
		public static int BattlepowerCarrierSquadronCapacity => Data.BattlepowerCarrierSquadronCapacity;
		/// <summary>
		/// 함재기전투력 환산치 : 육군 수송단위
		/// </summary>
		public static int BattlepowerCarrierArmyCapacity => Data.BattlepowerCarrierArmyCapacity;
		/// <summary>
		/// 함재기전투력 환산치 : 함선 수송단위
		/// </summary>
		public static int BattlepowerCarrierShipCapacity => Data.BattlepowerCarrierShipCapacity;
		/// <summary>
		/// 함재기전투력 환산치 : 내구도
		/// </summary>
		public static int BattlepowerCarrierDuability => Data.BattlepowerCarrierDuability;
		/// <summary>
		/// 함재기전투력 환산치 : 요격미사일
		/// </summary>
		public static int BattlepowerCarrierInterceptionMissile => Data.BattlepowerCarrierInterceptionMissile;
		/// <summary>
		/// 초기자원 : 식량
		/// </summary>
		public static int UserInitFood => Data.UserInitFood;
		/// <summary>
		/// 초기자원 : 철
		/// </summary>
		public static int UserInitIron => Data.UserInitIron;
		/// <summary>
		/// 초기자원 : 기름
		/// </summary>
		public static int UserInitOil => Data.UserInitOil;
		/// <summary>
		/// 초기자원 : 은
		/// </summary>
		public static int UserInitSilver => Data.UserInitSilver;
		/// <summary>
		/// 초기자원 : 금
		/// </summary>
		public static int UserInitGold => Data.UserInitGold;
		/// <summary>
		/// 초기자원 : 성벽 내구도
		/// </summary>
		public static int UserInitRampartDurability => Data.UserInitRampartDurability;
		/// <summary>
		/// NPC 최대 분노 단계
		/// </summary>
		public static int AiAngerMax => Data.AiAngerMax;
		/// <summary>
		/// NPC 최대 두려움 단계
		/// </summary>
		public static int AiFearMax => Data.AiFearMax;
		/// <summary>
		/// 건설 대기 다이아몬드 비용
		/// </summary>
		public static int ConstructionQueueGold => Data.ConstructionQueueGold;
		/// <summary>
		/// 건축 대기 큐 다이아에 사용되는 시간
		/// </summary>
		public static int ConstructionQueueTime => Data.ConstructionQueueTime;
		/// <summary>
		/// 출항 속도
		/// </summary>
		public static int SpeedSail => Data.SpeedSail;
		/// <summary>
		/// 정찰 속도
		/// </summary>
		public static int SpeedScout => Data.SpeedScout;
		/// <summary>
		/// 일반 몬스터 선박 배틀 이동 속도
		/// </summary>
		public static int SpeedShipNormalMonster => Data.SpeedShipNormalMonster;
		/// <summary>
		/// 군인에대한 포병의 최대 데미지 계수(비율)
		/// </summary>
		public static long ArtilleryDamageRatioToTroop => Data.ArtilleryDamageRatioToTroop;
		/// <summary>
		/// 군인에대한 전함 대공능력의 계수(비율)
		/// </summary>
		public static long ShippowerRatioToTroop1phase => Data.ShippowerRatioToTroop1phase;
		/// <summary>
		/// 군인에대한 전함 대공능력의 계수(비율)
		/// </summary>
		public static long ShippowerRatioToTroop3phase => Data.ShippowerRatioToTroop3phase;
		/// <summary>
		/// 자원 가치 변환 : 식량
		/// </summary>
		public static int ResourceValueFoodPerGold => Data.ResourceValueFoodPerGold;
		/// <summary>
		/// 자원 가치 변환 : 철
		/// </summary>
		public static int ResourceValueIronPerGold => Data.ResourceValueIronPerGold;
		/// <summary>
		/// 자원 가치 변환 : 기름
		/// </summary>
		public static int ResourceValueOilPerGold => Data.ResourceValueOilPerGold;
		/// <summary>
		/// 자원 가치 변환 : 은
		/// </summary>
		public static int ResourceValueSilverPerGold => Data.ResourceValueSilverPerGold;
		/// <summary>
		/// 소모시간 1분에 대한 다이아몬드 환산 값
		/// </summary>
		public static int TimeValuePerGold => Data.TimeValuePerGold;
		/// <summary>
		/// 무료 건축 가능 제한시간(초)
		/// </summary>
		public static int FreeBuildTime => Data.FreeBuildTime;
		/// <summary>
		/// 기본 채집 속도
		/// </summary>
		public static int ResourceDefaultGatherSpeed => Data.ResourceDefaultGatherSpeed;
		/// <summary>
		/// 집결부대 포커스 가진 선박 ratio
		/// </summary>
		public static int FocusToForwardRatio => Data.FocusToForwardRatio;
		/// <summary>
		/// 집결부대 포커스 가진 선박 ratio
		/// </summary>
		public static int FocusToMiddleRatio => Data.FocusToMiddleRatio;
		/// <summary>
		/// 집결부대 포커스 가진 선박 ratio
		/// </summary>
		public static int FocusToBackwardRatio => Data.FocusToBackwardRatio;
		/// <summary>
		/// 집결부대 포커스 가진 함재기 ratio
		/// </summary>
		public static int AircraftFocusToForwardRatio => Data.AircraftFocusToForwardRatio;
		/// <summary>
		/// 집결부대 포커스 가진 함재기 ratio
		/// </summary>
		public static int AircraftFocusToBackwardRatio => Data.AircraftFocusToBackwardRatio;
		/// <summary>
		/// 화약 1개를 크래프팅하기 위해 필요한 철과 기름 수량
		/// </summary>
		public static int NeedGunpowderCount => Data.NeedGunpowderCount;
		/// <summary>
		/// 전투에따른 정박비
		/// </summary>
		public static long RepairingFeesRate => Data.RepairingFeesRate;
		/// <summary>
		/// 시즈율에 따른 순수 피해 보정 비율
		/// </summary>
		public static long PureDamageRatio => Data.PureDamageRatio;
		/// <summary>
		/// 크래프팅 T1->T2 : 성공 확률(%)
		/// </summary>
		public static int WorkshopCraftingRatioTier1 => Data.WorkshopCraftingRatioTier1;
		/// <summary>
		/// 크래프팅 T2->T3 : 성공 확률(%)
		/// </summary>
		public static int WorkshopCraftingRatioTier2 => Data.WorkshopCraftingRatioTier2;
		/// <summary>
		/// 크래프팅 T3->T4 : 성공 확률(%)
		/// </summary>
		public static int WorkshopCraftingRatioTier3 => Data.WorkshopCraftingRatioTier3;
		/// <summary>
		/// 크래프팅 T4->T5 : 성공 확률(%)
		/// </summary>
		public static int WorkshopCraftingRatioTier4 => Data.WorkshopCraftingRatioTier4;
		/// <summary>
		/// 크래프팅 T5->T6 : 성공 확률(%)
		/// </summary>
		public static int WorkshopCraftingRatioTier5 => Data.WorkshopCraftingRatioTier5;
		/// <summary>
		/// 크래프팅 T6->T7 : 성공 확률(%)
		/// </summary>
		public static int WorkshopCraftingRatioTier6 => Data.WorkshopCraftingRatioTier6;
		/// <summary>
		/// 아이템 분해시 재료 추출량 최소 수치 (%)
		/// </summary>
		public static int WorkshopDisassembleMinRatio => Data.WorkshopDisassembleMinRatio;
		/// <summary>
		/// 아이템 분해시 재료 추출량 최대 수치 (%)
		/// </summary>
		public static int WorkshopDisassembleMaxRatio => Data.WorkshopDisassembleMaxRatio;
		/// <summary>
		/// 유저 유닛 식량 소모 : 1회 처리 unit 갯수
		/// </summary>
		public static int UserUnitConsumeFoodGroupCount => Data.UserUnitConsumeFoodGroupCount;
		/// <summary>
		/// 유저 유닛 식량 소모 : 메모리 처리 시간 간격
		/// </summary>
		public static int UserUnitConsumeFoodInmemInterval => Data.UserUnitConsumeFoodInmemInterval;
		/// <summary>
		/// 유저 유닛 식량 소모 : DB 처리 시간 간격
		/// </summary>
		public static int UserUnitConsumeFoodDbInterval => Data.UserUnitConsumeFoodDbInterval;
		/// <summary>
		/// 군인에대한 포병의 최대 데미지 계수(비율)
		/// </summary>
		public static int ArtilleryDamageRatioToTroop1 => Data.ArtilleryDamageRatioToTroop1;
		/// <summary>
		/// 장갑유닛 데미지 보정 
		/// </summary>
		public static int TroopToArmoredRatio => Data.TroopToArmoredRatio;
		/// <summary>
		/// 전차유닛 데미지 보정 
		/// </summary>
		public static int TroopToTankRatio => Data.TroopToTankRatio;
		/// <summary>
		/// 포병유닛 데미지 보정 
		/// </summary>
		public static int TroopToArtilleryRatio => Data.TroopToArtilleryRatio;
		/// <summary>
		/// 방어값에 따른 공격력 감소치 계산식 보정비율(0~100)
		/// </summary>
		public static long DefenseValueRatio => Data.DefenseValueRatio;
		/// <summary>
		/// 도박장 보물상 최대 개수
		/// </summary>
		public static int LighthouseMaxRewardboxCount => Data.LighthouseMaxRewardboxCount;
		/// <summary>
		/// 도박장 보물상 고정 노출 시간
		/// </summary>
		public static int LighthouseRewardFixedtime => Data.LighthouseRewardFixedtime;
		/// <summary>
		/// 자국에 머무른 함선이 침몰할 확률
		/// </summary>
		public static int FleetsSinkRate => Data.FleetsSinkRate;
		/// <summary>
		/// 제품 소비 시간(초)
		/// </summary>
		public static int ProductConsumeTime => Data.ProductConsumeTime;
		/// <summary>
		/// 상인 흥망성쇠 상인 출발 시간(초)
		/// </summary>
		public static int TradeAiTime => Data.TradeAiTime;
		/// <summary>
		/// 상인 흥망성쇠 최상위 적용한계 수치
		/// </summary>
		public static int TradeAiCount => Data.TradeAiCount;
		/// <summary>
		/// 상인 흥망성쇠 최저 수송량 fix수치
		/// </summary>
		public static int TradeAiMinLoadage => Data.TradeAiMinLoadage;
		/// <summary>
		/// 무역 : 번영도 감소 1당 소비되는 제품 수치
		/// </summary>
		public static int TradecityConsumeProductRate => Data.TradecityConsumeProductRate;
		/// <summary>
		/// 교역 : 번영도 증가 1당 필요 경험치
		/// </summary>
		public static int TradecityGrowRate => Data.TradecityGrowRate;
		/// <summary>
		/// 번영도 평균 인구
		/// </summary>
		public static int TradecityAveragePopulation => Data.TradecityAveragePopulation;
		/// <summary>
		/// 아이템 이익률
		/// </summary>
		public static int TradecityItemProfitRate => Data.TradecityItemProfitRate;
		/// <summary>
		/// 무역 : 점령 후 점령 유지시간 (분)
		/// </summary>
		public static int TradecityCaptureKeepMinute => Data.TradecityCaptureKeepMinute;
		/// <summary>
		/// 무역 : 통계소 점령 기준 카운트 수치
		/// </summary>
		public static int TradecityStatCaptureCount => Data.TradecityStatCaptureCount;
		/// <summary>
		/// 무역 : 통계소 점령 기준 시간 수치
		/// </summary>
		public static int TradecityStatCaptureHour => Data.TradecityStatCaptureHour;
		/// <summary>
		/// 함장 진급 인력 시작
		/// </summary>
		public static int ShipcrewRewardUpgradePointBegin => Data.ShipcrewRewardUpgradePointBegin;
		/// <summary>
		/// 함장 진급 인력 끝
		/// </summary>
		public static int ShipcrewRewardUpgradePointEnd => Data.ShipcrewRewardUpgradePointEnd;
		/// <summary>
		/// 함장 다음 진급 시간 (초)
		/// </summary>
		public static int ShipcrewPlaytime => Data.ShipcrewPlaytime;
		/// <summary>
		/// 함장 진급 후 효과timer 타는시간
		/// </summary>
		public static int ShipcrewCooltime => Data.ShipcrewCooltime;
		/// <summary>
		/// 함장 지원진급하면 숨기는시간
		/// </summary>
		public static int ShipcrewHidetime => Data.ShipcrewHidetime;
		/// <summary>
		/// 함장 구하기 최소 값
		/// </summary>
		public static int ShipcrewMin => Data.ShipcrewMin;
		/// <summary>
		/// 함장 구하기 최대 값
		/// </summary>
		public static int ShipcrewMax => Data.ShipcrewMax;
		/// <summary>
		/// 이주 : 인접 도시 노출 개수
		/// </summary>
		public static int TradeImmigrationCityCount => Data.TradeImmigrationCityCount;
		/// <summary>
		/// 이주 : 이주 신청 후 이주 시간 (초)
		/// </summary>
		public static int TradeImmigrationTime => Data.TradeImmigrationTime;
		/// <summary>
		/// 교역 : 번영도 변동 그래프 노출 최대 수치
		/// </summary>
		public static int TradeFluctuateIndex => Data.TradeFluctuateIndex;
		/// <summary>
		/// 무역 : 상인 동향 최대 내역 수
		/// </summary>
		public static int TradeLogIndex => Data.TradeLogIndex;
		/// <summary>
		/// 교역 : 인구 변동 최소 기준
		/// </summary>
		public static int TradePopulationMin => Data.TradePopulationMin;
		/// <summary>
		/// 교역 : 인구 변동 최대 기준
		/// </summary>
		public static int TradePopulationMax => Data.TradePopulationMax;
		/// <summary>
		/// 교역 : 급변동 최대 기준
		/// </summary>
		public static int TradeExpectIndex => Data.TradeExpectIndex;
		/// <summary>
		/// 교역 : 번영도 자리생성 기준 시간 (기억장치 처리 계산후 60 / 10확인 기준으로 계산)
		/// </summary>
		public static int TradeExpectCheckHour => Data.TradeExpectCheckHour;
		/// <summary>
		/// 교역 : 거래소 가격(공개시세) 갱신 시간
		/// </summary>
		public static int TradePublicQuotesRefreshTime => Data.TradePublicQuotesRefreshTime;
		/// <summary>
		/// 미니게임 추수 풍작수치
		/// </summary>
		public static int HarvestMinRatio => Data.HarvestMinRatio;
		/// <summary>
		/// 주사위게임 딜 확률 :일반전용
		/// </summary>
		public static int GambleDiceDealchanceNormal => Data.GambleDiceDealchanceNormal;
		/// <summary>
		/// 주사위게임 딜 확률 :골드전용
		/// </summary>
		public static int GambleDiceDealchanceGold => Data.GambleDiceDealchanceGold;
		/// <summary>
		/// 식사 배치 주기 hour
		/// </summary>
		public static int SystembuffMealplace => Data.SystembuffMealplace;
		/// <summary>
		/// 몬스터 출전 가능 퀘스트 종류
		/// </summary>
		public static int SailOpenQuestKind => Data.SailOpenQuestKind;
		/// <summary>
		/// 몬스터 출전 가능 성 단계
		/// </summary>
		public static int SailOpenCastleLevel => Data.SailOpenCastleLevel;
		/// <summary>
		/// 요새 건설 최대 갯수
		/// </summary>
		public static int GuildBuildCountFortress => Data.GuildBuildCountFortress;
		/// <summary>
		/// 부표 건설 최대 갯수
		/// </summary>
		public static int GuildBuildCountBuoy => Data.GuildBuildCountBuoy;
		/// <summary>
		/// 대포대 건설 최대 갯수
		/// </summary>
		public static int GuildBuildCountCannon => Data.GuildBuildCountCannon;
		/// <summary>
		/// 보급소 건설 최대 갯수
		/// </summary>
		public static int GuildBuildCountDepot => Data.GuildBuildCountDepot;
		/// <summary>
		/// 방벽 건설 최대 갯수
		/// </summary>
		public static int GuildBuildCountRampart => Data.GuildBuildCountRampart;
		/// <summary>
		/// 함대 요격 방어 실패시 출격 유닛/함정 손실율
		/// </summary>
		public static int GuildBuildDamagedRatio => Data.GuildBuildDamagedRatio;
		/// <summary>
		/// 요격 방어시 파괴된 유닛 행성공습권장비율 감점율
		/// </summary>
		public static int GuildBuildAbsoluteDamagedRatio => Data.GuildBuildAbsoluteDamagedRatio;
		/// <summary>
		/// 동맹 길마를 제외한 최대 동맹원 수
		/// </summary>
		public static int GuildMemberMaximum => Data.GuildMemberMaximum;
		/// <summary>
		/// This forwards the field of the same name. Like every accessor here, it triggers Load on
		/// first use.
		/// </summary>
		public static int GuildNewsExpiryDate => Data.GuildNewsExpiryDate;
		/// <summary>
		/// This forwards the field of the same name from the loaded table.
		/// </summary>
		public static int GuildNewsRewardMax => Data.GuildNewsRewardMax;
		/// <summary>
		/// This forwards the field of the same name from the loaded table.
		/// </summary>
		public static int GuildNewsRewardResetHour => Data.GuildNewsRewardResetHour;
		/// <summary>
		/// 이벤트 해전 :  건물 하나당 상승 해전 위력
		/// </summary>
		public static int GuildBuildAttackActingpower => Data.GuildBuildAttackActingpower;
		/// <summary>
		/// 이벤트 해전 :  성벽 하나당 상승 해전 위력
		/// </summary>
		public static int GuildWallAttackActingpower => Data.GuildWallAttackActingpower;
		/// <summary>
		/// 도시 점령전 활성 시간 : 2시
		/// </summary>
		public static int AssaultActivetimeSec => Data.AssaultActivetimeSec;
		/// <summary>
		/// 도시 점령전 냉각 시간 : 24
		/// </summary>
		public static int AssaultCooltimeSec => Data.AssaultCooltimeSec;
		/// <summary>
		/// 제국 이벤트 보상 지급 주기
		/// </summary>
		public static int EmpireEventRewardCooltime => Data.EmpireEventRewardCooltime;
		/// <summary>
		/// 이벤트 시작에 필요 조건 2. 페리 함대 최소 인원 (전체)
		/// </summary>
		public static int EventStartQuestShipcrew => Data.EventStartQuestShipcrew;
		/// <summary>
		/// 이벤트 시작에 필요 조건 3. 전함·수송선 함대 수 (개인당 매각 기간 중 주력 함대 수)
		/// </summary>
		public static int EventStartQuestEmpirefleets => Data.EventStartQuestEmpirefleets;
		/// <summary>
		/// 함선 매각 개방 퀘스트 종류
		/// </summary>
		public static int ShipSaleOpenQuestKind => Data.ShipSaleOpenQuestKind;
		/// <summary>
		/// 함선 매각 개방 성 단계
		/// </summary>
		public static int ShipSaleOpenCastleLevel => Data.ShipSaleOpenCastleLevel;
		/// <summary>
		/// 금잔화 보상 퀘스트 갯수
		/// </summary>
		public static int MarygoldRewardQuestCount => Data.MarygoldRewardQuestCount;
		/// <summary>
		/// 금잔화 진행 퀘스트 갯우
		/// </summary>
		public static int MarygoldProgressQuestCount => Data.MarygoldProgressQuestCount;
		/// <summary>
		/// 약탈 면허 받을 수 있는 수를 높이는 수치
		/// </summary>
		public static int StrikelicenseCountRevise => Data.StrikelicenseCountRevise;
		/// <summary>
		/// 약탈 면허 받을 확률을 높이는 수치
		/// </summary>
		public static int StrikelicenseProbRevise => Data.StrikelicenseProbRevise;
		/// <summary>
		/// 약탈 면허 받을 수 있는 수를 높이는 수치 :세력 구분1
		/// </summary>
		public static int StrikelicenseCountRevise1 => Data.StrikelicenseCountRevise1;
		/// <summary>
		/// 약탈 면허 받을 확률을 높이는 수치 :세력 구분1
		/// </summary>
		public static int StrikelicenseProbRevise1 => Data.StrikelicenseProbRevise1;
		/// <summary>
		/// 약탈 면허 받을 수 있는 수를 높이는 수치 :세력 구분 2
		/// </summary>
		public static int StrikelicenseCountRevise2 => Data.StrikelicenseCountRevise2;
		/// <summary>
		/// 약탈 면허 받을 확률을 높이는 수치 :세력 구분 2
		/// </summary>
		public static int StrikelicenseProbRevise2 => Data.StrikelicenseProbRevise2;
		/// <summary>
		/// 약탈 면허 받을 수 있는 수를 높이는 수치 :세력 구분3
		/// </summary>
		public static int StrikelicenseCountRevise3 => Data.StrikelicenseCountRevise3;
		/// <summary>
		/// 약탈 면허 받을 확률을 높이는 수치 :세력 구분3
		/// </summary>
		public static int StrikelicenseProbRevise3 => Data.StrikelicenseProbRevise3;
		/// <summary>
		/// 약탈 면허 받을 수 있는 수를 높이는 수치 :세력 구분 4
		/// </summary>
		public static int StrikelicenseCountRevise4 => Data.StrikelicenseCountRevise4;
		/// <summary>
		/// 약탈 면허 받을 확률을 높이는 수치 :세력 구분4
		/// </summary>
		public static int StrikelicenseProbRevise4 => Data.StrikelicenseProbRevise4;
		/// <summary>
		/// 약탈 면허 받을 수 있는 수를 높이는 수치 : 세력 구분 5
		/// </summary>
		public static int StrikelicenseCountRevise5 => Data.StrikelicenseCountRevise5;
		/// <summary>
		/// 약탈 면허 받을 확률을 높이는 수치 : 세력 구분5
		/// </summary>
		public static int StrikelicenseProbRevise5 => Data.StrikelicenseProbRevise5;
		/// <summary>
		/// 약탈 면허 받을 수 있는 수를 높이는 수치 : 세력 구분 6
		/// </summary>
		public static int StrikelicenseCountRevise6 => Data.StrikelicenseCountRevise6;
		/// <summary>
		/// 약탈 면허 받을 확률을 높이는 수치 :세력 구분6
		/// </summary>
		public static int StrikelicenseProbRevise6 => Data.StrikelicenseProbRevise6;
		/// <summary>
		/// 몬스터 아이템 드랍량 보정 비율(soul)
		/// </summary>
		public static int MonsterItemdropFixRate => Data.MonsterItemdropFixRate;
		/// <summary>
		/// 길드 실버전쟁 지분율 (퍼센트)
		/// </summary>
		public static int GuildSilverPercent => Data.GuildSilverPercent;
		/// <summary>
		/// 이벤트 보상 지급 주기
		/// </summary>
		public static int GuildMemberEventRewardCooltime => Data.GuildMemberEventRewardCooltime;
		/// <summary>
		/// 14일 이하 중고선박 Tn Price(2~9함급 선박만)
		/// </summary>
		public static int MarketNormalRate => Data.MarketNormalRate;
		/// <summary>
		/// 30일 미만 중고선박 Tn Price(2~9급 만)
		/// </summary>
		public static int MarketSaleRate => Data.MarketSaleRate;
		/// <summary>
		/// 60일 미만 중고선박  Tn Price(2~9급 만)
		/// </summary>
		public static int MarketBigsaleRate => Data.MarketBigsaleRate;
		/// <summary>
		/// 60일 이상 중고선박 Tn Price(2~9급 만)
		/// </summary>
		public static int MarketSupersaleRate => Data.MarketSupersaleRate;
		/// <summary>
		/// 길마 가능 성 단계
		/// </summary>
		public static int GuildmasterOpenCastlelevel => Data.GuildmasterOpenCastlelevel;
		/// <summary>
		/// 해체 개방 퀘스트 종류
		/// </summary>
		public static int BuildingSleepOpenQuest => Data.BuildingSleepOpenQuest;
		/// <summary>
		/// RT 재생성 시간 
		/// </summary>
		public static int SackRegenTime => Data.SackRegenTime;
		/// <summary>
		/// RT 정상 습득 시간 (전투 종료 - 5)
		/// </summary>
		public static int RallyNormal5 => Data.RallyNormal5;
		/// <summary>
		/// RT 정상 습득 시간 (전투 종료 - 10)
		/// </summary>
		public static int RallyNormal10 => Data.RallyNormal10;
		/// <summary>
		/// RT 정상 습득 시간 (전투 종료 - 15)
		/// </summary>
		public static int RallyNormal15 => Data.RallyNormal15;
		/// <summary>
		/// RT 정상 습득 시간 (전투 종료 - 30)
		/// </summary>
		public static int RallyNormal30 => Data.RallyNormal30;
		/// <summary>
		/// RT 빠른 습득 시간 (전투 종료 -1)
		/// </summary>
		public static int RallyFast1 => Data.RallyFast1;
		/// <summary>
		/// RT 빠른 습득 시간 (전투 종료 - 5)
		/// </summary>
		public static int RallyFast5 => Data.RallyFast5;
		/// <summary>
		/// RT 빠른 습득 시간 (전투 종료 - 10)
		/// </summary>
		public static int RallyFast10 => Data.RallyFast10;
		/// <summary>
		/// RT 빠른 습득 시간 (전투 종료 - 15)
		/// </summary>
		public static int RallyFast15 => Data.RallyFast15;
		/// <summary>
		/// 패키지 추천 조건 쿨타임
		/// </summary>
		public static int PackageGuideCooltime => Data.PackageGuideCooltime;
		/// <summary>
		/// 동맹 추천 리스트 갱신 시간(초) 
		/// </summary>
		public static int GuildRandomRefresh => Data.GuildRandomRefresh;
		/// <summary>
		/// 영토 광고 비용 (다이아몬드)
		/// </summary>
		public static int TerritoryNoticeGold => Data.TerritoryNoticeGold;
		/// <summary>
		/// RT 정상습득 시점에 길드장이 교체 가능한 시간 (분) 
		/// </summary>
		public static long GuildmasterOutTime => Data.GuildmasterOutTime;
		/// <summary>
		/// 동맹 금고 잠금해제 기본 비율 : 정해진 값 바버로 비율만큼만 잠금해제 할 수 있다 ex) 1.5 -> 차감받을양 * 1.5 만큼 수량 있어야  하며 최종 차감양은 차감받을양보다 * 1.5만큼 큼 
		/// </summary>
		public static double GuildDepotKeepRate => Data.GuildDepotKeepRate;
		/// <summary>
		/// 동맹 금고 잠금해제 최대 비율 
		/// </summary>
		public static int GuildDepotMaxKeepRate => Data.GuildDepotMaxKeepRate;
		/// <summary>
		/// 영토 증축 가능 성레벨 
		/// </summary>
		public static int TerritoryPossibleLv => Data.TerritoryPossibleLv;
		/// <summary>
		/// AI Schedule 타임
		/// </summary>
		public static int AiScheduleTime => Data.AiScheduleTime;
		/// <summary>
		/// AI Schedule 타임 1 (3분)
		/// </summary>
		public static int AiGroup1ScheduleTime => Data.AiGroup1ScheduleTime;
		/// <summary>
		/// AI Schedule 타임 2 (5분)
		/// </summary>
		public static int AiGroup2ScheduleTime => Data.AiGroup2ScheduleTime;
		/// <summary>
		/// AI Schedule 타임 3 (7분)
		/// </summary>
		public static int AiGroup3ScheduleTime => Data.AiGroup3ScheduleTime;
		/// <summary>
		/// AI Schedule 타임 4 (9분)
		/// </summary>
		public static int AiGroup4ScheduleTime => Data.AiGroup4ScheduleTime;
		/// <summary>
		/// AI Schedule 타임 5 (11분)
		/// </summary>
		public static int AiGroup5ScheduleTime => Data.AiGroup5ScheduleTime;
		/// <summary>
		/// AI Schedule 타임 6 (13분)
		/// </summary>
		public static int AiGroup6ScheduleTime => Data.AiGroup6ScheduleTime;
		/// <summary>
		/// AI Schedule 타임 7 (영웅 14분)
		/// </summary>
		public static int AiGroup7ScheduleTime => Data.AiGroup7ScheduleTime;
		/// <summary>
		/// AI Schedule 타임 8 (15분)
		/// </summary>
		public static int AiGroup8ScheduleTime => Data.AiGroup8ScheduleTime;
		/// <summary>
		/// AI Schedule 타임 9 (세력 이벤트  15분)
		/// </summary>
		public static int AiGroup9ScheduleTime => Data.AiGroup9ScheduleTime;
		/// <summary>
		/// AI Schedule 타임 + 전설 (가상 NPC 17분)
		/// </summary>
		public static int AiLegendScheduleTime => Data.AiLegendScheduleTime;
		/// <summary>
		/// AI Schedule 타임 + 베테랑 (가상 NPC 27분)
		/// </summary>
		public static int AiVeteranScheduleTime => Data.AiVeteranScheduleTime;
		/// <summary>
		/// AI 데이터 수정 등급 50(플러스)
		/// </summary>
		public static int AiUpdateGrade => Data.AiUpdateGrade;
		/// <summary>
		/// ai자원갱신 1차 갱신만 들어간다.
		/// </summary>
		public static int AiAssetUpdateTimeFirst => Data.AiAssetUpdateTimeFirst;
		/// <summary>
		/// ai자원갱신 1차 갱신 + 2차 갱신만인 경우 들어간다.
		/// </summary>
		public static int AiAssetUpdateTimeSecond => Data.AiAssetUpdateTimeSecond;
		/// <summary>
		/// ai군사 갱신 1차 갱신
		/// </summary>
		public static int AiUnitUpdateTimeFirst => Data.AiUnitUpdateTimeFirst;
		/// <summary>
		/// 군사 1차 갱신 + 2차 갱신만인 경우
		/// </summary>
		public static int AiUnitUpdateTimeSecond => Data.AiUnitUpdateTimeSecond;
		/// <summary>
		/// AI 데이터 최종 업데이트 시간이 이시간 보다 지나면 data update 불가능하게 설정한다 AI Work 테이블의 time_data_update
		/// </summary>
		public static int AiDataRefreshPossibleTime => Data.AiDataRefreshPossibleTime;
		/// <summary>
		/// 무역이벤트 무역마을 개수 AI
		/// </summary>
		public static int AiEventTradecityCount => Data.AiEventTradecityCount;
		/// <summary>
		/// 길드 이벤트 길드를 각성시키기 위한 유저 갯수 AI
		/// </summary>
		public static int AiEventGuildCount => Data.AiEventGuildCount;
		/// <summary>
		/// 무역 이벤트 시작 시간  무역 이벤트 종료 남은 시간이 1440분(1일) 이하면 수신
		/// </summary>
		public static int AiEventReadyMessageStartTime => Data.AiEventReadyMessageStartTime;
		/// <summary>
		/// 무역 이벤트 시작 시간  준비 메세지 시작후 이 시간보다 남아있으면 수신 메세지가 오기전에 시작되버림
		/// </summary>
		public static int AiEventReadyMessageDurationTime => Data.AiEventReadyMessageDurationTime;
		/// <summary>
		/// 무역 이벤트 종료 시간[개발옵션 = 종료시간 이벤트 종료 시간 - 20분
		/// </summary>
		public static int AiEventStartMessageDurationTime => Data.AiEventStartMessageDurationTime;
		/// <summary>
		/// 회피 개시 주기
		/// </summary>
		public static int AiDodgeLevel => Data.AiDodgeLevel;
		/// <summary>
		/// 회피 개시 지원부대 주기
		/// </summary>
		public static int AiDodgeSupportLevel => Data.AiDodgeSupportLevel;
		/// <summary>
		/// 실버전쟁 보상 메일 전송 조건 TerritoryBattleState//req_damage_apply<1
		/// </summary>
		public static int TerritoryDamageRewardEnable => Data.TerritoryDamageRewardEnable;
		/// <summary>
		/// 도시점령전 개시
		/// </summary>
		public static int CityOccupationStartTime => Data.CityOccupationStartTime;
		/// <summary>
		/// 자동 수리 선박 헬스 비율 / 세력전 수리 옵션
		/// </summary>
		public static int AutoShipRepairRate => Data.AutoShipRepairRate;
		/// <summary>
		/// 자동 토벌 전투중이거나 자원 비겨 스톱
		/// </summary>
		public static int AutoBattleStop => Data.AutoBattleStop;
		/// <summary>
		/// 함장 소개말 차단 최소 레벨
		/// </summary>
		public static int ChatBlockMinLevel => Data.ChatBlockMinLevel;
		/// <summary>
		/// 함장 소개말 차단 최대 레벨
		/// </summary>
		public static int ChatBlockMaxLevel => Data.ChatBlockMaxLevel;
		/// <summary>
		/// 함장 소개말 차단/삭제 기간
		/// </summary>
		public static int ChatBlockTime => Data.ChatBlockTime;
		/// <summary>
		/// 함장 소개말 차단 기록 기간
		/// </summary>
		public static int ChatBlockRecordTime => Data.ChatBlockRecordTime;
		/// <summary>
		/// 함장 소개말 차단 발동 기준 횟수
		/// </summary>
		public static int ChatBlockCount => Data.ChatBlockCount;
		/// <summary>
		/// 우편 만기 없음
		/// </summary>
		public static long MailNoExpireTime => Data.MailNoExpireTime;
		/// <summary>
		/// 사절단 최대
		/// </summary>
		public static int EventCarrierMax => Data.EventCarrierMax;
		/// <summary>
		/// 사절단 이동속도
		/// </summary>
		public static int EventCarrierSpeed => Data.EventCarrierSpeed;
		/// <summary>
		/// chatpoint step 짧은 말풍선대화 칸
		/// </summary>
		public static int ChatpointStringShort => Data.ChatpointStringShort;
		/// <summary>
		/// chatpoint step 중간 말풍선대화 칸
		/// </summary>
		public static int ChatpointStringMiddle => Data.ChatpointStringMiddle;
		/// <summary>
		/// chatpoint step 긴 말풍선대화 칸
		/// </summary>
		public static int ChatpointStringLong => Data.ChatpointStringLong;
		/// <summary>
		/// else4 짧은 말풍선 : 대화 스킵 골드
		/// </summary>
		public static int ChatpointSpendStringShort => Data.ChatpointSpendStringShort;
		/// <summary>
		/// else5 중간 말풍선 : 호감도 버프 사용 골드
		/// </summary>
		public static int ChatpointSpendStringMiddle => Data.ChatpointSpendStringMiddle;
		/// <summary>
		/// else6 긴 말풍선 : 즉시 완료 허용 성레벨
		/// </summary>
		public static int ChatpointCastlelevelMax => Data.ChatpointCastlelevelMax;
		/// <summary>
		/// 아조레스해 출격 제한 레벨
		/// </summary>
		public static int UserKillLow => Data.UserKillLow;
		/// <summary>
		/// 타호헤해 출격 제한 레벨
		/// </summary>
		public static int UserKillMiddle => Data.UserKillMiddle;
		/// <summary>
		/// 연합해 출격 제한 레벨
		/// </summary>
		public static int UserKillHigh => Data.UserKillHigh;
		/// <summary>
		/// 베테랑 우편 요청 수배율 
		/// </summary>
		public static int VeteranRateValue => Data.VeteranRateValue;
		/// <summary>
		/// 베테랑 우편 최대 수배율 
		/// </summary>
		public static int VeteranMaxValue => Data.VeteranMaxValue;
		/// <summary>
		/// 베테랑 우편 수배받을 수 있는 보상 종류  | 63번 쿠폰 |
		/// </summary>
		public static int VeteranRewardKind => Data.VeteranRewardKind;
		/// <summary>
		/// 베테랑 우편 수배받을 수 있는 재료의 종류(모두)
		/// </summary>
		public static int VeteranRewardMaterialKind => Data.VeteranRewardMaterialKind;
		/// <summary>
		/// 베테랑 우편 수배받을 수 있는 보상 단계 | 제대 군인에게 수배 우편 발송이 가능한 유저의 최대 레벨 
		/// </summary>
		public static int VeteranRewardLimitLevel => Data.VeteranRewardLimitLevel;
		/// <summary>
		/// 전설 우편 요청 수배율 
		/// </summary>
		public static int LegendRateValue => Data.LegendRateValue;
		/// <summary>
		/// 전설 우편 최대 수배율 
		/// </summary>
		public static int LegendMaxValue => Data.LegendMaxValue;
		/// <summary>
		/// 전설 우편 수배받을 수 있는 보상 종류 | 보물상자
		/// </summary>
		public static int LegendRewardKind => Data.LegendRewardKind;
		/// <summary>
		/// 전설 우편 수배받을 수 있는 재료의 종류 (만유용 7000번대 재료가 아닌것)
		/// </summary>
		public static int LegendRewardMaterialKind => Data.LegendRewardMaterialKind;
		/// <summary>
		/// This forwards the field of the same name. It sits beside the other Legend entries in the
		/// table.
		/// </summary>
		public static int LegendRewardLimitLevel => Data.LegendRewardLimitLevel;
		/// <summary>
		/// 레벨 이펙트 시간을 얼마나 유지 시킬것인가  1일 : 86400
		/// </summary>
		public static int CastelLevelEventTime => Data.CastelLevelEventTime;
		/// <summary>
		/// 동맹원에게 성레벨 이펙트시 우편 발송 얼마나 유지 시킬것인가 1일 : 86400
		/// </summary>
		public static int CastelLevelMailTime => Data.CastelLevelMailTime;
		/// <summary>
		/// 졸업(조합식 완성)에 필요한 필요한 일반 재료 갯수
		/// </summary>
		public static int NormalMaterialCombineCount => Data.NormalMaterialCombineCount;
		/// <summary>
		/// 전투 후 선박수리에 필요한 시간 ( 초 단위 )
		/// </summary>
		public static int ShipRecoveryTime => Data.ShipRecoveryTime;
		/// <summary>
		/// TN에 기여하게 될 비율
		/// </summary>
		public static int BattleBootyPercent => Data.BattleBootyPercent;
		/// <summary>
		/// 교단 해산시 TN 차등 지급 비율 (생기자금에 비례)
		/// </summary>
		public static int BootyReturnGoldPercent => Data.BootyReturnGoldPercent;
		/// <summary>
		/// 제국 : 최초킬 조건 몬스터 생기자금
		/// </summary>
		public static int EmpireFirstkillMinCondition => Data.EmpireFirstkillMinCondition;
		/// <summary>
		/// 제국 : 공작 노예지급 기준 트래픽 역량의 퍼센트
		/// </summary>
		public static int EmpireSlaveAttackerRatio => Data.EmpireSlaveAttackerRatio;
		/// <summary>
		/// 제국 : 방어 성공한 사람들에게 지급 하는 comdefensekind
		/// </summary>
		public static int EmpireSlaveDefenderRatio => Data.EmpireSlaveDefenderRatio;
		/// <summary>
		/// 약탈 우편 요청 수배율 
		/// </summary>
		public static int CaptureRateValue => Data.CaptureRateValue;
		/// <summary>
		/// 약탈 우편 최대 수배율 
		/// </summary>
		public static int CaptureMaxValue => Data.CaptureMaxValue;
		/// <summary>
		/// 약탈 우편 수배받을 수 있는 보상 종류 |73번 쿠폰|
		/// </summary>
		public static int CaptureRewardKind => Data.CaptureRewardKind;
		/// <summary>
		/// 동맹 탈퇴 패널티 면제 레벨(1의 자리때기)
		/// </summary>
		public static long GuildLeaveLimitLevel => Data.GuildLeaveLimitLevel;
		/// <summary>
		/// 동맹 탈퇴 패널티 면제 시간[초]
		/// </summary>
		public static long GuildLeaveLimitTime => Data.GuildLeaveLimitTime;
		/// <summary>
		/// 크리티컬 유닛 분해시 재료 획득확률1%당증가
		/// </summary>
		public static int CriticalDisassemble => Data.CriticalDisassemble;
		/// <summary>
		/// F2P 이벤트 설명글 표시 길이 
		/// </summary>
		public static int DailyEventExplainLangth => Data.DailyEventExplainLangth;
		/// <summary>
		/// 무료 묶음 상품 선물 수령 제한 시간
		/// </summary>
		public static long FreeRewardLimitedTime => Data.FreeRewardLimitedTime;
		/// <summary>
		/// 무료상품 럭키아이템 확률 1/10,000/0
		/// </summary>
		public static int FreepackageLuckyProbability => Data.FreepackageLuckyProbability;
		/// <summary>
		/// 약탈 시 적용되는 성 레벨
		/// </summary>
		public static int PlunderCastleLevel => Data.PlunderCastleLevel;
		/// <summary>
		/// 시즌 이벤트 뷰용 값
		/// </summary>
		public static int SeasonEventViewValue => Data.SeasonEventViewValue;
		/// <summary>
		/// 강조툴팁 보여지는 시간
		/// </summary>
		public static long TooltipTime => Data.TooltipTime;
		/// <summary>
		/// RT 약탈할때 소모되는 역량
		/// </summary>
		public static long SackConsumeLevel => Data.SackConsumeLevel;
		/// <summary>
		/// RT 약탈당할때 소모되는 역량
		/// </summary>
		public static long SackConsumeRatio => Data.SackConsumeRatio;
		/// <summary>
		/// 도시점령전 개시 -> 분쟁지역 전투 시간
		/// </summary>
		public static int CityOccupationBattleWaitTime => Data.CityOccupationBattleWaitTime;
		/// <summary>
		/// 도시점령전 개시 -> 도시 분쟁지역 모습 등장했는지 시간
		/// </summary>
		public static int CityTerritoryStartTimeAppear => Data.CityTerritoryStartTimeAppear;
		/// <summary>
		/// 좌표 확산 최대 값
		/// </summary>
		public static int CoordMaxValue => Data.CoordMaxValue;
		/// <summary>
		/// 이벤트 중 자원채집 %
		/// </summary>
		public static int EventResourceCollectRate => Data.EventResourceCollectRate;
		/// <summary>
		/// 동맹 이벤트 : 포인트 1당 킬수
		/// </summary>
		public static int KillPerMedalofhonor => Data.KillPerMedalofhonor;
		/// <summary>
		/// 리텐션 PUSH 최소 레벨 - 학살단 시점 
		/// </summary>
		public static int ConstRetentionPushLevel => Data.ConstRetentionPushLevel;
		/// <summary>
		/// 전투 리포트 수신 기준 크기
		/// </summary>
		public static int BattleReportBattlepowerGap => Data.BattleReportBattlepowerGap;
		/// <summary>
		/// 격전 리포트 수신 기준 크기
		/// </summary>
		public static int BattleStrikeReportBattlepowerGap => Data.BattleStrikeReportBattlepowerGap;
		/// <summary>
		/// This forwards the field of the same name, keeping the spelling the table uses.
		/// </summary>
		public static int PushMonthlybonuce => Data.PushMonthlybonuce;
		/// <summary>
		/// 친선 포인트 MAX LV
		/// </summary>
		public static int ChaopointMaxlv => Data.ChaopointMaxlv;
		/// <summary>
		/// 지원진급 시에 호출되는 NPC 함선이 나타나는 시간 (함선 수)
		/// </summary>
		public static int CaveShipIconShowTime => Data.CaveShipIconShowTime;
		/// <summary>
		/// 지원진급 NPC 함선 아이콘이 노출되는 성 레벨
		/// </summary>
		public static int CaveIconShowCastleLevel => Data.CaveIconShowCastleLevel;
		/// <summary>
		/// 장비등급 보정 재료 비율
		/// </summary>
		public static int EquipOtherMeterialRevisionRatio => Data.EquipOtherMeterialRevisionRatio;
		/// <summary>
		/// 장비등급 보정 재료 배수 0
		/// </summary>
		public static int EquipOtherMeterialRevisionM0 => Data.EquipOtherMeterialRevisionM0;
		/// <summary>
		/// 장비등급 보정 재료 배수 1
		/// </summary>
		public static int EquipOtherMeterialRevisionM1 => Data.EquipOtherMeterialRevisionM1;
		/// <summary>
		/// 장비등급 보정 재료 배수 2
		/// </summary>
		public static int EquipOtherMeterialRevisionM2 => Data.EquipOtherMeterialRevisionM2;
		/// <summary>
		/// 장비등급 보정 재료 배수 3
		/// </summary>
		public static int EquipOtherMeterialRevisionM3 => Data.EquipOtherMeterialRevisionM3;
		/// <summary>
		/// 장비등급 보정 재료 배수 4
		/// </summary>
		public static int EquipOtherMeterialRevisionM4 => Data.EquipOtherMeterialRevisionM4;
		/// <summary>
		/// 장비등급 보정 재료 배수 5
		/// </summary>
		public static int EquipOtherMeterialRevisionM5 => Data.EquipOtherMeterialRevisionM5;
		/// <summary>
		/// 개전 기본 찬스 수 NPC,유저,연합에 대해서 함대 출현 쿨타임 없이 전부 함대를 조작할수 있는 찬스 수
		/// </summary>
		public static int ChallengeDefaultChance => Data.ChallengeDefaultChance;
		/// <summary>
		/// 개전 추가 자동 찬스 수 : 개전 횟수가 모자르면 아군함대등에 대해서만 찬스 수가 자동으로 추가된다 (현회차의 게임에서만 카운트 되고 초기화됨 )
		/// </summary>
		public static int ChallengeAutoChance => Data.ChallengeAutoChance;
		/// <summary>
		/// 개전 찬수 수 1증가 하는 쿨타임(s)
		/// </summary>
		public static int ChallengeCooltime => Data.ChallengeCooltime;
		/// <summary>
		/// 누적 최대 개전 찬스 수
		/// </summary>
		public static int ChallengeLimitChance => Data.ChallengeLimitChance;
		/// <summary>
		/// The value is a short, as stored in the table. It sits with the other GuildActivityPoint
		/// ratios below.
		/// </summary>
		public static short GuildActivityPointAttendanceRatio => Data.GuildActivityPointAttendanceRatio;
		/// <summary>
		/// 일일 접속 비율
		/// </summary>
		public static short GuildActivityPointPlaytimeRatio => Data.GuildActivityPointPlaytimeRatio;
		/// <summary>
		/// 일일 구매 비율
		/// </summary>
		public static short GuildActivityPointPurchaseRatio => Data.GuildActivityPointPurchaseRatio;
		/// <summary>
		/// 주간 구매 비율
		/// </summary>
		public static short GuildActivityPointWeeklypurchaseRatio => Data.GuildActivityPointWeeklypurchaseRatio;
		/// <summary>
		/// 동맹 기여도 비율
		/// </summary>
		public static short GuildActivityPointDedicatedRatio => Data.GuildActivityPointDedicatedRatio;
		/// <summary>
		/// This is a short read as stored in the table.
		/// </summary>
		public static short GuildActivityPointLordHigh => Data.GuildActivityPointLordHigh;
		/// <summary>
		/// This is a short read as stored in the table.
		/// </summary>
		public static short GuildActivityPointMasterpointLow => Data.GuildActivityPointMasterpointLow;
		/// <summary>
		/// This is a short read as stored in the table.
		/// </summary>
		public static short GuildActivityPointMasterpointHigh => Data.GuildActivityPointMasterpointHigh;
		/// <summary>
		/// 황제 탐색 제한 셀(좌)
		/// </summary>
		public static int EmperorSearchCell => Data.EmperorSearchCell;
		/// <summary>
		/// 소함대 체력 제한 비율
		/// </summary>
		public static int SquadronHpMaxRate => Data.SquadronHpMaxRate;
		/// <summary>
		/// 소함대 쿨다운
		/// </summary>
		public static int SquadronCooldown => Data.SquadronCooldown;
		/// <summary>
		/// This forwards the field of the same name from the loaded table.
		/// </summary>
		public static int MissileModelChangeCount => Data.MissileModelChangeCount;
		/// <summary>
		/// 소함대가 수복에 걸리는 기본 시간
		/// </summary>
		public static int AircraftRepairTimeDefault => Data.AircraftRepairTimeDefault;
		/// <summary>
		/// 함대의 체력 수치당 소요 시간
		/// </summary>
		public static int AircraftRepairTimePerDamage => Data.AircraftRepairTimePerDamage;
		/// <summary>
		/// 미사일 데미지 보정 계수
		/// </summary>
		public static int MissileDamageCorrectionFactor => Data.MissileDamageCorrectionFactor;
		/// <summary>
		/// 미사일 데미지 항모계수
		/// </summary>
		public static int MissileDamageCorrectionFactorAir => Data.MissileDamageCorrectionFactorAir;
		/// <summary>
		/// 육상 유닛대 피해 계수
		/// </summary>
		public static int MissileToTroopRatio => Data.MissileToTroopRatio;
		/// <summary>
		/// 함선대 피해 계수(0~100)
		/// </summary>
		public static int MissileToShipRatio => Data.MissileToShipRatio;
		/// <summary>
		/// 트로피 슬롯 기본 매칭 가능 - 레벨 기준 + 파워 기준
		/// </summary>
		public static int TrophyboxMatchLevelMin => Data.TrophyboxMatchLevelMin;
		/// <summary>
		/// 트로피 슬롯 기본 매칭 가능 + 파워 기준
		/// </summary>
		public static int TrophyboxMatchLevelMax => Data.TrophyboxMatchLevelMax;
		/// <summary>
		/// 트로피 슬롯 뽑기 제한 max
		/// </summary>
		public static int TrophyboxDailyGetMax => Data.TrophyboxDailyGetMax;
		/// <summary>
		/// 항목기지 치료 진행 비율
		/// </summary>
		public static int HospitalResourceRatePerCure => Data.HospitalResourceRatePerCure;
		/// <summary>
		/// 항공기의 함선대 피해간접 계수
		/// </summary>
		public static int BombingTerritoryToShipRatio => Data.BombingTerritoryToShipRatio;
		/// <summary>
		/// 항공기의 군인대 피해 간접 계수
		/// </summary>
		public static int BombingTerritoryToArmyRatio => Data.BombingTerritoryToArmyRatio;
		/// <summary>
		/// 항공기의 미사일대 피해 간접 계수
		/// </summary>
		public static int BombingTerritoryToMissileRatio => Data.BombingTerritoryToMissileRatio;
		/// <summary>
		/// 함대 배치 보너스 :  영토전 지상 유닛대항 계수
		/// </summary>
		public static int AircraftBombingAmpTerritory => Data.AircraftBombingAmpTerritory;
		/// <summary>
		/// 함대 배치 보너스 : 영토전 함선대 항 계수
		/// </summary>
		public static int AircraftBombingAmpToShip => Data.AircraftBombingAmpToShip;
		/// <summary>
		/// 함대 배치 보너스 : vs 항모, vs 항모+항공기 계수
		/// </summary>
		public static int AircraftBombingAmpCarrier => Data.AircraftBombingAmpCarrier;
		/// <summary>
		/// 집결부대 포커스 가진 구축함 ratio
		/// </summary>
		public static int FocusToDestroyerRatio => Data.FocusToDestroyerRatio;
		/// <summary>
		/// 집결부대 포커스 가진 프리킷함 ratio
		/// </summary>
		public static int FocusToFrigateRatio => Data.FocusToFrigateRatio;
		/// <summary>
		/// 집결부대 포커스 가진 잠수함 ratio
		/// </summary>
		public static int FocusToSubmarineRatio => Data.FocusToSubmarineRatio;
		/// <summary>
		/// 집결부대 포커스 가진 항모 carrier ratio
		/// </summary>
		public static int FocusToAircraftRatio => Data.FocusToAircraftRatio;
		/// <summary>
		/// 항공기의 크리티컬 데미지 수치, 135 -> 1.35배로 적용
		/// </summary>
		public static int AircraftCriticalMulty => Data.AircraftCriticalMulty;
		/// <summary>
		/// 입은 선박+항공기 데미지 간접 보정에 쓰이는 최대 지수
		/// </summary>
		public static int TotalDamageRepairingFees => Data.TotalDamageRepairingFees;
		/// <summary>
		/// 주둔 중 선박 + 항공기 누적 입은 피해에 따른 수리비용 증가치 비율
		/// </summary>
		public static int TotalDamageRatio => Data.TotalDamageRatio;
		/// <summary>
		/// 격전 항모 체력 퇴각 비율
		/// </summary>
		public static int StrikeBattleAirwarSquadronRetreatHpRate => Data.StrikeBattleAirwarSquadronRetreatHpRate;
		/// <summary>
		/// 행성 공습 : 지상미사일 피해간접 계수 에 곱해지는 값
		/// </summary>
		public static int LandingWarMissileLunnchCountRate => Data.LandingWarMissileLunnchCountRate;
		/// <summary>
		/// 행성 공습 : 항공기/자원 미사일 피해 간접 계수
		/// </summary>
		public static int AirMissileLunnchCountRate => Data.AirMissileLunnchCountRate;
		/// <summary>
		/// 행성 공습 : 유닛 행성 추가 계수
		/// </summary>
		public static int LandingWarUnitDamageRate => Data.LandingWarUnitDamageRate;
		/// <summary>
		/// 행성 공습 : 선박 행성 추가 계수
		/// </summary>
		public static int LandingWarShipDamageRate => Data.LandingWarShipDamageRate;
		/// <summary>
		/// 행성 공습 : 방어지수에 따른 기본 미사일 대미지 감산치
		/// </summary>
		public static int LandingWarMissileDescreaseK => Data.LandingWarMissileDescreaseK;
		/// <summary>
		/// 행성 공습 : 방어지수에 따른 기본 미사일 대미지 감산치
		/// </summary>
		public static int LandingWarMissileDescreaseC => Data.LandingWarMissileDescreaseC;
		/// <summary>
		/// 지상 유닛 치사율 계수
		/// </summary>
		public static int GroundWarUnitDamageRate => Data.GroundWarUnitDamageRate;
		/// <summary>
		/// 주둔중인 군대 최대 인원
		/// </summary>
		public static int TroopsMaxUnitCount => Data.TroopsMaxUnitCount;
		/// <summary>
		/// 정상적인 부대의 최소인원
		/// </summary>
		public static int TroopsMinUnitCount => Data.TroopsMinUnitCount;
		/// <summary>
		/// 병영 건물 한칸당 기본 건물 분양갯수
		/// </summary>
		public static int BarrackUnitPerObject => Data.BarrackUnitPerObject;
		/// <summary>
		/// 병영 건물 최소갯수
		/// </summary>
		public static int BarrackUnitMinObject => Data.BarrackUnitMinObject;
		/// <summary>
		/// 병영 건물 최대갯수
		/// </summary>
		public static int BarrackUnitMaxObject => Data.BarrackUnitMaxObject;
		/// <summary>
		/// 점령전 함정 출격 조건1 - 레벨
		/// </summary>
		public static int SailOpenQuest => Data.SailOpenQuest;
		/// <summary>
		/// 지원진급 유효시간(초 단위)
		/// </summary>
		public static int GuildSupportTime => Data.GuildSupportTime;
		/// <summary>
		/// RT팝업 행성공격 턴수의 비율만큼 RT를 얻는다
		/// </summary>
		public static int SackSailingForAttack => Data.SackSailingForAttack;
		/// <summary>
		/// 항공기 : 행성공격 항공기의 생기자금 소비 비율
		/// </summary>
		public static int BattlePointRatioIsleAirstrike => Data.BattlePointRatioIsleAirstrike;
		/// <summary>
		/// 항공기 : 출격하는 모함의 생기자금 보너스(1000이면100% 적용)
		/// </summary>
		public static int BattlePointRatioCarrier => Data.BattlePointRatioCarrier;
		/// <summary>
		/// 항공기 : 공습시 출격하는 모함의 생기자금 보너스(1000이면100% 적용)
		/// </summary>
		public static int BattlePointRatioCarrierAirstrike => Data.BattlePointRatioCarrierAirstrike;
		/// <summary>
		/// 행성(몬스터) 공습 1턴 소모생기자금
		/// </summary>
		public static int SackSailingForBattlePointAirstrike => Data.SackSailingForBattlePointAirstrike;
		/// <summary>
		/// 일일 이벤트 보상 랭킹 카운팅 수
		/// </summary>
		public static int DailyEventRankingCount => Data.DailyEventRankingCount;
		/// <summary>
		/// 장비 탐색에서 아이템 검사할 개수
		/// </summary>
		public static int IteminfoMaxSearchCount => Data.IteminfoMaxSearchCount;
		/// <summary>
		/// 출항 가능 선박 최대 표시 개수
		/// </summary>
		public static int PreDepartureShipListCount => Data.PreDepartureShipListCount;
		/// <summary>
		/// 중국 : 최대 구매 가능 갯수
		/// </summary>
		public static int MarketLimitCountChina => Data.MarketLimitCountChina;
		/// <summary>
		/// 약탈공격 습득자원 등급 1보다 클경우 메세제 보여줌
		/// </summary>
		public static int BootyAllMessageGrade => Data.BootyAllMessageGrade;
		/// <summary>
		/// 어임블 하는 시간 이거보다 남았으면 무조건 수리속도 UI가 떠야 한다. 
		/// </summary>
		public static int AssembleSpeedupLimittime => Data.AssembleSpeedupLimittime;
		/// <summary>
		/// 요구가 되어지는 강화 횟수
		/// </summary>
		public static int ItemEnchantCount => Data.ItemEnchantCount;
		/// <summary>
		/// This forwards the field of the same name from the loaded table.
		/// </summary>
		public static int CaveExpansionShipCount => Data.CaveExpansionShipCount;
		/// <summary>
		/// This is a short read as stored in the table.
		/// </summary>
		public static short CaveShipPositionindex => Data.CaveShipPositionindex;
		/// <summary>
		/// 지원진급 - NPC 룩대 캡틴 스킬 패시브 버프 1) 전투력 상승 증가
		/// </summary>
		public static long CaveStorageBuffId1 => Data.CaveStorageBuffId1;
		/// <summary>
		/// 지원진급 - NPC 룩대 캡틴 스킬 패시브 버프 2) 전투력 관련하여 상승 증가
		/// </summary>
		public static long CaveStorageBuffId2 => Data.CaveStorageBuffId2;
		/// <summary>
		/// 선물 전체지급 가능 vip 레벨
		/// </summary>
		public static int GuildgiftAllVipLevel => Data.GuildgiftAllVipLevel;
		/// <summary>
		/// 동맹 출석부 + 보급품 보급 요청 간격 (초 단위)
		/// </summary>
		public static int GuildAttendancetimeRequsetLimit => Data.GuildAttendancetimeRequsetLimit;
		/// <summary>
		/// 한명당 트로피박스 몇개를 모을수있는가
		/// </summary>
		public static int TophyboxSomeoneGetMax => Data.TophyboxSomeoneGetMax;
		/// <summary>
		/// 초기 아이콘 아이디
		/// </summary>
		public static short UserInitImageid => Data.UserInitImageid;
		/// <summary>
		/// 함장급 진급 NPC 함선 이동 진급 시간 증가 요인
		/// </summary>
		public static int ShipcrewExtendPlaytime => Data.ShipcrewExtendPlaytime;
		/// <summary>
		/// 함선 매각 개방 성 단계
		/// </summary>
		public static int ShipSaleOpenCastleLevell => Data.ShipSaleOpenCastleLevell;
		/// <summary>
		/// 자동토벌 검색 시작 범위
		/// </summary>
		public static int AutoBattleMonsterSearchRange => Data.AutoBattleMonsterSearchRange;
		/// <summary>
		/// 함대 소멸 시간
		/// </summary>
		public static int MonsterDelBattleStateTime => Data.MonsterDelBattleStateTime;
		/// <summary>
		///  + 이벤트 우편 참여
		/// </summary>
		public static int MailEventMissionCount => Data.MailEventMissionCount;
		/// <summary>
		/// 리텐션 PUSH 최소 레벨 - 학살단 시점 
		/// </summary>
		public static int RetentionPushLevel => Data.RetentionPushLevel;
		/// <summary>
		/// 지원 경험치 지급량
		/// </summary>
		public static int ComradeshipPointSupport => Data.ComradeshipPointSupport;
		/// <summary>
		/// 방어 경험치 지급량
		/// </summary>
		public static int ComradeshipPointDefense => Data.ComradeshipPointDefense;
		/// <summary>
		/// 공격 경험치 지급량
		/// </summary>
		public static int ComradeshipPointAttack => Data.ComradeshipPointAttack;
		/// <summary>
		/// 보급 경험치 지급량
		/// </summary>
		public static int ComradeshipPointSupplies => Data.ComradeshipPointSupplies;
		/// <summary>
		/// 만족도 총량
		/// </summary>
		public static int ComradeshipPointRate => Data.ComradeshipPointRate;
		/// <summary>
		/// 함대 수송횟수 최대
		/// </summary>
		public static int FleetsCarrierMaxCount => Data.FleetsCarrierMaxCount;
		/// <summary>
		/// 항공기 몬스터 공격시 내구감소 수치
		/// </summary>
		public static int AircraftDurabilityDebuffRate => Data.AircraftDurabilityDebuffRate;
		/// <summary>
		/// 함대 포커스에 따른 구축준순/프리킷/잠수함 impact 조절 _ 구축함
		/// </summary>
		public static IntTriple FocusDestroyerToShipRatio => Data.FocusDestroyerToShipRatio;
		/// <summary>
		/// 함대 포커스에 따른 구축준순/프리킷/잠수함 impact 조절 _ 프리킷함
		/// </summary>
		public static IntTriple FocusFrigateToShipRatio => Data.FocusFrigateToShipRatio;
		/// <summary>
		/// 함대 포커스에 따른 구축준순/프리킷/잠수함 impact 조절 _ 잠수함
		/// </summary>
		public static IntTriple FocusSubmarineToShipRatio => Data.FocusSubmarineToShipRatio;
		/// <summary>
		/// 함대 공격력에 따른 구축준순/프리킷/잠수함 impact 조절
		/// </summary>
		public static IntTriple DamageDestroyerToShipRatio => Data.DamageDestroyerToShipRatio;
		/// <summary>
		/// 함대 공격력에 따른 구축준순/프리킷/잠수함 impact 조절
		/// </summary>
		public static IntTriple DamageFrigateToShipRatio => Data.DamageFrigateToShipRatio;
		/// <summary>
		/// 함대 공격력에 따른 구축준순/프리킷/잠수함 impact 조절
		/// </summary>
		public static IntTriple DamageSubmarineToShipRatio => Data.DamageSubmarineToShipRatio;
		/// <summary>
		/// 1전투페이즈 기본턴
		/// </summary>
		public static int BattleDefaultTurnPhase1 => Data.BattleDefaultTurnPhase1;
		/// <summary>
		/// 2전투페이즈 기본턴
		/// </summary>
		public static int BattleDefaultTurnPhase2 => Data.BattleDefaultTurnPhase2;
		/// <summary>
		/// 3전투페이즈 기본턴
		/// </summary>
		public static int BattleDefaultTurnPhase3 => Data.BattleDefaultTurnPhase3;
		/// <summary>
		/// 항공대전페이즈 기본턴
		/// </summary>
		public static int BattleDefaultTurnPhaseCarrier => Data.BattleDefaultTurnPhaseCarrier;
		/// <summary>
		/// 1전투페이즈 반복턴
		/// </summary>
		public static int PreemptiveBattleTurnRepeatCount => Data.PreemptiveBattleTurnRepeatCount;
		/// <summary>
		/// vs equipment_kind001 항공모함 관통 보정 계수
		/// </summary>
		public static int BombingCarrierToCarrierRatio => Data.BombingCarrierToCarrierRatio;
		/// <summary>
		/// vs equipment_kind003 선박 관통 보정 계수
		/// </summary>
		public static int BombingAircraftToshipRatio => Data.BombingAircraftToshipRatio;
		/// <summary>
		/// vs equipment_kind002 함식기 관통 보정 계수
		/// </summary>
		public static int BombingShipToaircraftRatio => Data.BombingShipToaircraftRatio;
		/// <summary>
		/// vs equipment_kind004 지염기 관통 보정 계수
		/// </summary>
		public static int BombingAircraftToagmRatio => Data.BombingAircraftToagmRatio;
		/// <summary>
		/// vs equipment_kind-004 지염대 관통 보정 계수
		/// </summary>
		public static int BombingAgmToaircraftRatio => Data.BombingAgmToaircraftRatio;
		/// <summary>
		/// 동맹 보급지 운송료
		/// </summary>
		public static int GuildSupplyCommission => Data.GuildSupplyCommission;
		/// <summary>
		/// 동맹 보급 속도 몇분만에 갈것인가에 대한 fix
		/// </summary>
		public static int SpeedGuildSupply => Data.SpeedGuildSupply;
		/// <summary>
		/// 동맹 보급 이후 다시 돌아오기까지 몇분이 걸릴것인가에 대한 fix
		/// </summary>
		public static int GuildSupplyRestarttime => Data.GuildSupplyRestarttime;
		/// <summary>
		/// 요격방어 실패시 유닛대 피해 비율
		/// </summary>
		public static int DefeatedTroopDamageRatio => Data.DefeatedTroopDamageRatio;
		/// <summary>
		/// 패배 혹은 승리후 에어스트라이크면 200초 이내 선박리스트를 볼수잇는 권한 소비
		/// </summary>
		public static int AirstrikeDefenceFailCareTime => Data.AirstrikeDefenceFailCareTime;
		/// <summary>
		/// 출격함대의 환산치 80% 까지 공격가능하면(출격 함대 최대출력 83%)의 60%의 유닛이 전사
		/// </summary>
		public static int AirstrikeDefenceFailCarePercentLevel1 => Data.AirstrikeDefenceFailCarePercentLevel1;
		/// <summary>
		/// 출격함대의 환산치 100% 까지 공격가능하면( 출격 함대 최대출력 103%) 의 80% 의 유닛 전사
		/// </summary>
		public static int AirstrikeDefenceFailCarePercentLevel2 => Data.AirstrikeDefenceFailCarePercentLevel2;
		/// <summary>
		/// 항공기 출격시 나의 병과전투력 1000 마다의 월드 타임gold로 계산
		/// </summary>
		public static int AircraftActingpowerValuePerAGold => Data.AircraftActingpowerValuePerAGold;
		/// <summary>
		/// 동맹 보급지용 식량
		/// </summary>
		public static int GuildSupplyFoodPer => Data.GuildSupplyFoodPer;
		/// <summary>
		/// 동맹 보급지용 철
		/// </summary>
		public static int GuildSupplyIronPer => Data.GuildSupplyIronPer;
		/// <summary>
		/// 동맹 보급지용 기름
		/// </summary>
		public static int GuildSupplyOilPer => Data.GuildSupplyOilPer;
		/// <summary>
		/// 동맹 보급지용 은
		/// </summary>
		public static int GuildSupplySilverPer => Data.GuildSupplySilverPer;
		/// <summary>
		/// 항모 수비 실패시 적용되는 감소폭에 대한 함수의 x 좌표(계수) 
		/// </summary>
		public static int DefeatedCarrierTroopRatioX => Data.DefeatedCarrierTroopRatioX;
		/// <summary>
		/// 항모 수비 실패시 적용되는 감소폭에 대한 함수의 y 좌표(계수) 
		/// </summary>
		public static int DefeatedCarrierTroopRatioY => Data.DefeatedCarrierTroopRatioY;
		/// <summary>
		/// 항모 수비 실패시 적용되는 감소폭에 대한 함수의 기울기(계수)(분모) 
		/// </summary>
		public static int DefeatedCarrierTroopRatioK => Data.DefeatedCarrierTroopRatioK;
		/// <summary>
		/// This forwards the field of the same name from the loaded table.
		/// </summary>
		public static int ArmyAutoOrganizationTierLimit => Data.ArmyAutoOrganizationTierLimit;
		/// <summary>
		/// 가까운 공습 가능 구역
		/// </summary>
		public static int CarrierDeployNearDistance => Data.CarrierDeployNearDistance;
		/// <summary>
		/// This forwards the field of the same name. It sits beside the other GuildBuildCount
		/// limits.
		/// </summary>
		public static int GuildBuildCountMine => Data.GuildBuildCountMine;
		/// <summary>
		/// This forwards the field of the same name. It sits beside the other GuildBuildCount
		/// limits.
		/// </summary>
		public static int GuildBuildCountRadar => Data.GuildBuildCountRadar;
		/// <summary>
		/// vs equipment_kind_002 지상부대 관통 보정 계수
		/// </summary>
		public static int BombingCarrierToArmyRatio => Data.BombingCarrierToArmyRatio;
		/// <summary>
		/// vs equipment_kind_003 선박 관통 보정계수
		/// </summary>
		public static int BombingCarrierToShipRatio => Data.BombingCarrierToShipRatio;
		/// <summary>
		/// 심해상인 등곡간격 (분)
		/// </summary>
		public static int BlackmarketNpcComeCycle => Data.BlackmarketNpcComeCycle;
		/// <summary>
		/// 심해상인 출현 시간 사건 확률 (%)
		/// </summary>
		public static int BlackmarketNpcComeProbability => Data.BlackmarketNpcComeProbability;
		/// <summary>
		/// 심해상인 머물러 있는 시간(분)
		/// </summary>
		public static int BlackmarketNpcStayTime => Data.BlackmarketNpcStayTime;
		/// <summary>
		/// 심해상인 떠나는 시간(분)
		/// </summary>
		public static int BlackmarketNpcLeaveTime => Data.BlackmarketNpcLeaveTime;
		/// <summary>
		/// 심해상인 출현시 변동되는 that point
		/// </summary>
		public static int BlackmarketNpcChangeDisplay => Data.BlackmarketNpcChangeDisplay;
		/// <summary>
		/// 심해상인 포인트 변동되는 주기(초)
		/// </summary>
		public static int BlackmarketNpcPicCycle => Data.BlackmarketNpcPicCycle;
		/// <summary>
		/// 교역시 심해상인 등장 확률 (동행자가 아닌 경우)
		/// </summary>
		public static int BlackmarketTradecityTipProbability => Data.BlackmarketTradecityTipProbability;
		/// <summary>
		/// 함선명 변경 비용
		/// </summary>
		public static int ShipCostChangeName => Data.ShipCostChangeName;
		/// <summary>
		/// 투하기의 비행속도
		/// </summary>
		public static int DropboxPlaneSpeed => Data.DropboxPlaneSpeed;
		/// <summary>
		/// 투하물 비행기의 진입,이탈지점 시작좌표
		/// </summary>
		public static IntTriple DropboxPlaneStart => Data.DropboxPlaneStart;
		/// <summary>
		/// 투하물 비행기의 진입,이탈지점 도착좌표
		/// </summary>
		public static IntTriple DropboxPlaneEnd => Data.DropboxPlaneEnd;
		/// <summary>
		/// 투하물 비행기의 투하지점 갯수
		/// </summary>
		public static short DropboxDelayCount => Data.DropboxDelayCount;
		/// <summary>
		/// 투하물 비행기의 투하지점 01의 좌표
		/// </summary>
		public static IntTriple DropboxCoordinatePoint01 => Data.DropboxCoordinatePoint01;
		/// <summary>
		/// 투하물 비행기의 투하지점 02의 좌표
		/// </summary>
		public static IntTriple DropboxCoordinatePoint02 => Data.DropboxCoordinatePoint02;
		/// <summary>
		/// 투하물 비행기의 투하지점 03의 좌표
		/// </summary>
		public static IntTriple DropboxCoordinatePoint03 => Data.DropboxCoordinatePoint03;
		/// <summary>
		/// 투하물 비행기의 투하지점 04의 좌표
		/// </summary>
		public static IntTriple DropboxCoordinatePoint04 => Data.DropboxCoordinatePoint04;
		/// <summary>
		/// 투하물 비행기의 투하지점 05의 좌표
		/// </summary>
		public static IntTriple DropboxCoordinatePoint05 => Data.DropboxCoordinatePoint05;
		/// <summary>
		/// 투하물 비행기의 투하지점 01지점의 일반 dropbox 낙하속도
		/// </summary>
		public static int DropboxDropspeedPoint01 => Data.DropboxDropspeedPoint01;
		/// <summary>
		/// 투하물 비행기의 투하지점 02지점의 일반 dropbox 낙하속도
		/// </summary>
		public static int DropboxDropspeedPoint02 => Data.DropboxDropspeedPoint02;
		/// <summary>
		/// 투하물 비행기의 투하지점 03지점의 일반 dropbox 낙하속도
		/// </summary>
		public static int DropboxDropspeedPoint03 => Data.DropboxDropspeedPoint03;
		/// <summary>
		/// 투하물 비행기의 투하지점 04지점의 일반 dropbox 낙하속도
		/// </summary>
		public static int DropboxDropspeedPoint04 => Data.DropboxDropspeedPoint04;
		/// <summary>
		/// 투하물 비행기의 투하지점 05지점의 일반 dropbox 낙하속도
		/// </summary>
		public static int DropboxDropspeedPoint05 => Data.DropboxDropspeedPoint05;
		/// <summary>
		/// 1회 투하시 일반 dropbox의 투하텀 시간
		/// </summary>
		public static float DropboxDropTimeInterval => Data.DropboxDropTimeInterval;
		/// <summary>
		/// 투하기가 오고나서부터 완전히 사라질때 까지 걸리는 시간(초)
		/// </summary>
		public static int DropboxDropTimeTerm => Data.DropboxDropTimeTerm;
		/// <summary>
		/// 일반전쟁의 공격자/ 방어성공자/ 방어실패자에 대한 사망률
		/// </summary>
		public static IntPair ArmyHospitalDeathRateNormalOffense => Data.ArmyHospitalDeathRateNormalOffense;
		/// <summary>
		/// 일반전쟁의 공격자/ 방어성공자/ 방어실패자에 대한 사망률
		/// </summary>
		public static IntPair ArmyHospitalDeathRateNormalDefenseSuccess => Data.ArmyHospitalDeathRateNormalDefenseSuccess;
		/// <summary>
		/// 일반전쟁의 공격자/ 방어성공자/ 방어실패자에 대한 사망률
		/// </summary>
		public static IntPair ArmyHospitalDeathRateNormalDefenseFailure => Data.ArmyHospitalDeathRateNormalDefenseFailure;
		/// <summary>
		/// 공습 방어 성공자에 대한 사망률 
		/// </summary>
		public static IntPair ArmyHospitalDeathRateAirstrikeDefenseSuccess => Data.ArmyHospitalDeathRateAirstrikeDefenseSuccess;
		/// <summary>
		/// 공습 방어 실패자에 대한 사망률 
		/// </summary>
		public static IntPair ArmyHospitalDeathRateAirstrikeDefenseFailure => Data.ArmyHospitalDeathRateAirstrikeDefenseFailure;
		/// <summary>
		/// 몬스터 전쟁의 자신/방어/실패자에 대한 사망률
		/// </summary>
		public static IntPair ArmyHospitalDeathRateMonster => Data.ArmyHospitalDeathRateMonster;
		/// <summary>
		/// 자원섬 유저간 전쟁에 대한 사망률
		/// </summary>
		public static IntPair ArmyHospitalDeathRateResourcesislandVsuser => Data.ArmyHospitalDeathRateResourcesislandVsuser;
		/// <summary>
		/// 자원섬 NPC 전쟁에 대한 사망률
		/// </summary>
		public static IntPair ArmyHospitalDeathRateResourcesislandVsnpc => Data.ArmyHospitalDeathRateResourcesislandVsnpc;
		/// <summary>
		/// 영토분쟁에 대한 사망률 카운트
		/// </summary>
		public static IntPair ArmyHospitalDeathRateCitywar => Data.ArmyHospitalDeathRateCitywar;
		/// <summary>
		/// 항모 방어 성공시에 대한 사망률
		/// </summary>
		public static IntPair ArmyHospitalDeathRateCarrierDefenseSuccess => Data.ArmyHospitalDeathRateCarrierDefenseSuccess;
		/// <summary>
		/// 항모 방어 실패시에 대한 사망률
		/// </summary>
		public static IntPair ArmyHospitalDeathRateCarrierDefenseFailure => Data.ArmyHospitalDeathRateCarrierDefenseFailure;
		/// <summary>
		/// 항모 격전 방어 승리시에 대한 사망률
		/// </summary>
		public static IntPair ArmyHospitalDeathRateCarrierstrikeDeffenseSuccess => Data.ArmyHospitalDeathRateCarrierstrikeDeffenseSuccess;
		/// <summary>
		/// 항모 격전 방어 실패시에 대한 사망률
		/// </summary>
		public static IntPair ArmyHospitalDeathRateCarrierstrikeDeffenseFailure => Data.ArmyHospitalDeathRateCarrierstrikeDeffenseFailure;
		/// <summary>
		/// 항모 체력 날아가는 resmsgkind 노출되는 시간(초)
		/// </summary>
		public static int CarrierDefeatEffectDuration => Data.CarrierDefeatEffectDuration;
		/// <summary>
		/// turn timeover를 대기하는 시간(초)
		/// </summary>
		public static float ManualBattleEndTime => Data.ManualBattleEndTime;
		/// <summary>
		/// 전투 결과 이후 자동 종료 시간 (초)
		/// </summary>
		public static int ManualBattleAutoEndtime => Data.ManualBattleAutoEndtime;
		/// <summary>
		/// 몬스터 전투 결과 - 패배해도 내구도가 감소되는 비율
		/// </summary>
		public static int MonsterBattleDefeatDecreaseDurability => Data.MonsterBattleDefeatDecreaseDurability;
		/// <summary>
		/// 몬스터 전투 결과 - 승리해도 내구도가 감소되는 비율
		/// </summary>
		public static int MonsterBattleVictoryDecreaseDurability => Data.MonsterBattleVictoryDecreaseDurability;
		/// <summary>
		/// 선박에게 데미지 받을때 스킬 출력 충전 최대비율
		/// </summary>
		public static int ShipDamagedSkillGaugeMax => Data.ShipDamagedSkillGaugeMax;
		/// <summary>
		/// 선박에게 데미지 받을때 스킬 출력 충전 비율
		/// </summary>
		public static int ShipDamagedSkillGaugeRatio => Data.ShipDamagedSkillGaugeRatio;
		/// <summary>
		/// 스킬 출력 최대비율
		/// </summary>
		public static int ShipSkillGaugeMax => Data.ShipSkillGaugeMax;
		/// <summary>
		/// 컨디션에 따른 수리시간 보정 공식 비율
		/// </summary>
		public static int ShipReparingAddtimeRatio => Data.ShipReparingAddtimeRatio;
		/// <summary>
		/// 빙고보상으로 오는 증축기 복구 미션의 슬롯번호
		/// </summary>
		public static int RecoveryShipPositionindex => Data.RecoveryShipPositionindex;
		/// <summary>
		/// 함선 전투시 적 유닛대 최대치
		/// </summary>
		public static int AttackMultipleTargetMaxCount => Data.AttackMultipleTargetMaxCount;
		/// <summary>
		/// 심해나침반 - 무료 횟수
		/// </summary>
		public static short MonsterNaviFreeCountMax => Data.MonsterNaviFreeCountMax;
		/// <summary>
		/// 무료 나침반 충전 시간 (분)
		/// </summary>
		public static int MonsterNaviFreeRegenInterval => Data.MonsterNaviFreeRegenInterval;
		/// <summary>
		/// 무료 나침반 충전 횟수
		/// </summary>
		public static short MonsterNaviFreeRegenCount => Data.MonsterNaviFreeRegenCount;
		/// <summary>
		/// 나침반 구매 비용 시작(on)
		/// </summary>
		public static int MonsterNaviCostGold => Data.MonsterNaviCostGold;
		/// <summary>
		/// 나침반 비용 증가 비용
		/// </summary>
		public static int MonsterNaviCostAddGold => Data.MonsterNaviCostAddGold;
		/// <summary>
		/// 몬스터 차단 적용 레벨
		/// </summary>
		public static int MonsterBattleNoPenaltyMaxLevel => Data.MonsterBattleNoPenaltyMaxLevel;
		/// <summary>
		/// 병영 보관함 슬롯 개수
		/// </summary>
		public static int BuildingBunkerSlotMax => Data.BuildingBunkerSlotMax;
		/// <summary>
		/// 성 보관함 슬롯 개수
		/// </summary>
		public static int BaseBunkerOpenSlot => Data.BaseBunkerOpenSlot;
		/// <summary>
		/// 심해 창 튜토리얼 몬스터 적용 최소 차단 성레벨
		/// </summary>
		public static int TutorialMonsterNaviBlockLevelMin => Data.TutorialMonsterNaviBlockLevelMin;
		/// <summary>
		/// 심해 창 튜토리얼 몬스터 적용 최대 차단 성레벨
		/// </summary>
		public static int TutorialMonsterNaviBlockLevelMax => Data.TutorialMonsterNaviBlockLevelMax;
		/// <summary>
		/// NPC가 주변에 있는 상황 튜토리얼 범위
		/// </summary>
		public static int TutorialFindCellNearToEnemyMin => Data.TutorialFindCellNearToEnemyMin;
		/// <summary>
		/// 튜토리얼 탐색시 NPC를 찾는 최대 범위
		/// </summary>
		public static int TutorialFindCellNearToEnemyMax => Data.TutorialFindCellNearToEnemyMax;
		/// <summary>
		/// 튜토리얼 몬스터 레벨
		/// </summary>
		public static int TutorialMonsterLevel => Data.TutorialMonsterLevel;
		/// <summary>
		/// 심해나침반 - 해적 수색(길드전투) 최대 차단 성레벨
		/// </summary>
		public static int MonsterNaviBlockLevelMax => Data.MonsterNaviBlockLevelMax;
		/// <summary>
		/// 동맹 보급품 함선 몇기 요청할 수 있는가?
		/// </summary>
		public static int GuildSupportShipCount => Data.GuildSupportShipCount;
		/// <summary>
		/// 동맹 보급품 항모 몇기 요청할 수 있는가?
		/// </summary>
		public static int GuildSupportAircraftCount => Data.GuildSupportAircraftCount;
		/// <summary>
		/// 인원모집 연합 동맹원 제한 몇명까지 가능한가
		/// </summary>
		public static int UnionRecruitMemberCountMax => Data.UnionRecruitMemberCountMax;
		/// <summary>
		/// 기름 재료획득 개방 등급 및 지역
		/// </summary>
		public static int ResourceUnlockLevelOil => Data.ResourceUnlockLevelOil;
		/// <summary>
		/// 은 재료획득 개방 등급 및 지역
		/// </summary>
		public static int ResourceUnlockLevelSilver => Data.ResourceUnlockLevelSilver;
		/// <summary>
		/// 스킬장치 튜토리얼 시작 시점 (레벨 체크)
		/// </summary>
		public static int TutorialUnlockLevelSkill => Data.TutorialUnlockLevelSkill;
		/// <summary>
		/// This forwards the field of the same name from the loaded table.
		/// </summary>
		public static int CitywarEndIntervalMax => Data.CitywarEndIntervalMax;
		/// <summary>
		/// 무료수리 제한 시간
		/// </summary>
		public static int RepairFreeTime => Data.RepairFreeTime;
		/// <summary>
		/// This forwards the field of the same name from the loaded table.
		/// </summary>
		public static int CitywarRepairFeeDiscountRate => Data.CitywarRepairFeeDiscountRate;
		/// <summary>
		/// This forwards the field of the same name from the loaded table.
		/// </summary>
		public static int AirstrikeUnlockLevel => Data.AirstrikeUnlockLevel;
		/// <summary>
		/// 도시대결 결과 1주일전 공격측 노티 출력을 위한 메세지 ID 
		/// </summary>
		public static int CitywarMessageNoticeFinish1st => Data.CitywarMessageNoticeFinish1st;
		/// <summary>
		/// 도시대결 결과 2주일전 방어측 노티 출력을 위한 메세지 ID
		/// </summary>
		public static int CitywarMessageNoticeFinish2nd => Data.CitywarMessageNoticeFinish2nd;
		/// <summary>
		/// 도시대결 결과 중립지역 상황 3주전 출력을 위한 메세지 ID
		/// </summary>
		public static int CitywarMessageNoticeFinish3rd => Data.CitywarMessageNoticeFinish3rd;
		/// <summary>
		/// 주식 : 허영도 상승지수 모집한 가격 갱신후 적용시간 (분)
		/// </summary>
		public static int TradecityPriceRefresh => Data.TradecityPriceRefresh;
		/// <summary>
		/// 캡틴 스킬 개방 레벨
		/// </summary>
		public static int LordskillUnlockLevel => Data.LordskillUnlockLevel;
		/// <summary>
		/// 자원 적재량 증가 환산치 : 식량
		/// </summary>
		public static int CapacityValueFood => Data.CapacityValueFood;
		/// <summary>
		/// 자원 적재량 증가 환산치 : 철
		/// </summary>
		public static int CapacityValueIron => Data.CapacityValueIron;
		/// <summary>
		/// 자원 적재량 증가 환산치 : 기름
		/// </summary>
		public static int CapacityValueOil => Data.CapacityValueOil;
		/// <summary>
		/// 자원 적재량 증가 환산치 : 은
		/// </summary>
		public static int CapacityValueSilver => Data.CapacityValueSilver;
		/// <summary>
		/// 컨텐츠 활성 : 자원지원
		/// </summary>
		public static byte ContentActiveResourceSupport => Data.ContentActiveResourceSupport;
		/// <summary>
		/// 컨텐츠 활성 : 친선도 보상
		/// </summary>
		public static byte ContentActiveComradeship => Data.ContentActiveComradeship;
		/// <summary>
		/// 보급지원 : 레벨당 보급 포인트 비율
		/// </summary>
		public static int EventcenterTradePointStandards => Data.EventcenterTradePointStandards;
		/// <summary>
		/// 보급지원 : 최솟값
		/// </summary>
		public static int EventcenterTradeSellPriceMin => Data.EventcenterTradeSellPriceMin;
		/// <summary>
		/// 보급지원 : 최댓값
		/// </summary>
		public static int EventcenterTradeSellPriceMax => Data.EventcenterTradeSellPriceMax;
		/// <summary>
		/// 보급지원 : 가격 갱신 timer
		/// </summary>
		public static int EventcenterTradeSellPriceRefresh => Data.EventcenterTradeSellPriceRefresh;
		/// <summary>
		/// 보급지원 : 핫아이템 1회 최대 가격 갱신 횟수
		/// </summary>
		public static int EventcenterTradeItemUse => Data.EventcenterTradeItemUse;
		/// <summary>
		/// 항공모함 기능 개방 레벨
		/// </summary>
		public static int CarrierUnlockLevel => Data.CarrierUnlockLevel;
		/// <summary>
		/// 항공모함 기능 개방 튜토리얼
		/// </summary>
		public static int CarrierUnlockTalk => Data.CarrierUnlockTalk;
		/// <summary>
		/// 항공모함 제작비용 단계 1
		/// </summary>
		public static int CarrierConstructStep01 => Data.CarrierConstructStep01;
		/// <summary>
		/// 항공모함 제작비용 단계 2
		/// </summary>
		public static int CarrierConstructStep02 => Data.CarrierConstructStep02;
		/// <summary>
		/// 항공모함 제작비용 단계 3
		/// </summary>
		public static int CarrierConstructStep03 => Data.CarrierConstructStep03;
		/// <summary>
		/// 무료패스 이용 가능 성 단계
		/// </summary>
		public static int MonsterQuestFreePassCastleLevel => Data.MonsterQuestFreePassCastleLevel;
		/// <summary>
		/// 화마 진압 비용
		/// </summary>
		public static int CastleExtinguishCost => Data.CastleExtinguishCost;
		/// <summary>
		/// 긴급 수리 비용
		/// </summary>
		public static int CastleRepairCost => Data.CastleRepairCost;
		/// <summary>
		/// 긴급수리 쿨타임
		/// </summary>
		public static int CastleRepairCooltime => Data.CastleRepairCooltime;
		/// <summary>
		/// 긴급 수리 회복량
		/// </summary>
		public static int CastleRepairRecovery => Data.CastleRepairRecovery;
		/// <summary>
		/// 매초 틱 시간
		/// </summary>
		public static int CastleBigFireTick => Data.CastleBigFireTick;
		/// <summary>
		/// 매초 유지 시간
		/// </summary>
		public static int CastleFireTick => Data.CastleFireTick;
		/// <summary>
		/// 매초 화상 유지 시간
		/// </summary>
		public static int CastleFireDurationTime => Data.CastleFireDurationTime;
		/// <summary>
		/// 수동 토벌 대기 시간
		/// </summary>
		public static int ManualBattleWaitTime => Data.ManualBattleWaitTime;
		/// <summary>
		/// NPC 경험치 보상 : 레벨 차에 따른
		/// </summary>
		public static int AiExpRewardLevelGapRateUnder => Data.AiExpRewardLevelGapRateUnder;
		/// <summary>
		/// NPC 경험치 보상 : 레벨 차에 따른
		/// </summary>
		public static int AiExpRewardLevelGapRateEqual => Data.AiExpRewardLevelGapRateEqual;
		/// <summary>
		/// NPC 경험치 보상 : 레벨 차에 따른
		/// </summary>
		public static int AiExpRewardLevelGapRateOver => Data.AiExpRewardLevelGapRateOver;
		/// <summary>
		/// NPC 경험치 보상 : 레벨별 경험치 증가 : 0~20
		/// </summary>
		public static int AiExpRewardLevelRateLowLevel => Data.AiExpRewardLevelRateLowLevel;
		/// <summary>
		/// NPC 경험치 보상 : 레벨별 경험치 증가 : 21~40
		/// </summary>
		public static int AiExpRewardLevelRateMiddleLevel => Data.AiExpRewardLevelRateMiddleLevel;
		/// <summary>
		/// NPC 경험치 보상 : 레벨별 경험치 증가 :  41이상
		/// </summary>
		public static int AiExpRewardLevelRateHighLevel => Data.AiExpRewardLevelRateHighLevel;
		/// <summary>
		/// NPC 경험치 보상 : 빈도수에 따른 수치 : 군사도시
		/// </summary>
		public static int AiExpRewardLevelRateLow => Data.AiExpRewardLevelRateLow;
		/// <summary>
		/// NPC 경험치 보상 : 빈도수에 따른 수치 : 항구도시
		/// </summary>
		public static int AiExpRewardLevelRateMiddle => Data.AiExpRewardLevelRateMiddle;
		/// <summary>
		/// NPC 경험치 보상 : 빈도수에 따른 수치 : 상업도시
		/// </summary>
		public static int AiExpRewardLevelRateHigh => Data.AiExpRewardLevelRateHigh;
		/// <summary>
		/// 자원 채집 최소 경험치 fix 수치
		/// </summary>
		public static int ResourceGatherMinExp => Data.ResourceGatherMinExp;
		/// <summary>
		/// 자원 채집 경험치 비례 배율
		/// </summary>
		public static int ResourceGatherExpMultiple => Data.ResourceGatherExpMultiple;
		/// <summary>
		/// 교역 수익 최소 경험치 fix 수치
		/// </summary>
		public static int TradeRevenueMinExp => Data.TradeRevenueMinExp;
		/// <summary>
		/// 교역 수익 경험치 비례 배율
		/// </summary>
		public static int TradeRevenueExpMultiple => Data.TradeRevenueExpMultiple;
		/// <summary>
		/// 교역 거래소 쿨타임의 항목 개수
		/// </summary>
		public static int TradecityRecommendItem => Data.TradecityRecommendItem;
		/// <summary>
		/// 교역 거래소 쿨타임의 KM 거리
		/// </summary>
		public static int TradecityRecommendKmMax => Data.TradecityRecommendKmMax;
		/// <summary>
		/// 이벤트 월드 점령 유닛대 출현 시간 단위
		/// </summary>
		public static int TradecityOccupationSendTimePeriod => Data.TradecityOccupationSendTimePeriod;
		/// <summary>
		/// 유닛대 공격 > 항공대 방어에 따른 피해비율(최대공격력의 %)
		/// </summary>
		public static int SquadronStrikeAttackerRatio => Data.SquadronStrikeAttackerRatio;
		/// <summary>
		/// 점령지 이주에 따른 쿨타임(초)
		/// </summary>
		public static int MoveIsleCoolTime => Data.MoveIsleCoolTime;
		/// <summary>
		/// 항공모함 공습때 소모되는 다이아 수치
		/// </summary>
		public static int CarrierAssaultCost => Data.CarrierAssaultCost;
		/// <summary>
		/// 선박 강화 초기화 비용
		/// </summary>
		public static int ShipUpgradeResetCost => Data.ShipUpgradeResetCost;
		/// <summary>
		/// 캡틴 스킬 초기화 비용
		/// </summary>
		public static int LordskillResetCost => Data.LordskillResetCost;
		/// <summary>
		/// 항공대 : 방어 성공 유닛 표기법 - 1 : UI 에서는 공습 계산 결과에 출력되지 않는다
		/// </summary>
		public static IntList AirstrikeDefenderJoinSquadronRate => Data.AirstrikeDefenderJoinSquadronRate;
		/// <summary>
		/// 항공대 : 공습 성공 배율 (우선순위 1번)
		/// </summary>
		public static int AirstrikeRaidSuccessRatio => Data.AirstrikeRaidSuccessRatio;
		/// <summary>
		/// 항공대 : 공습 성공 > 공격자 유닛의 전사 비율
		/// </summary>
		public static IntPair AirstrikeRaidAttackerDamageRatio => Data.AirstrikeRaidAttackerDamageRatio;
		/// <summary>
		/// 항공대 : 공습 성공 > 방어자 유닛의 전사 비율
		/// </summary>
		public static IntPair AirstrikeRaidDefenderDamageRatio => Data.AirstrikeRaidDefenderDamageRatio;
		/// <summary>
		/// 항공대 : 공습 중간/무승부 > 공격자 유닛의 전사 비율
		/// </summary>
		public static IntPair AirstrikeNormalAttackerDamageRatio => Data.AirstrikeNormalAttackerDamageRatio;
		/// <summary>
		/// 항공대 : 공습 중간/무승부 > 방어자 유닛의 전사 비율
		/// </summary>
		public static IntPair AirstrikeNormalDefenderDamageRatio => Data.AirstrikeNormalDefenderDamageRatio;
		/// <summary>
		/// 항공대 : 공습 실패 > 공격자 유닛의 전사 비율
		/// </summary>
		public static IntPair AirstrikeFailAttackerDamageRatio => Data.AirstrikeFailAttackerDamageRatio;
		/// <summary>
		/// 항공대 : 공습 실패 > 방어자 유닛의 전사 비율
		/// </summary>
		public static IntPair AirstrikeFailDefenderDamageRatio => Data.AirstrikeFailDefenderDamageRatio;
		/// <summary>
		/// 도해 NPC 쿠폰 아이템 종류(다이어리 아이템으로 사용)
		/// </summary>
		public static int TreasureUseItemKind => Data.TreasureUseItemKind;
		/// <summary>
		/// 공습을 하루에 몇번 할수 있는가
		/// </summary>
		public static int AirstrikeAttackLimitCount => Data.AirstrikeAttackLimitCount;
		/// <summary>
		/// 공습 초기화 타임 check
		/// </summary>
		public static int AirstrikeAttackLimitResetTime => Data.AirstrikeAttackLimitResetTime;
		/// <summary>
		/// 도시 공습을 하루에 몇회 할수 잇는가
		/// </summary>
		public static int AirstrikeCityAttackLimitCount => Data.AirstrikeCityAttackLimitCount;
		/// <summary>
		/// 도시 공습 초기화 타임 check
		/// </summary>
		public static int AirstrikeCityAttackLimitResetTime => Data.AirstrikeCityAttackLimitResetTime;
		/// <summary>
		/// 방어자 회피 : 선별 연산 방식 - 병과 경공값을 target으로 삼아 경공값이 작은 target을 resmsgkind354 출력 ( 경공값 감소)후 rt -> item 으로 탐색
		/// </summary>
		public static int AirstrikeDefenceDecreaseHitRate => Data.AirstrikeDefenceDecreaseHitRate;
		/// <summary>
		/// This forwards the field of the same name. The Max entry below belongs with it.
		/// </summary>
		public static int EventAttendDailyBonus => Data.EventAttendDailyBonus;
		/// <summary>
		/// 최대 몇개월로 설정할 것인가? 365일까지 됨 (요 뜻은 예를 들어 최대 2로 설정하면 6개월 동안 이벤트 이후 다시 이벤트 하면 6개월간 돌아온 이벤트 보상이 설정된다.)
		/// </summary>
		public static int EventAttendDailyBonusMax => Data.EventAttendDailyBonusMax;
		/// <summary>
		/// 선제 타격 방어 비율 이 설정치 이상되야 방어 성공
		/// </summary>
		public static int ShipDefencePreemptiveGaugeMax => Data.ShipDefencePreemptiveGaugeMax;
		/// <summary>
		/// 선제 타격 방어 단계에서 방어 성공할 확률 ( 이 항목은 방어 단계에서의 충전 비율이다.)
		/// </summary>
		public static int ShipDefencePreemptiveGaugeRatio => Data.ShipDefencePreemptiveGaugeRatio;
		/// <summary>
		/// 이벤트 복구 다이아 상한용 레벨
		/// </summary>
		public static int EventAttendRestoreCostMax => Data.EventAttendRestoreCostMax;
		/// <summary>
		/// 이벤트 복구 다이아 계수용 레벨
		/// </summary>
		public static int EventAttendResotreCostFactor => Data.EventAttendResotreCostFactor;
		/// <summary>
		/// 스킬 발동시 드는 비용만큼 스킬 출력이 적중될 확률(-Value[0~100])
		/// </summary>
		public static int ShipSkillNonHighestCostUseRate => Data.ShipSkillNonHighestCostUseRate;
		/// <summary>
		/// 컨텐츠 활성 : 전설임무
		/// </summary>
		public static sbyte ContentActiveEpicQuest => Data.ContentActiveEpicQuest;
		/// <summary>
		/// 적 부대 공격당하기까지 최대치
		/// </summary>
		public static int AiAttackUserSquadronMax => Data.AiAttackUserSquadronMax;
		/// <summary>
		/// 보급지원거점 개방 레벨
		/// </summary>
		public static int EventcenterUnlockLevel => Data.EventcenterUnlockLevel;
		/// <summary>
		/// 튜토리얼 : 스킵조건 남은 시간
		/// </summary>
		public static int TutorialSkipRemainTime => Data.TutorialSkipRemainTime;
		/// <summary>
		/// 전투력 증가가 가능한 최대 % 량
		/// </summary>
		public static int CrowdControlMaxAdditionalPowerRate => Data.CrowdControlMaxAdditionalPowerRate;
		/// <summary>
		/// 우세턴 및 기본턴 포함 선박전페이즈 기본턴 최대허용 턴수
		/// </summary>
		public static int BattleShipTurnMax => Data.BattleShipTurnMax;
		/// <summary>
		/// 항공모함 최대 레벨
		/// </summary>
		public static int CarrierUpgradeMax => Data.CarrierUpgradeMax;
		/// <summary>
		/// 항공모함 퇴각시 적재 지원 비율
		/// </summary>
		public static int CarrierSackLodageRate => Data.CarrierSackLodageRate;
		/// <summary>
		/// 튜토리얼 타겟 함종
		/// </summary>
		public static int TutorialStartTargetShipKind => Data.TutorialStartTargetShipKind;
		/// <summary>
		/// This forwards the field of the same name from the loaded table.
		/// </summary>
		public static int ArmadaKeyShopCategory => Data.ArmadaKeyShopCategory;
		/// <summary>
		/// This forwards the field of the same name from the loaded table.
		/// </summary>
		public static int AllianceFoundationCost => Data.AllianceFoundationCost;
		/// <summary>
		/// 건조대기 함선 요청 제한 레벨
		/// </summary>
		public static int ShipBuildBlock => Data.ShipBuildBlock;
		/// <summary>
		/// 건조대기 함대 요청제한 레벨
		/// </summary>
		public static int ArmyBuildBlock => Data.ArmyBuildBlock;
		/// <summary>
		/// 건조대기 미사일 요청 제한 레벨
		/// </summary>
		public static int MissileBuildBlock => Data.MissileBuildBlock;
		/// <summary>
		/// 보급지원거점 염옥 최대 추출 레벨
		/// </summary>
		public static int EventcenterHellRankingLevelMax => Data.EventcenterHellRankingLevelMax;
		/// <summary>
		/// 해군 보급기지 : 감시수당 호법관 assistant 지원단위 제한치
		/// </summary>
		public static int GuildFortressFleetSupportMax => Data.GuildFortressFleetSupportMax;
		/// <summary>
		/// 길드 코인 가입 일수
		/// </summary>
		public static int GuildMemberDonationHourJoin => Data.GuildMemberDonationHourJoin;
		/// <summary>
		/// 메인 UI 첫결제 이벤트 롤백중일때 다시 롤링해주는 시간
		/// </summary>
		public static int MainUiFirstPurchaseEventRollingTime => Data.MainUiFirstPurchaseEventRollingTime;
		/// <summary>
		/// 동맹 보급품 btn 쿨타임 초
		/// </summary>
		public static int GuildSupportRequestButtonCooldown => Data.GuildSupportRequestButtonCooldown;
		/// <summary>
		/// 수송 최소 시간
		/// </summary>
		public static int RallySailTimeMin => Data.RallySailTimeMin;
		/// <summary>
		/// 강제로 스킬 출력량 보여주는 성레벨
		/// </summary>
		public static int ManualBattleForceShowSkillInfoLevel => Data.ManualBattleForceShowSkillInfoLevel;
		/// <summary>
		/// 몬스터 전투 결과 - 선박 데미지 있으면 rt 획득 가능
		/// </summary>
		public static int BattleMonsterResultDamagedRateByShip => Data.BattleMonsterResultDamagedRateByShip;
		/// <summary>
		/// 몬스터 전투 결과 - 항공대 데미지 있으면 rt 획득 가능
		/// </summary>
		public static int BattleMonsterResultDamagedRateByAircraft => Data.BattleMonsterResultDamagedRateByAircraft;
		/// <summary>
		/// 몬스터 전투 결과 - 육군 데미지 있으면 rt 획득 가능
		/// </summary>
		public static int BattleMonsterResultDamagedRateByArmy => Data.BattleMonsterResultDamagedRateByArmy;
		/// <summary>
		/// NPC 전투 결과 - 선박 데미지 있으면 rt 획득 가능
		/// </summary>
		public static int BattleNpcResultDamagedRateByShip => Data.BattleNpcResultDamagedRateByShip;
		/// <summary>
		/// NPC 전투 결과 - 항공대 데미지 있으면 rt 획득 가능
		/// </summary>
		public static int BattleNpcResultDamagedRateByAircraft => Data.BattleNpcResultDamagedRateByAircraft;
		/// <summary>
		/// NPC 전투 결과 - 육군 데미지 있으면 rt 획득 가능
		/// </summary>
		public static int BattleNpcResultDamagedRateByArmy => Data.BattleNpcResultDamagedRateByArmy;
		/// <summary>
		/// 우세승리시 선박 데미지 있으면 rt 획득 가능
		/// </summary>
		public static int BattleResultDamagedRateByNpcShip => Data.BattleResultDamagedRateByNpcShip;
		/// <summary>
		/// 우세승리시 항공대 데미지 있으면 rt 획득 가능
		/// </summary>
		public static int BattleResultDamagedRateByNpcAircraft => Data.BattleResultDamagedRateByNpcAircraft;
		/// <summary>
		/// 우세승리시 육군 데미지 있으면 rt 획득 가능
		/// </summary>
		public static int BattleResultDamagedRateByNpcArmy => Data.BattleResultDamagedRateByNpcArmy;
		/// <summary>
		/// fix 레벨보다 낮으면 최초킬 체크하지 않는다.
		/// </summary>
		public static int BattleDoesnotRequiredFirstkillLevel => Data.BattleDoesnotRequiredFirstkillLevel;
		/// <summary>
		/// 항공대 병과전투력 계산 계수
		/// </summary>
		public static int BattlePowerRevisionNumberAircraft => Data.BattlePowerRevisionNumberAircraft;
		/// <summary>
		/// 선박 병과전투력 계산 계수
		/// </summary>
		public static int BattlePowerRevisionNumberShip => Data.BattlePowerRevisionNumberShip;
		/// <summary>
		/// 육군 병과전투력 계산 계수
		/// </summary>
		public static int BattlePowerRevisionNumberArmy => Data.BattlePowerRevisionNumberArmy;
		/// <summary>
		/// 선박 수리 시간 계수 상수
		/// </summary>
		public static int ShipRepairTimeRatioK => Data.ShipRepairTimeRatioK;
		/// <summary>
		/// 선박 수리 시간 계수 기울기 계수
		/// </summary>
		public static double ShipRepairTimeRatioA => Data.ShipRepairTimeRatioA;
		/// <summary>
		/// 선박 수리 시간 계수 x 계수
		/// </summary>
		public static double ShipRepairTimeRatioX => Data.ShipRepairTimeRatioX;
		/// <summary>
		/// 선박 수리 시간 계수 y 계수
		/// </summary>
		public static double ShipRepairTimeRatioY => Data.ShipRepairTimeRatioY;
		/// <summary>
		/// 항공대 수리 시간 계수 상수
		/// </summary>
		public static int AircraftRepairTimeRatioK => Data.AircraftRepairTimeRatioK;
		/// <summary>
		/// 항공대 수리 시간 계수 기울기 계수
		/// </summary>
		public static double AircraftRepairTimeRatioA => Data.AircraftRepairTimeRatioA;
		/// <summary>
		/// 항공대 수리 시간 계수 x 계수
		/// </summary>
		public static double AircraftRepairTimeRatioX => Data.AircraftRepairTimeRatioX;
		/// <summary>
		/// 항공대 수리 시간 계수 y 계수
		/// </summary>
		public static double AircraftRepairTimeRatioY => Data.AircraftRepairTimeRatioY;
		/// <summary>
		/// 길드전투 킬점수 배율
		/// </summary>
		public static int KillPointValue => Data.KillPointValue;
		/// <summary>
		/// NPC 약탈 기준치 (%) 출격부대 승리시 획득 비율
		/// </summary>
		public static int BattleNpcResourcePlunderRatio => Data.BattleNpcResourcePlunderRatio;
		/// <summary>
		/// 매각할 시 받는 골드
		/// </summary>
		public static int DecommissionValue => Data.DecommissionValue;
		/// <summary>
		/// The research acceleration's time cut. The table holds no such row: none (a guess).
		/// </summary>
		public const int RESEARCH_SHIP_REDUCETIME = 0;
		/// <summary>
		/// The damage rate of a sped-up build. The table holds no such row: none (a guess).
		/// </summary>
		public const int BUILD_SPEED_VELODAMAGE = 0;
		/// <summary>
		/// The gold a decided time of acceleration costs: the table's diamonds for one minute of time.
		/// </summary>
		public static int DECIDETIME_SPEED_NEEDGOLD => TimeValuePerGold;

		/// <summary>
		/// Load is public, so callers can force the read ahead of first use. Calling it a second
		/// time reads the asset again and replaces the table. Any accessor read after that returns
		/// values from the new buffer.
		/// </summary>
		public static void Load()
		{
			// The path must match where the packed table sits in the bundle. If Load returns null,
			// asset.bytes throws here and nothing further is assigned.
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ConstInfo.bytes");
			// The buffer is built straight from the asset's byte array. The table reads its fields
			// out of this buffer on every access and does not copy them out once.
			ByteBuffer bb = new ByteBuffer(asset.bytes);
			// GetRootAsConstInfoData finds the root table through the offset at the start of the
			// buffer. The file must therefore be a buffer built for the ConstInfoData schema, or
			// every accessor reads the wrong fields.
			data = ConstInfoData.GetRootAsConstInfoData(bb);
			// This flag is set only after data has been assigned. If the bundle load or the parse
			// throws, the flag stays false, and the next property read calls Load again instead of
			// returning a null table.
			isLoaded = true;
		}

		/// <summary>
		/// This field starts false, so the first read of Data always goes through Load. It is
		/// declared after Load, but static field initializers still run before any static member is
		/// used.
		/// </summary>
		private static bool isLoaded = false;
	} // ConstInfo
} // namespace Datas
