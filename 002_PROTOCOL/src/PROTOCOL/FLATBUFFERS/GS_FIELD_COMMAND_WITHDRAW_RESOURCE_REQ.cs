/*
 * Wraps a request table with a single long ShipGroupID. Reading maps a received buffer in place
 * through GetRootAs. Building runs Start, AddShipGroupID, End and Finish on one builder, and
 * Create bundles the first three.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ : Table {
  public static GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ GetRootAsGS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ(_bb, new GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold an offset relative to that position, and adding
  /// Position gives the table's absolute start. Passing an existing obj reuses it through __init
  /// instead of allocating a new wrapper per message.
  /// </summary>
  public static GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ GetRootAsGS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ(ByteBuffer _bb, GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShipGroupID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ> CreateGS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ(FlatBufferBuilder builder,
      long ShipGroupID = 0) {
    builder.StartObject(1);
    GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ.AddShipGroupID(builder, ShipGroupID);
    return GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ.EndGS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ(builder);
  }

  public static void StartGS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A ShipGroupID of 0 equals the default and is skipped, so readers get 0 from the getter's
  /// fallback instead.
  /// </summary>
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(0, ShipGroupID, 0); }
  public static Offset<GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ> EndGS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ>(o);
  }
  public static void FinishGS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ> offset) { builder.Finish(offset.Value); }
}

}
