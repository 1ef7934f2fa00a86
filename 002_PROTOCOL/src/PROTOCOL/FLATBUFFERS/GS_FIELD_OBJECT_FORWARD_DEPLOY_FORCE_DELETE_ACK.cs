// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A reply carrying a vector of UNIT tables, three ints and a long ShipGroupID. To build it, end
/// each UNIT first, then gather their offsets with CreateArmyFreightVector, then pass that vector's
/// offset to this table. Reading runs the other way: from the root, through the vector, to each
/// UNIT.
/// </summary>
public sealed class GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK : Table {
  public static GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK GetRootAsGS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK(_bb, new GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK()); }
  public static GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK GetRootAsGS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK(ByteBuffer _bb, GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when no vector was stored. This is the bound that loops over GetArmyFreight use.
  /// </summary>
  public int ArmyFreightLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Allocates a new UNIT on every call. When looping over many entries, the overload that takes an
  /// existing UNIT can reuse one instance.
  /// </summary>
  public UNIT GetArmyFreight(int j) { return GetArmyFreight(new UNIT(), j); }
  /// <summary>
  /// Each vector slot holds a 4-byte relative offset to a UNIT table. j * 4 picks the slot, and
  /// __indirect adds the stored offset to the slot's position to find the table. It returns null
  /// only when the whole vector is absent, so callers keep j below ArmyFreightLength.
  /// </summary>
  public UNIT GetArmyFreight(UNIT obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CarrierID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemTicketCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemTicketKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// ShipGroupID is the only 8-byte field. It is at index 4 (vtable offset 12) and is read with
  /// GetLong.
  /// </summary>
  public long ShipGroupID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK> CreateGS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK(FlatBufferBuilder builder,
      VectorOffset ArmyFreightOffset = default(VectorOffset),
      int CarrierID = 0,
      int ItemTicketCount = 0,
      int ItemTicketKind = 0,
      long ShipGroupID = 0) {
    builder.StartObject(5);
    // ShipGroupID goes in first, then the three ints from index 3 down, then the ArmyFreight
    // vector offset. Slots are explicit, so the order changes only the layout.
    GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK.AddShipGroupID(builder, ShipGroupID);
    GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK.AddItemTicketKind(builder, ItemTicketKind);
    GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK.AddItemTicketCount(builder, ItemTicketCount);
    GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK.AddCarrierID(builder, CarrierID);
    GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK.AddArmyFreight(builder, ArmyFreightOffset);
    return GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK.EndGS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK(builder);
  }

  public static void StartGS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  /// <summary>
  /// A default VectorOffset has Value 0, which equals the default passed here, so nothing is
  /// written and ArmyFreightLength reads 0.
  /// </summary>
  public static void AddArmyFreight(FlatBufferBuilder builder, VectorOffset ArmyFreightOffset) { builder.AddOffset(0, ArmyFreightOffset.Value, 0); }
  public static void AddCarrierID(FlatBufferBuilder builder, int CarrierID) { builder.AddInt(1, CarrierID, 0); }
  public static void AddItemTicketCount(FlatBufferBuilder builder, int ItemTicketCount) { builder.AddInt(2, ItemTicketCount, 0); }
  public static void AddItemTicketKind(FlatBufferBuilder builder, int ItemTicketKind) { builder.AddInt(3, ItemTicketKind, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(4, ShipGroupID, 0); }
  /// <summary>
  /// Takes offsets of UNIT tables already ended in this same builder; an offset from a different
  /// builder would point at unrelated bytes. Elements are added last first, so data[0] becomes
  /// index 0.
  /// </summary>
  public static VectorOffset CreateArmyFreightVector(FlatBufferBuilder builder, Offset<UNIT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller adds exactly numElems offsets with builder.AddOffset, last element
  /// first, then calls builder.EndVector to get the VectorOffset for AddArmyFreight.
  /// </summary>
  public static void StartArmyFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK> EndGS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK>(o);
  }
  public static void FinishGS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_OBJECT_FORWARD_DEPLOY_FORCE_DELETE_ACK> offset) { builder.Finish(offset.Value); }
};


}
