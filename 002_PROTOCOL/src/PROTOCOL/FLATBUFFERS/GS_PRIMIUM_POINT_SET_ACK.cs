/*
 * Encodes and decodes a FlatBuffers table of three ints: result, total stack point and reward
 * group. A writer either calls CreateGS_PRIMIUM_POINT_SET_ACK or runs Start, the Add methods and
 * End by hand, then calls Finish. A reader gets a view from GetRootAs, and each getter decodes its
 * field lazily from the ByteBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::FlatBuffers;

public sealed class GS_PRIMIUM_POINT_SET_ACK : Table {
  public static GS_PRIMIUM_POINT_SET_ACK GetRootAsGS_PRIMIUM_POINT_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_PRIMIUM_POINT_SET_ACK(_bb, new GS_PRIMIUM_POINT_SET_ACK()); }
  public static GS_PRIMIUM_POINT_SET_ACK GetRootAsGS_PRIMIUM_POINT_SET_ACK(ByteBuffer _bb, GS_PRIMIUM_POINT_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PRIMIUM_POINT_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offsets advance two bytes per field, following offset = 4 + 2 × slot. So 4, 6 and 8
  /// match slots 0, 1 and 2 used by AddResult, AddTotalStackPoint and AddRewardGroup.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TotalStackPoint { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardGroup { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_PRIMIUM_POINT_SET_ACK> CreateGS_PRIMIUM_POINT_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int TotalStackPoint = 0,
      int RewardGroup = 0) {
    // The count 3 sizes the vtable. Because each Add names its own slot, the calls between
    // StartObject and EndObject may come in any order.
    builder.StartObject(3);
    GS_PRIMIUM_POINT_SET_ACK.AddRewardGroup(builder, RewardGroup);
    GS_PRIMIUM_POINT_SET_ACK.AddTotalStackPoint(builder, TotalStackPoint);
    GS_PRIMIUM_POINT_SET_ACK.AddResult(builder, Result);
    return GS_PRIMIUM_POINT_SET_ACK.EndGS_PRIMIUM_POINT_SET_ACK(builder);
  }
  
  public static void StartGS_PRIMIUM_POINT_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// The last argument is the default. When Result is 0 and the builder's force-defaults flag is
  /// off, nothing is written, and the getter still reads 0.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddTotalStackPoint(FlatBufferBuilder builder, int TotalStackPoint) { builder.AddInt(1, TotalStackPoint, 0); }
  public static void AddRewardGroup(FlatBufferBuilder builder, int RewardGroup) { builder.AddInt(2, RewardGroup, 0); }
  public static Offset<GS_PRIMIUM_POINT_SET_ACK> EndGS_PRIMIUM_POINT_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PRIMIUM_POINT_SET_ACK>(o);
  }
  public static void FinishGS_PRIMIUM_POINT_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PRIMIUM_POINT_SET_ACK> offset) { builder.Finish(offset.Value); }
};

}
