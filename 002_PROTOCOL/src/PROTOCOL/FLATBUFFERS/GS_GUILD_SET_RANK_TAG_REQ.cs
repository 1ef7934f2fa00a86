// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read view over eleven fields. GUILDID, a long, is at slot 4. The five int vectors
/// VectoroffsetRank1 to VectoroffsetRank5 are at slots 6 to 14. The five byte vectors RankTag1 to
/// RankTag5 are at slots 16 to 24. The groups are numbered in parallel, but nothing in this table
/// ties a rank vector to its tag vector or makes their lengths match.
/// </summary>
public sealed class GS_GUILD_SET_RANK_TAG_REQ : Table {
  public static GS_GUILD_SET_RANK_TAG_REQ GetRootAsGS_GUILD_SET_RANK_TAG_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_SET_RANK_TAG_REQ(_bb, new GS_GUILD_SET_RANK_TAG_REQ()); }
  /// <summary>
  /// The int at Position is an offset from Position to the table. The optional obj lets a caller
  /// reuse one view.
  /// </summary>
  public static GS_GUILD_SET_RANK_TAG_REQ GetRootAsGS_GUILD_SET_RANK_TAG_REQ(ByteBuffer _bb, GS_GUILD_SET_RANK_TAG_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_SET_RANK_TAG_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// GetLong reads 8 bytes at the field's position. An absent field reads as 0.
  /// </summary>
  public long GUILDID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// This is an element count, not a byte count. For example, three ints give a length of 3 and 12
  /// bytes of data.
  /// </summary>
  public int VectoroffsetRank1Length { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Element j sits at the vector start plus j*4, so j=2 is 8 bytes in. j is not checked against
  /// the length, and an absent vector yields 0.
  /// </summary>
  public int GetVectoroffsetRank1(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns the raw int data as bytes, four per element, so a 3-element vector gives a 12-byte
  /// segment. It returns null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetVectoroffsetRank1Bytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// Rank2 through Rank5 repeat the Rank1 pattern at slots 8, 10, 12 and 14, which are fields 2 to
  /// 5.
  /// </summary>
  public int VectoroffsetRank2Length { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public int GetVectoroffsetRank2(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetVectoroffsetRank2Bytes() { return __vector_as_arraysegment(8); }
  public int VectoroffsetRank3Length { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public int GetVectoroffsetRank3(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetVectoroffsetRank3Bytes() { return __vector_as_arraysegment(10); }
  public int VectoroffsetRank4Length { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public int GetVectoroffsetRank4(int j) { int o = __offset(12); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetVectoroffsetRank4Bytes() { return __vector_as_arraysegment(12); }
  public int VectoroffsetRank5Length { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public int GetVectoroffsetRank5(int j) { int o = __offset(14); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetVectoroffsetRank5Bytes() { return __vector_as_arraysegment(14); }
  /// <summary>
  /// RankTag1 is at slot 16, which is field (16-4)/2 = 6. Its elements are single bytes, returned
  /// as stored.
  /// </summary>
  public int RankTag1Length { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Byte j is at the vector start plus j. It is unchecked against RankTag1Length and returns 0
  /// when the vector is absent.
  /// </summary>
  public byte GetRankTag1(int j) { int o = __offset(16); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetRankTag1Bytes() { return __vector_as_arraysegment(16); }
  /// <summary>
  /// RankTag2 through RankTag5 follow at slots 18 to 24, which are fields 7 to 10.
  /// </summary>
  public int RankTag2Length { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetRankTag2(int j) { int o = __offset(18); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetRankTag2Bytes() { return __vector_as_arraysegment(18); }
  public int RankTag3Length { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetRankTag3(int j) { int o = __offset(20); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetRankTag3Bytes() { return __vector_as_arraysegment(20); }
  public int RankTag4Length { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetRankTag4(int j) { int o = __offset(22); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetRankTag4Bytes() { return __vector_as_arraysegment(22); }
  public int RankTag5Length { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetRankTag5(int j) { int o = __offset(24); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetRankTag5Bytes() { return __vector_as_arraysegment(24); }

  /// <summary>
  /// Every argument is optional. A zero GUILDID or a default VectorOffset leaves that field out of
  /// the table.
  /// </summary>
  public static Offset<GS_GUILD_SET_RANK_TAG_REQ> CreateGS_GUILD_SET_RANK_TAG_REQ(FlatBufferBuilder builder,
      long GUILDID = 0,
      VectorOffset VectoroffsetRank1Offset = default(VectorOffset),
      VectorOffset VectoroffsetRank2Offset = default(VectorOffset),
      VectorOffset VectoroffsetRank3Offset = default(VectorOffset),
      VectorOffset VectoroffsetRank4Offset = default(VectorOffset),
      VectorOffset VectoroffsetRank5Offset = default(VectorOffset),
      VectorOffset RankTag1Offset = default(VectorOffset),
      VectorOffset RankTag2Offset = default(VectorOffset),
      VectorOffset RankTag3Offset = default(VectorOffset),
      VectorOffset RankTag4Offset = default(VectorOffset),
      VectorOffset RankTag5Offset = default(VectorOffset)) {
    // Reserves vtable slots 0 to 10. The count must cover the highest slot used, 10 for RankTag5,
    // or that AddOffset falls outside the table.
    builder.StartObject(11);
    // The 8-byte long goes in first, ahead of the 4-byte offsets, so it needs no padding between
    // fields. The order of the offsets after it does not change where readers look.
    GS_GUILD_SET_RANK_TAG_REQ.AddGUILDID(builder, GUILDID);
    GS_GUILD_SET_RANK_TAG_REQ.AddRankTag5(builder, RankTag5Offset);
    GS_GUILD_SET_RANK_TAG_REQ.AddRankTag4(builder, RankTag4Offset);
    GS_GUILD_SET_RANK_TAG_REQ.AddRankTag3(builder, RankTag3Offset);
    GS_GUILD_SET_RANK_TAG_REQ.AddRankTag2(builder, RankTag2Offset);
    GS_GUILD_SET_RANK_TAG_REQ.AddRankTag1(builder, RankTag1Offset);
    GS_GUILD_SET_RANK_TAG_REQ.AddVectoroffsetRank5(builder, VectoroffsetRank5Offset);
    GS_GUILD_SET_RANK_TAG_REQ.AddVectoroffsetRank4(builder, VectoroffsetRank4Offset);
    GS_GUILD_SET_RANK_TAG_REQ.AddVectoroffsetRank3(builder, VectoroffsetRank3Offset);
    GS_GUILD_SET_RANK_TAG_REQ.AddVectoroffsetRank2(builder, VectoroffsetRank2Offset);
    GS_GUILD_SET_RANK_TAG_REQ.AddVectoroffsetRank1(builder, VectoroffsetRank1Offset);
    return GS_GUILD_SET_RANK_TAG_REQ.EndGS_GUILD_SET_RANK_TAG_REQ(builder);
  }

  public static void StartGS_GUILD_SET_RANK_TAG_REQ(FlatBufferBuilder builder) { builder.StartObject(11); }
  /// <summary>
  /// Because the default is 0, a GUILDID of 0 is not stored. It still reads back as 0 through the
  /// missing slot, so a reader cannot tell it apart from an unset value.
  /// </summary>
  public static void AddGUILDID(FlatBufferBuilder builder, long GUILDID) { builder.AddLong(0, GUILDID, 0); }
  /// <summary>
  /// A default VectorOffset has Value 0, which matches the default, so the field is omitted and the
  /// reader sees length 0.
  /// </summary>
  public static void AddVectoroffsetRank1(FlatBufferBuilder builder, VectorOffset VectoroffsetRank1Offset) { builder.AddOffset(1, VectoroffsetRank1Offset.Value, 0); }
  public static void AddVectoroffsetRank2(FlatBufferBuilder builder, VectorOffset VectoroffsetRank2Offset) { builder.AddOffset(2, VectoroffsetRank2Offset.Value, 0); }
  public static void AddVectoroffsetRank3(FlatBufferBuilder builder, VectorOffset VectoroffsetRank3Offset) { builder.AddOffset(3, VectoroffsetRank3Offset.Value, 0); }
  public static void AddVectoroffsetRank4(FlatBufferBuilder builder, VectorOffset VectoroffsetRank4Offset) { builder.AddOffset(4, VectoroffsetRank4Offset.Value, 0); }
  public static void AddVectoroffsetRank5(FlatBufferBuilder builder, VectorOffset VectoroffsetRank5Offset) { builder.AddOffset(5, VectoroffsetRank5Offset.Value, 0); }
  /// <summary>
  /// The tag slots 6 to 10 come after the five rank slots. Renumbering any Add method moves its
  /// vtable offset, and the getters above would have to move with it.
  /// </summary>
  public static void AddRankTag1(FlatBufferBuilder builder, VectorOffset RankTag1Offset) { builder.AddOffset(6, RankTag1Offset.Value, 0); }
  public static void AddRankTag2(FlatBufferBuilder builder, VectorOffset RankTag2Offset) { builder.AddOffset(7, RankTag2Offset.Value, 0); }
  public static void AddRankTag3(FlatBufferBuilder builder, VectorOffset RankTag3Offset) { builder.AddOffset(8, RankTag3Offset.Value, 0); }
  public static void AddRankTag4(FlatBufferBuilder builder, VectorOffset RankTag4Offset) { builder.AddOffset(9, RankTag4Offset.Value, 0); }
  public static void AddRankTag5(FlatBufferBuilder builder, VectorOffset RankTag5Offset) { builder.AddOffset(10, RankTag5Offset.Value, 0); }
  /// <summary>
  /// StartVector takes the element size 4, the count and an alignment of 4. Ints are pushed in
  /// reverse so that data[0] reads as element 0. A null data throws at data.Length.
  /// </summary>
  public static VectorOffset CreateVectoroffsetRank1Vector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// This is the manual route: call it, add numElems ints in reverse, then call builder.EndVector.
  /// All of this must happen before StartGS_GUILD_SET_RANK_TAG_REQ.
  /// </summary>
  public static void StartVectoroffsetRank1Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateVectoroffsetRank2Vector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartVectoroffsetRank2Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateVectoroffsetRank3Vector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartVectoroffsetRank3Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateVectoroffsetRank4Vector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartVectoroffsetRank4Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateVectoroffsetRank5Vector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartVectoroffsetRank5Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Same as the int vectors, but with 1-byte elements and an alignment of 1. An empty array still
  /// produces a present, zero-length vector.
  /// </summary>
  public static VectorOffset CreateRankTag1Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartRankTag1Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateRankTag2Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartRankTag2Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateRankTag3Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartRankTag3Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateRankTag4Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartRankTag4Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateRankTag5Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartRankTag5Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Closes the eleven-slot table. To send it as the root, the caller passes the returned offset to
  /// builder.Finish.
  /// </summary>
  public static Offset<GS_GUILD_SET_RANK_TAG_REQ> EndGS_GUILD_SET_RANK_TAG_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_SET_RANK_TAG_REQ>(o);
  }
};


}
