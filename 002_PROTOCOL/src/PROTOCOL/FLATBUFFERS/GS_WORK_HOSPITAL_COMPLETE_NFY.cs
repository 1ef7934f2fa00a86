// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_WORK_HOSPITAL_COMPLETE_NFY : Table {
  public static GS_WORK_HOSPITAL_COMPLETE_NFY GetRootAsGS_WORK_HOSPITAL_COMPLETE_NFY(ByteBuffer _bb) { return GetRootAsGS_WORK_HOSPITAL_COMPLETE_NFY(_bb, new GS_WORK_HOSPITAL_COMPLETE_NFY()); }
  public static GS_WORK_HOSPITAL_COMPLETE_NFY GetRootAsGS_WORK_HOSPITAL_COMPLETE_NFY(ByteBuffer _bb, GS_WORK_HOSPITAL_COMPLETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_HOSPITAL_COMPLETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 (vtable offset 4) holds an offset to a nested GS_WORK_HOSPITAL_COMPLETE_ACK table.
  /// __indirect follows that offset within the same buffer. Every read allocates a new accessor, so
  /// callers cache the result rather than reading Data in a loop. The result is null when the field
  /// is absent.
  /// </summary>
  public GS_WORK_HOSPITAL_COMPLETE_ACK Data { get { int o = __offset(4); return o != 0 ? new GS_WORK_HOSPITAL_COMPLETE_ACK().__init(__indirect(o + bb_pos), bb) : null; } }

  public static Offset<GS_WORK_HOSPITAL_COMPLETE_NFY> CreateGS_WORK_HOSPITAL_COMPLETE_NFY(FlatBufferBuilder builder,
      Offset<GS_WORK_HOSPITAL_COMPLETE_ACK> DataOffset = default(Offset<GS_WORK_HOSPITAL_COMPLETE_ACK>)) {
    // The inner ack table must already be ended before StartObject here, since the builder rejects
    // building one object inside another. The default DataOffset of 0 equals the field default, so
    // it leaves Data absent.
    builder.StartObject(1);
    GS_WORK_HOSPITAL_COMPLETE_NFY.AddData(builder, DataOffset);
    return GS_WORK_HOSPITAL_COMPLETE_NFY.EndGS_WORK_HOSPITAL_COMPLETE_NFY(builder);
  }

  public static void StartGS_WORK_HOSPITAL_COMPLETE_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_WORK_HOSPITAL_COMPLETE_ACK> DataOffset) { builder.AddOffset(0, DataOffset.Value, 0); }
  public static Offset<GS_WORK_HOSPITAL_COMPLETE_NFY> EndGS_WORK_HOSPITAL_COMPLETE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_HOSPITAL_COMPLETE_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_WORK_HOSPITAL_COMPLETE_NFY reads back.
  /// </summary>
  public static void FinishGS_WORK_HOSPITAL_COMPLETE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_WORK_HOSPITAL_COMPLETE_NFY> offset) { builder.Finish(offset.Value); }
};


}
