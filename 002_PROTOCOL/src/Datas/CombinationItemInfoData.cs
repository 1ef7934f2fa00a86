/*
 * Reads and writes one FlatBuffers table holding an int Kind and two vectors of inline IntPair
 * structs, NeedItems and GetItems. Readers bind a table position through GetRootAs or __init, then
 * read each field straight from the buffer. Writers finish both vectors first, then call
 * CreateCombinationItemInfoData or the Start, Add and End methods in that order.
 */
namespace Datas
{
using FlatBuffers;

public sealed class CombinationItemInfoData : Table {
  public CombinationItemInfoData() { }
  public static CombinationItemInfoData GetRootAsCombinationItemInfoData(ByteBuffer _bb) { return GetRootAsCombinationItemInfoData(_bb, new CombinationItemInfoData()); }
  public static CombinationItemInfoData GetRootAsCombinationItemInfoData(ByteBuffer _bb, CombinationItemInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CombinationItemInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slot 4 is field 0. When that slot is absent (__offset gives 0), Kind reads as 0, which
  /// is also the value the builder omits by default.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public IntPair GetNeedItems(int j) { return GetNeedItems(new IntPair(), j); }
  /// <summary>
  /// Each IntPair takes 8 bytes inline, so element j starts at vector start plus j*8; for example,
  /// j = 3 starts at byte 24. j should stay below NeedItemsLength, and a null result means the
  /// field is absent.
  /// </summary>
  public IntPair GetNeedItems(IntPair obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int NeedItemsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public IntPair GetGetItems(int j) { return GetGetItems(new IntPair(), j); }
  public IntPair GetGetItems(IntPair obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int GetItemsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CombinationItemInfoData> CreateCombinationItemInfoData(FlatBufferBuilder builder,
      int kind = 0,
      VectorOffset needItemsOffset = default(VectorOffset),
      VectorOffset getItemsOffset = default(VectorOffset)) {
    builder.StartObject(3);
    CombinationItemInfoData.AddGetItems(builder, getItemsOffset);
    CombinationItemInfoData.AddNeedItems(builder, needItemsOffset);
    CombinationItemInfoData.AddKind(builder, kind);
    return CombinationItemInfoData.EndCombinationItemInfoData(builder);
  }

  public static void StartCombinationItemInfoData(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddNeedItems(FlatBufferBuilder builder, VectorOffset needItemsOffset) { builder.AddOffset(1, needItemsOffset.Value, 0); }
  /// <summary>
  /// Opens a vector of 8-byte elements with 4-byte alignment. The caller then writes numElems
  /// IntPair structs last element first and closes the vector with builder.EndVector.
  /// </summary>
  public static void StartNeedItemsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static void AddGetItems(FlatBufferBuilder builder, VectorOffset getItemsOffset) { builder.AddOffset(2, getItemsOffset.Value, 0); }
  public static void StartGetItemsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static Offset<CombinationItemInfoData> EndCombinationItemInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CombinationItemInfoData>(o);
  }
};


}
