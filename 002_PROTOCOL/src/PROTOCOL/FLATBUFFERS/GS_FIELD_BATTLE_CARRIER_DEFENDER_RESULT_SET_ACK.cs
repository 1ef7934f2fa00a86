// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Builds and reads a result table with seven slots. Slot 0 is a nested MAIL_ASSET table. Three
/// slots hold vectors of CARRIER_FREIGHT, SHIP and SQUADRON tables, and three hold the ints
/// CarrierDurability, CarrierID and CarrierMaxRepairDurability. A writer first ends the MAIL_ASSET
/// and every element table, then builds the three vectors, and only then calls Create and Finish. A
/// reader uses Asset or GetAsset for the single nested table and the *Length properties with
/// indexed getters for the vectors.
/// </summary>
public sealed class GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK : Table {
  public static GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK GetRootAsGS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK(_bb, new GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK()); }
  public static GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK GetRootAsGS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK(ByteBuffer _bb, GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a fresh MAIL_ASSET on each access. Both this property and GetAsset return null when
  /// slot 0 is absent.
  /// </summary>
  public MAIL_ASSET Asset { get { return GetAsset(new MAIL_ASSET()); } }
  /// <summary>
  /// A single nested table is reached by __indirect directly from the field position o + bb_pos,
  /// with no element stride, unlike the vector getters below.
  /// </summary>
  public MAIL_ASSET GetAsset(MAIL_ASSET obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// An absent CarrierDurability reads as 0, the same value as a stored 0.
  /// </summary>
  public int CarrierDurability { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CarrierFreightLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public CARRIER_FREIGHT GetCarrierFreight(int j) { return GetCarrierFreight(new CARRIER_FREIGHT(), j); }
  /// <summary>
  /// Element j is the four-byte offset at the vector start plus j*4. The obj passed in is repointed
  /// there and returned, so reusing one wrapper across a loop avoids allocations.
  /// </summary>
  public CARRIER_FREIGHT GetCarrierFreight(CARRIER_FREIGHT obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CarrierID { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CarrierMaxRepairDurability { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public SHIP GetShip(int j) { return GetShip(new SHIP(), j); }
  public SHIP GetShip(SHIP obj, int j) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SquadronLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public SQUADRON GetSquadron(int j) { return GetSquadron(new SQUADRON(), j); }
  public SQUADRON GetSquadron(SQUADRON obj, int j) { int o = __offset(16); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK> CreateGS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK(FlatBufferBuilder builder,
      Offset<MAIL_ASSET> AssetOffset = default(Offset<MAIL_ASSET>),
      int CarrierDurability = 0,
      VectorOffset CarrierFreightOffset = default(VectorOffset),
      int CarrierID = 0,
      int CarrierMaxRepairDurability = 0,
      VectorOffset ShipOffset = default(VectorOffset),
      VectorOffset SquadronOffset = default(VectorOffset)) {
    // StartObject(7) sizes the vtable for slots 0 to 6, the range used by the Add methods.
    builder.StartObject(7);
    // Fields are added from slot 6 down to slot 0. All are four bytes wide, so the order affects
    // neither padding nor how readers find them.
    GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK.AddSquadron(builder, SquadronOffset);
    GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK.AddShip(builder, ShipOffset);
    GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK.AddCarrierMaxRepairDurability(builder, CarrierMaxRepairDurability);
    GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK.AddCarrierID(builder, CarrierID);
    GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK.AddCarrierFreight(builder, CarrierFreightOffset);
    GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK.AddCarrierDurability(builder, CarrierDurability);
    // AssetOffset defaults to 0, which AddOffset treats as the default and skips, so readers then
    // get null from Asset.
    GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK.AddAsset(builder, AssetOffset);
    return GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK.EndGS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK(builder);
  }

  public static void StartGS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddAsset(FlatBufferBuilder builder, Offset<MAIL_ASSET> AssetOffset) { builder.AddOffset(0, AssetOffset.Value, 0); }
  public static void AddCarrierDurability(FlatBufferBuilder builder, int CarrierDurability) { builder.AddInt(1, CarrierDurability, 0); }
  public static void AddCarrierFreight(FlatBufferBuilder builder, VectorOffset CarrierFreightOffset) { builder.AddOffset(2, CarrierFreightOffset.Value, 0); }
  public static void AddCarrierID(FlatBufferBuilder builder, int CarrierID) { builder.AddInt(3, CarrierID, 0); }
  public static void AddCarrierMaxRepairDurability(FlatBufferBuilder builder, int CarrierMaxRepairDurability) { builder.AddInt(4, CarrierMaxRepairDurability, 0); }
  public static void AddShip(FlatBufferBuilder builder, VectorOffset ShipOffset) { builder.AddOffset(5, ShipOffset.Value, 0); }
  public static void AddSquadron(FlatBufferBuilder builder, VectorOffset SquadronOffset) { builder.AddOffset(6, SquadronOffset.Value, 0); }
  /// <summary>
  /// Pushes offsets last to first so index 0 reads back as data[0]. An empty array yields a present
  /// vector of length 0, which a reader cannot tell apart from an omitted CarrierFreight by its
  /// length alone.
  /// </summary>
  public static VectorOffset CreateCarrierFreightVector(FlatBufferBuilder builder, Offset<CARRIER_FREIGHT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCarrierFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateShipVector(FlatBufferBuilder builder, Offset<SHIP>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateSquadronVector(FlatBufferBuilder builder, Offset<SQUADRON>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK> EndGS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset for this table, which GetRootAs later reads at the buffer's Position to
  /// locate it.
  /// </summary>
  public static void FinishGS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
