/*
 * Wraps a one-field FlatBuffers table carrying the long EquipID.
 * CreateGS_EQUIPMENT_REFORGE_DATA_GET_REQ opens a one-slot object, adds the value and closes it.
 * FinishGS_EQUIPMENT_REFORGE_DATA_GET_REQBuffer then writes the root offset that GetRootAs reads
 * back from the buffer's Position to locate the table.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_EQUIPMENT_REFORGE_DATA_GET_REQ : Table {
  public static GS_EQUIPMENT_REFORGE_DATA_GET_REQ GetRootAsGS_EQUIPMENT_REFORGE_DATA_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_REFORGE_DATA_GET_REQ(_bb, new GS_EQUIPMENT_REFORGE_DATA_GET_REQ()); }
  public static GS_EQUIPMENT_REFORGE_DATA_GET_REQ GetRootAsGS_EQUIPMENT_REFORGE_DATA_GET_REQ(ByteBuffer _bb, GS_EQUIPMENT_REFORGE_DATA_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_REFORGE_DATA_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable offset 4. If it is missing, which is how an EquipID of 0 is encoded, the
  /// getter returns 0.
  /// </summary>
  public long EquipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }

  public static Offset<GS_EQUIPMENT_REFORGE_DATA_GET_REQ> CreateGS_EQUIPMENT_REFORGE_DATA_GET_REQ(FlatBufferBuilder builder,
      long EquipID = 0) {
    builder.StartObject(1);
    GS_EQUIPMENT_REFORGE_DATA_GET_REQ.AddEquipID(builder, EquipID);
    return GS_EQUIPMENT_REFORGE_DATA_GET_REQ.EndGS_EQUIPMENT_REFORGE_DATA_GET_REQ(builder);
  }

  public static void StartGS_EQUIPMENT_REFORGE_DATA_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// The last argument is the default: AddLong skips the write when EquipID equals 0, unless the
  /// builder forces defaults.
  /// </summary>
  public static void AddEquipID(FlatBufferBuilder builder, long EquipID) { builder.AddLong(0, EquipID, 0); }
  public static Offset<GS_EQUIPMENT_REFORGE_DATA_GET_REQ> EndGS_EQUIPMENT_REFORGE_DATA_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_REFORGE_DATA_GET_REQ>(o);
  }
  public static void FinishGS_EQUIPMENT_REFORGE_DATA_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_REFORGE_DATA_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
