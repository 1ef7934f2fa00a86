// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Describes one FlatBuffers table of eleven fields. Slots 0 to 7 are vectors of IntPairList
/// tables, strings, shorts, longs and ints, and slots 8 to 10 are the int scalars Kind, MaxLevel
/// and MinLevel. Readers find each field at vtable offset 4 plus twice its slot and get zero, null
/// or length 0 when it is absent. Writers must build every vector, and the strings and IntPairList
/// tables inside them, before StartObject, since the builder cannot create nested data while this
/// table is open.
/// </summary>
public sealed class DailybonusInfoData : Table {
  public static DailybonusInfoData GetRootAsDailybonusInfoData(ByteBuffer _bb) { return GetRootAsDailybonusInfoData(_bb, new DailybonusInfoData()); }
  /// <summary>
  /// The root offset stored at Position is relative to Position, so adding it gives the table start
  /// inside the buffer.
  /// </summary>
  public static DailybonusInfoData GetRootAsDailybonusInfoData(ByteBuffer _bb, DailybonusInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DailybonusInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The count is stored just before the vector data. It is the bound for j in the matching Get
  /// methods, which do no range checking.
  /// </summary>
  public int RewardAnotherItemLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public IntPairList GetRewardAnotherItem(int j) { return GetRewardAnotherItem(new IntPairList(), j); }
  /// <summary>
  /// Each element is a 4-byte relative offset that __indirect follows to an IntPairList table; obj
  /// is re-pointed and returned, so one wrapper can serve a whole loop.
  /// </summary>
  public IntPairList GetRewardAnotherItem(IntPairList obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RewardAtlasLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// String vectors also hold 4-byte offsets; __string follows one and decodes the UTF-8 text,
  /// building a new string on every call.
  /// </summary>
  public string GetRewardAtlas(int j) { int o = __offset(6); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int RewardExtraItemLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public IntPairList GetRewardExtraItem(int j) { return GetRewardExtraItem(new IntPairList(), j); }
  public IntPairList GetRewardExtraItem(IntPairList obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RewardFxLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements lie 2 bytes apart, so j = 3 reads the two bytes at offset 6 of the vector data; an
  /// absent vector yields 0 for any j.
  /// </summary>
  public short GetRewardFx(int j) { int o = __offset(10); return o != 0 ? bb.GetShort(__vector(o) + j * 2) : (short)0; }
  /// <summary>
  /// Gives the raw bytes of the short vector, or null when the field is absent; the caller must
  /// read them in FlatBuffers' little-endian order.
  /// </summary>
  public ArraySegment<byte>? GetRewardFxBytes() { return __vector_as_arraysegment(10); }
  public int RewardIconLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public string GetRewardIcon(int j) { int o = __offset(12); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int RewardItemLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public IntPairList GetRewardItem(int j) { return GetRewardItem(new IntPairList(), j); }
  public IntPairList GetRewardItem(IntPairList obj, int j) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RewardTimeLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// With an 8-byte stride, j = 2 reads the bytes at offsets 16 to 23 of the vector data.
  /// </summary>
  public long GetRewardTime(int j) { int o = __offset(16); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public ArraySegment<byte>? GetRewardTimeBytes() { return __vector_as_arraysegment(16); }
  public int RewardTypeLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public int GetRewardType(int j) { int o = __offset(18); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetRewardTypeBytes() { return __vector_as_arraysegment(18); }
  /// <summary>
  /// Scalars are stored inline, so the value is read at the field's own position in the table
  /// rather than followed through a reference.
  /// </summary>
  public int Kind { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MaxLevel { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MinLevel { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Every argument defaults to absent or zero, so a caller can pass only the fields it has; the
  /// omitted ones are not written.
  /// </summary>
  public static Offset<DailybonusInfoData> CreateDailybonusInfoData(FlatBufferBuilder builder,
      VectorOffset rewardAnotherItemOffset = default(VectorOffset),
      VectorOffset rewardAtlasOffset = default(VectorOffset),
      VectorOffset rewardExtraItemOffset = default(VectorOffset),
      VectorOffset rewardFxOffset = default(VectorOffset),
      VectorOffset rewardIconOffset = default(VectorOffset),
      VectorOffset rewardItemOffset = default(VectorOffset),
      VectorOffset rewardTimeOffset = default(VectorOffset),
      VectorOffset rewardTypeOffset = default(VectorOffset),
      int kind = 0,
      int maxLevel = 0,
      int minLevel = 0) {
    // StartObject(11) sizes the vtable for slots 0 to 10, and each Add below names its slot, so
    // the call order does not change which getter finds which value.
    builder.StartObject(11);
    DailybonusInfoData.AddMinLevel(builder, minLevel);
    DailybonusInfoData.AddMaxLevel(builder, maxLevel);
    DailybonusInfoData.AddKind(builder, kind);
    DailybonusInfoData.AddRewardType(builder, rewardTypeOffset);
    DailybonusInfoData.AddRewardTime(builder, rewardTimeOffset);
    DailybonusInfoData.AddRewardItem(builder, rewardItemOffset);
    DailybonusInfoData.AddRewardIcon(builder, rewardIconOffset);
    DailybonusInfoData.AddRewardFx(builder, rewardFxOffset);
    DailybonusInfoData.AddRewardExtraItem(builder, rewardExtraItemOffset);
    DailybonusInfoData.AddRewardAtlas(builder, rewardAtlasOffset);
    DailybonusInfoData.AddRewardAnotherItem(builder, rewardAnotherItemOffset);
    return DailybonusInfoData.EndDailybonusInfoData(builder);
  }

  public static void StartDailybonusInfoData(FlatBufferBuilder builder) { builder.StartObject(11); }
  /// <summary>
  /// Slot n maps to vtable offset 4 + 2n, so slots 0 to 7 line up with the getters' offsets 4, 6,
  /// up to 18.
  /// </summary>
  public static void AddRewardAnotherItem(FlatBufferBuilder builder, VectorOffset rewardAnotherItemOffset) { builder.AddOffset(0, rewardAnotherItemOffset.Value, 0); }
  public static void AddRewardAtlas(FlatBufferBuilder builder, VectorOffset rewardAtlasOffset) { builder.AddOffset(1, rewardAtlasOffset.Value, 0); }
  public static void AddRewardExtraItem(FlatBufferBuilder builder, VectorOffset rewardExtraItemOffset) { builder.AddOffset(2, rewardExtraItemOffset.Value, 0); }
  public static void AddRewardFx(FlatBufferBuilder builder, VectorOffset rewardFxOffset) { builder.AddOffset(3, rewardFxOffset.Value, 0); }
  public static void AddRewardIcon(FlatBufferBuilder builder, VectorOffset rewardIconOffset) { builder.AddOffset(4, rewardIconOffset.Value, 0); }
  public static void AddRewardItem(FlatBufferBuilder builder, VectorOffset rewardItemOffset) { builder.AddOffset(5, rewardItemOffset.Value, 0); }
  public static void AddRewardTime(FlatBufferBuilder builder, VectorOffset rewardTimeOffset) { builder.AddOffset(6, rewardTimeOffset.Value, 0); }
  public static void AddRewardType(FlatBufferBuilder builder, VectorOffset rewardTypeOffset) { builder.AddOffset(7, rewardTypeOffset.Value, 0); }
  /// <summary>
  /// Slots 8, 9 and 10 give vtable offsets 20, 22 and 24, the ones read by Kind, MaxLevel and
  /// MinLevel.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(8, kind, 0); }
  public static void AddMaxLevel(FlatBufferBuilder builder, int maxLevel) { builder.AddInt(9, maxLevel, 0); }
  public static void AddMinLevel(FlatBufferBuilder builder, int minLevel) { builder.AddInt(10, minLevel, 0); }
  /// <summary>
  /// Pushing from the last offset to the first puts data[0] at index 0, because the builder grows
  /// toward the front of the buffer.
  /// </summary>
  public static VectorOffset CreateRewardAnotherItemVector(FlatBufferBuilder builder, Offset<IntPairList>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this, push exactly numElems values in reverse order and close with the builder's
  /// EndVector before adding anything else.
  /// </summary>
  public static void StartRewardAnotherItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateRewardAtlasVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRewardAtlasVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateRewardExtraItemVector(FlatBufferBuilder builder, Offset<IntPairList>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRewardExtraItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Shorts use element size and alignment 2, matching the j*2 stride in GetRewardFx.
  /// </summary>
  public static VectorOffset CreateRewardFxVector(FlatBufferBuilder builder, short[] data) { builder.StartVector(2, data.Length, 2); for (int i = data.Length - 1; i >= 0; i--) builder.AddShort(data[i]); return builder.EndVector(); }
  public static void StartRewardFxVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(2, numElems, 2); }
  public static VectorOffset CreateRewardIconVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRewardIconVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateRewardItemVector(FlatBufferBuilder builder, Offset<IntPairList>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRewardItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Size and alignment 8 let the builder pad before the vector so that each long stays 8-byte
  /// aligned for GetRewardTime's j*8 reads.
  /// </summary>
  public static VectorOffset CreateRewardTimeVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartRewardTimeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static VectorOffset CreateRewardTypeVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartRewardTypeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// EndObject writes or reuses a vtable and returns the table's offset, which can then go into
  /// CreateDailybonusInfosVector.
  /// </summary>
  public static Offset<DailybonusInfoData> EndDailybonusInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DailybonusInfoData>(o);
  }
};


}
