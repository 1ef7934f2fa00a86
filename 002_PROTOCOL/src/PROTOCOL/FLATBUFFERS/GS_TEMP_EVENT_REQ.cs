/*
 * Serializes and reads a two-field FlatBuffers table made of a 64-bit UserID and an int Kind.
 * GetRootAs locates the table in a received buffer, and the getters read each field in place.
 * Create, or Start, the two Add methods and End, followed by Finish, writes it.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_TEMP_EVENT_REQ : Table {
  public static GS_TEMP_EVENT_REQ GetRootAsGS_TEMP_EVENT_REQ(ByteBuffer _bb) { return GetRootAsGS_TEMP_EVENT_REQ(_bb, new GS_TEMP_EVENT_REQ()); }
  public static GS_TEMP_EVENT_REQ GetRootAsGS_TEMP_EVENT_REQ(ByteBuffer _bb, GS_TEMP_EVENT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TEMP_EVENT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Kind uses slot 1, which is vtable entry 4 + 2 × 1 = 6. An absent or zero Kind reads as 0.
  /// </summary>
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TEMP_EVENT_REQ> CreateGS_TEMP_EVENT_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      int Kind = 0) {
    // The 8-byte UserID is added before the 4-byte Kind, widest first, so less padding is needed.
    builder.StartObject(2);
    GS_TEMP_EVENT_REQ.AddUserID(builder, UserID);
    GS_TEMP_EVENT_REQ.AddKind(builder, Kind);
    return GS_TEMP_EVENT_REQ.EndGS_TEMP_EVENT_REQ(builder);
  }

  public static void StartGS_TEMP_EVENT_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static Offset<GS_TEMP_EVENT_REQ> EndGS_TEMP_EVENT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TEMP_EVENT_REQ>(o);
  }
  /// <summary>
  /// Call this once on this root table after End so GetRootAs can find it.
  /// </summary>
  public static void FinishGS_TEMP_EVENT_REQBuffer(FlatBufferBuilder builder, Offset<GS_TEMP_EVENT_REQ> offset) { builder.Finish(offset.Value); }
};


}
