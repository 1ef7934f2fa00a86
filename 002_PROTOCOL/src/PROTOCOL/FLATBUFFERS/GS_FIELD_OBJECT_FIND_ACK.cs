// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A three-field reply that pairs two 16-bit cell coordinates with a 32-bit Result. Each field
/// reads 0 when absent.
/// </summary>
public sealed class GS_FIELD_OBJECT_FIND_ACK : Table {
  public static GS_FIELD_OBJECT_FIND_ACK GetRootAsGS_FIELD_OBJECT_FIND_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_OBJECT_FIND_ACK(_bb, new GS_FIELD_OBJECT_FIND_ACK()); }
  public static GS_FIELD_OBJECT_FIND_ACK GetRootAsGS_FIELD_OBJECT_FIND_ACK(ByteBuffer _bb, GS_FIELD_OBJECT_FIND_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_OBJECT_FIND_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short CellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Result is at index 2 (vtable offset 8). A reader cannot tell a Result of 0 from a buffer whose
  /// writer skipped the field.
  /// </summary>
  public int Result { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_OBJECT_FIND_ACK> CreateGS_FIELD_OBJECT_FIND_ACK(FlatBufferBuilder builder,
      short CellX = 0,
      short CellY = 0,
      int Result = 0) {
    // StartObject(3) sizes the vtable for slots 0 to 2. An Add whose slot index is 3 or more would
    // have no entry to record into.
    builder.StartObject(3);
    GS_FIELD_OBJECT_FIND_ACK.AddResult(builder, Result);
    GS_FIELD_OBJECT_FIND_ACK.AddCellY(builder, CellY);
    GS_FIELD_OBJECT_FIND_ACK.AddCellX(builder, CellX);
    return GS_FIELD_OBJECT_FIND_ACK.EndGS_FIELD_OBJECT_FIND_ACK(builder);
  }

  public static void StartGS_FIELD_OBJECT_FIND_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(0, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(1, CellY, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(2, Result, 0); }
  public static Offset<GS_FIELD_OBJECT_FIND_ACK> EndGS_FIELD_OBJECT_FIND_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_OBJECT_FIND_ACK>(o);
  }
  /// <summary>
  /// Finish aligns the buffer and prepends the root offset. After that, the builder's bytes from
  /// its data position onward form the complete message.
  /// </summary>
  public static void FinishGS_FIELD_OBJECT_FIND_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_OBJECT_FIND_ACK> offset) { builder.Finish(offset.Value); }
};


}
