/*
 * Reads and writes a one-field FlatBuffers table whose slot 0 holds an offset to a nested
 * BLOCKUSER_INFO table. The nested table has to be built and ended before this table is started,
 * and readers get it back, or null, through GetBlockUserInfo.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BLOCKUSER_SET_REQ : Table {
  public static GS_BLOCKUSER_SET_REQ GetRootAsGS_BLOCKUSER_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_BLOCKUSER_SET_REQ(_bb, new GS_BLOCKUSER_SET_REQ()); }
  public static GS_BLOCKUSER_SET_REQ GetRootAsGS_BLOCKUSER_SET_REQ(ByteBuffer _bb, GS_BLOCKUSER_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BLOCKUSER_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public BLOCKUSER_INFO BlockUserInfo { get { return GetBlockUserInfo(new BLOCKUSER_INFO()); } }
  /// <summary>
  /// The object passed in is re-pointed at the nested table and returned; it comes back null when
  /// the field is absent.
  /// </summary>
  public BLOCKUSER_INFO GetBlockUserInfo(BLOCKUSER_INFO obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  /// <summary>
  /// With the default offset of 0, AddOffset leaves the field out, so BlockUserInfo reads back as
  /// null.
  /// </summary>
  public static Offset<GS_BLOCKUSER_SET_REQ> CreateGS_BLOCKUSER_SET_REQ(FlatBufferBuilder builder,
      Offset<BLOCKUSER_INFO> BlockUserInfoOffset = default(Offset<BLOCKUSER_INFO>)) {
    builder.StartObject(1);
    GS_BLOCKUSER_SET_REQ.AddBlockUserInfo(builder, BlockUserInfoOffset);
    return GS_BLOCKUSER_SET_REQ.EndGS_BLOCKUSER_SET_REQ(builder);
  }

  public static void StartGS_BLOCKUSER_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Only the offset is stored here; the BLOCKUSER_INFO bytes themselves live elsewhere in the same
  /// buffer.
  /// </summary>
  public static void AddBlockUserInfo(FlatBufferBuilder builder, Offset<BLOCKUSER_INFO> BlockUserInfoOffset) { builder.AddOffset(0, BlockUserInfoOffset.Value, 0); }
  public static Offset<GS_BLOCKUSER_SET_REQ> EndGS_BLOCKUSER_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BLOCKUSER_SET_REQ>(o);
  }
  public static void FinishGS_BLOCKUSER_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_BLOCKUSER_SET_REQ> offset) { builder.Finish(offset.Value); }
}


}
