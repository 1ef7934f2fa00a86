/*
 * Wraps a FlatBuffers root table that holds one vector of ChatpointInfoData table offsets. Writers
 * create each child table, gather the child offsets with CreateChatpointInfosVector, then call
 * CreateChatpointInfoDatas and FinishChatpointInfoDatasBuffer. Readers open the finished bytes
 * with GetRootAsChatpointInfoDatas and index the vector.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class ChatpointInfoDatas : Table {
  public ChatpointInfoDatas() { }
  public static ChatpointInfoDatas GetRootAsChatpointInfoDatas(ByteBuffer _bb) { return GetRootAsChatpointInfoDatas(_bb, new ChatpointInfoDatas()); }
  public static ChatpointInfoDatas GetRootAsChatpointInfoDatas(ByteBuffer _bb, ChatpointInfoDatas obj) {  return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ChatpointInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ChatpointInfoData GetChatpointInfos(int j) { return GetChatpointInfos(new ChatpointInfoData(), j); }
  public ChatpointInfoData GetChatpointInfos(ChatpointInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ChatpointInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// The vector offset must already be built, because the builder cannot start a vector while this
  /// table is open; the default offset 0 leaves the field out, and ChatpointInfosLength then reads
  /// 0.
  /// </summary>
  public static Offset<ChatpointInfoDatas> CreateChatpointInfoDatas(FlatBufferBuilder builder,
      VectorOffset chatpointInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddChatpointInfos(builder, chatpointInfosOffset);
    return EndChatpointInfoDatas(builder);
  }

  public static void StartChatpointInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddChatpointInfos(FlatBufferBuilder builder, VectorOffset chatpointInfosOffset) { builder.AddOffset(0, chatpointInfosOffset.Value, 0); }
  public static VectorOffset CreateChatpointInfosVector(FlatBufferBuilder builder, Offset<ChatpointInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller adds numElems offsets itself, last element first, and closes the
  /// vector with the builder's EndVector before adding it to the table.
  /// </summary>
  public static void StartChatpointInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }

  public static Offset<ChatpointInfoDatas> EndChatpointInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ChatpointInfoDatas>(o);
  }
  public static void FinishChatpointInfoDatasBuffer(FlatBufferBuilder builder, Offset<ChatpointInfoDatas> offset) { builder.Finish(offset.Value); }
}
}
