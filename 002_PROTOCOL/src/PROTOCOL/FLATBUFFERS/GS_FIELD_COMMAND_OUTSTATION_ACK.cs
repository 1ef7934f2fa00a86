// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A read view over an acknowledgment table in a ByteBuffer, plus static helpers that build one.
/// Each getter decodes straight from the buffer. The instance keeps only the buffer and the table's
/// start position, so it is only meaningful while that buffer is left unchanged.
/// </summary>
public sealed class GS_FIELD_COMMAND_OUTSTATION_ACK : Table {
  public static GS_FIELD_COMMAND_OUTSTATION_ACK GetRootAsGS_FIELD_COMMAND_OUTSTATION_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_OUTSTATION_ACK(_bb, new GS_FIELD_COMMAND_OUTSTATION_ACK()); }
  /// <summary>
  /// The four bytes at Position hold the offset from Position to the root table, so with Position 0
  /// and a stored 24 the table begins at byte 24. Passing obj reuses an existing instance instead
  /// of allocating a new one.
  /// </summary>
  public static GS_FIELD_COMMAND_OUTSTATION_ACK GetRootAsGS_FIELD_COMMAND_OUTSTATION_ACK(ByteBuffer _bb, GS_FIELD_COMMAND_OUTSTATION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_OUTSTATION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset returns 0 when the field's vtable slot is empty. The builder skips any value equal to
  /// the default 0, so a stored 0 and a missing field read back the same.
  /// </summary>
  public int CarrierID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CarrierStatus { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SquadronDefenseInfoLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public SQUADRON_DEFENSE_INFO GetSquadronDefenseInfo(int j) { return GetSquadronDefenseInfo(new SQUADRON_DEFENSE_INFO(), j); }
  /// <summary>
  /// j should stay within 0..SquadronDefenseInfoLength-1, since it is not checked here. Each
  /// element is a 4-byte relative offset that __indirect follows to the element table. Null comes
  /// back only when the whole vector is absent.
  /// </summary>
  public SQUADRON_DEFENSE_INFO GetSquadronDefenseInfo(SQUADRON_DEFENSE_INFO obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int IsFree { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UseItemCnt { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UseItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_COMMAND_OUTSTATION_ACK> CreateGS_FIELD_COMMAND_OUTSTATION_ACK(FlatBufferBuilder builder,
      int CarrierID = 0,
      int CarrierStatus = 0,
      VectorOffset SquadronDefenseInfoOffset = default(VectorOffset),
      int IsFree = 0,
      int Result = 0,
      int UseItemCnt = 0,
      int UseItemKind = 0) {
    // All seven fields are 4 bytes wide, so adding them from the last slot back to the first adds
    // no alignment padding. The slot number given to each Add call, not the call order, decides
    // where a value is read from.
    builder.StartObject(7);
    GS_FIELD_COMMAND_OUTSTATION_ACK.AddUseItemKind(builder, UseItemKind);
    GS_FIELD_COMMAND_OUTSTATION_ACK.AddUseItemCnt(builder, UseItemCnt);
    GS_FIELD_COMMAND_OUTSTATION_ACK.AddResult(builder, Result);
    GS_FIELD_COMMAND_OUTSTATION_ACK.AddIsFree(builder, IsFree);
    GS_FIELD_COMMAND_OUTSTATION_ACK.AddSquadronDefenseInfo(builder, SquadronDefenseInfoOffset);
    GS_FIELD_COMMAND_OUTSTATION_ACK.AddCarrierStatus(builder, CarrierStatus);
    GS_FIELD_COMMAND_OUTSTATION_ACK.AddCarrierID(builder, CarrierID);
    return GS_FIELD_COMMAND_OUTSTATION_ACK.EndGS_FIELD_COMMAND_OUTSTATION_ACK(builder);
  }

  public static void StartGS_FIELD_COMMAND_OUTSTATION_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  /// <summary>
  /// Slot n is read at vtable offset 4 + 2n. Slot 0 here matches __offset(4) in CarrierID, and slot
  /// 5 in AddUseItemCnt matches __offset(14).
  /// </summary>
  public static void AddCarrierID(FlatBufferBuilder builder, int CarrierID) { builder.AddInt(0, CarrierID, 0); }
  public static void AddCarrierStatus(FlatBufferBuilder builder, int CarrierStatus) { builder.AddInt(1, CarrierStatus, 0); }
  public static void AddSquadronDefenseInfo(FlatBufferBuilder builder, VectorOffset SquadronDefenseInfoOffset) { builder.AddOffset(2, SquadronDefenseInfoOffset.Value, 0); }
  public static void AddIsFree(FlatBufferBuilder builder, int IsFree) { builder.AddInt(3, IsFree, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(4, Result, 0); }
  public static void AddUseItemCnt(FlatBufferBuilder builder, int UseItemCnt) { builder.AddInt(5, UseItemCnt, 0); }
  public static void AddUseItemKind(FlatBufferBuilder builder, int UseItemKind) { builder.AddInt(6, UseItemKind, 0); }
  /// <summary>
  /// The builder writes from the end of its buffer toward the front. Adding the last element first
  /// therefore leaves data[0] at index 0 when the vector is read back.
  /// </summary>
  public static VectorOffset CreateSquadronDefenseInfoVector(FlatBufferBuilder builder, Offset<SQUADRON_DEFENSE_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronDefenseInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_FIELD_COMMAND_OUTSTATION_ACK> EndGS_FIELD_COMMAND_OUTSTATION_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_OUTSTATION_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_FIELD_COMMAND_OUTSTATION_ACK reads first. It goes
  /// after EndGS_FIELD_COMMAND_OUTSTATION_ACK as the final step before the builder's bytes are
  /// used.
  /// </summary>
  public static void FinishGS_FIELD_COMMAND_OUTSTATION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_COMMAND_OUTSTATION_ACK> offset) { builder.Finish(offset.Value); }
};


}
