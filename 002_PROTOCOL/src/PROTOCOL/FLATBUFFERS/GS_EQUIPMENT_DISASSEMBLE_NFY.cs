// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a table with a single field: slot 0 holds a reference to a nested
/// GS_EQUIPMENT_DISASSEMBLE_ACK table. A receiver wraps a finished buffer with GetRootAs and reads
/// Data. A sender builds the nested table first, then calls Create (or Start, AddData and End), and
/// finally calls Finish to write the root offset.
/// </summary>
public sealed class GS_EQUIPMENT_DISASSEMBLE_NFY : Table {
  public static GS_EQUIPMENT_DISASSEMBLE_NFY GetRootAsGS_EQUIPMENT_DISASSEMBLE_NFY(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_DISASSEMBLE_NFY(_bb, new GS_EQUIPMENT_DISASSEMBLE_NFY()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold a relative offset to the root table, and adding
  /// Position turns that into an absolute index. For example, a value of 12 at Position 0 places
  /// the table at byte 12.
  /// </summary>
  public static GS_EQUIPMENT_DISASSEMBLE_NFY GetRootAsGS_EQUIPMENT_DISASSEMBLE_NFY(ByteBuffer _bb, GS_EQUIPMENT_DISASSEMBLE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_DISASSEMBLE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns null when slot 0 is missing from the vtable. This happens whenever the writer passed a
  /// default offset of 0, because AddOffset skips a field equal to its default.
  /// </summary>
  public GS_EQUIPMENT_DISASSEMBLE_ACK Data { get { int o = __offset(4); return o != 0 ? new GS_EQUIPMENT_DISASSEMBLE_ACK().__init(__indirect(o + bb_pos), bb) : null; } }

  public static Offset<GS_EQUIPMENT_DISASSEMBLE_NFY> CreateGS_EQUIPMENT_DISASSEMBLE_NFY(FlatBufferBuilder builder,
      Offset<GS_EQUIPMENT_DISASSEMBLE_ACK> DataOffset = default(Offset<GS_EQUIPMENT_DISASSEMBLE_ACK>)) {
    builder.StartObject(1);
    GS_EQUIPMENT_DISASSEMBLE_NFY.AddData(builder, DataOffset);
    return GS_EQUIPMENT_DISASSEMBLE_NFY.EndGS_EQUIPMENT_DISASSEMBLE_NFY(builder);
  }

  public static void StartGS_EQUIPMENT_DISASSEMBLE_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_DISASSEMBLE_ACK> DataOffset) { builder.AddOffset(0, DataOffset.Value, 0); }
  public static Offset<GS_EQUIPMENT_DISASSEMBLE_NFY> EndGS_EQUIPMENT_DISASSEMBLE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_DISASSEMBLE_NFY>(o);
  }
  public static void FinishGS_EQUIPMENT_DISASSEMBLE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_DISASSEMBLE_NFY> offset) { builder.Finish(offset.Value); }
};


}
