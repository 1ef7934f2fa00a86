/*
 * Defines read accessors and build helpers for six FlatBuffers tables: a ship-group trade record,
 * three tables that share one skill layout, a lord record and a mini-game record. Reading starts
 * at a GetRootAs method, which follows the root offset at the buffer's current position and binds
 * a table object to that spot. Each getter then looks its field up in the table's vtable and reads
 * it in place, returning 0, or null for a nested table, when the field is absent. Writing goes
 * through a FlatBufferBuilder, either with one Create call or with Start, any Add calls, then End.
 * Vectors and nested tables must be finished before the enclosing table's Start, because the
 * builder does not allow one object to be built inside another.
 */
using System;
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{

///<summary>
/// 상선단 교역 데이터
///</summary>
public sealed class SHIPGROUP_TRADE : Table {
  public SHIPGROUP_TRADE() {}
  /// <summary>
  /// This overload allocates a new accessor on every call; the two-argument overload lets one
  /// object be reused across many buffers to avoid that allocation.
  /// </summary>
  public static SHIPGROUP_TRADE GetRootAsSHIPGROUP_TRADE(ByteBuffer _bb) { return GetRootAsSHIPGROUP_TRADE(_bb, new SHIPGROUP_TRADE()); }
  /// <summary>
  /// The int at the buffer's Position is an offset relative to that position, so adding Position
  /// gives the table's absolute start. For example, Position 0 holding 12 binds the table at byte
  /// 12.
  /// </summary>
  public static SHIPGROUP_TRADE GetRootAsSHIPGROUP_TRADE(ByteBuffer _bb, SHIPGROUP_TRADE obj) { return obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb); }
  /// <summary>
  /// Stores only the buffer reference and the table start, and reads nothing yet. Every getter
  /// reads the live buffer, so changing the buffer changes what they return.
  /// </summary>
  public SHIPGROUP_TRADE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// 상선단의 UID
  public long ShipGroupID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// 교역 아이디
  public long TradeID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// 교역 명령 종류(Enum.COMMON_TRADE_COMMAND)
  public int CommandType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// 교역 물품(Enum.TRADE_ITEM_KIND)
  public int TradeItemKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// 교역 물품 수량
  public int TradeItemCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// 교역 물품 구매 가격
  public long BuyPrice { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Vtable offset 16 is slot 6 (4 + 2 × 6), the same index AddCityKind writes. As with every
  /// scalar here, an absent field and a stored 0 both read as 0.
  /// </summary>
  public int CityKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Writes all seven fields in one call. The Add order below differs from slot order, but each Add
  /// carries its own slot index, so only the byte layout changes and not which getter sees which
  /// value.
  /// </summary>
  public static Offset<SHIPGROUP_TRADE> CreateSHIPGROUP_TRADE(FlatBufferBuilder builder,
      long ShipGroupID = 0,
      long TradeID = 0,
      int CommandType = 0,
      int TradeItemKind = 0,
      int TradeItemCount = 0,
      long BuyPrice = 0,
      int CityKind = 0) {
    builder.StartObject(7);
    // Eight-byte fields go in first and four-byte ones after, so the builder inserts less
    // alignment padding between them.
    SHIPGROUP_TRADE.AddBuyPrice(builder, BuyPrice);
    SHIPGROUP_TRADE.AddTradeID(builder, TradeID);
    SHIPGROUP_TRADE.AddShipGroupID(builder, ShipGroupID);
    SHIPGROUP_TRADE.AddCityKind(builder, CityKind);
    SHIPGROUP_TRADE.AddTradeItemCount(builder, TradeItemCount);
    SHIPGROUP_TRADE.AddTradeItemKind(builder, TradeItemKind);
    SHIPGROUP_TRADE.AddCommandType(builder, CommandType);
    return SHIPGROUP_TRADE.EndSHIPGROUP_TRADE(builder);
  }

  /// <summary>
  /// For building by hand, call this, then any Add methods in any order, then EndSHIPGROUP_TRADE.
  /// The count 7 must cover the highest slot index used by the Add methods, which is 6.
  /// </summary>
  public static void StartSHIPGROUP_TRADE(FlatBufferBuilder builder) { builder.StartObject(7); }
  /// <summary>
  /// Slot 0 pairs with vtable offset 4, read by ShipGroupID. The last argument is the default: with
  /// the builder's default settings a value equal to it is not written, and the getter returns 0
  /// for the missing field anyway.
  /// </summary>
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(0, (long)ShipGroupID, 0L); }
  public static void AddTradeID(FlatBufferBuilder builder, long TradeID) { builder.AddLong(1, (long)TradeID, 0L); }
  public static void AddCommandType(FlatBufferBuilder builder, int CommandType) { builder.AddInt(2, (int)CommandType, 0); }
  public static void AddTradeItemKind(FlatBufferBuilder builder, int TradeItemKind) { builder.AddInt(3, (int)TradeItemKind, 0); }
  public static void AddTradeItemCount(FlatBufferBuilder builder, int TradeItemCount) { builder.AddInt(4, (int)TradeItemCount, 0); }
  public static void AddBuyPrice(FlatBufferBuilder builder, long BuyPrice) { builder.AddLong(5, (long)BuyPrice, 0L); }
  public static void AddCityKind(FlatBufferBuilder builder, int CityKind) { builder.AddInt(6, (int)CityKind, 0); }
  public static Offset<SHIPGROUP_TRADE> EndSHIPGROUP_TRADE(FlatBufferBuilder builder) {
    // EndObject writes the vtable for the fields added since Start and returns the table's
    // position. The caller passes that offset to a parent table's Add method or to the builder's
    // Finish.
    int o = builder.EndObject();
    return new Offset<SHIPGROUP_TRADE>(o);
  }
};


