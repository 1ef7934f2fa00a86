/*
 * Reads and builds a FlatBuffers table holding a result code and two 64-bit identifiers,
 * ShipGroupID and RallyID. A reader gets the table through GetRootAs and reads each property,
 * which returns 0 when its field is absent. A writer uses Create or the Start, Add and End calls,
 * then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FLEET_SUPPORT_WITHDRAW_ACK : Table {
  public static GS_FLEET_SUPPORT_WITHDRAW_ACK GetRootAsGS_FLEET_SUPPORT_WITHDRAW_ACK(ByteBuffer _bb) { return GetRootAsGS_FLEET_SUPPORT_WITHDRAW_ACK(_bb, new GS_FLEET_SUPPORT_WITHDRAW_ACK()); }
  /// <summary>
  /// Position is added because the stored root offset counts from where the buffer view begins, not
  /// from byte 0.
  /// </summary>
  public static GS_FLEET_SUPPORT_WITHDRAW_ACK GetRootAsGS_FLEET_SUPPORT_WITHDRAW_ACK(ByteBuffer _bb, GS_FLEET_SUPPORT_WITHDRAW_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FLEET_SUPPORT_WITHDRAW_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipGroupID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long RallyID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_FLEET_SUPPORT_WITHDRAW_ACK> CreateGS_FLEET_SUPPORT_WITHDRAW_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long ShipGroupID = 0,
      long RallyID = 0) {
    builder.StartObject(3);
    // Adds the two longs before the int so the eight-byte fields are placed with less alignment
    // padding. The slot numbers, not this order, decide where readers find each field.
    AddRallyID(builder, RallyID);
    AddShipGroupID(builder, ShipGroupID);
    AddResult(builder, Result);
    return EndGS_FLEET_SUPPORT_WITHDRAW_ACK(builder);
  }

  public static void StartGS_FLEET_SUPPORT_WITHDRAW_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// A Result of 0 is left out of the buffer and reads back as 0.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(1, ShipGroupID, 0); }
  public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(2, RallyID, 0); }
  public static Offset<GS_FLEET_SUPPORT_WITHDRAW_ACK> EndGS_FLEET_SUPPORT_WITHDRAW_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FLEET_SUPPORT_WITHDRAW_ACK>(o);
  }
  public static void FinishGS_FLEET_SUPPORT_WITHDRAW_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FLEET_SUPPORT_WITHDRAW_ACK> offset) { builder.Finish(offset.Value); }
};

}
