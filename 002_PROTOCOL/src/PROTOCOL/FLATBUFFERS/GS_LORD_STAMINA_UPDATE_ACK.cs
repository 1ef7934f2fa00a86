/*
 * A two-int FlatBuffers table holding a Result code and a Stamina value. Values are read through
 * vtable lookups and default to 0. The table is built with Create, or with Start, Add and End,
 * followed by Finish to write the root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// ACK
public sealed class GS_LORD_STAMINA_UPDATE_ACK : Table {
  public static GS_LORD_STAMINA_UPDATE_ACK GetRootAsGS_LORD_STAMINA_UPDATE_ACK(ByteBuffer _bb) { return GetRootAsGS_LORD_STAMINA_UPDATE_ACK(_bb, new GS_LORD_STAMINA_UPDATE_ACK()); }
  public static GS_LORD_STAMINA_UPDATE_ACK GetRootAsGS_LORD_STAMINA_UPDATE_ACK(ByteBuffer _bb, GS_LORD_STAMINA_UPDATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_STAMINA_UPDATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Stamina is field 1, so its vtable offset is 4 + 2*1 = 6. A stored 0 is skipped by the builder
  /// and reads back as the same 0.
  /// </summary>
  public int Stamina { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_LORD_STAMINA_UPDATE_ACK> CreateGS_LORD_STAMINA_UPDATE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int Stamina = 0) {
    builder.StartObject(2);
    // Stamina is added before Result, but that order does not matter. Each AddInt names its own
    // slot, so Result stays at slot 0 and Stamina at slot 1.
    GS_LORD_STAMINA_UPDATE_ACK.AddStamina(builder, Stamina);
    GS_LORD_STAMINA_UPDATE_ACK.AddResult(builder, Result);
    return GS_LORD_STAMINA_UPDATE_ACK.EndGS_LORD_STAMINA_UPDATE_ACK(builder);
  }

  public static void StartGS_LORD_STAMINA_UPDATE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddStamina(FlatBufferBuilder builder, int Stamina) { builder.AddInt(1, Stamina, 0); }
  public static Offset<GS_LORD_STAMINA_UPDATE_ACK> EndGS_LORD_STAMINA_UPDATE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_STAMINA_UPDATE_ACK>(o);
  }
  public static void FinishGS_LORD_STAMINA_UPDATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_LORD_STAMINA_UPDATE_ACK> offset) { builder.Finish(offset.Value); }
};


}
