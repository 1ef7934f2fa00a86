// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table that declares no fields. Create and the Start and End pair write a table
/// with an empty vtable. A reader placed on it with GetRootAs has no properties to read.
/// </summary>
public sealed class COMMON_BUFF_SKILL : Table {
  public static COMMON_BUFF_SKILL GetRootAsCOMMON_BUFF_SKILL(ByteBuffer _bb) { return GetRootAsCOMMON_BUFF_SKILL(_bb, new COMMON_BUFF_SKILL()); }
  public static COMMON_BUFF_SKILL GetRootAsCOMMON_BUFF_SKILL(ByteBuffer _bb, COMMON_BUFF_SKILL obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public COMMON_BUFF_SKILL __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// Opens and at once closes a zero-field table. The returned offset can be stored in a parent
  /// table like any other.
  /// </summary>
  public static Offset<COMMON_BUFF_SKILL> CreateCOMMON_BUFF_SKILL(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return COMMON_BUFF_SKILL.EndCOMMON_BUFF_SKILL(builder);
  }

  public static void StartCOMMON_BUFF_SKILL(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<COMMON_BUFF_SKILL> EndCOMMON_BUFF_SKILL(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<COMMON_BUFF_SKILL>(o);
  }
};


}
