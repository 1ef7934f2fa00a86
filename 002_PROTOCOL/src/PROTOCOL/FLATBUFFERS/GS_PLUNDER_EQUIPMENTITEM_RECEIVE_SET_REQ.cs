/*
 * Encodes a single 64-bit equipment id. GetRootAs locates the table in a received buffer, and
 * EquipID reads slot 0, or returns 0 if it was omitted. To write it, use Create, or Start,
 * AddEquipID and End, followed by Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// [유저 -> 게임서버] 몰수당한 장비의 재료들을 돌려받을때필요한 재료표정보를 얻기위한 정보
public sealed class GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ : Table {
  public static GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ(_bb, new GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ()); }
  public static GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ(ByteBuffer _bb, GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// 장비 UID값
  public long EquipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ> CreateGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ(FlatBufferBuilder builder,
      long EquipID = 0) {
    builder.StartObject(1);
    GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ.AddEquipID(builder, EquipID);
    return GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ.EndGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ(builder);
  }

  public static void StartGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Passing 0 as the default means an EquipID of 0 is not stored unless the builder forces
  /// defaults; it still reads back as 0.
  /// </summary>
  public static void AddEquipID(FlatBufferBuilder builder, long EquipID) { builder.AddLong(0, EquipID, 0); }
  public static Offset<GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ> EndGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAs reads back, so it runs once, after End, before
  /// the bytes are handed to a reader.
  /// </summary>
  public static void FinishGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
