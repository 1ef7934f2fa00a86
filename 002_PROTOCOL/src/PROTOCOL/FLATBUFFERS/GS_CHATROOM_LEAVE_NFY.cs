/*
 * Wraps an int Result together with a nested GS_CHATROOM_LEAVE_ACK table in a two-field
 * FlatBuffers message. Reading goes through GetRootAsGS_CHATROOM_LEAVE_NFY and then Result or
 * Data, and Data reads from the same ByteBuffer. Building requires the inner ack table to be ended
 * first, with its offset then passed to CreateGS_CHATROOM_LEAVE_NFY or AddData. The outer Result
 * and the inner ack's Result are separate fields.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_CHATROOM_LEAVE_NFY : Table {
  public GS_CHATROOM_LEAVE_NFY() {}
  public static GS_CHATROOM_LEAVE_NFY GetRootAsGS_CHATROOM_LEAVE_NFY(ByteBuffer _bb) { return GetRootAsGS_CHATROOM_LEAVE_NFY(_bb, new GS_CHATROOM_LEAVE_NFY()); }
  public static GS_CHATROOM_LEAVE_NFY GetRootAsGS_CHATROOM_LEAVE_NFY(ByteBuffer _bb, GS_CHATROOM_LEAVE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHATROOM_LEAVE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Each access allocates a new accessor object. GetData lets a caller reuse one instance across
  /// many reads.
  /// </summary>
  public GS_CHATROOM_LEAVE_ACK Data { get { return GetData(new GS_CHATROOM_LEAVE_ACK()); } }
  /// <summary>
  /// Returns null when no ack was attached, so callers must check for null before reading its
  /// fields.
  /// </summary>
  public GS_CHATROOM_LEAVE_ACK GetData(GS_CHATROOM_LEAVE_ACK obj) { int o = __offset(6); return o != 0 ? (obj.__init(__indirect(o + bb_pos), bb)) : null; }

  public static Offset<GS_CHATROOM_LEAVE_NFY> CreateGS_CHATROOM_LEAVE_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_CHATROOM_LEAVE_ACK> DataOffset = default(Offset<GS_CHATROOM_LEAVE_ACK>)) {
    builder.StartObject(2);
    // Both fields are 4 bytes wide, so adding Data before Result changes only the layout, not the
    // slot numbers.
    GS_CHATROOM_LEAVE_NFY.AddData(builder, DataOffset);
    GS_CHATROOM_LEAVE_NFY.AddResult(builder, Result);
    return GS_CHATROOM_LEAVE_NFY.EndGS_CHATROOM_LEAVE_NFY(builder);
  }

  public static void StartGS_CHATROOM_LEAVE_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_CHATROOM_LEAVE_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static Offset<GS_CHATROOM_LEAVE_NFY> EndGS_CHATROOM_LEAVE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHATROOM_LEAVE_NFY>(o);
  }
  public static void FinishGS_CHATROOM_LEAVE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_CHATROOM_LEAVE_NFY> offset) { builder.Finish(offset.Value); }
};


}
