/*
 * Reads and writes a FlatBuffers table with an int Result, a long ID and two bytes, STATE and
 * STATEPREV, in slots 0 to 3. Besides being read as a root message through GetRootAs, it is
 * embedded as the Data field of GS_EQUIPMENT_STATE_UPDATE_NFY. In that case it is built with
 * EndGS_EQUIPMENT_STATE_UPDATE_ACK alone and passed on as an offset, without calling
 * FinishGS_EQUIPMENT_STATE_UPDATE_ACKBuffer.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_EQUIPMENT_STATE_UPDATE_ACK : Table {
  public static GS_EQUIPMENT_STATE_UPDATE_ACK GetRootAsGS_EQUIPMENT_STATE_UPDATE_ACK(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_STATE_UPDATE_ACK(_bb, new GS_EQUIPMENT_STATE_UPDATE_ACK()); }
  public static GS_EQUIPMENT_STATE_UPDATE_ACK GetRootAsGS_EQUIPMENT_STATE_UPDATE_ACK(ByteBuffer _bb, GS_EQUIPMENT_STATE_UPDATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_STATE_UPDATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// bb.Get reads one byte. STATE is slot 2, at vtable offset 8, and STATEPREV is slot 3, at offset
  /// 10.
  /// </summary>
  public byte STATE { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte STATEPREV { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_EQUIPMENT_STATE_UPDATE_ACK> CreateGS_EQUIPMENT_STATE_UPDATE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long ID = 0,
      byte STATE = 0,
    byte STATE_PREV = 0) {
    // Values go in by size, long then int then the two bytes, which keeps padding small.
    // STATE_PREV fills the slot that is read back as STATEPREV.
    builder.StartObject(4);
    GS_EQUIPMENT_STATE_UPDATE_ACK.AddID(builder, ID);
    GS_EQUIPMENT_STATE_UPDATE_ACK.AddResult(builder, Result);
    GS_EQUIPMENT_STATE_UPDATE_ACK.AddSTATEPREV(builder, STATE_PREV);
    GS_EQUIPMENT_STATE_UPDATE_ACK.AddSTATE(builder, STATE);
    return GS_EQUIPMENT_STATE_UPDATE_ACK.EndGS_EQUIPMENT_STATE_UPDATE_ACK(builder);
  }

  public static void StartGS_EQUIPMENT_STATE_UPDATE_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddID(FlatBufferBuilder builder, long ID) { builder.AddLong(1, ID, 0); }
  /// <summary>
  /// AddByte omits a byte equal to 0, so a STATE of 0 and a missing STATE read the same.
  /// </summary>
  public static void AddSTATE(FlatBufferBuilder builder, byte STATE) { builder.AddByte(2, STATE, 0); }
  public static void AddSTATEPREV(FlatBufferBuilder builder, byte STATEPREV) { builder.AddByte(3, STATEPREV, 0); }
  public static Offset<GS_EQUIPMENT_STATE_UPDATE_ACK> EndGS_EQUIPMENT_STATE_UPDATE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_STATE_UPDATE_ACK>(o);
  }
  public static void FinishGS_EQUIPMENT_STATE_UPDATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_STATE_UPDATE_ACK> offset) { builder.Finish(offset.Value); }
};


}
