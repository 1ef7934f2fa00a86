/*
 * Reads and writes a FlatBuffers table that holds seven scalar fields and a vector of
 * BUILD_MULTI_RESULT tables. Readers start from GetRootAsGS_COMMAND_BUILD_MULTI_NFY and read
 * fields and vector items straight from the buffer. Writers must first finish each
 * BUILD_MULTI_RESULT and then the vector (through CreateBuildMultiResultVector), and only then
 * start this table, because a builder allows only one open object or vector at a time.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_COMMAND_BUILD_MULTI_NFY : Table {
  public GS_COMMAND_BUILD_MULTI_NFY() {}
  public static GS_COMMAND_BUILD_MULTI_NFY GetRootAsGS_COMMAND_BUILD_MULTI_NFY(ByteBuffer _bb) { return GetRootAsGS_COMMAND_BUILD_MULTI_NFY(_bb, new GS_COMMAND_BUILD_MULTI_NFY()); }
  public static GS_COMMAND_BUILD_MULTI_NFY GetRootAsGS_COMMAND_BUILD_MULTI_NFY(ByteBuffer _bb, GS_COMMAND_BUILD_MULTI_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_BUILD_MULTI_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte CommandType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long Food { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Gold { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public BUILD_MULTI_RESULT GetBuildMultiResult(int j) { return GetBuildMultiResult(new BUILD_MULTI_RESULT(), j); }
  /// <summary>
  /// __vector(o) gives the address of the first element, and each element is a 4-byte relative
  /// offset that __indirect follows to the child table, so item 2 is read at start + 8. j is
  /// expected to be below BuildMultiResultLength. Null comes back only when the vector field was
  /// never written.
  /// </summary>
  public BUILD_MULTI_RESULT GetBuildMultiResult(BUILD_MULTI_RESULT obj, int j) { int o = __offset(18); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 both when the vector is absent and when it is empty.
  /// </summary>
  public int BuildMultiResultLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_COMMAND_BUILD_MULTI_NFY> CreateGS_COMMAND_BUILD_MULTI_NFY(FlatBufferBuilder builder,
      int Result = 0,
      sbyte CommandType = 0,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      long Gold = 0,
      VectorOffset BuildMultiResultOffset = default(VectorOffset)) {
    // Slot count 8 covers slots 0 to 7. The 64-bit values go first, then the 4-byte vector offset
    // and Result, then the 1-byte CommandType, which keeps alignment padding small.
    builder.StartObject(8);
    GS_COMMAND_BUILD_MULTI_NFY.AddGold(builder, Gold);
    GS_COMMAND_BUILD_MULTI_NFY.AddSilver(builder, Silver);
    GS_COMMAND_BUILD_MULTI_NFY.AddOil(builder, Oil);
    GS_COMMAND_BUILD_MULTI_NFY.AddIron(builder, Iron);
    GS_COMMAND_BUILD_MULTI_NFY.AddFood(builder, Food);
    GS_COMMAND_BUILD_MULTI_NFY.AddBuildMultiResult(builder, BuildMultiResultOffset);
    GS_COMMAND_BUILD_MULTI_NFY.AddResult(builder, Result);
    GS_COMMAND_BUILD_MULTI_NFY.AddCommandType(builder, CommandType);
    return GS_COMMAND_BUILD_MULTI_NFY.EndGS_COMMAND_BUILD_MULTI_NFY(builder);
  }

  public static void StartGS_COMMAND_BUILD_MULTI_NFY(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(1, CommandType, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(2, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(3, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(4, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(5, Silver, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(6, Gold, 0); }
  public static void AddBuildMultiResult(FlatBufferBuilder builder, VectorOffset BuildMultiResultOffset) { builder.AddOffset(7, BuildMultiResultOffset.Value, 0); }
  /// <summary>
  /// Elements are 4-byte offsets aligned to 4. They are pushed from last to first because the
  /// builder fills its buffer backwards, which leaves data[0] at index 0 when the vector is read.
  /// </summary>
  public static VectorOffset CreateBuildMultiResultVector(FlatBufferBuilder builder, Offset<BUILD_MULTI_RESULT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller adds each element offset itself, also in reverse order, and closes
  /// the vector with the builder's EndVector.
  /// </summary>
  public static void StartBuildMultiResultVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_COMMAND_BUILD_MULTI_NFY> EndGS_COMMAND_BUILD_MULTI_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_BUILD_MULTI_NFY>(o);
  }
  public static void FinishGS_COMMAND_BUILD_MULTI_NFYBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_BUILD_MULTI_NFY> offset) { builder.Finish(offset.Value); }
};


}
