/*
 * Reads and writes a FlatBuffers table of six scalar fields in slots 0 to 5: an int result, a long
 * Gold, an int Stamina, a long StaminaStartTime, an int StaminaAdd and a long GoldSub. Getters map
 * slot n to vtable offset 4 + 2n, so GoldSub at slot 5 is read at offset 14, and they return 0 for
 * any field not stored. Senders use Create, or Start, Add and End, then Finish; receivers use
 * GetRoot.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_SHOP_STAMINA_PURCHASE_ACK : Table {
  public GS_SHOP_STAMINA_PURCHASE_ACK() {
  }
  public static GS_SHOP_STAMINA_PURCHASE_ACK GetRootAsGS_SHOP_STAMINA_PURCHASE_ACK(ByteBuffer _bb) { return GetRootAsGS_SHOP_STAMINA_PURCHASE_ACK(_bb, new GS_SHOP_STAMINA_PURCHASE_ACK()); }
  public static GS_SHOP_STAMINA_PURCHASE_ACK GetRootAsGS_SHOP_STAMINA_PURCHASE_ACK(ByteBuffer _bb, GS_SHOP_STAMINA_PURCHASE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHOP_STAMINA_PURCHASE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Gold { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Stamina { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long StaminaStartTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int StaminaAdd { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long GoldSub { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_SHOP_STAMINA_PURCHASE_ACK> CreateGS_SHOP_STAMINA_PURCHASE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long Gold = 0,
      int Stamina = 0,
      long StaminaStartTime = 0,
      int StaminaAdd = 0,
      long GoldSub = 0) {
    // The three longs (slots 5, 3, 1) are added before the three ints (slots 4, 2, 0) so the
    // 8-byte values come first and padding stays small. The count 6 passed to StartObject must
    // cover the highest slot used, 5.
    builder.StartObject(6);
    GS_SHOP_STAMINA_PURCHASE_ACK.AddGoldSub(builder, GoldSub);
    GS_SHOP_STAMINA_PURCHASE_ACK.AddStaminaStartTime(builder, StaminaStartTime);
    GS_SHOP_STAMINA_PURCHASE_ACK.AddGold(builder, Gold);
    GS_SHOP_STAMINA_PURCHASE_ACK.AddStaminaAdd(builder, StaminaAdd);
    GS_SHOP_STAMINA_PURCHASE_ACK.AddStamina(builder, Stamina);
    GS_SHOP_STAMINA_PURCHASE_ACK.AddResult(builder, Result);
    return GS_SHOP_STAMINA_PURCHASE_ACK.EndGS_SHOP_STAMINA_PURCHASE_ACK(builder);
  }

  /// <summary>
  /// When building by hand, this must come before any Add call. No other table or vector may be
  /// started until EndGS_SHOP_STAMINA_PURCHASE_ACK closes this one.
  /// </summary>
  public static void StartGS_SHOP_STAMINA_PURCHASE_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(1, Gold, 0); }
  public static void AddStamina(FlatBufferBuilder builder, int Stamina) { builder.AddInt(2, Stamina, 0); }
  public static void AddStaminaStartTime(FlatBufferBuilder builder, long StaminaStartTime) { builder.AddLong(3, StaminaStartTime, 0); }
  public static void AddStaminaAdd(FlatBufferBuilder builder, int StaminaAdd) { builder.AddInt(4, StaminaAdd, 0); }
  public static void AddGoldSub(FlatBufferBuilder builder, long GoldSub) { builder.AddLong(5, GoldSub, 0); }
  public static Offset<GS_SHOP_STAMINA_PURCHASE_ACK> EndGS_SHOP_STAMINA_PURCHASE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHOP_STAMINA_PURCHASE_ACK>(o);
  }
  public static void FinishGS_SHOP_STAMINA_PURCHASE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHOP_STAMINA_PURCHASE_ACK> offset) { builder.Finish(offset.Value); }
};


}
