/*
 * Carries one 64-bit user id in a single-slot table. It is written with
 * CreateGS_PRODUCTION_ALL_REQ plus Finish and read back through GetRootAsGS_PRODUCTION_ALL_REQ.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_PRODUCTION_ALL_REQ : Table {
  /// <summary>
  /// This overload allocates a new wrapper on each call. The two-argument overload lets a caller
  /// reuse one wrapper instead.
  /// </summary>
  public static GS_PRODUCTION_ALL_REQ GetRootAsGS_PRODUCTION_ALL_REQ(ByteBuffer _bb) { return GetRootAsGS_PRODUCTION_ALL_REQ(_bb, new GS_PRODUCTION_ALL_REQ()); }
  public static GS_PRODUCTION_ALL_REQ GetRootAsGS_PRODUCTION_ALL_REQ(ByteBuffer _bb, GS_PRODUCTION_ALL_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PRODUCTION_ALL_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_PRODUCTION_ALL_REQ> CreateGS_PRODUCTION_ALL_REQ(FlatBufferBuilder builder,
      long userID = 0) {
    // The count 1 reserves a single vtable slot. A userID of 0 is left out of the buffer, and
    // UserID still reads 0.
    builder.StartObject(1);
    GS_PRODUCTION_ALL_REQ.AddUserID(builder, userID);
    return GS_PRODUCTION_ALL_REQ.EndGS_PRODUCTION_ALL_REQ(builder);
  }

  public static void StartGS_PRODUCTION_ALL_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddUserID(FlatBufferBuilder builder, long userID) { builder.AddLong(0, userID, 0); }
  public static Offset<GS_PRODUCTION_ALL_REQ> EndGS_PRODUCTION_ALL_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PRODUCTION_ALL_REQ>(o);
  }
  public static void FinishGS_PRODUCTION_ALL_REQBuffer(FlatBufferBuilder builder, Offset<GS_PRODUCTION_ALL_REQ> offset) { builder.Finish(offset.Value); }
};

}
