namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FLEET_SUPPORT_TROOP_GET_ACK : Table {
  public static GS_FLEET_SUPPORT_TROOP_GET_ACK GetRootAsGS_FLEET_SUPPORT_TROOP_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_FLEET_SUPPORT_TROOP_GET_ACK(_bb, new GS_FLEET_SUPPORT_TROOP_GET_ACK()); }
  public static GS_FLEET_SUPPORT_TROOP_GET_ACK GetRootAsGS_FLEET_SUPPORT_TROOP_GET_ACK(ByteBuffer _bb, GS_FLEET_SUPPORT_TROOP_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FLEET_SUPPORT_TROOP_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long RallyID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetGuildName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int GuildNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGuildNameBytes() { return __vector_as_span(8); }
#else
  public System.ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(8); }
#endif
  public byte GetGuildNickName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int GuildNickNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGuildNickNameBytes() { return __vector_as_span(10); }
#else
  public System.ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(10); }
#endif
  public TROOP_USER GetTroop(int j) { return GetTroop(new TROOP_USER(), j); }
  public TROOP_USER GetTroop(TROOP_USER obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int TroopLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public int MaxUserCount { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FLEET_SUPPORT_TROOP_GET_ACK> CreateGS_FLEET_SUPPORT_TROOP_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long RallyID = 0,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      VectorOffset TroopOffset = default(VectorOffset),
      int MaxUserCount = 0) {
    builder.StartObject(6);
    AddRallyID(builder, RallyID);
    AddMaxUserCount(builder, MaxUserCount);
    AddTroop(builder, TroopOffset);
    AddGuildNickName(builder, GuildNickNameOffset);
    AddGuildName(builder, GuildNameOffset);
    AddResult(builder, Result);
    return EndGS_FLEET_SUPPORT_TROOP_GET_ACK(builder);
  }

  public static void StartGS_FLEET_SUPPORT_TROOP_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(1, RallyID, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(2, GuildNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(3, GuildNickNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddTroop(FlatBufferBuilder builder, VectorOffset TroopOffset) { builder.AddOffset(4, TroopOffset.Value, 0); }
  public static VectorOffset CreateTroopVector(FlatBufferBuilder builder, Offset<TROOP_USER>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTroopVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddMaxUserCount(FlatBufferBuilder builder, int MaxUserCount) { builder.AddInt(5, MaxUserCount, 0); }
  public static Offset<GS_FLEET_SUPPORT_TROOP_GET_ACK> EndGS_FLEET_SUPPORT_TROOP_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FLEET_SUPPORT_TROOP_GET_ACK>(o);
  }
  public static void FinishGS_FLEET_SUPPORT_TROOP_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FLEET_SUPPORT_TROOP_GET_ACK> offset) { builder.Finish(offset.Value); }
};

}
