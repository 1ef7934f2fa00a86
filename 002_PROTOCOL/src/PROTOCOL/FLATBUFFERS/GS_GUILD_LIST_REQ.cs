// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read view over a table with five fields, stored in vtable slots 4 to 12: CurPage, the byte
/// vectors MasterName and GuildName, then Value3 and Value4. It holds only a buffer and a position,
/// so every getter reads straight from the bytes.
/// </summary>
public sealed class GS_GUILD_LIST_REQ : Table {
  public static GS_GUILD_LIST_REQ GetRootAsGS_GUILD_LIST_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_LIST_REQ(_bb, new GS_GUILD_LIST_REQ()); }
  /// <summary>
  /// The int at the buffer's Position is an offset to the table, counted from that same Position.
  /// For example, if Position is 0 and holds 12, the table starts at byte 12. Passing an existing
  /// obj lets a caller reuse one view across messages instead of allocating one.
  /// </summary>
  public static GS_GUILD_LIST_REQ GetRootAsGS_GUILD_LIST_REQ(ByteBuffer _bb, GS_GUILD_LIST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Nothing is checked here, so _i must be the start of a table inside _bb.
  /// </summary>
  public GS_GUILD_LIST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slot 4 is field 0. A missing field reads as 0, and so does a written 0, because the
  /// writer skips values equal to the default.
  /// </summary>
  public int CurPage { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MasterNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// j is not checked against MasterNameLength, so the caller must keep 0 &lt;= j &lt; length. If
  /// the vector is absent, the result is 0.
  /// </summary>
  public byte GetMasterName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns null when the field is absent. Otherwise it returns a segment over the stored bytes as
  /// they are, with no decoding.
  /// </summary>
  public ArraySegment<byte>? GetMasterNameBytes() { return __vector_as_arraysegment(6); }
  public int GuildNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetGuildName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(8); }
  /// <summary>
  /// Slot 10 is field 3, and slot 12 is field 4, which is Value4.
  /// </summary>
  public sbyte Value3 { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public sbyte Value4 { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_GUILD_LIST_REQ> CreateGS_GUILD_LIST_REQ(FlatBufferBuilder builder,
      int CurPage = 0,
      VectorOffset MasterNameOffset = default(VectorOffset),
      VectorOffset GuildNameOffset = default(VectorOffset),
      sbyte Value3 = 0,
      sbyte Value4 = 0) {
    // Every vector passed in must already be finished, because the builder cannot build a vector
    // while a table is open. The 4-byte values are added before the 1-byte ones, which keeps
    // padding small. Readers find each field by its slot number, not by this order.
    builder.StartObject(5);
    GS_GUILD_LIST_REQ.AddGuildName(builder, GuildNameOffset);
    GS_GUILD_LIST_REQ.AddMasterName(builder, MasterNameOffset);
    GS_GUILD_LIST_REQ.AddCurPage(builder, CurPage);
    GS_GUILD_LIST_REQ.AddValue4(builder, Value4);
    GS_GUILD_LIST_REQ.AddValue3(builder, Value3);
    return GS_GUILD_LIST_REQ.EndGS_GUILD_LIST_REQ(builder);
  }

  public static void StartGS_GUILD_LIST_REQ(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddCurPage(FlatBufferBuilder builder, int CurPage) { builder.AddInt(0, CurPage, 0); }
  public static void AddMasterName(FlatBufferBuilder builder, VectorOffset MasterNameOffset) { builder.AddOffset(1, MasterNameOffset.Value, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(2, GuildNameOffset.Value, 0); }
  public static void AddValue3(FlatBufferBuilder builder, sbyte Value3) { builder.AddSbyte(3, Value3, 0); }
  public static void AddValue4(FlatBufferBuilder builder, sbyte Value4) { builder.AddSbyte(4, Value4, 0); }
  /// <summary>
  /// Bytes are pushed from last to first because the builder writes from back to front, so data[0]
  /// ends up at the lowest address. An empty array gives a zero-length vector, which is not the
  /// same as an absent field.
  /// </summary>
  public static VectorOffset CreateMasterNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller adds numElems bytes in reverse order and then calls
  /// builder.EndVector.
  /// </summary>
  public static void StartMasterNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Closes the table opened by StartObject(5) and returns its offset, which can be used as a child
  /// or passed to builder.Finish as the root.
  /// </summary>
  public static Offset<GS_GUILD_LIST_REQ> EndGS_GUILD_LIST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_LIST_REQ>(o);
  }
};


}
