// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with no fields. The view only tracks where the table starts, and building one writes
/// just its vtable and header.
/// </summary>
public sealed class SHIP_BRIEF : Table {
  public static SHIP_BRIEF GetRootAsSHIP_BRIEF(ByteBuffer _bb) { return GetRootAsSHIP_BRIEF(_bb, new SHIP_BRIEF()); }
  public static SHIP_BRIEF GetRootAsSHIP_BRIEF(ByteBuffer _bb, SHIP_BRIEF obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHIP_BRIEF __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<SHIP_BRIEF> CreateSHIP_BRIEF(FlatBufferBuilder builder) {
    // With zero slots there is nothing to add between Start and End. The returned offset must
    // still be stored in a parent or passed to Finish.
    builder.StartObject(0);
    return SHIP_BRIEF.EndSHIP_BRIEF(builder);
  }

  public static void StartSHIP_BRIEF(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<SHIP_BRIEF> EndSHIP_BRIEF(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SHIP_BRIEF>(o);
  }
};


}
