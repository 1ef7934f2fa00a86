/*
 * Encodes and decodes a FlatBuffers table with five slots: a result code, a nested ASSET table, a
 * vector of USE_ITEM tables, an int kind and a signed-byte make type. Before
 * StartGS_CARRIER_SET_ACK, the ASSET table and every USE_ITEM must be finished, and the item
 * offsets packed with CreateUseItemVector or StartUseItemVector. This order is needed because a
 * table cannot be built while another is open.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CARRIER_SET_ACK : Table {
  public static GS_CARRIER_SET_ACK GetRootAsGS_CARRIER_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_CARRIER_SET_ACK(_bb, new GS_CARRIER_SET_ACK()); }
  public static GS_CARRIER_SET_ACK GetRootAsGS_CARRIER_SET_ACK(ByteBuffer _bb, GS_CARRIER_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// Returns null when slot 1 is absent. Pass an existing ASSET to avoid allocating a new wrapper
  /// on each read.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public USE_ITEM GetUseItem(int j) { return GetUseItem(new USE_ITEM(), j); }
  /// <summary>
  /// j indexes 4-byte offsets after the length prefix, so item 2 sits 8 bytes past the vector
  /// start. j is not range-checked, so keep it below UseItemLength.
  /// </summary>
  public USE_ITEM GetUseItem(USE_ITEM obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 both when the vector is empty and when it was never written.
  /// </summary>
  public int UseItemLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public int Kind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte MakeType { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_CARRIER_SET_ACK> CreateGS_CARRIER_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>),
      VectorOffset UseItemOffset = default(VectorOffset),
      int Kind = 0,
      sbyte MakeType = 0) {
    builder.StartObject(5);
    // Kind, the vector offset, the asset offset and Result are all 4 bytes and go before the
    // 1-byte MakeType. The slot numbers decide where each is read; this order does not.
    GS_CARRIER_SET_ACK.AddKind(builder, Kind);
    GS_CARRIER_SET_ACK.AddUseItem(builder, UseItemOffset);
    GS_CARRIER_SET_ACK.AddAsset(builder, AssetOffset);
    GS_CARRIER_SET_ACK.AddResult(builder, Result);
    GS_CARRIER_SET_ACK.AddMakeType(builder, MakeType);
    return GS_CARRIER_SET_ACK.EndGS_CARRIER_SET_ACK(builder);
  }

  public static void StartGS_CARRIER_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(1, AssetOffset.Value, 0); }
  public static void AddUseItem(FlatBufferBuilder builder, VectorOffset UseItemOffset) { builder.AddOffset(2, UseItemOffset.Value, 0); }
  public static VectorOffset CreateUseItemVector(FlatBufferBuilder builder, Offset<USE_ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, add numElems offsets in reverse order with builder.AddOffset and close with
  /// builder.EndVector. The result is the VectorOffset that AddUseItem expects.
  /// </summary>
  public static void StartUseItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(3, Kind, 0); }
  public static void AddMakeType(FlatBufferBuilder builder, sbyte MakeType) { builder.AddSbyte(4, MakeType, 0); }
  public static Offset<GS_CARRIER_SET_ACK> EndGS_CARRIER_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_SET_ACK>(o);
  }
  public static void FinishGS_CARRIER_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
