// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries an int vector MaterialGrade plus two ints, SlotCount and EquipType. A writer turns an
/// int array into a vector with CreateMaterialGradeVector before starting the table, then passes
/// that offset and the ints to Create. A reader indexes the vector with GetMaterialGrade or takes
/// all of it as bytes.
/// </summary>
public sealed class GS_EQUIP_RATIO_GET_REQ : Table {
  public static GS_EQUIP_RATIO_GET_REQ GetRootAsGS_EQUIP_RATIO_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_EQUIP_RATIO_GET_REQ(_bb, new GS_EQUIP_RATIO_GET_REQ()); }
  public static GS_EQUIP_RATIO_GET_REQ GetRootAsGS_EQUIP_RATIO_GET_REQ(ByteBuffer _bb, GS_EQUIP_RATIO_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIP_RATIO_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MaterialGradeLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Ints are stored inline, so element j is read directly at the vector start plus j*4 with no
  /// indirection. If the vector is absent every index returns 0, which cannot be told apart from a
  /// stored 0; MaterialGradeLength shows which case applies.
  /// </summary>
  public int GetMaterialGrade(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Exposes the vector as raw bytes, four per element in the little-endian order FlatBuffers
  /// stores them, for callers that take the whole array at once.
  /// </summary>
  public ArraySegment<byte>? GetMaterialGradeBytes() { return __vector_as_arraysegment(4); }
  public int SlotCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EquipType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EQUIP_RATIO_GET_REQ> CreateGS_EQUIP_RATIO_GET_REQ(FlatBufferBuilder builder,
      VectorOffset MaterialGradeOffset = default(VectorOffset),
      int SlotCount = 0,
      int EquipType = 0) {
    builder.StartObject(3);
    // The vector must already exist in the builder before this point, because here it is
    // referenced only by its offset.
    GS_EQUIP_RATIO_GET_REQ.AddEquipType(builder, EquipType);
    GS_EQUIP_RATIO_GET_REQ.AddSlotCount(builder, SlotCount);
    GS_EQUIP_RATIO_GET_REQ.AddMaterialGrade(builder, MaterialGradeOffset);
    return GS_EQUIP_RATIO_GET_REQ.EndGS_EQUIP_RATIO_GET_REQ(builder);
  }

  public static void StartGS_EQUIP_RATIO_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddMaterialGrade(FlatBufferBuilder builder, VectorOffset MaterialGradeOffset) { builder.AddOffset(0, MaterialGradeOffset.Value, 0); }
  public static void AddSlotCount(FlatBufferBuilder builder, int SlotCount) { builder.AddInt(1, SlotCount, 0); }
  public static void AddEquipType(FlatBufferBuilder builder, int EquipType) { builder.AddInt(2, EquipType, 0); }
  /// <summary>
  /// The loop pushes elements from last to first because the builder grows downward. For data {1,
  /// 3, 5} it adds 5, then 3, then 1, so GetMaterialGrade(0) returns 1.
  /// </summary>
  public static VectorOffset CreateMaterialGradeVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartMaterialGradeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_EQUIP_RATIO_GET_REQ> EndGS_EQUIP_RATIO_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIP_RATIO_GET_REQ>(o);
  }
};


}
