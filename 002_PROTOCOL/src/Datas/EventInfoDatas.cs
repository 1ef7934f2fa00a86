/*
 * Reads and writes a FlatBuffers root table whose one field, slot 0, is a vector of EventInfoData
 * tables. Readers call GetRootAsEventInfoDatas on the buffer, then fetch items with GetEventInfos
 * for j from 0 to EventInfosLength - 1. Writers must finish every EventInfoData and the vector
 * from CreateEventInfosVector before CreateEventInfoDatas starts the table. They then call
 * FinishEventInfoDatasBuffer so the root offset exists.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class EventInfoDatas : Table {
  public static EventInfoDatas GetRootAsEventInfoDatas(ByteBuffer _bb) { return GetRootAsEventInfoDatas(_bb, new EventInfoDatas()); }
  /// <summary>
  /// The int at Position is the root offset relative to Position: Position 0 holding 12 puts the
  /// table at byte 12.
  /// </summary>
  public static EventInfoDatas GetRootAsEventInfoDatas(ByteBuffer _bb, EventInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public EventInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public EventInfoData GetEventInfos(int j) { return GetEventInfos(new EventInfoData(), j); }
  /// <summary>
  /// Element j is a 4-byte relative offset at the vector start plus j*4, which __indirect follows
  /// to the table; an absent field gives null.
  /// </summary>
  public EventInfoData GetEventInfos(EventInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int EventInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<EventInfoDatas> CreateEventInfoDatas(FlatBufferBuilder builder,
      VectorOffset eventInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    EventInfoDatas.AddEventInfos(builder, eventInfosOffset);
    return EventInfoDatas.EndEventInfoDatas(builder);
  }

  public static void StartEventInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddEventInfos(FlatBufferBuilder builder, VectorOffset eventInfosOffset) { builder.AddOffset(0, eventInfosOffset.Value, 0); }
  public static VectorOffset CreateEventInfosVector(FlatBufferBuilder builder, Offset<EventInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartEventInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<EventInfoDatas> EndEventInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<EventInfoDatas>(o);
  }
  public static void FinishEventInfoDatasBuffer(FlatBufferBuilder builder, Offset<EventInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
