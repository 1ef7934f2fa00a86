// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A reply with two vectors and five scalars: DiceResultInfos holds DICE_RESULT_INFO tables and
/// DiceNum holds signed bytes. Both vectors must be ended before StartObject, with their offsets
/// then passed in. Readers check each Length before indexing, since the two vectors are sized
/// independently.
/// </summary>
public sealed class GS_GAMBLE_DICE_PLAY_ACK : Table {
  public static GS_GAMBLE_DICE_PLAY_ACK GetRootAsGS_GAMBLE_DICE_PLAY_ACK(ByteBuffer _bb) { return GetRootAsGS_GAMBLE_DICE_PLAY_ACK(_bb, new GS_GAMBLE_DICE_PLAY_ACK()); }
  public static GS_GAMBLE_DICE_PLAY_ACK GetRootAsGS_GAMBLE_DICE_PLAY_ACK(ByteBuffer _bb, GS_GAMBLE_DICE_PLAY_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GAMBLE_DICE_PLAY_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int DiceResultInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public DICE_RESULT_INFO GetDiceResultInfos(int j) { return GetDiceResultInfos(new DICE_RESULT_INFO(), j); }
  /// <summary>
  /// Reads the 4-byte offset at slot j and re-points obj at that table. It returns null only when
  /// the whole vector is absent, so j must stay below DiceResultInfosLength.
  /// </summary>
  public DICE_RESULT_INFO GetDiceResultInfos(DICE_RESULT_INFO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// FreeCount and PlayCount are 16-bit and read with GetShort, so they must be written with
  /// AddShort to match.
  /// </summary>
  public short FreeCount { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int GambleLastPlayTime { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DiceNumLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each DiceNum element is one signed byte, so element j lies j bytes into the vector data, and
  /// values range from -128 to 127.
  /// </summary>
  public sbyte GetDiceNum(int j) { int o = __offset(10); return o != 0 ? bb.GetSbyte(__vector(o) + j * 1) : (sbyte)0; }
  /// <summary>
  /// Returns DiceNum's raw bytes, one per element, or null when absent. A byte above 127 here reads
  /// as a negative value through GetDiceNum.
  /// </summary>
  public ArraySegment<byte>? GetDiceNumBytes() { return __vector_as_arraysegment(10); }
  public int GoldCur { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PlayCount { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Result { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GAMBLE_DICE_PLAY_ACK> CreateGS_GAMBLE_DICE_PLAY_ACK(FlatBufferBuilder builder,
      VectorOffset DiceResultInfosOffset = default(VectorOffset),
      short FreeCount = 0,
      int GambleLastPlayTime = 0,
      VectorOffset DiceNumOffset = default(VectorOffset),
      int GoldCur = 0,
      short PlayCount = 0,
      int Result = 0) {
    // Fields are added from index 6 down to 0. The two shorts sit between 4-byte values, so the
    // builder may insert alignment padding, while the explicit slots keep every value mapped to
    // its property.
    builder.StartObject(7);
    GS_GAMBLE_DICE_PLAY_ACK.AddResult(builder, Result);
    GS_GAMBLE_DICE_PLAY_ACK.AddPlayCount(builder, PlayCount);
    GS_GAMBLE_DICE_PLAY_ACK.AddGoldCur(builder, GoldCur);
    GS_GAMBLE_DICE_PLAY_ACK.AddDiceNum(builder, DiceNumOffset);
    GS_GAMBLE_DICE_PLAY_ACK.AddGambleLastPlayTime(builder, GambleLastPlayTime);
    GS_GAMBLE_DICE_PLAY_ACK.AddFreeCount(builder, FreeCount);
    GS_GAMBLE_DICE_PLAY_ACK.AddDiceResultInfos(builder, DiceResultInfosOffset);
    return GS_GAMBLE_DICE_PLAY_ACK.EndGS_GAMBLE_DICE_PLAY_ACK(builder);
  }

  public static void StartGS_GAMBLE_DICE_PLAY_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddDiceResultInfos(FlatBufferBuilder builder, VectorOffset DiceResultInfosOffset) { builder.AddOffset(0, DiceResultInfosOffset.Value, 0); }
  public static void AddFreeCount(FlatBufferBuilder builder, short FreeCount) { builder.AddShort(1, FreeCount, 0); }
  public static void AddGambleLastPlayTime(FlatBufferBuilder builder, int GambleLastPlayTime) { builder.AddInt(2, GambleLastPlayTime, 0); }
  public static void AddDiceNum(FlatBufferBuilder builder, VectorOffset DiceNumOffset) { builder.AddOffset(3, DiceNumOffset.Value, 0); }
  public static void AddGoldCur(FlatBufferBuilder builder, int GoldCur) { builder.AddInt(4, GoldCur, 0); }
  public static void AddPlayCount(FlatBufferBuilder builder, short PlayCount) { builder.AddShort(5, PlayCount, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(6, Result, 0); }
  /// <summary>
  /// Offsets must belong to DICE_RESULT_INFO tables already ended in this builder. They are added
  /// last first, so data[0] ends up at index 0.
  /// </summary>
  public static VectorOffset CreateDiceResultInfosVector(FlatBufferBuilder builder, Offset<DICE_RESULT_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDiceResultInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Uses an element size and alignment of 1. For example, data {3, 5} is written as 5 then 3 back
  /// to front, so it reads as index 0 = 3 and index 1 = 5.
  /// </summary>
  public static VectorOffset CreateDiceNumVector(FlatBufferBuilder builder, sbyte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddSbyte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller adds exactly numElems values with builder.AddSbyte, last element
  /// first, then calls builder.EndVector.
  /// </summary>
  public static void StartDiceNumVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_GAMBLE_DICE_PLAY_ACK> EndGS_GAMBLE_DICE_PLAY_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GAMBLE_DICE_PLAY_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset for this table, so the receiver can read it from the buffer's Position
  /// with GetRootAsGS_GAMBLE_DICE_PLAY_ACK.
  /// </summary>
  public static void FinishGS_GAMBLE_DICE_PLAY_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GAMBLE_DICE_PLAY_ACK> offset) { builder.Finish(offset.Value); }
};


}
