// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Maps a FlatBuffers table of seven slots: an int vector in slot 0, the ints Index and Kind, the
/// string Name in slot 3, and the ints PosIndex, ReqBuildingKind and ReqBuildingLevel. Reads go
/// through vtable offsets 4 to 16 and return zero or null for absent fields. To write, first create
/// the int vector and the name string on the builder. Then call CreateForestInfoData, or call
/// StartForestInfoData, the Add methods and EndForestInfoData.
/// </summary>
public sealed class ForestInfoData : Table {
  public static ForestInfoData GetRootAsForestInfoData(ByteBuffer _bb) { return GetRootAsForestInfoData(_bb, new ForestInfoData()); }
  public static ForestInfoData GetRootAsForestInfoData(ByteBuffer _bb, ForestInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ForestInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int EmptyDummyIndexListLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// j is unchecked against EmptyDummyIndexListLength; element j starts j*4 bytes into the vector
  /// data, and an absent vector yields 0.
  /// </summary>
  public int GetEmptyDummyIndexList(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// The raw little-endian bytes of the int vector, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetEmptyDummyIndexListBytes() { return __vector_as_arraysegment(4); }
  public int Index { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The table stores an offset to the string; __string follows it and decodes UTF-8 text, and an
  /// absent slot yields null rather than an empty string.
  /// </summary>
  public string Name { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  /// <summary>
  /// The same Name field as raw UTF-8 bytes, or null if it was never written.
  /// </summary>
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(10); }
  public int PosIndex { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ReqBuildingKind { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ReqBuildingLevel { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<ForestInfoData> CreateForestInfoData(FlatBufferBuilder builder,
      VectorOffset emptyDummyIndexListOffset = default(VectorOffset),
      int index = 0,
      int kind = 0,
      StringOffset nameOffset = default(StringOffset),
      int posIndex = 0,
      int reqBuildingKind = 0,
      int reqBuildingLevel = 0) {
    // The name and vector offsets must already exist in this builder, since nothing nested can be
    // created once the object is open.
    builder.StartObject(7);
    ForestInfoData.AddReqBuildingLevel(builder, reqBuildingLevel);
    ForestInfoData.AddReqBuildingKind(builder, reqBuildingKind);
    ForestInfoData.AddPosIndex(builder, posIndex);
    ForestInfoData.AddName(builder, nameOffset);
    ForestInfoData.AddKind(builder, kind);
    ForestInfoData.AddIndex(builder, index);
    ForestInfoData.AddEmptyDummyIndexList(builder, emptyDummyIndexListOffset);
    return ForestInfoData.EndForestInfoData(builder);
  }

  public static void StartForestInfoData(FlatBufferBuilder builder) { builder.StartObject(7); }
  /// <summary>
  /// Slot 0 is vtable offset 4, the one read by EmptyDummyIndexListLength and
  /// GetEmptyDummyIndexList.
  /// </summary>
  public static void AddEmptyDummyIndexList(FlatBufferBuilder builder, VectorOffset emptyDummyIndexListOffset) { builder.AddOffset(0, emptyDummyIndexListOffset.Value, 0); }
  public static void AddIndex(FlatBufferBuilder builder, int index) { builder.AddInt(1, index, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(2, kind, 0); }
  /// <summary>
  /// Slot 3 gives vtable offset 4 + 2*3 = 10, the one the Name getter reads.
  /// </summary>
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(3, nameOffset.Value, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, int posIndex) { builder.AddInt(4, posIndex, 0); }
  public static void AddReqBuildingKind(FlatBufferBuilder builder, int reqBuildingKind) { builder.AddInt(5, reqBuildingKind, 0); }
  public static void AddReqBuildingLevel(FlatBufferBuilder builder, int reqBuildingLevel) { builder.AddInt(6, reqBuildingLevel, 0); }
  /// <summary>
  /// Ints are pushed last to first so that data[0] reads back at index 0.
  /// </summary>
  public static VectorOffset CreateEmptyDummyIndexListVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartEmptyDummyIndexListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Closing the table writes or reuses its vtable; the returned offset can be passed to
  /// CreateForestInfosVector.
  /// </summary>
  public static Offset<ForestInfoData> EndForestInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ForestInfoData>(o);
  }
};


}
