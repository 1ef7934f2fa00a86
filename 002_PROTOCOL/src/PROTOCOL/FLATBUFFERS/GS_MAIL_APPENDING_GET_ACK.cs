// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Answers a request with two counts, AckMailCnt and ReqMailCnt, a byte Result, a nested
/// GS_ASSET_UPDATE_NFY table and a vector of MAIL_ITEM tables. The nested table and every MAIL_ITEM
/// must be built, and the item vector created from their offsets, before StartObject. Create then
/// adds the fields, and the Finish method marks the root. Readers reach nested tables through
/// offsets into the same buffer, so accessor results read from that buffer rather than from copies.
/// </summary>
public sealed class GS_MAIL_APPENDING_GET_ACK : Table {
  public static GS_MAIL_APPENDING_GET_ACK GetRootAsGS_MAIL_APPENDING_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_MAIL_APPENDING_GET_ACK(_bb, new GS_MAIL_APPENDING_GET_ACK()); }
  public static GS_MAIL_APPENDING_GET_ACK GetRootAsGS_MAIL_APPENDING_GET_ACK(ByteBuffer _bb, GS_MAIL_APPENDING_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MAIL_APPENDING_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int AckMailCnt { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GS_ASSET_UPDATE_NFY AddAsset { get { return GetAddAsset(new GS_ASSET_UPDATE_NFY()); } }
  /// <summary>
  /// Returns the child GS_ASSET_UPDATE_NFY table found through the stored offset, or null when
  /// absent. The result reads from this table's buffer.
  /// </summary>
  public GS_ASSET_UPDATE_NFY GetAddAsset(GS_ASSET_UPDATE_NFY obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public int MailItemLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_ITEM GetMailItem(int j) { return GetMailItem(new MAIL_ITEM(), j); }
  /// <summary>
  /// Element j's four-byte offset sits at the vector start plus j*4 and is followed to a MAIL_ITEM;
  /// j=1 reads the offset four bytes in. A reused obj is repointed, so an earlier result from the
  /// same obj now shows the new item.
  /// </summary>
  public MAIL_ITEM GetMailItem(MAIL_ITEM obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ReqMailCnt { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Result is a single byte read with bb.Get. A missing field reads as 0, which is also what a
  /// writer gets by passing 0.
  /// </summary>
  public byte Result { get { int o = __offset(12); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_MAIL_APPENDING_GET_ACK> CreateGS_MAIL_APPENDING_GET_ACK(FlatBufferBuilder builder,
      int AckMailCnt = 0,
      Offset<GS_ASSET_UPDATE_NFY> AddAssetOffset = default(Offset<GS_ASSET_UPDATE_NFY>),
      VectorOffset MailItemOffset = default(VectorOffset),
      int ReqMailCnt = 0,
      byte Result = 0) {
    // This call order puts the four-byte values before the one-byte Result. Each Add names its
    // slot, so reordering changes only padding, not where readers look.
    builder.StartObject(5);
    GS_MAIL_APPENDING_GET_ACK.AddReqMailCnt(builder, ReqMailCnt);
    GS_MAIL_APPENDING_GET_ACK.AddMailItem(builder, MailItemOffset);
    GS_MAIL_APPENDING_GET_ACK.AddAddAsset(builder, AddAssetOffset);
    GS_MAIL_APPENDING_GET_ACK.AddAckMailCnt(builder, AckMailCnt);
    GS_MAIL_APPENDING_GET_ACK.AddResult(builder, Result);
    return GS_MAIL_APPENDING_GET_ACK.EndGS_MAIL_APPENDING_GET_ACK(builder);
  }

  public static void StartGS_MAIL_APPENDING_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddAckMailCnt(FlatBufferBuilder builder, int AckMailCnt) { builder.AddInt(0, AckMailCnt, 0); }
  public static void AddAddAsset(FlatBufferBuilder builder, Offset<GS_ASSET_UPDATE_NFY> AddAssetOffset) { builder.AddOffset(1, AddAssetOffset.Value, 0); }
  public static void AddMailItem(FlatBufferBuilder builder, VectorOffset MailItemOffset) { builder.AddOffset(2, MailItemOffset.Value, 0); }
  public static void AddReqMailCnt(FlatBufferBuilder builder, int ReqMailCnt) { builder.AddInt(3, ReqMailCnt, 0); }
  public static void AddResult(FlatBufferBuilder builder, byte Result) { builder.AddByte(4, Result, 0); }
  /// <summary>
  /// Offsets are added from last to first because the builder writes backward, which leaves data[0]
  /// at index 0 for GetMailItem.
  /// </summary>
  public static VectorOffset CreateMailItemVector(FlatBufferBuilder builder, Offset<MAIL_ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMailItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_MAIL_APPENDING_GET_ACK> EndGS_MAIL_APPENDING_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MAIL_APPENDING_GET_ACK>(o);
  }
  public static void FinishGS_MAIL_APPENDING_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MAIL_APPENDING_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
