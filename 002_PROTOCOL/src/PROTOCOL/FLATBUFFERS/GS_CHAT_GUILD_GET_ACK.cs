/*
 * Reads and writes a FlatBuffers table that holds an int result code and a vector of
 * CHAT_INFO_BASE tables. Readers call GetRootAs on a finished buffer and get back a view over its
 * bytes. Each getter reads on demand and falls back to a default when its field is absent. Writers
 * build every CHAT_INFO_BASE table and then the offset vector first, because the builder cannot
 * start a vector or another table while this one is open. Only then do they open this table, add
 * its fields, end it and finish the buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CHAT_GUILD_GET_ACK : Table {
  public static GS_CHAT_GUILD_GET_ACK GetRootAsGS_CHAT_GUILD_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_CHAT_GUILD_GET_ACK(_bb, new GS_CHAT_GUILD_GET_ACK()); }
  /// <summary>
  /// The four bytes at Position hold the root offset, measured from Position. For example, with
  /// Position 0 and a stored 12, the table starts at byte 12.
  /// </summary>
  public static GS_CHAT_GUILD_GET_ACK GetRootAsGS_CHAT_GUILD_GET_ACK(ByteBuffer _bb, GS_CHAT_GUILD_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_GUILD_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public CHAT_INFO_BASE GetChatInfoList(int j) { return GetChatInfoList(new CHAT_INFO_BASE(), j); }
  /// <summary>
  /// Each vector slot is a 4-byte offset, so element j sits at the vector start plus j * 4, and
  /// __indirect follows it to its table. j is expected to lie between 0 and ChatInfoListLength - 1,
  /// and the method returns null when the list was never written.
  /// </summary>
  public CHAT_INFO_BASE GetChatInfoList(CHAT_INFO_BASE obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ChatInfoListLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_CHAT_GUILD_GET_ACK> CreateGS_CHAT_GUILD_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset ChatInfoListOffset = default(VectorOffset)) {
    builder.StartObject(2);
    GS_CHAT_GUILD_GET_ACK.AddChatInfoList(builder, ChatInfoListOffset);
    GS_CHAT_GUILD_GET_ACK.AddResult(builder, Result);
    return GS_CHAT_GUILD_GET_ACK.EndGS_CHAT_GUILD_GET_ACK(builder);
  }

  public static void StartGS_CHAT_GUILD_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddChatInfoList(FlatBufferBuilder builder, VectorOffset ChatInfoListOffset) { builder.AddOffset(1, ChatInfoListOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so looping from the last element puts data[0] first in the
  /// finished vector.
  /// </summary>
  public static VectorOffset CreateChatInfoListVector(FlatBufferBuilder builder, Offset<CHAT_INFO_BASE>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartChatInfoListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_CHAT_GUILD_GET_ACK> EndGS_CHAT_GUILD_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_GUILD_GET_ACK>(o);
  }
  public static void FinishGS_CHAT_GUILD_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CHAT_GUILD_GET_ACK> offset) { builder.Finish(offset.Value); }
};
}
