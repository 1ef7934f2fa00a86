/*
 * Reads and writes a three-field table holding a 64-bit attacker UID and two 16-bit position
 * values. GetRootAs points the object at the root table inside an existing ByteBuffer, and each
 * property then reads its field through the table's vtable, so no field is copied up front. To
 * build one, call Create, or call Start, the Add methods and End in that order, then call Finish
 * to record the root offset for readers.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// [게임서버 -> 유저] 방어유저에게 장비를 몰수한사람과 몰수한사람이 플레이중인 던전의 Position 알려준다.
public sealed class GS_PLUNDER_EQUIPITEM_POSITION_NFY : Table {
  public static GS_PLUNDER_EQUIPITEM_POSITION_NFY GetRootAsGS_PLUNDER_EQUIPITEM_POSITION_NFY(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPITEM_POSITION_NFY(_bb, new GS_PLUNDER_EQUIPITEM_POSITION_NFY()); }
  /// <summary>
  /// The int at the buffer's current position is the root table's offset from that position. With
  /// position 0 and a stored 16, the table starts at byte 16.
  /// </summary>
  public static GS_PLUNDER_EQUIPITEM_POSITION_NFY GetRootAsGS_PLUNDER_EQUIPITEM_POSITION_NFY(ByteBuffer _bb, GS_PLUNDER_EQUIPITEM_POSITION_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPITEM_POSITION_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot n lives at vtable offset 4 + 2n, so X is at 6 and Y at 8. A missing field gives offset 0,
  /// and the getter then returns 0.
  /// </summary>
  public long AttackerUID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short PositionX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PositionY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_PLUNDER_EQUIPITEM_POSITION_NFY> CreateGS_PLUNDER_EQUIPITEM_POSITION_NFY(FlatBufferBuilder builder,
      long AttackerUID = 0,
      short PositionX = 0,
      short PositionY = 0) {
    builder.StartObject(3);
    GS_PLUNDER_EQUIPITEM_POSITION_NFY.AddAttackerUID(builder, AttackerUID);
    GS_PLUNDER_EQUIPITEM_POSITION_NFY.AddPositionY(builder, PositionY);
    GS_PLUNDER_EQUIPITEM_POSITION_NFY.AddPositionX(builder, PositionX);
    return GS_PLUNDER_EQUIPITEM_POSITION_NFY.EndGS_PLUNDER_EQUIPITEM_POSITION_NFY(builder);
  }

  public static void StartGS_PLUNDER_EQUIPITEM_POSITION_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddAttackerUID(FlatBufferBuilder builder, long AttackerUID) { builder.AddLong(0, AttackerUID, 0); }
  public static void AddPositionX(FlatBufferBuilder builder, short PositionX) { builder.AddShort(1, PositionX, 0); }
  public static void AddPositionY(FlatBufferBuilder builder, short PositionY) { builder.AddShort(2, PositionY, 0); }
  public static Offset<GS_PLUNDER_EQUIPITEM_POSITION_NFY> EndGS_PLUNDER_EQUIPITEM_POSITION_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPITEM_POSITION_NFY>(o);
  }
  public static void FinishGS_PLUNDER_EQUIPITEM_POSITION_NFYBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPITEM_POSITION_NFY> offset) { builder.Finish(offset.Value); }
};


}
