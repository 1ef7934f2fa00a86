/*
 * Serializes and reads a five-field FlatBuffers table: int Result, nested USE_ITEM and EQUIPMENT
 * tables, and two long ids, EquipID and UnequipID. The nested tables must be finished with the
 * builder before StartObject and are linked by offset through Create or through AddDeleteItem and
 * AddInfo. On reading, the DeleteItem and Info properties allocate a new wrapper on each access,
 * while the Get forms fill one the caller supplies. Both return null when the table was not
 * written.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_ITEM_CREATE_EQUIPMENTS_ACK : Table {
  public GS_ITEM_CREATE_EQUIPMENTS_ACK() { }
  public static GS_ITEM_CREATE_EQUIPMENTS_ACK GetRootAsGS_ITEM_CREATE_EQUIPMENTS_ACK(ByteBuffer _bb) { return GetRootAsGS_ITEM_CREATE_EQUIPMENTS_ACK(_bb, new GS_ITEM_CREATE_EQUIPMENTS_ACK()); }
  public static GS_ITEM_CREATE_EQUIPMENTS_ACK GetRootAsGS_ITEM_CREATE_EQUIPMENTS_ACK(ByteBuffer _bb, GS_ITEM_CREATE_EQUIPMENTS_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ITEM_CREATE_EQUIPMENTS_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public USE_ITEM DeleteItem { get { return GetDeleteItem(new USE_ITEM()); } }
  /// <summary>
  /// __indirect follows the 4-byte relative offset stored in the field to the start of the nested
  /// table. That position and the shared buffer are then handed to the wrapper.
  /// </summary>
  public USE_ITEM GetDeleteItem(USE_ITEM obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public EQUIPMENT Info { get { return GetInfo(new EQUIPMENT()); } }
  public EQUIPMENT GetInfo(EQUIPMENT obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long EquipID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UnequipID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_ITEM_CREATE_EQUIPMENTS_ACK> CreateGS_ITEM_CREATE_EQUIPMENTS_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<USE_ITEM> deleteItemOffset = default(Offset<USE_ITEM>),
      Offset<EQUIPMENT> InfoOffset = default(Offset<EQUIPMENT>),
      long equipID = 0,
      long unequipID = 0) {
    builder.StartObject(5);
    // The two longs are added first, then the 4-byte offsets and the int, so the 8-byte values
    // stay aligned with little padding.
    GS_ITEM_CREATE_EQUIPMENTS_ACK.AddUnequipID(builder, unequipID);
    GS_ITEM_CREATE_EQUIPMENTS_ACK.AddEquipID(builder, equipID);
    GS_ITEM_CREATE_EQUIPMENTS_ACK.AddInfo(builder, InfoOffset);
    GS_ITEM_CREATE_EQUIPMENTS_ACK.AddDeleteItem(builder, deleteItemOffset);
    GS_ITEM_CREATE_EQUIPMENTS_ACK.AddResult(builder, Result);
    return GS_ITEM_CREATE_EQUIPMENTS_ACK.EndGS_ITEM_CREATE_EQUIPMENTS_ACK(builder);
  }

  public static void StartGS_ITEM_CREATE_EQUIPMENTS_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// A default Offset has Value 0, which matches the default passed here. An unset DeleteItem is
  /// therefore omitted and reads back as null.
  /// </summary>
  public static void AddDeleteItem(FlatBufferBuilder builder, Offset<USE_ITEM> deleteItemOffset) { builder.AddOffset(1, deleteItemOffset.Value, 0); }
  public static void AddInfo(FlatBufferBuilder builder, Offset<EQUIPMENT> InfoOffset) { builder.AddOffset(2, InfoOffset.Value, 0); }
  public static void AddEquipID(FlatBufferBuilder builder, long equipID) { builder.AddLong(3, equipID, 0); }
  public static void AddUnequipID(FlatBufferBuilder builder, long unequipID) { builder.AddLong(4, unequipID, 0); }
  public static Offset<GS_ITEM_CREATE_EQUIPMENTS_ACK> EndGS_ITEM_CREATE_EQUIPMENTS_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ITEM_CREATE_EQUIPMENTS_ACK>(o);
  }
  public static void FinishGS_ITEM_CREATE_EQUIPMENTS_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ITEM_CREATE_EQUIPMENTS_ACK> offset) { builder.Finish(offset.Value); }
};


}
