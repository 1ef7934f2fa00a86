// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GAMBLE_INIT_REQ : Table {
  public static GS_GAMBLE_INIT_REQ GetRootAsGS_GAMBLE_INIT_REQ(ByteBuffer _bb) { return GetRootAsGS_GAMBLE_INIT_REQ(_bb, new GS_GAMBLE_INIT_REQ()); }
  public static GS_GAMBLE_INIT_REQ GetRootAsGS_GAMBLE_INIT_REQ(ByteBuffer _bb, GS_GAMBLE_INIT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Binds the accessor. The table has no fields, so nothing is ever read through bb_pos.
  /// </summary>
  public GS_GAMBLE_INIT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_GAMBLE_INIT_REQ> CreateGS_GAMBLE_INIT_REQ(FlatBufferBuilder builder) {
    // Reserves zero slots. EndObject still writes a vtable and a table header, so the result is a
    // valid root that carries no data.
    builder.StartObject(0);
    return GS_GAMBLE_INIT_REQ.EndGS_GAMBLE_INIT_REQ(builder);
  }

  /// <summary>
  /// On the manual path this must be followed directly by EndGS_GAMBLE_INIT_REQ, because there are
  /// no fields to add.
  /// </summary>
  public static void StartGS_GAMBLE_INIT_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_GAMBLE_INIT_REQ> EndGS_GAMBLE_INIT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GAMBLE_INIT_REQ>(o);
  }
};


}
