// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// One treasure collection row as a FlatBuffers table with 19 field slots; each getter reads
/// straight from bb at bb_pos, so the object holds only a position and a buffer reference, not
/// copies of the fields.
/// </summary>
public sealed class TreasureCollectionInfoData : Table {
  public static TreasureCollectionInfoData GetRootAsTreasureCollectionInfoData(ByteBuffer _bb) { return GetRootAsTreasureCollectionInfoData(_bb, new TreasureCollectionInfoData()); }
  /// <summary>
  /// Used when a buffer holds a single row as its root: the int at the current position is the root
  /// offset, counted from that position.
  /// </summary>
  public static TreasureCollectionInfoData GetRootAsTreasureCollectionInfoData(ByteBuffer _bb, TreasureCollectionInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Points this object at another table, which lets callers reuse one object across rows.
  /// </summary>
  public TreasureCollectionInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot n's entry lives at vtable offset 4 + 2n, so BuffUid, slot 0, is at 4 and SkillComment,
  /// slot 18, is at 40; a 0 from __offset means the field was never written, and the length then
  /// reads as 0.
  /// </summary>
  public int BuffUidLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are 4-byte ints at the vector start plus j*4; keep j below BuffUidLength, since the
  /// index is not checked against it.
  /// </summary>
  public int GetBuffUid(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// The raw little-endian bytes of the whole vector, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetBuffUidBytes() { return __vector_as_arraysegment(4); }
  public int PositionLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public int GetPosition(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetPositionBytes() { return __vector_as_arraysegment(6); }
  public int SkillCountLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public int GetSkillCount(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetSkillCountBytes() { return __vector_as_arraysegment(8); }
  public int SkillExpLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// SkillExp holds longs, so the stride is 8: element 2 is read at the vector start plus 16.
  /// </summary>
  public long GetSkillExp(int j) { int o = __offset(10); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public ArraySegment<byte>? GetSkillExpBytes() { return __vector_as_arraysegment(10); }
  /// <summary>
  /// Strings are stored as offsets; an absent string field returns null, not an empty string.
  /// </summary>
  public string IllustAtlas { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
  public string IllustName { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIllustNameBytes() { return __vector_as_arraysegment(14); }
  /// <summary>
  /// An absent scalar reads as the default 0; because the builder skips a value equal to its
  /// default, a stored 0 and a missing field look the same.
  /// </summary>
  public int Sequence { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string SetComment { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetSetCommentBytes() { return __vector_as_arraysegment(18); }
  public int SetKind { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string SetName { get { int o = __offset(22); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetSetNameBytes() { return __vector_as_arraysegment(22); }
  /// <summary>
  /// Like SkillDuration, this is a 64-bit value read with GetLong from the table's inline data.
  /// </summary>
  public long SkillCooltime { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public string SkillDetail1 { get { int o = __offset(26); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetSkillDetail1Bytes() { return __vector_as_arraysegment(26); }
  public string SkillDetail2 { get { int o = __offset(28); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetSkillDetail2Bytes() { return __vector_as_arraysegment(28); }
  public long SkillDuration { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public string SkillIcon { get { int o = __offset(32); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetSkillIconBytes() { return __vector_as_arraysegment(32); }
  public int SkillKind { get { int o = __offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string SkillName { get { int o = __offset(36); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetSkillNameBytes() { return __vector_as_arraysegment(36); }
  public string UsbIcon { get { int o = __offset(38); return o != 0 ? __string(o + bb_pos) : null; } }
  public string SkillComment { get { int o = __offset(40); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetSkillCommentBytes() { return __vector_as_arraysegment(40); }

  /// <summary>
  /// Builds a whole row in one call; create every string and vector offset with the builder
  /// beforehand, since nothing else can be built while a table is open.
  /// </summary>
  public static Offset<TreasureCollectionInfoData> CreateTreasureCollectionInfoData(FlatBufferBuilder builder,
      VectorOffset buffUidOffset = default(VectorOffset),
      VectorOffset positionOffset = default(VectorOffset),
      VectorOffset skillCountOffset = default(VectorOffset),
      VectorOffset skillExpOffset = default(VectorOffset),
      StringOffset illustAtlasOffset = default(StringOffset),
      StringOffset illustNameOffset = default(StringOffset),
      int sequence = 0,
      StringOffset setCommentOffset = default(StringOffset),
      int setKind = 0,
      StringOffset setNameOffset = default(StringOffset),
      long skillCooltime = 0,
      StringOffset skillDetail1Offset = default(StringOffset),
      StringOffset skillDetail2Offset = default(StringOffset),
      long skillDuration = 0,
      StringOffset skillIconOffset = default(StringOffset),
      int skillKind = 0,
      StringOffset skillNameOffset = default(StringOffset),
      StringOffset usbIconOffset = default(StringOffset),
      StringOffset skillCommentOffset = default(StringOffset)) {
    // 19 is the slot count; slots 0 to 18 match the Add methods below.
    builder.StartObject(19);
    // The two 8-byte fields are added first and the 4-byte fields after them, in reverse slot
    // order, so the builder, which lays data out back to front, needs less alignment padding; the
    // slot numbers, not this call order, decide the vtable layout.
    TreasureCollectionInfoData.AddSkillDuration(builder, skillDuration);
    TreasureCollectionInfoData.AddSkillCooltime(builder, skillCooltime);
    TreasureCollectionInfoData.AddSkillComment(builder, skillCommentOffset);
    TreasureCollectionInfoData.AddUsbIcon(builder, usbIconOffset);
    TreasureCollectionInfoData.AddSkillName(builder, skillNameOffset);
    TreasureCollectionInfoData.AddSkillKind(builder, skillKind);
    TreasureCollectionInfoData.AddSkillIcon(builder, skillIconOffset);
    TreasureCollectionInfoData.AddSkillDetail2(builder, skillDetail2Offset);
    TreasureCollectionInfoData.AddSkillDetail1(builder, skillDetail1Offset);
    TreasureCollectionInfoData.AddSetName(builder, setNameOffset);
    TreasureCollectionInfoData.AddSetKind(builder, setKind);
    TreasureCollectionInfoData.AddSetComment(builder, setCommentOffset);
    TreasureCollectionInfoData.AddSequence(builder, sequence);
    TreasureCollectionInfoData.AddIllustName(builder, illustNameOffset);
    TreasureCollectionInfoData.AddIllustAtlas(builder, illustAtlasOffset);
    TreasureCollectionInfoData.AddSkillExp(builder, skillExpOffset);
    TreasureCollectionInfoData.AddSkillCount(builder, skillCountOffset);
    TreasureCollectionInfoData.AddPosition(builder, positionOffset);
    TreasureCollectionInfoData.AddBuffUid(builder, buffUidOffset);
    // EndObject writes the vtable and returns the table's offset, which a parent vector or Finish
    // then uses.
    return TreasureCollectionInfoData.EndTreasureCollectionInfoData(builder);
  }

  /// <summary>
  /// For building by hand: call StartTreasureCollectionInfoData, then any Add calls in any order,
  /// then EndTreasureCollectionInfoData.
  /// </summary>
  public static void StartTreasureCollectionInfoData(FlatBufferBuilder builder) { builder.StartObject(19); }
  /// <summary>
  /// The first argument is the slot and the last is the default; a default StringOffset or
  /// VectorOffset has the value 0, which equals that default, so the field is left out and its
  /// getter returns null or a length of 0.
  /// </summary>
  public static void AddBuffUid(FlatBufferBuilder builder, VectorOffset buffUidOffset) { builder.AddOffset(0, buffUidOffset.Value, 0); }
  public static void AddPosition(FlatBufferBuilder builder, VectorOffset positionOffset) { builder.AddOffset(1, positionOffset.Value, 0); }
  public static void AddSkillCount(FlatBufferBuilder builder, VectorOffset skillCountOffset) { builder.AddOffset(2, skillCountOffset.Value, 0); }
  public static void AddSkillExp(FlatBufferBuilder builder, VectorOffset skillExpOffset) { builder.AddOffset(3, skillExpOffset.Value, 0); }
  public static void AddIllustAtlas(FlatBufferBuilder builder, StringOffset illustAtlasOffset) { builder.AddOffset(4, illustAtlasOffset.Value, 0); }
  public static void AddIllustName(FlatBufferBuilder builder, StringOffset illustNameOffset) { builder.AddOffset(5, illustNameOffset.Value, 0); }
  /// <summary>
  /// Slot 6 maps to vtable offset 4 + 2*6 = 16, the offset the Sequence getter reads.
  /// </summary>
  public static void AddSequence(FlatBufferBuilder builder, int sequence) { builder.AddInt(6, sequence, 0); }
  public static void AddSetComment(FlatBufferBuilder builder, StringOffset setCommentOffset) { builder.AddOffset(7, setCommentOffset.Value, 0); }
  public static void AddSetKind(FlatBufferBuilder builder, int setKind) { builder.AddInt(8, setKind, 0); }
  public static void AddSetName(FlatBufferBuilder builder, StringOffset setNameOffset) { builder.AddOffset(9, setNameOffset.Value, 0); }
  /// <summary>
  /// Written with AddLong, so the 8-byte value is aligned to 8 in the buffer.
  /// </summary>
  public static void AddSkillCooltime(FlatBufferBuilder builder, long skillCooltime) { builder.AddLong(10, skillCooltime, 0); }
  public static void AddSkillDetail1(FlatBufferBuilder builder, StringOffset skillDetail1Offset) { builder.AddOffset(11, skillDetail1Offset.Value, 0); }
  public static void AddSkillDetail2(FlatBufferBuilder builder, StringOffset skillDetail2Offset) { builder.AddOffset(12, skillDetail2Offset.Value, 0); }
  public static void AddSkillDuration(FlatBufferBuilder builder, long skillDuration) { builder.AddLong(13, skillDuration, 0); }
  public static void AddSkillIcon(FlatBufferBuilder builder, StringOffset skillIconOffset) { builder.AddOffset(14, skillIconOffset.Value, 0); }
  public static void AddSkillKind(FlatBufferBuilder builder, int skillKind) { builder.AddInt(15, skillKind, 0); }
  public static void AddSkillName(FlatBufferBuilder builder, StringOffset skillNameOffset) { builder.AddOffset(16, skillNameOffset.Value, 0); }
  public static void AddUsbIcon(FlatBufferBuilder builder, StringOffset usbIconOffset) { builder.AddOffset(17, usbIconOffset.Value, 0); }
  public static void AddSkillComment(FlatBufferBuilder builder, StringOffset skillCommentOffset) { builder.AddOffset(18, skillCommentOffset.Value, 0); }
  /// <summary>
  /// Elements are prepended, so the loop runs from the end to leave data[0] at index 0; pass the
  /// returned offset to AddBuffUid.
  /// </summary>
  public static VectorOffset CreateBuffUidVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Manual form: after StartBuffUidVector, add exactly numElems ints in reverse order, then call
  /// EndVector on the builder.
  /// </summary>
  public static void StartBuffUidVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreatePositionVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartPositionVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateSkillCountVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartSkillCountVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// The element size and alignment are 8 here because SkillExp holds longs.
  /// </summary>
  public static VectorOffset CreateSkillExpVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartSkillExpVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static Offset<TreasureCollectionInfoData> EndTreasureCollectionInfoData(FlatBufferBuilder builder) {
    // Fields not added since StartObject are left out and read back as their defaults.
    int o = builder.EndObject();
    return new Offset<TreasureCollectionInfoData>(o);
  }
};


}
