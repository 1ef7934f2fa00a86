/*
 * Reads and writes one FlatBuffers table holding an asset, five lists of nested tables (ships,
 * units, missiles, carrier freight, squadrons), carrier scalars, a reset time and a list of
 * building longs. A reader is bound to a ByteBuffer by GetRootAs, and each accessor then finds its
 * field through the table's vtable, returning zero, null or length 0 when the field is absent.
 * Writing runs the other way: child tables and vectors are built first, then one Start/Add/End
 * sequence on the same builder records their offsets, and Finish writes the root offset that
 * GetRootAs later reads.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY : Table {
  public static GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY GetRootAsGS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY(_bb, new GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY()); }
  /// <summary>
  /// The int at the buffer's Position is the root table's offset relative to that Position; for
  /// example, Position 0 holding 12 places the table at byte 12. Passing an existing obj rebinds it
  /// instead of allocating a new one.
  /// </summary>
  public static GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY GetRootAsGS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY(ByteBuffer _bb, GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// __offset(4) is slot 0, since slot ids map to vtable offset 4 + 2 * id. It yields 0 when the
  /// sender left the field out, so Asset can be null. __indirect follows the stored relative offset
  /// to the nested ASSET table.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// This overload allocates a new SHIP on every call; the obj overload lets a loop reuse one
  /// instance.
  /// </summary>
  public SHIP GetShip(int j) { return GetShip(new SHIP(), j); }
  /// <summary>
  /// Elements are 4-byte offsets, so element j sits at the vector start plus j * 4. For example, j
  /// = 2 reads the offset at +8, and __indirect follows it to the SHIP table. Valid j runs from 0
  /// to ShipLength - 1.
  /// </summary>
  public SHIP GetShip(SHIP obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// This returns 0 both for an absent vector and an empty one, so a loop up to ShipLength needs no
  /// null check.
  /// </summary>
  public int ShipLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public UNIT GetUnit(int j) { return GetUnit(new UNIT(), j); }
  public UNIT GetUnit(UNIT obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int UnitLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public MISSILE GetMissile(int j) { return GetMissile(new MISSILE(), j); }
  public MISSILE GetMissile(MISSILE obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int MissileLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// A missing scalar reads as 0, which is also the default the Add methods skip writing, so a
  /// stored 0 and an absent field look the same.
  /// </summary>
  public sbyte EquipItemReturnCnt { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long CarrierID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int CarrierDurability { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public CARRIER_FREIGHT GetCarrierFreight(int j) { return GetCarrierFreight(new CARRIER_FREIGHT(), j); }
  public CARRIER_FREIGHT GetCarrierFreight(CARRIER_FREIGHT obj, int j) { int o = __offset(18); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CarrierFreightLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public SQUADRON GetSquadron(int j) { return GetSquadron(new SQUADRON(), j); }
  public SQUADRON GetSquadron(SQUADRON obj, int j) { int o = __offset(20); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SquadronLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
  public long ResetTime { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The longs are stored inline, so element j is at the vector start plus j * 8 with no
  /// indirection; j = 3 reads bytes 24 to 31 of the vector.
  /// </summary>
  public long GetBuildings(int j) { int o = __offset(24); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int BuildingsLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// This returns the vector's raw little-endian bytes, 8 per element, or null when the Buildings
  /// vector is absent.
  /// </summary>
  public ArraySegment<byte>? GetBuildingsBytes() { return __vector_as_arraysegment(24); }

  /// <summary>
  /// Every vector and ASSET offset must already exist in the same builder, because the builder
  /// cannot start a vector or table while this object is open. Arguments left at their defaults are
  /// not written.
  /// </summary>
  public static Offset<GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY> CreateGS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY(FlatBufferBuilder builder,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>),
      VectorOffset ShipOffset = default(VectorOffset),
      VectorOffset UnitOffset = default(VectorOffset),
      VectorOffset MissileOffset = default(VectorOffset),
      sbyte EquipItemReturnCnt = 0,
      long CarrierID = 0,
      int CarrierDurability = 0,
      VectorOffset CarrierFreightOffset = default(VectorOffset),
      VectorOffset SquadronOffset = default(VectorOffset),
      long ResetTime = 0,
      VectorOffset BuildingsOffset = default(VectorOffset)) {
    builder.StartObject(11);
    // Fields go in largest first: the two longs, then the 4-byte offsets and int, and the sbyte
    // last, which keeps alignment padding small. Readers find each field by slot id, so this order
    // does not change decoding.
    GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.AddResetTime(builder, ResetTime);
    GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.AddCarrierID(builder, CarrierID);
    GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.AddBuildings(builder, BuildingsOffset);
    GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.AddSquadron(builder, SquadronOffset);
    GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.AddCarrierFreight(builder, CarrierFreightOffset);
    GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.AddCarrierDurability(builder, CarrierDurability);
    GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.AddMissile(builder, MissileOffset);
    GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.AddUnit(builder, UnitOffset);
    GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.AddShip(builder, ShipOffset);
    GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.AddAsset(builder, AssetOffset);
    GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.AddEquipItemReturnCnt(builder, EquipItemReturnCnt);
    return GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.EndGS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY(builder);
  }

  /// <summary>
  /// Start, any of the Add methods, then End is the manual path for setting only some fields. The
  /// count 11 covers slots 0 to 10.
  /// </summary>
  public static void StartGS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY(FlatBufferBuilder builder) { builder.StartObject(11); }
  /// <summary>
  /// The first argument is the slot id, so slot 0 here pairs with GetAsset's __offset(4). The
  /// trailing 0 is the default, and a zero offset is omitted.
  /// </summary>
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(0, AssetOffset.Value, 0); }
  public static void AddShip(FlatBufferBuilder builder, VectorOffset ShipOffset) { builder.AddOffset(1, ShipOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so elements are added from the last index down, which leaves
  /// them in data's order when read. StartVector takes element size 4, the count and alignment 4.
  /// </summary>
  public static VectorOffset CreateShipVector(FlatBufferBuilder builder, Offset<SHIP>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddUnit(FlatBufferBuilder builder, VectorOffset UnitOffset) { builder.AddOffset(2, UnitOffset.Value, 0); }
  public static VectorOffset CreateUnitVector(FlatBufferBuilder builder, Offset<UNIT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartUnitVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddMissile(FlatBufferBuilder builder, VectorOffset MissileOffset) { builder.AddOffset(3, MissileOffset.Value, 0); }
  public static VectorOffset CreateMissileVector(FlatBufferBuilder builder, Offset<MISSILE>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMissileVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddEquipItemReturnCnt(FlatBufferBuilder builder, sbyte EquipItemReturnCnt) { builder.AddSbyte(4, EquipItemReturnCnt, 0); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(5, CarrierID, 0); }
  public static void AddCarrierDurability(FlatBufferBuilder builder, int CarrierDurability) { builder.AddInt(6, CarrierDurability, 0); }
  public static void AddCarrierFreight(FlatBufferBuilder builder, VectorOffset CarrierFreightOffset) { builder.AddOffset(7, CarrierFreightOffset.Value, 0); }
  public static VectorOffset CreateCarrierFreightVector(FlatBufferBuilder builder, Offset<CARRIER_FREIGHT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCarrierFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddSquadron(FlatBufferBuilder builder, VectorOffset SquadronOffset) { builder.AddOffset(8, SquadronOffset.Value, 0); }
  public static VectorOffset CreateSquadronVector(FlatBufferBuilder builder, Offset<SQUADRON>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddResetTime(FlatBufferBuilder builder, long ResetTime) { builder.AddLong(9, ResetTime, 0); }
  public static void AddBuildings(FlatBufferBuilder builder, VectorOffset BuildingsOffset) { builder.AddOffset(10, BuildingsOffset.Value, 0); }
  /// <summary>
  /// This uses the same reverse fill, with 8-byte elements aligned to 8 to match the j * 8 stride
  /// in GetBuildings.
  /// </summary>
  public static VectorOffset CreateBuildingsVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartBuildingsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static Offset<GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY> EndGS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset in front of the finished table, which is where GetRootAs looks first.
  /// </summary>
  public static void FinishGS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY> offset) { builder.Finish(offset.Value); }
};


}
