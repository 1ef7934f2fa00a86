namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

public sealed class GS_ITEM_PERIOD_USE_NFY : Table {
  public GS_ITEM_PERIOD_USE_NFY() { }
  public static GS_ITEM_PERIOD_USE_NFY GetRootAsGS_ITEM_PERIOD_USE_NFY(ByteBuffer _bb) { return GetRootAsGS_ITEM_PERIOD_USE_NFY(_bb, new GS_ITEM_PERIOD_USE_NFY()); }
  public static GS_ITEM_PERIOD_USE_NFY GetRootAsGS_ITEM_PERIOD_USE_NFY(ByteBuffer _bb, GS_ITEM_PERIOD_USE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ITEM_PERIOD_USE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short PosX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int GetItemKind(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int ItemKindLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetItemKindBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetItemKindBytes() { return __vector_as_arraysegment(8); }
#endif

  public static Offset<GS_ITEM_PERIOD_USE_NFY> CreateGS_ITEM_PERIOD_USE_NFY(FlatBufferBuilder builder,
      short PosX = 0,
      short PosY = 0,
      VectorOffset ItemKindOffset = default(VectorOffset)) {
    builder.StartObject(3);
    GS_ITEM_PERIOD_USE_NFY.AddItemKind(builder, ItemKindOffset);
    GS_ITEM_PERIOD_USE_NFY.AddPosY(builder, PosY);
    GS_ITEM_PERIOD_USE_NFY.AddPosX(builder, PosX);
    return GS_ITEM_PERIOD_USE_NFY.EndGS_ITEM_PERIOD_USE_NFY(builder);
  }

  public static void StartGS_ITEM_PERIOD_USE_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(0, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(1, PosY, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, VectorOffset ItemKindOffset) { builder.AddOffset(2, ItemKindOffset.Value, 0); }
  public static VectorOffset CreateItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_ITEM_PERIOD_USE_NFY> EndGS_ITEM_PERIOD_USE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ITEM_PERIOD_USE_NFY>(o);
  }
  public static void FinishGS_ITEM_PERIOD_USE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_ITEM_PERIOD_USE_NFY> offset) { builder.Finish(offset.Value); }
};


}
