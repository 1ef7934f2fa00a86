/*
 * Encodes and decodes a FlatBuffers table with a long EquipID and ints Count and StepNumber, in
 * slots 0, 1 and 2. Decoding starts from GetRootAs on a buffer whose root offset
 * FinishGS_EQUIPMENT_REFORGE_REQBuffer wrote. Encoding either calls CreateGS_EQUIPMENT_REFORGE_REQ
 * with all three values or calls Start, the Add methods and End by hand.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_EQUIPMENT_REFORGE_REQ : Table {
  public static GS_EQUIPMENT_REFORGE_REQ GetRootAsGS_EQUIPMENT_REFORGE_REQ(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_REFORGE_REQ(_bb, new GS_EQUIPMENT_REFORGE_REQ()); }
  public static GS_EQUIPMENT_REFORGE_REQ GetRootAsGS_EQUIPMENT_REFORGE_REQ(ByteBuffer _bb, GS_EQUIPMENT_REFORGE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_REFORGE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long EquipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public int Count { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// StepNumber is slot 2, so its vtable entry is at 4 + 2 × 2 = 8. An absent entry reads as 0.
  /// </summary>
  public int StepNumber { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EQUIPMENT_REFORGE_REQ> CreateGS_EQUIPMENT_REFORGE_REQ(FlatBufferBuilder builder,
      long EquipID = 0,
      int Count = 0,
      int StepNumber = 0) {
    // Adding the long before the two ints keeps alignment padding small. The Add order does not
    // move any slot, since each call names its own slot index.
    builder.StartObject(3);
    GS_EQUIPMENT_REFORGE_REQ.AddEquipID(builder, EquipID);
    GS_EQUIPMENT_REFORGE_REQ.AddStepNumber(builder, StepNumber);
    GS_EQUIPMENT_REFORGE_REQ.AddCount(builder, Count);
    return GS_EQUIPMENT_REFORGE_REQ.EndGS_EQUIPMENT_REFORGE_REQ(builder);
  }

  public static void StartGS_EQUIPMENT_REFORGE_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddEquipID(FlatBufferBuilder builder, long EquipID) { builder.AddLong(0, EquipID, 0); }
  public static void AddCount(FlatBufferBuilder builder, int Count) { builder.AddInt(1, Count, 0); }
  public static void AddStepNumber(FlatBufferBuilder builder, int StepNumber) { builder.AddInt(2, StepNumber, 0); }
  public static Offset<GS_EQUIPMENT_REFORGE_REQ> EndGS_EQUIPMENT_REFORGE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_REFORGE_REQ>(o);
  }
  public static void FinishGS_EQUIPMENT_REFORGE_REQBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_REFORGE_REQ> offset) { builder.Finish(offset.Value); }
};


}
