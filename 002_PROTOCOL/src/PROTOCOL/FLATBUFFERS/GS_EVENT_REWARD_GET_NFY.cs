/*
 * Carries an int EventKind, a short PktType and a vector of ITEM tables. A reader walks the items
 * with GetRewardItems(j) for j below RewardItemsLength, and each ITEM is a view into the same
 * buffer. A writer must build the ITEM tables and their vector first, because the builder cannot
 * open another object while this table is open. The VectorOffset that results is then passed to
 * Create or AddRewardItems.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_EVENT_REWARD_GET_NFY : Table {
  public static GS_EVENT_REWARD_GET_NFY GetRootAsGS_EVENT_REWARD_GET_NFY(ByteBuffer _bb) { return GetRootAsGS_EVENT_REWARD_GET_NFY(_bb, new GS_EVENT_REWARD_GET_NFY()); }
  public static GS_EVENT_REWARD_GET_NFY GetRootAsGS_EVENT_REWARD_GET_NFY(ByteBuffer _bb, GS_EVENT_REWARD_GET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EVENT_REWARD_GET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int EventKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PktType { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public ITEM GetRewardItems(int j) { return GetRewardItems(new ITEM(), j); }
  /// <summary>
  /// __vector gives the start of the element data. Each element is a 4-byte relative offset that
  /// __indirect turns into an ITEM position. j is not checked, so callers keep 0 &lt;= j &lt;
  /// RewardItemsLength. A missing field returns null.
  /// </summary>
  public ITEM GetRewardItems(ITEM obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RewardItemsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_EVENT_REWARD_GET_NFY> CreateGS_EVENT_REWARD_GET_NFY(FlatBufferBuilder builder,
      int EventKind = 0,
      short Pkt_Type = 0,
      VectorOffset RewardItemsOffset = default(VectorOffset)) {
    // The 4-byte offset and int are added before the 2-byte short so the larger values are laid
    // out first. The slot index passed to each Add call fixes where readers find the field.
    builder.StartObject(3);
    GS_EVENT_REWARD_GET_NFY.AddRewardItems(builder, RewardItemsOffset);
    GS_EVENT_REWARD_GET_NFY.AddEventKind(builder, EventKind);
    GS_EVENT_REWARD_GET_NFY.AddPktType(builder, Pkt_Type);
    return GS_EVENT_REWARD_GET_NFY.EndGS_EVENT_REWARD_GET_NFY(builder);
  }

  public static void StartGS_EVENT_REWARD_GET_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddEventKind(FlatBufferBuilder builder, int EventKind) { builder.AddInt(0, EventKind, 0); }
  public static void AddPktType(FlatBufferBuilder builder, short PktType) { builder.AddShort(1, PktType, 0); }
  public static void AddRewardItems(FlatBufferBuilder builder, VectorOffset RewardItemsOffset) { builder.AddOffset(2, RewardItemsOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the back, so adding the offsets from the last one down leaves data[0]
  /// at index 0 for readers. An empty array gives a vector of length 0.
  /// </summary>
  public static VectorOffset CreateRewardItemsVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRewardItemsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_EVENT_REWARD_GET_NFY> EndGS_EVENT_REWARD_GET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EVENT_REWARD_GET_NFY>(o);
  }
  public static void FinishGS_EVENT_REWARD_GET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_EVENT_REWARD_GET_NFY> offset) { builder.Finish(offset.Value); }
};


}