///<summary>
///군주의 기본 스킬 타입
///</summary>
public sealed class COMMON_SKILL : Table {
  public COMMON_SKILL() {}
  public static COMMON_SKILL GetRootAsCOMMON_SKILL(ByteBuffer _bb) { return GetRootAsCOMMON_SKILL(_bb, new COMMON_SKILL()); }
  /// <summary>
  /// Same root lookup as SHIPGROUP_TRADE: the relative int at Position plus Position gives the
  /// table start.
  /// </summary>
  public static COMMON_SKILL GetRootAsCOMMON_SKILL(ByteBuffer _bb, COMMON_SKILL obj) { return obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb); }
  public COMMON_SKILL __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// 군주 UID
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// 스킬 종류
  public int SkillKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// 스킬 레벨
  public short SkillLevel { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  /// <summary>
  /// COMMON_SKILL, SKILL and LORD_SKILL use the same slots and types (a long, an int and a short in
  /// slots 0 to 2). A buffer built with any one of them therefore reads back correctly through the
  /// others' accessors.
  /// </summary>
  public static Offset<COMMON_SKILL> CreateCOMMON_SKILL(FlatBufferBuilder builder,
      long UID = 0,
      int SkillKind = 0,
      short SkillLevel = 0) {
    builder.StartObject(3);
    // This Add order already runs from the largest field to the smallest, so no reordering is
    // needed to limit padding.
    COMMON_SKILL.AddUID(builder, UID);
    COMMON_SKILL.AddSkillKind(builder, SkillKind);
    COMMON_SKILL.AddSkillLevel(builder, SkillLevel);
    return COMMON_SKILL.EndCOMMON_SKILL(builder);
  }

  public static void StartCOMMON_SKILL(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, (long)UID, 0L); }
  public static void AddSkillKind(FlatBufferBuilder builder, int SkillKind) { builder.AddInt(1, (int)SkillKind, 0); }
  /// <summary>
  /// SkillLevel is stored in 16 bits, so only levels from -32768 to 32767 fit the short parameter.
  /// </summary>
  public static void AddSkillLevel(FlatBufferBuilder builder, short SkillLevel) { builder.AddShort(2, (short)SkillLevel, 0); }
  public static Offset<COMMON_SKILL> EndCOMMON_SKILL(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<COMMON_SKILL>(o);
  }
};


