/*
 * Reads and writes a FlatBuffers reply table holding a NoticeID, an sbyte Direction and a vector
 * of GUILD_NOTICE tables. To write it, build each GUILD_NOTICE first and pack their offsets with
 * CreateNoticeListVector. Then pass the resulting VectorOffset to Create, or to AddNoticeList
 * between Start and End. Readers loop j from 0 to NoticeListLength - 1 and call GetNoticeList.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_NOTICE_BOARD_LIST_GET_ACK : Table {
  public GS_GUILD_NOTICE_BOARD_LIST_GET_ACK() { }
  public static GS_GUILD_NOTICE_BOARD_LIST_GET_ACK GetRootAsGS_GUILD_NOTICE_BOARD_LIST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_NOTICE_BOARD_LIST_GET_ACK(_bb, new GS_GUILD_NOTICE_BOARD_LIST_GET_ACK()); }
  public static GS_GUILD_NOTICE_BOARD_LIST_GET_ACK GetRootAsGS_GUILD_NOTICE_BOARD_LIST_GET_ACK(ByteBuffer _bb, GS_GUILD_NOTICE_BOARD_LIST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_NOTICE_BOARD_LIST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long NoticeID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte Direction { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public GUILD_NOTICE GetNoticeList(int j) { return GetNoticeList(new GUILD_NOTICE(), j); }
  /// <summary>
  /// __vector gives the start of the elements, and each element is a 4-byte relative offset.
  /// Element j therefore sits j * 4 bytes in, so j = 2 reads the offset 8 bytes in, and __indirect
  /// follows it to the table. Callers keep j below NoticeListLength.
  /// </summary>
  public GUILD_NOTICE GetNoticeList(GUILD_NOTICE obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// An absent vector reads as length 0, so a loop over it runs zero times.
  /// </summary>
  public int NoticeListLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_GUILD_NOTICE_BOARD_LIST_GET_ACK> CreateGS_GUILD_NOTICE_BOARD_LIST_GET_ACK(FlatBufferBuilder builder,
      long NoticeID = 0,
      sbyte Direction = 0,
      VectorOffset NoticeListOffset = default(VectorOffset)) {
    builder.StartObject(3);
    GS_GUILD_NOTICE_BOARD_LIST_GET_ACK.AddNoticeID(builder, NoticeID);
    // Fields are added by size: the 8-byte ID, then the 4-byte vector offset, then the 1-byte
    // Direction.
    GS_GUILD_NOTICE_BOARD_LIST_GET_ACK.AddNoticeList(builder, NoticeListOffset);
    GS_GUILD_NOTICE_BOARD_LIST_GET_ACK.AddDirection(builder, Direction);
    return GS_GUILD_NOTICE_BOARD_LIST_GET_ACK.EndGS_GUILD_NOTICE_BOARD_LIST_GET_ACK(builder);
  }

  public static void StartGS_GUILD_NOTICE_BOARD_LIST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddNoticeID(FlatBufferBuilder builder, long NoticeID) { builder.AddLong(0, NoticeID, 0); }
  public static void AddDirection(FlatBufferBuilder builder, sbyte Direction) { builder.AddSbyte(1, Direction, 0); }
  public static void AddNoticeList(FlatBufferBuilder builder, VectorOffset NoticeListOffset) { builder.AddOffset(2, NoticeListOffset.Value, 0); }
  /// <summary>
  /// The builder writes from back to front, so elements are added last to first, which leaves
  /// data[0] first in the finished vector. The StartVector arguments give 4-byte elements aligned
  /// to 4.
  /// </summary>
  public static VectorOffset CreateNoticeListVector(FlatBufferBuilder builder, Offset<GUILD_NOTICE>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartNoticeListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_NOTICE_BOARD_LIST_GET_ACK> EndGS_GUILD_NOTICE_BOARD_LIST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_NOTICE_BOARD_LIST_GET_ACK>(o);
  }
  public static void FinishGS_GUILD_NOTICE_BOARD_LIST_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_NOTICE_BOARD_LIST_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
