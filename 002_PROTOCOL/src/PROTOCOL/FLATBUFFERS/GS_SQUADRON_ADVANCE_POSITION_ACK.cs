namespace PROTOCOL.FLATBUFFERS {
using global::System;
using global::FlatBuffers;

public sealed class GS_SQUADRON_ADVANCE_POSITION_ACK : Table {
  public static GS_SQUADRON_ADVANCE_POSITION_ACK GetRootAsGS_SQUADRON_ADVANCE_POSITION_ACK(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_ADVANCE_POSITION_ACK(_bb, new GS_SQUADRON_ADVANCE_POSITION_ACK()); }
  public static GS_SQUADRON_ADVANCE_POSITION_ACK GetRootAsGS_SQUADRON_ADVANCE_POSITION_ACK(ByteBuffer _bb, GS_SQUADRON_ADVANCE_POSITION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_ADVANCE_POSITION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Read with GetLong from slot 6. Since absent means 0, an ID of 0 cannot be told apart from a
  /// missing one.
  /// </summary>
  public long SquadronID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int SquadronPosIndex { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_SQUADRON_ADVANCE_POSITION_ACK> CreateGS_SQUADRON_ADVANCE_POSITION_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long SquadronID = 0,
      int SquadronPosIndex = 0) {
    builder.StartObject(3);
    // The 8-byte long is added before the two 4-byte ints so it gets aligned first. Adding the
    // ints first could add padding bytes.
    GS_SQUADRON_ADVANCE_POSITION_ACK.AddSquadronID(builder, SquadronID);
    GS_SQUADRON_ADVANCE_POSITION_ACK.AddSquadronPosIndex(builder, SquadronPosIndex);
    GS_SQUADRON_ADVANCE_POSITION_ACK.AddResult(builder, Result);
    return GS_SQUADRON_ADVANCE_POSITION_ACK.EndGS_SQUADRON_ADVANCE_POSITION_ACK(builder);
  }

  public static void StartGS_SQUADRON_ADVANCE_POSITION_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// The field id here must match the slot that SquadronID reads: id 1 maps to slot 6.
  /// </summary>
  public static void AddSquadronID(FlatBufferBuilder builder, long SquadronID) { builder.AddLong(1, SquadronID, 0); }
  public static void AddSquadronPosIndex(FlatBufferBuilder builder, int SquadronPosIndex) { builder.AddInt(2, SquadronPosIndex, 0); }
  public static Offset<GS_SQUADRON_ADVANCE_POSITION_ACK> EndGS_SQUADRON_ADVANCE_POSITION_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_ADVANCE_POSITION_ACK>(o);
  }
  public static void FinishGS_SQUADRON_ADVANCE_POSITION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_ADVANCE_POSITION_ACK> offset) { builder.Finish(offset.Value); }
};


}
