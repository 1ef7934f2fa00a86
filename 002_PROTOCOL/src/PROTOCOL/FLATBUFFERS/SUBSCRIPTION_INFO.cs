// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds two int fields in a FlatBuffers table, read in place through vtable slots 4 and 6. It is
/// built either in one CreateSUBSCRIPTION_INFO call or by Start, the two Add calls and End on the
/// same builder.
/// </summary>
public sealed class SUBSCRIPTION_INFO : Table {
  public static SUBSCRIPTION_INFO GetRootAsSUBSCRIPTION_INFO(ByteBuffer _bb) { return GetRootAsSUBSCRIPTION_INFO(_bb, new SUBSCRIPTION_INFO()); }
  public static SUBSCRIPTION_INFO GetRootAsSUBSCRIPTION_INFO(ByteBuffer _bb, SUBSCRIPTION_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SUBSCRIPTION_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int CashPackKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Returns 0 both when the field is absent and when it was written as 0, since AddExpireTime
  /// leaves out a value equal to its default.
  /// </summary>
  public int ExpireTime { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<SUBSCRIPTION_INFO> CreateSUBSCRIPTION_INFO(FlatBufferBuilder builder,
      int CashPackKind = 0,
      int ExpireTime = 0) {
    // Reserves two slots, for field indexes 0 and 1. Add order does not affect reading, because
    // each getter finds its field through the vtable.
    builder.StartObject(2);
    SUBSCRIPTION_INFO.AddExpireTime(builder, ExpireTime);
    SUBSCRIPTION_INFO.AddCashPackKind(builder, CashPackKind);
    return SUBSCRIPTION_INFO.EndSUBSCRIPTION_INFO(builder);
  }

  public static void StartSUBSCRIPTION_INFO(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddCashPackKind(FlatBufferBuilder builder, int CashPackKind) { builder.AddInt(0, CashPackKind, 0); }
  public static void AddExpireTime(FlatBufferBuilder builder, int ExpireTime) { builder.AddInt(1, ExpireTime, 0); }
  /// <summary>
  /// Must follow StartSUBSCRIPTION_INFO and the Add calls on the same builder; it writes the vtable
  /// and returns the finished table's offset.
  /// </summary>
  public static Offset<SUBSCRIPTION_INFO> EndSUBSCRIPTION_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SUBSCRIPTION_INFO>(o);
  }
};


}
