// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds seven slots: five byte vectors StParam1–StParam5 (slots 0–4), then the ints StartTime (5)
/// and State (6). Each parameter is a separate, optional byte vector.
/// </summary>
public sealed class GS_TRADECITY_STATENOTICE_ALARM_ACK : Table {
  public static GS_TRADECITY_STATENOTICE_ALARM_ACK GetRootAsGS_TRADECITY_STATENOTICE_ALARM_ACK(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_STATENOTICE_ALARM_ACK(_bb, new GS_TRADECITY_STATENOTICE_ALARM_ACK()); }
  /// <summary>
  /// The table start is the int at Position plus Position. Passing obj lets one wrapper be reused
  /// across messages.
  /// </summary>
  public static GS_TRADECITY_STATENOTICE_ALARM_ACK GetRootAsGS_TRADECITY_STATENOTICE_ALARM_ACK(ByteBuffer _bb, GS_TRADECITY_STATENOTICE_ALARM_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_STATENOTICE_ALARM_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 is at vtable offset 4, and each later parameter is 2 further on: StParam2 at 6, up to
  /// StParam5 at 12. An absent vector reads as length 0.
  /// </summary>
  public int StParam1Length { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are 1 byte, so element j is at the vector start plus j. The index is not checked
  /// against StParam1Length here, so callers must bound it themselves.
  /// </summary>
  public byte GetStParam1(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Gives the whole parameter as one byte segment instead of a byte-by-byte loop. It is null when
  /// the slot was never written.
  /// </summary>
  public ArraySegment<byte>? GetStParam1Bytes() { return __vector_as_arraysegment(4); }
  public int StParam2Length { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetStParam2(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetStParam2Bytes() { return __vector_as_arraysegment(6); }
  public int StParam3Length { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Uses the same per-byte read as GetStParam1 on slot 2, which is vtable offset 8.
  /// </summary>
  public byte GetStParam3(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetStParam3Bytes() { return __vector_as_arraysegment(8); }
  public int StParam4Length { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetStParam4(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetStParam4Bytes() { return __vector_as_arraysegment(10); }
  public int StParam5Length { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Slot 4, at vtable offset 12, is the last of the five byte vectors.
  /// </summary>
  public byte GetStParam5(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetStParam5Bytes() { return __vector_as_arraysegment(12); }
  /// <summary>
  /// StartTime is slot 5, at vtable offset 14, and stores an int. An absent field reads as 0.
  /// </summary>
  public int StartTime { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// State is slot 6, at vtable offset 16, and defaults to 0 when absent.
  /// </summary>
  public int State { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// All five byte vectors must be built before this call, because no vector can be started while
  /// the table is open. Passing a default offset leaves that parameter out, so readers get length 0
  /// and null bytes.
  /// </summary>
  public static Offset<GS_TRADECITY_STATENOTICE_ALARM_ACK> CreateGS_TRADECITY_STATENOTICE_ALARM_ACK(FlatBufferBuilder builder,
      VectorOffset StParam1Offset = default(VectorOffset),
      VectorOffset StParam2Offset = default(VectorOffset),
      VectorOffset StParam3Offset = default(VectorOffset),
      VectorOffset StParam4Offset = default(VectorOffset),
      VectorOffset StParam5Offset = default(VectorOffset),
      int StartTime = 0,
      int State = 0) {
    // The two ints are added first, then the offsets in reverse slot order. Every field is 4
    // bytes, so the order changes neither padding nor the values read back.
    builder.StartObject(7);
    GS_TRADECITY_STATENOTICE_ALARM_ACK.AddState(builder, State);
    GS_TRADECITY_STATENOTICE_ALARM_ACK.AddStartTime(builder, StartTime);
    GS_TRADECITY_STATENOTICE_ALARM_ACK.AddStParam5(builder, StParam5Offset);
    GS_TRADECITY_STATENOTICE_ALARM_ACK.AddStParam4(builder, StParam4Offset);
    GS_TRADECITY_STATENOTICE_ALARM_ACK.AddStParam3(builder, StParam3Offset);
    GS_TRADECITY_STATENOTICE_ALARM_ACK.AddStParam2(builder, StParam2Offset);
    GS_TRADECITY_STATENOTICE_ALARM_ACK.AddStParam1(builder, StParam1Offset);
    return GS_TRADECITY_STATENOTICE_ALARM_ACK.EndGS_TRADECITY_STATENOTICE_ALARM_ACK(builder);
  }

  /// <summary>
  /// For manual building, create the needed StParam vectors first, then call Start, the Add calls
  /// and End in that order.
  /// </summary>
  public static void StartGS_TRADECITY_STATENOTICE_ALARM_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  /// <summary>
  /// An offset whose Value is 0 is left out, so an unset parameter costs no space in the table.
  /// </summary>
  public static void AddStParam1(FlatBufferBuilder builder, VectorOffset StParam1Offset) { builder.AddOffset(0, StParam1Offset.Value, 0); }
  public static void AddStParam2(FlatBufferBuilder builder, VectorOffset StParam2Offset) { builder.AddOffset(1, StParam2Offset.Value, 0); }
  public static void AddStParam3(FlatBufferBuilder builder, VectorOffset StParam3Offset) { builder.AddOffset(2, StParam3Offset.Value, 0); }
  public static void AddStParam4(FlatBufferBuilder builder, VectorOffset StParam4Offset) { builder.AddOffset(3, StParam4Offset.Value, 0); }
  public static void AddStParam5(FlatBufferBuilder builder, VectorOffset StParam5Offset) { builder.AddOffset(4, StParam5Offset.Value, 0); }
  /// <summary>
  /// StartTime is written as an int at slot 5, which matches the reader at vtable offset 14.
  /// </summary>
  public static void AddStartTime(FlatBufferBuilder builder, int StartTime) { builder.AddInt(5, StartTime, 0); }
  public static void AddState(FlatBufferBuilder builder, int State) { builder.AddInt(6, State, 0); }
  /// <summary>
  /// Uses element size 1 and alignment 1. The loop runs backwards because the builder writes from
  /// the end, so data {7, 8} reads back as GetStParam1(0) = 7 and GetStParam1(1) = 8.
  /// </summary>
  public static VectorOffset CreateStParam1Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// The caller must then add numElems bytes in reverse order and call builder.EndVector.
  /// </summary>
  public static void StartStParam1Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateStParam2Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartStParam2Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateStParam3Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartStParam3Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateStParam4Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartStParam4Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Builds the slot 4 vector in the same reversed byte order as CreateStParam1Vector.
  /// </summary>
  public static VectorOffset CreateStParam5Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartStParam5Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Closes the seven-slot table and returns its position for Finish.
  /// </summary>
  public static Offset<GS_TRADECITY_STATENOTICE_ALARM_ACK> EndGS_TRADECITY_STATENOTICE_ALARM_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_STATENOTICE_ALARM_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset. This must be the last call on the builder for this message.
  /// </summary>
  public static void FinishGS_TRADECITY_STATENOTICE_ALARM_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TRADECITY_STATENOTICE_ALARM_ACK> offset) { builder.Finish(offset.Value); }
};


}
