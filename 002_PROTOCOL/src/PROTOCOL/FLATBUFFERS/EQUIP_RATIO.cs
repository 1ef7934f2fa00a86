/*
 * Reads and writes a FlatBuffers table of two int fields, Tier and Ratio, each read as zero when
 * absent. Readers call GetRootAsEQUIP_RATIO on a received buffer, and writers call either
 * CreateEQUIP_RATIO or Start, the Add methods and End in that order on one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class EQUIP_RATIO : Table {
  public static EQUIP_RATIO GetRootAsEQUIP_RATIO(ByteBuffer _bb) { return GetRootAsEQUIP_RATIO(_bb, new EQUIP_RATIO()); }
  /// <summary>
  /// The four bytes at Position hold the relative offset to the table, so the table starts at that
  /// value plus Position; passing an existing obj re-points it instead of allocating.
  /// </summary>
  public static EQUIP_RATIO GetRootAsEQUIP_RATIO(ByteBuffer _bb, EQUIP_RATIO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public EQUIP_RATIO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Tier { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Ratio { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<EQUIP_RATIO> CreateEQUIP_RATIO(FlatBufferBuilder builder,
      int Tier = 0,
      int Ratio = 0) {
    builder.StartObject(2);
    EQUIP_RATIO.AddRatio(builder, Ratio);
    EQUIP_RATIO.AddTier(builder, Tier);
    return EQUIP_RATIO.EndEQUIP_RATIO(builder);
  }

  public static void StartEQUIP_RATIO(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddTier(FlatBufferBuilder builder, int Tier) { builder.AddInt(0, (int)Tier, (int)0); }
  public static void AddRatio(FlatBufferBuilder builder, int Ratio) { builder.AddInt(1, (int)Ratio, (int)0); }
  public static Offset<EQUIP_RATIO> EndEQUIP_RATIO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<EQUIP_RATIO>(o);
  }
}


}
