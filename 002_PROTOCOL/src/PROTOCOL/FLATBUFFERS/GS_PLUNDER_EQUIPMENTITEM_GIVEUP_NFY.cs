/*
 * Wraps a result code plus a nested GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK table, so the ack's fields
 * travel inside this message. Readers call GetRootAs, then Result and Data; Data returns null when
 * no ack was attached. Writers first build the whole ack table with its own Create or
 * Start/Add/End, without calling its Finish, and only then open this table.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// [게임서버 -> 방어유저] 방어유저에게 장비를 몰수한 결과를 알린다. (중단)
public sealed class GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY : Table {
  public static GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY GetRootAsGS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY(_bb, new GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY()); }
  public static GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY GetRootAsGS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY(ByteBuffer _bb, GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// 몰수 Item 중단 요청 결과
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK Data { get { return GetData(new GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK()); } }
  /// <summary>
  /// Reuses the ack type as a sub-table: the object is initialised at the resolved offset in the
  /// same buffer, so its getters read from this message's bytes.
  /// </summary>
  public GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK GetData(GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY> CreateGS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK> DataOffset = default(Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK>)) {
    builder.StartObject(2);
    // The offset is added before the int. Both are 4 bytes, and slot numbers 1 and 0 fix where
    // each one is read.
    GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY.AddData(builder, DataOffset);
    GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY.AddResult(builder, Result);
    return GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY.EndGS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY(builder);
  }

  public static void StartGS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY> EndGS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY>(o);
  }
  public static void FinishGS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFYBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_NFY> offset) { builder.Finish(offset.Value); }
};


}
