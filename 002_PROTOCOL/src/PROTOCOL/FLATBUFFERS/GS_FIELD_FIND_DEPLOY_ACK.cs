/*
 * Wraps a reply table carrying an int Result plus a cell position as two shorts. GetRootAs maps a
 * received buffer and the getters read each field lazily from it. Create, or the Start, Add and
 * End sequence followed by Finish, builds one.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_FIELD_FIND_DEPLOY_ACK : Table {
  public static GS_FIELD_FIND_DEPLOY_ACK GetRootAsGS_FIELD_FIND_DEPLOY_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_FIND_DEPLOY_ACK(_bb, new GS_FIELD_FIND_DEPLOY_ACK()); }
  public static GS_FIELD_FIND_DEPLOY_ACK GetRootAsGS_FIELD_FIND_DEPLOY_ACK(ByteBuffer _bb, GS_FIELD_FIND_DEPLOY_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_FIND_DEPLOY_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short CellX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// CellY lives in slot 2, at vtable offset 8. If the sender left it at 0 it isn't stored, and the
  /// getter returns 0 anyway.
  /// </summary>
  public short CellY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_FIELD_FIND_DEPLOY_ACK> CreateGS_FIELD_FIND_DEPLOY_ACK(FlatBufferBuilder builder,
      int Result = 0,
      short CellX = 0,
      short CellY = 0) {
    builder.StartObject(3);
    // The 4-byte Result goes in before the two shorts so the builder pads less. Slot indices, not
    // call order, fix each field's position.
    GS_FIELD_FIND_DEPLOY_ACK.AddResult(builder, Result);
    GS_FIELD_FIND_DEPLOY_ACK.AddCellY(builder, CellY);
    GS_FIELD_FIND_DEPLOY_ACK.AddCellX(builder, CellX);
    return GS_FIELD_FIND_DEPLOY_ACK.EndGS_FIELD_FIND_DEPLOY_ACK(builder);
  }

  public static void StartGS_FIELD_FIND_DEPLOY_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(1, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(2, CellY, 0); }
  public static Offset<GS_FIELD_FIND_DEPLOY_ACK> EndGS_FIELD_FIND_DEPLOY_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_FIND_DEPLOY_ACK>(o);
  }
  public static void FinishGS_FIELD_FIND_DEPLOY_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_FIND_DEPLOY_ACK> offset) { builder.Finish(offset.Value); }
}

}
