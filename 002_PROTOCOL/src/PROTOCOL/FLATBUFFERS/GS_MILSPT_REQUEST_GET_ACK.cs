/*
 * Describes a FlatBuffers table with a nested RESOURCE_SUPPORT_USER_INFO table in slot 0 and a
 * vector of TERRITORY_MILITARY_SUPPORT tables in slot 1. Readers reach the nested objects through
 * offsets stored in this table, so every accessor resolves against the same ByteBuffer. Writers
 * must build the user info table and the vector first, then pass their offsets to Create or to the
 * Add calls between Start and End.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_MILSPT_REQUEST_GET_ACK : Table {
  public static GS_MILSPT_REQUEST_GET_ACK GetRootAsGS_MILSPT_REQUEST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_MILSPT_REQUEST_GET_ACK(_bb, new GS_MILSPT_REQUEST_GET_ACK()); }
  public static GS_MILSPT_REQUEST_GET_ACK GetRootAsGS_MILSPT_REQUEST_GET_ACK(ByteBuffer _bb, GS_MILSPT_REQUEST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MILSPT_REQUEST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public RESOURCE_SUPPORT_USER_INFO UserInfo { get { return GetUserInfo(new RESOURCE_SUPPORT_USER_INFO()); } }
  /// <summary>
  /// Returns null when slot 0 is absent. Passing an existing obj reuses it, whereas the UserInfo
  /// property allocates a new wrapper on each read.
  /// </summary>
  public RESOURCE_SUPPORT_USER_INFO GetUserInfo(RESOURCE_SUPPORT_USER_INFO obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public TERRITORY_MILITARY_SUPPORT GetTradeInfoList(int j) { return GetTradeInfoList(new TERRITORY_MILITARY_SUPPORT(), j); }
  /// <summary>
  /// Each vector element is a 4-byte offset, so element j sits at the vector start plus j*4, and
  /// __indirect follows it to the table. Callers must keep j between 0 and TradeInfoListLength - 1.
  /// </summary>
  public TERRITORY_MILITARY_SUPPORT GetTradeInfoList(TERRITORY_MILITARY_SUPPORT obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int TradeInfoListLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_MILSPT_REQUEST_GET_ACK> CreateGS_MILSPT_REQUEST_GET_ACK(FlatBufferBuilder builder,
      Offset<RESOURCE_SUPPORT_USER_INFO> UserInfoOffset = default(Offset<RESOURCE_SUPPORT_USER_INFO>),
      VectorOffset TradeInfoListOffset = default(VectorOffset)) {
    builder.StartObject(2);
    GS_MILSPT_REQUEST_GET_ACK.AddTradeInfoList(builder, TradeInfoListOffset);
    GS_MILSPT_REQUEST_GET_ACK.AddUserInfo(builder, UserInfoOffset);
    return GS_MILSPT_REQUEST_GET_ACK.EndGS_MILSPT_REQUEST_GET_ACK(builder);
  }

  public static void StartGS_MILSPT_REQUEST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserInfo(FlatBufferBuilder builder, Offset<RESOURCE_SUPPORT_USER_INFO> UserInfoOffset) { builder.AddOffset(0, UserInfoOffset.Value, 0); }
  public static void AddTradeInfoList(FlatBufferBuilder builder, VectorOffset TradeInfoListOffset) { builder.AddOffset(1, TradeInfoListOffset.Value, 0); }
  /// <summary>
  /// Offsets are added from last to first because the builder grows toward the front, so data[0]
  /// ends up as element 0.
  /// </summary>
  public static VectorOffset CreateTradeInfoListVector(FlatBufferBuilder builder, Offset<TERRITORY_MILITARY_SUPPORT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTradeInfoListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_MILSPT_REQUEST_GET_ACK> EndGS_MILSPT_REQUEST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MILSPT_REQUEST_GET_ACK>(o);
  }
  public static void FinishGS_MILSPT_REQUEST_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MILSPT_REQUEST_GET_ACK> offset) { builder.Finish(offset.Value); }
};

}