///<summary>
///군주의 스킬 타입
///</summary>
public sealed class SKILL : Table {
  public SKILL() {}
  public static SKILL GetRootAsSKILL(ByteBuffer _bb) { return GetRootAsSKILL(_bb, new SKILL()); }
  public static SKILL GetRootAsSKILL(ByteBuffer _bb, SKILL obj) { return obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb); }
  public SKILL __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// 군주 UID
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// 스킬 종류
  public int SkillKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// 스킬 레벨
  public short SkillLevel { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  /// <summary>
  /// Same three-field layout and defaults as CreateCOMMON_SKILL.
  /// </summary>
  public static Offset<SKILL> CreateSKILL(FlatBufferBuilder builder,
      long UID = 0,
      int SkillKind = 0,
      short SkillLevel = 0) {
    builder.StartObject(3);
    SKILL.AddUID(builder, UID);
    SKILL.AddSkillKind(builder, SkillKind);
    SKILL.AddSkillLevel(builder, SkillLevel);
    return SKILL.EndSKILL(builder);
  }

  /// <summary>
  /// StartObject(3) reserves slots 0 to 2; an Add with a higher index would fall outside this
  /// table.
  /// </summary>
  public static void StartSKILL(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, (long)UID, 0L); }
  public static void AddSkillKind(FlatBufferBuilder builder, int SkillKind) { builder.AddInt(1, (int)SkillKind, 0); }
  public static void AddSkillLevel(FlatBufferBuilder builder, short SkillLevel) { builder.AddShort(2, (short)SkillLevel, 0); }
  public static Offset<SKILL> EndSKILL(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SKILL>(o);
  }
};


