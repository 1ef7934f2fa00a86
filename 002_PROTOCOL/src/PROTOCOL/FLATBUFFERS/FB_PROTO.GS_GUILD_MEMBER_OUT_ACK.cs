namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

public sealed class GS_GUILD_MEMBER_OUT_ACK : Table {
  public static GS_GUILD_MEMBER_OUT_ACK GetRootAsGS_GUILD_MEMBER_OUT_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_OUT_ACK(_bb, new GS_GUILD_MEMBER_OUT_ACK()); }
  public static GS_GUILD_MEMBER_OUT_ACK GetRootAsGS_GUILD_MEMBER_OUT_ACK(ByteBuffer _bb, GS_GUILD_MEMBER_OUT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_OUT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long OfficerID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TUserID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetCharName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int CharNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetCharNameBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetCharNameBytes() { return __vector_as_arraysegment(10); }
#endif
  public long UID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ASSET CurAsset { get { return GetCurAsset(new ASSET()); } }
  public ASSET GetCurAsset(ASSET obj) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public byte IsNotAlram { get { int o = __offset(16); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_GUILD_MEMBER_OUT_ACK> CreateGS_GUILD_MEMBER_OUT_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long OfficerID = 0,
      long TUserID = 0,
      VectorOffset CharNameOffset = default(VectorOffset),
      long UID = 0,
      Offset<ASSET> CurAssetOffset = default(Offset<ASSET>),
      byte IsNotAlram = 0) {
    builder.StartObject(7);
    GS_GUILD_MEMBER_OUT_ACK.AddUID(builder, UID);
    GS_GUILD_MEMBER_OUT_ACK.AddTUserID(builder, TUserID);
    GS_GUILD_MEMBER_OUT_ACK.AddOfficerID(builder, OfficerID);
    GS_GUILD_MEMBER_OUT_ACK.AddCurAsset(builder, CurAssetOffset);
    GS_GUILD_MEMBER_OUT_ACK.AddCharName(builder, CharNameOffset);
    GS_GUILD_MEMBER_OUT_ACK.AddResult(builder, Result);
    GS_GUILD_MEMBER_OUT_ACK.AddIsNotAlram(builder, IsNotAlram);
    return GS_GUILD_MEMBER_OUT_ACK.EndGS_GUILD_MEMBER_OUT_ACK(builder);
  }

  public static void StartGS_GUILD_MEMBER_OUT_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddOfficerID(FlatBufferBuilder builder, long OfficerID) { builder.AddLong(1, OfficerID, 0); }
  public static void AddTUserID(FlatBufferBuilder builder, long TUserID) { builder.AddLong(2, TUserID, 0); }
  public static void AddCharName(FlatBufferBuilder builder, VectorOffset CharNameOffset) { builder.AddOffset(3, CharNameOffset.Value, 0); }
  public static VectorOffset CreateCharNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartCharNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(4, UID, 0); }
  public static void AddCurAsset(FlatBufferBuilder builder, Offset<ASSET> CurAssetOffset) { builder.AddOffset(5, CurAssetOffset.Value, 0); }
  public static void AddIsNotAlram(FlatBufferBuilder builder, byte IsNotAlram) { builder.AddByte(6, IsNotAlram, 0); }
  public static Offset<GS_GUILD_MEMBER_OUT_ACK> EndGS_GUILD_MEMBER_OUT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_OUT_ACK>(o);
  }
  public static void FinishGS_GUILD_MEMBER_OUT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_OUT_ACK> offset) { builder.Finish(offset.Value); }
};


}
