/*
 * Wraps one 64-bit value, ShipgroupID, as a FlatBuffers table. The builder side writes it with
 * StartObject, AddShipgroupID, EndObject and Finish, and the reader side maps a finished buffer
 * and reads the field in place.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_AUTO_BATTLE_SET_REQ : Table {
  public static GS_AUTO_BATTLE_SET_REQ GetRootAsGS_AUTO_BATTLE_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_AUTO_BATTLE_SET_REQ(_bb, new GS_AUTO_BATTLE_SET_REQ()); }
  /// <summary>
  /// The first int at the buffer's position is the relative offset to the root table: position 0
  /// holding 12 puts the table at byte 12. Passing an existing obj reuses that instance instead of
  /// allocating a new one.
  /// </summary>
  public static GS_AUTO_BATTLE_SET_REQ GetRootAsGS_AUTO_BATTLE_SET_REQ(ByteBuffer _bb, GS_AUTO_BATTLE_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_AUTO_BATTLE_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShipgroupID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_AUTO_BATTLE_SET_REQ> CreateGS_AUTO_BATTLE_SET_REQ(FlatBufferBuilder builder,
      long ShipgroupID = 0) {
    builder.StartObject(1);
    GS_AUTO_BATTLE_SET_REQ.AddShipgroupID(builder, ShipgroupID);
    return GS_AUTO_BATTLE_SET_REQ.EndGS_AUTO_BATTLE_SET_REQ(builder);
  }

  public static void StartGS_AUTO_BATTLE_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddShipgroupID(FlatBufferBuilder builder, long ShipgroupID) { builder.AddLong(0, ShipgroupID, 0); }
  public static Offset<GS_AUTO_BATTLE_SET_REQ> EndGS_AUTO_BATTLE_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_AUTO_BATTLE_SET_REQ>(o);
  }
  public static void FinishGS_AUTO_BATTLE_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_AUTO_BATTLE_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
