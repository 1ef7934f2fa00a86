/*
 * Reads and writes one FlatBuffers table of twenty-six fields. It holds type codes, an IsMyAction
 * flag, rally and ship-group ids, and, for two sides named My and Other, member counts, cell
 * positions, image ids, profile paths and guild ids. It also holds the Other side's level, name,
 * guild nickname, user type and rally ship count, plus start and complete times.
 * GetRootAsWT_STATUS_REPORT binds an instance to the root table, and each property resolves its
 * vtable slot through __offset, returning 0, false, length 0 or null when the slot is absent.
 * Writers finish the four byte vectors first, then record the fields with CreateWT_STATUS_REPORT
 * or the Start/Add/End sequence.
 */
using System;
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Like other Table types, an instance is only a buffer plus a position, and every property reads
/// the buffer on each call.
/// </summary>
public sealed class WT_STATUS_REPORT : Table {
  public static WT_STATUS_REPORT GetRootAsWT_STATUS_REPORT(ByteBuffer _bb) { return GetRootAsWT_STATUS_REPORT(_bb, new WT_STATUS_REPORT()); }
  /// <summary>
  /// The root offset stored at the buffer's Position is relative to that Position; for example,
  /// Position 8 with a stored 16 binds the table at byte 24. Passing an existing obj rebinds it
  /// without allocating.
  /// </summary>
  public static WT_STATUS_REPORT GetRootAsWT_STATUS_REPORT(ByteBuffer _bb, WT_STATUS_REPORT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public WT_STATUS_REPORT __init(int _i, ByteBuffer _bb) {  bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot = 4 + 2 × field index, so WTTargetIsleType (field 0) is slot 4 and OtherGuildID (field
  /// 25) is slot 54. A missing field and a stored 0 are indistinguishable, because the builder
  /// skips values equal to the default 0.
  /// </summary>
  public short WTTargetIsleType { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short UserType { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short WTActionType { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// TargetIsleKind is the table's only 4-byte integer besides OtherRallyShipCount; the other type
  /// codes are 2-byte shorts.
  /// </summary>
  public int TargetIsleKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The flag is stored as one byte, and any nonzero byte reads as true. A writer passing false
  /// leaves the field out, since false is the default, so it reads back as false.
  /// </summary>
  public bool IsMyAction { get { int o = __offset(12); return o != 0 ? (0 != bb.Get(o + bb_pos)) : false; } }
  /// <summary>
  /// The slot holds the field's offset from the table start, so the long is read at o + bb_pos.
  /// </summary>
  public long RallyID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ShipGroupID { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short MyMemberCount { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short MyCellX { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short MyCellY { get { int o = __offset(22); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short MyImgID { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Reads one raw byte at index j with no bounds check against MyProfilePathLength. Use
  /// GetMyProfilePathBytes for the whole vector; it returns null when the field is absent.
  /// </summary>
  public byte GetMyProfilePath(int j) { int o = __offset(26); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int MyProfilePathLength { get { int o = __offset(26); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetMyProfilePathBytes() { return __vector_as_arraysegment(26); }
  public long MyGuildID { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short OtherMemberCount { get { int o = __offset(30); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short OtherCellX { get { int o = __offset(32); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short OtherCellY { get { int o = __offset(34); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short OtherImgID { get { int o = __offset(36); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Other's profile path is field 17 at slot 38, with the same byte-vector layout as
  /// MyProfilePath.
  /// </summary>
  public byte GetOtherProfilePath(int j) { int o = __offset(38); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int OtherProfilePathLength { get { int o = __offset(38); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetOtherProfilePathBytes() { return __vector_as_arraysegment(38); }
  public short OtherLevel { get { int o = __offset(40); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// The Other guild nickname and the Other name (fields 19 and 20) are also raw byte vectors. No
  /// text decoding happens here, so callers convert the bytes themselves.
  /// </summary>
  public byte GetOtherGuildNickName(int j) { int o = __offset(42); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int OtherGuildNickNameLength { get { int o = __offset(42); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetOtherGuildNickNameBytes() { return __vector_as_arraysegment(42); }
  public byte GetOtherName(int j) { int o = __offset(44); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int OtherNameLength { get { int o = __offset(44); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetOtherNameBytes() { return __vector_as_arraysegment(44); }
  /// <summary>
  /// StartTime and CompleteTime are read as plain 64-bit values. No unit or epoch is applied here,
  /// so readers must interpret them the same way the writer did.
  /// </summary>
  public long StartTime { get { int o = __offset(46); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(48); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Field 23 is a 4-byte int at slot 50, read like TargetIsleKind.
  /// </summary>
  public int OtherRallyShipCount { get { int o = __offset(50); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short OtherUserType { get { int o = __offset(52); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long OtherGuildID { get { int o = __offset(54); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Takes all twenty-six fields in one call. The four VectorOffset arguments must be built before
  /// calling, because no vector can be started while this table is open. Arguments left at their
  /// defaults are omitted from the buffer.
  /// </summary>
  public static Offset<WT_STATUS_REPORT> CreateWT_STATUS_REPORT(FlatBufferBuilder builder,
      short WTTargetIsleType = 0,
      short UserType = 0,
      short WTActionType = 0,
      int TargetIsleKind = 0,
      bool IsMyAction = false,
      long RallyID = 0,
      long ShipGroupID = 0,
      short MyMemberCount = 0,
      short MyCellX = 0,
      short MyCellY = 0,
      short MyImgID = 0,
      VectorOffset MyProfilePathOffset = default(VectorOffset),
      long MyGuildID = 0,
      short OtherMemberCount = 0,
      short OtherCellX = 0,
      short OtherCellY = 0,
      short OtherImgID = 0,
      VectorOffset OtherProfilePathOffset = default(VectorOffset),
      short OtherLevel = 0,
      VectorOffset OtherGuildNickNameOffset = default(VectorOffset),
      VectorOffset OtherNameOffset = default(VectorOffset),
      long StartTime = 0,
      long CompleteTime = 0,
      int OtherRallyShipCount = 0,
      short OtherUserType = 0,
      long OtherGuildID = 0) {
    // Reserves 26 vtable slots, one for each field index 0 through 25 used by the Add methods.
    builder.StartObject(26);
    // Values are added widest first to keep alignment padding small: six 8-byte longs, then six
    // 4-byte values (the int count, four vector offsets and TargetIsleKind), then thirteen shorts.
    WT_STATUS_REPORT.AddOtherGuildID(builder, OtherGuildID);
    WT_STATUS_REPORT.AddCompleteTime(builder, CompleteTime);
    WT_STATUS_REPORT.AddStartTime(builder, StartTime);
    WT_STATUS_REPORT.AddMyGuildID(builder, MyGuildID);
    WT_STATUS_REPORT.AddShipGroupID(builder, ShipGroupID);
    WT_STATUS_REPORT.AddRallyID(builder, RallyID);
    WT_STATUS_REPORT.AddOtherRallyShipCount(builder, OtherRallyShipCount);
    WT_STATUS_REPORT.AddOtherName(builder, OtherNameOffset);
    WT_STATUS_REPORT.AddOtherGuildNickName(builder, OtherGuildNickNameOffset);
    WT_STATUS_REPORT.AddOtherProfilePath(builder, OtherProfilePathOffset);
    WT_STATUS_REPORT.AddMyProfilePath(builder, MyProfilePathOffset);
    WT_STATUS_REPORT.AddTargetIsleKind(builder, TargetIsleKind);
    WT_STATUS_REPORT.AddOtherUserType(builder, OtherUserType);
    WT_STATUS_REPORT.AddOtherLevel(builder, OtherLevel);
    WT_STATUS_REPORT.AddOtherImgID(builder, OtherImgID);
    WT_STATUS_REPORT.AddOtherCellY(builder, OtherCellY);
    WT_STATUS_REPORT.AddOtherCellX(builder, OtherCellX);
    WT_STATUS_REPORT.AddOtherMemberCount(builder, OtherMemberCount);
    WT_STATUS_REPORT.AddMyImgID(builder, MyImgID);
    WT_STATUS_REPORT.AddMyCellY(builder, MyCellY);
    WT_STATUS_REPORT.AddMyCellX(builder, MyCellX);
    WT_STATUS_REPORT.AddMyMemberCount(builder, MyMemberCount);
    WT_STATUS_REPORT.AddWTActionType(builder, WTActionType);
    WT_STATUS_REPORT.AddUserType(builder, UserType);
    WT_STATUS_REPORT.AddWTTargetIsleType(builder, WTTargetIsleType);
    // The 1-byte bool comes last, after every wider value, so it never forces padding before a
    // larger field.
    WT_STATUS_REPORT.AddIsMyAction(builder, IsMyAction);
    return WT_STATUS_REPORT.EndWT_STATUS_REPORT(builder);
  }

  /// <summary>
  /// For the manual path: call this, then any Add methods, then EndWT_STATUS_REPORT. Build every
  /// byte vector before calling it.
  /// </summary>
  public static void StartWT_STATUS_REPORT(FlatBufferBuilder builder) { builder.StartObject(26); }
  /// <summary>
  /// The first argument is the field index and the last is the default. A value of 0 is not
  /// written, so readers fall back to 0.
  /// </summary>
  public static void AddWTTargetIsleType(FlatBufferBuilder builder, short WTTargetIsleType) { builder.AddShort(0, WTTargetIsleType, 0); }
  public static void AddUserType(FlatBufferBuilder builder, short UserType) { builder.AddShort(1, UserType, 0); }
  public static void AddWTActionType(FlatBufferBuilder builder, short WTActionType) { builder.AddShort(2, WTActionType, 0); }
  public static void AddTargetIsleKind(FlatBufferBuilder builder, int TargetIsleKind) { builder.AddInt(3, TargetIsleKind, 0); }
  /// <summary>
  /// AddBool compares against false, so only a true value occupies a byte in the table.
  /// </summary>
  public static void AddIsMyAction(FlatBufferBuilder builder, bool IsMyAction) { builder.AddBool(4, IsMyAction, false); }
  public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(5, RallyID, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(6, ShipGroupID, 0); }
  public static void AddMyMemberCount(FlatBufferBuilder builder, short MyMemberCount) { builder.AddShort(7, MyMemberCount, 0); }
  public static void AddMyCellX(FlatBufferBuilder builder, short MyCellX) { builder.AddShort(8, MyCellX, 0); }
  public static void AddMyCellY(FlatBufferBuilder builder, short MyCellY) { builder.AddShort(9, MyCellY, 0); }
  public static void AddMyImgID(FlatBufferBuilder builder, short MyImgID) { builder.AddShort(10, MyImgID, 0); }
  public static void AddMyProfilePath(FlatBufferBuilder builder, VectorOffset MyProfilePathOffset) { builder.AddOffset(11, MyProfilePathOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so bytes are pushed from last to first to leave data[0] at
  /// index 0. Element size and alignment are both 1, and an empty array gives a zero-length vector.
  /// </summary>
  public static VectorOffset CreateMyProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this, push each byte with builder.AddByte in reverse order and close the vector with
  /// builder.EndVector.
  /// </summary>
  public static void StartMyProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddMyGuildID(FlatBufferBuilder builder, long MyGuildID) { builder.AddLong(12, MyGuildID, 0); }
  public static void AddOtherMemberCount(FlatBufferBuilder builder, short OtherMemberCount) { builder.AddShort(13, OtherMemberCount, 0); }
  public static void AddOtherCellX(FlatBufferBuilder builder, short OtherCellX) { builder.AddShort(14, OtherCellX, 0); }
  public static void AddOtherCellY(FlatBufferBuilder builder, short OtherCellY) { builder.AddShort(15, OtherCellY, 0); }
  public static void AddOtherImgID(FlatBufferBuilder builder, short OtherImgID) { builder.AddShort(16, OtherImgID, 0); }
  /// <summary>
  /// Field 17 stores only the offset of a vector built earlier. A default VectorOffset has value 0,
  /// which equals the default, so the field is left out.
  /// </summary>
  public static void AddOtherProfilePath(FlatBufferBuilder builder, VectorOffset OtherProfilePathOffset) { builder.AddOffset(17, OtherProfilePathOffset.Value, 0); }
  public static VectorOffset CreateOtherProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartOtherProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddOtherLevel(FlatBufferBuilder builder, short OtherLevel) { builder.AddShort(18, OtherLevel, 0); }
  public static void AddOtherGuildNickName(FlatBufferBuilder builder, VectorOffset OtherGuildNickNameOffset) { builder.AddOffset(19, OtherGuildNickNameOffset.Value, 0); }
  public static VectorOffset CreateOtherGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartOtherGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddOtherName(FlatBufferBuilder builder, VectorOffset OtherNameOffset) { builder.AddOffset(20, OtherNameOffset.Value, 0); }
  public static VectorOffset CreateOtherNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartOtherNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Field 21 uses the same 8-byte layout as CompleteTime (field 22); both pass through unchanged.
  /// </summary>
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(21, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(22, CompleteTime, 0); }
  public static void AddOtherRallyShipCount(FlatBufferBuilder builder, int OtherRallyShipCount) { builder.AddInt(23, OtherRallyShipCount, 0); }
  public static void AddOtherUserType(FlatBufferBuilder builder, short OtherUserType) { builder.AddShort(24, OtherUserType, 0); }
  public static void AddOtherGuildID(FlatBufferBuilder builder, long OtherGuildID) { builder.AddLong(25, OtherGuildID, 0); }
  /// <summary>
  /// EndObject writes this table's vtable and returns its position. The Offset can be nested in a
  /// parent or passed to builder.Finish so that GetRootAsWT_STATUS_REPORT finds it.
  /// </summary>
  public static Offset<WT_STATUS_REPORT> EndWT_STATUS_REPORT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<WT_STATUS_REPORT>(o);
  }
}


}
