/*
 * Writes the fields of a ConstInfoData FlatBuffers table into a FlatBufferBuilder, where each
 * static Add method stores one value under a fixed field slot from 518 through 617. A caller opens
 * the table on the builder, calls any subset of these Add methods in any order, then calls
 * EndConstInfoData, and finally calls FinishConstInfoDataBuffer to make that table the buffer's
 * root. All state lives in the builder, so only one object can be open on it at a time. Any vector
 * or table referenced here must be complete before the table is opened. Every default is zero, so
 * a zero value is left out of the buffer, and a reader using the same default gets zero back.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed partial class ConstInfoData : Table {
  /// <summary>
  /// Slot 518 is the lowest slot in this part of the class. The FlatBuffers vtable entry for slot n
  /// sits at byte 4 + 2n, so this field is looked up at vtable offset 1040. Passing 0 writes
  /// nothing, because it equals the default. Passing 7 writes four bytes aligned to four and
  /// records their position in that vtable entry.
  /// </summary>
  public static void AddCarrierUnlockTalk(FlatBufferBuilder builder, int carrierUnlockTalk) { builder.AddInt(518, carrierUnlockTalk, 0); }
  /// <summary>
  /// Only zero is skipped, so a negative value such as -1 is written like any other int. The full
  /// range from int.MinValue to int.MaxValue is stored unchanged, without clamping or scaling.
  /// </summary>
  public static void AddCarrierConstructStep01(FlatBufferBuilder builder, int carrierConstructStep01) { builder.AddInt(519, carrierConstructStep01, 0); }
  public static void AddCarrierConstructStep02(FlatBufferBuilder builder, int carrierConstructStep02) { builder.AddInt(520, carrierConstructStep02, 0); }
  public static void AddCarrierConstructStep03(FlatBufferBuilder builder, int carrierConstructStep03) { builder.AddInt(521, carrierConstructStep03, 0); }
  public static void AddMonsterQuestFreePassCastleLevel(FlatBufferBuilder builder, int monsterQuestFreePassCastleLevel) { builder.AddInt(522, monsterQuestFreePassCastleLevel, 0); }
  /// <summary>
  /// Slot numbers must stay unique and stable. Giving 523 to another field, or renumbering this
  /// one, would make readers of existing buffers return a different field's bytes for it.
  /// </summary>
  public static void AddCastleExtinguishCost(FlatBufferBuilder builder, int castleExtinguishCost) { builder.AddInt(523, castleExtinguishCost, 0); }
  public static void AddCastleRepairCost(FlatBufferBuilder builder, int castleRepairCost) { builder.AddInt(524, castleRepairCost, 0); }
  /// <summary>
  /// If this setter is called twice for the same open table, the builder points the vtable entry at
  /// the later value. The earlier four bytes stay in the buffer unused, so the last call wins.
  /// </summary>
  public static void AddCastleRepairCooltime(FlatBufferBuilder builder, int castleRepairCooltime) { builder.AddInt(525, castleRepairCooltime, 0); }
  public static void AddCastleRepairRecovery(FlatBufferBuilder builder, int castleRepairRecovery) { builder.AddInt(526, castleRepairRecovery, 0); }
  public static void AddCastleBigFireTick(FlatBufferBuilder builder, int castleBigFireTick) { builder.AddInt(527, castleBigFireTick, 0); }
  public static void AddCastleFireTick(FlatBufferBuilder builder, int castleFireTick) { builder.AddInt(528, castleFireTick, 0); }
  public static void AddCastleFireDurationTime(FlatBufferBuilder builder, int castleFireDurationTime) { builder.AddInt(529, castleFireDurationTime, 0); }
  public static void AddManualBattleWaitTime(FlatBufferBuilder builder, int manualBattleWaitTime) { builder.AddInt(530, manualBattleWaitTime, 0); }
  /// <summary>
  /// None of the rate fields is interpreted here; each is a plain 32-bit int stored exactly as
  /// passed.
  /// </summary>
  public static void AddAiExpRewardLevelGapRateUnder(FlatBufferBuilder builder, int aiExpRewardLevelGapRateUnder) { builder.AddInt(531, aiExpRewardLevelGapRateUnder, 0); }
  public static void AddAiExpRewardLevelGapRateEqual(FlatBufferBuilder builder, int aiExpRewardLevelGapRateEqual) { builder.AddInt(532, aiExpRewardLevelGapRateEqual, 0); }
  public static void AddAiExpRewardLevelGapRateOver(FlatBufferBuilder builder, int aiExpRewardLevelGapRateOver) { builder.AddInt(533, aiExpRewardLevelGapRateOver, 0); }
  public static void AddAiExpRewardLevelRateLowLevel(FlatBufferBuilder builder, int aiExpRewardLevelRateLowLevel) { builder.AddInt(534, aiExpRewardLevelRateLowLevel, 0); }
  public static void AddAiExpRewardLevelRateMiddleLevel(FlatBufferBuilder builder, int aiExpRewardLevelRateMiddleLevel) { builder.AddInt(535, aiExpRewardLevelRateMiddleLevel, 0); }
  public static void AddAiExpRewardLevelRateHighLevel(FlatBufferBuilder builder, int aiExpRewardLevelRateHighLevel) { builder.AddInt(536, aiExpRewardLevelRateHighLevel, 0); }
  public static void AddAiExpRewardLevelRateLow(FlatBufferBuilder builder, int aiExpRewardLevelRateLow) { builder.AddInt(537, aiExpRewardLevelRateLow, 0); }
  public static void AddAiExpRewardLevelRateMiddle(FlatBufferBuilder builder, int aiExpRewardLevelRateMiddle) { builder.AddInt(538, aiExpRewardLevelRateMiddle, 0); }
  public static void AddAiExpRewardLevelRateHigh(FlatBufferBuilder builder, int aiExpRewardLevelRateHigh) { builder.AddInt(539, aiExpRewardLevelRateHigh, 0); }
  /// <summary>
  /// The setters do not depend on each other. Adding slot 541 without 540 leaves 540 absent, which
  /// reads as zero rather than failing.
  /// </summary>
  public static void AddResourceGatherMinExp(FlatBufferBuilder builder, int resourceGatherMinExp) { builder.AddInt(540, resourceGatherMinExp, 0); }
  public static void AddResourceGatherExpMultiple(FlatBufferBuilder builder, int resourceGatherExpMultiple) { builder.AddInt(541, resourceGatherExpMultiple, 0); }
  public static void AddTradeRevenueMinExp(FlatBufferBuilder builder, int tradeRevenueMinExp) { builder.AddInt(542, tradeRevenueMinExp, 0); }
  public static void AddTradeRevenueExpMultiple(FlatBufferBuilder builder, int tradeRevenueExpMultiple) { builder.AddInt(543, tradeRevenueExpMultiple, 0); }
  public static void AddTradecityRecommendItem(FlatBufferBuilder builder, int tradecityRecommendItem) { builder.AddInt(544, tradecityRecommendItem, 0); }
  public static void AddTradecityRecommendKmMax(FlatBufferBuilder builder, int tradecityRecommendKmMax) { builder.AddInt(545, tradecityRecommendKmMax, 0); }
  public static void AddTradecityOccupationSendTimePeriod(FlatBufferBuilder builder, int tradecityOccupationSendTimePeriod) { builder.AddInt(546, tradecityOccupationSendTimePeriod, 0); }
  public static void AddSquadronStrikeAttackerRatio(FlatBufferBuilder builder, int squadronStrikeAttackerRatio) { builder.AddInt(547, squadronStrikeAttackerRatio, 0); }
  public static void AddMoveIsleCoolTime(FlatBufferBuilder builder, int moveIsleCoolTime) { builder.AddInt(548, moveIsleCoolTime, 0); }
  public static void AddCarrierAssaultCost(FlatBufferBuilder builder, int carrierAssaultCost) { builder.AddInt(549, carrierAssaultCost, 0); }
  public static void AddShipUpgradeResetCost(FlatBufferBuilder builder, int shipUpgradeResetCost) { builder.AddInt(550, shipUpgradeResetCost, 0); }
  public static void AddLordskillResetCost(FlatBufferBuilder builder, int lordskillResetCost) { builder.AddInt(551, lordskillResetCost, 0); }
  /// <summary>
  /// Unlike the int setters, this takes the offset of an IntList that must already be finished in
  /// the builder before this table was opened, because FlatBuffers forbids building one object
  /// while another is open. An offset whose Value is 0 equals the default and leaves the field
  /// absent.
  /// </summary>
  public static void AddAirstrikeDefenderJoinSquadronRate(FlatBufferBuilder builder, Offset<IntList> airstrikeDefenderJoinSquadronRateOffset) { builder.AddOffset(552, airstrikeDefenderJoinSquadronRateOffset.Value, 0); }
  public static void AddAirstrikeRaidSuccessRatio(FlatBufferBuilder builder, int airstrikeRaidSuccessRatio) { builder.AddInt(553, airstrikeRaidSuccessRatio, 0); }
  /// <summary>
  /// IntPair is stored as a struct inside the table's own bytes rather than by reference. It must
  /// be created on the builder immediately before this call, while the table is open, or the
  /// builder throws because the struct was not serialized inline. An offset with Value 0 skips the
  /// field.
  /// </summary>
  public static void AddAirstrikeRaidAttackerDamageRatio(FlatBufferBuilder builder, Offset<IntPair> airstrikeRaidAttackerDamageRatioOffset) { builder.AddStruct(554, airstrikeRaidAttackerDamageRatioOffset.Value, 0); }
  /// <summary>
  /// All six IntPair setters through slot 559 follow the same inline rule. Two pairs cannot both be
  /// created first and added afterwards: create one, add it, then create the next.
  /// </summary>
  public static void AddAirstrikeRaidDefenderDamageRatio(FlatBufferBuilder builder, Offset<IntPair> airstrikeRaidDefenderDamageRatioOffset) { builder.AddStruct(555, airstrikeRaidDefenderDamageRatioOffset.Value, 0); }
  public static void AddAirstrikeNormalAttackerDamageRatio(FlatBufferBuilder builder, Offset<IntPair> airstrikeNormalAttackerDamageRatioOffset) { builder.AddStruct(556, airstrikeNormalAttackerDamageRatioOffset.Value, 0); }
  public static void AddAirstrikeNormalDefenderDamageRatio(FlatBufferBuilder builder, Offset<IntPair> airstrikeNormalDefenderDamageRatioOffset) { builder.AddStruct(557, airstrikeNormalDefenderDamageRatioOffset.Value, 0); }
  public static void AddAirstrikeFailAttackerDamageRatio(FlatBufferBuilder builder, Offset<IntPair> airstrikeFailAttackerDamageRatioOffset) { builder.AddStruct(558, airstrikeFailAttackerDamageRatioOffset.Value, 0); }
  public static void AddAirstrikeFailDefenderDamageRatio(FlatBufferBuilder builder, Offset<IntPair> airstrikeFailDefenderDamageRatioOffset) { builder.AddStruct(559, airstrikeFailDefenderDamageRatioOffset.Value, 0); }
  public static void AddTreasureUseItemKind(FlatBufferBuilder builder, int treasureUseItemKind) { builder.AddInt(560, treasureUseItemKind, 0); }
  /// <summary>
  /// Slots 561 to 564 are independent ints. The builder checks no relation between a count and its
  /// reset time.
  /// </summary>
  public static void AddAirstrikeAttackLimitCount(FlatBufferBuilder builder, int airstrikeAttackLimitCount) { builder.AddInt(561, airstrikeAttackLimitCount, 0); }
  public static void AddAirstrikeAttackLimitResetTime(FlatBufferBuilder builder, int airstrikeAttackLimitResetTime) { builder.AddInt(562, airstrikeAttackLimitResetTime, 0); }
  public static void AddAirstrikeCityAttackLimitCount(FlatBufferBuilder builder, int airstrikeCityAttackLimitCount) { builder.AddInt(563, airstrikeCityAttackLimitCount, 0); }
  public static void AddAirstrikeCityAttackLimitResetTime(FlatBufferBuilder builder, int airstrikeCityAttackLimitResetTime) { builder.AddInt(564, airstrikeCityAttackLimitResetTime, 0); }
  public static void AddAirstrikeDefenceDecreaseHitRate(FlatBufferBuilder builder, int airstrikeDefenceDecreaseHitRate) { builder.AddInt(565, airstrikeDefenceDecreaseHitRate, 0); }
  public static void AddEventAttendDailyBonus(FlatBufferBuilder builder, int eventAttendDailyBonus) { builder.AddInt(566, eventAttendDailyBonus, 0); }
  public static void AddEventAttendDailyBonusMax(FlatBufferBuilder builder, int eventAttendDailyBonusMax) { builder.AddInt(567, eventAttendDailyBonusMax, 0); }
  public static void AddShipDefencePreemptiveGaugeMax(FlatBufferBuilder builder, int shipDefencePreemptiveGaugeMax) { builder.AddInt(568, shipDefencePreemptiveGaugeMax, 0); }
  public static void AddShipDefencePreemptiveGaugeRatio(FlatBufferBuilder builder, int shipDefencePreemptiveGaugeRatio) { builder.AddInt(569, shipDefencePreemptiveGaugeRatio, 0); }
  public static void AddEventAttendRestoreCostMax(FlatBufferBuilder builder, int eventAttendRestoreCostMax) { builder.AddInt(570, eventAttendRestoreCostMax, 0); }
  /// <summary>
  /// The method and parameter names are used exactly as declared. Renaming them changes the source
  /// interface, while the slot number alone fixes where the value is stored.
  /// </summary>
  public static void AddEventAttendResotreCostFactor(FlatBufferBuilder builder, int eventAttendResotreCostFactor) { builder.AddInt(571, eventAttendResotreCostFactor, 0); }
  public static void AddShipSkillNonHighestCostUseRate(FlatBufferBuilder builder, int shipSkillNonHighestCostUseRate) { builder.AddInt(572, shipSkillNonHighestCostUseRate, 0); }
  /// <summary>
  /// This is the only signed-byte field here. Values from -128 to 127 fit, and only 0 is omitted.
  /// It needs one-byte alignment, so it adds no padding of its own.
  /// </summary>
  public static void AddContentActiveEpicQuest(FlatBufferBuilder builder, sbyte contentActiveEpicQuest) { builder.AddSbyte(573, contentActiveEpicQuest, 0); }
  public static void AddAiAttackUserSquadronMax(FlatBufferBuilder builder, int aiAttackUserSquadronMax) { builder.AddInt(574, aiAttackUserSquadronMax, 0); }
  public static void AddEventcenterUnlockLevel(FlatBufferBuilder builder, int eventcenterUnlockLevel) { builder.AddInt(575, eventcenterUnlockLevel, 0); }
  public static void AddTutorialSkipRemainTime(FlatBufferBuilder builder, int tutorialSkipRemainTime) { builder.AddInt(576, tutorialSkipRemainTime, 0); }
  public static void AddCrowdControlMaxAdditionalPowerRate(FlatBufferBuilder builder, int crowdControlMaxAdditionalPowerRate) { builder.AddInt(577, crowdControlMaxAdditionalPowerRate, 0); }
  public static void AddBattleShipTurnMax(FlatBufferBuilder builder, int battleShipTurnMax) { builder.AddInt(578, battleShipTurnMax, 0); }
  /// <summary>
  /// A slot setter writes into whichever object is currently open. Calling it when no table is
  /// started, or after EndConstInfoData, is not valid.
  /// </summary>
  public static void AddCarrierUpgradeMax(FlatBufferBuilder builder, int carrierUpgradeMax) { builder.AddInt(579, carrierUpgradeMax, 0); }
  public static void AddCarrierSackLodageRate(FlatBufferBuilder builder, int carrierSackLodageRate) { builder.AddInt(580, carrierSackLodageRate, 0); }
  public static void AddTutorialStartTargetShipKind(FlatBufferBuilder builder, int tutorialStartTargetShipKind) { builder.AddInt(581, tutorialStartTargetShipKind, 0); }
  public static void AddArmadaKeyShopCategory(FlatBufferBuilder builder, int armadaKeyShopCategory) { builder.AddInt(582, armadaKeyShopCategory, 0); }
  public static void AddAllianceFoundationCost(FlatBufferBuilder builder, int allianceFoundationCost) { builder.AddInt(583, allianceFoundationCost, 0); }
  public static void AddShipBuildBlock(FlatBufferBuilder builder, int shipBuildBlock) { builder.AddInt(584, shipBuildBlock, 0); }
  public static void AddArmyBuildBlock(FlatBufferBuilder builder, int armyBuildBlock) { builder.AddInt(585, armyBuildBlock, 0); }
  public static void AddMissileBuildBlock(FlatBufferBuilder builder, int missileBuildBlock) { builder.AddInt(586, missileBuildBlock, 0); }
  public static void AddEventcenterHellRankingLevelMax(FlatBufferBuilder builder, int eventcenterHellRankingLevelMax) { builder.AddInt(587, eventcenterHellRankingLevelMax, 0); }
  public static void AddGuildFortressFleetSupportMax(FlatBufferBuilder builder, int guildFortressFleetSupportMax) { builder.AddInt(588, guildFortressFleetSupportMax, 0); }
  /// <summary>
  /// Adding fields in a different order can change padding and buffer size. It does not change the
  /// values read back through the vtable.
  /// </summary>
  public static void AddGuildMemberDonationHourJoin(FlatBufferBuilder builder, int guildMemberDonationHourJoin) { builder.AddInt(589, guildMemberDonationHourJoin, 0); }
  public static void AddMainUiFirstPurchaseEventRollingTime(FlatBufferBuilder builder, int mainUiFirstPurchaseEventRollingTime) { builder.AddInt(590, mainUiFirstPurchaseEventRollingTime, 0); }
  public static void AddGuildSupportRequestButtonCooldown(FlatBufferBuilder builder, int guildSupportRequestButtonCooldown) { builder.AddInt(591, guildSupportRequestButtonCooldown, 0); }
  public static void AddRallySailTimeMin(FlatBufferBuilder builder, int rallySailTimeMin) { builder.AddInt(592, rallySailTimeMin, 0); }
  public static void AddManualBattleForceShowSkillInfoLevel(FlatBufferBuilder builder, int manualBattleForceShowSkillInfoLevel) { builder.AddInt(593, manualBattleForceShowSkillInfoLevel, 0); }
  /// <summary>
  /// Slots 594 to 602 are nine separate ints with no shared storage. Setting one leaves the others
  /// absent unless they are added too.
  /// </summary>
  public static void AddBattleMonsterResultDamagedRateByShip(FlatBufferBuilder builder, int battleMonsterResultDamagedRateByShip) { builder.AddInt(594, battleMonsterResultDamagedRateByShip, 0); }
  public static void AddBattleMonsterResultDamagedRateByAircraft(FlatBufferBuilder builder, int battleMonsterResultDamagedRateByAircraft) { builder.AddInt(595, battleMonsterResultDamagedRateByAircraft, 0); }
  public static void AddBattleMonsterResultDamagedRateByArmy(FlatBufferBuilder builder, int battleMonsterResultDamagedRateByArmy) { builder.AddInt(596, battleMonsterResultDamagedRateByArmy, 0); }
  public static void AddBattleNpcResultDamagedRateByShip(FlatBufferBuilder builder, int battleNpcResultDamagedRateByShip) { builder.AddInt(597, battleNpcResultDamagedRateByShip, 0); }
  public static void AddBattleNpcResultDamagedRateByAircraft(FlatBufferBuilder builder, int battleNpcResultDamagedRateByAircraft) { builder.AddInt(598, battleNpcResultDamagedRateByAircraft, 0); }
  public static void AddBattleNpcResultDamagedRateByArmy(FlatBufferBuilder builder, int battleNpcResultDamagedRateByArmy) { builder.AddInt(599, battleNpcResultDamagedRateByArmy, 0); }
  public static void AddBattleResultDamagedRateByNpcShip(FlatBufferBuilder builder, int battleResultDamagedRateByNpcShip) { builder.AddInt(600, battleResultDamagedRateByNpcShip, 0); }
  public static void AddBattleResultDamagedRateByNpcAircraft(FlatBufferBuilder builder, int battleResultDamagedRateByNpcAircraft) { builder.AddInt(601, battleResultDamagedRateByNpcAircraft, 0); }
  public static void AddBattleResultDamagedRateByNpcArmy(FlatBufferBuilder builder, int battleResultDamagedRateByNpcArmy) { builder.AddInt(602, battleResultDamagedRateByNpcArmy, 0); }
  /// <summary>
  /// The parameter name is used as declared; only slot 603 determines where the value lands.
  /// </summary>
  public static void AddBattleDoesnotRequiredFirstkillLevel(FlatBufferBuilder builder, int battleDoesnotRequiredFirstkillLevel) { builder.AddInt(603, battleDoesnotRequiredFirstkillLevel, 0); }
  public static void AddBattlePowerRevisionNumberAircraft(FlatBufferBuilder builder, int battlePowerRevisionNumberAircraft) { builder.AddInt(604, battlePowerRevisionNumberAircraft, 0); }
  public static void AddBattlePowerRevisionNumberShip(FlatBufferBuilder builder, int battlePowerRevisionNumberShip) { builder.AddInt(605, battlePowerRevisionNumberShip, 0); }
  public static void AddBattlePowerRevisionNumberArmy(FlatBufferBuilder builder, int battlePowerRevisionNumberArmy) { builder.AddInt(606, battlePowerRevisionNumberArmy, 0); }
  /// <summary>
  /// The repair settings mix an int K field with double A, X and Y fields. The doubles are aligned
  /// to eight bytes, so where they fall among the other adds changes padding but not the stored
  /// values.
  /// </summary>
  public static void AddShipRepairTimeRatioK(FlatBufferBuilder builder, int shipRepairTimeRatioK) { builder.AddInt(607, shipRepairTimeRatioK, 0); }
  /// <summary>
  /// With a default of 0.0, a value of exactly 0.0 is omitted. So is -0.0, because it compares
  /// equal to 0.0, which means it reads back as 0.0 without its sign. NaN never equals the default,
  /// so it is always written.
  /// </summary>
  public static void AddShipRepairTimeRatioA(FlatBufferBuilder builder, double shipRepairTimeRatioA) { builder.AddDouble(608, shipRepairTimeRatioA, 0.0); }
  public static void AddShipRepairTimeRatioX(FlatBufferBuilder builder, double shipRepairTimeRatioX) { builder.AddDouble(609, shipRepairTimeRatioX, 0.0); }
  public static void AddShipRepairTimeRatioY(FlatBufferBuilder builder, double shipRepairTimeRatioY) { builder.AddDouble(610, shipRepairTimeRatioY, 0.0); }
  public static void AddAircraftRepairTimeRatioK(FlatBufferBuilder builder, int aircraftRepairTimeRatioK) { builder.AddInt(611, aircraftRepairTimeRatioK, 0); }
  /// <summary>
  /// The aircraft doubles use the same zero-default rule as the ship doubles at slots 608 to 610.
  /// </summary>
  public static void AddAircraftRepairTimeRatioA(FlatBufferBuilder builder, double aircraftRepairTimeRatioA) { builder.AddDouble(612, aircraftRepairTimeRatioA, 0.0); }
  public static void AddAircraftRepairTimeRatioX(FlatBufferBuilder builder, double aircraftRepairTimeRatioX) { builder.AddDouble(613, aircraftRepairTimeRatioX, 0.0); }
  public static void AddAircraftRepairTimeRatioY(FlatBufferBuilder builder, double aircraftRepairTimeRatioY) { builder.AddDouble(614, aircraftRepairTimeRatioY, 0.0); }
  /// <summary>
  /// Like every other setter here, this only appends to the builder and returns nothing. Errors
  /// such as a missing open object surface from the builder, not from this method.
  /// </summary>
  public static void AddKillPointValue(FlatBufferBuilder builder, int killPointValue) { builder.AddInt(615, killPointValue, 0); }
  public static void AddBattleNpcResourcePlunderRatio(FlatBufferBuilder builder, int battleNpcResourcePlunderRatio) { builder.AddInt(616, battleNpcResourcePlunderRatio, 0); }
  /// <summary>
  /// Slot 617 is the highest here, so the object must have been started with a field count of at
  /// least 618. Otherwise the builder has no vtable entry to record this field in.
  /// </summary>
  public static void AddDecommissionValue(FlatBufferBuilder builder, int decommissionValue) { builder.AddInt(617, decommissionValue, 0); }
  /// <summary>
  /// EndObject writes a vtable for the fields added since the table was opened and reuses an
  /// identical earlier vtable if the builder already holds one. It then returns the table's
  /// position. Wrapping that position in Offset&lt;ConstInfoData&gt; only types it, so it cannot be
  /// passed where another table's offset is expected.
  /// </summary>
  public static Offset<ConstInfoData> EndConstInfoData(FlatBufferBuilder builder) {
    // After this call the builder has no open object. The returned offset can then be referenced
    // from a parent or passed to FinishConstInfoDataBuffer.
    int o = builder.EndObject();
    return new Offset<ConstInfoData>(o);
  }
  /// <summary>
  /// Finish aligns the buffer and prepends the offset of this table as the root, writing no file
  /// identifier. After this, the builder's bytes form a complete buffer whose root is the given
  /// ConstInfoData, and nothing more should be added to it.
  /// </summary>
  public static void FinishConstInfoDataBuffer(FlatBufferBuilder builder, Offset<ConstInfoData> offset) { builder.Finish(offset.Value); }
};


}
