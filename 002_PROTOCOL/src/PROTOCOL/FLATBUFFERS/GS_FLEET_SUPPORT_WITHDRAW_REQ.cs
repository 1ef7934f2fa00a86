/*
 * Reads and builds a FlatBuffers table of two 64-bit values, RallyID in slot 0 and UID in slot 1,
 * each read as 0 when absent.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FLEET_SUPPORT_WITHDRAW_REQ : Table {
  public static GS_FLEET_SUPPORT_WITHDRAW_REQ GetRootAsGS_FLEET_SUPPORT_WITHDRAW_REQ(ByteBuffer _bb) { return GetRootAsGS_FLEET_SUPPORT_WITHDRAW_REQ(_bb, new GS_FLEET_SUPPORT_WITHDRAW_REQ()); }
  public static GS_FLEET_SUPPORT_WITHDRAW_REQ GetRootAsGS_FLEET_SUPPORT_WITHDRAW_REQ(ByteBuffer _bb, GS_FLEET_SUPPORT_WITHDRAW_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FLEET_SUPPORT_WITHDRAW_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) looks up slot 0 in the vtable. A nonzero result is the field's distance from
  /// bb_pos.
  /// </summary>
  public long RallyID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_FLEET_SUPPORT_WITHDRAW_REQ> CreateGS_FLEET_SUPPORT_WITHDRAW_REQ(FlatBufferBuilder builder,
      long RallyID = 0,
      long UID = 0) {
    builder.StartObject(2);
    // Both fields are eight bytes, so adding UID before RallyID changes only their byte placement.
    // Readers locate each field through the vtable.
    AddUID(builder, UID);
    AddRallyID(builder, RallyID);
    return EndGS_FLEET_SUPPORT_WITHDRAW_REQ(builder);
  }

  public static void StartGS_FLEET_SUPPORT_WITHDRAW_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(0, RallyID, 0); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(1, UID, 0); }
  /// <summary>
  /// EndObject writes the vtable for the fields added since StartObject(2). Its result is wrapped
  /// as a typed offset to pass to Finish or to a parent table.
  /// </summary>
  public static Offset<GS_FLEET_SUPPORT_WITHDRAW_REQ> EndGS_FLEET_SUPPORT_WITHDRAW_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FLEET_SUPPORT_WITHDRAW_REQ>(o);
  }
  public static void FinishGS_FLEET_SUPPORT_WITHDRAW_REQBuffer(FlatBufferBuilder builder, Offset<GS_FLEET_SUPPORT_WITHDRAW_REQ> offset) { builder.Finish(offset.Value); }
};

}
