// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Slot 0 holds a vector of offsets to AircraftInfoData tables. When the slot is absent,
/// AircraftInfosLength reads 0 and GetAircraftInfos returns null.
/// </summary>
public sealed class AircraftInfoDatas : Table {
  public static AircraftInfoDatas GetRootAsAircraftInfoDatas(ByteBuffer _bb) { return GetRootAsAircraftInfoDatas(_bb, new AircraftInfoDatas()); }
  /// <summary>
  /// Reads the 4-byte root offset at the buffer's Position and adds Position to it. For example,
  /// Position 0 holding 16 puts the table at byte 16. The type of the root is not checked.
  /// </summary>
  public static AircraftInfoDatas GetRootAsAircraftInfoDatas(ByteBuffer _bb, AircraftInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public AircraftInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int AircraftInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public AircraftInfoData GetAircraftInfos(int j) { return GetAircraftInfos(new AircraftInfoData(), j); }
  /// <summary>
  /// Each vector entry is a 4-byte relative offset, so entry j is read at the vector start plus j *
  /// 4, and __indirect follows it to the child table. The index is not checked here, so j must stay
  /// below AircraftInfosLength.
  /// </summary>
  public AircraftInfoData GetAircraftInfos(AircraftInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<AircraftInfoDatas> CreateAircraftInfoDatas(FlatBufferBuilder builder,
      VectorOffset aircraftInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AircraftInfoDatas.AddAircraftInfos(builder, aircraftInfosOffset);
    return AircraftInfoDatas.EndAircraftInfoDatas(builder);
  }

  public static void StartAircraftInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddAircraftInfos(FlatBufferBuilder builder, VectorOffset aircraftInfosOffset) { builder.AddOffset(0, aircraftInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed last to first because the builder writes back to front, which leaves
  /// data[0] at index 0. Call this before StartObject, because the builder does not allow a vector
  /// to start while a table is open.
  /// </summary>
  public static VectorOffset CreateAircraftInfosVector(FlatBufferBuilder builder, Offset<AircraftInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartAircraftInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<AircraftInfoDatas> EndAircraftInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<AircraftInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsAircraftInfoDatas later reads back from the finished
  /// buffer.
  /// </summary>
  public static void FinishAircraftInfoDatasBuffer(FlatBufferBuilder builder, Offset<AircraftInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
