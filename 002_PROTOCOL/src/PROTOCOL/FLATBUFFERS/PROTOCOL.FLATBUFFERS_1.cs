/*
 * Serializes and reads a two-field reply holding ShipCount and UnitCount as 32-bit ints. Writers
 * either call CreateGS_AUTO_SHIP_FREIGHT_SET_ACK in one step or call Start, the Add methods and
 * End themselves. They then call Finish to make the offset the buffer root. Readers go through
 * GetRootAs and the properties.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_AUTO_SHIP_FREIGHT_SET_ACK : Table {
  public static GS_AUTO_SHIP_FREIGHT_SET_ACK GetRootAsGS_AUTO_SHIP_FREIGHT_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_AUTO_SHIP_FREIGHT_SET_ACK(_bb, new GS_AUTO_SHIP_FREIGHT_SET_ACK()); }
  public static GS_AUTO_SHIP_FREIGHT_SET_ACK GetRootAsGS_AUTO_SHIP_FREIGHT_SET_ACK(ByteBuffer _bb, GS_AUTO_SHIP_FREIGHT_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_AUTO_SHIP_FREIGHT_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The vtable slot is 4 + 2 × field index, so slot 4 is field 0 and slot 6 is field 1. When the
  /// slot is absent, __offset returns 0 and the property yields 0.
  /// </summary>
  public int ShipCount { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UnitCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_AUTO_SHIP_FREIGHT_SET_ACK> CreateGS_AUTO_SHIP_FREIGHT_SET_ACK(FlatBufferBuilder builder,
      int ShipCount = 0,
      int UnitCount = 0) {
    builder.StartObject(2);
    GS_AUTO_SHIP_FREIGHT_SET_ACK.AddUnitCount(builder, UnitCount);
    GS_AUTO_SHIP_FREIGHT_SET_ACK.AddShipCount(builder, ShipCount);
    return GS_AUTO_SHIP_FREIGHT_SET_ACK.EndGS_AUTO_SHIP_FREIGHT_SET_ACK(builder);
  }

  public static void StartGS_AUTO_SHIP_FREIGHT_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// A value equal to the default 0 is not written unless the builder forces defaults, and an
  /// omitted field reads back as 0 anyway.
  /// </summary>
  public static void AddShipCount(FlatBufferBuilder builder, int ShipCount) { builder.AddInt(0, ShipCount, 0); }
  public static void AddUnitCount(FlatBufferBuilder builder, int UnitCount) { builder.AddInt(1, UnitCount, 0); }
  public static Offset<GS_AUTO_SHIP_FREIGHT_SET_ACK> EndGS_AUTO_SHIP_FREIGHT_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_AUTO_SHIP_FREIGHT_SET_ACK>(o);
  }
  public static void FinishGS_AUTO_SHIP_FREIGHT_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_AUTO_SHIP_FREIGHT_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
