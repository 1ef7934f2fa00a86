// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_WORK_HOSPITAL_COMPLETE_ACK : Table {
  public static GS_WORK_HOSPITAL_COMPLETE_ACK GetRootAsGS_WORK_HOSPITAL_COMPLETE_ACK(ByteBuffer _bb) { return GetRootAsGS_WORK_HOSPITAL_COMPLETE_ACK(_bb, new GS_WORK_HOSPITAL_COMPLETE_ACK()); }
  public static GS_WORK_HOSPITAL_COMPLETE_ACK GetRootAsGS_WORK_HOSPITAL_COMPLETE_ACK(ByteBuffer _bb, GS_WORK_HOSPITAL_COMPLETE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_HOSPITAL_COMPLETE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// UnitCount is an int vector in slot 0 (vtable offset 4). Its length is 0 when the field is
  /// absent.
  /// </summary>
  public int UnitCountLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Element j is read at the vector start plus j*4. An absent vector gives 0 for every j. Callers
  /// keep j below UnitCountLength.
  /// </summary>
  public int GetUnitCount(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns the vector's raw little-endian bytes, 4 per element, so the segment length is 4 *
  /// UnitCountLength. The result is null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetUnitCountBytes() { return __vector_as_arraysegment(4); }
  /// <summary>
  /// UnitKind is an int vector in slot 1 (vtable offset 6). It is stored and counted apart from
  /// UnitCount, so each length has to be read on its own.
  /// </summary>
  public int UnitKindLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public int GetUnitKind(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetUnitKindBytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// WorkID is an int in slot 2 (vtable offset 8), and reads as 0 when absent.
  /// </summary>
  public int WorkID { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_WORK_HOSPITAL_COMPLETE_ACK> CreateGS_WORK_HOSPITAL_COMPLETE_ACK(FlatBufferBuilder builder,
      VectorOffset UnitCountOffset = default(VectorOffset),
      VectorOffset UnitKindOffset = default(VectorOffset),
      int WorkID = 0) {
    // Both vectors must be built before this call, because the builder rejects a vector started
    // while an object is open.
    builder.StartObject(3);
    GS_WORK_HOSPITAL_COMPLETE_ACK.AddWorkID(builder, WorkID);
    GS_WORK_HOSPITAL_COMPLETE_ACK.AddUnitKind(builder, UnitKindOffset);
    GS_WORK_HOSPITAL_COMPLETE_ACK.AddUnitCount(builder, UnitCountOffset);
    return GS_WORK_HOSPITAL_COMPLETE_ACK.EndGS_WORK_HOSPITAL_COMPLETE_ACK(builder);
  }

  public static void StartGS_WORK_HOSPITAL_COMPLETE_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUnitCount(FlatBufferBuilder builder, VectorOffset UnitCountOffset) { builder.AddOffset(0, UnitCountOffset.Value, 0); }
  public static void AddUnitKind(FlatBufferBuilder builder, VectorOffset UnitKindOffset) { builder.AddOffset(1, UnitKindOffset.Value, 0); }
  public static void AddWorkID(FlatBufferBuilder builder, int WorkID) { builder.AddInt(2, WorkID, 0); }
  /// <summary>
  /// The builder writes back to front, so ints are pushed in reverse. For example, data {5, 7, 9}
  /// is added as 9, 7, 5, so GetUnitCount(0) returns 5. An empty array yields a zero-length vector
  /// rather than an absent field.
  /// </summary>
  public static VectorOffset CreateUnitCountVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller adds numElems ints in reverse order and closes the vector with
  /// builder.EndVector.
  /// </summary>
  public static void StartUnitCountVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateUnitKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartUnitKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_WORK_HOSPITAL_COMPLETE_ACK> EndGS_WORK_HOSPITAL_COMPLETE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_HOSPITAL_COMPLETE_ACK>(o);
  }
  public static void FinishGS_WORK_HOSPITAL_COMPLETE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WORK_HOSPITAL_COMPLETE_ACK> offset) { builder.Finish(offset.Value); }
};


}
