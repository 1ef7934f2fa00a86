/*
 * Reads and writes a three-slot FlatBuffers table that holds a mine's cell position and a 64-bit
 * target ship group. Readers attach to a received buffer with GetRootAsGS_FIELD_MINE_LAUNCH_NFY
 * and read each value on access, getting 0 for any field not written. Writers call Create, or
 * Start, the Add methods and End, then Finish to mark the table as the root.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_FIELD_MINE_LAUNCH_NFY : Table {
  public GS_FIELD_MINE_LAUNCH_NFY() : base()
  {
  }
  public static GS_FIELD_MINE_LAUNCH_NFY GetRootAsGS_FIELD_MINE_LAUNCH_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_MINE_LAUNCH_NFY(_bb, new GS_FIELD_MINE_LAUNCH_NFY()); }
  public static GS_FIELD_MINE_LAUNCH_NFY GetRootAsGS_FIELD_MINE_LAUNCH_NFY(ByteBuffer _bb, GS_FIELD_MINE_LAUNCH_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_MINE_LAUNCH_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short MineCellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short MineCellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// (8 - 4) / 2 = 2, so this reads slot 2, which AddTargetShipGroup writes. A group value of 0 is
  /// not stored and reads back as 0.
  /// </summary>
  public long TargetShipGroup { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// The Mine_CellX and Mine_CellY arguments fill the slots read back by MineCellX and MineCellY.
  /// </summary>
  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_MINE_LAUNCH_NFY> CreateGS_FIELD_MINE_LAUNCH_NFY(FlatBufferBuilder builder,
      short Mine_CellX = 0,
      short Mine_CellY = 0,
      long TargetShipGroup = 0) {
    // The count 3 covers slots 0 to 2. The long is added before the two shorts, widest first, to
    // reduce alignment padding.
    builder.StartObject(3);
    GS_FIELD_MINE_LAUNCH_NFY.AddTargetShipGroup(builder, TargetShipGroup);
    GS_FIELD_MINE_LAUNCH_NFY.AddMineCellY(builder, Mine_CellY);
    GS_FIELD_MINE_LAUNCH_NFY.AddMineCellX(builder, Mine_CellX);
    return GS_FIELD_MINE_LAUNCH_NFY.EndGS_FIELD_MINE_LAUNCH_NFY(builder);
  }

  public static void StartGS_FIELD_MINE_LAUNCH_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddMineCellX(FlatBufferBuilder builder, short MineCellX) { builder.AddShort(0, MineCellX, 0); }
  public static void AddMineCellY(FlatBufferBuilder builder, short MineCellY) { builder.AddShort(1, MineCellY, 0); }
  public static void AddTargetShipGroup(FlatBufferBuilder builder, long TargetShipGroup) { builder.AddLong(2, TargetShipGroup, 0); }
  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_MINE_LAUNCH_NFY> EndGS_FIELD_MINE_LAUNCH_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_MINE_LAUNCH_NFY>(o);
  }
  public static void FinishGS_FIELD_MINE_LAUNCH_NFYBuffer(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_MINE_LAUNCH_NFY> offset) { builder.Finish(offset.Value); }
};


}
