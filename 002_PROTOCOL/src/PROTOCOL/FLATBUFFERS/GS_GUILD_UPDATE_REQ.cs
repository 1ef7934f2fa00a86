namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

public sealed class GS_GUILD_UPDATE_REQ : Table {
  public static GS_GUILD_UPDATE_REQ GetRootAsGS_GUILD_UPDATE_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_UPDATE_REQ(_bb, new GS_GUILD_UPDATE_REQ()); }
  public static GS_GUILD_UPDATE_REQ GetRootAsGS_GUILD_UPDATE_REQ(ByteBuffer _bb, GS_GUILD_UPDATE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_UPDATE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public sbyte IsNameChange { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public sbyte IsNickNameChange { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public sbyte IsFlagChange { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public byte GetGuildName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int GuildNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGuildNameBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(10); }
#endif
  public byte GetGuildNickName(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int GuildNickNameLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGuildNickNameBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(12); }
#endif
  public byte GetGuildMessage(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int GuildMessageLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGuildMessageBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetGuildMessageBytes() { return __vector_as_arraysegment(14); }
#endif
  public sbyte IsRecruit { get { int o = __offset(16); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public byte GetRecruitMessage(int j) { int o = __offset(18); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int RecruitMessageLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetRecruitMessageBytes() { return __vector_as_span(18); }
#else
  public ArraySegment<byte>? GetRecruitMessageBytes() { return __vector_as_arraysegment(18); }
#endif
  public short LanguageID { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public GUILDFLAG FlagInfo { get { return GetFlagInfo(new GUILDFLAG()); } }
  public GUILDFLAG GetFlagInfo(GUILDFLAG obj) { int o = __offset(22); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_GUILD_UPDATE_REQ> CreateGS_GUILD_UPDATE_REQ(FlatBufferBuilder builder,
      sbyte IsNameChange = 0,
      sbyte IsNickNameChange = 0,
      sbyte IsFlagChange = 0,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      VectorOffset GuildMessageOffset = default(VectorOffset),
      sbyte isRecruit = 0,
      VectorOffset RecruitMessageOffset = default(VectorOffset),
      short LanguageID = 0,
      Offset<GUILDFLAG> FlagInfoOffset = default(Offset<GUILDFLAG>)) {
    builder.StartObject(10);
    GS_GUILD_UPDATE_REQ.AddFlagInfo(builder, FlagInfoOffset);
    GS_GUILD_UPDATE_REQ.AddRecruitMessage(builder, RecruitMessageOffset);
    GS_GUILD_UPDATE_REQ.AddGuildMessage(builder, GuildMessageOffset);
    GS_GUILD_UPDATE_REQ.AddGuildNickName(builder, GuildNickNameOffset);
    GS_GUILD_UPDATE_REQ.AddGuildName(builder, GuildNameOffset);
    GS_GUILD_UPDATE_REQ.AddLanguageID(builder, LanguageID);
    GS_GUILD_UPDATE_REQ.AddIsRecruit(builder, isRecruit);
    GS_GUILD_UPDATE_REQ.AddIsFlagChange(builder, IsFlagChange);
    GS_GUILD_UPDATE_REQ.AddIsNickNameChange(builder, IsNickNameChange);
    GS_GUILD_UPDATE_REQ.AddIsNameChange(builder, IsNameChange);
    return GS_GUILD_UPDATE_REQ.EndGS_GUILD_UPDATE_REQ(builder);
  }

  public static void StartGS_GUILD_UPDATE_REQ(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddIsNameChange(FlatBufferBuilder builder, sbyte IsNameChange) { builder.AddSbyte(0, IsNameChange, 0); }
  public static void AddIsNickNameChange(FlatBufferBuilder builder, sbyte IsNickNameChange) { builder.AddSbyte(1, IsNickNameChange, 0); }
  public static void AddIsFlagChange(FlatBufferBuilder builder, sbyte IsFlagChange) { builder.AddSbyte(2, IsFlagChange, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(3, GuildNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(4, GuildNickNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddGuildMessage(FlatBufferBuilder builder, VectorOffset GuildMessageOffset) { builder.AddOffset(5, GuildMessageOffset.Value, 0); }
  public static VectorOffset CreateGuildMessageVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildMessageVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddIsRecruit(FlatBufferBuilder builder, sbyte isRecruit) { builder.AddSbyte(6, isRecruit, 0); }
  public static void AddRecruitMessage(FlatBufferBuilder builder, VectorOffset RecruitMessageOffset) { builder.AddOffset(7, RecruitMessageOffset.Value, 0); }
  public static VectorOffset CreateRecruitMessageVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartRecruitMessageVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddLanguageID(FlatBufferBuilder builder, short LanguageID) { builder.AddShort(8, LanguageID, 0); }
  public static void AddFlagInfo(FlatBufferBuilder builder, Offset<GUILDFLAG> FlagInfoOffset) { builder.AddOffset(9, FlagInfoOffset.Value, 0); }
  public static Offset<GS_GUILD_UPDATE_REQ> EndGS_GUILD_UPDATE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_UPDATE_REQ>(o);
  }
  public static void FinishGS_GUILD_UPDATE_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_UPDATE_REQ> offset) { builder.Finish(offset.Value); }
};


}
