/*
 * Carries an int Result and a long UserID in slots 0 and 1. It is read through GetRootAs and the
 * two properties, and built through Create, or through Start, AddResult, AddUserID and End,
 * followed by Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FAIL_SEND_MESSAGE_ACK : Table {
  public static GS_FAIL_SEND_MESSAGE_ACK GetRootAsGS_FAIL_SEND_MESSAGE_ACK(ByteBuffer _bb) { return GetRootAsGS_FAIL_SEND_MESSAGE_ACK(_bb, new GS_FAIL_SEND_MESSAGE_ACK()); }
  public static GS_FAIL_SEND_MESSAGE_ACK GetRootAsGS_FAIL_SEND_MESSAGE_ACK(ByteBuffer _bb, GS_FAIL_SEND_MESSAGE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FAIL_SEND_MESSAGE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A UserID of 0 cannot be told apart from a missing field, because both read back as 0.
  /// </summary>
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_FAIL_SEND_MESSAGE_ACK> CreateGS_FAIL_SEND_MESSAGE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0) {
    builder.StartObject(2);
    // UserID goes in before Result so the 8-byte value is placed ahead of the 4-byte one. Each Add
    // call names its slot, so readers are unaffected by the order.
    GS_FAIL_SEND_MESSAGE_ACK.AddUserID(builder, UserID);
    GS_FAIL_SEND_MESSAGE_ACK.AddResult(builder, Result);
    return GS_FAIL_SEND_MESSAGE_ACK.EndGS_FAIL_SEND_MESSAGE_ACK(builder);
  }

  public static void StartGS_FAIL_SEND_MESSAGE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static Offset<GS_FAIL_SEND_MESSAGE_ACK> EndGS_FAIL_SEND_MESSAGE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FAIL_SEND_MESSAGE_ACK>(o);
  }
  public static void FinishGS_FAIL_SEND_MESSAGE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FAIL_SEND_MESSAGE_ACK> offset) { builder.Finish(offset.Value); }
};


}
