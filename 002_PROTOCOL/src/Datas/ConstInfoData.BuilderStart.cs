namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed partial class ConstInfoData : Table
{

  /// <summary>거점 점령 시 화염 효과 처리 시간(단위: 초)</summary>
  public int CastleFireDurationTime { get { int o = __offset(1062); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>수동전투 웨이브 간 대기 시간(단위 : 1/1000초)</summary>
  public int ManualBattleWaitTime { get { int o = __offset(1064); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>레벨이 낮을 때 AI 보상 EXP감소폭 (만분율)</summary>
  public int AiExpRewardLevelGapRateUnder { get { int o = __offset(1066); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>레벨이 같을 때 AI 보상 EXP감소폭 (만분율)</summary>
  public int AiExpRewardLevelGapRateEqual { get { int o = __offset(1068); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>레벨이 높을 때 AI 보상 EXP감소폭 (만분율)</summary>
  public int AiExpRewardLevelGapRateOver { get { int o = __offset(1070); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>AI보상 EXP 경험치 기준 편차 값(낮은 수치)</summary>
  public int AiExpRewardLevelRateLowLevel { get { int o = __offset(1072); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>AI보상 EXP 경험치 기준 편차 값(중간)</summary>
  public int AiExpRewardLevelRateMiddleLevel { get { int o = __offset(1074); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>AI보상 EXP 경험치 기준 편차 값(높은)</summary>
  public int AiExpRewardLevelRateHighLevel { get { int o = __offset(1076); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>AI보상(낮은레벨) EXP 기준</summary>
  public int AiExpRewardLevelRateLow { get { int o = __offset(1078); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>AI보상(중간레벨) EXP 기준</summary>
  public int AiExpRewardLevelRateMiddle { get { int o = __offset(1080); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>AI보상(높은레벨) EXP 기준</summary>
  public int AiExpRewardLevelRateHigh { get { int o = __offset(1082); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>자원이 플레이어 거점에서 획득 시 보너스 EXP 기준점 ( 함대 200출정,추격 200출정, 사냥 50 출정)</summary>
  public int ResourceGatherMinExp { get { int o = __offset(1084); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>자원이 플레이어 거점에서 획득 시 보너스 EXP 곱하기 (함대 2배, 사냥 6배)</summary>
  public int ResourceGatherExpMultiple { get { int o = __offset(1086); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>교역수익이 플레이어 거점에서 획득 시 보너스 EXP 기준점 (50퍼 30)</summary>
  public int TradeRevenueMinExp { get { int o = __offset(1088); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>교역수익이 플레이어 거점에서 획득 시 보너스 EXP 곱하기 (30%=1배, 50%=3배)</summary>
  public int TradeRevenueExpMultiple { get { int o = __offset(1090); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>교역 수익 추천을 위한 필요 아이템 종류(ItemKind)</summary>
  public int TradecityRecommendItem { get { int o = __offset(1092); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>교역 수익 추천을 위한 출발-도착 거리 제한</summary>
  public int TradecityRecommendKmMax { get { int o = __offset(1094); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>부임 간격 효율 최대 시간</summary>
  public int TradecityOccupationSendTimePeriod { get { int o = __offset(1096); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>항모 겪격 공격측 항모의 스쿼드론 전군 출격시 딜비율</summary>
  public int SquadronStrikeAttackerRatio { get { int o = __offset(1098); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>거점 이주 쿨타임 시간</summary>
  public int MoveIsleCoolTime { get { int o = __offset(1100); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>강습비용</summary>
  public int CarrierAssaultCost { get { int o = __offset(1102); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>귀검 기본정보 초기화 비용(다이아)</summary>
  public int ShipUpgradeResetCost { get { int o = __offset(1104); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>사령관 스킬 초기화 비용(다이아)</summary>
  public int LordskillResetCost { get { int o = __offset(1106); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Each access allocates a new IntList wrapper over the buffer. Callers in loops can reuse one
  /// through the Get overload. The result is null when the field is absent, not an empty list.
  /// </summary>
  public IntList AirstrikeDefenderJoinSquadronRate { get { return GetAirstrikeDefenderJoinSquadronRate(new IntList()); } }
  /// <summary>
  /// The field is stored by reference, so __indirect follows the stored offset to the vector before
  /// wrapping it. Slot is (1108 - 4) / 2 = 552. When the field is absent this returns null and
  /// leaves obj untouched.
  /// </summary>
  public IntList GetAirstrikeDefenderJoinSquadronRate(IntList obj) { int o = __offset(1108); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>습격 공격 성공 기준치</summary>
  public int AirstrikeRaidSuccessRatio { get { int o = __offset(1110); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>습격(성공) 시 공격:최소, 최대비율</summary>
  public IntPair AirstrikeRaidAttackerDamageRatio { get { return GetAirstrikeRaidAttackerDamageRatio(new IntPair()); } }
  /// <summary>
  /// IntPair is a struct stored inline in the table, so it is initialised at o + bb_pos directly
  /// with no __indirect. An absent field gives null, not a pair of zeros, so callers must check
  /// before reading the minimum and maximum.
  /// </summary>
  public IntPair GetAirstrikeRaidAttackerDamageRatio(IntPair obj) { int o = __offset(1112); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>습격(성공) 시 수비측 데미지 :최소, 최대비율</summary>
  public IntPair AirstrikeRaidDefenderDamageRatio { get { return GetAirstrikeRaidDefenderDamageRatio(new IntPair()); } }
  /// <summary>
  /// The defender ratio is an inline pair like the attacker one at offset 1112. It returns null
  /// when absent, and a passed-in obj is reused rather than copied.
  /// </summary>
  public IntPair GetAirstrikeRaidDefenderDamageRatio(IntPair obj) { int o = __offset(1114); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>습격(일반) 시 공격:최소, 최대비율</summary>
  public IntPair AirstrikeNormalAttackerDamageRatio { get { return GetAirstrikeNormalAttackerDamageRatio(new IntPair()); } }
  /// <summary>
  /// This inline IntPair is at offset 1116, slot 556. Reuse obj through this overload to avoid an
  /// allocation per read.
  /// </summary>
  public IntPair GetAirstrikeNormalAttackerDamageRatio(IntPair obj) { int o = __offset(1116); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>습격(일반) 시 방어 :최소, 최대비율</summary>
  public IntPair AirstrikeNormalDefenderDamageRatio { get { return GetAirstrikeNormalDefenderDamageRatio(new IntPair()); } }
  /// <summary>
  /// This inline IntPair is at offset 1118, slot 557. It returns null when the table omits it.
  /// </summary>
  public IntPair GetAirstrikeNormalDefenderDamageRatio(IntPair obj) { int o = __offset(1118); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>습격(실패) 시 공격:최소,  최대 비율</summary>
  public IntPair AirstrikeFailAttackerDamageRatio { get { return GetAirstrikeFailAttackerDamageRatio(new IntPair()); } }
  /// <summary>
  /// This inline IntPair is at offset 1120, slot 558. The failure case has its own pair, separate
  /// from the success and normal pairs.
  /// </summary>
  public IntPair GetAirstrikeFailAttackerDamageRatio(IntPair obj) { int o = __offset(1120); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>습격(실패) 시 방어:최소,  최대 비율</summary>
  public IntPair AirstrikeFailDefenderDamageRatio { get { return GetAirstrikeFailDefenderDamageRatio(new IntPair()); } }
  /// <summary>
  /// This inline IntPair is at offset 1122, slot 559. Like the other ratio pairs, a null result
  /// means the field was never written.
  /// </summary>
  public IntPair GetAirstrikeFailDefenderDamageRatio(IntPair obj) { int o = __offset(1122); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>유물 아이템 사용경우 KindID</summary>
  public int TreasureUseItemKind { get { int o = __offset(1124); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>항모 겪격 횟수 리셋 횟수</summary>
  public int AirstrikeAttackLimitCount { get { int o = __offset(1126); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>항모 겪격 횟수 리셋 시간</summary>
  public int AirstrikeAttackLimitResetTime { get { int o = __offset(1128); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>공습 횟수 제한</summary>
  public int AirstrikeCityAttackLimitCount { get { int o = __offset(1130); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>공습 횟수 리셋 시간</summary>
  public int AirstrikeCityAttackLimitResetTime { get { int o = __offset(1132); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>거점 내성 비율</summary>
  public int AirstrikeDefenceDecreaseHitRate { get { int o = __offset(1134); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>이벤트 매일 출석 재화</summary>
  public int EventAttendDailyBonus { get { int o = __offset(1136); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>이벤트 매일 출석 최대 횟수</summary>
  public int EventAttendDailyBonusMax { get { int o = __offset(1138); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>귀검 사격 선제공격 게이지 MAX</summary>
  public int ShipDefencePreemptiveGaugeMax { get { int o = __offset(1140); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>함선 사격 선제공격 게이지 증가 공식</summary>
  public int ShipDefencePreemptiveGaugeRatio { get { int o = __offset(1142); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>이벤트 출석 회복에 필요한 최대 재화</summary>
  public int EventAttendRestoreCostMax { get { int o = __offset(1144); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>이벤트 출석 회복 비용 계수</summary>
  public int EventAttendResotreCostFactor { get { int o = __offset(1146); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>자동전투 시 고레벨 스킬이 아닌 스킬 사용 확률</summary>
  public int ShipSkillNonHighestCostUseRate { get { int o = __offset(1148); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// This is a one-byte signed field read with GetSbyte, and it reads 0 when absent. Slot is (1150
  /// - 4) / 2 = 573. The neighbouring fields are 4-byte ints, so its type must not change without
  /// changing the writer too.
  /// </summary>
  public sbyte ContentActiveEpicQuest { get { int o = __offset(1150); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  /// <summary>AI 유저 스쿼드론 지원 최대치</summary>
  public int AiAttackUserSquadronMax { get { int o = __offset(1152); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>이벤트센터 해금 레벨 커맨더 레벨</summary>
  public int EventcenterUnlockLevel { get { int o = __offset(1154); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>튜토리얼 스킵 대기 시간</summary>
  public int TutorialSkipRemainTime { get { int o = __offset(1156); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>군중 제어 버프 최대 믈력 증가량</summary>
  public int CrowdControlMaxAdditionalPowerRate { get { int o = __offset(1158); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>전함 행동 예상 최대 턴 횟수</summary>
  public int BattleShipTurnMax { get { int o = __offset(1160); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>항모 업그레이드 최대 치(모든 타입 연구 레벨 합계)</summary>
  public int CarrierUpgradeMax { get { int o = __offset(1162); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>항모 약탈 비율</summary>
  public int CarrierSackLodageRate { get { int o = __offset(1164); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>튜토리얼 구축할 함선 종류 </summary>
  public int TutorialStartTargetShipKind { get { int o = __offset(1166); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>아르마다 키상점 카테고리</summary>
  public int ArmadaKeyShopCategory { get { int o = __offset(1168); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>연맹 창립 비용(다이아)</summary>
  public int AllianceFoundationCost { get { int o = __offset(1170); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>함선 동시 건조 제한</summary>
  public int ShipBuildBlock { get { int o = __offset(1172); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>정예병 동시 생산 제한</summary>
  public int ArmyBuildBlock { get { int o = __offset(1174); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>미사일 동시 발사 제한</summary>
  public int MissileBuildBlock { get { int o = __offset(1176); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>지옥랭킹 다이아몬드 점수 사용 기준 커맨더 레벨</summary>
  public int EventcenterHellRankingLevelMax { get { int o = __offset(1178); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>연맹 요새 함대 지원 최대치</summary>
  public int GuildFortressFleetSupportMax { get { int o = __offset(1180); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>연맹 신규 유저 전투보고 수신 시간</summary>
  public int GuildMemberDonationHourJoin { get { int o = __offset(1182); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads slot (1184 - 4) / 2 = 590 and returns 0 when absent.
  /// </summary>
  public int MainUiFirstPurchaseEventRollingTime { get { int o = __offset(1184); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>연맹지원 요청 버튼 쿨타임</summary>
  public int GuildSupportRequestButtonCooldown { get { int o = __offset(1186); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>랠리출격 출격시즌</summary>
  public int RallySailTimeMin { get { int o = __offset(1188); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>강제 스킬 정보 출력 아르마다 레벨</summary>
  public int ManualBattleForceShowSkillInfoLevel { get { int o = __offset(1190); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>Ai(몬스터)가 공습을 할 때 데미지가 결과창에는 데미지 숫자를 출력하되 결과창에서 보여지는 숫자에 대한 감소율 (함선)</summary>
  public int BattleMonsterResultDamagedRateByShip { get { int o = __offset(1192); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>Ai(몬스터)가 공습을 할 때 데미지가 결과창에는 데미지 숫자를 출력하되 결과창에서 보여지는 숫자에 대한 감소율 (항공기)</summary>
  public int BattleMonsterResultDamagedRateByAircraft { get { int o = __offset(1194); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>Ai(몬스터)가 공습을 할 때 데미지가 결과창에는 데미지 숫자를 출력하되 결과창에서 보여지는 숫자에 대한 감소율 (정예병)</summary>
  public int BattleMonsterResultDamagedRateByArmy { get { int o = __offset(1196); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>Ai(NPC)가 공습을 할 때 데미지가 결과창에는 데미지 숫자를 출력하되 결과창에서 보여지는 숫자에 대한 감소율 (함선)</summary>
  public int BattleNpcResultDamagedRateByShip { get { int o = __offset(1198); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>Ai(NPC)가 공습을 할 때 데미지가 결과창에는 데미지 숫자를 출력하되 결과창에서 보여지는 숫자에 대한 감소율 (항공기)</summary>
  public int BattleNpcResultDamagedRateByAircraft { get { int o = __offset(1200); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>Ai(NPC)가 공습을 할 때 데미지가 결과창에는 데미지 숫자를 출력하되 결과창에서 보여지는 숫자에 대한 감소율 (정예병)</summary>
  public int BattleNpcResultDamagedRateByArmy { get { int o = __offset(1202); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>Ai(NPC)와 전투시 유저가 선공(Up, Right)을 해도 상대방의 전력도가 높아 유저가 선공을 할 수 없는 경우  (공격기 , 적 전력 증가비율 + 1.3)</summary>
  public int BattleResultDamagedRateByNpcShip { get { int o = __offset(1204); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>Ai(NPC)와 전투시 유저가 선공(Up, Right)을 해도 상대방의 전력도가 높아 유저가 선공을 할 수 없는 경우  (항공기, 적 전력 증가비율 + 1.3)</summary>
  public int BattleResultDamagedRateByNpcAircraft { get { int o = __offset(1206); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>Ai(NPC)와 전투시 유저가 선공(Up, Right)을 해도 상대방의 전력도가 높아 유저가 선공을 할 수 없는 경우  (정예병, 적 전력 증가비율 + 1.3)</summary>
  public int BattleResultDamagedRateByNpcArmy { get { int o = __offset(1208); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>일정 레벨 이상부터는 First kill 연출을 출력하지 않는다.</summary>
  public int BattleDoesnotRequiredFirstkillLevel { get { int o = __offset(1210); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>전투력 보정치(항공기)</summary>
  public int BattlePowerRevisionNumberAircraft { get { int o = __offset(1212); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>전투력 보정치(함선)</summary>
  public int BattlePowerRevisionNumberShip { get { int o = __offset(1214); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>전투력 보정치(정예병)</summary>
  public int BattlePowerRevisionNumberArmy { get { int o = __offset(1216); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>함선 수리 완료 예상 시간 계산식(k)</summary>
  public int ShipRepairTimeRatioK { get { int o = __offset(1218); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>함선 수리 완료 예상 시간 계산식(a)</summary>
  public double ShipRepairTimeRatioA { get { int o = __offset(1220); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  /// <summary>함선 수리 완료 예상 시간 계산식(x)</summary>
  public double ShipRepairTimeRatioX { get { int o = __offset(1222); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  /// <summary>함선 수리 완료 예상 시간 계산식(y)</summary>
  public double ShipRepairTimeRatioY { get { int o = __offset(1224); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  /// <summary>항공기 수리 완료 예상 시간 계산식(k)</summary>
  public int AircraftRepairTimeRatioK { get { int o = __offset(1226); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>항공기 수리 완료 예상 시간 계산식(a)</summary>
  public double AircraftRepairTimeRatioA { get { int o = __offset(1228); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  /// <summary>항공기 수리 완료 예상 시간 계산식(x)</summary>
  public double AircraftRepairTimeRatioX { get { int o = __offset(1230); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  /// <summary>항공기 수리 완료 예상 시간 계산식(y)</summary>
  public double AircraftRepairTimeRatioY { get { int o = __offset(1232); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  /// <summary>킬리스트 이벤트 킬당 스코어</summary>
  public int KillPointValue { get { int o = __offset(1234); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>이벤트 맵ai에게 한 쿡 약탈 보정</summary>
  public int BattleNpcResourcePlunderRatio { get { int o = __offset(1236); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>함선 폐기 보유 제한 시 보상 다이아 값</summary>
  public int DecommissionValue { get { int o = __offset(1238); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Opens the table with room for 618 field slots, numbered 0 to 617. The last getter reads vtable
  /// offset 1238, which is slot (1238 - 4) / 2 = 617, so this count must grow whenever a field is
  /// appended. Every Add call must come after this and before the builder's EndObject.
  /// </summary>
  public static void StartConstInfoData(FlatBufferBuilder builder) { builder.StartObject(618); }
  /// <summary>
  /// Slot 0 maps to vtable offset 4, since a getter's offset is 4 + 2 × slot. AddInt compares the
  /// value with the default 0 and, unless the builder forces defaults, writes nothing when they
  /// match. Reading such a field back returns 0 either way, so "stored as 0" and "never set" look
  /// the same.
  /// </summary>
  public static void AddGuildSendpushInterval(FlatBufferBuilder builder, int guildSendpushInterval) { builder.AddInt(0, guildSendpushInterval, 0); }
  public static void AddGuildSendpushCash(FlatBufferBuilder builder, int guildSendpushCash) { builder.AddInt(1, guildSendpushCash, 0); }
  public static void AddGuildSendpushDayCount(FlatBufferBuilder builder, int guildSendpushDayCount) { builder.AddInt(2, guildSendpushDayCount, 0); }
  public static void AddGuildSendpushResetTime(FlatBufferBuilder builder, int guildSendpushResetTime) { builder.AddInt(3, guildSendpushResetTime, 0); }
  public static void AddGuildMemberDonationHourMax(FlatBufferBuilder builder, int guildMemberDonationHourMax) { builder.AddInt(4, guildMemberDonationHourMax, 0); }
  public static void AddGuildMemberDonationUnitMinute(FlatBufferBuilder builder, int guildMemberDonationUnitMinute) { builder.AddInt(5, guildMemberDonationUnitMinute, 0); }
  public static void AddGuildBattleReportPagerMax(FlatBufferBuilder builder, int guildBattleReportPagerMax) { builder.AddInt(6, guildBattleReportPagerMax, 0); }
  public static void AddGuildWorkSupportTime(FlatBufferBuilder builder, int guildWorkSupportTime) { builder.AddInt(7, guildWorkSupportTime, 0); }
  public static void AddPushMessageBlockTimeLimit(FlatBufferBuilder builder, int pushMessageBlockTimeLimit) { builder.AddInt(8, pushMessageBlockTimeLimit, 0); }
  /// <summary>
  /// Slot 9 corresponds to vtable offset 4 + 2 × 9 = 22. Changing a slot number here without
  /// changing the matching getter's offset makes readers return another field's bytes.
  /// </summary>
  public static void AddFleetsDefaultCount(FlatBufferBuilder builder, int fleetsDefaultCount) { builder.AddInt(9, fleetsDefaultCount, 0); }
  public static void AddFleetsMaxCount(FlatBufferBuilder builder, int fleetsMaxCount) { builder.AddInt(10, fleetsMaxCount, 0); }
  public static void AddScoutFirstAlertLevel(FlatBufferBuilder builder, int scoutFirstAlertLevel) { builder.AddInt(11, scoutFirstAlertLevel, 0); }
  public static void AddGuildChangeFlagGold(FlatBufferBuilder builder, int guildChangeFlagGold) { builder.AddInt(12, guildChangeFlagGold, 0); }
  public static void AddGuildChangeNameGold(FlatBufferBuilder builder, int guildChangeNameGold) { builder.AddInt(13, guildChangeNameGold, 0); }
  /// <summary>
  /// This slot holds a 64-bit value, so it is written with AddLong and must be read with a long
  /// getter. Reading it as int would take only half of the stored bytes.
  /// </summary>
  public static void AddGuildDevidendConditionContributon(FlatBufferBuilder builder, long guildDevidendConditionContributon) { builder.AddLong(14, guildDevidendConditionContributon, 0L); }
  /// <summary>
  /// This is a 64-bit field like slot 14. A default of 0L means a zero fund condition is left out
  /// of the buffer.
  /// </summary>
  public static void AddGuildDevidendConditionFund(FlatBufferBuilder builder, long guildDevidendConditionFund) { builder.AddLong(15, guildDevidendConditionFund, 0L); }
  public static void AddStaminaSailingForMonsterAttack(FlatBufferBuilder builder, int staminaSailingForMonsterAttack) { builder.AddInt(16, staminaSailingForMonsterAttack, 0); }
  public static void AddStaminaSailingForMonsterRallying(FlatBufferBuilder builder, int staminaSailingForMonsterRallying) { builder.AddInt(17, staminaSailingForMonsterRallying, 0); }
  public static void AddStaminaSailingForScouting(FlatBufferBuilder builder, int staminaSailingForScouting) { builder.AddInt(18, staminaSailingForScouting, 0); }
  public static void AddStaminaSailingForTrading(FlatBufferBuilder builder, int staminaSailingForTrading) { builder.AddInt(19, staminaSailingForTrading, 0); }
  public static void AddStaminaSailingForNpcAttack(FlatBufferBuilder builder, int staminaSailingForNpcAttack) { builder.AddInt(20, staminaSailingForNpcAttack, 0); }
  public static void AddStaminaSailingForNpcAirstrike(FlatBufferBuilder builder, int staminaSailingForNpcAirstrike) { builder.AddInt(21, staminaSailingForNpcAirstrike, 0); }
  public static void AddBattlepowerUnitAttack(FlatBufferBuilder builder, int battlepowerUnitAttack) { builder.AddInt(22, battlepowerUnitAttack, 0); }
  public static void AddBattlepowerUnitDefense(FlatBufferBuilder builder, int battlepowerUnitDefense) { builder.AddInt(23, battlepowerUnitDefense, 0); }
  public static void AddBattlepowerUnitHealth(FlatBufferBuilder builder, int battlepowerUnitHealth) { builder.AddInt(24, battlepowerUnitHealth, 0); }
  public static void AddBattlepowerUnitArmored(FlatBufferBuilder builder, int battlepowerUnitArmored) { builder.AddInt(25, battlepowerUnitArmored, 0); }
  public static void AddBattlepowerUnitTank(FlatBufferBuilder builder, int battlepowerUnitTank) { builder.AddInt(26, battlepowerUnitTank, 0); }
  public static void AddBattlepowerUnitArtillery(FlatBufferBuilder builder, int battlepowerUnitArtillery) { builder.AddInt(27, battlepowerUnitArtillery, 0); }
  public static void AddBattlepowerShipGunpowertoship(FlatBufferBuilder builder, int battlepowerShipGunpowertoship) { builder.AddInt(28, battlepowerShipGunpowertoship, 0); }
  public static void AddBattlepowerShipGunpowertotroop(FlatBufferBuilder builder, int battlepowerShipGunpowertotroop) { builder.AddInt(29, battlepowerShipGunpowertotroop, 0); }
  public static void AddBattlepowerShipGunpowertoaircraft(FlatBufferBuilder builder, int battlepowerShipGunpowertoaircraft) { builder.AddInt(30, battlepowerShipGunpowertoaircraft, 0); }
  public static void AddBattlepowerShipArmor(FlatBufferBuilder builder, int battlepowerShipArmor) { builder.AddInt(31, battlepowerShipArmor, 0); }
  public static void AddBattlepowerShipDuability(FlatBufferBuilder builder, int battlepowerShipDuability) { builder.AddInt(32, battlepowerShipDuability, 0); }
  public static void AddBattlepowerShipTurn(FlatBufferBuilder builder, int battlepowerShipTurn) { builder.AddInt(33, battlepowerShipTurn, 0); }
  public static void AddBattlepowerShipLuck(FlatBufferBuilder builder, int battlepowerShipLuck) { builder.AddInt(34, battlepowerShipLuck, 0); }
  public static void AddBattlepowerShipPirate(FlatBufferBuilder builder, int battlepowerShipPirate) { builder.AddInt(35, battlepowerShipPirate, 0); }
  public static void AddBattlepowerShipAccuracy(FlatBufferBuilder builder, int battlepowerShipAccuracy) { builder.AddInt(36, battlepowerShipAccuracy, 0); }
  public static void AddBattlepowerShipGunpowder(FlatBufferBuilder builder, int battlepowerShipGunpowder) { builder.AddInt(37, battlepowerShipGunpowder, 0); }
  public static void AddBattlepowerShipCriticalAttack(FlatBufferBuilder builder, int battlepowerShipCriticalAttack) { builder.AddInt(38, battlepowerShipCriticalAttack, 0); }
  public static void AddBattlepowerShipSkillGauge(FlatBufferBuilder builder, int battlepowerShipSkillGauge) { builder.AddInt(39, battlepowerShipSkillGauge, 0); }
  public static void AddBattlepowerShipDestroyer(FlatBufferBuilder builder, int battlepowerShipDestroyer) { builder.AddInt(40, battlepowerShipDestroyer, 0); }
  public static void AddBattlepowerShipFrigate(FlatBufferBuilder builder, int battlepowerShipFrigate) { builder.AddInt(41, battlepowerShipFrigate, 0); }
  public static void AddBattlepowerShipSubmarine(FlatBufferBuilder builder, int battlepowerShipSubmarine) { builder.AddInt(42, battlepowerShipSubmarine, 0); }
  public static void AddBattlepowerMissileAttack(FlatBufferBuilder builder, int battlepowerMissileAttack) { builder.AddInt(43, battlepowerMissileAttack, 0); }
  public static void AddBattlepowerSquadronGunpowertoship(FlatBufferBuilder builder, int battlepowerSquadronGunpowertoship) { builder.AddInt(44, battlepowerSquadronGunpowertoship, 0); }
  public static void AddBattlepowerSquadronGunpowertotroop(FlatBufferBuilder builder, int battlepowerSquadronGunpowertotroop) { builder.AddInt(45, battlepowerSquadronGunpowertotroop, 0); }
  public static void AddBattlepowerSquadronGunpowertoaircraft(FlatBufferBuilder builder, int battlepowerSquadronGunpowertoaircraft) { builder.AddInt(46, battlepowerSquadronGunpowertoaircraft, 0); }
  public static void AddBattlepowerSquadronArmor(FlatBufferBuilder builder, int battlepowerSquadronArmor) { builder.AddInt(47, battlepowerSquadronArmor, 0); }
  public static void AddBattlepowerSquadronDuability(FlatBufferBuilder builder, int battlepowerSquadronDuability) { builder.AddInt(48, battlepowerSquadronDuability, 0); }
  public static void AddBattlepowerSquadronTurn(FlatBufferBuilder builder, int battlepowerSquadronTurn) { builder.AddInt(49, battlepowerSquadronTurn, 0); }
  public static void AddBattlepowerSquadronCritical(FlatBufferBuilder builder, int battlepowerSquadronCritical) { builder.AddInt(50, battlepowerSquadronCritical, 0); }
  public static void AddBattlepowerSquadronToaircraftRatio(FlatBufferBuilder builder, int battlepowerSquadronToaircraftRatio) { builder.AddInt(51, battlepowerSquadronToaircraftRatio, 0); }
  public static void AddBattlepowerSquadronToshipRatio(FlatBufferBuilder builder, int battlepowerSquadronToshipRatio) { builder.AddInt(52, battlepowerSquadronToshipRatio, 0); }
  public static void AddBattlepowerSquadronTolandRatio(FlatBufferBuilder builder, int battlepowerSquadronTolandRatio) { builder.AddInt(53, battlepowerSquadronTolandRatio, 0); }
  public static void AddBattlepowerSquadronNormalClassRatio(FlatBufferBuilder builder, int battlepowerSquadronNormalClassRatio) { builder.AddInt(54, battlepowerSquadronNormalClassRatio, 0); }
  public static void AddBattlepowerSquadronRareClassRatio(FlatBufferBuilder builder, int battlepowerSquadronRareClassRatio) { builder.AddInt(55, battlepowerSquadronRareClassRatio, 0); }
  public static void AddBattlepowerSquadronEpicClassRatio(FlatBufferBuilder builder, int battlepowerSquadronEpicClassRatio) { builder.AddInt(56, battlepowerSquadronEpicClassRatio, 0); }
  public static void AddBattlepowerSquadronLegendClassRatio(FlatBufferBuilder builder, int battlepowerSquadronLegendClassRatio) { builder.AddInt(57, battlepowerSquadronLegendClassRatio, 0); }
  public static void AddBattlepowerCarrierSquadronCapacity(FlatBufferBuilder builder, int battlepowerCarrierSquadronCapacity) { builder.AddInt(58, battlepowerCarrierSquadronCapacity, 0); }
  public static void AddBattlepowerCarrierArmyCapacity(FlatBufferBuilder builder, int battlepowerCarrierArmyCapacity) { builder.AddInt(59, battlepowerCarrierArmyCapacity, 0); }
  public static void AddBattlepowerCarrierShipCapacity(FlatBufferBuilder builder, int battlepowerCarrierShipCapacity) { builder.AddInt(60, battlepowerCarrierShipCapacity, 0); }
  public static void AddBattlepowerCarrierDuability(FlatBufferBuilder builder, int battlepowerCarrierDuability) { builder.AddInt(61, battlepowerCarrierDuability, 0); }
  public static void AddBattlepowerCarrierInterceptionMissile(FlatBufferBuilder builder, int battlepowerCarrierInterceptionMissile) { builder.AddInt(62, battlepowerCarrierInterceptionMissile, 0); }
  public static void AddUserInitFood(FlatBufferBuilder builder, int userInitFood) { builder.AddInt(63, userInitFood, 0); }
  public static void AddUserInitIron(FlatBufferBuilder builder, int userInitIron) { builder.AddInt(64, userInitIron, 0); }
  public static void AddUserInitOil(FlatBufferBuilder builder, int userInitOil) { builder.AddInt(65, userInitOil, 0); }
  public static void AddUserInitSilver(FlatBufferBuilder builder, int userInitSilver) { builder.AddInt(66, userInitSilver, 0); }
  public static void AddUserInitGold(FlatBufferBuilder builder, int userInitGold) { builder.AddInt(67, userInitGold, 0); }
  /// <summary>
  /// This is the highest slot this file writes. Slot order in these helpers does not fix byte
  /// order, but each index must stay unique and below the 618 given to StartObject.
  /// </summary>
  public static void AddUserInitRampartDurability(FlatBufferBuilder builder, int userInitRampartDurability) { builder.AddInt(68, userInitRampartDurability, 0); }
}

}
