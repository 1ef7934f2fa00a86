// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with no fields. A view over it only records its position, and building one writes just a
/// vtable and a table header.
/// </summary>
public sealed class PLATFORM_REWARD : Table {
  public static PLATFORM_REWARD GetRootAsPLATFORM_REWARD(ByteBuffer _bb) { return GetRootAsPLATFORM_REWARD(_bb, new PLATFORM_REWARD()); }
  public static PLATFORM_REWARD GetRootAsPLATFORM_REWARD(ByteBuffer _bb, PLATFORM_REWARD obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PLATFORM_REWARD __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<PLATFORM_REWARD> CreatePLATFORM_REWARD(FlatBufferBuilder builder) {
    // StartObject(0) reserves no slots, so the table can be ended straight away. The returned
    // offset still has to go to Finish or into a parent field to be reachable.
    builder.StartObject(0);
    return PLATFORM_REWARD.EndPLATFORM_REWARD(builder);
  }

  public static void StartPLATFORM_REWARD(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<PLATFORM_REWARD> EndPLATFORM_REWARD(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PLATFORM_REWARD>(o);
  }
};


}
