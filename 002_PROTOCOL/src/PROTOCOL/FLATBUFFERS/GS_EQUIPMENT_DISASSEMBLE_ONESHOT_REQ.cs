// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds two scalar request fields: a long Id in slot 0 and an int SelectItemKind in slot 1. A
/// sender writes them through Create, or through Start, the two Add calls and End, which returns
/// the finished table's offset. A reader wraps the buffer with GetRootAs and reads each property.
/// </summary>
public sealed class GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ : Table {
  public static GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ GetRootAsGS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ(_bb, new GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ()); }
  public static GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ GetRootAsGS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ(ByteBuffer _bb, GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable offset 4 and each later slot two bytes further on, so SelectItemKind
  /// reads offset 6. An absent field yields 0, the same value the writer uses as default, so a sent
  /// 0 and an omitted field read the same.
  /// </summary>
  public long Id { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int SelectItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ> CreateGS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ(FlatBufferBuilder builder,
      long Id = 0,
      int SelectItemKind = 0) {
    builder.StartObject(2);
    // Id is added before SelectItemKind so the eight-byte value is placed first. Call order only
    // affects layout and padding; it never changes which slot a value lands in.
    GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ.AddId(builder, Id);
    GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ.AddSelectItemKind(builder, SelectItemKind);
    return GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ.EndGS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ(builder);
  }

  public static void StartGS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddId(FlatBufferBuilder builder, long Id) { builder.AddLong(0, Id, 0); }
  public static void AddSelectItemKind(FlatBufferBuilder builder, int SelectItemKind) { builder.AddInt(1, SelectItemKind, 0); }
  public static Offset<GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ> EndGS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ>(o);
  }
};


}
