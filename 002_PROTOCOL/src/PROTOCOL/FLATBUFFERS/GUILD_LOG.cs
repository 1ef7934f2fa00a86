namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GUILD_LOG : Table {
  public static GUILD_LOG GetRootAsGUILD_LOG(ByteBuffer _bb) { return GetRootAsGUILD_LOG(_bb, new GUILD_LOG()); }
  public static GUILD_LOG GetRootAsGUILD_LOG(ByteBuffer _bb, GUILD_LOG obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_LOG __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long LogID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GuildID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GuildLogType { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long ServerTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Param1 { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Param2 { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Param3 { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte GetCharParam1(int j) { int o = __offset(18); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int CharParam1Length { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetCharParam1Bytes() { return __vector_as_span(18); }
#else
  public ArraySegment<byte>? GetCharParam1Bytes() { return __vector_as_arraysegment(18); }
#endif
  public byte GetCharParam2(int j) { int o = __offset(20); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int CharParam2Length { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetCharParam2Bytes() { return __vector_as_span(20); }
#else
  public ArraySegment<byte>? GetCharParam2Bytes() { return __vector_as_arraysegment(20); }
#endif

  public static Offset<GUILD_LOG> CreateGUILD_LOG(FlatBufferBuilder builder,
      long LogID = 0,
      long GuildID = 0,
      byte GuildLogType = 0,
      long ServerTime = 0,
      int Param1 = 0,
      int Param2 = 0,
      int Param3 = 0,
      VectorOffset CharParam1Offset = default(VectorOffset),
      VectorOffset CharParam2Offset = default(VectorOffset)) {
    builder.StartObject(9);
    GUILD_LOG.AddServerTime(builder, ServerTime);
    GUILD_LOG.AddGuildID(builder, GuildID);
    GUILD_LOG.AddLogID(builder, LogID);
    GUILD_LOG.AddCharParam2(builder, CharParam2Offset);
    GUILD_LOG.AddCharParam1(builder, CharParam1Offset);
    GUILD_LOG.AddParam3(builder, Param3);
    GUILD_LOG.AddParam2(builder, Param2);
    GUILD_LOG.AddParam1(builder, Param1);
    GUILD_LOG.AddGuildLogType(builder, GuildLogType);
    return GUILD_LOG.EndGUILD_LOG(builder);
  }

  public static void StartGUILD_LOG(FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddLogID(FlatBufferBuilder builder, long LogID) { builder.AddLong(0, LogID, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(1, GuildID, 0); }
  public static void AddGuildLogType(FlatBufferBuilder builder, byte GuildLogType) { builder.AddByte(2, GuildLogType, 0); }
  public static void AddServerTime(FlatBufferBuilder builder, long ServerTime) { builder.AddLong(3, ServerTime, 0); }
  public static void AddParam1(FlatBufferBuilder builder, int Param1) { builder.AddInt(4, Param1, 0); }
  public static void AddParam2(FlatBufferBuilder builder, int Param2) { builder.AddInt(5, Param2, 0); }
  public static void AddParam3(FlatBufferBuilder builder, int Param3) { builder.AddInt(6, Param3, 0); }
  public static void AddCharParam1(FlatBufferBuilder builder, VectorOffset CharParam1Offset) { builder.AddOffset(7, CharParam1Offset.Value, 0); }
  public static VectorOffset CreateCharParam1Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartCharParam1Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddCharParam2(FlatBufferBuilder builder, VectorOffset CharParam2Offset) { builder.AddOffset(8, CharParam2Offset.Value, 0); }
  public static VectorOffset CreateCharParam2Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartCharParam2Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GUILD_LOG> EndGUILD_LOG(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_LOG>(o);
  }
}


}
