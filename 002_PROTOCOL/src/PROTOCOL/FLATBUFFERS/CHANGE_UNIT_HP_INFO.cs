// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table with no fields. It is placed in a buffer the same way as the other tables,
/// but it has no properties to read. Building one writes only an empty vtable and the table header.
/// </summary>
public sealed class CHANGE_UNIT_HP_INFO : Table {
  public static CHANGE_UNIT_HP_INFO GetRootAsCHANGE_UNIT_HP_INFO(ByteBuffer _bb) { return GetRootAsCHANGE_UNIT_HP_INFO(_bb, new CHANGE_UNIT_HP_INFO()); }
  public static CHANGE_UNIT_HP_INFO GetRootAsCHANGE_UNIT_HP_INFO(ByteBuffer _bb, CHANGE_UNIT_HP_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CHANGE_UNIT_HP_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<CHANGE_UNIT_HP_INFO> CreateCHANGE_UNIT_HP_INFO(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return CHANGE_UNIT_HP_INFO.EndCHANGE_UNIT_HP_INFO(builder);
  }

  /// <summary>
  /// No Add calls exist, so the only valid sequence is Start followed directly by End.
  /// </summary>
  public static void StartCHANGE_UNIT_HP_INFO(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<CHANGE_UNIT_HP_INFO> EndCHANGE_UNIT_HP_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CHANGE_UNIT_HP_INFO>(o);
  }
};


}
