// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a one-slot table whose field Data points at a nested
/// GS_EQUIPMENT_DISASSEMBLE_ACK table. The nested table is built first, its offset goes into Create
/// or AddData between Start and End, and Finish writes the root offset that GetRootAs later follows
/// back to this table.
/// </summary>
public sealed class GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK : Table {
  public static GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK GetRootAsGS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK(_bb, new GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK()); }
  /// <summary>
  /// The passed obj is reinitialised and returned as the same instance, so a caller can reuse one
  /// wrapper across many buffers instead of allocating each time.
  /// </summary>
  public static GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK GetRootAsGS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK(ByteBuffer _bb, GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Every read allocates a new wrapper. __indirect follows the relative offset stored at the
  /// field's position to reach the nested table.
  /// </summary>
  public GS_EQUIPMENT_DISASSEMBLE_ACK Data { get { int o = __offset(4); return o != 0 ? new GS_EQUIPMENT_DISASSEMBLE_ACK().__init(__indirect(o + bb_pos), bb) : null; } }

  public static Offset<GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK> CreateGS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK(FlatBufferBuilder builder,
      Offset<GS_EQUIPMENT_DISASSEMBLE_ACK> DataOffset = default(Offset<GS_EQUIPMENT_DISASSEMBLE_ACK>)) {
    // The nested Data table must already be ended before StartObject is called, because the
    // builder can have only one object open at a time.
    builder.StartObject(1);
    GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK.AddData(builder, DataOffset);
    return GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK.EndGS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK(builder);
  }

  public static void StartGS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_DISASSEMBLE_ACK> DataOffset) { builder.AddOffset(0, DataOffset.Value, 0); }
  public static Offset<GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK> EndGS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK>(o);
  }
  public static void FinishGS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK> offset) { builder.Finish(offset.Value); }
};


}
