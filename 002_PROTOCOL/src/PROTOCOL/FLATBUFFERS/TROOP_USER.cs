// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Describes a sixteen-field FlatBuffers table that combines three vectors of nested tables (ARMY,
/// SHIP, SQUADRON), three byte vectors, and scalar fields of bool, short, int and long width. Reads
/// happen in place. A nested element is reached by following the offset stored in its vector slot
/// to its own table. Every field reads as null, zero, false or empty when absent. To write, finish
/// the nested tables, the vectors holding their offsets and the byte vectors first. Then call
/// CreateTROOP_USER, or StartTROOP_USER with Add calls and EndTROOP_USER.
/// </summary>
public sealed class TROOP_USER : Table {
  public static TROOP_USER GetRootAsTROOP_USER(ByteBuffer _bb) { return GetRootAsTROOP_USER(_bb, new TROOP_USER()); }
  public static TROOP_USER GetRootAsTROOP_USER(ByteBuffer _bb, TROOP_USER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TROOP_USER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4, field index 0, is a vector of offsets to ARMY tables; when absent it reports 0
  /// elements.
  /// </summary>
  public int ArmyFreightLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Allocates a new ARMY wrapper on every call; in loops, use the overload that takes obj to reuse
  /// one.
  /// </summary>
  public ARMY GetArmyFreight(int j) { return GetArmyFreight(new ARMY(), j); }
  /// <summary>
  /// Each element is a four-byte relative offset, so element j sits at the vector start plus j × 4,
  /// and __indirect adds the stored value to reach the ARMY table. It returns null when the field
  /// is absent and does not check j against ArmyFreightLength.
  /// </summary>
  public ARMY GetArmyFreight(ARMY obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ArmyTotalCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads a two-byte short from slot 8, field index 2; CellY uses slot 10.
  /// </summary>
  public short CellX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int GuildNameLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetGuildName(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(12); }
  public int ProfilePathLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetProfilePath(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(14); }
  public int ShipLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public SHIP GetShip(int j) { return GetShip(new SHIP(), j); }
  /// <summary>
  /// Same lookup as GetArmyFreight, over the vector in slot 16, field index 6. A supplied obj is
  /// reinitialised and returned, so any earlier result held in that object now points at the new
  /// element.
  /// </summary>
  public SHIP GetShip(SHIP obj, int j) { int o = __offset(16); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SquadronLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public SQUADRON GetSquadron(int j) { return GetSquadron(new SQUADRON(), j); }
  public SQUADRON GetSquadron(SQUADRON obj, int j) { int o = __offset(18); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int UserNameLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetUserName(int j) { int o = __offset(20); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetUserNameBytes() { return __vector_as_arraysegment(20); }
  /// <summary>
  /// Stored as one byte. Any nonzero byte reads as true, and an absent field reads as false.
  /// </summary>
  public bool Leader { get { int o = __offset(22); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int Level { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// LordImageID is a short, so its slot holds two bytes; field index 11 gives 4 + 2 × 11 = 26.
  /// </summary>
  public short LordImageID { get { int o = __offset(26); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Slots 28 and 32 hold eight-byte longs, while slot 30 between them holds an int. Each getter
  /// must use the width its Add method wrote.
  /// </summary>
  public long ShipBattlePower { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int SquadronBattlePower { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UnitBattlePower { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UserID { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Every VectorOffset argument must already be finished in this builder. A default VectorOffset
  /// leaves that field absent, so GetShip and the other table getters return null for it.
  /// </summary>
  public static Offset<TROOP_USER> CreateTROOP_USER(FlatBufferBuilder builder,
      VectorOffset ArmyFreightOffset = default(VectorOffset),
      int ArmyTotalCount = 0,
      short CellX = 0,
      short CellY = 0,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset ProfilePathOffset = default(VectorOffset),
      VectorOffset ShipOffset = default(VectorOffset),
      VectorOffset SquadronOffset = default(VectorOffset),
      VectorOffset UserNameOffset = default(VectorOffset),
      bool Leader = false,
      int Level = 0,
      short LordImageID = 0,
      long ShipBattlePower = 0,
      int SquadronBattlePower = 0,
      long UnitBattlePower = 0,
      long UserID = 0) {
    // Sixteen slots cover field indexes 0 to 15, the highest being UserID.
    builder.StartObject(16);
    // Fields are added widest first: three longs, then the ints and offsets, then the shorts, and
    // last the one-byte bool. This lets the builder align them with little padding, and the vtable
    // keeps reads correct for any order.
    TROOP_USER.AddUserID(builder, UserID);
    TROOP_USER.AddUnitBattlePower(builder, UnitBattlePower);
    TROOP_USER.AddShipBattlePower(builder, ShipBattlePower);
    TROOP_USER.AddSquadronBattlePower(builder, SquadronBattlePower);
    TROOP_USER.AddLevel(builder, Level);
    TROOP_USER.AddUserName(builder, UserNameOffset);
    TROOP_USER.AddSquadron(builder, SquadronOffset);
    TROOP_USER.AddShip(builder, ShipOffset);
    TROOP_USER.AddProfilePath(builder, ProfilePathOffset);
    TROOP_USER.AddGuildName(builder, GuildNameOffset);
    TROOP_USER.AddArmyTotalCount(builder, ArmyTotalCount);
    TROOP_USER.AddArmyFreight(builder, ArmyFreightOffset);
    TROOP_USER.AddLordImageID(builder, LordImageID);
    TROOP_USER.AddCellY(builder, CellY);
    TROOP_USER.AddCellX(builder, CellX);
    TROOP_USER.AddLeader(builder, Leader);
    return TROOP_USER.EndTROOP_USER(builder);
  }

  public static void StartTROOP_USER(FlatBufferBuilder builder) { builder.StartObject(16); }
  public static void AddArmyFreight(FlatBufferBuilder builder, VectorOffset ArmyFreightOffset) { builder.AddOffset(0, ArmyFreightOffset.Value, 0); }
  public static void AddArmyTotalCount(FlatBufferBuilder builder, int ArmyTotalCount) { builder.AddInt(1, ArmyTotalCount, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(2, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(3, CellY, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(4, GuildNameOffset.Value, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(5, ProfilePathOffset.Value, 0); }
  public static void AddShip(FlatBufferBuilder builder, VectorOffset ShipOffset) { builder.AddOffset(6, ShipOffset.Value, 0); }
  public static void AddSquadron(FlatBufferBuilder builder, VectorOffset SquadronOffset) { builder.AddOffset(7, SquadronOffset.Value, 0); }
  public static void AddUserName(FlatBufferBuilder builder, VectorOffset UserNameOffset) { builder.AddOffset(8, UserNameOffset.Value, 0); }
  /// <summary>
  /// AddBool with a default of false leaves out a false Leader, which then reads back as false.
  /// </summary>
  public static void AddLeader(FlatBufferBuilder builder, bool Leader) { builder.AddBool(9, Leader, false); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(10, Level, 0); }
  public static void AddLordImageID(FlatBufferBuilder builder, short LordImageID) { builder.AddShort(11, LordImageID, 0); }
  public static void AddShipBattlePower(FlatBufferBuilder builder, long ShipBattlePower) { builder.AddLong(12, ShipBattlePower, 0); }
  public static void AddSquadronBattlePower(FlatBufferBuilder builder, int SquadronBattlePower) { builder.AddInt(13, SquadronBattlePower, 0); }
  public static void AddUnitBattlePower(FlatBufferBuilder builder, long UnitBattlePower) { builder.AddLong(14, UnitBattlePower, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(15, UserID, 0); }
  /// <summary>
  /// Pushes the ARMY offsets last to first because the builder grows backward. AddOffset stores
  /// each one relative to its own position, which __indirect later undoes. Each ARMY must be ended
  /// before this vector is started.
  /// </summary>
  public static VectorOffset CreateArmyFreightVector(FlatBufferBuilder builder, Offset<ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, call builder.AddOffset for each element in reverse order and then EndVector;
  /// the ARMY tables must already be complete.
  /// </summary>
  public static void StartArmyFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// One byte per element, pushed in reverse so the name reads forward through GetGuildName.
  /// </summary>
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateShipVector(FlatBufferBuilder builder, Offset<SHIP>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateSquadronVector(FlatBufferBuilder builder, Offset<SQUADRON>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateUserNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartUserNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Ends the table opened by StartTROOP_USER and returns its offset, which a containing table or
  /// vector stores in order to reach it.
  /// </summary>
  public static Offset<TROOP_USER> EndTROOP_USER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TROOP_USER>(o);
  }
};


}
