/*
 * Reads and writes a FlatBuffers reply table holding an int Result and a short NationalFlag.
 * Writers build it through Create, or through Start, both Add methods and End, and then call
 * Finish. Readers call GetRoot on the received buffer and read the two properties.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_NATIONALFLAG_SET_ACK : Table {
  public GS_GUILD_NATIONALFLAG_SET_ACK() { }
  public static GS_GUILD_NATIONALFLAG_SET_ACK GetRootAsGS_GUILD_NATIONALFLAG_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_NATIONALFLAG_SET_ACK(_bb, new GS_GUILD_NATIONALFLAG_SET_ACK()); }
  public static GS_GUILD_NATIONALFLAG_SET_ACK GetRootAsGS_GUILD_NATIONALFLAG_SET_ACK(ByteBuffer _bb, GS_GUILD_NATIONALFLAG_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_NATIONALFLAG_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is slot 0. When Result was not written, __offset gives 0 and the getter falls
  /// back to 0, the same value a writer skips.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short NationalFlag { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GUILD_NATIONALFLAG_SET_ACK> CreateGS_GUILD_NATIONALFLAG_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      short NationalFlag = 0) {
    builder.StartObject(2);
    // The 4-byte Result is added before the 2-byte flag, largest first, so less padding is needed
    // between them.
    GS_GUILD_NATIONALFLAG_SET_ACK.AddResult(builder, Result);
    GS_GUILD_NATIONALFLAG_SET_ACK.AddNationalFlag(builder, NationalFlag);
    return GS_GUILD_NATIONALFLAG_SET_ACK.EndGS_GUILD_NATIONALFLAG_SET_ACK(builder);
  }

  public static void StartGS_GUILD_NATIONALFLAG_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// Slot 1 maps to vtable offset 4 + 2*1 = 6, the offset NationalFlag reads. A flag of 0 is not
  /// stored.
  /// </summary>
  public static void AddNationalFlag(FlatBufferBuilder builder, short NationalFlag) { builder.AddShort(1, NationalFlag, 0); }
  public static Offset<GS_GUILD_NATIONALFLAG_SET_ACK> EndGS_GUILD_NATIONALFLAG_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_NATIONALFLAG_SET_ACK>(o);
  }
  public static void FinishGS_GUILD_NATIONALFLAG_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_NATIONALFLAG_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
