namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

/// ACK
public sealed class GS_LORD_SKILLPOINT_SET_ACK : Table {
  public static GS_LORD_SKILLPOINT_SET_ACK GetRootAsGS_LORD_SKILLPOINT_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_LORD_SKILLPOINT_SET_ACK(_bb, new GS_LORD_SKILLPOINT_SET_ACK()); }
  public static GS_LORD_SKILLPOINT_SET_ACK GetRootAsGS_LORD_SKILLPOINT_SET_ACK(ByteBuffer _bb, GS_LORD_SKILLPOINT_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_SKILLPOINT_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short GetSkillPoint(int j) { int o = __offset(6); return o != 0 ? bb.GetShort(__vector(o) + j * 2) : (short)0; }
  public int SkillPointLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<short> GetSkillPointBytes() { return __vector_as_span<short>(6, 2); }
#else
  public ArraySegment<byte>? GetSkillPointBytes() { return __vector_as_arraysegment(6); }
#endif

  public static Offset<GS_LORD_SKILLPOINT_SET_ACK> CreateGS_LORD_SKILLPOINT_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset SkillPointOffset = default(VectorOffset)) {
    builder.StartObject(2);
    GS_LORD_SKILLPOINT_SET_ACK.AddSkillPoint(builder, SkillPointOffset);
    GS_LORD_SKILLPOINT_SET_ACK.AddResult(builder, Result);
    return GS_LORD_SKILLPOINT_SET_ACK.EndGS_LORD_SKILLPOINT_SET_ACK(builder);
  }

  public static void StartGS_LORD_SKILLPOINT_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSkillPoint(FlatBufferBuilder builder, VectorOffset SkillPointOffset) { builder.AddOffset(1, SkillPointOffset.Value, 0); }
  public static VectorOffset CreateSkillPointVector(FlatBufferBuilder builder, short[] data) { builder.StartVector(2, data.Length, 2); for (int i = data.Length - 1; i >= 0; i--) builder.AddShort(data[i]); return builder.EndVector(); }
  public static void StartSkillPointVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(2, numElems, 2); }
  public static Offset<GS_LORD_SKILLPOINT_SET_ACK> EndGS_LORD_SKILLPOINT_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_SKILLPOINT_SET_ACK>(o);
  }
  public static void FinishGS_LORD_SKILLPOINT_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_LORD_SKILLPOINT_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
