// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table describing a guild building entry with eleven fields. These are scalar ints,
/// a long vector Value1, the strings Icon and Name, a vector of inline IntTriple structs, and an
/// inline IntPair Size. Strings and vectors must all be created before StartGuildBuildingInfoData
/// opens the table. The Add methods then place their offsets and scalars, and the IntPair is
/// written just before AddSize. Readers pull each field lazily, and absent fields read as 0 or
/// null.
/// </summary>
public sealed class GuildBuildingInfoData : Table {
  public static GuildBuildingInfoData GetRootAsGuildBuildingInfoData(ByteBuffer _bb) { return GetRootAsGuildBuildingInfoData(_bb, new GuildBuildingInfoData()); }
  public static GuildBuildingInfoData GetRootAsGuildBuildingInfoData(ByteBuffer _bb, GuildBuildingInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildBuildingInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field 0, which matches AddDurability's AddInt(0, …). Each later getter's offset is 4
  /// + 2 × its Add slot.
  /// </summary>
  public int Durability { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ResourceLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public IntTriple GetResource(int j) { return GetResource(new IntTriple(), j); }
  /// <summary>
  /// IntTriple structs sit directly inside the vector, 12 bytes apart, so element j begins at
  /// vector start plus j * 12 with no __indirect. Callers keep j below ResourceLength.
  /// </summary>
  public IntTriple GetResource(IntTriple obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__vector(o) + j * 12, bb) : null; }
  public int Value1Length { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Value1 holds 8-byte longs, so the stride is 8. The method returns 0 when the vector is absent.
  /// </summary>
  public long GetValue1(int j) { int o = __offset(8); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  /// <summary>
  /// Returns Value1's raw bytes, eight little-endian bytes per long, or null when absent.
  /// </summary>
  public ArraySegment<byte>? GetValue1Bytes() { return __vector_as_arraysegment(8); }
  /// <summary>
  /// Decodes the stored UTF-8 string into a new string on every access. The property returns null
  /// when Icon was not written.
  /// </summary>
  public string Icon { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  /// <summary>
  /// Gives Icon's UTF-8 bytes without decoding them, or null when absent.
  /// </summary>
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(10); }
  public int Kind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Read the same way as Icon, from slot 16, which is field 6.
  /// </summary>
  public string Name { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(16); }
  public int RelocationPoint { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RepairCount { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ResearchKind { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public IntPair Size { get { return GetSize(new IntPair()); } }
  /// <summary>
  /// Size is an inline struct located at o + bb_pos. Every read of the Size property allocates a
  /// new IntPair, while GetSize can reuse one.
  /// </summary>
  public IntPair GetSize(IntPair obj) { int o = __offset(24); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }

  /// <summary>
  /// The 11 is the field count and must cover slot 10, which AddSize uses.
  /// </summary>
  public static void StartGuildBuildingInfoData(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddDurability(FlatBufferBuilder builder, int durability) { builder.AddInt(0, durability, 0); }
  public static void AddResource(FlatBufferBuilder builder, VectorOffset resourceOffset) { builder.AddOffset(1, resourceOffset.Value, 0); }
  public static void AddValue1(FlatBufferBuilder builder, VectorOffset value1Offset) { builder.AddOffset(2, value1Offset.Value, 0); }
  /// <summary>
  /// A StringOffset refers to a string already in the buffer, so the string must be created before
  /// the table is started.
  /// </summary>
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(3, iconOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(4, kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(5, level, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(6, nameOffset.Value, 0); }
  public static void AddRelocationPoint(FlatBufferBuilder builder, int relocationPoint) { builder.AddInt(7, relocationPoint, 0); }
  public static void AddRepairCount(FlatBufferBuilder builder, int repairCount) { builder.AddInt(8, repairCount, 0); }
  public static void AddResearchKind(FlatBufferBuilder builder, int researchKind) { builder.AddInt(9, researchKind, 0); }
  /// <summary>
  /// The IntPair must be written into the builder immediately before this call, or the builder
  /// rejects the offset as not inline.
  /// </summary>
  public static void AddSize(FlatBufferBuilder builder, Offset<IntPair> sizeOffset) { builder.AddStruct(10, sizeOffset.Value, 0); }
  /// <summary>
  /// The vector is filled by hand. Start it with the element count, write each 12-byte IntTriple
  /// struct from the last to the first, end the vector on the builder, and pass the result to
  /// AddResource.
  /// </summary>
  public static void StartResourceVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(12, numElems, 4); }
  /// <summary>
  /// Starts the vector with 8-byte alignment for the longs, then adds them in reverse so data[0]
  /// ends up at index 0.
  /// </summary>
  public static VectorOffset CreateValue1Vector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartValue1Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static Offset<GuildBuildingInfoData> EndGuildBuildingInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildBuildingInfoData>(o);
  }
};


}
