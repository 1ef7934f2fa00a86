/*
 * Reads and builds one FlatBuffers table with an int buff group in field 0 and an int vector of
 * enable kinds in field 1. Readers enter through GetRootAs or __init, which set bb_pos to the
 * table inside a shared ByteBuffer, and each accessor then finds its field through the table's
 * vtable. To write, build the vector first with CreateEnableKindVector, then call
 * CreateActiveBuffListInfoData or the Start, Add and End methods on the same builder.
 */
namespace Datas
{
using System;
using FlatBuffers;

public sealed class ActiveBuffListInfoData : Table {
  public static ActiveBuffListInfoData GetRootAsActiveBuffListInfoData(ByteBuffer _bb) { return GetRootAsActiveBuffListInfoData(_bb, new ActiveBuffListInfoData()); }
  /// <summary>
  /// The int stored at the buffer's Position is the root table's offset relative to Position. For
  /// example, Position 0 holding 12 puts bb_pos at 12.
  /// </summary>
  public static ActiveBuffListInfoData GetRootAsActiveBuffListInfoData(ByteBuffer _bb, ActiveBuffListInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ActiveBuffListInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int BuffGroup { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Elements are 4 bytes wide, so element j is read at the vector start plus j*4. Callers keep j
  /// between 0 and EnableKindLength - 1, and an absent vector reads as 0.
  /// </summary>
  public int GetEnableKind(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int EnableKindLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetEnableKindBytes() { return __vector_as_arraysegment(6); }

  public static Offset<ActiveBuffListInfoData> CreateActiveBuffListInfoData(FlatBufferBuilder builder,
      int buffGroup = 0,
      VectorOffset enableKindOffset = default(VectorOffset)) {
    builder.StartObject(2);
    ActiveBuffListInfoData.AddEnableKind(builder, enableKindOffset);
    ActiveBuffListInfoData.AddBuffGroup(builder, buffGroup);
    return ActiveBuffListInfoData.EndActiveBuffListInfoData(builder);
  }

  public static void StartActiveBuffListInfoData(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddBuffGroup(FlatBufferBuilder builder, int buffGroup) { builder.AddInt(0, buffGroup, 0); }
  public static void AddEnableKind(FlatBufferBuilder builder, VectorOffset enableKindOffset) { builder.AddOffset(1, enableKindOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so pushing from the last index to the first leaves data[0]
  /// first when the vector is read.
  /// </summary>
  public static VectorOffset CreateEnableKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartEnableKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ActiveBuffListInfoData> EndActiveBuffListInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ActiveBuffListInfoData>(o);
  }
};


}
