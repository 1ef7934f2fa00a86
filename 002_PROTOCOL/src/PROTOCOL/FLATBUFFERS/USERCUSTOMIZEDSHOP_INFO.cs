/*
 * Maps a FlatBuffers table of six scalars: four ints (OrderNum, PackageKind, BuyCnt, RevisionNum)
 * and two longs (LastBuyTime, NextRefreshTime). Getters find each field through vtable offsets 4
 * to 14 and return 0 for any field the writer omitted, so a stored zero and a missing field look
 * the same. Writers use CreateUSERCUSTOMIZEDSHOP_INFO or call Start, the Add methods and End in
 * order.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class USERCUSTOMIZEDSHOP_INFO : Table {
  public static USERCUSTOMIZEDSHOP_INFO GetRootAsUSERCUSTOMIZEDSHOP_INFO(ByteBuffer _bb) { return GetRootAsUSERCUSTOMIZEDSHOP_INFO(_bb, new USERCUSTOMIZEDSHOP_INFO()); }
  /// <summary>
  /// Reads the root offset at the buffer's Position; an obj passed in is re-pointed instead of
  /// creating a new one, so one accessor can be reused across buffers.
  /// </summary>
  public static USERCUSTOMIZEDSHOP_INFO GetRootAsUSERCUSTOMIZEDSHOP_INFO(ByteBuffer _bb, USERCUSTOMIZEDSHOP_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public USERCUSTOMIZEDSHOP_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int OrderNum { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int PackageKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuyCnt { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long LastBuyTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int RevisionNum { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long NextRefreshTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<USERCUSTOMIZEDSHOP_INFO> CreateUSERCUSTOMIZEDSHOP_INFO(FlatBufferBuilder builder,
      int OrderNum = 0,
      int PackageKind = 0,
      int BuyCnt = 0,
      long LastBuyTime = 0,
      int RevisionNum = 0,
      long NextRefreshTime = 0) {
    // Both 8-byte longs go in first, then the ints in reverse slot order, so the table packs with
    // little padding; the vtable still records each field by slot, so reads are unaffected.
    builder.StartObject(6);
    USERCUSTOMIZEDSHOP_INFO.AddNextRefreshTime(builder, NextRefreshTime);
    USERCUSTOMIZEDSHOP_INFO.AddLastBuyTime(builder, LastBuyTime);
    USERCUSTOMIZEDSHOP_INFO.AddRevisionNum(builder, RevisionNum);
    USERCUSTOMIZEDSHOP_INFO.AddBuyCnt(builder, BuyCnt);
    USERCUSTOMIZEDSHOP_INFO.AddPackageKind(builder, PackageKind);
    USERCUSTOMIZEDSHOP_INFO.AddOrderNum(builder, OrderNum);
    return USERCUSTOMIZEDSHOP_INFO.EndUSERCUSTOMIZEDSHOP_INFO(builder);
  }

  public static void StartUSERCUSTOMIZEDSHOP_INFO(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddOrderNum(FlatBufferBuilder builder, int OrderNum) { builder.AddInt(0, (int)OrderNum, (int)0); }
  public static void AddPackageKind(FlatBufferBuilder builder, int PackageKind) { builder.AddInt(1, (int)PackageKind, (int)0); }
  public static void AddBuyCnt(FlatBufferBuilder builder, int BuyCnt) { builder.AddInt(2, (int)BuyCnt, (int)0); }
  /// <summary>
  /// Slot 3 must match __offset(10) in LastBuyTime, since offset = 4 + 2 × slot; changing one
  /// without the other makes readers miss the value.
  /// </summary>
  public static void AddLastBuyTime(FlatBufferBuilder builder, long LastBuyTime) { builder.AddLong(3, (long)LastBuyTime, (long)0); }
  public static void AddRevisionNum(FlatBufferBuilder builder, int RevisionNum) { builder.AddInt(4, (int)RevisionNum, (int)0); }
  public static void AddNextRefreshTime(FlatBufferBuilder builder, long NextRefreshTime) { builder.AddLong(5, (long)NextRefreshTime, (long)0); }
  public static Offset<USERCUSTOMIZEDSHOP_INFO> EndUSERCUSTOMIZEDSHOP_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<USERCUSTOMIZEDSHOP_INFO>(o);
  }
}


}
