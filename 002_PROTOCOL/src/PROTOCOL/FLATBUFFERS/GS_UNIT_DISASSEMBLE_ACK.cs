/*
 * Holds the reply to a unit disassemble request as a FlatBuffers table. It has a result code, a
 * unit ID and type, a vector of UNIT tables, a bunker flag, and a core item kind and count. The
 * vector is built first with CreateDelArmyVector or StartDelArmyVector, and its offset is passed
 * to Create or AddDelArmy while the table is open. End and Finish then close the buffer, and
 * readers rebind through GetRootAs.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_UNIT_DISASSEMBLE_ACK : Table {
  public static GS_UNIT_DISASSEMBLE_ACK GetRootAsGS_UNIT_DISASSEMBLE_ACK(ByteBuffer _bb) { return GetRootAsGS_UNIT_DISASSEMBLE_ACK(_bb, new GS_UNIT_DISASSEMBLE_ACK()); }
  public static GS_UNIT_DISASSEMBLE_ACK GetRootAsGS_UNIT_DISASSEMBLE_ACK(ByteBuffer _bb, GS_UNIT_DISASSEMBLE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_UNIT_DISASSEMBLE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UnitID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int UnitType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public UNIT GetDelArmy(int j) { return GetDelArmy(new UNIT(), j); }
  /// <summary>
  /// Each vector element is a 4-byte relative offset, so element j sits at the vector start plus
  /// j*4, and __indirect follows it to the UNIT table; for j = 2 that is 8 bytes in. No range check
  /// is made, so callers must keep j below DelArmyLength.
  /// </summary>
  public UNIT GetDelArmy(UNIT obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int DelArmyLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The flag is stored as one byte, and any nonzero byte reads as true. An absent field reads as
  /// false.
  /// </summary>
  public bool IsBunkerUnit { get { int o = __offset(12); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int CoreItemKind { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurCoreItemCnt { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_UNIT_DISASSEMBLE_ACK> CreateGS_UNIT_DISASSEMBLE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UnitID = 0,
      int UnitType = 0,
      VectorOffset DelArmyOffset = default(VectorOffset),
      bool IsBunkerUnit = false,
      int CoreItemKind = 0,
      int CurCoreItemCnt = 0) {
    // The DelArmy vector must already be finished at this point, because the builder does not
    // allow a vector to be started while this object is open.
    builder.StartObject(7);
    GS_UNIT_DISASSEMBLE_ACK.AddUnitID(builder, UnitID);
    GS_UNIT_DISASSEMBLE_ACK.AddCurCoreItemCnt(builder, CurCoreItemCnt);
    GS_UNIT_DISASSEMBLE_ACK.AddCoreItemKind(builder, CoreItemKind);
    GS_UNIT_DISASSEMBLE_ACK.AddDelArmy(builder, DelArmyOffset);
    GS_UNIT_DISASSEMBLE_ACK.AddUnitType(builder, UnitType);
    GS_UNIT_DISASSEMBLE_ACK.AddResult(builder, Result);
    // The one-byte bool is added last, after the long and the 4-byte ints and offset, to keep
    // padding small.
    GS_UNIT_DISASSEMBLE_ACK.AddIsBunkerUnit(builder, IsBunkerUnit);
    return GS_UNIT_DISASSEMBLE_ACK.EndGS_UNIT_DISASSEMBLE_ACK(builder);
  }

  public static void StartGS_UNIT_DISASSEMBLE_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUnitID(FlatBufferBuilder builder, long UnitID) { builder.AddLong(1, UnitID, 0); }
  public static void AddUnitType(FlatBufferBuilder builder, int UnitType) { builder.AddInt(2, UnitType, 0); }
  public static void AddDelArmy(FlatBufferBuilder builder, VectorOffset DelArmyOffset) { builder.AddOffset(3, DelArmyOffset.Value, 0); }
  /// <summary>
  /// Offsets are added from the last element back to the first because the builder writes toward
  /// lower addresses. This leaves data[0] first in the finished vector.
  /// </summary>
  public static VectorOffset CreateDelArmyVector(FlatBufferBuilder builder, Offset<UNIT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDelArmyVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddIsBunkerUnit(FlatBufferBuilder builder, bool IsBunkerUnit) { builder.AddBool(4, IsBunkerUnit, false); }
  public static void AddCoreItemKind(FlatBufferBuilder builder, int CoreItemKind) { builder.AddInt(5, CoreItemKind, 0); }
  public static void AddCurCoreItemCnt(FlatBufferBuilder builder, int CurCoreItemCnt) { builder.AddInt(6, CurCoreItemCnt, 0); }
  public static Offset<GS_UNIT_DISASSEMBLE_ACK> EndGS_UNIT_DISASSEMBLE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_UNIT_DISASSEMBLE_ACK>(o);
  }
  public static void FinishGS_UNIT_DISASSEMBLE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_UNIT_DISASSEMBLE_ACK> offset) { builder.Finish(offset.Value); }
};


}
