// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table of thirteen fields: scalar longs, ints, shorts and a byte, plus one int
/// vector and two float vectors. Readers get each vector through a Length, an indexed getter and a
/// raw segment. Each vector has its own length, and nothing here makes the three lengths match.
/// Writers build the three vectors first with the Create or Start helpers, then call Create or the
/// Start, Add and End sequence. Field indices run from 0 to 11, with the last slot at 4 + 2 × 12 =
/// 28.
/// </summary>
public sealed class EQUIPMENT : Table {
  public static EQUIPMENT GetRootAsEQUIPMENT(ByteBuffer _bb) { return GetRootAsEQUIPMENT(_bb, new EQUIPMENT()); }
  public static EQUIPMENT GetRootAsEQUIPMENT(ByteBuffer _bb, EQUIPMENT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public EQUIPMENT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long PlunderEquipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte State { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public short Type { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Grade { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Image { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int OptKindLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are 4-byte ints, so j = 3 reads at the vector's data start plus 12. j must stay below
  /// OptKindLength, because there is no bounds check.
  /// </summary>
  public int GetOptKind(int j) { int o = __offset(14); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetOptKindBytes() { return __vector_as_arraysegment(14); }
  public int OptValueLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Reads a 4-byte float at data start plus j times 4. The result is 0 when the field is absent,
  /// and the getter cannot tell that apart from a stored 0.0.
  /// </summary>
  public float GetOptValue(int j) { int o = __offset(16); return o != 0 ? bb.GetFloat(__vector(o) + j * 4) : (float)0; }
  public ArraySegment<byte>? GetOptValueBytes() { return __vector_as_arraysegment(16); }
  public int OptPercentageLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public float GetOptPercentage(int j) { int o = __offset(18); return o != 0 ? bb.GetFloat(__vector(o) + j * 4) : (float)0; }
  public ArraySegment<byte>? GetOptPercentageBytes() { return __vector_as_arraysegment(18); }
  /// <summary>
  /// Field index 8 gives slot 4 + 2 × 8 = 20. The int reads as 0 if the field was never written or
  /// was written as 0.
  /// </summary>
  public int DisassembleItemKind { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DisassembleItemCount { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value10 { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Index 11 gives slot 26. This long is added first in Create, even though its field index comes
  /// near the end.
  /// </summary>
  public long Id { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Option { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<EQUIPMENT> CreateEQUIPMENT(FlatBufferBuilder builder,
      long PlunderEquipID = 0,
      byte State = 0,
      short Type = 0,
      short Grade = 0,
      short Image = 0,
      VectorOffset OptKindOffset = default(VectorOffset),
      VectorOffset OptValueOffset = default(VectorOffset),
      VectorOffset OptPercentageOffset = default(VectorOffset),
      int DisassembleItemKind = 0,
      int DisassembleItemCount = 0,
      int Value10 = 0,
      long Id = 0,
      int Option = 0) {
    // All three vectors must be built before this point, because no vector can be started while
    // the table is open.
    builder.StartObject(13);
    // The two longs come first, then the five ints and the three vector offsets, then the three
    // shorts, and the byte last. This order by size keeps padding small, and the slots stay tied
    // to the indices in the Add methods.
    EQUIPMENT.AddId(builder, Id);
    EQUIPMENT.AddOption(builder, Option);
    EQUIPMENT.AddValue10(builder, Value10);
    EQUIPMENT.AddDisassembleItemCount(builder, DisassembleItemCount);
    EQUIPMENT.AddDisassembleItemKind(builder, DisassembleItemKind);
    // A default VectorOffset has Value 0, so leaving out any of the three vectors leaves that
    // field absent, and its Length reads 0.
    EQUIPMENT.AddOptPercentage(builder, OptPercentageOffset);
    EQUIPMENT.AddOptValue(builder, OptValueOffset);
    EQUIPMENT.AddOptKind(builder, OptKindOffset);
    EQUIPMENT.AddPlunderEquipID(builder, PlunderEquipID);
    EQUIPMENT.AddImage(builder, Image);
    EQUIPMENT.AddGrade(builder, Grade);
    EQUIPMENT.AddType(builder, Type);
    EQUIPMENT.AddState(builder, State);
    return EQUIPMENT.EndEQUIPMENT(builder);
  }

  public static void StartEQUIPMENT(FlatBufferBuilder builder) { builder.StartObject(13); }
  /// <summary>
  /// Index 0 becomes slot 4, which PlunderEquipID reads. Because the default is 0, a 0 value is
  /// skipped unless the builder forces defaults.
  /// </summary>
  public static void AddPlunderEquipID(FlatBufferBuilder builder, long PlunderEquipID) { builder.AddLong(0, PlunderEquipID, 0); }
  public static void AddState(FlatBufferBuilder builder, byte State) { builder.AddByte(1, State, 0); }
  public static void AddType(FlatBufferBuilder builder, short Type) { builder.AddShort(2, Type, 0); }
  public static void AddGrade(FlatBufferBuilder builder, short Grade) { builder.AddShort(3, Grade, 0); }
  public static void AddImage(FlatBufferBuilder builder, short Image) { builder.AddShort(4, Image, 0); }
  public static void AddOptKind(FlatBufferBuilder builder, VectorOffset OptKindOffset) { builder.AddOffset(5, OptKindOffset.Value, 0); }
  public static void AddOptValue(FlatBufferBuilder builder, VectorOffset OptValueOffset) { builder.AddOffset(6, OptValueOffset.Value, 0); }
  public static void AddOptPercentage(FlatBufferBuilder builder, VectorOffset OptPercentageOffset) { builder.AddOffset(7, OptPercentageOffset.Value, 0); }
  public static void AddDisassembleItemKind(FlatBufferBuilder builder, int DisassembleItemKind) { builder.AddInt(8, DisassembleItemKind, 0); }
  public static void AddDisassembleItemCount(FlatBufferBuilder builder, int DisassembleItemCount) { builder.AddInt(9, DisassembleItemCount, 0); }
  public static void AddValue10(FlatBufferBuilder builder, int Value10) { builder.AddInt(10, Value10, 0); }
  public static void AddId(FlatBufferBuilder builder, long Id) { builder.AddLong(11, Id, 0); }
  public static void AddOption(FlatBufferBuilder builder, int Option) { builder.AddInt(12, Option, 0); }
  /// <summary>
  /// Adds the ints from last to first, since the builder writes back to front, so data[0] becomes
  /// element 0. The vector uses 4-byte elements with 4-byte alignment.
  /// </summary>
  public static VectorOffset CreateOptKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartOptKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Works the same way for floats, with 4-byte elements and 4-byte alignment. The OptPercentage
  /// helper below does the same, and each Start helper needs numElems reversed adds followed by
  /// builder.EndVector().
  /// </summary>
  public static VectorOffset CreateOptValueVector(FlatBufferBuilder builder, float[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddFloat(data[i]); return builder.EndVector(); }
  public static void StartOptValueVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateOptPercentageVector(FlatBufferBuilder builder, float[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddFloat(data[i]); return builder.EndVector(); }
  public static void StartOptPercentageVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<EQUIPMENT> EndEQUIPMENT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<EQUIPMENT>(o);
  }
};


}
