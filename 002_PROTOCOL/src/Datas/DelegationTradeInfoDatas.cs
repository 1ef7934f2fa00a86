/*
 * Root container for a vector of DelegationTradeInfoData tables. Readers take it from
 * GetRootAsDelegationTradeInfoDatas and walk the entries by index up to
 * DelegationTradeInfosLength. Writers build each entry and pack the entry offsets with
 * CreateDelegationTradeInfosVector. They then wrap that vector with CreateDelegationTradeInfoDatas
 * and finish the buffer with FinishDelegationTradeInfoDatasBuffer.
 */
namespace Datas
{
using FlatBuffers;

public sealed class DelegationTradeInfoDatas : Table {
  public DelegationTradeInfoDatas() { }
  public static DelegationTradeInfoDatas GetRootAsDelegationTradeInfoDatas(ByteBuffer _bb) { return GetRootAsDelegationTradeInfoDatas(_bb, new DelegationTradeInfoDatas()); }
  public static DelegationTradeInfoDatas GetRootAsDelegationTradeInfoDatas(ByteBuffer _bb, DelegationTradeInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DelegationTradeInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public DelegationTradeInfoData GetDelegationTradeInfos(int j) { return GetDelegationTradeInfos(new DelegationTradeInfoData(), j); }
  /// <summary>
  /// Slot j holds a 4-byte relative offset, so the entry is found through __indirect at the vector
  /// start plus j*4; null comes back when the vector was never written.
  /// </summary>
  public DelegationTradeInfoData GetDelegationTradeInfos(DelegationTradeInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int DelegationTradeInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<DelegationTradeInfoDatas> CreateDelegationTradeInfoDatas(FlatBufferBuilder builder,
      VectorOffset delegationTradeInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddDelegationTradeInfos(builder, delegationTradeInfosOffset);
    return EndDelegationTradeInfoDatas(builder);
  }

  public static void StartDelegationTradeInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddDelegationTradeInfos(FlatBufferBuilder builder, VectorOffset delegationTradeInfosOffset) { builder.AddOffset(0, delegationTradeInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets are added from the last element so that data[0] is the entry a reader sees at index 0.
  /// </summary>
  public static VectorOffset CreateDelegationTradeInfosVector(FlatBufferBuilder builder, Offset<DelegationTradeInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDelegationTradeInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<DelegationTradeInfoDatas> EndDelegationTradeInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DelegationTradeInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset so GetRootAsDelegationTradeInfoDatas can locate this table; call it
  /// once, after EndDelegationTradeInfoDatas.
  /// </summary>
  public static void FinishDelegationTradeInfoDatasBuffer(FlatBufferBuilder builder, Offset<DelegationTradeInfoDatas> offset) { builder.Finish(offset.Value); }
}


}
