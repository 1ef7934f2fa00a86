/*
 * Reads and builds a reply made of a result code, a vector of SHIP tables and single-unit values.
 * These are a 64-bit ShipID plus ShipKind, ShipDuarbility, ShipUpgradePoint and PositionIndex as
 * 32-bit ints. The SHIP tables and their vector must be built before this table is opened, and the
 * resulting VectorOffset is passed to CreateGS_RECEIVE_UNIT_BY_MAIL_ACK or AddShip. Readers
 * iterate GetShip up to ShipLength and read the other fields directly.
 */
namespace PROTOCOL.FLATBUFFERS

{
using FlatBuffers;

public sealed class GS_RECEIVE_UNIT_BY_MAIL_ACK : Table {
  public static GS_RECEIVE_UNIT_BY_MAIL_ACK GetRootAsGS_RECEIVE_UNIT_BY_MAIL_ACK(ByteBuffer _bb) { return GetRootAsGS_RECEIVE_UNIT_BY_MAIL_ACK(_bb, new GS_RECEIVE_UNIT_BY_MAIL_ACK()); }
  public static GS_RECEIVE_UNIT_BY_MAIL_ACK GetRootAsGS_RECEIVE_UNIT_BY_MAIL_ACK(ByteBuffer _bb, GS_RECEIVE_UNIT_BY_MAIL_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RECEIVE_UNIT_BY_MAIL_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public SHIP GetShip(int j) { return GetShip(new SHIP(), j); }
  /// <summary>
  /// Returns null when the vector is absent; otherwise it follows the offset stored at j*4. No
  /// check is made that j is below ShipLength.
  /// </summary>
  public SHIP GetShip(SHIP obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Slot 8 is field index 2, the table's only 8-byte field, and it reads 0L when absent.
  /// </summary>
  public long ShipID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public int ShipKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipDuarbility { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipUpgradePoint { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 16 = 4 + 2*6, the last of the seven fields.
  /// </summary>
  public int PositionIndex { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_RECEIVE_UNIT_BY_MAIL_ACK> CreateGS_RECEIVE_UNIT_BY_MAIL_ACK(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset ShipOffset = default(VectorOffset),
      long ShipID = 0,
      int ShipKind = 0,
      int ShipDuarbility = 0,
      int ShipUpgradePoint = 0,
      int PositionIndex = 0) {
    builder.StartObject(7);
    // The 8-byte ID is added first and the 4-byte fields after it, so the widest value is aligned
    // before the smaller ones and padding stays low. Each Add method fixes its own field index, so
    // this order does not change the indices.
    GS_RECEIVE_UNIT_BY_MAIL_ACK.AddShipID(builder, ShipID);
    GS_RECEIVE_UNIT_BY_MAIL_ACK.AddPositionIndex(builder, PositionIndex);
    GS_RECEIVE_UNIT_BY_MAIL_ACK.AddShipUpgradePoint(builder, ShipUpgradePoint);
    GS_RECEIVE_UNIT_BY_MAIL_ACK.AddShipDuarbility(builder, ShipDuarbility);
    GS_RECEIVE_UNIT_BY_MAIL_ACK.AddShipKind(builder, ShipKind);
    GS_RECEIVE_UNIT_BY_MAIL_ACK.AddShip(builder, ShipOffset);
    GS_RECEIVE_UNIT_BY_MAIL_ACK.AddResult(builder, Result);
    return GS_RECEIVE_UNIT_BY_MAIL_ACK.EndGS_RECEIVE_UNIT_BY_MAIL_ACK(builder);
  }

  public static void StartGS_RECEIVE_UNIT_BY_MAIL_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// A default VectorOffset has Value 0, which equals the default, so no ship vector is written and
  /// ShipLength reads 0.
  /// </summary>
  public static void AddShip(FlatBufferBuilder builder, VectorOffset ShipOffset) { builder.AddOffset(1, ShipOffset.Value, 0); }
  /// <summary>
  /// Pushes offsets from the last element to the first because the builder writes backwards,
  /// leaving data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateShipVector(FlatBufferBuilder builder, Offset<SHIP>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(2, ShipID, 0); }
  public static void AddShipKind(FlatBufferBuilder builder, int ShipKind) { builder.AddInt(3, ShipKind, 0); }
  public static void AddShipDuarbility(FlatBufferBuilder builder, int ShipDuarbility) { builder.AddInt(4, ShipDuarbility, 0); }
  public static void AddShipUpgradePoint(FlatBufferBuilder builder, int ShipUpgradePoint) { builder.AddInt(5, ShipUpgradePoint, 0); }
  public static void AddPositionIndex(FlatBufferBuilder builder, int PositionIndex) { builder.AddInt(6, PositionIndex, 0); }
  public static Offset<GS_RECEIVE_UNIT_BY_MAIL_ACK> EndGS_RECEIVE_UNIT_BY_MAIL_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RECEIVE_UNIT_BY_MAIL_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_RECEIVE_UNIT_BY_MAIL_ACK later reads at the buffer's
  /// Position.
  /// </summary>
  public static void FinishGS_RECEIVE_UNIT_BY_MAIL_ACKBuffer(FlatBufferBuilder builder, Offset<GS_RECEIVE_UNIT_BY_MAIL_ACK> offset) { builder.Finish(offset.Value); }
};


}
