/*
 * Serializes and reads a two-field FlatBuffers table holding an int Result and a byte IsleStatus.
 * Readers wrap a received ByteBuffer through GetRootAs, and each getter looks up its field in the
 * vtable, returning 0 when the field is absent. Writers either call the Create helper or call
 * Start, the Add methods and End in that order, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_ISLE_STATUS_GET_ACK : Table {
  public GS_ISLE_STATUS_GET_ACK() { }
  public static GS_ISLE_STATUS_GET_ACK GetRootAsGS_ISLE_STATUS_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_ISLE_STATUS_GET_ACK(_bb, new GS_ISLE_STATUS_GET_ACK()); }
  /// <summary>
  /// The buffer starts with an int root offset measured from Position, and adding Position gives
  /// the table's absolute start. For example, Position 0 holding 12 puts the table at byte 12.
  /// </summary>
  public static GS_ISLE_STATUS_GET_ACK GetRootAsGS_ISLE_STATUS_GET_ACK(ByteBuffer _bb, GS_ISLE_STATUS_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ISLE_STATUS_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte IsleStatus { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_ISLE_STATUS_GET_ACK> CreateGS_ISLE_STATUS_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      byte Isle_Status = 0) {
    builder.StartObject(2);
    GS_ISLE_STATUS_GET_ACK.AddResult(builder, Result);
    GS_ISLE_STATUS_GET_ACK.AddIsleStatus(builder, Isle_Status);
    return GS_ISLE_STATUS_GET_ACK.EndGS_ISLE_STATUS_GET_ACK(builder);
  }

  public static void StartGS_ISLE_STATUS_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddIsleStatus(FlatBufferBuilder builder, byte IsleStatus) { builder.AddByte(1, IsleStatus, 0); }
  public static Offset<GS_ISLE_STATUS_GET_ACK> EndGS_ISLE_STATUS_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ISLE_STATUS_GET_ACK>(o);
  }
  public static void FinishGS_ISLE_STATUS_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ISLE_STATUS_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
