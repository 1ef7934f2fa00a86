// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table for one member row: a long, an int, two byte vectors and an int vector.
/// Readers place it with GetRootAs, or through a parent table, and read each vector through a
/// Length property, a per-element getter and a raw byte segment. Writers must build every vector
/// with the Create or Start helpers before starting the table, because the builder cannot nest
/// objects. They then pass the returned VectorOffsets to Create or to the matching Add calls.
/// </summary>
public sealed class CHATROOMMEMBER : Table {
  public static CHATROOMMEMBER GetRootAsCHATROOMMEMBER(ByteBuffer _bb) { return GetRootAsCHATROOMMEMBER(_bb, new CHATROOMMEMBER()); }
  public static CHATROOMMEMBER GetRootAsCHATROOMMEMBER(ByteBuffer _bb, CHATROOMMEMBER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CHATROOMMEMBER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int GuildNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The element address is the vector's data start plus j times the 1-byte element size. j is not
  /// checked against GuildNameLength, so the caller must keep it below that length.
  /// </summary>
  public byte GetGuildName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns the vector's bytes as a segment over the underlying buffer, or null when the field is
  /// absent. That null separates an absent field from an empty vector.
  /// </summary>
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(6); }
  public int LordNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetLordName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(8); }
  public int LordImgId { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value4Length { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are 4 bytes wide, so j = 2 reads the int at data start plus 8. A missing field gives
  /// 0 for every j.
  /// </summary>
  public int GetValue4(int j) { int o = __offset(12); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetValue4Bytes() { return __vector_as_arraysegment(12); }

  public static Offset<CHATROOMMEMBER> CreateCHATROOMMEMBER(FlatBufferBuilder builder,
      long UserID = 0,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset LordNameOffset = default(VectorOffset),
      int LordImgId = 0,
      VectorOffset Value4Offset = default(VectorOffset)) {
    // The long goes first for alignment; the int and the three 4-byte vector offsets follow, and
    // they may come in any order. A default VectorOffset has Value 0, equal to the Add default, so
    // a vector that was not passed is never written and reads back with length 0.
    builder.StartObject(5);
    CHATROOMMEMBER.AddUserID(builder, UserID);
    CHATROOMMEMBER.AddValue4(builder, Value4Offset);
    CHATROOMMEMBER.AddLordImgId(builder, LordImgId);
    CHATROOMMEMBER.AddLordName(builder, LordNameOffset);
    CHATROOMMEMBER.AddGuildName(builder, GuildNameOffset);
    return CHATROOMMEMBER.EndCHATROOMMEMBER(builder);
  }

  public static void StartCHATROOMMEMBER(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(1, GuildNameOffset.Value, 0); }
  public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(2, LordNameOffset.Value, 0); }
  public static void AddLordImgId(FlatBufferBuilder builder, int LordImgId) { builder.AddInt(3, LordImgId, 0); }
  public static void AddValue4(FlatBufferBuilder builder, VectorOffset Value4Offset) { builder.AddOffset(4, Value4Offset.Value, 0); }
  /// <summary>
  /// The builder writes from the end of its buffer toward the front, so the bytes are added last to
  /// first. This leaves data[0] as element 0. An empty array still produces a valid vector of
  /// length 0, which differs from the field being absent.
  /// </summary>
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Only opens the vector. The caller must add exactly numElems bytes in reverse order and then
  /// call builder.EndVector() to get the offset; no helper here does that.
  /// </summary>
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateValue4Vector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartValue4Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CHATROOMMEMBER> EndCHATROOMMEMBER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CHATROOMMEMBER>(o);
  }
};


}
