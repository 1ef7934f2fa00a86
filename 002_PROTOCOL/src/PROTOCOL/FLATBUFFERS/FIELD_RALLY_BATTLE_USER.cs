/*
 * Reads and writes one FlatBuffers table for a rally battle user: two long ids, an ASSET record,
 * vectors of ships, units, buildings, buff skills and squadrons, byte vectors for guild name, lord
 * name and profile path, lord level and image id, a GUILDFLAG record and a cell position. Reading
 * starts at GetRootAsFIELD_RALLY_BATTLE_USER, which turns the stored root offset into a table
 * position and binds it through __init. Each accessor then looks up its vtable slot with __offset
 * and returns 0, null or length 0 when the slot is absent. Writing runs the other way: nested
 * tables and vectors are finished first, then CreateFIELD_RALLY_BATTLE_USER or the Start/Add/End
 * sequence records the sixteen fields.
 */
using System;
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// An instance holds only the buffer and a position (bb and bb_pos from Table), so every member
/// reads from the buffer each time it is called.
/// </summary>
public sealed class FIELD_RALLY_BATTLE_USER : Table {
  public static FIELD_RALLY_BATTLE_USER GetRootAsFIELD_RALLY_BATTLE_USER(ByteBuffer _bb) { return GetRootAsFIELD_RALLY_BATTLE_USER(_bb, new FIELD_RALLY_BATTLE_USER()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold the root table's offset relative to that
  /// Position, so adding Position gives the absolute index; for example, Position 0 with a stored
  /// 12 binds the table at byte 12. Passing an existing obj rebinds it rather than allocating a new
  /// one.
  /// </summary>
  public static FIELD_RALLY_BATTLE_USER GetRootAsFIELD_RALLY_BATTLE_USER(ByteBuffer _bb, FIELD_RALLY_BATTLE_USER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public FIELD_RALLY_BATTLE_USER __init(int _i, ByteBuffer _bb) {  bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A field's vtable slot is 4 + 2 × its field index, so UID (field 0) uses slot 4 and ProfilePath
  /// (field 15) uses slot 34. The builder omits scalars equal to their default, so a stored 0 and a
  /// missing UID both read as 0.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ShipGroup { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// The field holds a 4-byte relative offset that __indirect follows to the child table. The
  /// result is null when the field is absent, which is what a writer gets by leaving AssetOffset at
  /// its default.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public SHIP_BRIEF GetShip(int j) { return GetShip(new SHIP_BRIEF(), j); }
  /// <summary>
  /// Each element of a table vector is a 4-byte offset, so element j lies j*4 bytes past the start
  /// returned by __vector. __indirect then resolves that offset to the SHIP_BRIEF. This method does
  /// not check j, so callers keep it in 0..ShipLength-1.
  /// </summary>
  public SHIP_BRIEF GetShip(SHIP_BRIEF obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// This is 0 when the field is absent, so a loop bounded by it reads nothing for a missing
  /// vector.
  /// </summary>
  public int ShipLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public UNIT GetUnit(int j) { return GetUnit(new UNIT(), j); }
  public UNIT GetUnit(UNIT obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int UnitLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public BUILD_BRIEF GetBuilding(int j) { return GetBuilding(new BUILD_BRIEF(), j); }
  public BUILD_BRIEF GetBuilding(BUILD_BRIEF obj, int j) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int BuildingLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public COMMON_BUFF_SKILL GetBuffSkill(int j) { return GetBuffSkill(new COMMON_BUFF_SKILL(), j); }
  public COMMON_BUFF_SKILL GetBuffSkill(COMMON_BUFF_SKILL obj, int j) { int o = __offset(16); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int BuffSkillLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are single bytes, so the index is not scaled. GetGuildNameBytes returns the whole
  /// vector as an ArraySegment&lt;byte&gt;, or null when the field is absent.
  /// </summary>
  public byte GetGuildName(int j) { int o = __offset(18); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int GuildNameLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(18); }
  public byte GetLordName(int j) { int o = __offset(20); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int LordNameLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(20); }
  public short LordLevel { get { int o = __offset(22); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short LordImageID { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Each read allocates a new GUILDFLAG; callers that read it often can pass one reused object to
  /// GetFlagInfo instead.
  /// </summary>
  public GUILDFLAG FlagInfo { get { return GetFlagInfo(new GUILDFLAG()); } }
  public GUILDFLAG GetFlagInfo(GUILDFLAG obj) { int o = __offset(26); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public short CellX { get { int o = __offset(28); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(30); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public SQUADRON GetSquadrons(int j) { return GetSquadrons(new SQUADRON(), j); }
  /// <summary>
  /// Squadrons is field 14 at slot 32, and it follows the same offset-vector layout as GetShip.
  /// </summary>
  public SQUADRON GetSquadrons(SQUADRON obj, int j) { int o = __offset(32); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SquadronsLength { get { int o = __offset(32); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetProfilePath(int j) { int o = __offset(34); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int ProfilePathLength { get { int o = __offset(34); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(34); }

  /// <summary>
  /// All offset arguments must come from tables and vectors finished before this call, because the
  /// builder cannot start a nested object while this table is open. Any argument left at its
  /// default is skipped, so readers see that field as absent.
  /// </summary>
  public static Offset<FIELD_RALLY_BATTLE_USER> CreateFIELD_RALLY_BATTLE_USER(FlatBufferBuilder builder,
      long UID = 0,
      long ShipGroup = 0,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>),
      VectorOffset ShipOffset = default(VectorOffset),
      VectorOffset UnitOffset = default(VectorOffset),
      VectorOffset BuildingOffset = default(VectorOffset),
      VectorOffset BuffSkillOffset = default(VectorOffset),
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset LordNameOffset = default(VectorOffset),
      short LordLevel = 0,
      short LordImageID = 0,
      Offset<GUILDFLAG> FlagInfoOffset = default(Offset<GUILDFLAG>),
      short CellX = 0,
      short CellY = 0,
      VectorOffset SquadronsOffset = default(VectorOffset),
      VectorOffset ProfilePathOffset = default(VectorOffset)) {
    // The argument 16 sets the number of vtable slots. It must be at least the highest field index
    // used (15) plus one.
    builder.StartObject(16);
    // Fields are added widest first: the two 8-byte longs, then the ten 4-byte offsets, then the
    // four 2-byte shorts. This keeps each value aligned with little padding. The add order does
    // not change the slot a field is read from.
    FIELD_RALLY_BATTLE_USER.AddShipGroup(builder, ShipGroup);
    FIELD_RALLY_BATTLE_USER.AddUID(builder, UID);
    FIELD_RALLY_BATTLE_USER.AddProfilePath(builder, ProfilePathOffset);
    FIELD_RALLY_BATTLE_USER.AddSquadrons(builder, SquadronsOffset);
    FIELD_RALLY_BATTLE_USER.AddFlagInfo(builder, FlagInfoOffset);
    FIELD_RALLY_BATTLE_USER.AddLordName(builder, LordNameOffset);
    FIELD_RALLY_BATTLE_USER.AddGuildName(builder, GuildNameOffset);
    FIELD_RALLY_BATTLE_USER.AddBuffSkill(builder, BuffSkillOffset);
    FIELD_RALLY_BATTLE_USER.AddBuilding(builder, BuildingOffset);
    FIELD_RALLY_BATTLE_USER.AddUnit(builder, UnitOffset);
    FIELD_RALLY_BATTLE_USER.AddShip(builder, ShipOffset);
    FIELD_RALLY_BATTLE_USER.AddAsset(builder, AssetOffset);
    FIELD_RALLY_BATTLE_USER.AddCellY(builder, CellY);
    FIELD_RALLY_BATTLE_USER.AddCellX(builder, CellX);
    FIELD_RALLY_BATTLE_USER.AddLordImageID(builder, LordImageID);
    FIELD_RALLY_BATTLE_USER.AddLordLevel(builder, LordLevel);
    return FIELD_RALLY_BATTLE_USER.EndFIELD_RALLY_BATTLE_USER(builder);
  }

  /// <summary>
  /// This is the manual alternative to CreateFIELD_RALLY_BATTLE_USER: call it, then the Add methods
  /// for the wanted fields, then EndFIELD_RALLY_BATTLE_USER. No other object or vector may be
  /// started between these calls.
  /// </summary>
  public static void StartFIELD_RALLY_BATTLE_USER(FlatBufferBuilder builder) { builder.StartObject(16); }
  /// <summary>
  /// The first argument is the field index and the last is the default; when UID equals 0 the
  /// builder writes nothing for it.
  /// </summary>
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddShipGroup(FlatBufferBuilder builder, long ShipGroup) { builder.AddLong(1, ShipGroup, 0); }
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(2, AssetOffset.Value, 0); }
  public static void AddShip(FlatBufferBuilder builder, VectorOffset ShipOffset) { builder.AddOffset(3, ShipOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so elements are pushed from last to first, which leaves
  /// data[0] at index 0 for GetShip. StartVector(4, n, 4) reserves n 4-byte elements aligned to 4,
  /// and an empty array yields a zero-length vector.
  /// </summary>
  public static VectorOffset CreateShipVector(FlatBufferBuilder builder, Offset<SHIP_BRIEF>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For element-by-element building: call builder.AddOffset for each element in reverse order
  /// after this, then call builder.EndVector to get the VectorOffset.
  /// </summary>
  public static void StartShipVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddUnit(FlatBufferBuilder builder, VectorOffset UnitOffset) { builder.AddOffset(4, UnitOffset.Value, 0); }
  public static VectorOffset CreateUnitVector(FlatBufferBuilder builder, Offset<UNIT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartUnitVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddBuilding(FlatBufferBuilder builder, VectorOffset BuildingOffset) { builder.AddOffset(5, BuildingOffset.Value, 0); }
  public static VectorOffset CreateBuildingVector(FlatBufferBuilder builder, Offset<BUILD_BRIEF>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBuildingVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddBuffSkill(FlatBufferBuilder builder, VectorOffset BuffSkillOffset) { builder.AddOffset(6, BuffSkillOffset.Value, 0); }
  public static VectorOffset CreateBuffSkillVector(FlatBufferBuilder builder, Offset<COMMON_BUFF_SKILL>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBuffSkillVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(7, GuildNameOffset.Value, 0); }
  /// <summary>
  /// Byte vectors use element size and alignment 1. Bytes are pushed in reverse, so GetGuildName(0)
  /// reads data[0] back.
  /// </summary>
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(8, LordNameOffset.Value, 0); }
  public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddLordLevel(FlatBufferBuilder builder, short LordLevel) { builder.AddShort(9, LordLevel, 0); }
  public static void AddLordImageID(FlatBufferBuilder builder, short LordImageID) { builder.AddShort(10, LordImageID, 0); }
  public static void AddFlagInfo(FlatBufferBuilder builder, Offset<GUILDFLAG> FlagInfoOffset) { builder.AddOffset(11, FlagInfoOffset.Value, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(12, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(13, CellY, 0); }
  public static void AddSquadrons(FlatBufferBuilder builder, VectorOffset SquadronsOffset) { builder.AddOffset(14, SquadronsOffset.Value, 0); }
  public static VectorOffset CreateSquadronsVector(FlatBufferBuilder builder, Offset<SQUADRON>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(15, ProfilePathOffset.Value, 0); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// EndObject writes the vtable for the open table and returns its position. The resulting Offset
  /// can go into a parent's field or to builder.Finish, making it the root that
  /// GetRootAsFIELD_RALLY_BATTLE_USER reads.
  /// </summary>
  public static Offset<FIELD_RALLY_BATTLE_USER> EndFIELD_RALLY_BATTLE_USER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FIELD_RALLY_BATTLE_USER>(o);
  }
}


}
