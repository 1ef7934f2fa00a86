// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The table holds three int vectors, RewardItemCount, RewardItemCur and RewardItemKind, plus three
/// scalars. Each vector is read on its own, and nothing here keeps their lengths equal.
/// </summary>
public sealed class GS_EQUIPMENT_DISASSEMBLE_ACK : Table {
  public static GS_EQUIPMENT_DISASSEMBLE_ACK GetRootAsGS_EQUIPMENT_DISASSEMBLE_ACK(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_DISASSEMBLE_ACK(_bb, new GS_EQUIPMENT_DISASSEMBLE_ACK()); }
  public static GS_EQUIPMENT_DISASSEMBLE_ACK GetRootAsGS_EQUIPMENT_DISASSEMBLE_ACK(ByteBuffer _bb, GS_EQUIPMENT_DISASSEMBLE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_DISASSEMBLE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int EquipmentID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// This is 0 when the vector is absent.
  /// </summary>
  public int RewardItemCountLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Element j is read at __vector(o) + j*4, so j = 2 sits at +8. The result is 0 only when the
  /// whole vector is absent; j isn't range-checked, so keep it below RewardItemCountLength.
  /// </summary>
  public int GetRewardItemCount(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// This returns the vector's raw bytes, four little-endian bytes per element, or null when the
  /// field is absent.
  /// </summary>
  public ArraySegment<byte>? GetRewardItemCountBytes() { return __vector_as_arraysegment(6); }
  public int RewardItemCurLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The same rules hold as for GetRewardItemCount; keep j below RewardItemCurLength.
  /// </summary>
  public int GetRewardItemCur(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetRewardItemCurBytes() { return __vector_as_arraysegment(8); }
  public int RewardItemKindLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Keep j below RewardItemKindLength; an index past the end isn't caught here.
  /// </summary>
  public int GetRewardItemKind(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetRewardItemKindBytes() { return __vector_as_arraysegment(10); }
  /// <summary>
  /// One byte in slot 4 holds the flag; any nonzero value reads true.
  /// </summary>
  public bool IsCritical { get { int o = __offset(12); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  /// <summary>
  /// Slot 5 is read at __offset(14); a zero Result isn't stored and reads back as 0.
  /// </summary>
  public int Result { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EQUIPMENT_DISASSEMBLE_ACK> CreateGS_EQUIPMENT_DISASSEMBLE_ACK(FlatBufferBuilder builder,
      int EquipmentID = 0,
      VectorOffset RewardItemCountOffset = default(VectorOffset),
      VectorOffset RewardItemCurOffset = default(VectorOffset),
      VectorOffset RewardItemKindOffset = default(VectorOffset),
      bool IsCritical = false,
      int Result = 0) {
    // StartObject(6) reserves slots 0 to 5. Result, the three vector offsets and EquipmentID, all
    // 4 bytes, go in first, and the one-byte IsCritical goes last, which keeps padding small.
    builder.StartObject(6);
    GS_EQUIPMENT_DISASSEMBLE_ACK.AddResult(builder, Result);
    // Each vector offset must come from a Create or Start vector call finished before StartObject.
    // A default VectorOffset is skipped, so that vector's Length reads 0.
    GS_EQUIPMENT_DISASSEMBLE_ACK.AddRewardItemKind(builder, RewardItemKindOffset);
    GS_EQUIPMENT_DISASSEMBLE_ACK.AddRewardItemCur(builder, RewardItemCurOffset);
    GS_EQUIPMENT_DISASSEMBLE_ACK.AddRewardItemCount(builder, RewardItemCountOffset);
    GS_EQUIPMENT_DISASSEMBLE_ACK.AddEquipmentID(builder, EquipmentID);
    GS_EQUIPMENT_DISASSEMBLE_ACK.AddIsCritical(builder, IsCritical);
    return GS_EQUIPMENT_DISASSEMBLE_ACK.EndGS_EQUIPMENT_DISASSEMBLE_ACK(builder);
  }

  public static void StartGS_EQUIPMENT_DISASSEMBLE_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddEquipmentID(FlatBufferBuilder builder, int EquipmentID) { builder.AddInt(0, EquipmentID, 0); }
  public static void AddRewardItemCount(FlatBufferBuilder builder, VectorOffset RewardItemCountOffset) { builder.AddOffset(1, RewardItemCountOffset.Value, 0); }
  public static void AddRewardItemCur(FlatBufferBuilder builder, VectorOffset RewardItemCurOffset) { builder.AddOffset(2, RewardItemCurOffset.Value, 0); }
  public static void AddRewardItemKind(FlatBufferBuilder builder, VectorOffset RewardItemKindOffset) { builder.AddOffset(3, RewardItemKindOffset.Value, 0); }
  /// <summary>
  /// AddBool skips false, so a false flag leaves slot 4 empty.
  /// </summary>
  public static void AddIsCritical(FlatBufferBuilder builder, bool IsCritical) { builder.AddBool(4, IsCritical, false); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(5, Result, 0); }
  /// <summary>
  /// Values are added from the last index down, because the builder writes back to front. For
  /// example, {5, 7} pushes 7, then 5, so GetRewardItemCount(0) returns 5.
  /// </summary>
  public static VectorOffset CreateRewardItemCountVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller adds numElems ints with builder.AddInt, last element first, then
  /// calls builder.EndVector for the VectorOffset.
  /// </summary>
  public static void StartRewardItemCountVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateRewardItemCurVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartRewardItemCurVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// This fills the vector in the same reverse order as CreateRewardItemCountVector; an empty array
  /// gives a vector of length 0.
  /// </summary>
  public static VectorOffset CreateRewardItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartRewardItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// EndObject closes the table and returns its offset, which is passed to the Finish method below.
  /// </summary>
  public static Offset<GS_EQUIPMENT_DISASSEMBLE_ACK> EndGS_EQUIPMENT_DISASSEMBLE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_DISASSEMBLE_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset so that GetRootAsGS_EQUIPMENT_DISASSEMBLE_ACK can find the
  /// table. Call it once, after all vectors and the table are built.
  /// </summary>
  public static void FinishGS_EQUIPMENT_DISASSEMBLE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_DISASSEMBLE_ACK> offset) { builder.Finish(offset.Value); }
};


}
