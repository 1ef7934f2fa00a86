/*
 * Reads and writes a FlatBuffers table that holds an int Result in slot 0 and a nested
 * BLOCKUSER_INFO table in slot 1. To write one, finish the nested table first and pass its offset
 * to CreateGS_BLOCKUSER_SET_ACK or to AddBlockUserInfo. Readers reach the nested table through an
 * indirect offset.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BLOCKUSER_SET_ACK : Table {
  public static GS_BLOCKUSER_SET_ACK GetRootAsGS_BLOCKUSER_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_BLOCKUSER_SET_ACK(_bb, new GS_BLOCKUSER_SET_ACK()); }
  public static GS_BLOCKUSER_SET_ACK GetRootAsGS_BLOCKUSER_SET_ACK(ByteBuffer _bb, GS_BLOCKUSER_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BLOCKUSER_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A new BLOCKUSER_INFO is allocated on each access; code that reads many messages can pass one
  /// reusable object to GetBlockUserInfo instead.
  /// </summary>
  public BLOCKUSER_INFO BlockUserInfo { get { return GetBlockUserInfo(new BLOCKUSER_INFO()); } }
  /// <summary>
  /// __indirect follows the relative offset stored in slot 1 to the subtable's start; the method
  /// returns null when the field is absent.
  /// </summary>
  public BLOCKUSER_INFO GetBlockUserInfo(BLOCKUSER_INFO obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_BLOCKUSER_SET_ACK> CreateGS_BLOCKUSER_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<BLOCKUSER_INFO> BlockUserInfoOffset = default(Offset<BLOCKUSER_INFO>)) {
    builder.StartObject(2);
    // The offset field is written before the int Result; both are 4 bytes wide, so neither order
    // needs padding between them.
    GS_BLOCKUSER_SET_ACK.AddBlockUserInfo(builder, BlockUserInfoOffset);
    GS_BLOCKUSER_SET_ACK.AddResult(builder, Result);
    return GS_BLOCKUSER_SET_ACK.EndGS_BLOCKUSER_SET_ACK(builder);
  }

  public static void StartGS_BLOCKUSER_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddBlockUserInfo(FlatBufferBuilder builder, Offset<BLOCKUSER_INFO> BlockUserInfoOffset) { builder.AddOffset(1, BlockUserInfoOffset.Value, 0); }
  public static Offset<GS_BLOCKUSER_SET_ACK> EndGS_BLOCKUSER_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BLOCKUSER_SET_ACK>(o);
  }
  public static void FinishGS_BLOCKUSER_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_BLOCKUSER_SET_ACK> offset) { builder.Finish(offset.Value); }
}


}
