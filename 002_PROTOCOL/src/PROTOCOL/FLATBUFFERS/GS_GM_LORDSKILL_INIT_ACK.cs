/*
 * Reads and writes one FlatBuffers table holding an int result code, a long user ID, a vector of
 * 16-bit skill points and a vector of 32-bit skill kinds. A reader calls
 * GetRootAsGS_GM_LORDSKILL_INIT_ACK on a received ByteBuffer and reads fields in place. Each field
 * gives zero, or a length of zero, when its vtable entry is absent. A writer builds both vectors
 * first, because the builder cannot start a vector while a table is open. It then calls
 * CreateGS_GM_LORDSKILL_INIT_ACK, or Start, the Add methods and End, and lastly
 * FinishGS_GM_LORDSKILL_INIT_ACKBuffer to write the root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_GM_LORDSKILL_INIT_ACK : Table {
  public static GS_GM_LORDSKILL_INIT_ACK GetRootAsGS_GM_LORDSKILL_INIT_ACK(ByteBuffer _bb) { return GetRootAsGS_GM_LORDSKILL_INIT_ACK(_bb, new GS_GM_LORDSKILL_INIT_ACK()); }
  /// <summary>
  /// The int stored at Position is the root offset, measured from that same position, so adding
  /// Position gives the table's absolute start. Passing obj lets one instance be reused across
  /// messages.
  /// </summary>
  public static GS_GM_LORDSKILL_INIT_ACK GetRootAsGS_GM_LORDSKILL_INIT_ACK(ByteBuffer _bb, GS_GM_LORDSKILL_INIT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GM_LORDSKILL_INIT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Element j of the short vector sits at the vector start plus j*2, so j=3 reads six bytes in.
  /// Keep j below SkillPointLength.
  /// </summary>
  public short GetSkillPoint(int j) { int o = __offset(8); return o != 0 ? bb.GetShort(__vector(o) + j * 2) : (short)0; }
  public int SkillPointLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetSkillPointBytes() { return __vector_as_arraysegment(8); }
  public int GetSkillKind(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int SkillKindLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetSkillKindBytes() { return __vector_as_arraysegment(10); }

  public static Offset<GS_GM_LORDSKILL_INIT_ACK> CreateGS_GM_LORDSKILL_INIT_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0,
      VectorOffset SkillPointOffset = default(VectorOffset),
      VectorOffset SkillKindOffset = default(VectorOffset)) {
    // Larger fields go in first, the 8-byte UserID before the 4-byte offsets and Result, so
    // alignment padding stays small.
    builder.StartObject(4);
    GS_GM_LORDSKILL_INIT_ACK.AddUserID(builder, UserID);
    GS_GM_LORDSKILL_INIT_ACK.AddSkillKind(builder, SkillKindOffset);
    GS_GM_LORDSKILL_INIT_ACK.AddSkillPoint(builder, SkillPointOffset);
    GS_GM_LORDSKILL_INIT_ACK.AddResult(builder, Result);
    return GS_GM_LORDSKILL_INIT_ACK.EndGS_GM_LORDSKILL_INIT_ACK(builder);
  }

  public static void StartGS_GM_LORDSKILL_INIT_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0L); }
  public static void AddSkillPoint(FlatBufferBuilder builder, VectorOffset SkillPointOffset) { builder.AddOffset(2, SkillPointOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the end backwards, so elements are pushed last to first. For data {5,
  /// 7} it adds 7 and then 5, and GetSkillPoint(0) later returns 5.
  /// </summary>
  public static VectorOffset CreateSkillPointVector(FlatBufferBuilder builder, short[] data) { builder.StartVector(2, data.Length, 2); for (int i = data.Length - 1; i >= 0; i--) builder.AddShort(data[i]); return builder.EndVector(); }
  public static void StartSkillPointVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(2, numElems, 2); }
  public static void AddSkillKind(FlatBufferBuilder builder, VectorOffset SkillKindOffset) { builder.AddOffset(3, SkillKindOffset.Value, 0); }
  public static VectorOffset CreateSkillKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartSkillKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GM_LORDSKILL_INIT_ACK> EndGS_GM_LORDSKILL_INIT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GM_LORDSKILL_INIT_ACK>(o);
  }
  public static void FinishGS_GM_LORDSKILL_INIT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GM_LORDSKILL_INIT_ACK> offset) { builder.Finish(offset.Value); }
};


}
