/*
 * Reads and writes a two-slot FlatBuffers table with a long UID in slot 0 and an int ServerID in
 * slot 1, laid out like GS_TERRITORY_SELECT_NFY. Properties decode from the ByteBuffer stored by
 * __init each time they are read. Building follows Create, or Start, the two Add calls and End,
 * with Finish last.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TERRITORY_SELECT_REQ : Table {
  public GS_TERRITORY_SELECT_REQ() { }
  public static GS_TERRITORY_SELECT_REQ GetRootAsGS_TERRITORY_SELECT_REQ(ByteBuffer _bb) { return GetRootAsGS_TERRITORY_SELECT_REQ(_bb, new GS_TERRITORY_SELECT_REQ()); }
  /// <summary>
  /// The root offset read at Position is relative to Position. For example, Position 4 with a
  /// stored 20 places the table at byte 24.
  /// </summary>
  public static GS_TERRITORY_SELECT_REQ GetRootAsGS_TERRITORY_SELECT_REQ(ByteBuffer _bb, GS_TERRITORY_SELECT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TERRITORY_SELECT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ServerID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TERRITORY_SELECT_REQ> CreateGS_TERRITORY_SELECT_REQ(FlatBufferBuilder builder,
      long UID = 0,
      int ServerID = 0) {
    // UID, the wider field, goes in first. A zero UID or ServerID is not written, and its property
    // reports 0.
    builder.StartObject(2);
    GS_TERRITORY_SELECT_REQ.AddUID(builder, UID);
    GS_TERRITORY_SELECT_REQ.AddServerID(builder, ServerID);
    return GS_TERRITORY_SELECT_REQ.EndGS_TERRITORY_SELECT_REQ(builder);
  }

  public static void StartGS_TERRITORY_SELECT_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddServerID(FlatBufferBuilder builder, int ServerID) { builder.AddInt(1, ServerID, 0); }
  public static Offset<GS_TERRITORY_SELECT_REQ> EndGS_TERRITORY_SELECT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TERRITORY_SELECT_REQ>(o);
  }
  public static void FinishGS_TERRITORY_SELECT_REQBuffer(FlatBufferBuilder builder, Offset<GS_TERRITORY_SELECT_REQ> offset) { builder.Finish(offset.Value); }
};


}
