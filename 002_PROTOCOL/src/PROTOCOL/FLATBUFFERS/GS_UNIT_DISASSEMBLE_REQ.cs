/*
 * Encodes a unit disassemble request as a FlatBuffers table of a 64-bit unit ID, a unit type, a
 * bunker flag and a core item kind. Readers rebind through GetRootAs and read each field when it
 * is used, and absent fields give 0 or false. Writers use Create, or the Start, Add and End
 * helpers, and then call Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_UNIT_DISASSEMBLE_REQ : Table {
  public static GS_UNIT_DISASSEMBLE_REQ GetRootAsGS_UNIT_DISASSEMBLE_REQ(ByteBuffer _bb) { return GetRootAsGS_UNIT_DISASSEMBLE_REQ(_bb, new GS_UNIT_DISASSEMBLE_REQ()); }
  public static GS_UNIT_DISASSEMBLE_REQ GetRootAsGS_UNIT_DISASSEMBLE_REQ(ByteBuffer _bb, GS_UNIT_DISASSEMBLE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_UNIT_DISASSEMBLE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UnitID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int UnitType { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A nonzero byte reads as true. Here the flag is field id 2 in slot 8, whereas in the
  /// disassemble reply the same flag is field 4 in slot 12.
  /// </summary>
  public bool IsBunkerUnit { get { int o = __offset(8); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int CoreItemKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_UNIT_DISASSEMBLE_REQ> CreateGS_UNIT_DISASSEMBLE_REQ(FlatBufferBuilder builder,
      long UnitID = 0,
      int UnitType = 0,
      bool IsBunkerUnit = false,
      int CoreItemKind = 0) {
    builder.StartObject(4);
    GS_UNIT_DISASSEMBLE_REQ.AddUnitID(builder, UnitID);
    GS_UNIT_DISASSEMBLE_REQ.AddCoreItemKind(builder, CoreItemKind);
    GS_UNIT_DISASSEMBLE_REQ.AddUnitType(builder, UnitType);
    // The bool is added last, after the long and the two ints, so the one-byte value does not
    // force padding before wider fields. Its default is false, so a false value is not written
    // unless defaults are forced.
    GS_UNIT_DISASSEMBLE_REQ.AddIsBunkerUnit(builder, IsBunkerUnit);
    return GS_UNIT_DISASSEMBLE_REQ.EndGS_UNIT_DISASSEMBLE_REQ(builder);
  }

  public static void StartGS_UNIT_DISASSEMBLE_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddUnitID(FlatBufferBuilder builder, long UnitID) { builder.AddLong(0, UnitID, 0); }
  public static void AddUnitType(FlatBufferBuilder builder, int UnitType) { builder.AddInt(1, UnitType, 0); }
  public static void AddIsBunkerUnit(FlatBufferBuilder builder, bool IsBunkerUnit) { builder.AddBool(2, IsBunkerUnit, false); }
  public static void AddCoreItemKind(FlatBufferBuilder builder, int CoreItemKind) { builder.AddInt(3, CoreItemKind, 0); }
  public static Offset<GS_UNIT_DISASSEMBLE_REQ> EndGS_UNIT_DISASSEMBLE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_UNIT_DISASSEMBLE_REQ>(o);
  }
  public static void FinishGS_UNIT_DISASSEMBLE_REQBuffer(FlatBufferBuilder builder, Offset<GS_UNIT_DISASSEMBLE_REQ> offset) { builder.Finish(offset.Value); }
};


}
