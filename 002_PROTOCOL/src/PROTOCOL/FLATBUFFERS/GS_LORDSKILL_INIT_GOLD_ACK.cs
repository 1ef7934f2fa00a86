// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read view over four fields: the int CurUserGold, two int vectors SkillKind and SkillPoint, and
/// the int Result, at slots 4 to 10. Nothing in the table forces the two vectors to have the same
/// length, so a reader that pairs them by index should check both lengths.
/// </summary>
public sealed class GS_LORDSKILL_INIT_GOLD_ACK : Table {
  public static GS_LORDSKILL_INIT_GOLD_ACK GetRootAsGS_LORDSKILL_INIT_GOLD_ACK(ByteBuffer _bb) { return GetRootAsGS_LORDSKILL_INIT_GOLD_ACK(_bb, new GS_LORDSKILL_INIT_GOLD_ACK()); }
  public static GS_LORDSKILL_INIT_GOLD_ACK GetRootAsGS_LORDSKILL_INIT_GOLD_ACK(ByteBuffer _bb, GS_LORDSKILL_INIT_GOLD_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORDSKILL_INIT_GOLD_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when the field is absent, the same as a written 0.
  /// </summary>
  public int CurUserGold { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SkillKindLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Element j is at the vector start plus j*4; for example, j=3 is 12 bytes in. j is unchecked,
  /// and an absent vector yields 0.
  /// </summary>
  public int GetSkillKind(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns the raw int data as bytes, four per element, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetSkillKindBytes() { return __vector_as_arraysegment(6); }
  public int SkillPointLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Same layout as SkillKind but at slot 8, which is field 2.
  /// </summary>
  public int GetSkillPoint(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetSkillPointBytes() { return __vector_as_arraysegment(8); }
  /// <summary>
  /// Result is at slot 10, which is field 3, and reads as 0 when absent.
  /// </summary>
  public int Result { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_LORDSKILL_INIT_GOLD_ACK> CreateGS_LORDSKILL_INIT_GOLD_ACK(FlatBufferBuilder builder,
      int CurUserGold = 0,
      VectorOffset SkillKindOffset = default(VectorOffset),
      VectorOffset SkillPointOffset = default(VectorOffset),
      int Result = 0) {
    // Four slots, 0 to 3. Both vectors must be finished before this call, because the builder
    // rejects building a vector while a table is open.
    builder.StartObject(4);
    GS_LORDSKILL_INIT_GOLD_ACK.AddResult(builder, Result);
    GS_LORDSKILL_INIT_GOLD_ACK.AddSkillPoint(builder, SkillPointOffset);
    GS_LORDSKILL_INIT_GOLD_ACK.AddSkillKind(builder, SkillKindOffset);
    GS_LORDSKILL_INIT_GOLD_ACK.AddCurUserGold(builder, CurUserGold);
    return GS_LORDSKILL_INIT_GOLD_ACK.EndGS_LORDSKILL_INIT_GOLD_ACK(builder);
  }

  public static void StartGS_LORDSKILL_INIT_GOLD_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddCurUserGold(FlatBufferBuilder builder, int CurUserGold) { builder.AddInt(0, CurUserGold, 0); }
  public static void AddSkillKind(FlatBufferBuilder builder, VectorOffset SkillKindOffset) { builder.AddOffset(1, SkillKindOffset.Value, 0); }
  public static void AddSkillPoint(FlatBufferBuilder builder, VectorOffset SkillPointOffset) { builder.AddOffset(2, SkillPointOffset.Value, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(3, Result, 0); }
  /// <summary>
  /// Ints are pushed from last to first so that data[0] reads back as element 0. A null array
  /// throws at data.Length.
  /// </summary>
  public static VectorOffset CreateSkillKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller adds numElems ints in reverse order, then calls builder.EndVector.
  /// </summary>
  public static void StartSkillKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateSkillPointVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartSkillPointVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_LORDSKILL_INIT_GOLD_ACK> EndGS_LORDSKILL_INIT_GOLD_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORDSKILL_INIT_GOLD_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset so that GetRootAsGS_LORDSKILL_INIT_GOLD_ACK can find the table at
  /// Position. Call it once, after the table is ended.
  /// </summary>
  public static void FinishGS_LORDSKILL_INIT_GOLD_ACKBuffer(FlatBufferBuilder builder, Offset<GS_LORDSKILL_INIT_GOLD_ACK> offset) { builder.Finish(offset.Value); }
};


}
