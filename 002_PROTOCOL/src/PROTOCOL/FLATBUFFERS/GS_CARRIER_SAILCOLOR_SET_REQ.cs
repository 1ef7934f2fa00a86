/*
 * Encodes and decodes a FlatBuffers table with a 64-bit carrier id, a one-byte guild flag and a
 * nested CARRIER_SAIL_PAINTING_INFO table. It is laid out like GS_CARRIER_SAILCOLOR_SET_ACK,
 * except that slot 0 holds the carrier id instead of a result code. Senders build the painting
 * info first and pass its offset to CreateGS_CARRIER_SAILCOLOR_SET_REQ, and readers get the root
 * with GetRootAsGS_CARRIER_SAILCOLOR_SET_REQ.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CARRIER_SAILCOLOR_SET_REQ : Table {
  public static GS_CARRIER_SAILCOLOR_SET_REQ GetRootAsGS_CARRIER_SAILCOLOR_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_CARRIER_SAILCOLOR_SET_REQ(_bb, new GS_CARRIER_SAILCOLOR_SET_REQ()); }
  public static GS_CARRIER_SAILCOLOR_SET_REQ GetRootAsGS_CARRIER_SAILCOLOR_SET_REQ(ByteBuffer _bb, GS_CARRIER_SAILCOLOR_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_SAILCOLOR_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long CarrierID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GuildFlag { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public CARRIER_SAIL_PAINTING_INFO SailColorInfo { get { return GetSailColorInfo(new CARRIER_SAIL_PAINTING_INFO()); } }
  /// <summary>
  /// Follows the stored relative offset to the child table and repoints obj at it. Returns null if
  /// the sender left slot 2 unset, so callers must check for null before reading painting fields.
  /// </summary>
  public CARRIER_SAIL_PAINTING_INFO GetSailColorInfo(CARRIER_SAIL_PAINTING_INFO obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  /// <summary>
  /// Carrier_ID and Guild_Flag feed AddCarrierID and AddGuildFlag. A default Offset has Value 0,
  /// which AddOffset treats as the default and skips, so the reader sees SailColorInfo as null.
  /// </summary>
  public static Offset<GS_CARRIER_SAILCOLOR_SET_REQ> CreateGS_CARRIER_SAILCOLOR_SET_REQ(FlatBufferBuilder builder,
      long Carrier_ID = 0,
      byte Guild_Flag = 0,
      Offset<CARRIER_SAIL_PAINTING_INFO> SailColorInfoOffset = default(Offset<CARRIER_SAIL_PAINTING_INFO>)) {
    builder.StartObject(3);
    // The 8-byte id goes first, then the 4-byte offset, then the byte, to keep padding down.
    GS_CARRIER_SAILCOLOR_SET_REQ.AddCarrierID(builder, Carrier_ID);
    GS_CARRIER_SAILCOLOR_SET_REQ.AddSailColorInfo(builder, SailColorInfoOffset);
    GS_CARRIER_SAILCOLOR_SET_REQ.AddGuildFlag(builder, Guild_Flag);
    return GS_CARRIER_SAILCOLOR_SET_REQ.EndGS_CARRIER_SAILCOLOR_SET_REQ(builder);
  }

  public static void StartGS_CARRIER_SAILCOLOR_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(0, CarrierID, 0); }
  public static void AddGuildFlag(FlatBufferBuilder builder, byte GuildFlag) { builder.AddByte(1, GuildFlag, 0); }
  public static void AddSailColorInfo(FlatBufferBuilder builder, Offset<CARRIER_SAIL_PAINTING_INFO> SailColorInfoOffset) { builder.AddOffset(2, SailColorInfoOffset.Value, 0); }
  public static Offset<GS_CARRIER_SAILCOLOR_SET_REQ> EndGS_CARRIER_SAILCOLOR_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_SAILCOLOR_SET_REQ>(o);
  }
  public static void FinishGS_CARRIER_SAILCOLOR_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_SAILCOLOR_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
