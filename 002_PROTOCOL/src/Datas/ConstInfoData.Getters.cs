// The accessors of the constant table, written from its Add methods (slot and type) and its loader.
namespace Datas
{
using global::FlatBuffers;

public sealed partial class ConstInfoData : Table {
  /// <summary>
  /// Allocates a fresh ConstInfoData and positions it at the buffer's root table. The buffer must
  /// have been finished with a ConstInfoData root, because the type of the root is never checked.
  /// </summary>
  public static ConstInfoData GetRootAsConstInfoData(ByteBuffer _bb) { return GetRootAsConstInfoData(_bb, new ConstInfoData()); }
  /// <summary>
  /// The root is found by reading the 4-byte offset at the buffer's Position and adding Position to
  /// it. With Position 8 and a stored value of 24, the table starts at byte 32.
  /// </summary>
  public static ConstInfoData GetRootAsConstInfoData(ByteBuffer _bb, ConstInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Stores the table start and buffer that every getter below combines with __offset. Calling it
  /// again re-points the same instance at another table.
  /// </summary>
  public ConstInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// This is slot 0, at vtable offset 4, because the vtable begins with two 2-byte header entries.
  /// Every getter here turns its slot into offset 4 + 2 × slot, adds the returned field offset to
  /// bb_pos, and falls back to the default when __offset gives 0.
  /// </summary>
  public int GuildSendpushInterval { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Offset 6 is slot 1, and the same formula runs through the consecutive offsets that follow.
  /// Each getter's number therefore fixes its slot, and it must match the slot the writer used.
  /// </summary>
  public int GuildSendpushCash { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildSendpushDayCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildSendpushResetTime { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildMemberDonationHourMax { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildMemberDonationUnitMinute { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildBattleReportPagerMax { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildWorkSupportTime { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// This is slot 8, (20 - 4) / 2. Like every int getter here, a value written as 0 and a value
  /// never written both read as 0, so callers cannot tell them apart.
  /// </summary>
  public int PushMessageBlockTimeLimit { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// FleetsDefaultCount and FleetsMaxCount are slots 9 and 10. The getters never compare them, so
  /// any ordering between the two rests on the data alone.
  /// </summary>
  public int FleetsDefaultCount { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FleetsMaxCount { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ScoutFirstAlertLevel { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildChangeFlagGold { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildChangeNameGold { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A long field: 8 bytes read at the field's position, defaulting to 0L when absent. This is slot
  /// 14, (32 - 4) / 2; the next long follows in slot 15.
  /// </summary>
  public long GuildDevidendConditionContributon { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public long GuildDevidendConditionFund { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Slots 16 to 21 hold the six Stamina values as 4-byte ints.
  /// </summary>
  public int StaminaSailingForMonsterAttack { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StaminaSailingForMonsterRallying { get { int o = __offset(38); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StaminaSailingForScouting { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StaminaSailingForTrading { get { int o = __offset(42); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StaminaSailingForNpcAttack { get { int o = __offset(44); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StaminaSailingForNpcAirstrike { get { int o = __offset(46); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Battlepower values run from slot 22 (offset 48) to slot 62 (offset 128), and all are ints
  /// read the same way.
  /// </summary>
  public int BattlepowerUnitAttack { get { int o = __offset(48); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerUnitDefense { get { int o = __offset(50); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerUnitHealth { get { int o = __offset(52); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerUnitArmored { get { int o = __offset(54); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerUnitTank { get { int o = __offset(56); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerUnitArtillery { get { int o = __offset(58); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipGunpowertoship { get { int o = __offset(60); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipGunpowertotroop { get { int o = __offset(62); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipGunpowertoaircraft { get { int o = __offset(64); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipArmor { get { int o = __offset(66); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipDuability { get { int o = __offset(68); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipTurn { get { int o = __offset(70); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipLuck { get { int o = __offset(72); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipPirate { get { int o = __offset(74); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipAccuracy { get { int o = __offset(76); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipGunpowder { get { int o = __offset(78); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipCriticalAttack { get { int o = __offset(80); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipSkillGauge { get { int o = __offset(82); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipDestroyer { get { int o = __offset(84); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipFrigate { get { int o = __offset(86); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerShipSubmarine { get { int o = __offset(88); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// BattlepowerMissileAttack is in slot 43, (90 - 4) / 2, between the ship and squadron runs of
  /// slots.
  /// </summary>
  public int BattlepowerMissileAttack { get { int o = __offset(90); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronGunpowertoship { get { int o = __offset(92); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronGunpowertotroop { get { int o = __offset(94); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronGunpowertoaircraft { get { int o = __offset(96); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronArmor { get { int o = __offset(98); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronDuability { get { int o = __offset(100); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronTurn { get { int o = __offset(102); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronCritical { get { int o = __offset(104); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slots 51 to 53 hold the squadron Toaircraft, Toship and Toland ratios, returned as plain ints.
  /// </summary>
  public int BattlepowerSquadronToaircraftRatio { get { int o = __offset(106); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronToshipRatio { get { int o = __offset(108); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronTolandRatio { get { int o = __offset(110); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The four class ratios occupy slots 54 to 57. Like every getter here, they return the stored
  /// int unchanged, so any scaling is the caller's job.
  /// </summary>
  public int BattlepowerSquadronNormalClassRatio { get { int o = __offset(112); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronRareClassRatio { get { int o = __offset(114); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronEpicClassRatio { get { int o = __offset(116); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerSquadronLegendClassRatio { get { int o = __offset(118); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The carrier Battlepower values fill slots 58 to 62 and close the Battlepower run.
  /// </summary>
  public int BattlepowerCarrierSquadronCapacity { get { int o = __offset(120); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerCarrierArmyCapacity { get { int o = __offset(122); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerCarrierShipCapacity { get { int o = __offset(124); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerCarrierDuability { get { int o = __offset(126); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattlepowerCarrierInterceptionMissile { get { int o = __offset(128); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The UserInit values occupy slots 63 to 68, that is, (130 - 4) / 2 through (140 - 4) / 2.
  /// </summary>
  public int UserInitFood { get { int o = __offset(130); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UserInitIron { get { int o = __offset(132); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UserInitOil { get { int o = __offset(134); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UserInitSilver { get { int o = __offset(136); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UserInitGold { get { int o = __offset(138); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UserInitRampartDurability { get { int o = __offset(140); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// AiAngerMax and AiFearMax are slots 69 and 70. Nothing here ties either of them to a current
  /// value.
  /// </summary>
  public int AiAngerMax { get { int o = __offset(142); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AiFearMax { get { int o = __offset(144); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ConstructionQueueGold { get { int o = __offset(146); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ConstructionQueueTime { get { int o = __offset(148); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The speed values in slots 73 to 75 are ints, and any unit conversion happens outside these
  /// getters.
  /// </summary>
  public int SpeedSail { get { int o = __offset(150); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpeedScout { get { int o = __offset(152); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpeedShipNormalMonster { get { int o = __offset(154); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A long read as 8 bytes from slot 76. ArtilleryDamageRatioToTroop1 further down reads its own
  /// int in slot 105, so the two never share storage.
  /// </summary>
  public long ArtilleryDamageRatioToTroop { get { int o = __offset(156); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slots 77 and 78 are also longs, so the writer must store them as 8-byte values for the read
  /// width to match.
  /// </summary>
  public long ShippowerRatioToTroop1phase { get { int o = __offset(158); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ShippowerRatioToTroop3phase { get { int o = __offset(160); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The four ResourceValue...PerGold ints are slots 79 to 82, and TimeValuePerGold is slot 83.
  /// </summary>
  public int ResourceValueFoodPerGold { get { int o = __offset(162); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ResourceValueIronPerGold { get { int o = __offset(164); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ResourceValueOilPerGold { get { int o = __offset(166); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ResourceValueSilverPerGold { get { int o = __offset(168); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TimeValuePerGold { get { int o = __offset(170); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// FreeBuildTime and ResourceDefaultGatherSpeed are slots 84 and 85.
  /// </summary>
  public int FreeBuildTime { get { int o = __offset(172); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ResourceDefaultGatherSpeed { get { int o = __offset(174); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The forward, middle and backward focus ratios are slots 86 to 88, and the two aircraft focus
  /// ratios follow in slots 89 and 90.
  /// </summary>
  public int FocusToForwardRatio { get { int o = __offset(176); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FocusToMiddleRatio { get { int o = __offset(178); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FocusToBackwardRatio { get { int o = __offset(180); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AircraftFocusToForwardRatio { get { int o = __offset(182); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AircraftFocusToBackwardRatio { get { int o = __offset(184); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int NeedGunpowderCount { get { int o = __offset(186); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// This RepairingFeesRate is a long in slot 92, while CarrierInfoData has a double of the same
  /// name. They belong to different tables and are read with different types.
  /// </summary>
  public long RepairingFeesRate { get { int o = __offset(188); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long PureDamageRatio { get { int o = __offset(190); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The six crafting tiers are slots 94 to 99, followed by the disassemble minimum and maximum in
  /// slots 100 and 101. Nothing here checks that the minimum does not exceed the maximum.
  /// </summary>
  public int WorkshopCraftingRatioTier1 { get { int o = __offset(192); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int WorkshopCraftingRatioTier2 { get { int o = __offset(194); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int WorkshopCraftingRatioTier3 { get { int o = __offset(196); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int WorkshopCraftingRatioTier4 { get { int o = __offset(198); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int WorkshopCraftingRatioTier5 { get { int o = __offset(200); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int WorkshopCraftingRatioTier6 { get { int o = __offset(202); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int WorkshopDisassembleMinRatio { get { int o = __offset(204); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int WorkshopDisassembleMaxRatio { get { int o = __offset(206); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The three UserUnitConsumeFood values are slots 102 to 104.
  /// </summary>
  public int UserUnitConsumeFoodGroupCount { get { int o = __offset(208); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UserUnitConsumeFoodInmemInterval { get { int o = __offset(210); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UserUnitConsumeFoodDbInterval { get { int o = __offset(212); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ArtilleryDamageRatioToTroop1 { get { int o = __offset(214); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The three TroopTo ratios are slots 106 to 108, right after the int
  /// ArtilleryDamageRatioToTroop1 in slot 105.
  /// </summary>
  public int TroopToArmoredRatio { get { int o = __offset(216); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TroopToTankRatio { get { int o = __offset(218); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TroopToArtilleryRatio { get { int o = __offset(220); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// DefenseValueRatio is a long in slot 109, (222 - 4) / 2. It is 8 bytes wide while the
  /// neighbouring fields are 4, and this works because each field is found through the vtable
  /// rather than by its neighbours.
  /// </summary>
  public long DefenseValueRatio { get { int o = __offset(222); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The two Lighthouse values are slots 110 and 111.
  /// </summary>
  public int LighthouseMaxRewardboxCount { get { int o = __offset(224); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int LighthouseRewardFixedtime { get { int o = __offset(226); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// FleetsSinkRate and ProductConsumeTime are slots 112 and 113.
  /// </summary>
  public int FleetsSinkRate { get { int o = __offset(228); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ProductConsumeTime { get { int o = __offset(230); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The three TradeAi values are slots 114 to 116.
  /// </summary>
  public int TradeAiTime { get { int o = __offset(232); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradeAiCount { get { int o = __offset(234); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradeAiMinLoadage { get { int o = __offset(236); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Tradecity values run from slot 117 (offset 238) to slot 123 (offset 250).
  /// </summary>
  public int TradecityConsumeProductRate { get { int o = __offset(238); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradecityGrowRate { get { int o = __offset(240); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradecityAveragePopulation { get { int o = __offset(242); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradecityItemProfitRate { get { int o = __offset(244); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradecityCaptureKeepMinute { get { int o = __offset(246); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradecityStatCaptureCount { get { int o = __offset(248); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradecityStatCaptureHour { get { int o = __offset(250); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Shipcrew values take slots 124 to 130. The begin/end and min/max pairs are read
  /// independently, with no range check between them.
  /// </summary>
  public int ShipcrewRewardUpgradePointBegin { get { int o = __offset(252); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipcrewRewardUpgradePointEnd { get { int o = __offset(254); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipcrewPlaytime { get { int o = __offset(256); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipcrewCooltime { get { int o = __offset(258); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipcrewHidetime { get { int o = __offset(260); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipcrewMin { get { int o = __offset(262); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipcrewMax { get { int o = __offset(264); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Trade values continue in slots 131 to 139. TradePopulationMin and TradePopulationMax, in
  /// slots 135 and 136, are not compared here.
  /// </summary>
  public int TradeImmigrationCityCount { get { int o = __offset(266); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradeImmigrationTime { get { int o = __offset(268); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradeFluctuateIndex { get { int o = __offset(270); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradeLogIndex { get { int o = __offset(272); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradePopulationMin { get { int o = __offset(274); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradePopulationMax { get { int o = __offset(276); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradeExpectIndex { get { int o = __offset(278); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradeExpectCheckHour { get { int o = __offset(280); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradePublicQuotesRefreshTime { get { int o = __offset(282); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// HarvestMinRatio is slot 140.
  /// </summary>
  public int HarvestMinRatio { get { int o = __offset(284); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The two GambleDice values are slots 141 and 142.
  /// </summary>
  public int GambleDiceDealchanceNormal { get { int o = __offset(286); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GambleDiceDealchanceGold { get { int o = __offset(288); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// SystembuffMealplace is slot 143.
  /// </summary>
  public int SystembuffMealplace { get { int o = __offset(290); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// SailOpenQuestKind and SailOpenCastleLevel are slots 144 and 145, each defaulting to 0 when
  /// absent.
  /// </summary>
  public int SailOpenQuestKind { get { int o = __offset(292); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SailOpenCastleLevel { get { int o = __offset(294); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Five GuildBuildCount values are slots 146 to 150. GuildBuildCountMine and GuildBuildCountRadar
  /// sit much later, in slots 425 and 426.
  /// </summary>
  public int GuildBuildCountFortress { get { int o = __offset(296); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildBuildCountBuoy { get { int o = __offset(298); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildBuildCountCannon { get { int o = __offset(300); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildBuildCountDepot { get { int o = __offset(302); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildBuildCountRampart { get { int o = __offset(304); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The two damaged ratios are slots 151 and 152.
  /// </summary>
  public int GuildBuildDamagedRatio { get { int o = __offset(306); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildBuildAbsoluteDamagedRatio { get { int o = __offset(308); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The guild member, news and acting-power values run from slot 153 (offset 310) to slot 158
  /// (offset 320).
  /// </summary>
  public int GuildMemberMaximum { get { int o = __offset(310); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildNewsExpiryDate { get { int o = __offset(312); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildNewsRewardMax { get { int o = __offset(314); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildNewsRewardResetHour { get { int o = __offset(316); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildBuildAttackActingpower { get { int o = __offset(318); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildWallAttackActingpower { get { int o = __offset(320); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// AssaultActivetimeSec and AssaultCooltimeSec are slots 159 and 160.
  /// </summary>
  public int AssaultActivetimeSec { get { int o = __offset(322); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AssaultCooltimeSec { get { int o = __offset(324); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slots 161 to 163 hold EmpireEventRewardCooltime and the two EventStartQuest values.
  /// </summary>
  public int EmpireEventRewardCooltime { get { int o = __offset(326); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventStartQuestShipcrew { get { int o = __offset(328); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventStartQuestEmpirefleets { get { int o = __offset(330); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// ShipSaleOpenQuestKind and ShipSaleOpenCastleLevel are slots 164 and 165.
  /// </summary>
  public int ShipSaleOpenQuestKind { get { int o = __offset(332); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipSaleOpenCastleLevel { get { int o = __offset(334); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The two Marygold counts are slots 166 and 167.
  /// </summary>
  public int MarygoldRewardQuestCount { get { int o = __offset(336); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MarygoldProgressQuestCount { get { int o = __offset(338); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Strikelicense values alternate between count and probability. The unnumbered pair is in
  /// slots 168 and 169, followed by one pair for each suffix from 1 to 6, ending in slots 180 and
  /// 181.
  /// </summary>
  public int StrikelicenseCountRevise { get { int o = __offset(340); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseProbRevise { get { int o = __offset(342); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseCountRevise1 { get { int o = __offset(344); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseProbRevise1 { get { int o = __offset(346); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseCountRevise2 { get { int o = __offset(348); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseProbRevise2 { get { int o = __offset(350); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseCountRevise3 { get { int o = __offset(352); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseProbRevise3 { get { int o = __offset(354); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseCountRevise4 { get { int o = __offset(356); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseProbRevise4 { get { int o = __offset(358); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseCountRevise5 { get { int o = __offset(360); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseProbRevise5 { get { int o = __offset(362); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseCountRevise6 { get { int o = __offset(364); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikelicenseProbRevise6 { get { int o = __offset(366); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// MonsterItemdropFixRate is slot 182.
  /// </summary>
  public int MonsterItemdropFixRate { get { int o = __offset(368); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// GuildSilverPercent is slot 183, at offset 370, the last of the run of consecutive offsets that
  /// began at 4.
  /// </summary>
  public int GuildSilverPercent { get { int o = __offset(370); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The offsets jump from 370 to 750 here, so this long is read from slot 373, (750 - 4) / 2. A
  /// buffer whose vtable stops before that slot returns 0L.
  /// </summary>
  public long CaveStorageBuffId1 { get { int o = __offset(750); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// CaveStorageBuffId2 is another long, in slot 374.
  /// </summary>
  public long CaveStorageBuffId2 { get { int o = __offset(752); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Slots 375 to 377 are ints.
  /// </summary>
  public int GuildgiftAllVipLevel { get { int o = __offset(754); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildAttendancetimeRequsetLimit { get { int o = __offset(756); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TophyboxSomeoneGetMax { get { int o = __offset(758); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A 2-byte short in slot 378, (760 - 4) / 2, read with GetShort and defaulting to 0. The vtable
  /// step stays 2 whatever the field's width.
  /// </summary>
  public short UserInitImageid { get { int o = __offset(760); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// ShipcrewExtendPlaytime is slot 379.
  /// </summary>
  public int ShipcrewExtendPlaytime { get { int o = __offset(762); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads slot 380, which is a different slot from ShipSaleOpenCastleLevel in slot 165, so the two
  /// getters can return different values from the same buffer.
  /// </summary>
  public int ShipSaleOpenCastleLevell { get { int o = __offset(764); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slots 381 to 384 are ints.
  /// </summary>
  public int AutoBattleMonsterSearchRange { get { int o = __offset(766); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterDelBattleStateTime { get { int o = __offset(768); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MailEventMissionCount { get { int o = __offset(770); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RetentionPushLevel { get { int o = __offset(772); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The five Comradeship values are consecutive ints in slots 385 to 389.
  /// </summary>
  public int ComradeshipPointSupport { get { int o = __offset(774); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ComradeshipPointDefense { get { int o = __offset(776); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ComradeshipPointAttack { get { int o = __offset(778); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ComradeshipPointSupplies { get { int o = __offset(780); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ComradeshipPointRate { get { int o = __offset(782); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// FleetsCarrierMaxCount is slot 390 and AircraftDurabilityDebuffRate is slot 391.
  /// </summary>
  public int FleetsCarrierMaxCount { get { int o = __offset(784); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AircraftDurabilityDebuffRate { get { int o = __offset(786); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The property form allocates a new IntTriple on every read, while the Get overload below reuses
  /// one supplied by the caller.
  /// </summary>
  public IntTriple FocusDestroyerToShipRatio { get { return GetFocusDestroyerToShipRatio(new IntTriple()); } }
  /// <summary>
  /// IntTriple is a struct stored inline in this table, so obj is set at the field's own position
  /// with no offset to follow. The slot is 392, (788 - 4) / 2, and null is returned when it is
  /// absent.
  /// </summary>
  public IntTriple GetFocusDestroyerToShipRatio(IntTriple obj) { int o = __offset(788); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntTriple FocusFrigateToShipRatio { get { return GetFocusFrigateToShipRatio(new IntTriple()); } }
  public IntTriple GetFocusFrigateToShipRatio(IntTriple obj) { int o = __offset(790); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntTriple FocusSubmarineToShipRatio { get { return GetFocusSubmarineToShipRatio(new IntTriple()); } }
  public IntTriple GetFocusSubmarineToShipRatio(IntTriple obj) { int o = __offset(792); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>
  /// The three focus and three damage IntTriple fields fill slots 392 to 397. Each returns null
  /// rather than a zeroed triple when absent, so callers must check before reading its members.
  /// </summary>
  public IntTriple DamageDestroyerToShipRatio { get { return GetDamageDestroyerToShipRatio(new IntTriple()); } }
  public IntTriple GetDamageDestroyerToShipRatio(IntTriple obj) { int o = __offset(794); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntTriple DamageFrigateToShipRatio { get { return GetDamageFrigateToShipRatio(new IntTriple()); } }
  public IntTriple GetDamageFrigateToShipRatio(IntTriple obj) { int o = __offset(796); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntTriple DamageSubmarineToShipRatio { get { return GetDamageSubmarineToShipRatio(new IntTriple()); } }
  public IntTriple GetDamageSubmarineToShipRatio(IntTriple obj) { int o = __offset(798); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>
  /// The four BattleDefaultTurnPhase values are slots 398 to 401.
  /// </summary>
  public int BattleDefaultTurnPhase1 { get { int o = __offset(800); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattleDefaultTurnPhase2 { get { int o = __offset(802); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattleDefaultTurnPhase3 { get { int o = __offset(804); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BattleDefaultTurnPhaseCarrier { get { int o = __offset(806); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// PreemptiveBattleTurnRepeatCount is slot 402.
  /// </summary>
  public int PreemptiveBattleTurnRepeatCount { get { int o = __offset(808); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Bombing ratios in slots 403 to 407 are plain ints. BombingCarrierToArmyRatio and
  /// BombingCarrierToShipRatio come later, in slots 427 and 428.
  /// </summary>
  public int BombingCarrierToCarrierRatio { get { int o = __offset(810); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BombingAircraftToshipRatio { get { int o = __offset(812); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BombingShipToaircraftRatio { get { int o = __offset(814); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BombingAircraftToagmRatio { get { int o = __offset(816); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BombingAgmToaircraftRatio { get { int o = __offset(818); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The GuildSupply values are split: slots 408 to 410 here, and the four GuildSupply...Per values
  /// in slots 416 to 419.
  /// </summary>
  public int GuildSupplyCommission { get { int o = __offset(820); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpeedGuildSupply { get { int o = __offset(822); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildSupplyRestarttime { get { int o = __offset(824); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// DefeatedTroopDamageRatio is slot 411.
  /// </summary>
  public int DefeatedTroopDamageRatio { get { int o = __offset(826); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Airstrike care time and its two percent levels are slots 412 to 414.
  /// </summary>
  public int AirstrikeDefenceFailCareTime { get { int o = __offset(828); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AirstrikeDefenceFailCarePercentLevel1 { get { int o = __offset(830); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AirstrikeDefenceFailCarePercentLevel2 { get { int o = __offset(832); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// AircraftActingpowerValuePerAGold is slot 415.
  /// </summary>
  public int AircraftActingpowerValuePerAGold { get { int o = __offset(834); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildSupplyFoodPer { get { int o = __offset(836); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildSupplyIronPer { get { int o = __offset(838); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildSupplyOilPer { get { int o = __offset(840); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildSupplySilverPer { get { int o = __offset(842); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// DefeatedCarrierTroopRatio X, Y and K are three separate ints in slots 420 to 422 rather than
  /// one struct, so each is read and defaulted to 0 on its own.
  /// </summary>
  public int DefeatedCarrierTroopRatioX { get { int o = __offset(844); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DefeatedCarrierTroopRatioY { get { int o = __offset(846); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DefeatedCarrierTroopRatioK { get { int o = __offset(848); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// ArmyAutoOrganizationTierLimit and CarrierDeployNearDistance are slots 423 and 424.
  /// </summary>
  public int ArmyAutoOrganizationTierLimit { get { int o = __offset(850); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CarrierDeployNearDistance { get { int o = __offset(852); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildBuildCountMine { get { int o = __offset(854); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildBuildCountRadar { get { int o = __offset(856); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BombingCarrierToArmyRatio { get { int o = __offset(858); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BombingCarrierToShipRatio { get { int o = __offset(860); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Blackmarket values are slots 429 to 435, all ints.
  /// </summary>
  public int BlackmarketNpcComeCycle { get { int o = __offset(862); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BlackmarketNpcComeProbability { get { int o = __offset(864); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BlackmarketNpcStayTime { get { int o = __offset(866); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BlackmarketNpcLeaveTime { get { int o = __offset(868); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BlackmarketNpcChangeDisplay { get { int o = __offset(870); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BlackmarketNpcPicCycle { get { int o = __offset(872); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BlackmarketTradecityTipProbability { get { int o = __offset(874); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// ShipCostChangeName and DropboxPlaneSpeed are slots 436 and 437.
  /// </summary>
  public int ShipCostChangeName { get { int o = __offset(876); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DropboxPlaneSpeed { get { int o = __offset(878); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// DropboxPlaneStart and DropboxPlaneEnd are inline IntTriple structs in slots 438 and 439, read
  /// the same way as the focus triples.
  /// </summary>
  public IntTriple DropboxPlaneStart { get { return GetDropboxPlaneStart(new IntTriple()); } }
  public IntTriple GetDropboxPlaneStart(IntTriple obj) { int o = __offset(880); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntTriple DropboxPlaneEnd { get { return GetDropboxPlaneEnd(new IntTriple()); } }
  public IntTriple GetDropboxPlaneEnd(IntTriple obj) { int o = __offset(882); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>
  /// A short in slot 440, between the plane triples and the coordinate triples.
  /// </summary>
  public short DropboxDelayCount { get { int o = __offset(884); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Coordinate points 01 to 05 are IntTriple slots 441 to 445, and drop speed points 01 to 05 are
  /// int slots 446 to 450.
  /// </summary>
  public IntTriple DropboxCoordinatePoint01 { get { return GetDropboxCoordinatePoint01(new IntTriple()); } }
  public IntTriple GetDropboxCoordinatePoint01(IntTriple obj) { int o = __offset(886); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntTriple DropboxCoordinatePoint02 { get { return GetDropboxCoordinatePoint02(new IntTriple()); } }
  public IntTriple GetDropboxCoordinatePoint02(IntTriple obj) { int o = __offset(888); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntTriple DropboxCoordinatePoint03 { get { return GetDropboxCoordinatePoint03(new IntTriple()); } }
  public IntTriple GetDropboxCoordinatePoint03(IntTriple obj) { int o = __offset(890); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntTriple DropboxCoordinatePoint04 { get { return GetDropboxCoordinatePoint04(new IntTriple()); } }
  public IntTriple GetDropboxCoordinatePoint04(IntTriple obj) { int o = __offset(892); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntTriple DropboxCoordinatePoint05 { get { return GetDropboxCoordinatePoint05(new IntTriple()); } }
  public IntTriple GetDropboxCoordinatePoint05(IntTriple obj) { int o = __offset(894); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>
  /// Slot 446 is the first of the five drop speed ints.
  /// </summary>
  public int DropboxDropspeedPoint01 { get { int o = __offset(896); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DropboxDropspeedPoint02 { get { int o = __offset(898); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DropboxDropspeedPoint03 { get { int o = __offset(900); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DropboxDropspeedPoint04 { get { int o = __offset(902); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DropboxDropspeedPoint05 { get { int o = __offset(904); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A 4-byte float in slot 451. The default (float)0.0 is the same zero as 0.0f.
  /// </summary>
  public float DropboxDropTimeInterval { get { int o = __offset(906); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0; } }
  /// <summary>
  /// DropboxDropTimeTerm is an int in slot 452, read with a different type from the float just
  /// above.
  /// </summary>
  public int DropboxDropTimeTerm { get { int o = __offset(908); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Each ArmyHospitalDeathRate value is an inline IntPair, in slots 453 to 465. The property form
  /// allocates, while the Get overload reuses the caller's instance.
  /// </summary>
  public IntPair ArmyHospitalDeathRateNormalOffense { get { return GetArmyHospitalDeathRateNormalOffense(new IntPair()); } }
  /// <summary>
  /// Passing the same IntPair to successive Get calls re-points it each time, so values read from
  /// an earlier call must be copied out first.
  /// </summary>
  public IntPair GetArmyHospitalDeathRateNormalOffense(IntPair obj) { int o = __offset(910); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateNormalDefenseSuccess { get { return GetArmyHospitalDeathRateNormalDefenseSuccess(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateNormalDefenseSuccess(IntPair obj) { int o = __offset(912); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateNormalDefenseFailure { get { return GetArmyHospitalDeathRateNormalDefenseFailure(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateNormalDefenseFailure(IntPair obj) { int o = __offset(914); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateAirstrikeDefenseSuccess { get { return GetArmyHospitalDeathRateAirstrikeDefenseSuccess(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateAirstrikeDefenseSuccess(IntPair obj) { int o = __offset(916); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateAirstrikeDefenseFailure { get { return GetArmyHospitalDeathRateAirstrikeDefenseFailure(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateAirstrikeDefenseFailure(IntPair obj) { int o = __offset(918); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateMonster { get { return GetArmyHospitalDeathRateMonster(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateMonster(IntPair obj) { int o = __offset(920); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateResourcesislandVsuser { get { return GetArmyHospitalDeathRateResourcesislandVsuser(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateResourcesislandVsuser(IntPair obj) { int o = __offset(922); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateResourcesislandVsnpc { get { return GetArmyHospitalDeathRateResourcesislandVsnpc(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateResourcesislandVsnpc(IntPair obj) { int o = __offset(924); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateCitywar { get { return GetArmyHospitalDeathRateCitywar(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateCitywar(IntPair obj) { int o = __offset(926); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateCarrierDefenseSuccess { get { return GetArmyHospitalDeathRateCarrierDefenseSuccess(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateCarrierDefenseSuccess(IntPair obj) { int o = __offset(928); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateCarrierDefenseFailure { get { return GetArmyHospitalDeathRateCarrierDefenseFailure(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateCarrierDefenseFailure(IntPair obj) { int o = __offset(930); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateCarrierstrikeDeffenseSuccess { get { return GetArmyHospitalDeathRateCarrierstrikeDeffenseSuccess(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateCarrierstrikeDeffenseSuccess(IntPair obj) { int o = __offset(932); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair ArmyHospitalDeathRateCarrierstrikeDeffenseFailure { get { return GetArmyHospitalDeathRateCarrierstrikeDeffenseFailure(new IntPair()); } }
  public IntPair GetArmyHospitalDeathRateCarrierstrikeDeffenseFailure(IntPair obj) { int o = __offset(934); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>
  /// CarrierDefeatEffectDuration is slot 466.
  /// </summary>
  public int CarrierDefeatEffectDuration { get { int o = __offset(936); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// ManualBattleEndTime is read as a float in slot 467, while ManualBattleAutoEndtime is an int in
  /// slot 468, so the writer must use the matching type for each.
  /// </summary>
  public float ManualBattleEndTime { get { int o = __offset(938); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0; } }
  public int ManualBattleAutoEndtime { get { int o = __offset(940); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The two MonsterBattle durability decreases are slots 469 and 470.
  /// </summary>
  public int MonsterBattleDefeatDecreaseDurability { get { int o = __offset(942); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterBattleVictoryDecreaseDurability { get { int o = __offset(944); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The three skill gauge values are slots 471 to 473. Nothing here checks them against one
  /// another.
  /// </summary>
  public int ShipDamagedSkillGaugeMax { get { int o = __offset(946); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipDamagedSkillGaugeRatio { get { int o = __offset(948); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipSkillGaugeMax { get { int o = __offset(950); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slots 474 to 476 are ints.
  /// </summary>
  public int ShipReparingAddtimeRatio { get { int o = __offset(952); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RecoveryShipPositionindex { get { int o = __offset(954); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AttackMultipleTargetMaxCount { get { int o = __offset(956); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// These are shorts in slots 477 and 479, on either side of the int regen interval in slot 478.
  /// GetShort reads 2 bytes, so these two must be written as 2-byte values.
  /// </summary>
  public short MonsterNaviFreeCountMax { get { int o = __offset(958); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int MonsterNaviFreeRegenInterval { get { int o = __offset(960); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short MonsterNaviFreeRegenCount { get { int o = __offset(962); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// The two navigation gold costs are slots 480 and 481.
  /// </summary>
  public int MonsterNaviCostGold { get { int o = __offset(964); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterNaviCostAddGold { get { int o = __offset(966); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// MonsterBattleNoPenaltyMaxLevel is slot 482.
  /// </summary>
  public int MonsterBattleNoPenaltyMaxLevel { get { int o = __offset(968); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// BuildingBunkerSlotMax and BaseBunkerOpenSlot are slots 483 and 484. Nothing here keeps the
  /// open count within the maximum.
  /// </summary>
  public int BuildingBunkerSlotMax { get { int o = __offset(970); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BaseBunkerOpenSlot { get { int o = __offset(972); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Tutorial bounds come as min/max pairs in slots 485 to 488, each read without checking min
  /// against max.
  /// </summary>
  public int TutorialMonsterNaviBlockLevelMin { get { int o = __offset(974); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TutorialMonsterNaviBlockLevelMax { get { int o = __offset(976); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TutorialFindCellNearToEnemyMin { get { int o = __offset(978); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TutorialFindCellNearToEnemyMax { get { int o = __offset(980); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// TutorialMonsterLevel and MonsterNaviBlockLevelMax are slots 489 and 490.
  /// </summary>
  public int TutorialMonsterLevel { get { int o = __offset(982); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterNaviBlockLevelMax { get { int o = __offset(984); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The two GuildSupport counts and UnionRecruitMemberCountMax are slots 491 to 493.
  /// </summary>
  public int GuildSupportShipCount { get { int o = __offset(986); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildSupportAircraftCount { get { int o = __offset(988); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UnionRecruitMemberCountMax { get { int o = __offset(990); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The two ResourceUnlockLevel values are slots 494 and 495.
  /// </summary>
  public int ResourceUnlockLevelOil { get { int o = __offset(992); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ResourceUnlockLevelSilver { get { int o = __offset(994); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slots 496 to 500 are ints.
  /// </summary>
  public int TutorialUnlockLevelSkill { get { int o = __offset(996); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CitywarEndIntervalMax { get { int o = __offset(998); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RepairFreeTime { get { int o = __offset(1000); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CitywarRepairFeeDiscountRate { get { int o = __offset(1002); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AirstrikeUnlockLevel { get { int o = __offset(1004); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The three CitywarMessageNoticeFinish values are slots 501 to 503.
  /// </summary>
  public int CitywarMessageNoticeFinish1st { get { int o = __offset(1006); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CitywarMessageNoticeFinish2nd { get { int o = __offset(1008); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CitywarMessageNoticeFinish3rd { get { int o = __offset(1010); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// TradecityPriceRefresh and LordskillUnlockLevel are slots 504 and 505.
  /// </summary>
  public int TradecityPriceRefresh { get { int o = __offset(1012); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int LordskillUnlockLevel { get { int o = __offset(1014); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The four CapacityValue ints are slots 506 to 509.
  /// </summary>
  public int CapacityValueFood { get { int o = __offset(1016); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CapacityValueIron { get { int o = __offset(1018); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CapacityValueOil { get { int o = __offset(1020); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CapacityValueSilver { get { int o = __offset(1022); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A single byte in slot 510. A 1-byte field still advances the vtable offset by 2, because that
  /// step is the size of a vtable entry. An absent value reads as 0, so only a stored nonzero byte
  /// differs from the default.
  /// </summary>
  public byte ContentActiveResourceSupport { get { int o = __offset(1024); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// ContentActiveComradeship is the second byte field, in slot 511.
  /// </summary>
  public byte ContentActiveComradeship { get { int o = __offset(1026); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// The Eventcenter trade values are slots 512 to 516. The sell price minimum and maximum in slots
  /// 513 and 514 are read without being compared.
  /// </summary>
  public int EventcenterTradePointStandards { get { int o = __offset(1028); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventcenterTradeSellPriceMin { get { int o = __offset(1030); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventcenterTradeSellPriceMax { get { int o = __offset(1032); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventcenterTradeSellPriceRefresh { get { int o = __offset(1034); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventcenterTradeItemUse { get { int o = __offset(1036); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// CarrierUnlockLevel, CarrierUnlockTalk and the three construct steps fill slots 517 to 521.
  /// </summary>
  public int CarrierUnlockLevel { get { int o = __offset(1038); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CarrierUnlockTalk { get { int o = __offset(1040); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CarrierConstructStep01 { get { int o = __offset(1042); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CarrierConstructStep02 { get { int o = __offset(1044); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CarrierConstructStep03 { get { int o = __offset(1046); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// MonsterQuestFreePassCastleLevel is slot 522.
  /// </summary>
  public int MonsterQuestFreePassCastleLevel { get { int o = __offset(1048); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Castle values in slots 523 to 528 end the table.
  /// </summary>
  public int CastleExtinguishCost { get { int o = __offset(1050); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CastleRepairCost { get { int o = __offset(1052); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CastleRepairCooltime { get { int o = __offset(1054); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CastleRepairRecovery { get { int o = __offset(1056); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CastleBigFireTick { get { int o = __offset(1058); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 528, (1060 - 4) / 2, is the highest slot read here, so a vtable with fewer slots makes
  /// CastleFireTick return 0.
  /// </summary>
  public int CastleFireTick { get { int o = __offset(1060); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
};
}
