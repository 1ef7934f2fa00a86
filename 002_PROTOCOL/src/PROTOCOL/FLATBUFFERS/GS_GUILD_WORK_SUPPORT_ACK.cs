namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

public sealed class GS_GUILD_WORK_SUPPORT_ACK : Table {
  public static GS_GUILD_WORK_SUPPORT_ACK GetRootAsGS_GUILD_WORK_SUPPORT_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_WORK_SUPPORT_ACK(_bb, new GS_GUILD_WORK_SUPPORT_ACK()); }
  public static GS_GUILD_WORK_SUPPORT_ACK GetRootAsGS_GUILD_WORK_SUPPORT_ACK(ByteBuffer _bb, GS_GUILD_WORK_SUPPORT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_WORK_SUPPORT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte AllSupport { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long UID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WorkOwnerUID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GuildID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WorkID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short TotalSupportCount { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short SupportUserImageID { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public byte GetProfilePath(int j) { int o = __offset(22); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ProfilePathLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetProfilePathBytes() { return __vector_as_span(22); }
#else
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(22); }
#endif

  public static Offset<GS_GUILD_WORK_SUPPORT_ACK> CreateGS_GUILD_WORK_SUPPORT_ACK(FlatBufferBuilder builder,
      int Result = 0,
      sbyte AllSupport = 0,
      long UID = 0,
      long WorkOwnerUID = 0,
      long GuildID = 0,
      long WorkID = 0,
      long CompleteTime = 0,
      short TotalSupportCount = 0,
      short SupportUserImageID = 0,
      VectorOffset ProfilePathOffset = default(VectorOffset)) {
    builder.StartObject(10);
    GS_GUILD_WORK_SUPPORT_ACK.AddCompleteTime(builder, CompleteTime);
    GS_GUILD_WORK_SUPPORT_ACK.AddWorkID(builder, WorkID);
    GS_GUILD_WORK_SUPPORT_ACK.AddGuildID(builder, GuildID);
    GS_GUILD_WORK_SUPPORT_ACK.AddWorkOwnerUID(builder, WorkOwnerUID);
    GS_GUILD_WORK_SUPPORT_ACK.AddUID(builder, UID);
    GS_GUILD_WORK_SUPPORT_ACK.AddProfilePath(builder, ProfilePathOffset);
    GS_GUILD_WORK_SUPPORT_ACK.AddResult(builder, Result);
    GS_GUILD_WORK_SUPPORT_ACK.AddSupportUserImageID(builder, SupportUserImageID);
    GS_GUILD_WORK_SUPPORT_ACK.AddTotalSupportCount(builder, TotalSupportCount);
    GS_GUILD_WORK_SUPPORT_ACK.AddAllSupport(builder, AllSupport);
    return GS_GUILD_WORK_SUPPORT_ACK.EndGS_GUILD_WORK_SUPPORT_ACK(builder);
  }

  public static void StartGS_GUILD_WORK_SUPPORT_ACK(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddAllSupport(FlatBufferBuilder builder, sbyte AllSupport) { builder.AddSbyte(1, AllSupport, 0); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(2, UID, 0); }
  public static void AddWorkOwnerUID(FlatBufferBuilder builder, long WorkOwnerUID) { builder.AddLong(3, WorkOwnerUID, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(4, GuildID, 0); }
  public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(5, WorkID, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(6, CompleteTime, 0); }
  public static void AddTotalSupportCount(FlatBufferBuilder builder, short TotalSupportCount) { builder.AddShort(7, TotalSupportCount, 0); }
  public static void AddSupportUserImageID(FlatBufferBuilder builder, short SupportUserImageID) { builder.AddShort(8, SupportUserImageID, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(9, ProfilePathOffset.Value, 0); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_GUILD_WORK_SUPPORT_ACK> EndGS_GUILD_WORK_SUPPORT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_WORK_SUPPORT_ACK>(o);
  }
  public static void FinishGS_GUILD_WORK_SUPPORT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_WORK_SUPPORT_ACK> offset) { builder.Finish(offset.Value); }
};


}
