namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_LORD_BASE_SET_ACK : Table {
  public static GS_LORD_BASE_SET_ACK GetRootAsGS_LORD_BASE_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_LORD_BASE_SET_ACK(_bb, new GS_LORD_BASE_SET_ACK()); }
  public static GS_LORD_BASE_SET_ACK GetRootAsGS_LORD_BASE_SET_ACK(ByteBuffer _bb, GS_LORD_BASE_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_BASE_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GoldCur { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int UseItemKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UseCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short ImageID { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public byte GetName(int j) { int o = __offset(16); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int NameLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { int o = __offset(16); return o != 0 ? __vector_as_span(o) : new Span<byte>(); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(16); }
#endif

  public static Offset<GS_LORD_BASE_SET_ACK> CreateGS_LORD_BASE_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0,
      long Gold_Cur = 0,
      int UseItemKind = 0,
      int UseCount = 0,
      short ImageID = 0,
      VectorOffset NameOffset = default(VectorOffset)) {
    builder.StartObject(7);
    GS_LORD_BASE_SET_ACK.AddGoldCur(builder, Gold_Cur);
    GS_LORD_BASE_SET_ACK.AddUserID(builder, UserID);
    GS_LORD_BASE_SET_ACK.AddName(builder, NameOffset);
    GS_LORD_BASE_SET_ACK.AddUseCount(builder, UseCount);
    GS_LORD_BASE_SET_ACK.AddUseItemKind(builder, UseItemKind);
    GS_LORD_BASE_SET_ACK.AddResult(builder, Result);
    GS_LORD_BASE_SET_ACK.AddImageID(builder, ImageID);
    return GS_LORD_BASE_SET_ACK.EndGS_LORD_BASE_SET_ACK(builder);
  }

  public static void StartGS_LORD_BASE_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static void AddGoldCur(FlatBufferBuilder builder, long GoldCur) { builder.AddLong(2, GoldCur, 0); }
  public static void AddUseItemKind(FlatBufferBuilder builder, int UseItemKind) { builder.AddInt(3, UseItemKind, 0); }
  public static void AddUseCount(FlatBufferBuilder builder, int UseCount) { builder.AddInt(4, UseCount, 0); }
  public static void AddImageID(FlatBufferBuilder builder, short ImageID) { builder.AddShort(5, ImageID, 0); }
  public static void AddName(FlatBufferBuilder builder, VectorOffset NameOffset) { builder.AddOffset(6, NameOffset.Value, 0); }
  public static VectorOffset CreateNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_LORD_BASE_SET_ACK> EndGS_LORD_BASE_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_BASE_SET_ACK>(o);
  }
  public static void FinishGS_LORD_BASE_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_LORD_BASE_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
