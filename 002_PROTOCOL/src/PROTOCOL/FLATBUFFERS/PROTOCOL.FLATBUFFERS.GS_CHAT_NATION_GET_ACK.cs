/*
 * Has the same layout as the guild get reply, except that field 0 is an int server id instead of a
 * result code. Readers walk the CHAT_INFO_BASE list by index from 0 up to ChatInfoListLength - 1.
 * Writers create each CHAT_INFO_BASE table, then the offset vector, then this table, in that
 * order, since nothing can be nested while a table or vector is open.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CHAT_NATION_GET_ACK : Table {
  public static GS_CHAT_NATION_GET_ACK GetRootAsGS_CHAT_NATION_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_CHAT_NATION_GET_ACK(_bb, new GS_CHAT_NATION_GET_ACK()); }
  public static GS_CHAT_NATION_GET_ACK GetRootAsGS_CHAT_NATION_GET_ACK(ByteBuffer _bb, GS_CHAT_NATION_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_NATION_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ServerID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public CHAT_INFO_BASE GetChatInfoList(int j) { return GetChatInfoList(new CHAT_INFO_BASE(), j); }
  public CHAT_INFO_BASE GetChatInfoList(CHAT_INFO_BASE obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Gives 0 when the list was never written, so a loop over the elements simply does not run.
  /// </summary>
  public int ChatInfoListLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_CHAT_NATION_GET_ACK> CreateGS_CHAT_NATION_GET_ACK(FlatBufferBuilder builder,
      int ServerID = 0,
      VectorOffset ChatInfoListOffset = default(VectorOffset)) {
    builder.StartObject(2);
    GS_CHAT_NATION_GET_ACK.AddChatInfoList(builder, ChatInfoListOffset);
    GS_CHAT_NATION_GET_ACK.AddServerID(builder, ServerID);
    return GS_CHAT_NATION_GET_ACK.EndGS_CHAT_NATION_GET_ACK(builder);
  }

  public static void StartGS_CHAT_NATION_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddServerID(FlatBufferBuilder builder, int ServerID) { builder.AddInt(0, ServerID, 0); }
  public static void AddChatInfoList(FlatBufferBuilder builder, VectorOffset ChatInfoListOffset) { builder.AddOffset(1, ChatInfoListOffset.Value, 0); }
  public static VectorOffset CreateChatInfoListVector(FlatBufferBuilder builder, Offset<CHAT_INFO_BASE>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Prepares room for numElems 4-byte offsets. The caller then adds the offsets last element first
  /// and ends the vector on the builder.
  /// </summary>
  public static void StartChatInfoListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_CHAT_NATION_GET_ACK> EndGS_CHAT_NATION_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_NATION_GET_ACK>(o);
  }
  public static void FinishGS_CHAT_NATION_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CHAT_NATION_GET_ACK> offset) { builder.Finish(offset.Value); }
};
}
