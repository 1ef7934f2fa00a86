/*
 * Carries a vector of CHATROOM_INITIAL tables in a one-field FlatBuffers message. Writers first
 * build every CHATROOM_INITIAL, then pack their offsets with CreateChatRoomsVector (or
 * StartChatRoomsVector, AddOffset calls and EndVector), and only after that start this table.
 * Readers loop from 0 to ChatRoomsLength - 1 and call GetChatRooms for each index.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_CHATROOM_LIST_NFY : Table {
  public GS_CHATROOM_LIST_NFY() {}
  public static GS_CHATROOM_LIST_NFY GetRootAsGS_CHATROOM_LIST_NFY(ByteBuffer _bb) { return GetRootAsGS_CHATROOM_LIST_NFY(_bb, new GS_CHATROOM_LIST_NFY()); }
  public static GS_CHATROOM_LIST_NFY GetRootAsGS_CHATROOM_LIST_NFY(ByteBuffer _bb, GS_CHATROOM_LIST_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHATROOM_LIST_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public CHATROOM_INITIAL GetChatRooms(int j) { return GetChatRooms(new CHATROOM_INITIAL(), j); }
  /// <summary>
  /// The vector stores 4-byte relative offsets. __vector(o) gives the address of the first element,
  /// j * 4 selects entry j, and __indirect follows that entry to its table. j must lie in
  /// 0..ChatRoomsLength - 1.
  /// </summary>
  public CHATROOM_INITIAL GetChatRooms(CHATROOM_INITIAL obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// An absent vector reports length 0, so a loop bounded by this value does nothing.
  /// </summary>
  public int ChatRoomsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_CHATROOM_LIST_NFY> CreateGS_CHATROOM_LIST_NFY(FlatBufferBuilder builder,
      VectorOffset ChatRoomsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_CHATROOM_LIST_NFY.AddChatRooms(builder, ChatRoomsOffset);
    return GS_CHATROOM_LIST_NFY.EndGS_CHATROOM_LIST_NFY(builder);
  }

  public static void StartGS_CHATROOM_LIST_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddChatRooms(FlatBufferBuilder builder, VectorOffset ChatRoomsOffset) { builder.AddOffset(0, ChatRoomsOffset.Value, 0); }
  /// <summary>
  /// The builder writes from back to front, so elements are added from last to first. For offsets
  /// {A, B, C} it adds C, B, A, and GetChatRooms(0) later returns A. Element size and alignment are
  /// both 4 bytes.
  /// </summary>
  public static VectorOffset CreateChatRoomsVector(FlatBufferBuilder builder, Offset<CHATROOM_INITIAL>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller must add exactly numElems offsets in reverse order and call
  /// EndVector before StartGS_CHATROOM_LIST_NFY.
  /// </summary>
  public static void StartChatRoomsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_CHATROOM_LIST_NFY> EndGS_CHATROOM_LIST_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHATROOM_LIST_NFY>(o);
  }
  public static void FinishGS_CHATROOM_LIST_NFYBuffer(FlatBufferBuilder builder, Offset<GS_CHATROOM_LIST_NFY> offset) { builder.Finish(offset.Value); }
};


}
