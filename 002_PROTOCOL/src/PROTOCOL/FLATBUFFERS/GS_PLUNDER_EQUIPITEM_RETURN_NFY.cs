/*
 * Wraps a one-field table whose only field is a reference to a nested EQUIPMENT table. Readers use
 * GetRootAs and then EquipItem. Writers must finish the EQUIPMENT table first and pass its offset
 * to Create, because the builder cannot start a second table while this one is open.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_PLUNDER_EQUIPITEM_RETURN_NFY : Table {
  public static GS_PLUNDER_EQUIPITEM_RETURN_NFY GetRootAsGS_PLUNDER_EQUIPITEM_RETURN_NFY(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPITEM_RETURN_NFY(_bb, new GS_PLUNDER_EQUIPITEM_RETURN_NFY()); }
  public static GS_PLUNDER_EQUIPITEM_RETURN_NFY GetRootAsGS_PLUNDER_EQUIPITEM_RETURN_NFY(ByteBuffer _bb, GS_PLUNDER_EQUIPITEM_RETURN_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPITEM_RETURN_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a new EQUIPMENT on each read.
  /// </summary>
  public EQUIPMENT EquipItem { get { return GetEquipItem(new EQUIPMENT()); } }
  /// <summary>
  /// Follows the stored relative offset to the nested table and initialises the supplied object
  /// there, so one EQUIPMENT can be reused across reads. Returns null when the field was never
  /// written.
  /// </summary>
  public EQUIPMENT GetEquipItem(EQUIPMENT obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_PLUNDER_EQUIPITEM_RETURN_NFY> CreateGS_PLUNDER_EQUIPITEM_RETURN_NFY(FlatBufferBuilder builder,
      Offset<EQUIPMENT> EquipItemOffset = default(Offset<EQUIPMENT>)) {
    builder.StartObject(1);
    GS_PLUNDER_EQUIPITEM_RETURN_NFY.AddEquipItem(builder, EquipItemOffset);
    return GS_PLUNDER_EQUIPITEM_RETURN_NFY.EndGS_PLUNDER_EQUIPITEM_RETURN_NFY(builder);
  }

  public static void StartGS_PLUNDER_EQUIPITEM_RETURN_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddEquipItem(FlatBufferBuilder builder, Offset<EQUIPMENT> EquipItemOffset) { builder.AddOffset(0, EquipItemOffset.Value, 0); }
  public static Offset<GS_PLUNDER_EQUIPITEM_RETURN_NFY> EndGS_PLUNDER_EQUIPITEM_RETURN_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPITEM_RETURN_NFY>(o);
  }
  public static void FinishGS_PLUNDER_EQUIPITEM_RETURN_NFYBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPITEM_RETURN_NFY> offset) { builder.Finish(offset.Value); }
};


}
