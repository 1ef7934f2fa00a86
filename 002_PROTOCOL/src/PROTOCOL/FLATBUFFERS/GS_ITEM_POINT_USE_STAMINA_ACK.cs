/*
 * Serializes and reads a five-field FlatBuffers table of int Result, ItemKind, ItemCount and
 * Stamina, plus a long StaminaStartTime. Values are written through Create or through Start, the
 * Add methods and End in that order, followed by Finish. They are read back field by field once
 * GetRootAs has located the table. Every field is a scalar with default 0, so a field left out of
 * the buffer reads the same as one sent as 0.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_ITEM_POINT_USE_STAMINA_ACK : Table {
  public GS_ITEM_POINT_USE_STAMINA_ACK() { }
  public static GS_ITEM_POINT_USE_STAMINA_ACK GetRootAsGS_ITEM_POINT_USE_STAMINA_ACK(ByteBuffer _bb) { return GetRootAsGS_ITEM_POINT_USE_STAMINA_ACK(_bb, new GS_ITEM_POINT_USE_STAMINA_ACK()); }
  public static GS_ITEM_POINT_USE_STAMINA_ACK GetRootAsGS_ITEM_POINT_USE_STAMINA_ACK(ByteBuffer _bb, GS_ITEM_POINT_USE_STAMINA_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ITEM_POINT_USE_STAMINA_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Stamina { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 12 is field index 4, since 4 + 2 * 4 = 12. The 8-byte value is read with GetLong at the
  /// table start plus the vtable entry.
  /// </summary>
  public long StaminaStartTime { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_ITEM_POINT_USE_STAMINA_ACK> CreateGS_ITEM_POINT_USE_STAMINA_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int ItemKind = 0,
      int ItemCount = 0,
      int Stamina = 0,
      long StaminaStartTime = 0) {
    builder.StartObject(5);
    // StaminaStartTime goes first because it is the only 8-byte field. Adding it before the ints
    // keeps it aligned with little padding.
    GS_ITEM_POINT_USE_STAMINA_ACK.AddStaminaStartTime(builder, StaminaStartTime);
    GS_ITEM_POINT_USE_STAMINA_ACK.AddStamina(builder, Stamina);
    GS_ITEM_POINT_USE_STAMINA_ACK.AddItemCount(builder, ItemCount);
    GS_ITEM_POINT_USE_STAMINA_ACK.AddItemKind(builder, ItemKind);
    GS_ITEM_POINT_USE_STAMINA_ACK.AddResult(builder, Result);
    return GS_ITEM_POINT_USE_STAMINA_ACK.EndGS_ITEM_POINT_USE_STAMINA_ACK(builder);
  }

  public static void StartGS_ITEM_POINT_USE_STAMINA_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(1, ItemKind, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(2, ItemCount, 0); }
  public static void AddStamina(FlatBufferBuilder builder, int Stamina) { builder.AddInt(3, Stamina, 0); }
  /// <summary>
  /// Field index 4 here must match slot 12 in the getter. Changing one without the other makes
  /// readers see the wrong bytes or 0.
  /// </summary>
  public static void AddStaminaStartTime(FlatBufferBuilder builder, long StaminaStartTime) { builder.AddLong(4, StaminaStartTime, 0); }
  public static Offset<GS_ITEM_POINT_USE_STAMINA_ACK> EndGS_ITEM_POINT_USE_STAMINA_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ITEM_POINT_USE_STAMINA_ACK>(o);
  }
  public static void FinishGS_ITEM_POINT_USE_STAMINA_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ITEM_POINT_USE_STAMINA_ACK> offset) { builder.Finish(offset.Value); }
};


}