///<summary>
///군주 데이터
///</summary>
public sealed class LORD : Table {
  public LORD() {}
  public static LORD GetRootAsLORD(ByteBuffer _bb) { return GetRootAsLORD(_bb, new LORD()); }
  /// <summary>
  /// Binds a LORD to the root table of a finished buffer; a buffer whose root is some other table
  /// type is read with LORD's slot layout anyway.
  /// </summary>
  public static LORD GetRootAsLORD(ByteBuffer _bb, LORD obj) { return obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb); }
  public LORD __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// 캐릭터 UID
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// 군주 정보
  public short Level { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// 군주 정보
  public long Exp { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Stamina sits in slot 3 (vtable offset 10), between Exp and ImageID.
  /// </summary>
  public int Stamina { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short ImageID { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// 군주명
  public byte GetName(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns 0 both when Name was never added and when it is an empty vector.
  /// </summary>
  public int NameLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the name bytes as a segment of the buffer's array, or null when the field is absent.
  /// The text encoding is whatever the builder of the vector used.
  /// </summary>
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(14); }
  /// <summary>
  /// Each element is two bytes, hence j * 2. No bounds check is made here, so j must stay below
  /// SkillPointLength.
  /// </summary>
  public short GetSkillPoint(int j) { int o = __offset(16); return o != 0 ? bb.GetShort(__vector(o) + j * 2) : (short)0; }
  public int SkillPointLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The segment holds raw bytes, so its Count is twice SkillPointLength.
  /// </summary>
  public ArraySegment<byte>? GetSkillPointBytes() { return __vector_as_arraysegment(16); }
  /// <summary>
  /// Allocates a new BATTLEPOWER_DATA on every access; in loops, call GetBattlePower with one
  /// reused object instead.
  /// </summary>
  public BATTLEPOWER_DATA BattlePower { get { return GetBattlePower(new BATTLEPOWER_DATA()); } }
  /// <summary>
  /// The slot holds an offset, not the data itself; __indirect follows it to the nested table.
  /// Returns null when the field was never added.
  /// </summary>
  public BATTLEPOWER_DATA GetBattlePower(BATTLEPOWER_DATA obj) { int o = __offset(18); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// One signed byte in slot 8; an absent field reads as 0.
  /// </summary>
  public sbyte OpenPrivacy { get { int o = __offset(20); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int SackPoint { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// 이미지 (캐릭터 선택용)
  public byte GetProfilePath(int j) { int o = __offset(24); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns 0 when ProfilePath is absent, so a loop over GetProfilePath with this bound simply
  /// does nothing.
  /// </summary>
  public int ProfilePathLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(24); }

  /// <summary>
  /// The Name, SkillPoint and ProfilePath vectors and the battle-power table must already be built,
  /// and their offsets passed in. A default offset of 0 equals the Add default, so that field is
  /// left out and its getter later returns 0 length or null.
  /// </summary>
  public static Offset<LORD> CreateLORD(FlatBufferBuilder builder,
      long UID = 0,
      short Level = 0,
      long Exp = 0,
      int Stamina = 0,
      short ImageID = 0,
      VectorOffset NameOffset = default(VectorOffset),
      VectorOffset SkillPointOffset = default(VectorOffset),
      Offset<BATTLEPOWER_DATA> Battle_PowerOffset = default(Offset<BATTLEPOWER_DATA>),
      sbyte OpenPrivacy = 0,
      int SackPoint = 0,
      VectorOffset ProfilePathOffset = default(VectorOffset)) {
    // Eleven slots, numbered 0 to 10.
    builder.StartObject(11);
    // Longs go first, then ints and the four-byte offsets, then the shorts, then the single sbyte,
    // which keeps padding low.
    LORD.AddExp(builder, Exp);
    LORD.AddUID(builder, UID);
    LORD.AddProfilePath(builder, ProfilePathOffset);
    LORD.AddSackPoint(builder, SackPoint);
    LORD.AddBattlePower(builder, Battle_PowerOffset);
    LORD.AddSkillPoint(builder, SkillPointOffset);
    LORD.AddName(builder, NameOffset);
    LORD.AddStamina(builder, Stamina);
    LORD.AddImageID(builder, ImageID);
    LORD.AddLevel(builder, Level);
    LORD.AddOpenPrivacy(builder, OpenPrivacy);
    return LORD.EndLORD(builder);
  }

  public static void StartLORD(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, (long)UID, 0L); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(1, (short)Level, 0); }
  public static void AddExp(FlatBufferBuilder builder, long Exp) { builder.AddLong(2, (long)Exp, 0L); }
  public static void AddStamina(FlatBufferBuilder builder, int Stamina) { builder.AddInt(3, (int)Stamina, 0); }
  public static void AddImageID(FlatBufferBuilder builder, short ImageID) { builder.AddShort(4, (short)ImageID, 0); }
  public static void AddName(FlatBufferBuilder builder, VectorOffset NameOffset) { builder.AddOffset(5, NameOffset.Value, 0); }
  /// <summary>
  /// The builder writes from back to front, so bytes are pushed last to first in order to end up in
  /// order. For example {7, 9} pushes 9 then 7 and reads back as GetName(0) = 7. No terminator is
  /// appended.
  /// </summary>
  public static VectorOffset CreateNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this, the caller adds numElems bytes in reverse order and calls builder.EndVector to get
  /// the offset for AddName.
  /// </summary>
  public static void StartNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddSkillPoint(FlatBufferBuilder builder, VectorOffset SkillPointOffset) { builder.AddOffset(6, SkillPointOffset.Value, 0); }
  /// <summary>
  /// Same reverse loop as CreateNameVector, with two-byte elements aligned to 2.
  /// </summary>
  public static VectorOffset CreateSkillPointVector(FlatBufferBuilder builder, short[] data) { builder.StartVector(2, data.Length, 2); for (int i = data.Length - 1; i >= 0; i--) builder.AddShort(data[i]); return builder.EndVector(); }
  public static void StartSkillPointVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(2, numElems, 2); }
  /// <summary>
  /// CreateLORD passes its Battle_PowerOffset parameter into this slot 7.
  /// </summary>
  public static void AddBattlePower(FlatBufferBuilder builder, Offset<BATTLEPOWER_DATA> BattlePowerOffset) { builder.AddOffset(7, BattlePowerOffset.Value, 0); }
  public static void AddOpenPrivacy(FlatBufferBuilder builder, sbyte OpenPrivacy) { builder.AddSbyte(8, (sbyte)OpenPrivacy, (sbyte)0); }
  public static void AddSackPoint(FlatBufferBuilder builder, int SackPoint) { builder.AddInt(9, (int)SackPoint, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(10, ProfilePathOffset.Value, 0); }
  /// <summary>
  /// Same reverse-order byte loop as CreateNameVector, written for slot 10.
  /// </summary>
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<LORD> EndLORD(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    // The returned offset is only meaningful inside the builder that produced it.
    return new Offset<LORD>(o);
  }
};


///<summary>
///군주의 기본 스킬
///</summary>
public sealed class LORD_SKILL : Table {
  public LORD_SKILL() {}
  public static LORD_SKILL GetRootAsLORD_SKILL(ByteBuffer _bb) { return GetRootAsLORD_SKILL(_bb, new LORD_SKILL()); }
  public static LORD_SKILL GetRootAsLORD_SKILL(ByteBuffer _bb, LORD_SKILL obj) { return obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb); }
  public LORD_SKILL __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0, like UID in COMMON_SKILL and SKILL, so the three tables stay interchangeable on the
  /// wire.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// 스킬 종류
  public int SkillKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A short in slot 2, like the other skill tables' SkillLevel.
  /// </summary>
  public short SkillLevel { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<LORD_SKILL> CreateLORD_SKILL(FlatBufferBuilder builder,
      long UID = 0,
      int SkillKind = 0,
      short SkillLevel = 0) {
    builder.StartObject(3);
    LORD_SKILL.AddUID(builder, UID);
    LORD_SKILL.AddSkillKind(builder, SkillKind);
    LORD_SKILL.AddSkillLevel(builder, SkillLevel);
    return LORD_SKILL.EndLORD_SKILL(builder);
  }

  public static void StartLORD_SKILL(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, (long)UID, 0L); }
  public static void AddSkillKind(FlatBufferBuilder builder, int SkillKind) { builder.AddInt(1, (int)SkillKind, 0); }
  public static void AddSkillLevel(FlatBufferBuilder builder, short SkillLevel) { builder.AddShort(2, (short)SkillLevel, 0); }
  public static Offset<LORD_SKILL> EndLORD_SKILL(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LORD_SKILL>(o);
  }
};


///<summary>
/// 군주 미니 게임
///</summary>
public sealed class GAMBLE_DATA : Table {
  public GAMBLE_DATA() {}
  public static GAMBLE_DATA GetRootAsGAMBLE_DATA(ByteBuffer _bb) { return GetRootAsGAMBLE_DATA(_bb, new GAMBLE_DATA()); }
  /// <summary>
  /// Same root lookup as the other tables; pass a reused GAMBLE_DATA to avoid allocating.
  /// </summary>
  public static GAMBLE_DATA GetRootAsGAMBLE_DATA(ByteBuffer _bb, GAMBLE_DATA obj) { return obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb); }
  public GAMBLE_DATA __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0, stored as a raw 64-bit value; this code attaches no unit or epoch to it.
  /// </summary>
  public long DiceLastPlayTime { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public long DiceFreeGetTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public short DiceFreeCount { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short DicePlayCount { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// This field and the next three are four separate 16-bit counters in consecutive slots 4 to 7,
  /// one for each named resource.
  /// </summary>
  public short DiceGoldPlayCountFood { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short DiceGoldPlayCountIron { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short DiceGoldPlayCountOil { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short DiceGoldPlayCountSilver { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long DartLastPlayTime { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public long DartFreeGetTime { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public short DartFreeCount { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short DartPlayCount { get { int o = __offset(26); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short DartGoldPlayCount { get { int o = __offset(28); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Each element is four bytes, hence j * 4, and j must stay below DartAllotItemKindLength.
  /// </summary>
  public int GetDartAllotItemKind(int j) { int o = __offset(30); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int DartAllotItemKindLength { get { int o = __offset(30); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetDartAllotItemKindBytes() { return __vector_as_arraysegment(30); }

  /// <summary>
  /// Fourteen fields. All scalars default to 0 and the vector offset to the default offset, and a
  /// field given its default is left out of the buffer.
  /// </summary>
  public static Offset<GAMBLE_DATA> CreateGAMBLE_DATA(FlatBufferBuilder builder,
      long DiceLastPlayTime = 0,
      long DiceFreeGetTime = 0,
      short DiceFreeCount = 0,
      short DicePlayCount = 0,
      short DiceGoldPlayCountFood = 0,
      short DiceGoldPlayCountIron = 0,
      short DiceGoldPlayCountOil = 0,
      short DiceGoldPlayCountSilver = 0,
      long DartLastPlayTime = 0,
      long DartFreeGetTime = 0,
      short DartFreeCount = 0,
      short DartPlayCount = 0,
      short DartGoldPlayCount = 0,
      VectorOffset DartAllotItemKindOffset = default(VectorOffset)) {
    builder.StartObject(14);
    // The four longs go in first, in reverse slot order, then the vector offset, then the ten
    // shorts, so that wide fields stay aligned without padding.
    GAMBLE_DATA.AddDartFreeGetTime(builder, DartFreeGetTime);
    GAMBLE_DATA.AddDartLastPlayTime(builder, DartLastPlayTime);
    GAMBLE_DATA.AddDiceFreeGetTime(builder, DiceFreeGetTime);
    GAMBLE_DATA.AddDiceLastPlayTime(builder, DiceLastPlayTime);
    GAMBLE_DATA.AddDartAllotItemKind(builder, DartAllotItemKindOffset);
    GAMBLE_DATA.AddDartGoldPlayCount(builder, DartGoldPlayCount);
    GAMBLE_DATA.AddDartPlayCount(builder, DartPlayCount);
    GAMBLE_DATA.AddDartFreeCount(builder, DartFreeCount);
    GAMBLE_DATA.AddDiceGoldPlayCountSilver(builder, DiceGoldPlayCountSilver);
    GAMBLE_DATA.AddDiceGoldPlayCountOil(builder, DiceGoldPlayCountOil);
    GAMBLE_DATA.AddDiceGoldPlayCountIron(builder, DiceGoldPlayCountIron);
    GAMBLE_DATA.AddDiceGoldPlayCountFood(builder, DiceGoldPlayCountFood);
    GAMBLE_DATA.AddDicePlayCount(builder, DicePlayCount);
    GAMBLE_DATA.AddDiceFreeCount(builder, DiceFreeCount);
    return GAMBLE_DATA.EndGAMBLE_DATA(builder);
  }

  /// <summary>
  /// Slot count 14 covers indices 0 to 13; AddDartAllotItemKind uses the last one.
  /// </summary>
  public static void StartGAMBLE_DATA(FlatBufferBuilder builder) { builder.StartObject(14); }
  public static void AddDiceLastPlayTime(FlatBufferBuilder builder, long DiceLastPlayTime) { builder.AddLong(0, (long)DiceLastPlayTime, 0L); }
  public static void AddDiceFreeGetTime(FlatBufferBuilder builder, long DiceFreeGetTime) { builder.AddLong(1, (long)DiceFreeGetTime, 0L); }
  public static void AddDiceFreeCount(FlatBufferBuilder builder, short DiceFreeCount) { builder.AddShort(2, (short)DiceFreeCount, 0); }
  public static void AddDicePlayCount(FlatBufferBuilder builder, short DicePlayCount) { builder.AddShort(3, (short)DicePlayCount, 0); }
  public static void AddDiceGoldPlayCountFood(FlatBufferBuilder builder, short DiceGoldPlayCountFood) { builder.AddShort(4, (short)DiceGoldPlayCountFood, 0); }
  public static void AddDiceGoldPlayCountIron(FlatBufferBuilder builder, short DiceGoldPlayCountIron) { builder.AddShort(5, (short)DiceGoldPlayCountIron, 0); }
  public static void AddDiceGoldPlayCountOil(FlatBufferBuilder builder, short DiceGoldPlayCountOil) { builder.AddShort(6, (short)DiceGoldPlayCountOil, 0); }
  public static void AddDiceGoldPlayCountSilver(FlatBufferBuilder builder, short DiceGoldPlayCountSilver) { builder.AddShort(7, (short)DiceGoldPlayCountSilver, 0); }
  public static void AddDartLastPlayTime(FlatBufferBuilder builder, long DartLastPlayTime) { builder.AddLong(8, (long)DartLastPlayTime, 0L); }
  public static void AddDartFreeGetTime(FlatBufferBuilder builder, long DartFreeGetTime) { builder.AddLong(9, (long)DartFreeGetTime, 0L); }
  public static void AddDartFreeCount(FlatBufferBuilder builder, short DartFreeCount) { builder.AddShort(10, (short)DartFreeCount, 0); }
  public static void AddDartPlayCount(FlatBufferBuilder builder, short DartPlayCount) { builder.AddShort(11, (short)DartPlayCount, 0); }
  public static void AddDartGoldPlayCount(FlatBufferBuilder builder, short DartGoldPlayCount) { builder.AddShort(12, (short)DartGoldPlayCount, 0); }
  /// <summary>
  /// Takes the offset returned by CreateDartAllotItemKindVector or by a
  /// StartDartAllotItemKindVector and EndVector sequence.
  /// </summary>
  public static void AddDartAllotItemKind(FlatBufferBuilder builder, VectorOffset DartAllotItemKindOffset) { builder.AddOffset(13, DartAllotItemKindOffset.Value, 0); }
  /// <summary>
  /// Ints are pushed from last to first. For example {3, 5, 8} is written 8, 5, 3 and read back
  /// with GetDartAllotItemKind(0) = 3.
  /// </summary>
  public static VectorOffset CreateDartAllotItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartDartAllotItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GAMBLE_DATA> EndGAMBLE_DATA(FlatBufferBuilder builder) {
    // Ends the table opened by StartGAMBLE_DATA or CreateGAMBLE_DATA; it must be called before
    // starting another table on the same builder.
    int o = builder.EndObject();
    return new Offset<GAMBLE_DATA>(o);
  }
};


}
