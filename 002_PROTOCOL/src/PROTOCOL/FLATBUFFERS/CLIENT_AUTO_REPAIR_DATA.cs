/*
 * Reads and writes a two-field FlatBuffers table: a long UserID in slot 0 and a byte IsAutoRepair
 * in slot 1. These tables are the elements of the CLIENT_AUTO_REPAIR_DATAS vector.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class CLIENT_AUTO_REPAIR_DATA : Table {
  public static CLIENT_AUTO_REPAIR_DATA GetRootAsCLIENT_AUTO_REPAIR_DATA(ByteBuffer _bb) { return GetRootAsCLIENT_AUTO_REPAIR_DATA(_bb, new CLIENT_AUTO_REPAIR_DATA()); }
  public static CLIENT_AUTO_REPAIR_DATA GetRootAsCLIENT_AUTO_REPAIR_DATA(ByteBuffer _bb, CLIENT_AUTO_REPAIR_DATA obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CLIENT_AUTO_REPAIR_DATA __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// A nonzero byte is returned as stored. Because 0 is the default, the builder never writes a 0,
  /// and an absent field also reads as 0.
  /// </summary>
  public byte IsAutoRepair { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<CLIENT_AUTO_REPAIR_DATA> CreateCLIENT_AUTO_REPAIR_DATA(FlatBufferBuilder builder,
      long UserID = 0,
      byte IsAutoRepair = 0) {
    builder.StartObject(2);
    // Adding the 8-byte long before the byte keeps alignment padding small. This order does not
    // change where readers find either field.
    CLIENT_AUTO_REPAIR_DATA.AddUserID(builder, UserID);
    CLIENT_AUTO_REPAIR_DATA.AddIsAutoRepair(builder, IsAutoRepair);
    return CLIENT_AUTO_REPAIR_DATA.EndCLIENT_AUTO_REPAIR_DATA(builder);
  }

  public static void StartCLIENT_AUTO_REPAIR_DATA(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddIsAutoRepair(FlatBufferBuilder builder, byte IsAutoRepair) { builder.AddByte(1, IsAutoRepair, 0); }
  public static Offset<CLIENT_AUTO_REPAIR_DATA> EndCLIENT_AUTO_REPAIR_DATA(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CLIENT_AUTO_REPAIR_DATA>(o);
  }
};


}
