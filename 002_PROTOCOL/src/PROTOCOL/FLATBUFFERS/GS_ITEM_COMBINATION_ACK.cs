/*
 * Serializes and reads a six-field FlatBuffers table: int Result, CombKind and CombCount, two
 * vectors of ITEM tables, and a bool UseSmithGlove. FlatBuffers cannot nest construction, so every
 * ITEM and both vectors must be built with the builder before StartObject. Their offsets are then
 * passed to Create or to the Add methods. Readers take an element count from the Length properties
 * and index elements with the Get methods, which return null when the vector is absent.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_ITEM_COMBINATION_ACK : Table {
  public GS_ITEM_COMBINATION_ACK() { }
  public static GS_ITEM_COMBINATION_ACK GetRootAsGS_ITEM_COMBINATION_ACK(ByteBuffer _bb) { return GetRootAsGS_ITEM_COMBINATION_ACK(_bb, new GS_ITEM_COMBINATION_ACK()); }
  public static GS_ITEM_COMBINATION_ACK GetRootAsGS_ITEM_COMBINATION_ACK(ByteBuffer _bb, GS_ITEM_COMBINATION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ITEM_COMBINATION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CombKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CombCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ITEM GetUseItemCur(int j) { return GetUseItemCur(new ITEM(), j); }
  /// <summary>
  /// Each vector element is a 4-byte relative offset. __vector gives the first element's position,
  /// j * 4 selects the slot, and __indirect follows it to the ITEM table; for example, j = 2 reads
  /// the slot 8 bytes in. j must stay below UseItemCurLength, since no bounds check is made here.
  /// Passing a reused obj avoids allocating a new ITEM for each element.
  /// </summary>
  public ITEM GetUseItemCur(ITEM obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int UseItemCurLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public ITEM GetRewardItemCur(int j) { return GetRewardItemCur(new ITEM(), j); }
  public ITEM GetRewardItemCur(ITEM obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RewardItemCurLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The flag is stored as one byte: any non-zero byte reads as true, and a missing field reads as
  /// false.
  /// </summary>
  public bool UseSmithGlove { get { int o = __offset(14); return o != 0 ? !(0==bb.Get(o + bb_pos)) : (bool)false; } }

  public static Offset<GS_ITEM_COMBINATION_ACK> CreateGS_ITEM_COMBINATION_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int CombKind = 0,
      int CombCount = 0,
      VectorOffset UseItem_CurOffset = default(VectorOffset),
      VectorOffset RewardItem_CurOffset = default(VectorOffset),
      bool UseSmithGlove = false) {
    builder.StartObject(6);
    // Offsets and 4-byte ints are added before the 1-byte bool so the wider fields come first and
    // padding stays small. The slot numbers, not this order, decide where readers find each field.
    GS_ITEM_COMBINATION_ACK.AddRewardItemCur(builder, RewardItem_CurOffset);
    GS_ITEM_COMBINATION_ACK.AddUseItemCur(builder, UseItem_CurOffset);
    GS_ITEM_COMBINATION_ACK.AddCombCount(builder, CombCount);
    GS_ITEM_COMBINATION_ACK.AddCombKind(builder, CombKind);
    GS_ITEM_COMBINATION_ACK.AddResult(builder, Result);
    GS_ITEM_COMBINATION_ACK.AddUseSmithGlove(builder, UseSmithGlove);
    return GS_ITEM_COMBINATION_ACK.EndGS_ITEM_COMBINATION_ACK(builder);
  }

  public static void StartGS_ITEM_COMBINATION_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddCombKind(FlatBufferBuilder builder, int CombKind) { builder.AddInt(1, CombKind, 0); }
  public static void AddCombCount(FlatBufferBuilder builder, int CombCount) { builder.AddInt(2, CombCount, 0); }
  public static void AddUseItemCur(FlatBufferBuilder builder, VectorOffset UseItemCurOffset) { builder.AddOffset(3, UseItemCurOffset.Value, 0); }
  /// <summary>
  /// The builder writes backwards from the end of the buffer, so elements are added last to first.
  /// For data [a, b, c] the adds go c, b, a, and index 0 reads back as a.
  /// </summary>
  public static VectorOffset CreateUseItemCurVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartUseItemCurVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddRewardItemCur(FlatBufferBuilder builder, VectorOffset RewardItemCurOffset) { builder.AddOffset(4, RewardItemCurOffset.Value, 0); }
  public static VectorOffset CreateRewardItemCurVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRewardItemCurVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddUseSmithGlove(FlatBufferBuilder builder, bool UseSmithGlove) { builder.AddBool(5, UseSmithGlove, false); }
  public static Offset<GS_ITEM_COMBINATION_ACK> EndGS_ITEM_COMBINATION_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ITEM_COMBINATION_ACK>(o);
  }
  public static void FinishGS_ITEM_COMBINATION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ITEM_COMBINATION_ACK> offset) { builder.Finish(offset.Value); }
};


}
