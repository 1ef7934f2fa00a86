using System;
using FlatBuffers;
 
namespace PROTOCOL.FLATBUFFERS
{

public sealed class SHIP_UPGRADE : Table {
  public static SHIP_UPGRADE GetRootAsSHIP_UPGRADE(ByteBuffer _bb) { return GetRootAsSHIP_UPGRADE(_bb, new SHIP_UPGRADE()); }
  public static SHIP_UPGRADE GetRootAsSHIP_UPGRADE(ByteBuffer _bb, SHIP_UPGRADE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHIP_UPGRADE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int UpgradeKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UpgradeLevel { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<SHIP_UPGRADE> CreateSHIP_UPGRADE(FlatBufferBuilder builder,
      long ShipID = 0,
      int UpgradeKind = 0,
      int UpgradeLevel = 0) {
    builder.StartObject(3);
    SHIP_UPGRADE.AddShipID(builder, ShipID);
    SHIP_UPGRADE.AddUpgradeLevel(builder, UpgradeLevel);
    SHIP_UPGRADE.AddUpgradeKind(builder, UpgradeKind);
    return SHIP_UPGRADE.EndSHIP_UPGRADE(builder);
  }

  public static void StartSHIP_UPGRADE(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(0, ShipID, 0); }
  public static void AddUpgradeKind(FlatBufferBuilder builder, int UpgradeKind) { builder.AddInt(1, UpgradeKind, 0); }
  public static void AddUpgradeLevel(FlatBufferBuilder builder, int UpgradeLevel) { builder.AddInt(2, UpgradeLevel, 0); }
  public static Offset<SHIP_UPGRADE> EndSHIP_UPGRADE(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SHIP_UPGRADE>(o);
  }
}

public sealed class SHIP_SKILL : Table {
  public static SHIP_SKILL GetRootAsSHIP_SKILL(ByteBuffer _bb) { return GetRootAsSHIP_SKILL(_bb, new SHIP_SKILL()); }
  public static SHIP_SKILL GetRootAsSHIP_SKILL(ByteBuffer _bb, SHIP_SKILL obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHIP_SKILL __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int SkillKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short SkillLevel { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<SHIP_SKILL> CreateSHIP_SKILL(FlatBufferBuilder builder,
      long ShipID = 0,
      int SkillKind = 0,
      short SkillLevel = 0) {
    builder.StartObject(3);
    SHIP_SKILL.AddShipID(builder, ShipID);
    SHIP_SKILL.AddSkillKind(builder, SkillKind);
    SHIP_SKILL.AddSkillLevel(builder, SkillLevel);
    return SHIP_SKILL.EndSHIP_SKILL(builder);
  }

  public static void StartSHIP_SKILL(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(0, ShipID, 0); }
  public static void AddSkillKind(FlatBufferBuilder builder, int SkillKind) { builder.AddInt(1, SkillKind, 0); }
  public static void AddSkillLevel(FlatBufferBuilder builder, short SkillLevel) { builder.AddShort(2, SkillLevel, 0); }
  public static Offset<SHIP_SKILL> EndSHIP_SKILL(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SHIP_SKILL>(o);
  }
}

public sealed class SHIP_DURABILITY : Table {
  public static SHIP_DURABILITY GetRootAsSHIP_DURABILITY(ByteBuffer _bb) { return GetRootAsSHIP_DURABILITY(_bb, new SHIP_DURABILITY()); }
  public static SHIP_DURABILITY GetRootAsSHIP_DURABILITY(ByteBuffer _bb, SHIP_DURABILITY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHIP_DURABILITY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ShipDurability { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<SHIP_DURABILITY> CreateSHIP_DURABILITY(FlatBufferBuilder builder,
      long ShipID = 0,
      int ShipDurability = 0) {
    builder.StartObject(2);
    SHIP_DURABILITY.AddShipID(builder, ShipID);
    SHIP_DURABILITY.AddShipDurability(builder, ShipDurability);
    return SHIP_DURABILITY.EndSHIP_DURABILITY(builder);
  }

  public static void StartSHIP_DURABILITY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(0, ShipID, 0); }
  public static void AddShipDurability(FlatBufferBuilder builder, int ShipDurability) { builder.AddInt(1, ShipDurability, 0); }
  public static Offset<SHIP_DURABILITY> EndSHIP_DURABILITY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SHIP_DURABILITY>(o);
  }
}

public sealed class ARMY : Table {
  public static ARMY GetRootAsARMY(ByteBuffer _bb) { return GetRootAsARMY(_bb, new ARMY()); }
  public static ARMY GetRootAsARMY(ByteBuffer _bb, ARMY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ARMY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShipGroupID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int FreightType { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FreightKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurLodage { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MaxLodage { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<ARMY> CreateARMY(FlatBufferBuilder builder,
      long ShipGroupID = 0,
      int FreightType = 0,
      int FreightKind = 0,
      int CurLodage = 0,
      int MaxLodage = 0) {
    builder.StartObject(5);
    ARMY.AddShipGroupID(builder, ShipGroupID);
    ARMY.AddMaxLodage(builder, MaxLodage);
    ARMY.AddCurLodage(builder, CurLodage);
    ARMY.AddFreightKind(builder, FreightKind);
    ARMY.AddFreightType(builder, FreightType);
    return ARMY.EndARMY(builder);
  }

  public static void StartARMY(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(0, ShipGroupID, 0); }
  public static void AddFreightType(FlatBufferBuilder builder, int FreightType) { builder.AddInt(1, FreightType, 0); }
  public static void AddFreightKind(FlatBufferBuilder builder, int FreightKind) { builder.AddInt(2, FreightKind, 0); }
  public static void AddCurLodage(FlatBufferBuilder builder, int CurLodage) { builder.AddInt(3, CurLodage, 0); }
  public static void AddMaxLodage(FlatBufferBuilder builder, int MaxLodage) { builder.AddInt(4, MaxLodage, 0); }
  public static Offset<ARMY> EndARMY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ARMY>(o);
  }
}

public sealed class SHIP : Table {
  public static SHIP GetRootAsSHIP(ByteBuffer _bb) { return GetRootAsSHIP(_bb, new SHIP()); }
  public static SHIP GetRootAsSHIP(ByteBuffer _bb, SHIP obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHIP __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ShipKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipDuarbility { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipGroupID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public SHIP_UPGRADE GetShipUpgrade(int j) { return GetShipUpgrade(new SHIP_UPGRADE(), j); }
  public SHIP_UPGRADE GetShipUpgrade(SHIP_UPGRADE obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipUpgradeLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public long BattlePower { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UnitBattlePower { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ShipUpgradePoint { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipPositionIndex { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public bool AutoBattle { get { int o = __offset(22); return o != 0 ? 0!=bb.Get(o + bb_pos) : false; } }
  public long CarrierID { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetShipName(int j) { int o = __offset(26); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ShipNameLength { get { int o = __offset(26); return o != 0 ? __vector_len(o) : 0; } }
  #if ENABLE_SPAN_T
  public Span<byte> GetShipNameBytes() { return __vector_as_span(26); }
  #else
  public ArraySegment<byte>? GetShipNameBytes() { return __vector_as_arraysegment(26); }
  #endif
  public sbyte ShipStatus { get { int o = __offset(28); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<SHIP> CreateSHIP(FlatBufferBuilder builder,
      long ShipID = 0,
      int ShipKind = 0,
      int ShipDuarbility = 0,
      long ShipGroupID = 0,
      VectorOffset ShipUpgradeOffset = default(VectorOffset),
      long BattlePower = 0,
      long UnitBattlePower = 0,
      int ShipUpgradePoint = 0,
      int ShipPositionIndex = 0,
      bool AutoBattle = false,
      long CarrierID = 0,
      VectorOffset ShipNameOffset = default(VectorOffset),
      sbyte ShipStatus = 0) {
    builder.StartObject(13);
    SHIP.AddCarrierID(builder, CarrierID);
    SHIP.AddUnitBattlePower(builder, UnitBattlePower);
    SHIP.AddBattlePower(builder, BattlePower);
    SHIP.AddShipGroupID(builder, ShipGroupID);
    SHIP.AddShipID(builder, ShipID);
    SHIP.AddShipName(builder, ShipNameOffset);
    SHIP.AddShipPositionIndex(builder, ShipPositionIndex);
    SHIP.AddShipUpgradePoint(builder, ShipUpgradePoint);
    SHIP.AddShipUpgrade(builder, ShipUpgradeOffset);
    SHIP.AddShipDuarbility(builder, ShipDuarbility);
    SHIP.AddShipKind(builder, ShipKind);
    SHIP.AddShipStatus(builder, ShipStatus);
    SHIP.AddAutoBattle(builder, AutoBattle);
    return SHIP.EndSHIP(builder);
  }

  public static void StartSHIP(FlatBufferBuilder builder) { builder.StartObject(13); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(0, ShipID, 0); }
  public static void AddShipKind(FlatBufferBuilder builder, int ShipKind) { builder.AddInt(1, ShipKind, 0); }
  public static void AddShipDuarbility(FlatBufferBuilder builder, int ShipDuarbility) { builder.AddInt(2, ShipDuarbility, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(3, ShipGroupID, 0); }
  public static void AddShipUpgrade(FlatBufferBuilder builder, VectorOffset ShipUpgradeOffset) { builder.AddOffset(4, ShipUpgradeOffset.Value, 0); }
  public static VectorOffset CreateShipUpgradeVector(FlatBufferBuilder builder, Offset<SHIP_UPGRADE>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipUpgradeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddBattlePower(FlatBufferBuilder builder, long BattlePower) { builder.AddLong(5, BattlePower, 0); }
  public static void AddUnitBattlePower(FlatBufferBuilder builder, long UnitBattlePower) { builder.AddLong(6, UnitBattlePower, 0); }
  public static void AddShipUpgradePoint(FlatBufferBuilder builder, int ShipUpgradePoint) { builder.AddInt(7, ShipUpgradePoint, 0); }
  public static void AddShipPositionIndex(FlatBufferBuilder builder, int ShipPositionIndex) { builder.AddInt(8, ShipPositionIndex, 0); }
  public static void AddAutoBattle(FlatBufferBuilder builder, bool AutoBattle) { builder.AddBool(9, AutoBattle, false); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(10, CarrierID, 0); }
  public static void AddShipName(FlatBufferBuilder builder, VectorOffset ShipNameOffset) { builder.AddOffset(11, ShipNameOffset.Value, 0); }
  public static VectorOffset CreateShipNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartShipNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddShipStatus(FlatBufferBuilder builder, sbyte ShipStatus) { builder.AddSbyte(12, ShipStatus, 0); }
  public static Offset<SHIP> EndSHIP(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SHIP>(o);
  }
}
}
