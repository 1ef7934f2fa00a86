namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

public sealed class GS_GUILD_MEMBER_LEAVE_ACK : Table {
  public static GS_GUILD_MEMBER_LEAVE_ACK GetRootAsGS_GUILD_MEMBER_LEAVE_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_LEAVE_ACK(_bb, new GS_GUILD_MEMBER_LEAVE_ACK()); }
  public static GS_GUILD_MEMBER_LEAVE_ACK GetRootAsGS_GUILD_MEMBER_LEAVE_ACK(ByteBuffer _bb, GS_GUILD_MEMBER_LEAVE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_LEAVE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long PersonID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetCharName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int CharNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetCharNameBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetCharNameBytes() { return __vector_as_arraysegment(8); }
#endif
  public long UID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ASSET CurAsset { get { return GetCurAsset(new ASSET()); } }
  public ASSET GetCurAsset(ASSET obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_GUILD_MEMBER_LEAVE_ACK> CreateGS_GUILD_MEMBER_LEAVE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long PersonID = 0,
      VectorOffset CharNameOffset = default(VectorOffset),
      long UID = 0,
      Offset<ASSET> CurAssetOffset = default(Offset<ASSET>)) {
    builder.StartObject(5);
    GS_GUILD_MEMBER_LEAVE_ACK.AddUID(builder, UID);
    GS_GUILD_MEMBER_LEAVE_ACK.AddPersonID(builder, PersonID);
    GS_GUILD_MEMBER_LEAVE_ACK.AddCurAsset(builder, CurAssetOffset);
    GS_GUILD_MEMBER_LEAVE_ACK.AddCharName(builder, CharNameOffset);
    GS_GUILD_MEMBER_LEAVE_ACK.AddResult(builder, Result);
    return GS_GUILD_MEMBER_LEAVE_ACK.EndGS_GUILD_MEMBER_LEAVE_ACK(builder);
  }

  public static void StartGS_GUILD_MEMBER_LEAVE_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddPersonID(FlatBufferBuilder builder, long PersonID) { builder.AddLong(1, PersonID, 0); }
  public static void AddCharName(FlatBufferBuilder builder, VectorOffset CharNameOffset) { builder.AddOffset(2, CharNameOffset.Value, 0); }
  public static VectorOffset CreateCharNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartCharNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(3, UID, 0); }
  public static void AddCurAsset(FlatBufferBuilder builder, Offset<ASSET> CurAssetOffset) { builder.AddOffset(4, CurAssetOffset.Value, 0); }
  public static Offset<GS_GUILD_MEMBER_LEAVE_ACK> EndGS_GUILD_MEMBER_LEAVE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_LEAVE_ACK>(o);
  }
  public static void FinishGS_GUILD_MEMBER_LEAVE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_LEAVE_ACK> offset) { builder.Finish(offset.Value); }
};


}
