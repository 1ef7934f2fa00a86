// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table of three fields: a long, a byte-vector title and an int. Readers can get the
/// title's length or its raw bytes, but there is no per-byte getter. Writers build the title vector
/// with CreateTitleVector before Create or Start, since a vector cannot be built while the table is
/// open. The three fields use vtable slots 4, 6 and 8.
/// </summary>
public sealed class CHATROOM_INITIAL : Table {
  public static CHATROOM_INITIAL GetRootAsCHATROOM_INITIAL(ByteBuffer _bb) { return GetRootAsCHATROOM_INITIAL(_bb, new CHATROOM_INITIAL()); }
  public static CHATROOM_INITIAL GetRootAsCHATROOM_INITIAL(ByteBuffer _bb, CHATROOM_INITIAL obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CHATROOM_INITIAL __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ChatRoomID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int TitleLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns null when no title was written. A title built from an empty array returns an empty
  /// segment instead.
  /// </summary>
  public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(6); }
  public int MemberCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<CHATROOM_INITIAL> CreateCHATROOM_INITIAL(FlatBufferBuilder builder,
      long ChatRoomID = 0,
      VectorOffset TitleOffset = default(VectorOffset),
      int MemberCount = 0) {
    // The long is added before the int and the title offset so the 8-byte value is placed with the
    // least padding.
    builder.StartObject(3);
    CHATROOM_INITIAL.AddChatRoomID(builder, ChatRoomID);
    CHATROOM_INITIAL.AddMemberCount(builder, MemberCount);
    CHATROOM_INITIAL.AddTitle(builder, TitleOffset);
    return CHATROOM_INITIAL.EndCHATROOM_INITIAL(builder);
  }

  public static void StartCHATROOM_INITIAL(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddChatRoomID(FlatBufferBuilder builder, long ChatRoomID) { builder.AddLong(0, ChatRoomID, 0); }
  public static void AddTitle(FlatBufferBuilder builder, VectorOffset TitleOffset) { builder.AddOffset(1, TitleOffset.Value, 0); }
  public static void AddMemberCount(FlatBufferBuilder builder, int MemberCount) { builder.AddInt(2, MemberCount, 0); }
  /// <summary>
  /// Adds the bytes in reverse because the builder writes back to front. This is the only way to
  /// build the title, since no Start helper exists for it.
  /// </summary>
  public static VectorOffset CreateTitleVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static Offset<CHATROOM_INITIAL> EndCHATROOM_INITIAL(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CHATROOM_INITIAL>(o);
  }
};


}
