/*
 * Encodes a FlatBuffers table with three slots: a nested RESOURCE_SUPPORT_USER_INFO table in slot
 * 0, a vector of TERRITORY_MILITARY_SUPPORT tables in slot 1, and an int Dummy in slot 2. Only
 * offsets to the nested table and the vector live here, so a writer must finish both on the
 * builder before starting this table. Readers resolve them from the same ByteBuffer when they are
 * accessed.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_MILSPT_REQUEST_GET_NFY : Table {
  public static GS_MILSPT_REQUEST_GET_NFY GetRootAsGS_MILSPT_REQUEST_GET_NFY(ByteBuffer _bb) { return GetRootAsGS_MILSPT_REQUEST_GET_NFY(_bb, new GS_MILSPT_REQUEST_GET_NFY()); }
  public static GS_MILSPT_REQUEST_GET_NFY GetRootAsGS_MILSPT_REQUEST_GET_NFY(ByteBuffer _bb, GS_MILSPT_REQUEST_GET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MILSPT_REQUEST_GET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public RESOURCE_SUPPORT_USER_INFO UserInfo { get { return GetUserInfo(new RESOURCE_SUPPORT_USER_INFO()); } }
  /// <summary>
  /// Gives null when no user info was written. Callers reading many messages can pass one obj to
  /// avoid a new allocation per call.
  /// </summary>
  public RESOURCE_SUPPORT_USER_INFO GetUserInfo(RESOURCE_SUPPORT_USER_INFO obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public TERRITORY_MILITARY_SUPPORT GetTradeInfoList(int j) { return GetTradeInfoList(new TERRITORY_MILITARY_SUPPORT(), j); }
  /// <summary>
  /// Reads the 4-byte offset at the vector start plus j*4 and follows it. j must lie between 0 and
  /// TradeInfoListLength - 1.
  /// </summary>
  public TERRITORY_MILITARY_SUPPORT GetTradeInfoList(TERRITORY_MILITARY_SUPPORT obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when slot 1 is absent, so a loop bounded by this length runs zero times on a message
  /// without the list.
  /// </summary>
  public int TradeInfoListLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public int Dummy { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MILSPT_REQUEST_GET_NFY> CreateGS_MILSPT_REQUEST_GET_NFY(FlatBufferBuilder builder,
      Offset<RESOURCE_SUPPORT_USER_INFO> UserInfoOffset = default(Offset<RESOURCE_SUPPORT_USER_INFO>),
      VectorOffset TradeInfoListOffset = default(VectorOffset),
      int Dummy = 0) {
    builder.StartObject(3);
    // The int is added before the two offsets. End then writes the vtable that records which slots
    // were set, and a Dummy of 0 is left out of the buffer.
    GS_MILSPT_REQUEST_GET_NFY.AddDummy(builder, Dummy);
    GS_MILSPT_REQUEST_GET_NFY.AddTradeInfoList(builder, TradeInfoListOffset);
    GS_MILSPT_REQUEST_GET_NFY.AddUserInfo(builder, UserInfoOffset);
    return GS_MILSPT_REQUEST_GET_NFY.EndGS_MILSPT_REQUEST_GET_NFY(builder);
  }

  public static void StartGS_MILSPT_REQUEST_GET_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUserInfo(FlatBufferBuilder builder, Offset<RESOURCE_SUPPORT_USER_INFO> UserInfoOffset) { builder.AddOffset(0, UserInfoOffset.Value, 0); }
  public static void AddTradeInfoList(FlatBufferBuilder builder, VectorOffset TradeInfoListOffset) { builder.AddOffset(1, TradeInfoListOffset.Value, 0); }
  /// <summary>
  /// Walking the array backwards places data[0] first in the finished vector. An empty array gives
  /// a vector of length 0 rather than a missing field.
  /// </summary>
  public static VectorOffset CreateTradeInfoListVector(FlatBufferBuilder builder, Offset<TERRITORY_MILITARY_SUPPORT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTradeInfoListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddDummy(FlatBufferBuilder builder, int Dummy) { builder.AddInt(2, Dummy, 0); }
  public static Offset<GS_MILSPT_REQUEST_GET_NFY> EndGS_MILSPT_REQUEST_GET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MILSPT_REQUEST_GET_NFY>(o);
  }
  public static void FinishGS_MILSPT_REQUEST_GET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_MILSPT_REQUEST_GET_NFY> offset) { builder.Finish(offset.Value); }
};

}
