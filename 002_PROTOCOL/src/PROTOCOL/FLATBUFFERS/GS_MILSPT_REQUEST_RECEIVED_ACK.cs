/*
 * Holds a long TargetUserID and two int coordinates, PosX and PosY, in slots 0, 1 and 2 of a
 * FlatBuffers table. Each getter looks up its slot in the vtable and falls back to 0 when the slot
 * is absent. Building needs Start, the three Adds, End and Finish in that order, or Create in
 * place of the middle steps.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_MILSPT_REQUEST_RECEIVED_ACK : Table {
  public static GS_MILSPT_REQUEST_RECEIVED_ACK GetRootAsGS_MILSPT_REQUEST_RECEIVED_ACK(ByteBuffer _bb) { return GetRootAsGS_MILSPT_REQUEST_RECEIVED_ACK(_bb, new GS_MILSPT_REQUEST_RECEIVED_ACK()); }
  public static GS_MILSPT_REQUEST_RECEIVED_ACK GetRootAsGS_MILSPT_REQUEST_RECEIVED_ACK(ByteBuffer _bb, GS_MILSPT_REQUEST_RECEIVED_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// __init only records the table position and the buffer, so one instance can be pointed at
  /// another message without allocating.
  /// </summary>
  public GS_MILSPT_REQUEST_RECEIVED_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long TargetUserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int PosX { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int PosY { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MILSPT_REQUEST_RECEIVED_ACK> CreateGS_MILSPT_REQUEST_RECEIVED_ACK(FlatBufferBuilder builder,
      long TargetUserID = 0,
      int PosX = 0,
      int PosY = 0) {
    builder.StartObject(3);
    // The long goes in first so its 8-byte alignment is met before the 4-byte ints. Adding PosY
    // before PosX only affects byte layout, since each Add names its slot.
    GS_MILSPT_REQUEST_RECEIVED_ACK.AddTargetUserID(builder, TargetUserID);
    GS_MILSPT_REQUEST_RECEIVED_ACK.AddPosY(builder, PosY);
    GS_MILSPT_REQUEST_RECEIVED_ACK.AddPosX(builder, PosX);
    return GS_MILSPT_REQUEST_RECEIVED_ACK.EndGS_MILSPT_REQUEST_RECEIVED_ACK(builder);
  }

  public static void StartGS_MILSPT_REQUEST_RECEIVED_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddTargetUserID(FlatBufferBuilder builder, long TargetUserID) { builder.AddLong(0, TargetUserID, 0); }
  public static void AddPosX(FlatBufferBuilder builder, int PosX) { builder.AddInt(1, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, int PosY) { builder.AddInt(2, PosY, 0); }
  public static Offset<GS_MILSPT_REQUEST_RECEIVED_ACK> EndGS_MILSPT_REQUEST_RECEIVED_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MILSPT_REQUEST_RECEIVED_ACK>(o);
  }
  public static void FinishGS_MILSPT_REQUEST_RECEIVED_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MILSPT_REQUEST_RECEIVED_ACK> offset) { builder.Finish(offset.Value); }
};

}
