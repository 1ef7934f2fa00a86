// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A user record with scalars, three byte vectors, a vector of longs, two single child tables
/// (Asset and Carrier) and six vectors of tables. Everything is read lazily from one ByteBuffer,
/// and every nested view it returns points into that same buffer.
/// </summary>
public sealed class MAIL_USER : Table {
  public static MAIL_USER GetRootAsMAIL_USER(ByteBuffer _bb) { return GetRootAsMAIL_USER(_bb, new MAIL_USER()); }
  /// <summary>
  /// The table position is the root offset stored at the buffer's position plus that position.
  /// Reuse obj across reads to avoid allocating.
  /// </summary>
  public static MAIL_USER GetRootAsMAIL_USER(ByteBuffer _bb, MAIL_USER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_USER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// UID is field 0 and 8 bytes wide. Because __offset(4) returns 0 when the field was omitted, UID
  /// 0 and a missing UID cannot be told apart.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CarrierId { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// This is the length in bytes, since each element is a single byte. It is 0 both when the vector
  /// is absent and when it is empty.
  /// </summary>
  public int GuildNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Reads byte j at __vector(o) + j. j is not checked against GuildNameLength, and an absent
  /// vector gives 0 for every j.
  /// </summary>
  public byte GetGuildName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns the whole vector as a segment of the buffer's array, or null when the field is absent.
  /// The field is a byte vector, not a FlatBuffers string, so turning it into text is left to the
  /// caller.
  /// </summary>
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(8); }
  public int LordNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetLordName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(10); }
  /// <summary>
  /// LordLevel is field 4, at slot 12, and is 2 bytes wide, so it is read with GetShort. LordImage
  /// follows at slot 14.
  /// </summary>
  public short LordLevel { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short LordImage { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// ProfilePath is field 6, at slot 16, and uses the same byte-vector layout and accessors as
  /// GuildName and LordName.
  /// </summary>
  public int ProfilePathLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetProfilePath(int j) { int o = __offset(16); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(16); }
  /// <summary>
  /// CellX and CellY are fields 7 and 8, at slots 18 and 20. Each reads 0 when absent, so an unset
  /// position is indistinguishable from cell 0.
  /// </summary>
  public int CellX { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CellY { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BeforeBattlePower { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AfterBattlePower { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RemoveShipIDLength { get { int o = __offset(26); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The elements are longs with an 8-byte stride. For example, j = 2 reads the 8 bytes starting 16
  /// bytes past the vector's length prefix.
  /// </summary>
  public long GetRemoveShipID(int j) { int o = __offset(26); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  /// <summary>
  /// Gives the raw bytes, 8 per id, in FlatBuffers' little-endian order. The segment's count
  /// divided by 8 equals RemoveShipIDLength.
  /// </summary>
  public ArraySegment<byte>? GetRemoveShipIDBytes() { return __vector_as_arraysegment(26); }
  public short GuildFlagID { get { int o = __offset(28); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// This property allocates a new view on every get. In a loop, call GetAsset with a reused object
  /// instead.
  /// </summary>
  public MAIL_ASSET Asset { get { return GetAsset(new MAIL_ASSET()); } }
  /// <summary>
  /// The slot holds a 4-byte offset relative to itself, and __indirect adds it to reach the child
  /// table. The method returns null when Asset was not written, so check the result before reading
  /// its fields.
  /// </summary>
  public MAIL_ASSET GetAsset(MAIL_ASSET obj) { int o = __offset(30); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public int ShipLength { get { int o = __offset(32); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_SHIP GetShip(int j) { return GetShip(new MAIL_SHIP(), j); }
  /// <summary>
  /// Ship is field 14, at slot 32. Element j is found by following the 4-byte offset at __vector(o)
  /// + j × 4. The index is not checked, so keep 0 ≤ j &lt; ShipLength; the method returns null only
  /// when the whole vector is absent.
  /// </summary>
  public MAIL_SHIP GetShip(MAIL_SHIP obj, int j) { int o = __offset(32); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SquadronLength { get { int o = __offset(34); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_SQUADRON GetSquadron(int j) { return GetSquadron(new MAIL_SQUADRON(), j); }
  /// <summary>
  /// Squadron, Units, Missile, Buildings and Buffs (slots 34, 36, 38, 40, 44) all use the same
  /// pattern. Passing one reused object and reading it before the next call avoids an allocation
  /// per element.
  /// </summary>
  public MAIL_SQUADRON GetSquadron(MAIL_SQUADRON obj, int j) { int o = __offset(34); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int UnitsLength { get { int o = __offset(36); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_UNIT GetUnits(int j) { return GetUnits(new MAIL_UNIT(), j); }
  public MAIL_UNIT GetUnits(MAIL_UNIT obj, int j) { int o = __offset(36); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int MissileLength { get { int o = __offset(38); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_MISSILE GetMissile(int j) { return GetMissile(new MAIL_MISSILE(), j); }
  public MAIL_MISSILE GetMissile(MAIL_MISSILE obj, int j) { int o = __offset(38); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int BuildingsLength { get { int o = __offset(40); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_BUILDING GetBuildings(int j) { return GetBuildings(new MAIL_BUILDING(), j); }
  public MAIL_BUILDING GetBuildings(MAIL_BUILDING obj, int j) { int o = __offset(40); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Carrier is a single child table, like Asset, in field 19 at slot 42. The property form
  /// allocates a new view each time.
  /// </summary>
  public MAIL_CARRIER Carrier { get { return GetCarrier(new MAIL_CARRIER()); } }
  public MAIL_CARRIER GetCarrier(MAIL_CARRIER obj) { int o = __offset(42); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public int BuffsLength { get { int o = __offset(44); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_BUFF GetBuffs(int j) { return GetBuffs(new MAIL_BUFF(), j); }
  public MAIL_BUFF GetBuffs(MAIL_BUFF obj, int j) { int o = __offset(44); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// CastleLevel is field 21, at slot 46. ShipGroupID follows at slot 48, which is 4 + 2 × 22.
  /// </summary>
  public int CastleLevel { get { int o = __offset(46); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipGroupID { get { int o = __offset(48); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int RewardExp { get { int o = __offset(50); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// This is the last field, 24, at slot 52. A buffer whose vtable is too short to reach this slot
  /// also reads 0, since __offset treats slots beyond the vtable's end as absent.
  /// </summary>
  public int MissileLaunchCountPerTurnBuff { get { int o = __offset(52); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// All byte vectors, id vectors, child tables and every element of the table vectors must be
  /// finished before this call, because the builder cannot nest object construction. An offset left
  /// at its default of 0 leaves its field out.
  /// </summary>
  public static Offset<MAIL_USER> CreateMAIL_USER(FlatBufferBuilder builder,
      long UID = 0,
      long CarrierId = 0,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset LordNameOffset = default(VectorOffset),
      short LordLevel = 0,
      short LordImage = 0,
      VectorOffset ProfilePathOffset = default(VectorOffset),
      int CellX = 0,
      int CellY = 0,
      int BeforeBattlePower = 0,
      int AfterBattlePower = 0,
      VectorOffset RemoveShipIDOffset = default(VectorOffset),
      short GuildFlagID = 0,
      Offset<MAIL_ASSET> AssetOffset = default(Offset<MAIL_ASSET>),
      VectorOffset ShipOffset = default(VectorOffset),
      VectorOffset SquadronOffset = default(VectorOffset),
      VectorOffset UnitsOffset = default(VectorOffset),
      VectorOffset MissileOffset = default(VectorOffset),
      VectorOffset BuildingsOffset = default(VectorOffset),
      Offset<MAIL_CARRIER> CarrierOffset = default(Offset<MAIL_CARRIER>),
      VectorOffset BuffsOffset = default(VectorOffset),
      int CastleLevel = 0,
      long ShipGroupID = 0,
      int RewardExp = 0,
      int MissileLaunchCountPerTurnBuff = 0) {
    // The 25 slots cover field indices 0–24. Fields are added by width: the three longs first,
    // then the 4-byte ints and offsets, then the shorts. This puts each value at its natural
    // alignment with little padding, and the order does not change the slots, because each Add
    // names its index.
    builder.StartObject(25);
    MAIL_USER.AddShipGroupID(builder, ShipGroupID);
    MAIL_USER.AddCarrierId(builder, CarrierId);
    MAIL_USER.AddUID(builder, UID);
    MAIL_USER.AddMissileLaunchCountPerTurnBuff(builder, MissileLaunchCountPerTurnBuff);
    MAIL_USER.AddRewardExp(builder, RewardExp);
    MAIL_USER.AddCastleLevel(builder, CastleLevel);
    MAIL_USER.AddBuffs(builder, BuffsOffset);
    MAIL_USER.AddCarrier(builder, CarrierOffset);
    MAIL_USER.AddBuildings(builder, BuildingsOffset);
    MAIL_USER.AddMissile(builder, MissileOffset);
    MAIL_USER.AddUnits(builder, UnitsOffset);
    MAIL_USER.AddSquadron(builder, SquadronOffset);
    MAIL_USER.AddShip(builder, ShipOffset);
    MAIL_USER.AddAsset(builder, AssetOffset);
    MAIL_USER.AddRemoveShipID(builder, RemoveShipIDOffset);
    MAIL_USER.AddAfterBattlePower(builder, AfterBattlePower);
    MAIL_USER.AddBeforeBattlePower(builder, BeforeBattlePower);
    MAIL_USER.AddCellY(builder, CellY);
    MAIL_USER.AddCellX(builder, CellX);
    MAIL_USER.AddProfilePath(builder, ProfilePathOffset);
    MAIL_USER.AddLordName(builder, LordNameOffset);
    MAIL_USER.AddGuildName(builder, GuildNameOffset);
    MAIL_USER.AddGuildFlagID(builder, GuildFlagID);
    MAIL_USER.AddLordImage(builder, LordImage);
    MAIL_USER.AddLordLevel(builder, LordLevel);
    return MAIL_USER.EndMAIL_USER(builder);
  }

  /// <summary>
  /// To build by hand, create every vector and child table first, then call this, then the Add
  /// methods in any order, and finally EndMAIL_USER.
  /// </summary>
  public static void StartMAIL_USER(FlatBufferBuilder builder) { builder.StartObject(25); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddCarrierId(FlatBufferBuilder builder, long CarrierId) { builder.AddLong(1, CarrierId, 0); }
  /// <summary>
  /// GuildName is field 2. A default VectorOffset has value 0, which equals the default, so nothing
  /// is written and the field reads as absent.
  /// </summary>
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(2, GuildNameOffset.Value, 0); }
  public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(3, LordNameOffset.Value, 0); }
  public static void AddLordLevel(FlatBufferBuilder builder, short LordLevel) { builder.AddShort(4, LordLevel, 0); }
  public static void AddLordImage(FlatBufferBuilder builder, short LordImage) { builder.AddShort(5, LordImage, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(6, ProfilePathOffset.Value, 0); }
  public static void AddCellX(FlatBufferBuilder builder, int CellX) { builder.AddInt(7, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, int CellY) { builder.AddInt(8, CellY, 0); }
  public static void AddBeforeBattlePower(FlatBufferBuilder builder, int BeforeBattlePower) { builder.AddInt(9, BeforeBattlePower, 0); }
  public static void AddAfterBattlePower(FlatBufferBuilder builder, int AfterBattlePower) { builder.AddInt(10, AfterBattlePower, 0); }
  /// <summary>
  /// RemoveShipID is field 11, at slot 26, and takes the offset returned by
  /// CreateRemoveShipIDVector or by EndVector after StartRemoveShipIDVector.
  /// </summary>
  public static void AddRemoveShipID(FlatBufferBuilder builder, VectorOffset RemoveShipIDOffset) { builder.AddOffset(11, RemoveShipIDOffset.Value, 0); }
  public static void AddGuildFlagID(FlatBufferBuilder builder, short GuildFlagID) { builder.AddShort(12, GuildFlagID, 0); }
  public static void AddAsset(FlatBufferBuilder builder, Offset<MAIL_ASSET> AssetOffset) { builder.AddOffset(13, AssetOffset.Value, 0); }
  public static void AddShip(FlatBufferBuilder builder, VectorOffset ShipOffset) { builder.AddOffset(14, ShipOffset.Value, 0); }
  public static void AddSquadron(FlatBufferBuilder builder, VectorOffset SquadronOffset) { builder.AddOffset(15, SquadronOffset.Value, 0); }
  public static void AddUnits(FlatBufferBuilder builder, VectorOffset UnitsOffset) { builder.AddOffset(16, UnitsOffset.Value, 0); }
  public static void AddMissile(FlatBufferBuilder builder, VectorOffset MissileOffset) { builder.AddOffset(17, MissileOffset.Value, 0); }
  public static void AddBuildings(FlatBufferBuilder builder, VectorOffset BuildingsOffset) { builder.AddOffset(18, BuildingsOffset.Value, 0); }
  public static void AddCarrier(FlatBufferBuilder builder, Offset<MAIL_CARRIER> CarrierOffset) { builder.AddOffset(19, CarrierOffset.Value, 0); }
  public static void AddBuffs(FlatBufferBuilder builder, VectorOffset BuffsOffset) { builder.AddOffset(20, BuffsOffset.Value, 0); }
  public static void AddCastleLevel(FlatBufferBuilder builder, int CastleLevel) { builder.AddInt(21, CastleLevel, 0); }
  /// <summary>
  /// ShipGroupID is an 8-byte value in field 22. If it is added between 4-byte fields, the builder
  /// inserts padding to reach 8-byte alignment, which is why CreateMAIL_USER adds the longs first.
  /// </summary>
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(22, ShipGroupID, 0); }
  public static void AddRewardExp(FlatBufferBuilder builder, int RewardExp) { builder.AddInt(23, RewardExp, 0); }
  public static void AddMissileLaunchCountPerTurnBuff(FlatBufferBuilder builder, int MissileLaunchCountPerTurnBuff) { builder.AddInt(24, MissileLaunchCountPerTurnBuff, 0); }
  /// <summary>
  /// Bytes are pushed from last to first because the builder grows toward the start of its buffer,
  /// so data[0] ends up first. data must not be null, and an empty array still produces a present
  /// vector of length zero.
  /// </summary>
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, push numElems bytes with AddByte in reverse order, then call EndVector. No
  /// other object may be started in between.
  /// </summary>
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Element size and alignment are both 8, so StartVector pads for the longs. For example, three
  /// ids take 24 bytes plus the 4-byte length prefix.
  /// </summary>
  public static VectorOffset CreateRemoveShipIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartRemoveShipIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  /// <summary>
  /// Each entry must be an offset already returned for a finished MAIL_SHIP table in this same
  /// builder. AddOffset turns it into an offset relative to the position where it is written.
  /// </summary>
  public static VectorOffset CreateShipVector(FlatBufferBuilder builder, Offset<MAIL_SHIP>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Each entry is the result of CreateMAIL_SQUADRON or EndMAIL_SQUADRON on this builder. Readers
  /// get them back in the same order through GetSquadron.
  /// </summary>
  public static VectorOffset CreateSquadronVector(FlatBufferBuilder builder, Offset<MAIL_SQUADRON>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Each entry is the result of CreateMAIL_UNIT or EndMAIL_UNIT on this builder. Because those
  /// tables have no nested objects, they can be built one after another just before this call.
  /// </summary>
  public static VectorOffset CreateUnitsVector(FlatBufferBuilder builder, Offset<MAIL_UNIT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartUnitsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateMissileVector(FlatBufferBuilder builder, Offset<MAIL_MISSILE>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMissileVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateBuildingsVector(FlatBufferBuilder builder, Offset<MAIL_BUILDING>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBuildingsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateBuffsVector(FlatBufferBuilder builder, Offset<MAIL_BUFF>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBuffsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// EndObject closes the table, writes its vtable (or reuses an identical one already in the
  /// buffer) and returns the table offset. Passing that offset to the builder's Finish makes it the
  /// root that GetRootAsMAIL_USER reads.
  /// </summary>
  public static Offset<MAIL_USER> EndMAIL_USER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_USER>(o);
  }
};


}
