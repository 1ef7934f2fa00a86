/*
 * Moves a battle record as a FlatBuffers table: two 64-bit ids, a byte vector BattleData with
 * OriginalSize and ZipSize ints, and a Final sbyte. BattleData must be built first with
 * CreateBattleDataVector or StartBattleDataVector, because a vector cannot be started while a
 * table is open. Its VectorOffset is then handed to the table. Readers take bytes one by one with
 * GetBattleData, or as one ArraySegment.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BATTLE_DATA_GET_ACK : Table {
  public static GS_BATTLE_DATA_GET_ACK GetRootAsGS_BATTLE_DATA_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_BATTLE_DATA_GET_ACK(_bb, new GS_BATTLE_DATA_GET_ACK()); }
  public static GS_BATTLE_DATA_GET_ACK GetRootAsGS_BATTLE_DATA_GET_ACK(ByteBuffer _bb, GS_BATTLE_DATA_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BATTLE_DATA_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long MailID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BattleID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// __vector turns the offset in slot 8 into the position of the first byte after the vector's
  /// length prefix, so valid j runs from 0 to BattleDataLength - 1. With the field absent, it
  /// returns 0.
  /// </summary>
  public byte GetBattleData(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int BattleDataLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns null when the vector is absent, so callers check HasValue before use.
  /// </summary>
  public ArraySegment<byte>? GetBattleDataBytes() { return __vector_as_arraysegment(8); }
  public int OriginalSize { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ZipSize { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte Final { get { int o = __offset(14); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_BATTLE_DATA_GET_ACK> CreateGS_BATTLE_DATA_GET_ACK(FlatBufferBuilder builder,
      long MailID = 0,
      long BattleID = 0,
      VectorOffset BattleDataOffset = default(VectorOffset),
      int OriginalSize = 0,
      int ZipSize = 0,
      sbyte Final = 0) {
    builder.StartObject(6);
    GS_BATTLE_DATA_GET_ACK.AddBattleID(builder, BattleID);
    GS_BATTLE_DATA_GET_ACK.AddMailID(builder, MailID);
    GS_BATTLE_DATA_GET_ACK.AddZipSize(builder, ZipSize);
    GS_BATTLE_DATA_GET_ACK.AddOriginalSize(builder, OriginalSize);
    GS_BATTLE_DATA_GET_ACK.AddBattleData(builder, BattleDataOffset);
    GS_BATTLE_DATA_GET_ACK.AddFinal(builder, Final);
    return GS_BATTLE_DATA_GET_ACK.EndGS_BATTLE_DATA_GET_ACK(builder);
  }

  public static void StartGS_BATTLE_DATA_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddMailID(FlatBufferBuilder builder, long MailID) { builder.AddLong(0, MailID, 0); }
  public static void AddBattleID(FlatBufferBuilder builder, long BattleID) { builder.AddLong(1, BattleID, 0); }
  /// <summary>
  /// A default VectorOffset has Value 0, equal to the default passed here, so it is skipped and
  /// BattleData reads as absent.
  /// </summary>
  public static void AddBattleData(FlatBufferBuilder builder, VectorOffset BattleDataOffset) { builder.AddOffset(2, BattleDataOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so bytes go in from last to first: data {1, 2, 3} is added
  /// as 3, 2, 1 and read back as 1, 2, 3.
  /// </summary>
  public static VectorOffset CreateBattleDataVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// The caller then adds numElems bytes in reverse order and calls builder.EndVector before
  /// StartObject.
  /// </summary>
  public static void StartBattleDataVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddOriginalSize(FlatBufferBuilder builder, int OriginalSize) { builder.AddInt(3, OriginalSize, 0); }
  public static void AddZipSize(FlatBufferBuilder builder, int ZipSize) { builder.AddInt(4, ZipSize, 0); }
  public static void AddFinal(FlatBufferBuilder builder, sbyte Final) { builder.AddSbyte(5, Final, 0); }
  public static Offset<GS_BATTLE_DATA_GET_ACK> EndGS_BATTLE_DATA_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BATTLE_DATA_GET_ACK>(o);
  }
  public static void FinishGS_BATTLE_DATA_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_BATTLE_DATA_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
