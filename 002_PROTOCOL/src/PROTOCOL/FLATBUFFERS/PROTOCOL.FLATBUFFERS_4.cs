/*
 * Holds a single signed byte, Type, in a one-field FlatBuffers table, with builder helpers to
 * write it and a reader that maps a finished buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BAGGAGE_2ND_REWARDITEM_GET_REQ : Table {
  public static GS_BAGGAGE_2ND_REWARDITEM_GET_REQ GetRootAsGS_BAGGAGE_2ND_REWARDITEM_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_BAGGAGE_2ND_REWARDITEM_GET_REQ(_bb, new GS_BAGGAGE_2ND_REWARDITEM_GET_REQ()); }
  public static GS_BAGGAGE_2ND_REWARDITEM_GET_REQ GetRootAsGS_BAGGAGE_2ND_REWARDITEM_GET_REQ(ByteBuffer _bb, GS_BAGGAGE_2ND_REWARDITEM_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BAGGAGE_2ND_REWARDITEM_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads one byte at the field's position. If the slot is missing, as happens when Type was 0 and
  /// defaults weren't forced, it returns 0.
  /// </summary>
  public sbyte Type { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_BAGGAGE_2ND_REWARDITEM_GET_REQ> CreateGS_BAGGAGE_2ND_REWARDITEM_GET_REQ(FlatBufferBuilder builder,
      sbyte Type = 0) {
    builder.StartObject(1);
    GS_BAGGAGE_2ND_REWARDITEM_GET_REQ.AddType(builder, Type);
    return GS_BAGGAGE_2ND_REWARDITEM_GET_REQ.EndGS_BAGGAGE_2ND_REWARDITEM_GET_REQ(builder);
  }

  public static void StartGS_BAGGAGE_2ND_REWARDITEM_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Field index 0 matches vtable slot 4, which the Type property reads. The value takes one byte
  /// with one-byte alignment.
  /// </summary>
  public static void AddType(FlatBufferBuilder builder, sbyte Type) { builder.AddSbyte(0, Type, 0); }
  public static Offset<GS_BAGGAGE_2ND_REWARDITEM_GET_REQ> EndGS_BAGGAGE_2ND_REWARDITEM_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BAGGAGE_2ND_REWARDITEM_GET_REQ>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsGS_BAGGAGE_2ND_REWARDITEM_GET_REQ reads first.
  /// </summary>
  public static void FinishGS_BAGGAGE_2ND_REWARDITEM_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_BAGGAGE_2ND_REWARDITEM_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
