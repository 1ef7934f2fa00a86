// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Carries five signed 64-bit amounts, Food, Iron, Oil, Silver and Gold, in slots 0 to 4 of one
/// FlatBuffers table. A reader looks each amount up in the vtable and gets 0 if it was not written.
/// A writer builds the table with Create, or with Start, the Add calls and End on one builder, and
/// then calls Finish when the table is the message root.
/// </summary>
public sealed class GS_ASSET_UPDATE_NFY : Table {
  public static GS_ASSET_UPDATE_NFY GetRootAsGS_ASSET_UPDATE_NFY(ByteBuffer _bb) { return GetRootAsGS_ASSET_UPDATE_NFY(_bb, new GS_ASSET_UPDATE_NFY()); }
  public static GS_ASSET_UPDATE_NFY GetRootAsGS_ASSET_UPDATE_NFY(ByteBuffer _bb, GS_ASSET_UPDATE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ASSET_UPDATE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long Food { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Gold is slot 4, so its vtable offset is 4 + 2 × 4 = 12.
  /// </summary>
  public long Gold { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_ASSET_UPDATE_NFY> CreateGS_ASSET_UPDATE_NFY(FlatBufferBuilder builder,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      long Gold = 0) {
    // The count 5 must match the five slots, indexed 0 to 4, that the Add methods use.
    builder.StartObject(5);
    // All five fields are 8 bytes, so the reverse order only decides the layout, not the padding.
    // Readers find each field through the vtable either way.
    GS_ASSET_UPDATE_NFY.AddGold(builder, Gold);
    GS_ASSET_UPDATE_NFY.AddSilver(builder, Silver);
    GS_ASSET_UPDATE_NFY.AddOil(builder, Oil);
    GS_ASSET_UPDATE_NFY.AddIron(builder, Iron);
    GS_ASSET_UPDATE_NFY.AddFood(builder, Food);
    return GS_ASSET_UPDATE_NFY.EndGS_ASSET_UPDATE_NFY(builder);
  }

  public static void StartGS_ASSET_UPDATE_NFY(FlatBufferBuilder builder) { builder.StartObject(5); }
  /// <summary>
  /// A zero amount is omitted from the buffer and still reads back as 0.
  /// </summary>
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(0, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(1, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(2, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(3, Silver, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(4, Gold, 0); }
  public static Offset<GS_ASSET_UPDATE_NFY> EndGS_ASSET_UPDATE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ASSET_UPDATE_NFY>(o);
  }
  public static void FinishGS_ASSET_UPDATE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_ASSET_UPDATE_NFY> offset) { builder.Finish(offset.Value); }
};


}
