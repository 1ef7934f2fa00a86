/*
 * Reads and writes a FlatBuffers table with a result code, guild and user IDs, a byte vector
 * SendUserName and an sbyte State. Readers decode with
 * GetRootAsGS_GUILD_ATTENDANCETIME_REQUEST_ACK. They read the name either byte by byte with
 * GetSendUserName, up to SendUserNameLength, or as one segment with GetSendUserNameBytes. Writers
 * make the byte vector with CreateSendUserNameVector before calling the Create method or Start.
 * They finish with FinishGS_GUILD_ATTENDANCETIME_REQUEST_ACKBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_ATTENDANCETIME_REQUEST_ACK : Table {
  public static GS_GUILD_ATTENDANCETIME_REQUEST_ACK GetRootAsGS_GUILD_ATTENDANCETIME_REQUEST_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_ATTENDANCETIME_REQUEST_ACK(_bb, new GS_GUILD_ATTENDANCETIME_REQUEST_ACK()); }
  public static GS_GUILD_ATTENDANCETIME_REQUEST_ACK GetRootAsGS_GUILD_ATTENDANCETIME_REQUEST_ACK(ByteBuffer _bb, GS_GUILD_ATTENDANCETIME_REQUEST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_ATTENDANCETIME_REQUEST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long GuildID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public long UserID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Elements are one byte wide, so byte j sits j bytes after the vector start. j must stay below
  /// SendUserNameLength.
  /// </summary>
  public byte GetSendUserName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int SendUserNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the bytes as a segment of the underlying buffer, or null when the field is absent.
  /// Nothing here turns them into text.
  /// </summary>
  public ArraySegment<byte>? GetSendUserNameBytes() { return __vector_as_arraysegment(10); }
  public sbyte State { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_GUILD_ATTENDANCETIME_REQUEST_ACK> CreateGS_GUILD_ATTENDANCETIME_REQUEST_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long GuildID = 0,
      long UserID = 0,
      VectorOffset SendUserNameOffset = default(VectorOffset),
      sbyte State = 0) {
    // Fields go in by size: the two longs first, then the 4-byte vector offset and Result, then
    // the 1-byte State last, so padding stays small.
    builder.StartObject(5);
    GS_GUILD_ATTENDANCETIME_REQUEST_ACK.AddUserID(builder, UserID);
    GS_GUILD_ATTENDANCETIME_REQUEST_ACK.AddGuildID(builder, GuildID);
    GS_GUILD_ATTENDANCETIME_REQUEST_ACK.AddSendUserName(builder, SendUserNameOffset);
    GS_GUILD_ATTENDANCETIME_REQUEST_ACK.AddResult(builder, Result);
    GS_GUILD_ATTENDANCETIME_REQUEST_ACK.AddState(builder, State);
    return GS_GUILD_ATTENDANCETIME_REQUEST_ACK.EndGS_GUILD_ATTENDANCETIME_REQUEST_ACK(builder);
  }

  public static void StartGS_GUILD_ATTENDANCETIME_REQUEST_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(1, GuildID, 0L); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(2, UserID, 0L); }
  public static void AddSendUserName(FlatBufferBuilder builder, VectorOffset SendUserNameOffset) { builder.AddOffset(3, SendUserNameOffset.Value, 0); }
  /// <summary>
  /// Uses 1-byte elements and 1-byte alignment. Bytes are pushed in reverse because the builder
  /// grows downward, so data[0] reads back at index 0.
  /// </summary>
  public static VectorOffset CreateSendUserNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartSendUserNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddState(FlatBufferBuilder builder, sbyte State) { builder.AddSbyte(4, State, (sbyte)0); }
  public static Offset<GS_GUILD_ATTENDANCETIME_REQUEST_ACK> EndGS_GUILD_ATTENDANCETIME_REQUEST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_ATTENDANCETIME_REQUEST_ACK>(o);
  }
  public static void FinishGS_GUILD_ATTENDANCETIME_REQUEST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_ATTENDANCETIME_REQUEST_ACK> offset) { builder.Finish(offset.Value); }
};


}
