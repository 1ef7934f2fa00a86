/*
 * Defines six FlatBuffers tables for a game protocol (member recommendation points, squadrons,
 * squadron stamina, aircraft, carrier freight and carriers), and every field in them is a scalar.
 * Reading starts with GetRootAs…, which finds the table in a ByteBuffer. After that, each property
 * looks its field up in the table's vtable and returns 0 when the field is absent. Writing uses a
 * FlatBufferBuilder, either through one Create… call or through Start…, any Add… calls and End…,
 * in that order. The slot number each Add method uses must stay paired with the vtable offset its
 * getter reads, because writer and reader both locate data only by that number.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

// 멤버 추천 포인트 정보
public sealed class MEMBER_RECOMMEND_POINT_INFO : Table {
  /// <summary>
  /// Allocates a new wrapper on every call. Code that decodes many buffers can call the overload
  /// below and reuse one instance.
  /// </summary>
  public static MEMBER_RECOMMEND_POINT_INFO GetRootAsMEMBER_RECOMMEND_POINT_INFO(ByteBuffer _bb) { return GetRootAsMEMBER_RECOMMEND_POINT_INFO(_bb, new MEMBER_RECOMMEND_POINT_INFO()); }
  /// <summary>
  /// The buffer's current Position must point at the root's 32-bit offset, and that offset is
  /// counted from Position. For example, a value of 16 read at Position 8 puts the table at 24. The
  /// passed obj is re-pointed and returned, so any earlier view held through it now reads the new
  /// buffer.
  /// </summary>
  public static MEMBER_RECOMMEND_POINT_INFO GetRootAsMEMBER_RECOMMEND_POINT_INFO(ByteBuffer _bb, MEMBER_RECOMMEND_POINT_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Stores only the table start and the buffer. Every property reads its bytes on demand, so the
  /// buffer must stay unchanged while this view is in use.
  /// </summary>
  public MEMBER_RECOMMEND_POINT_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  // 멤버 ID
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 길드 ID
  public long GuildID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 주간 시작 시간
  public long WeeklyStartTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 일간 시작 시간
  public long DailyStartTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 멤버 등급
  public byte MemberRank { get { int o = __offset(12); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  // 출석 수 포인트
  public short AttendancePoint { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  // 게임 접속 시간 포인트
  public short PlayTimePoint { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  // 납부 단계 포인트
  public short PayingLevelPoint { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  // 지불액 누계 포인트
  public short BuyPricePoint { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  // 요청 수 포인트
  public short RequireCountPoint { get { int o = __offset(22); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  // 출석 수
  public long AttendanceCount { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 게임 접속 시간
  public long PlayTimeCount { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 지불액 누계
  public long BuyPriceCount { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 요청 수량
  public long RequireCount { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Builds the whole table in one call. Any argument left at 0 equals the field default, and
  /// unless the builder forces defaults it is not written at all. The reader then finds it absent
  /// and returns 0.
  /// </summary>
  public static Offset<MEMBER_RECOMMEND_POINT_INFO> CreateMEMBER_RECOMMEND_POINT_INFO(FlatBufferBuilder builder,
      long UserID = 0,
      long GuildID = 0,
      long WeeklyStartTime = 0,
      long DailyStartTime = 0,
      byte MemberRank = 0,
      short AttendancePoint = 0,
      short PlayTimePoint = 0,
      short PayingLevelPoint = 0,
      short BuyPricePoint = 0,
      short RequireCountPoint = 0,
      long AttendanceCount = 0,
      long PlayTimeCount = 0,
      long BuyPriceCount = 0,
      long RequireCount = 0) {
    // Reserves 14 vtable slots, numbered 0 to 13. Each Add slot must stay below this count and
    // match its getter's vtable offset, which is 4 plus twice the slot: RequireCount in slot 13 is
    // read at offset 30.
    builder.StartObject(14);
    // Fields are added largest first: the eight-byte values, then the shorts, then the byte, which
    // keeps alignment padding small. The order of Add calls does not change which slot a value
    // lands in.
    MEMBER_RECOMMEND_POINT_INFO.AddRequireCount(builder, RequireCount);
    MEMBER_RECOMMEND_POINT_INFO.AddBuyPriceCount(builder, BuyPriceCount);
    MEMBER_RECOMMEND_POINT_INFO.AddPlayTimeCount(builder, PlayTimeCount);
    MEMBER_RECOMMEND_POINT_INFO.AddAttendanceCount(builder, AttendanceCount);
    MEMBER_RECOMMEND_POINT_INFO.AddDailyStartTime(builder, DailyStartTime);
    MEMBER_RECOMMEND_POINT_INFO.AddWeeklyStartTime(builder, WeeklyStartTime);
    MEMBER_RECOMMEND_POINT_INFO.AddGuildID(builder, GuildID);
    MEMBER_RECOMMEND_POINT_INFO.AddUserID(builder, UserID);
    // The five point fields are shorts, narrower than the longs above, so they follow after all
    // eight-byte values.
    MEMBER_RECOMMEND_POINT_INFO.AddRequireCountPoint(builder, RequireCountPoint);
    MEMBER_RECOMMEND_POINT_INFO.AddBuyPricePoint(builder, BuyPricePoint);
    MEMBER_RECOMMEND_POINT_INFO.AddPayingLevelPoint(builder, PayingLevelPoint);
    MEMBER_RECOMMEND_POINT_INFO.AddPlayTimePoint(builder, PlayTimePoint);
    MEMBER_RECOMMEND_POINT_INFO.AddAttendancePoint(builder, AttendancePoint);
    // MemberRank is the only one-byte field and goes last, where it needs no padding.
    MEMBER_RECOMMEND_POINT_INFO.AddMemberRank(builder, MemberRank);
    return MEMBER_RECOMMEND_POINT_INFO.EndMEMBER_RECOMMEND_POINT_INFO(builder);
  }

  /// <summary>
  /// Opens the manual path. From here only this table's Add calls may run until End is called, and
  /// no other object may be started in between.
  /// </summary>
  public static void StartMEMBER_RECOMMEND_POINT_INFO(FlatBufferBuilder builder) { builder.StartObject(14); }
  /// <summary>
  /// Slot 0 pairs with the UserID getter's vtable offset 4. The last argument is the default, and a
  /// value equal to it is skipped unless the builder forces defaults.
  /// </summary>
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, (long)UserID, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(1, (long)GuildID, 0); }
  public static void AddWeeklyStartTime(FlatBufferBuilder builder, long WeeklyStartTime) { builder.AddLong(2, (long)WeeklyStartTime, 0); }
  public static void AddDailyStartTime(FlatBufferBuilder builder, long DailyStartTime) { builder.AddLong(3, (long)DailyStartTime, 0); }
  /// <summary>
  /// Stored in slot 4 and read at vtable offset 12 as one unsigned byte, so a rank can only hold 0
  /// to 255.
  /// </summary>
  public static void AddMemberRank(FlatBufferBuilder builder, byte MemberRank) { builder.AddByte(4, (byte)MemberRank, 0); }
  public static void AddAttendancePoint(FlatBufferBuilder builder, short AttendancePoint) { builder.AddShort(5, (short)AttendancePoint, 0); }
  public static void AddPlayTimePoint(FlatBufferBuilder builder, short PlayTimePoint) { builder.AddShort(6, (short)PlayTimePoint, 0); }
  public static void AddPayingLevelPoint(FlatBufferBuilder builder, short PayingLevelPoint) { builder.AddShort(7, (short)PayingLevelPoint, 0); }
  public static void AddBuyPricePoint(FlatBufferBuilder builder, short BuyPricePoint) { builder.AddShort(8, (short)BuyPricePoint, 0); }
  public static void AddRequireCountPoint(FlatBufferBuilder builder, short RequireCountPoint) { builder.AddShort(9, (short)RequireCountPoint, 0); }
  /// <summary>
  /// The four counts use slots 10 to 13, after the five shorts. On read, a count of 0 looks the
  /// same as a field that was never written.
  /// </summary>
  public static void AddAttendanceCount(FlatBufferBuilder builder, long AttendanceCount) { builder.AddLong(10, (long)AttendanceCount, 0); }
  public static void AddPlayTimeCount(FlatBufferBuilder builder, long PlayTimeCount) { builder.AddLong(11, (long)PlayTimeCount, 0); }
  public static void AddBuyPriceCount(FlatBufferBuilder builder, long BuyPriceCount) { builder.AddLong(12, (long)BuyPriceCount, 0); }
  public static void AddRequireCount(FlatBufferBuilder builder, long RequireCount) { builder.AddLong(13, (long)RequireCount, 0); }
  /// <summary>
  /// Closes the table opened by Start and lets the builder write its vtable or share an identical
  /// one. The returned Offset only has meaning in the same builder and must go to Finish or into a
  /// parent table before the buffer is read.
  /// </summary>
  public static Offset<MEMBER_RECOMMEND_POINT_INFO> EndMEMBER_RECOMMEND_POINT_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MEMBER_RECOMMEND_POINT_INFO>(o);
  }
};

// 함대 정보
public sealed class SQUADRON : Table {
  public static SQUADRON GetRootAsSQUADRON(ByteBuffer _bb) { return GetRootAsSQUADRON(_bb, new SQUADRON()); }
  /// <summary>
  /// Reads the 32-bit root offset at Position and adds Position to find the squadron table. It
  /// reuses obj instead of allocating a new wrapper.
  /// </summary>
  public static SQUADRON GetRootAsSQUADRON(ByteBuffer _bb, SQUADRON obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SQUADRON __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  // 함대Id
  public long SquadronID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 함선 그룹 ID
  public long ShipGroupID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 함대의 위치
  public short SquadronPosition { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  // 함대 레벨 (구 Lv)
  public short SquadronLevel { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  // 함재기 종류
  public int AircraftKind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 함재기 숫자
  public int AircraftCount { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 함재기의 체력 %비율 (현재는 함선에서만 함. 시간에 따라 갱신되면 안됨.)
  public int HPRate { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 캐리어 Id
  public long CarrierID { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  //* 전장에 사용되는 스테미너
  public int Stamina { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  //* 스테미너 충전한 시각(이 시각 기준으로 스테미너 충전)
  public long StaminaStartTime { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  //함대의 상태 0:Idle,    1:Deployed,    2:Move,    3:NearMove,  4:Territory  5:Deploying  6:End
  public byte Status { get { int o = __offset(24); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  // 군중 구분 지표
  public int CrowdIndex { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 군중 비율 수치
  public int CrowdValue { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 군중 비율쿼타
  public int CrowdRate { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 소유 영토에 방어병력으로 배치된 위치 0: 기본 값, 1: 위치1, ... 9: 위치9
  public byte TerritoryDefPos { get { int o = __offset(32); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  // 캐리어 방어 병력으로 배치된 위치 0:기본 값, 1: 위치1, ... 9: 위치9
  public byte CarrierDefPos { get { int o = __offset(34); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  /// <summary>
  /// Builds a squadron from 16 scalar fields in one call. Every default is 0, so a squadron with
  /// Status 0, no carrier and neither defence position set stores none of those fields.
  /// </summary>
  public static Offset<SQUADRON> CreateSQUADRON(FlatBufferBuilder builder,
      long SquadronID = 0,
      long ShipGroupID = 0,
      short SquadronPosition = 0,
      short SquadronLevel = 0,
      int AircraftKind = 0,
      int AircraftCount = 0,
      int HPRate = 0,
      long CarrierID = 0,
      int Stamina = 0,
      long StaminaStartTime = 0,
      byte Status = 0,
      int CrowdIndex = 0,
      int CrowdValue = 0,
      int CrowdRate = 0,
      byte TerritoryDefPos = 0,
      byte CarrierDefPos = 0) {
    // Sixteen slots, 0 to 15. CarrierDefPos in slot 15 is read at vtable offset 4 + 2×15 = 34.
    builder.StartObject(16);
    // Writes four eight-byte fields first, then seven ints, two shorts and three bytes, so each
    // value lands at its natural alignment with little padding.
    SQUADRON.AddStaminaStartTime(builder, StaminaStartTime);
    SQUADRON.AddCarrierID(builder, CarrierID);
    SQUADRON.AddShipGroupID(builder, ShipGroupID);
    SQUADRON.AddSquadronID(builder, SquadronID);
    // The int group runs from CrowdRate down to AircraftKind. The order within a group only
    // changes the byte layout, not which slot a getter reads.
    SQUADRON.AddCrowdRate(builder, CrowdRate);
    SQUADRON.AddCrowdValue(builder, CrowdValue);
    SQUADRON.AddCrowdIndex(builder, CrowdIndex);
    SQUADRON.AddStamina(builder, Stamina);
    SQUADRON.AddHPRate(builder, HPRate);
    SQUADRON.AddAircraftCount(builder, AircraftCount);
    SQUADRON.AddAircraftKind(builder, AircraftKind);
    // The two shorts, level and position, go after all four-byte fields.
    SQUADRON.AddSquadronLevel(builder, SquadronLevel);
    SQUADRON.AddSquadronPosition(builder, SquadronPosition);
    // The three one-byte fields come last. Status is slot 10 even though it is written after the
    // two position bytes in slots 14 and 15.
    SQUADRON.AddCarrierDefPos(builder, CarrierDefPos);
    SQUADRON.AddTerritoryDefPos(builder, TerritoryDefPos);
    SQUADRON.AddStatus(builder, Status);
    return SQUADRON.EndSQUADRON(builder);
  }

  /// <summary>
  /// Manual path: call this, then any Add methods in any order, then EndSQUADRON. Fields that are
  /// left out read back as 0.
  /// </summary>
  public static void StartSQUADRON(FlatBufferBuilder builder) { builder.StartObject(16); }
  public static void AddSquadronID(FlatBufferBuilder builder, long SquadronID) { builder.AddLong(0, (long)SquadronID, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(1, (long)ShipGroupID, 0); }
  public static void AddSquadronPosition(FlatBufferBuilder builder, short SquadronPosition) { builder.AddShort(2, (short)SquadronPosition, 0); }
  public static void AddSquadronLevel(FlatBufferBuilder builder, short SquadronLevel) { builder.AddShort(3, (short)SquadronLevel, 0); }
  public static void AddAircraftKind(FlatBufferBuilder builder, int AircraftKind) { builder.AddInt(4, (int)AircraftKind, 0); }
  public static void AddAircraftCount(FlatBufferBuilder builder, int AircraftCount) { builder.AddInt(5, (int)AircraftCount, 0); }
  /// <summary>
  /// HPRate is a plain int and is not range-checked here.
  /// </summary>
  public static void AddHPRate(FlatBufferBuilder builder, int HPRate) { builder.AddInt(6, (int)HPRate, 0); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(7, (long)CarrierID, 0); }
  public static void AddStamina(FlatBufferBuilder builder, int Stamina) { builder.AddInt(8, (int)Stamina, 0); }
  /// <summary>
  /// Slot 9, read at vtable offset 22. SQUADRON_STAMINA keeps the same value in its own slot 2, so
  /// the slot numbers differ between the two tables.
  /// </summary>
  public static void AddStaminaStartTime(FlatBufferBuilder builder, long StaminaStartTime) { builder.AddLong(9, (long)StaminaStartTime, 0); }
  /// <summary>
  /// A single byte in slot 10, read at offset 24. Whatever byte the caller passes is stored without
  /// a check.
  /// </summary>
  public static void AddStatus(FlatBufferBuilder builder, byte Status) { builder.AddByte(10, (byte)Status, 0); }
  public static void AddCrowdIndex(FlatBufferBuilder builder, int CrowdIndex) { builder.AddInt(11, (int)CrowdIndex, 0); }
  public static void AddCrowdValue(FlatBufferBuilder builder, int CrowdValue) { builder.AddInt(12, (int)CrowdValue, 0); }
  public static void AddCrowdRate(FlatBufferBuilder builder, int CrowdRate) { builder.AddInt(13, (int)CrowdRate, 0); }
  /// <summary>
  /// Slots 14 and 15 hold the two defence positions. Their default is 0, so a squadron with neither
  /// position set writes neither field.
  /// </summary>
  public static void AddTerritoryDefPos(FlatBufferBuilder builder, byte TerritoryDefPos) { builder.AddByte(14, (byte)TerritoryDefPos, 0); }
  public static void AddCarrierDefPos(FlatBufferBuilder builder, byte CarrierDefPos) { builder.AddByte(15, (byte)CarrierDefPos, 0); }
  /// <summary>
  /// Returns the offset of the finished squadron, which is valid only with the builder that made
  /// it.
  /// </summary>
  public static Offset<SQUADRON> EndSQUADRON(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SQUADRON>(o);
  }
};

// 함대의 스태미나 전용
public sealed class SQUADRON_STAMINA : Table {
  public static SQUADRON_STAMINA GetRootAsSQUADRON_STAMINA(ByteBuffer _bb) { return GetRootAsSQUADRON_STAMINA(_bb, new SQUADRON_STAMINA()); }
  /// <summary>
  /// Finds the stamina table from the root offset stored at the buffer's Position, the same way as
  /// the other tables.
  /// </summary>
  public static SQUADRON_STAMINA GetRootAsSQUADRON_STAMINA(ByteBuffer _bb, SQUADRON_STAMINA obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SQUADRON_STAMINA __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  //* 함대의 Id
  public long SquadronID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  //* 전장에 사용되는 스테미너
  public int Stamina { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  //* 스테미너 충전한 시각(이 시각 기준으로 스테미너 충전)
  public long StaminaStartTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Carries only the squadron id and its stamina pair. These are a subset of SQUADRON's fields but
  /// sit in different slots, so a buffer of one type cannot be read as the other.
  /// </summary>
  public static Offset<SQUADRON_STAMINA> CreateSQUADRON_STAMINA(FlatBufferBuilder builder,
      long SquadronID = 0,
      int Stamina = 0,
      long StaminaStartTime = 0) {
    // Three slots. StaminaStartTime in slot 2 is read at vtable offset 8.
    builder.StartObject(3);
    // Both longs go before the int Stamina so the two eight-byte values stay aligned.
    SQUADRON_STAMINA.AddStaminaStartTime(builder, StaminaStartTime);
    SQUADRON_STAMINA.AddSquadronID(builder, SquadronID);
    SQUADRON_STAMINA.AddStamina(builder, Stamina);
    return SQUADRON_STAMINA.EndSQUADRON_STAMINA(builder);
  }

  public static void StartSQUADRON_STAMINA(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddSquadronID(FlatBufferBuilder builder, long SquadronID) { builder.AddLong(0, (long)SquadronID, 0); }
  /// <summary>
  /// Stamina sits in slot 1 here but in slot 8 in SQUADRON.
  /// </summary>
  public static void AddStamina(FlatBufferBuilder builder, int Stamina) { builder.AddInt(1, (int)Stamina, 0); }
  public static void AddStaminaStartTime(FlatBufferBuilder builder, long StaminaStartTime) { builder.AddLong(2, (long)StaminaStartTime, 0); }
  /// <summary>
  /// Ends the three-slot table opened by StartSQUADRON_STAMINA.
  /// </summary>
  public static Offset<SQUADRON_STAMINA> EndSQUADRON_STAMINA(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SQUADRON_STAMINA>(o);
  }
};

// 함재기 정보
public sealed class AIRCRAFT : Table {
  public static AIRCRAFT GetRootAsAIRCRAFT(ByteBuffer _bb) { return GetRootAsAIRCRAFT(_bb, new AIRCRAFT()); }
  /// <summary>
  /// Root lookup as in the other tables. Passing an existing obj avoids an allocation on each read.
  /// </summary>
  public static AIRCRAFT GetRootAsAIRCRAFT(ByteBuffer _bb, AIRCRAFT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public AIRCRAFT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  // ACRKind
  public int AircraftKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 함재기 보유수
  public int AircraftCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 캐리어 Id
  public long CarrierID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Builds an aircraft entry. With count 0 and carrier 0 only the kind is written, and if the kind
  /// is also 0 the table stores no fields at all.
  /// </summary>
  public static Offset<AIRCRAFT> CreateAIRCRAFT(FlatBufferBuilder builder,
      int AircraftKind = 0,
      int AircraftCount = 0,
      long CarrierID = 0) {
    // Three slots: kind 0, count 1, carrier 2, read at vtable offsets 4, 6 and 8.
    builder.StartObject(3);
    // CarrierID is the only eight-byte value, so it is written before the two ints.
    AIRCRAFT.AddCarrierID(builder, CarrierID);
    AIRCRAFT.AddAircraftCount(builder, AircraftCount);
    AIRCRAFT.AddAircraftKind(builder, AircraftKind);
    return AIRCRAFT.EndAIRCRAFT(builder);
  }

  public static void StartAIRCRAFT(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// AircraftKind uses slot 0 here but slot 4 in SQUADRON.
  /// </summary>
  public static void AddAircraftKind(FlatBufferBuilder builder, int AircraftKind) { builder.AddInt(0, (int)AircraftKind, 0); }
  public static void AddAircraftCount(FlatBufferBuilder builder, int AircraftCount) { builder.AddInt(1, (int)AircraftCount, 0); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(2, (long)CarrierID, 0); }
  /// <summary>
  /// Closes the aircraft table and wraps its builder position in a typed Offset.
  /// </summary>
  public static Offset<AIRCRAFT> EndAIRCRAFT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<AIRCRAFT>(o);
  }
};

// 자원 수송 정보
public sealed class CARRIER_FREIGHT : Table {
  public static CARRIER_FREIGHT GetRootAsCARRIER_FREIGHT(ByteBuffer _bb) { return GetRootAsCARRIER_FREIGHT(_bb, new CARRIER_FREIGHT()); }
  /// <summary>
  /// Locates the freight table from the root offset at the buffer's Position and re-points obj at
  /// it.
  /// </summary>
  public static CARRIER_FREIGHT GetRootAsCARRIER_FREIGHT(ByteBuffer _bb, CARRIER_FREIGHT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CARRIER_FREIGHT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  // 캐리어Id
  public long CarrierID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 적재량 종류 F, B, A
  public int FreightType { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 적재량종류
  public int FreightKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 현재 적재량
  public int CurLodage { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 최대 적재량
  public int MaxLodage { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Builds a freight record. CurLodage and MaxLodage are separate ints, and nothing here checks
  /// that the current load stays within the maximum.
  /// </summary>
  public static Offset<CARRIER_FREIGHT> CreateCARRIER_FREIGHT(FlatBufferBuilder builder,
      long CarrierID = 0,
      int FreightType = 0,
      int FreightKind = 0,
      int CurLodage = 0,
      int MaxLodage = 0) {
    // Five slots, 0 to 4. MaxLodage in slot 4 is read at vtable offset 12.
    builder.StartObject(5);
    // The long CarrierID goes first, and the four ints follow in reverse slot order.
    CARRIER_FREIGHT.AddCarrierID(builder, CarrierID);
    CARRIER_FREIGHT.AddMaxLodage(builder, MaxLodage);
    CARRIER_FREIGHT.AddCurLodage(builder, CurLodage);
    CARRIER_FREIGHT.AddFreightKind(builder, FreightKind);
    CARRIER_FREIGHT.AddFreightType(builder, FreightType);
    return CARRIER_FREIGHT.EndCARRIER_FREIGHT(builder);
  }

  public static void StartCARRIER_FREIGHT(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(0, (long)CarrierID, 0); }
  /// <summary>
  /// FreightType and FreightKind are plain ints in slots 1 and 2, and nothing here ties one to the
  /// other.
  /// </summary>
  public static void AddFreightType(FlatBufferBuilder builder, int FreightType) { builder.AddInt(1, (int)FreightType, 0); }
  public static void AddFreightKind(FlatBufferBuilder builder, int FreightKind) { builder.AddInt(2, (int)FreightKind, 0); }
  public static void AddCurLodage(FlatBufferBuilder builder, int CurLodage) { builder.AddInt(3, (int)CurLodage, 0); }
  public static void AddMaxLodage(FlatBufferBuilder builder, int MaxLodage) { builder.AddInt(4, (int)MaxLodage, 0); }
  /// <summary>
  /// Ends the five-slot freight table and returns its typed offset for the same builder.
  /// </summary>
  public static Offset<CARRIER_FREIGHT> EndCARRIER_FREIGHT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CARRIER_FREIGHT>(o);
  }
};

// 항공모함 전용 정보
public sealed class CARRIER : Table {
  public static CARRIER GetRootAsCARRIER(ByteBuffer _bb) { return GetRootAsCARRIER(_bb, new CARRIER()); }
  /// <summary>
  /// Re-points obj at the carrier table found through the root offset at the buffer's Position.
  /// </summary>
  public static CARRIER GetRootAsCARRIER(ByteBuffer _bb, CARRIER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CARRIER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  // 캐리어id
  public long CarrierID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 캐리어 종류
  public int CarrierKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 현재 내구도
  public int CurDurability { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 캐리어 전투상태
  public int CarrierStatus { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 좌표
  public short CellX { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// CellY is slot 5, at vtable offset 14. Because its default is 0, a carrier at row 0 stores no Y
  /// field and reads back 0 through the absent-field path.
  /// </summary>
  public short CellY { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  // 최대 내구도
  public int MaxRepairDurability { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 캐리어 이동 0:정지, 1:이동
  public byte CarrierMoving { get { int o = __offset(18); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  // 캐리어 준비이동 0:정지, 1:준비이동
  public byte CarrierNearMove { get { int o = __offset(20); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  // 인카운트 됐는가를 판단(조우여부)
  public int Encounter { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 캐리어 공격 가능 시작시간
  public long EffectStartTime { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 캐리어 공격 가능 끝날 시간
  public long EffectCompleteTime { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  // 캐리어 위치(출발지시 0,다음이동지점 1 이후 2,3,4)
  public int Position { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  // 캐리어 레벨
  public int CarrierLevel { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The coordinate parameters are named Cell_X and Cell_Y while the getters are CellX and CellY,
  /// so named-argument calls must use the underscore form.
  /// </summary>
  public static Offset<CARRIER> CreateCARRIER(FlatBufferBuilder builder,
      long CarrierID = 0,
      int CarrierKind = 0,
      int CurDurability = 0,
      int CarrierStatus = 0,
      short Cell_X = 0,
      short Cell_Y = 0,
      int MaxRepairDurability = 0,
      byte CarrierMoving = 0,
      byte CarrierNearMove = 0,
      int Encounter = 0,
      long EffectStartTime = 0,
      long EffectCompleteTime = 0,
      int Position = 0,
      int CarrierLevel = 0) {
    // Fourteen slots, 0 to 13. CarrierLevel in slot 13 is read at vtable offset 30.
    builder.StartObject(14);
    // Writes three longs first, then seven ints, then the two short coordinates, and last the two
    // one-byte movement flags.
    CARRIER.AddEffectCompleteTime(builder, EffectCompleteTime);
    CARRIER.AddEffectStartTime(builder, EffectStartTime);
    CARRIER.AddCarrierID(builder, CarrierID);
    CARRIER.AddCarrierLevel(builder, CarrierLevel);
    CARRIER.AddPosition(builder, Position);
    CARRIER.AddEncounter(builder, Encounter);
    CARRIER.AddMaxRepairDurability(builder, MaxRepairDurability);
    CARRIER.AddCarrierStatus(builder, CarrierStatus);
    CARRIER.AddCurDurability(builder, CurDurability);
    CARRIER.AddCarrierKind(builder, CarrierKind);
    // Y is added before X, and the order has no effect on which slot either one lands in.
    CARRIER.AddCellY(builder, Cell_Y);
    CARRIER.AddCellX(builder, Cell_X);
    CARRIER.AddCarrierNearMove(builder, CarrierNearMove);
    // CarrierMoving and CarrierNearMove are separate byte flags, and nothing here stops both from
    // being set to 1.
    CARRIER.AddCarrierMoving(builder, CarrierMoving);
    return CARRIER.EndCARRIER(builder);
  }

  /// <summary>
  /// Manual path: StartCARRIER, then the Add calls, then EndCARRIER. No other object may be started
  /// between Start and End.
  /// </summary>
  public static void StartCARRIER(FlatBufferBuilder builder) { builder.StartObject(14); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(0, (long)CarrierID, 0); }
  public static void AddCarrierKind(FlatBufferBuilder builder, int CarrierKind) { builder.AddInt(1, (int)CarrierKind, 0); }
  public static void AddCurDurability(FlatBufferBuilder builder, int CurDurability) { builder.AddInt(2, (int)CurDurability, 0); }
  public static void AddCarrierStatus(FlatBufferBuilder builder, int CarrierStatus) { builder.AddInt(3, (int)CarrierStatus, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(4, (short)CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(5, (short)CellY, 0); }
  public static void AddMaxRepairDurability(FlatBufferBuilder builder, int MaxRepairDurability) { builder.AddInt(6, (int)MaxRepairDurability, 0); }
  public static void AddCarrierMoving(FlatBufferBuilder builder, byte CarrierMoving) { builder.AddByte(7, (byte)CarrierMoving, 0); }
  public static void AddCarrierNearMove(FlatBufferBuilder builder, byte CarrierNearMove) { builder.AddByte(8, (byte)CarrierNearMove, 0); }
  public static void AddEncounter(FlatBufferBuilder builder, int Encounter) { builder.AddInt(9, (int)Encounter, 0); }
  /// <summary>
  /// Slots 10 and 11 hold the start and end of the attack window, and the two are written without
  /// any ordering check.
  /// </summary>
  public static void AddEffectStartTime(FlatBufferBuilder builder, long EffectStartTime) { builder.AddLong(10, (long)EffectStartTime, 0); }
  public static void AddEffectCompleteTime(FlatBufferBuilder builder, long EffectCompleteTime) { builder.AddLong(11, (long)EffectCompleteTime, 0); }
  /// <summary>
  /// Stored as a plain int in slot 12 and read at vtable offset 28.
  /// </summary>
  public static void AddPosition(FlatBufferBuilder builder, int Position) { builder.AddInt(12, (int)Position, 0); }
  public static void AddCarrierLevel(FlatBufferBuilder builder, int CarrierLevel) { builder.AddInt(13, (int)CarrierLevel, 0); }
  /// <summary>
  /// Finishes the carrier table. The returned offset counts from the end of the builder's buffer
  /// and only has meaning with that builder.
  /// </summary>
  public static Offset<CARRIER> EndCARRIER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CARRIER>(o);
  }
};
};// PROTOCOL.FLATBUFFERS
