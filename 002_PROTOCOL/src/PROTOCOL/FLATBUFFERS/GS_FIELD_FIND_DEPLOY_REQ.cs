/*
 * Reads and writes a two-slot FlatBuffers table that holds a pair of 16-bit cell coordinates. A
 * receiver calls GetRootAsGS_FIELD_FIND_DEPLOY_REQ on a ByteBuffer and then reads CellX and CellY
 * straight from the buffer on each access. A sender either calls CreateGS_FIELD_FIND_DEPLOY_REQ,
 * or calls Start, the Add methods and End in that order, and then calls
 * FinishGS_FIELD_FIND_DEPLOY_REQBuffer to write the root offset.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_FIELD_FIND_DEPLOY_REQ : Table {
  public GS_FIELD_FIND_DEPLOY_REQ() : base()
  {
  }
  public static GS_FIELD_FIND_DEPLOY_REQ GetRootAsGS_FIELD_FIND_DEPLOY_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_FIND_DEPLOY_REQ(_bb, new GS_FIELD_FIND_DEPLOY_REQ()); }
  /// <summary>
  /// The int stored at Position is the root offset, counted from Position, so adding the two gives
  /// the table start. For example, if Position is 0 and that int is 12, the table starts at byte
  /// 12.
  /// </summary>
  public static GS_FIELD_FIND_DEPLOY_REQ GetRootAsGS_FIELD_FIND_DEPLOY_REQ(ByteBuffer _bb, GS_FIELD_FIND_DEPLOY_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_FIND_DEPLOY_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is field slot 0, because the offset is 4 + 2 × slot. A field that was never
  /// written reads as 0, so a stored 0 and a missing coordinate look the same to the reader.
  /// </summary>
  public short CellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_REQ> CreateGS_FIELD_FIND_DEPLOY_REQ(FlatBufferBuilder builder,
      short CellX = 0,
      short CellY = 0) {
    builder.StartObject(2);
    GS_FIELD_FIND_DEPLOY_REQ.AddCellY(builder, CellY);
    GS_FIELD_FIND_DEPLOY_REQ.AddCellX(builder, CellX);
    return GS_FIELD_FIND_DEPLOY_REQ.EndGS_FIELD_FIND_DEPLOY_REQ(builder);
  }

  public static void StartGS_FIELD_FIND_DEPLOY_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(0, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(1, CellY, 0); }
  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_REQ> EndGS_FIELD_FIND_DEPLOY_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_REQ>(o);
  }
  public static void FinishGS_FIELD_FIND_DEPLOY_REQBuffer(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_REQ> offset) { builder.Finish(offset.Value); }
};


}
