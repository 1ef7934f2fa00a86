/*
 * Carries a single long UserID as a FlatBuffers table. It is read through GetRootAs and the UserID
 * property, and written through Create, or Start, AddUserID and End, followed by Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PREMIUM_GET_REQ : Table {
  public static GS_PREMIUM_GET_REQ GetRootAsGS_PREMIUM_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_PREMIUM_GET_REQ(_bb, new GS_PREMIUM_GET_REQ()); }
  public static GS_PREMIUM_GET_REQ GetRootAsGS_PREMIUM_GET_REQ(ByteBuffer _bb, GS_PREMIUM_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PREMIUM_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field 0. An absent field, including a 0 that the builder skipped as the default,
  /// reads as 0.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_PREMIUM_GET_REQ> CreateGS_PREMIUM_GET_REQ(FlatBufferBuilder builder,
      long UserID = 0) {
    builder.StartObject(1);
    GS_PREMIUM_GET_REQ.AddUserID(builder, UserID);
    return GS_PREMIUM_GET_REQ.EndGS_PREMIUM_GET_REQ(builder);
  }

  public static void StartGS_PREMIUM_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static Offset<GS_PREMIUM_GET_REQ> EndGS_PREMIUM_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PREMIUM_GET_REQ>(o);
  }
  /// <summary>
  /// Finish records the root offset at the front of the data, so GetRootAs on the resulting bytes
  /// finds this table.
  /// </summary>
  public static void FinishGS_PREMIUM_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_PREMIUM_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
