/*
 * Encodes a request with two 64-bit ids, one for the requesting user and one for the equipment.
 * Readers get the table from GetRootAs and read each id lazily, receiving 0 for any id that was
 * left out. Writers use Create, or Start, AddPlunderUserID, AddEquipID and End, then call Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// [유저 -> 게임서버] 방어유저에게 장비를 몰수 요청
public sealed class GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ : Table {
  public static GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ GetRootAsGS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ(_bb, new GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ()); }
  /// <summary>
  /// Passing an existing obj lets a caller reuse one instance for each received buffer instead of
  /// allocating; the one-argument overload allocates a new instance.
  /// </summary>
  public static GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ GetRootAsGS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ(ByteBuffer _bb, GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// 몰수 요청 한 유저 UID
  public long PlunderUserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// 몰수 요청할 장비 UID
  public long EquipID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ> CreateGS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ(FlatBufferBuilder builder,
      long PlunderUserID = 0,
      long EquipID = 0) {
    builder.StartObject(2);
    // EquipID (slot 1) is added before PlunderUserID (slot 0). The two fields are the same size,
    // so the order only changes byte placement, not what the getters return.
    GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ.AddEquipID(builder, EquipID);
    GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ.AddPlunderUserID(builder, PlunderUserID);
    return GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ.EndGS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ(builder);
  }

  public static void StartGS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddPlunderUserID(FlatBufferBuilder builder, long PlunderUserID) { builder.AddLong(0, PlunderUserID, 0); }
  public static void AddEquipID(FlatBufferBuilder builder, long EquipID) { builder.AddLong(1, EquipID, 0); }
  public static Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ> EndGS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ>(o);
  }
  public static void FinishGS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ> offset) { builder.Finish(offset.Value); }
};


}
