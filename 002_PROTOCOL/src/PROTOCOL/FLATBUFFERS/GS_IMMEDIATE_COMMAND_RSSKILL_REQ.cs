/*
 * Reads and writes a request table with kind, count, position index and a nested ASSET table. The
 * ASSET must be built, and its offset obtained, before StartGS_IMMEDIATE_COMMAND_RSSKILL_REQ,
 * because an object cannot be built while another is open. The request stores only that offset,
 * and readers follow it to an ASSET wrapper over the same buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_IMMEDIATE_COMMAND_RSSKILL_REQ : Table {
  public static GS_IMMEDIATE_COMMAND_RSSKILL_REQ GetRootAsGS_IMMEDIATE_COMMAND_RSSKILL_REQ(ByteBuffer _bb) { return GetRootAsGS_IMMEDIATE_COMMAND_RSSKILL_REQ(_bb, new GS_IMMEDIATE_COMMAND_RSSKILL_REQ()); }
  public static GS_IMMEDIATE_COMMAND_RSSKILL_REQ GetRootAsGS_IMMEDIATE_COMMAND_RSSKILL_REQ(ByteBuffer _bb, GS_IMMEDIATE_COMMAND_RSSKILL_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_IMMEDIATE_COMMAND_RSSKILL_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Allocates a new ASSET wrapper on every read; calling GetAsset with a reused object avoids
  /// this. Returns null when no asset was written.
  /// </summary>
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// o + bb_pos is where the stored offset sits, and __indirect adds the value found there to reach
  /// the ASSET table.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_IMMEDIATE_COMMAND_RSSKILL_REQ> CreateGS_IMMEDIATE_COMMAND_RSSKILL_REQ(FlatBufferBuilder builder,
      int Kind = 0,
      int Cnt = 0,
      short PosIndex = 0,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>)) {
    // The asset offset and the two ints, all 4 bytes wide, go in before the short. Leaving
    // AssetOffset at its default of 0 omits the field, so Asset then reads null.
    builder.StartObject(4);
    GS_IMMEDIATE_COMMAND_RSSKILL_REQ.AddAsset(builder, AssetOffset);
    GS_IMMEDIATE_COMMAND_RSSKILL_REQ.AddCnt(builder, Cnt);
    GS_IMMEDIATE_COMMAND_RSSKILL_REQ.AddKind(builder, Kind);
    GS_IMMEDIATE_COMMAND_RSSKILL_REQ.AddPosIndex(builder, PosIndex);
    return GS_IMMEDIATE_COMMAND_RSSKILL_REQ.EndGS_IMMEDIATE_COMMAND_RSSKILL_REQ(builder);
  }

  public static void StartGS_IMMEDIATE_COMMAND_RSSKILL_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(1, Cnt, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(2, PosIndex, 0); }
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(3, AssetOffset.Value, 0); }
  public static Offset<GS_IMMEDIATE_COMMAND_RSSKILL_REQ> EndGS_IMMEDIATE_COMMAND_RSSKILL_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_IMMEDIATE_COMMAND_RSSKILL_REQ>(o);
  }
  public static void FinishGS_IMMEDIATE_COMMAND_RSSKILL_REQBuffer(FlatBufferBuilder builder, Offset<GS_IMMEDIATE_COMMAND_RSSKILL_REQ> offset) { builder.Finish(offset.Value); }
}


}
