/*
 * Wraps a reclaim result as a notification table with two fields: an int result code and a nested
 * GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK. A reader gets the root with GetRootAs and then reads Data,
 * which views the nested table inside the same ByteBuffer. A writer must end the nested ACK table
 * first, then build this table around its offset and Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY : Table {
  public static GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY(_bb, new GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY()); }
  public static GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY(ByteBuffer _bb, GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new ACK wrapper on each access; GetData with a reused object avoids that, and both
  /// return null when the field is absent.
  /// </summary>
  public GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK Data { get { return GetData(new GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK()); } }
  /// <summary>
  /// Slot 6 is field 1; __indirect follows the stored relative offset to reach the nested ACK
  /// table.
  /// </summary>
  public GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK GetData(GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY> CreateGS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK> DataOffset = default(Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK>)) {
    // Data's offset is added before Result. Both are 4 bytes, so the order does not change the
    // padding, and each field's slot comes from the index in its Add method.
    builder.StartObject(2);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY.AddData(builder, DataOffset);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY.AddResult(builder, Result);
    return GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY.EndGS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY(builder);
  }

  public static void StartGS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// DataOffset must already be ended in this same builder. A default offset of 0 equals the
  /// default, so the field is left out and Data then reads as null.
  /// </summary>
  public static void AddData(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY> EndGS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY>(o);
  }
  public static void FinishGS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFYBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_NFY> offset) { builder.Finish(offset.Value); }
};


}
