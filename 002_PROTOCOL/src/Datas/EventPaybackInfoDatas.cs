/*
 * Holds a FlatBuffers root table with a single vector, in slot 0, of EventPaybackInfoData tables,
 * and the static builders that produce it. A reader wraps the buffer with
 * GetRootAsEventPaybackInfoDatas and indexes entries by j below EventPaybackInfosLength. A writer
 * builds the entry tables and gathers them with CreateEventPaybackInfosVector. It then wraps that
 * vector in CreateEventPaybackInfoDatas and seals it with FinishEventPaybackInfoDatasBuffer, whose
 * root offset GetRootAsEventPaybackInfoDatas later reads.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class EventPaybackInfoDatas : Table {
  public static EventPaybackInfoDatas GetRootAsEventPaybackInfoDatas(ByteBuffer _bb) { return GetRootAsEventPaybackInfoDatas(_bb, new EventPaybackInfoDatas()); }
  public static EventPaybackInfoDatas GetRootAsEventPaybackInfoDatas(ByteBuffer _bb, EventPaybackInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public EventPaybackInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public EventPaybackInfoData GetEventPaybackInfos(int j) { return GetEventPaybackInfos(new EventPaybackInfoData(), j); }
  public EventPaybackInfoData GetEventPaybackInfos(EventPaybackInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// When slot 0 is absent the length is 0, so a loop over the entries simply does nothing.
  /// </summary>
  public int EventPaybackInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<EventPaybackInfoDatas> CreateEventPaybackInfoDatas(FlatBufferBuilder builder,
      VectorOffset eventPaybackInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    EventPaybackInfoDatas.AddEventPaybackInfos(builder, eventPaybackInfosOffset);
    return EventPaybackInfoDatas.EndEventPaybackInfoDatas(builder);
  }

  public static void StartEventPaybackInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddEventPaybackInfos(FlatBufferBuilder builder, VectorOffset eventPaybackInfosOffset) { builder.AddOffset(0, eventPaybackInfosOffset.Value, 0); }
  /// <summary>
  /// FlatBuffers fills buffers back to front, so walking data from the last index down leaves
  /// element 0 first in memory; StartVector takes 4-byte elements with 4-byte alignment.
  /// </summary>
  public static VectorOffset CreateEventPaybackInfosVector(FlatBufferBuilder builder, Offset<EventPaybackInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartEventPaybackInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<EventPaybackInfoDatas> EndEventPaybackInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<EventPaybackInfoDatas>(o);
  }
  public static void FinishEventPaybackInfoDatasBuffer(FlatBufferBuilder builder, Offset<EventPaybackInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
