/*
 * Encodes a request naming a mail and a battle by two 64-bit ids plus a one-byte Ver, as a
 * three-field FlatBuffers table. Builder helpers write it, and properties read it from a finished
 * buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BATTLE_DATA_GET_REQ : Table {
  public static GS_BATTLE_DATA_GET_REQ GetRootAsGS_BATTLE_DATA_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_BATTLE_DATA_GET_REQ(_bb, new GS_BATTLE_DATA_GET_REQ()); }
  public static GS_BATTLE_DATA_GET_REQ GetRootAsGS_BATTLE_DATA_GET_REQ(ByteBuffer _bb, GS_BATTLE_DATA_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BATTLE_DATA_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long MailID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BattleID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 8 is field index 2, written by AddVer. A missing slot reads as 0, so a Ver of 0 and an
  /// omitted Ver look the same to the reader.
  /// </summary>
  public sbyte Ver { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_BATTLE_DATA_GET_REQ> CreateGS_BATTLE_DATA_GET_REQ(FlatBufferBuilder builder,
      long MailID = 0,
      long BattleID = 0,
      sbyte Ver = 0) {
    // The sbyte goes last, after the two longs, so the longs stay eight-byte aligned with less
    // padding. Slot indices, not call order, decide where each value is read back.
    builder.StartObject(3);
    GS_BATTLE_DATA_GET_REQ.AddBattleID(builder, BattleID);
    GS_BATTLE_DATA_GET_REQ.AddMailID(builder, MailID);
    GS_BATTLE_DATA_GET_REQ.AddVer(builder, Ver);
    return GS_BATTLE_DATA_GET_REQ.EndGS_BATTLE_DATA_GET_REQ(builder);
  }

  public static void StartGS_BATTLE_DATA_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddMailID(FlatBufferBuilder builder, long MailID) { builder.AddLong(0, MailID, 0); }
  public static void AddBattleID(FlatBufferBuilder builder, long BattleID) { builder.AddLong(1, BattleID, 0); }
  public static void AddVer(FlatBufferBuilder builder, sbyte Ver) { builder.AddSbyte(2, Ver, 0); }
  public static Offset<GS_BATTLE_DATA_GET_REQ> EndGS_BATTLE_DATA_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BATTLE_DATA_GET_REQ>(o);
  }
  public static void FinishGS_BATTLE_DATA_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_BATTLE_DATA_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
