// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class CHATROOMMEMBER : Table {
  public static CHATROOMMEMBER GetRootAsCHATROOMMEMBER(ByteBuffer _bb) { return GetRootAsCHATROOMMEMBER(_bb, new CHATROOMMEMBER()); }
  public static CHATROOMMEMBER GetRootAsCHATROOMMEMBER(ByteBuffer _bb, CHATROOMMEMBER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CHATROOMMEMBER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int UserID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetGuildName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(6); }
  public int Lordname_Length { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public int GetLordname_(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetLordname_Bytes() { return __vector_as_arraysegment(8); }
  public int LordImgId { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int LordNameLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetLordName(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(12); }

  public static Offset<CHATROOMMEMBER> CreateCHATROOMMEMBER(FlatBufferBuilder builder,
      int UserID = 0,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset Lordname_Offset = default(VectorOffset),
      int LordImgId = 0,
      VectorOffset LordNameOffset = default(VectorOffset)) {
    builder.StartObject(5);
    CHATROOMMEMBER.AddLordName(builder, LordNameOffset);
    CHATROOMMEMBER.AddLordImgId(builder, LordImgId);
    CHATROOMMEMBER.AddLordname_(builder, Lordname_Offset);
    CHATROOMMEMBER.AddGuildName(builder, GuildNameOffset);
    CHATROOMMEMBER.AddUserID(builder, UserID);
    return CHATROOMMEMBER.EndCHATROOMMEMBER(builder);
  }

  public static void StartCHATROOMMEMBER(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddUserID(FlatBufferBuilder builder, int UserID) { builder.AddInt(0, UserID, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(1, GuildNameOffset.Value, 0); }
  public static void AddLordname_(FlatBufferBuilder builder, VectorOffset Lordname_Offset) { builder.AddOffset(2, Lordname_Offset.Value, 0); }
  public static void AddLordImgId(FlatBufferBuilder builder, int LordImgId) { builder.AddInt(3, LordImgId, 0); }
  public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(4, LordNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateLordname_Vector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartLordname_Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<CHATROOMMEMBER> EndCHATROOMMEMBER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CHATROOMMEMBER>(o);
  }
};


}
