/*
 * Reads and writes a FlatBuffers table with two byte vectors for start and end time plus an int
 * castle level. Both vectors are created with CreateStartTimeVector and CreateEndTimeVector, or
 * the Start…Vector form, before the table is started. Their VectorOffsets are then stored in slots
 * 0 and 1, and CastleLevel in slot 2. Readers take one byte at a time with the indexed getters, or
 * the whole vector with the Bytes methods.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_SHOP_OPEN_TIME_NFY : Table {
  public GS_SHOP_OPEN_TIME_NFY() {
  }
  public static GS_SHOP_OPEN_TIME_NFY GetRootAsGS_SHOP_OPEN_TIME_NFY(ByteBuffer _bb) { return GetRootAsGS_SHOP_OPEN_TIME_NFY(_bb, new GS_SHOP_OPEN_TIME_NFY()); }
  public static GS_SHOP_OPEN_TIME_NFY GetRootAsGS_SHOP_OPEN_TIME_NFY(ByteBuffer _bb, GS_SHOP_OPEN_TIME_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHOP_OPEN_TIME_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __vector resolves the field to the first element past the length prefix. Each element is one
  /// byte, so element j sits at that position plus j. Valid j runs from 0 to StartTimeLength - 1,
  /// and 0 is returned when the field is absent.
  /// </summary>
  public byte GetStartTime(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int StartTimeLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the vector's bytes as a segment of the buffer's array, or null when the field was not
  /// written.
  /// </summary>
  public ArraySegment<byte>? GetStartTimeBytes() { return __vector_as_arraysegment(4); }
  public byte GetEndTime(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int EndTimeLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetEndTimeBytes() { return __vector_as_arraysegment(6); }
  public int CastleLevel { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_SHOP_OPEN_TIME_NFY> CreateGS_SHOP_OPEN_TIME_NFY(FlatBufferBuilder builder,
      VectorOffset StartTimeOffset = default(VectorOffset),
      VectorOffset EndTimeOffset = default(VectorOffset),
      int CastleLevel = 0) {
    // The int is added before the two vector offsets. Both vectors must be finished before this
    // call, since a vector cannot be built while a table is open.
    builder.StartObject(3);
    GS_SHOP_OPEN_TIME_NFY.AddCastleLevel(builder, CastleLevel);
    GS_SHOP_OPEN_TIME_NFY.AddEndTime(builder, EndTimeOffset);
    GS_SHOP_OPEN_TIME_NFY.AddStartTime(builder, StartTimeOffset);
    return GS_SHOP_OPEN_TIME_NFY.EndGS_SHOP_OPEN_TIME_NFY(builder);
  }

  public static void StartGS_SHOP_OPEN_TIME_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddStartTime(FlatBufferBuilder builder, VectorOffset StartTimeOffset) { builder.AddOffset(0, StartTimeOffset.Value, 0); }
  /// <summary>
  /// The builder fills its buffer from the end toward the front, so bytes are pushed last to first.
  /// For data {10, 20, 30} it adds 30, 20, 10, and the finished vector reads 10, 20, 30.
  /// </summary>
  public static VectorOffset CreateStartTimeVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Only opens the vector. The caller must add numElems bytes in reverse order and then call
  /// builder.EndVector to get the VectorOffset.
  /// </summary>
  public static void StartStartTimeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddEndTime(FlatBufferBuilder builder, VectorOffset EndTimeOffset) { builder.AddOffset(1, EndTimeOffset.Value, 0); }
  public static VectorOffset CreateEndTimeVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartEndTimeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddCastleLevel(FlatBufferBuilder builder, int CastleLevel) { builder.AddInt(2, CastleLevel, 0); }
  public static Offset<GS_SHOP_OPEN_TIME_NFY> EndGS_SHOP_OPEN_TIME_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHOP_OPEN_TIME_NFY>(o);
  }
  public static void FinishGS_SHOP_OPEN_TIME_NFYBuffer(FlatBufferBuilder builder, Offset<GS_SHOP_OPEN_TIME_NFY> offset) { builder.Finish(offset.Value); }
};


}
