/*
 * Reads and writes a FlatBuffers table with two longs, SN in slot 0 and UserID in slot 1; each
 * reads as 0 when absent.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class OUT_ACCOUNT_INFO : Table {
  public static OUT_ACCOUNT_INFO GetRootAsOUT_ACCOUNT_INFO(ByteBuffer _bb) { return GetRootAsOUT_ACCOUNT_INFO(_bb, new OUT_ACCOUNT_INFO()); }
  /// <summary>
  /// The table begins at the 4-byte root offset read at Position, plus Position itself.
  /// </summary>
  public static OUT_ACCOUNT_INFO GetRootAsOUT_ACCOUNT_INFO(ByteBuffer _bb, OUT_ACCOUNT_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public OUT_ACCOUNT_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long SN { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<OUT_ACCOUNT_INFO> CreateOUT_ACCOUNT_INFO(FlatBufferBuilder builder,
      long SN = 0,
      long UserID = 0) {
    builder.StartObject(2);
    // UserID goes in before SN. Both are 8 bytes, so the order affects only the byte layout, and
    // readers still find each field by its slot through the vtable.
    OUT_ACCOUNT_INFO.AddUserID(builder, UserID);
    OUT_ACCOUNT_INFO.AddSN(builder, SN);
    return OUT_ACCOUNT_INFO.EndOUT_ACCOUNT_INFO(builder);
  }

  public static void StartOUT_ACCOUNT_INFO(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddSN(FlatBufferBuilder builder, long SN) { builder.AddLong(0, SN, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static Offset<OUT_ACCOUNT_INFO> EndOUT_ACCOUNT_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<OUT_ACCOUNT_INFO>(o);
  }
};


}
