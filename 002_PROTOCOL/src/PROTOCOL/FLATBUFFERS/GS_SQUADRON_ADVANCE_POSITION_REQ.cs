namespace PROTOCOL.FLATBUFFERS {
using global::System;
using global::FlatBuffers;

public sealed class GS_SQUADRON_ADVANCE_POSITION_REQ : Table {
  public static GS_SQUADRON_ADVANCE_POSITION_REQ GetRootAsGS_SQUADRON_ADVANCE_POSITION_REQ(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_ADVANCE_POSITION_REQ(_bb, new GS_SQUADRON_ADVANCE_POSITION_REQ()); }
  /// <summary>
  /// Finds the root table by adding the offset stored at Position to Position itself.
  /// </summary>
  public static GS_SQUADRON_ADVANCE_POSITION_REQ GetRootAsGS_SQUADRON_ADVANCE_POSITION_REQ(ByteBuffer _bb, GS_SQUADRON_ADVANCE_POSITION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_ADVANCE_POSITION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long SquadronID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_SQUADRON_ADVANCE_POSITION_REQ> CreateGS_SQUADRON_ADVANCE_POSITION_REQ(FlatBufferBuilder builder,
      long SquadronID = 0) {
    // StartObject(1) makes room for the single field. Adding any other field id would go past the
    // vtable size given here.
    builder.StartObject(1);
    GS_SQUADRON_ADVANCE_POSITION_REQ.AddSquadronID(builder, SquadronID);
    return GS_SQUADRON_ADVANCE_POSITION_REQ.EndGS_SQUADRON_ADVANCE_POSITION_REQ(builder);
  }

  public static void StartGS_SQUADRON_ADVANCE_POSITION_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A SquadronID of 0 equals the default, so it is not written and reads back through the absent
  /// path.
  /// </summary>
  public static void AddSquadronID(FlatBufferBuilder builder, long SquadronID) { builder.AddLong(0, SquadronID, 0); }
  public static Offset<GS_SQUADRON_ADVANCE_POSITION_REQ> EndGS_SQUADRON_ADVANCE_POSITION_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_ADVANCE_POSITION_REQ>(o);
  }
  public static void FinishGS_SQUADRON_ADVANCE_POSITION_REQBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_ADVANCE_POSITION_REQ> offset) { builder.Finish(offset.Value); }
};


}
