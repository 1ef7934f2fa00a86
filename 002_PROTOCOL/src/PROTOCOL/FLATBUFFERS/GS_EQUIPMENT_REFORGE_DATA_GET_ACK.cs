/*
 * Reads and writes a FlatBuffers table holding an int Result, longs EquipID and BuffUID, a nested
 * EQUIP_REFORGE_BUFF table and a vector of REFORGE_DATA tables. Reading starts at GetRootAs, which
 * resolves the root offset. Each accessor then looks up its vtable slot and returns zero or null
 * for a field that was not written. Writing needs the child table and the vector finished in the
 * same builder before this object is started; FinishGS_EQUIPMENT_REFORGE_DATA_GET_ACKBuffer then
 * writes the root offset.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_EQUIPMENT_REFORGE_DATA_GET_ACK : Table {
  public static GS_EQUIPMENT_REFORGE_DATA_GET_ACK GetRootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK(_bb, new GS_EQUIPMENT_REFORGE_DATA_GET_ACK()); }
  /// <summary>
  /// The int at Position is an offset relative to that position, so adding Position back gives the
  /// table start. Passing obj lets one instance be reused across messages.
  /// </summary>
  public static GS_EQUIPMENT_REFORGE_DATA_GET_ACK GetRootAsGS_EQUIPMENT_REFORGE_DATA_GET_ACK(ByteBuffer _bb, GS_EQUIPMENT_REFORGE_DATA_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_REFORGE_DATA_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long EquipID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Slot numbers map to vtable offsets as 4 + 2 × slot: BuffUID is written by AddLong(2, ...) and
  /// read at __offset(8).
  /// </summary>
  public long BuffUID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public EQUIP_REFORGE_BUFF ReforgeBuff { get { return GetReforgeBuff(new EQUIP_REFORGE_BUFF()); } }
  public EQUIP_REFORGE_BUFF GetReforgeBuff(EQUIP_REFORGE_BUFF obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public REFORGE_DATA GetReforgeData(int j) { return GetReforgeData(new REFORGE_DATA(), j); }
  /// <summary>
  /// Each element after the start that __vector returns is a 4-byte offset, so j = 2 reads 8 bytes
  /// in and follows that offset. j must be below ReforgeDataLength.
  /// </summary>
  public REFORGE_DATA GetReforgeData(REFORGE_DATA obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ReforgeDataLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : (int)0; } }

  public static Offset<GS_EQUIPMENT_REFORGE_DATA_GET_ACK> CreateGS_EQUIPMENT_REFORGE_DATA_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long EquipID = 0,
      long BuffUID = 0,
      Offset<EQUIP_REFORGE_BUFF> ReforgeBuffOffset = default(Offset<EQUIP_REFORGE_BUFF>),
      VectorOffset ReforgeDataOffset = default(VectorOffset)) {
    // The longs go in first and the 4-byte values after, which keeps alignment padding small. The
    // order does not change the slot any field lands in.
    builder.StartObject(5);
    GS_EQUIPMENT_REFORGE_DATA_GET_ACK.AddBuffUID(builder, BuffUID);
    GS_EQUIPMENT_REFORGE_DATA_GET_ACK.AddEquipID(builder, EquipID);
    GS_EQUIPMENT_REFORGE_DATA_GET_ACK.AddReforgeData(builder, ReforgeDataOffset);
    GS_EQUIPMENT_REFORGE_DATA_GET_ACK.AddReforgeBuff(builder, ReforgeBuffOffset);
    GS_EQUIPMENT_REFORGE_DATA_GET_ACK.AddResult(builder, Result);
    return GS_EQUIPMENT_REFORGE_DATA_GET_ACK.EndGS_EQUIPMENT_REFORGE_DATA_GET_ACK(builder);
  }

  public static void StartGS_EQUIPMENT_REFORGE_DATA_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddEquipID(FlatBufferBuilder builder, long EquipID) { builder.AddLong(1, EquipID, 0); }
  public static void AddBuffUID(FlatBufferBuilder builder, long BuffUID) { builder.AddLong(2, BuffUID, 0); }
  public static void AddReforgeBuff(FlatBufferBuilder builder, Offset<EQUIP_REFORGE_BUFF> ReforgeBuffOffset) { builder.AddOffset(3, ReforgeBuffOffset.Value, 0); }
  public static void AddReforgeData(FlatBufferBuilder builder, VectorOffset ReforgeDataOffset) { builder.AddOffset(4, ReforgeDataOffset.Value, 0); }
  /// <summary>
  /// The builder fills its buffer from the back, so adding elements from last to first leaves
  /// data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateReforgeDataVector(FlatBufferBuilder builder, Offset<REFORGE_DATA>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartReforgeDataVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_EQUIPMENT_REFORGE_DATA_GET_ACK> EndGS_EQUIPMENT_REFORGE_DATA_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_REFORGE_DATA_GET_ACK>(o);
  }
  public static void FinishGS_EQUIPMENT_REFORGE_DATA_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_REFORGE_DATA_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
