using System;
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_ACCOUNTLINK_GET_ACK : Table {
  public GS_ACCOUNTLINK_GET_ACK() {}
  public static GS_ACCOUNTLINK_GET_ACK GetRootAsGS_ACCOUNTLINK_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_ACCOUNTLINK_GET_ACK(_bb, new GS_ACCOUNTLINK_GET_ACK()); }
  public static GS_ACCOUNTLINK_GET_ACK GetRootAsGS_ACCOUNTLINK_GET_ACK(ByteBuffer _bb, GS_ACCOUNTLINK_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ACCOUNTLINK_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ID1UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetID1LordName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ID1LordNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetID1LordNameBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetID1LordNameBytes() { return __vector_as_arraysegment(8); }
#endif
  public int ID1ServerID { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ID1Gold { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short ID1CastleLevel { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long ID2UserID { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetID2LordName(int j) { int o = __offset(18); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ID2LordNameLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetID2LordNameBytes() { return __vector_as_span(18); }
#else
  public ArraySegment<byte>? GetID2LordNameBytes() { return __vector_as_arraysegment(18); }
#endif
  public int ID2ServerID { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ID2Gold { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short ID2CastleLevel { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_ACCOUNTLINK_GET_ACK> CreateGS_ACCOUNTLINK_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long ID1_UserID = 0,
      VectorOffset ID1_LordNameOffset = default(VectorOffset),
      int ID1_ServerID = 0,
      long ID1_Gold = 0,
      short ID1_CastleLevel = 0,
      long ID2_UserID = 0,
      VectorOffset ID2_LordNameOffset = default(VectorOffset),
      int ID2_ServerID = 0,
      long ID2_Gold = 0,
      short ID2_CastleLevel = 0) {
    builder.StartObject(11);
    GS_ACCOUNTLINK_GET_ACK.AddID2Gold(builder, ID2_Gold);
    GS_ACCOUNTLINK_GET_ACK.AddID2UserID(builder, ID2_UserID);
    GS_ACCOUNTLINK_GET_ACK.AddID1Gold(builder, ID1_Gold);
    GS_ACCOUNTLINK_GET_ACK.AddID1UserID(builder, ID1_UserID);
    GS_ACCOUNTLINK_GET_ACK.AddID2ServerID(builder, ID2_ServerID);
    GS_ACCOUNTLINK_GET_ACK.AddID2LordName(builder, ID2_LordNameOffset);
    GS_ACCOUNTLINK_GET_ACK.AddID1ServerID(builder, ID1_ServerID);
    GS_ACCOUNTLINK_GET_ACK.AddID1LordName(builder, ID1_LordNameOffset);
    GS_ACCOUNTLINK_GET_ACK.AddResult(builder, Result);
    GS_ACCOUNTLINK_GET_ACK.AddID2CastleLevel(builder, ID2_CastleLevel);
    GS_ACCOUNTLINK_GET_ACK.AddID1CastleLevel(builder, ID1_CastleLevel);
    return GS_ACCOUNTLINK_GET_ACK.EndGS_ACCOUNTLINK_GET_ACK(builder);
  }

  public static void StartGS_ACCOUNTLINK_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddID1UserID(FlatBufferBuilder builder, long ID1UserID) { builder.AddLong(1, ID1UserID, 0); }
  public static void AddID1LordName(FlatBufferBuilder builder, VectorOffset ID1LordNameOffset) { builder.AddOffset(2, ID1LordNameOffset.Value, 0); }
  public static VectorOffset CreateID1LordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartID1LordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddID1ServerID(FlatBufferBuilder builder, int ID1ServerID) { builder.AddInt(3, ID1ServerID, 0); }
  public static void AddID1Gold(FlatBufferBuilder builder, long ID1Gold) { builder.AddLong(4, ID1Gold, 0); }
  public static void AddID1CastleLevel(FlatBufferBuilder builder, short ID1CastleLevel) { builder.AddShort(5, ID1CastleLevel, 0); }
  public static void AddID2UserID(FlatBufferBuilder builder, long ID2UserID) { builder.AddLong(6, ID2UserID, 0); }
  public static void AddID2LordName(FlatBufferBuilder builder, VectorOffset ID2LordNameOffset) { builder.AddOffset(7, ID2LordNameOffset.Value, 0); }
  public static VectorOffset CreateID2LordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartID2LordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddID2ServerID(FlatBufferBuilder builder, int ID2ServerID) { builder.AddInt(8, ID2ServerID, 0); }
  public static void AddID2Gold(FlatBufferBuilder builder, long ID2Gold) { builder.AddLong(9, ID2Gold, 0); }
  public static void AddID2CastleLevel(FlatBufferBuilder builder, short ID2CastleLevel) { builder.AddShort(10, ID2CastleLevel, 0); }
  public static Offset<GS_ACCOUNTLINK_GET_ACK> EndGS_ACCOUNTLINK_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ACCOUNTLINK_GET_ACK>(o);
  }
  public static void FinishGS_ACCOUNTLINK_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ACCOUNTLINK_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
