/*
 * Carries a long ID and a byte STATE as a two-slot FlatBuffers table. GetRootAs resolves the root
 * offset written by FinishGS_EQUIPMENT_STATE_UPDATE_REQBuffer. The getters read slot 0 at vtable
 * offset 4 and slot 1 at offset 6, each returning 0 when the slot is absent.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_EQUIPMENT_STATE_UPDATE_REQ : Table {
  public static GS_EQUIPMENT_STATE_UPDATE_REQ GetRootAsGS_EQUIPMENT_STATE_UPDATE_REQ(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_STATE_UPDATE_REQ(_bb, new GS_EQUIPMENT_STATE_UPDATE_REQ()); }
  public static GS_EQUIPMENT_STATE_UPDATE_REQ GetRootAsGS_EQUIPMENT_STATE_UPDATE_REQ(ByteBuffer _bb, GS_EQUIPMENT_STATE_UPDATE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_STATE_UPDATE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public byte STATE { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_EQUIPMENT_STATE_UPDATE_REQ> CreateGS_EQUIPMENT_STATE_UPDATE_REQ(FlatBufferBuilder builder,
      long ID = 0,
      byte STATE = 0) {
    builder.StartObject(2);
    // The long is added before the byte to keep padding small. Swapping the two calls would not
    // change what the getters return.
    GS_EQUIPMENT_STATE_UPDATE_REQ.AddID(builder, ID);
    GS_EQUIPMENT_STATE_UPDATE_REQ.AddSTATE(builder, STATE);
    return GS_EQUIPMENT_STATE_UPDATE_REQ.EndGS_EQUIPMENT_STATE_UPDATE_REQ(builder);
  }

  public static void StartGS_EQUIPMENT_STATE_UPDATE_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddID(FlatBufferBuilder builder, long ID) { builder.AddLong(0, ID, 0); }
  /// <summary>
  /// STATE is a single byte, so only values 0 to 255 fit, and a 0 is not stored by default.
  /// </summary>
  public static void AddSTATE(FlatBufferBuilder builder, byte STATE) { builder.AddByte(1, STATE, 0); }
  public static Offset<GS_EQUIPMENT_STATE_UPDATE_REQ> EndGS_EQUIPMENT_STATE_UPDATE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_STATE_UPDATE_REQ>(o);
  }
  public static void FinishGS_EQUIPMENT_STATE_UPDATE_REQBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_STATE_UPDATE_REQ> offset) { builder.Finish(offset.Value); }
};


}
