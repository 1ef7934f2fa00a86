// Auto Generated! Do not edit!

namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class GuildActiveskillInfoData : Table {
  public static GuildActiveskillInfoData GetRootAsGuildActiveskillInfoData(ByteBuffer _bb) { return GetRootAsGuildActiveskillInfoData(_bb, new GuildActiveskillInfoData()); }
  public static GuildActiveskillInfoData GetRootAsGuildActiveskillInfoData(ByteBuffer _bb, GuildActiveskillInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildActiveskillInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public long CoolTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public int Duration { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UsePoint { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Description { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetDescriptionBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetDescriptionBytes() { return __vector_as_arraysegment(14); }
#endif
  public int Order { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte Type { get { int o = __offset(18); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GuildActiveskillInfoData> CreateGuildActiveskillInfoData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset nameOffset = default(StringOffset),
      long coolTime = 0,
      int duration = 0,
      int usePoint = 0,
      StringOffset descriptionOffset = default(StringOffset),
      int order = 0,
      byte type = 0) {
    builder.StartObject(8);
    GuildActiveskillInfoData.AddCoolTime(builder, coolTime);
    GuildActiveskillInfoData.AddOrder(builder, order);
    GuildActiveskillInfoData.AddDescription(builder, descriptionOffset);
    GuildActiveskillInfoData.AddUsePoint(builder, usePoint);
    GuildActiveskillInfoData.AddDuration(builder, duration);
    GuildActiveskillInfoData.AddName(builder, nameOffset);
    GuildActiveskillInfoData.AddKind(builder, kind);
    GuildActiveskillInfoData.AddType(builder, type);
    return GuildActiveskillInfoData.EndGuildActiveskillInfoData(builder);
  }

  public static void StartGuildActiveskillInfoData(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  public static void AddCoolTime(FlatBufferBuilder builder, long coolTime) { builder.AddLong(2, coolTime, 0L); }
  public static void AddDuration(FlatBufferBuilder builder, int duration) { builder.AddInt(3, duration, 0); }
  public static void AddUsePoint(FlatBufferBuilder builder, int usePoint) { builder.AddInt(4, usePoint, 0); }
  public static void AddDescription(FlatBufferBuilder builder, StringOffset descriptionOffset) { builder.AddOffset(5, descriptionOffset.Value, 0); }
  public static void AddOrder(FlatBufferBuilder builder, int order) { builder.AddInt(6, order, 0); }
  public static void AddType(FlatBufferBuilder builder, byte type) { builder.AddByte(7, type, 0); }
  public static Offset<GuildActiveskillInfoData> EndGuildActiveskillInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildActiveskillInfoData>(o);
  }
};


}
