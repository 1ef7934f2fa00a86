/*
 * Wraps a FlatBuffers table of three scalars and one reference to a nested ASSET table, both for
 * reading a received buffer and for building a new one. Reading goes through GetRootAs and the
 * properties; writing goes through Create, or through Start, the Add calls, End and Finish. The
 * ASSET must be built and ended on the same builder before this table is started, because the
 * builder allows only one open object.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_IMMEDIATE_COMMAND_ARMY_REQ : Table {
  public static GS_IMMEDIATE_COMMAND_ARMY_REQ GetRootAsGS_IMMEDIATE_COMMAND_ARMY_REQ(ByteBuffer _bb) { return GetRootAsGS_IMMEDIATE_COMMAND_ARMY_REQ(_bb, new GS_IMMEDIATE_COMMAND_ARMY_REQ()); }
  public static GS_IMMEDIATE_COMMAND_ARMY_REQ GetRootAsGS_IMMEDIATE_COMMAND_ARMY_REQ(ByteBuffer _bb, GS_IMMEDIATE_COMMAND_ARMY_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_IMMEDIATE_COMMAND_ARMY_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Allocates a new ASSET on every access; GetAsset lets a caller pass in one to reuse.
  /// </summary>
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// Slot 10 holds a relative offset rather than a value. __indirect follows it to the nested
  /// table's start, and an absent field yields null rather than an empty ASSET.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_IMMEDIATE_COMMAND_ARMY_REQ> CreateGS_IMMEDIATE_COMMAND_ARMY_REQ(FlatBufferBuilder builder,
      int Kind = 0,
      int Cnt = 0,
      short PosIndex = 0,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>)) {
    builder.StartObject(4);
    // A default Offset has Value 0, which equals the default AddAsset passes, so the field is
    // omitted and Asset reads back null.
    GS_IMMEDIATE_COMMAND_ARMY_REQ.AddAsset(builder, AssetOffset);
    GS_IMMEDIATE_COMMAND_ARMY_REQ.AddCnt(builder, Cnt);
    GS_IMMEDIATE_COMMAND_ARMY_REQ.AddKind(builder, Kind);
    GS_IMMEDIATE_COMMAND_ARMY_REQ.AddPosIndex(builder, PosIndex);
    return GS_IMMEDIATE_COMMAND_ARMY_REQ.EndGS_IMMEDIATE_COMMAND_ARMY_REQ(builder);
  }

  public static void StartGS_IMMEDIATE_COMMAND_ARMY_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(1, Cnt, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(2, PosIndex, 0); }
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(3, AssetOffset.Value, 0); }
  public static Offset<GS_IMMEDIATE_COMMAND_ARMY_REQ> EndGS_IMMEDIATE_COMMAND_ARMY_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_IMMEDIATE_COMMAND_ARMY_REQ>(o);
  }
  /// <summary>
  /// Marks this table as the buffer root so GetRootAs can locate it; call it after End.
  /// </summary>
  public static void FinishGS_IMMEDIATE_COMMAND_ARMY_REQBuffer(FlatBufferBuilder builder, Offset<GS_IMMEDIATE_COMMAND_ARMY_REQ> offset) { builder.Finish(offset.Value); }
};


}
