/*
 * Reads and writes a FlatBuffers table with an int result followed by four long gold amounts,
 * using slots 0 to 4. Each getter maps its slot n to vtable offset 4 + 2n, so Gold at slot 1 is
 * read at offset 6, and it returns 0 when the field was omitted. Building follows Create, or
 * Start, the Add calls and End, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_SHOP_QA_GOLD_PURCHASE_ACK : Table {
  public GS_SHOP_QA_GOLD_PURCHASE_ACK() {
  }
  public static GS_SHOP_QA_GOLD_PURCHASE_ACK GetRootAsGS_SHOP_QA_GOLD_PURCHASE_ACK(ByteBuffer _bb) { return GetRootAsGS_SHOP_QA_GOLD_PURCHASE_ACK(_bb, new GS_SHOP_QA_GOLD_PURCHASE_ACK()); }
  public static GS_SHOP_QA_GOLD_PURCHASE_ACK GetRootAsGS_SHOP_QA_GOLD_PURCHASE_ACK(ByteBuffer _bb, GS_SHOP_QA_GOLD_PURCHASE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHOP_QA_GOLD_PURCHASE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Gold { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long AccumulateGold { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long AccumulatePayment { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GoldAdd { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_SHOP_QA_GOLD_PURCHASE_ACK> CreateGS_SHOP_QA_GOLD_PURCHASE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long Gold = 0,
      long AccumulateGold = 0,
      long AccumulatePayment = 0,
      long GoldAdd = 0) {
    // The four longs are added from slot 4 down to slot 1 and the int last, so the 8-byte values
    // are laid down before the 4-byte one and need less alignment padding.
    builder.StartObject(5);
    GS_SHOP_QA_GOLD_PURCHASE_ACK.AddGoldAdd(builder, GoldAdd);
    GS_SHOP_QA_GOLD_PURCHASE_ACK.AddAccumulatePayment(builder, AccumulatePayment);
    GS_SHOP_QA_GOLD_PURCHASE_ACK.AddAccumulateGold(builder, AccumulateGold);
    GS_SHOP_QA_GOLD_PURCHASE_ACK.AddGold(builder, Gold);
    GS_SHOP_QA_GOLD_PURCHASE_ACK.AddResult(builder, Result);
    return GS_SHOP_QA_GOLD_PURCHASE_ACK.EndGS_SHOP_QA_GOLD_PURCHASE_ACK(builder);
  }

  public static void StartGS_SHOP_QA_GOLD_PURCHASE_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  /// <summary>
  /// Any Add value equal to 0 is left out of the buffer, so a table built with all defaults stores
  /// no fields and every getter reads 0.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(1, Gold, 0); }
  public static void AddAccumulateGold(FlatBufferBuilder builder, long AccumulateGold) { builder.AddLong(2, AccumulateGold, 0); }
  public static void AddAccumulatePayment(FlatBufferBuilder builder, long AccumulatePayment) { builder.AddLong(3, AccumulatePayment, 0); }
  public static void AddGoldAdd(FlatBufferBuilder builder, long GoldAdd) { builder.AddLong(4, GoldAdd, 0); }
  public static Offset<GS_SHOP_QA_GOLD_PURCHASE_ACK> EndGS_SHOP_QA_GOLD_PURCHASE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHOP_QA_GOLD_PURCHASE_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_SHOP_QA_GOLD_PURCHASE_ACK later reads at the buffer
  /// position. Call it once, after End, on the same builder.
  /// </summary>
  public static void FinishGS_SHOP_QA_GOLD_PURCHASE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHOP_QA_GOLD_PURCHASE_ACK> offset) { builder.Finish(offset.Value); }
};


}
