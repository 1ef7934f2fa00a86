/*
 * Encodes and decodes a two-slot FlatBuffers table holding a long UserID in slot 0 and an int
 * ForestID in slot 1. The accessor keeps a reference to the ByteBuffer given to __init and decodes
 * a field on each property read. Writers use Create, or Start, both Add calls and End, followed by
 * Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TERRITORY_FOREST_OPEN_REQ : Table {
  public GS_TERRITORY_FOREST_OPEN_REQ() { }
  public static GS_TERRITORY_FOREST_OPEN_REQ GetRootAsGS_TERRITORY_FOREST_OPEN_REQ(ByteBuffer _bb) { return GetRootAsGS_TERRITORY_FOREST_OPEN_REQ(_bb, new GS_TERRITORY_FOREST_OPEN_REQ()); }
  /// <summary>
  /// Example: with Position 0 and a leading int of 16, the table begins at byte 16.
  /// </summary>
  public static GS_TERRITORY_FOREST_OPEN_REQ GetRootAsGS_TERRITORY_FOREST_OPEN_REQ(ByteBuffer _bb, GS_TERRITORY_FOREST_OPEN_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TERRITORY_FOREST_OPEN_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ForestID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TERRITORY_FOREST_OPEN_REQ> CreateGS_TERRITORY_FOREST_OPEN_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      int ForestID = 0) {
    // The 8-byte UserID is added before the 4-byte ForestID. A zero in either is not written, and
    // the matching property then returns its 0 fallback.
    builder.StartObject(2);
    GS_TERRITORY_FOREST_OPEN_REQ.AddUserID(builder, UserID);
    GS_TERRITORY_FOREST_OPEN_REQ.AddForestID(builder, ForestID);
    return GS_TERRITORY_FOREST_OPEN_REQ.EndGS_TERRITORY_FOREST_OPEN_REQ(builder);
  }

  public static void StartGS_TERRITORY_FOREST_OPEN_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddForestID(FlatBufferBuilder builder, int ForestID) { builder.AddInt(1, ForestID, 0); }
  public static Offset<GS_TERRITORY_FOREST_OPEN_REQ> EndGS_TERRITORY_FOREST_OPEN_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TERRITORY_FOREST_OPEN_REQ>(o);
  }
  public static void FinishGS_TERRITORY_FOREST_OPEN_REQBuffer(FlatBufferBuilder builder, Offset<GS_TERRITORY_FOREST_OPEN_REQ> offset) { builder.Finish(offset.Value); }
};


}
