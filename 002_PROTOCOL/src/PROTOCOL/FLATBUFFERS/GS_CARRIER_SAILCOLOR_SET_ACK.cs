/*
 * Encodes and decodes a FlatBuffers table holding a result code, a one-byte guild flag and a
 * reference to a nested CARRIER_SAIL_PAINTING_INFO table. The nested table has to be built before
 * StartGS_CARRIER_SAILCOLOR_SET_ACK, because the builder cannot have two objects open at once. Its
 * offset is then stored in slot 2.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CARRIER_SAILCOLOR_SET_ACK : Table {
  public static GS_CARRIER_SAILCOLOR_SET_ACK GetRootAsGS_CARRIER_SAILCOLOR_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_CARRIER_SAILCOLOR_SET_ACK(_bb, new GS_CARRIER_SAILCOLOR_SET_ACK()); }
  public static GS_CARRIER_SAILCOLOR_SET_ACK GetRootAsGS_CARRIER_SAILCOLOR_SET_ACK(ByteBuffer _bb, GS_CARRIER_SAILCOLOR_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_SAILCOLOR_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte GuildFlag { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// Allocates a new wrapper on each access. Call GetSailColorInfo with an existing instance to
  /// avoid that.
  /// </summary>
  public CARRIER_SAIL_PAINTING_INFO SailColorInfo { get { return GetSailColorInfo(new CARRIER_SAIL_PAINTING_INFO()); } }
  /// <summary>
  /// The slot holds a relative offset, so __indirect adds it to the field's position to reach the
  /// child table. Returns null when slot 2 was never written.
  /// </summary>
  public CARRIER_SAIL_PAINTING_INFO GetSailColorInfo(CARRIER_SAIL_PAINTING_INFO obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_CARRIER_SAILCOLOR_SET_ACK> CreateGS_CARRIER_SAILCOLOR_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      byte GuildFlag = 0,
      Offset<CARRIER_SAIL_PAINTING_INFO> SailColorInfoOffset = default(Offset<CARRIER_SAIL_PAINTING_INFO>)) {
    builder.StartObject(3);
    // The 4-byte offset and the int go before the single byte to limit padding.
    GS_CARRIER_SAILCOLOR_SET_ACK.AddSailColorInfo(builder, SailColorInfoOffset);
    GS_CARRIER_SAILCOLOR_SET_ACK.AddResult(builder, Result);
    GS_CARRIER_SAILCOLOR_SET_ACK.AddGuildFlag(builder, GuildFlag);
    return GS_CARRIER_SAILCOLOR_SET_ACK.EndGS_CARRIER_SAILCOLOR_SET_ACK(builder);
  }

  public static void StartGS_CARRIER_SAILCOLOR_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// Written as an unsigned byte. A flag of 0 is not stored and reads back as 0.
  /// </summary>
  public static void AddGuildFlag(FlatBufferBuilder builder, byte GuildFlag) { builder.AddByte(1, GuildFlag, 0); }
  public static void AddSailColorInfo(FlatBufferBuilder builder, Offset<CARRIER_SAIL_PAINTING_INFO> SailColorInfoOffset) { builder.AddOffset(2, SailColorInfoOffset.Value, 0); }
  public static Offset<GS_CARRIER_SAILCOLOR_SET_ACK> EndGS_CARRIER_SAILCOLOR_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_SAILCOLOR_SET_ACK>(o);
  }
  public static void FinishGS_CARRIER_SAILCOLOR_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_SAILCOLOR_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
