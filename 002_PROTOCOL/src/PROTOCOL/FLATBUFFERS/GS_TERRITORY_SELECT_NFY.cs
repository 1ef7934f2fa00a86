/*
 * Encodes and decodes a two-slot FlatBuffers table: a long UID in slot 0 and an int ServerID in
 * slot 1, the same layout as GS_TERRITORY_SELECT_REQ. The accessor reads fields on demand from the
 * wrapped ByteBuffer. Writers call Create, or Start, AddUID, AddServerID and End, and then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TERRITORY_SELECT_NFY : Table {
  public GS_TERRITORY_SELECT_NFY() { }
  public static GS_TERRITORY_SELECT_NFY GetRootAsGS_TERRITORY_SELECT_NFY(ByteBuffer _bb) { return GetRootAsGS_TERRITORY_SELECT_NFY(_bb, new GS_TERRITORY_SELECT_NFY()); }
  /// <summary>
  /// Example: with Position 0 and a leading int of 12, the table starts at byte 12.
  /// </summary>
  public static GS_TERRITORY_SELECT_NFY GetRootAsGS_TERRITORY_SELECT_NFY(ByteBuffer _bb, GS_TERRITORY_SELECT_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TERRITORY_SELECT_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ServerID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TERRITORY_SELECT_NFY> CreateGS_TERRITORY_SELECT_NFY(FlatBufferBuilder builder,
      long UID = 0,
      int ServerID = 0) {
    // The 8-byte UID is added before the 4-byte ServerID, which keeps alignment padding small.
    // Zero values are skipped and read back as 0.
    builder.StartObject(2);
    GS_TERRITORY_SELECT_NFY.AddUID(builder, UID);
    GS_TERRITORY_SELECT_NFY.AddServerID(builder, ServerID);
    return GS_TERRITORY_SELECT_NFY.EndGS_TERRITORY_SELECT_NFY(builder);
  }

  public static void StartGS_TERRITORY_SELECT_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddServerID(FlatBufferBuilder builder, int ServerID) { builder.AddInt(1, ServerID, 0); }
  public static Offset<GS_TERRITORY_SELECT_NFY> EndGS_TERRITORY_SELECT_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TERRITORY_SELECT_NFY>(o);
  }
  public static void FinishGS_TERRITORY_SELECT_NFYBuffer(FlatBufferBuilder builder, Offset<GS_TERRITORY_SELECT_NFY> offset) { builder.Finish(offset.Value); }
};


}
