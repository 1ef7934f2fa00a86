// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a request table with a short CurPage at id 0, an int Value1 at id 1 and an int
/// vector Value2 at id 2, each reading as 0, length 0 or null when absent. No Finish helper is
/// defined here, so builder.Finish takes the offset from CreateGS_GUILD_INVITE_USER_LIST_REQ
/// directly.
/// </summary>
public sealed class GS_GUILD_INVITE_USER_LIST_REQ : Table {
  public static GS_GUILD_INVITE_USER_LIST_REQ GetRootAsGS_GUILD_INVITE_USER_LIST_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_INVITE_USER_LIST_REQ(_bb, new GS_GUILD_INVITE_USER_LIST_REQ()); }
  public static GS_GUILD_INVITE_USER_LIST_REQ GetRootAsGS_GUILD_INVITE_USER_LIST_REQ(ByteBuffer _bb, GS_GUILD_INVITE_USER_LIST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_INVITE_USER_LIST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short CurPage { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Value1 { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value2Length { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Element j is the 4-byte int at j × 4 past the vector start; j must lie in 0..Value2Length-1.
  /// </summary>
  public int GetValue2(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Raw little-endian bytes of the vector, 4 per element, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetValue2Bytes() { return __vector_as_arraysegment(8); }

  public static Offset<GS_GUILD_INVITE_USER_LIST_REQ> CreateGS_GUILD_INVITE_USER_LIST_REQ(FlatBufferBuilder builder,
      short CurPage = 0,
      int Value1 = 0,
      VectorOffset Value2Offset = default(VectorOffset)) {
    // Value2 must already be built; the offset and the int go in before the 2-byte short to keep
    // the wider fields aligned.
    builder.StartObject(3);
    GS_GUILD_INVITE_USER_LIST_REQ.AddValue2(builder, Value2Offset);
    GS_GUILD_INVITE_USER_LIST_REQ.AddValue1(builder, Value1);
    GS_GUILD_INVITE_USER_LIST_REQ.AddCurPage(builder, CurPage);
    return GS_GUILD_INVITE_USER_LIST_REQ.EndGS_GUILD_INVITE_USER_LIST_REQ(builder);
  }

  public static void StartGS_GUILD_INVITE_USER_LIST_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddCurPage(FlatBufferBuilder builder, short CurPage) { builder.AddShort(0, CurPage, 0); }
  public static void AddValue1(FlatBufferBuilder builder, int Value1) { builder.AddInt(1, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, VectorOffset Value2Offset) { builder.AddOffset(2, Value2Offset.Value, 0); }
  /// <summary>
  /// Ints are added last to first so that data[0] reads back as element 0; an empty array still
  /// writes a zero-length vector, which GetValue2Bytes returns as an empty segment rather than
  /// null.
  /// </summary>
  public static VectorOffset CreateValue2Vector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartValue2Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_INVITE_USER_LIST_REQ> EndGS_GUILD_INVITE_USER_LIST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_INVITE_USER_LIST_REQ>(o);
  }
};


}
