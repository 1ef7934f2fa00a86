namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

/// REQ
public sealed class GS_LORD_SKILLPOINT_SET_REQ : Table {
  public static GS_LORD_SKILLPOINT_SET_REQ GetRootAsGS_LORD_SKILLPOINT_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_LORD_SKILLPOINT_SET_REQ(_bb, new GS_LORD_SKILLPOINT_SET_REQ()); }
  public static GS_LORD_SKILLPOINT_SET_REQ GetRootAsGS_LORD_SKILLPOINT_SET_REQ(ByteBuffer _bb, GS_LORD_SKILLPOINT_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_SKILLPOINT_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short GetSkillPoint(int j) { int o = __offset(4); return o != 0 ? bb.GetShort(__vector(o) + j * 2) : (short)0; }
  public int SkillPointLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<short> GetSkillPointBytes() { return __vector_as_span<short>(4, 2); }
#else
  public ArraySegment<byte>? GetSkillPointBytes() { return __vector_as_arraysegment(4); }
#endif

  public static Offset<GS_LORD_SKILLPOINT_SET_REQ> CreateGS_LORD_SKILLPOINT_SET_REQ(FlatBufferBuilder builder,
      VectorOffset SkillPointOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_LORD_SKILLPOINT_SET_REQ.AddSkillPoint(builder, SkillPointOffset);
    return GS_LORD_SKILLPOINT_SET_REQ.EndGS_LORD_SKILLPOINT_SET_REQ(builder);
  }

  public static void StartGS_LORD_SKILLPOINT_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddSkillPoint(FlatBufferBuilder builder, VectorOffset SkillPointOffset) { builder.AddOffset(0, SkillPointOffset.Value, 0); }
  public static VectorOffset CreateSkillPointVector(FlatBufferBuilder builder, short[] data) { builder.StartVector(2, data.Length, 2); for (int i = data.Length - 1; i >= 0; i--) builder.AddShort(data[i]); return builder.EndVector(); }
  public static void StartSkillPointVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(2, numElems, 2); }
  public static Offset<GS_LORD_SKILLPOINT_SET_REQ> EndGS_LORD_SKILLPOINT_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_SKILLPOINT_SET_REQ>(o);
  }
  public static void FinishGS_LORD_SKILLPOINT_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_LORD_SKILLPOINT_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
