/*
 * Reads and writes a FlatBuffers table of two 64-bit values, BIDX at field index 0 and CollectCnt
 * at index 1, through GetRootAs and on-demand getters for reading and Create or Start, Add, End
 * and Finish for writing.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_COLLECTINFO_NFY : Table {
  public static GS_COLLECTINFO_NFY GetRootAsGS_COLLECTINFO_NFY(ByteBuffer _bb) { return GetRootAsGS_COLLECTINFO_NFY(_bb, new GS_COLLECTINFO_NFY()); }
  public static GS_COLLECTINFO_NFY GetRootAsGS_COLLECTINFO_NFY(ByteBuffer _bb, GS_COLLECTINFO_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COLLECTINFO_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long BIDX { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Vtable offset 6 is field index 1 (4 + 2*1); a missing field and a stored 0 are
  /// indistinguishable here.
  /// </summary>
  public long CollectCnt { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_COLLECTINFO_NFY> CreateGS_COLLECTINFO_NFY(FlatBufferBuilder builder,
      long BIDX = 0,
      long CollectCnt = 0) {
    // Both fields are longs, so the order they are added in does not change padding; the two slots
    // match the indices in AddBIDX and AddCollectCnt.
    builder.StartObject(2);
    GS_COLLECTINFO_NFY.AddCollectCnt(builder, CollectCnt);
    GS_COLLECTINFO_NFY.AddBIDX(builder, BIDX);
    return GS_COLLECTINFO_NFY.EndGS_COLLECTINFO_NFY(builder);
  }

  public static void StartGS_COLLECTINFO_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddBIDX(FlatBufferBuilder builder, long BIDX) { builder.AddLong(0, BIDX, 0); }
  public static void AddCollectCnt(FlatBufferBuilder builder, long CollectCnt) { builder.AddLong(1, CollectCnt, 0); }
  public static Offset<GS_COLLECTINFO_NFY> EndGS_COLLECTINFO_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COLLECTINFO_NFY>(o);
  }
  public static void FinishGS_COLLECTINFO_NFYBuffer(FlatBufferBuilder builder, Offset<GS_COLLECTINFO_NFY> offset) { builder.Finish(offset.Value); }
};
}
