namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class RANKINGINFO : Table {
  public static RANKINGINFO GetRootAsRANKINGINFO(ByteBuffer _bb) { return GetRootAsRANKINGINFO(_bb, new RANKINGINFO()); }
  public static RANKINGINFO GetRootAsRANKINGINFO(ByteBuffer _bb, RANKINGINFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RANKINGINFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetGuildNickName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int GuildNickNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGuildNickNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public long UserID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int NameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(10); }
#endif
  public short ImageID { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int MyRanking { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Value { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short FlagSymbolID { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<RANKINGINFO> CreateRANKINGINFO(FlatBufferBuilder builder,
      long GuildID = 0,
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      long UserID = 0,
      VectorOffset NameOffset = default(VectorOffset),
      short ImageID = 0,
      int MyRanking = 0,
      long Value = 0,
      short FlagSymbolID = 0) {
    builder.StartObject(8);
    RANKINGINFO.AddValue(builder, Value);
    RANKINGINFO.AddUserID(builder, UserID);
    RANKINGINFO.AddGuildID(builder, GuildID);
    RANKINGINFO.AddMyRanking(builder, MyRanking);
    RANKINGINFO.AddName(builder, NameOffset);
    RANKINGINFO.AddGuildNickName(builder, GuildNickNameOffset);
    RANKINGINFO.AddFlagSymbolID(builder, FlagSymbolID);
    RANKINGINFO.AddImageID(builder, ImageID);
    return RANKINGINFO.EndRANKINGINFO(builder);
  }

  public static void StartRANKINGINFO(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, (long)GuildID, (long)0); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(1, GuildNickNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(2, (long)UserID, (long)0); }
  public static void AddName(FlatBufferBuilder builder, VectorOffset NameOffset) { builder.AddOffset(3, NameOffset.Value, 0); }
  public static VectorOffset CreateNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddImageID(FlatBufferBuilder builder, short ImageID) { builder.AddShort(4, (short)ImageID, (short)0); }
  public static void AddMyRanking(FlatBufferBuilder builder, int MyRanking) { builder.AddInt(5, (int)MyRanking, (int)0); }
  public static void AddValue(FlatBufferBuilder builder, long Value) { builder.AddLong(6, (long)Value, (long)0); }
  public static void AddFlagSymbolID(FlatBufferBuilder builder, short FlagSymbolID) { builder.AddShort(7, (short)FlagSymbolID, (short)0); }
  public static Offset<RANKINGINFO> EndRANKINGINFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RANKINGINFO>(o);
  }
}


}
