/*
 * Defines FlatBuffers table readers and builders for several game-server messages covering
 * tutorial state, unit resource consumption, item lists, veteran position lists and VIP info. Each
 * class wraps a position inside a ByteBuffer. GetRootAs reads the root offset and __init stores
 * the table position. After that, each property looks its field up through the vtable and falls
 * back to zero or null when the field is absent. Building goes the other way through a
 * FlatBufferBuilder: nested tables and vectors are finished first, then Start, the Add calls and
 * End produce an offset, and Finish writes that offset as the buffer root. Field slots are fixed
 * by index, so the reader and writer of a message must agree on each field's index and width.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Request carrying a user id and a one-byte flag; both fields are scalars, so there is nothing to
/// build before starting the table.
/// </summary>
public sealed class GS_USER_TUTORIAL_SET_REQ : Table {
  public static GS_USER_TUTORIAL_SET_REQ GetRootAsGS_USER_TUTORIAL_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_USER_TUTORIAL_SET_REQ(_bb, new GS_USER_TUTORIAL_SET_REQ()); }
  /// <summary>
  /// The int at the buffer's current Position is a relative offset to the root table, so adding
  /// Position gives the absolute table start; e.g. Position 0 holding 12 places the table at byte
  /// 12. Passing an existing obj reuses that instance instead of allocating.
  /// </summary>
  public static GS_USER_TUTORIAL_SET_REQ GetRootAsGS_USER_TUTORIAL_SET_REQ(ByteBuffer _bb, GS_USER_TUTORIAL_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Rebinds this accessor to a new table position and buffer and returns itself, so one instance
  /// can be reused across messages; every property reads relative to bb_pos.
  /// </summary>
  public GS_USER_TUTORIAL_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slot 4 is field index 0, since slots are 4 + 2 × index. __offset returns 0 when the
  /// writer omitted the field, so an absent UserID reads as 0, the same as an explicit 0.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 6, field index 1, read as a single signed byte.
  /// </summary>
  public sbyte IsReadTutoIntro { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  /// <summary>
  /// One-call builder that must run while no other table or vector is open on the builder. Fields
  /// equal to their default of 0 are skipped by the builder unless it forces defaults, and the
  /// reader then returns 0 for them anyway.
  /// </summary>
  public static Offset<GS_USER_TUTORIAL_SET_REQ> CreateGS_USER_TUTORIAL_SET_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      sbyte IsReadTuto_intro = 0) {
    builder.StartObject(2);
    // The 8-byte long is added before the 1-byte sbyte, which keeps alignment padding down; any
    // add order yields the same readable fields.
    GS_USER_TUTORIAL_SET_REQ.AddUserID(builder, UserID);
    GS_USER_TUTORIAL_SET_REQ.AddIsReadTutoIntro(builder, IsReadTuto_intro);
    return GS_USER_TUTORIAL_SET_REQ.EndGS_USER_TUTORIAL_SET_REQ(builder);
  }

  /// <summary>
  /// Manual path: call this first, then any of the Add methods, then the End method. The 2 is the
  /// field count and must cover the highest index the Add calls use.
  /// </summary>
  public static void StartGS_USER_TUTORIAL_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// The first argument is field index 0, read back at vtable slot 4. The trailing 0 is the
  /// default, so a zero UserID is not written.
  /// </summary>
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddIsReadTutoIntro(FlatBufferBuilder builder, sbyte IsReadTutoIntro) { builder.AddSbyte(1, IsReadTutoIntro, 0); }
  public static Offset<GS_USER_TUTORIAL_SET_REQ> EndGS_USER_TUTORIAL_SET_REQ(FlatBufferBuilder builder) {
    // EndObject writes the vtable and returns the table's offset, which only has meaning inside
    // this builder.
    int o = builder.EndObject();
    return new Offset<GS_USER_TUTORIAL_SET_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs later reads at the buffer start; call it once, after the
  /// whole message is built.
  /// </summary>
  public static void FinishGS_USER_TUTORIAL_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_USER_TUTORIAL_SET_REQ> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Notification with an int result and a nested ASSET table, so the ASSET must be built on the same
/// builder before this table is started.
/// </summary>
public sealed class GS_USER_UNIT_CONSUME_RESOURCE_NFY : Table {
  public static GS_USER_UNIT_CONSUME_RESOURCE_NFY GetRootAsGS_USER_UNIT_CONSUME_RESOURCE_NFY(ByteBuffer _bb) { return GetRootAsGS_USER_UNIT_CONSUME_RESOURCE_NFY(_bb, new GS_USER_UNIT_CONSUME_RESOURCE_NFY()); }
  /// <summary>
  /// Same root lookup as the other messages; the buffer must have been finished with this message
  /// type as its root.
  /// </summary>
  public static GS_USER_UNIT_CONSUME_RESOURCE_NFY GetRootAsGS_USER_UNIT_CONSUME_RESOURCE_NFY(ByteBuffer _bb, GS_USER_UNIT_CONSUME_RESOURCE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_USER_UNIT_CONSUME_RESOURCE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new ASSET wrapper on every access; GetAssetTotal with a reused instance avoids
  /// that.
  /// </summary>
  public ASSET AssetTotal { get { return GetAssetTotal(new ASSET()); } }
  /// <summary>
  /// Field index 1 holds a relative offset, and __indirect follows it to the ASSET table's absolute
  /// position. Returns null, not an empty ASSET, when the field is absent.
  /// </summary>
  public ASSET GetAssetTotal(ASSET obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_USER_UNIT_CONSUME_RESOURCE_NFY> CreateGS_USER_UNIT_CONSUME_RESOURCE_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<ASSET> AssetTotalOffset = default(Offset<ASSET>)) {
    builder.StartObject(2);
    // The ASSET offset is added before Result. A default (zero) offset equals the field default
    // and leaves the field out, so readers then get null.
    GS_USER_UNIT_CONSUME_RESOURCE_NFY.AddAssetTotal(builder, AssetTotalOffset);
    GS_USER_UNIT_CONSUME_RESOURCE_NFY.AddResult(builder, Result);
    return GS_USER_UNIT_CONSUME_RESOURCE_NFY.EndGS_USER_UNIT_CONSUME_RESOURCE_NFY(builder);
  }

  public static void StartGS_USER_UNIT_CONSUME_RESOURCE_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// Stores a reference to an ASSET already written to this builder; an offset taken from another
  /// builder would point at unrelated bytes.
  /// </summary>
  public static void AddAssetTotal(FlatBufferBuilder builder, Offset<ASSET> AssetTotalOffset) { builder.AddOffset(1, AssetTotalOffset.Value, 0); }
  public static Offset<GS_USER_UNIT_CONSUME_RESOURCE_NFY> EndGS_USER_UNIT_CONSUME_RESOURCE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_USER_UNIT_CONSUME_RESOURCE_NFY>(o);
  }
  public static void FinishGS_USER_UNIT_CONSUME_RESOURCE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_USER_UNIT_CONSUME_RESOURCE_NFY> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Acknowledgement of a tutorial set with five scalar fields. Here TutorialStatus is a long (8
/// bytes), while the NFY and REQ tables below store it as an int, so each message must be read with
/// its own class.
/// </summary>
public sealed class GS_USERINFO_TUTORIAL_SET_ACK : Table {
  public static GS_USERINFO_TUTORIAL_SET_ACK GetRootAsGS_USERINFO_TUTORIAL_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_USERINFO_TUTORIAL_SET_ACK(_bb, new GS_USERINFO_TUTORIAL_SET_ACK()); }
  public static GS_USERINFO_TUTORIAL_SET_ACK GetRootAsGS_USERINFO_TUTORIAL_SET_ACK(ByteBuffer _bb, GS_USERINFO_TUTORIAL_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_USERINFO_TUTORIAL_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 8 (index 2) is read as 8 bytes.
  /// </summary>
  public long TutorialStatus { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ItemKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_USERINFO_TUTORIAL_SET_ACK> CreateGS_USERINFO_TUTORIAL_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0,
      long TutorialStatus = 0,
      int ItemKind = 0,
      int ItemCount = 0) {
    builder.StartObject(5);
    // Both longs go in first and the three ints follow, grouping by width to reduce padding.
    GS_USERINFO_TUTORIAL_SET_ACK.AddTutorialStatus(builder, TutorialStatus);
    GS_USERINFO_TUTORIAL_SET_ACK.AddUserID(builder, UserID);
    GS_USERINFO_TUTORIAL_SET_ACK.AddItemCount(builder, ItemCount);
    GS_USERINFO_TUTORIAL_SET_ACK.AddItemKind(builder, ItemKind);
    GS_USERINFO_TUTORIAL_SET_ACK.AddResult(builder, Result);
    return GS_USERINFO_TUTORIAL_SET_ACK.EndGS_USERINFO_TUTORIAL_SET_ACK(builder);
  }

  /// <summary>
  /// StartObject(5) covers indices 0 to 4, which the Add methods below use.
  /// </summary>
  public static void StartGS_USERINFO_TUTORIAL_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  /// <summary>
  /// Index 2 is written as a long; a zero status is omitted and reads back as 0.
  /// </summary>
  public static void AddTutorialStatus(FlatBufferBuilder builder, long TutorialStatus) { builder.AddLong(2, TutorialStatus, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(3, ItemKind, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(4, ItemCount, 0); }
  public static Offset<GS_USERINFO_TUTORIAL_SET_ACK> EndGS_USERINFO_TUTORIAL_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_USERINFO_TUTORIAL_SET_ACK>(o);
  }
  public static void FinishGS_USERINFO_TUTORIAL_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_USERINFO_TUTORIAL_SET_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Same field indices as the ACK, except TutorialStatus at index 2 is 4 bytes wide here.
/// </summary>
public sealed class GS_USERINFO_TUTORIAL_SET_NFY : Table {
  public static GS_USERINFO_TUTORIAL_SET_NFY GetRootAsGS_USERINFO_TUTORIAL_SET_NFY(ByteBuffer _bb) { return GetRootAsGS_USERINFO_TUTORIAL_SET_NFY(_bb, new GS_USERINFO_TUTORIAL_SET_NFY()); }
  public static GS_USERINFO_TUTORIAL_SET_NFY GetRootAsGS_USERINFO_TUTORIAL_SET_NFY(ByteBuffer _bb, GS_USERINFO_TUTORIAL_SET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_USERINFO_TUTORIAL_SET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Reads 4 bytes at slot 8; the value is only correct for buffers written with the int-sized
  /// AddTutorialStatus of this class.
  /// </summary>
  public int TutorialStatus { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_USERINFO_TUTORIAL_SET_NFY> CreateGS_USERINFO_TUTORIAL_SET_NFY(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0,
      int TutorialStatus = 0,
      int ItemKind = 0,
      int ItemCount = 0) {
    builder.StartObject(5);
    // UserID, the only long, is added first and the four ints follow.
    GS_USERINFO_TUTORIAL_SET_NFY.AddUserID(builder, UserID);
    GS_USERINFO_TUTORIAL_SET_NFY.AddItemCount(builder, ItemCount);
    GS_USERINFO_TUTORIAL_SET_NFY.AddItemKind(builder, ItemKind);
    GS_USERINFO_TUTORIAL_SET_NFY.AddTutorialStatus(builder, TutorialStatus);
    GS_USERINFO_TUTORIAL_SET_NFY.AddResult(builder, Result);
    return GS_USERINFO_TUTORIAL_SET_NFY.EndGS_USERINFO_TUTORIAL_SET_NFY(builder);
  }

  public static void StartGS_USERINFO_TUTORIAL_SET_NFY(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static void AddTutorialStatus(FlatBufferBuilder builder, int TutorialStatus) { builder.AddInt(2, TutorialStatus, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(3, ItemKind, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(4, ItemCount, 0); }
  public static Offset<GS_USERINFO_TUTORIAL_SET_NFY> EndGS_USERINFO_TUTORIAL_SET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_USERINFO_TUTORIAL_SET_NFY>(o);
  }
  public static void FinishGS_USERINFO_TUTORIAL_SET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_USERINFO_TUTORIAL_SET_NFY> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Two-field request with UserID at index 0 and an int TutorialStatus at index 1.
/// </summary>
public sealed class GS_USERINFO_TUTORIAL_SET_REQ : Table {
  public static GS_USERINFO_TUTORIAL_SET_REQ GetRootAsGS_USERINFO_TUTORIAL_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_USERINFO_TUTORIAL_SET_REQ(_bb, new GS_USERINFO_TUTORIAL_SET_REQ()); }
  public static GS_USERINFO_TUTORIAL_SET_REQ GetRootAsGS_USERINFO_TUTORIAL_SET_REQ(ByteBuffer _bb, GS_USERINFO_TUTORIAL_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_USERINFO_TUTORIAL_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 6 (index 1); an absent field reads as 0.
  /// </summary>
  public int TutorialStatus { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_USERINFO_TUTORIAL_SET_REQ> CreateGS_USERINFO_TUTORIAL_SET_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      int TutorialStatus = 0) {
    builder.StartObject(2);
    GS_USERINFO_TUTORIAL_SET_REQ.AddUserID(builder, UserID);
    GS_USERINFO_TUTORIAL_SET_REQ.AddTutorialStatus(builder, TutorialStatus);
    return GS_USERINFO_TUTORIAL_SET_REQ.EndGS_USERINFO_TUTORIAL_SET_REQ(builder);
  }

  /// <summary>
  /// StartObject(2) reserves indices 0 and 1 only; the End method must follow the Add calls.
  /// </summary>
  public static void StartGS_USERINFO_TUTORIAL_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddTutorialStatus(FlatBufferBuilder builder, int TutorialStatus) { builder.AddInt(1, TutorialStatus, 0); }
  public static Offset<GS_USERINFO_TUTORIAL_SET_REQ> EndGS_USERINFO_TUTORIAL_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_USERINFO_TUTORIAL_SET_REQ>(o);
  }
  public static void FinishGS_USERINFO_TUTORIAL_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_USERINFO_TUTORIAL_SET_REQ> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Notification carrying a count and a vector of ITEM tables. Every ITEM and the vector itself must
/// be built before StartGS_USERITEM_NFY or the one-call Create.
/// </summary>
public sealed class GS_USERITEM_NFY : Table {
  public static GS_USERITEM_NFY GetRootAsGS_USERITEM_NFY(ByteBuffer _bb) { return GetRootAsGS_USERITEM_NFY(_bb, new GS_USERITEM_NFY()); }
  public static GS_USERITEM_NFY GetRootAsGS_USERITEM_NFY(ByteBuffer _bb, GS_USERITEM_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_USERITEM_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Num is a separate field written by the sender, and nothing here ties it to ItemInfoLength; the
  /// vector length is the value that bounds element access.
  /// </summary>
  public int Num { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ITEM GetItemInfo(int j) { return GetItemInfo(new ITEM(), j); }
  /// <summary>
  /// __vector returns where the element data starts. Each element is a 4-byte relative offset, so
  /// element j sits j × 4 bytes in, and __indirect follows it to the ITEM table; for j = 2 the slot
  /// is 8 bytes past the start. j is expected in 0 to ItemInfoLength − 1, and a missing vector
  /// gives null.
  /// </summary>
  public ITEM GetItemInfo(ITEM obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the field is absent, so a loop over 0 to ItemInfoLength − 1 does nothing for a
  /// missing vector.
  /// </summary>
  public int ItemInfoLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_USERITEM_NFY> CreateGS_USERITEM_NFY(FlatBufferBuilder builder,
      int num = 0,
      VectorOffset Item_InfoOffset = default(VectorOffset)) {
    builder.StartObject(2);
    GS_USERITEM_NFY.AddItemInfo(builder, Item_InfoOffset);
    GS_USERITEM_NFY.AddNum(builder, num);
    return GS_USERITEM_NFY.EndGS_USERITEM_NFY(builder);
  }

  public static void StartGS_USERITEM_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddNum(FlatBufferBuilder builder, int num) { builder.AddInt(0, num, 0); }
  public static void AddItemInfo(FlatBufferBuilder builder, VectorOffset ItemInfoOffset) { builder.AddOffset(1, ItemInfoOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so offsets are added from the last element to the first,
  /// which leaves data[0] at index 0. StartVector(4, n, 4) reserves n 4-byte slots with 4-byte
  /// alignment. An empty array yields a valid zero-length vector.
  /// </summary>
  public static VectorOffset CreateItemInfoVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Manual alternative: after this, add exactly numElems offsets in reverse order with
  /// builder.AddOffset, then call builder.EndVector to get the VectorOffset.
  /// </summary>
  public static void StartItemInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_USERITEM_NFY> EndGS_USERITEM_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_USERITEM_NFY>(o);
  }
  public static void FinishGS_USERITEM_NFYBuffer(FlatBufferBuilder builder, Offset<GS_USERITEM_NFY> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Acknowledgement holding a result, a long time value, a vector of VECTOR2 tables and a separate
/// count field.
/// </summary>
public sealed class GS_VETERAN_LIST_ACK : Table {
  public static GS_VETERAN_LIST_ACK GetRootAsGS_VETERAN_LIST_ACK(ByteBuffer _bb) { return GetRootAsGS_VETERAN_LIST_ACK(_bb, new GS_VETERAN_LIST_ACK()); }
  public static GS_VETERAN_LIST_ACK GetRootAsGS_VETERAN_LIST_ACK(ByteBuffer _bb, GS_VETERAN_LIST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_VETERAN_LIST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long NextDurationTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public VECTOR2 GetPosition(int j) { return GetPosition(new VECTOR2(), j); }
  /// <summary>
  /// VECTOR2 elements are stored as offsets to tables, followed through __indirect, rather than
  /// inline. j runs from 0 to PositionLength − 1, and a missing vector gives null.
  /// </summary>
  public VECTOR2 GetPosition(VECTOR2 obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PositionLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// PositionCount is an independent field at index 3; PositionLength is what the buffer actually
  /// holds.
  /// </summary>
  public int PositionCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_VETERAN_LIST_ACK> CreateGS_VETERAN_LIST_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long NextDurationTime = 0,
      VectorOffset PositionOffset = default(VectorOffset),
      int PositionCount = 0) {
    builder.StartObject(4);
    // The long goes first, then the 4-byte fields. PositionOffset must already be finished,
    // through CreatePositionVector or StartPositionVector and EndVector.
    GS_VETERAN_LIST_ACK.AddNextDurationTime(builder, NextDurationTime);
    GS_VETERAN_LIST_ACK.AddPositionCount(builder, PositionCount);
    GS_VETERAN_LIST_ACK.AddPosition(builder, PositionOffset);
    GS_VETERAN_LIST_ACK.AddResult(builder, Result);
    return GS_VETERAN_LIST_ACK.EndGS_VETERAN_LIST_ACK(builder);
  }

  public static void StartGS_VETERAN_LIST_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddNextDurationTime(FlatBufferBuilder builder, long NextDurationTime) { builder.AddLong(1, NextDurationTime, 0); }
  public static void AddPosition(FlatBufferBuilder builder, VectorOffset PositionOffset) { builder.AddOffset(2, PositionOffset.Value, 0); }
  /// <summary>
  /// Same reverse-order fill as CreateItemInfoVector, so data[0] becomes element 0.
  /// </summary>
  public static VectorOffset CreatePositionVector(FlatBufferBuilder builder, Offset<VECTOR2>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, add numElems VECTOR2 offsets last-to-first and close with builder.EndVector.
  /// </summary>
  public static void StartPositionVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddPositionCount(FlatBufferBuilder builder, int PositionCount) { builder.AddInt(3, PositionCount, 0); }
  public static Offset<GS_VETERAN_LIST_ACK> EndGS_VETERAN_LIST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_VETERAN_LIST_ACK>(o);
  }
  public static void FinishGS_VETERAN_LIST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_VETERAN_LIST_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Single-field request; StartObject(1) reserves only index 0.
/// </summary>
public sealed class GS_VETERAN_LIST_REQ : Table {
  public static GS_VETERAN_LIST_REQ GetRootAsGS_VETERAN_LIST_REQ(ByteBuffer _bb) { return GetRootAsGS_VETERAN_LIST_REQ(_bb, new GS_VETERAN_LIST_REQ()); }
  public static GS_VETERAN_LIST_REQ GetRootAsGS_VETERAN_LIST_REQ(ByteBuffer _bb, GS_VETERAN_LIST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_VETERAN_LIST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4, index 0; an absent id reads as 0.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_VETERAN_LIST_REQ> CreateGS_VETERAN_LIST_REQ(FlatBufferBuilder builder,
      long UserID = 0) {
    builder.StartObject(1);
    GS_VETERAN_LIST_REQ.AddUserID(builder, UserID);
    return GS_VETERAN_LIST_REQ.EndGS_VETERAN_LIST_REQ(builder);
  }

  public static void StartGS_VETERAN_LIST_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static Offset<GS_VETERAN_LIST_REQ> EndGS_VETERAN_LIST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_VETERAN_LIST_REQ>(o);
  }
  public static void FinishGS_VETERAN_LIST_REQBuffer(FlatBufferBuilder builder, Offset<GS_VETERAN_LIST_REQ> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Acknowledgement with an int level followed by three longs.
/// </summary>
public sealed class GS_VIP_INFO_GET_ACK : Table {
  public static GS_VIP_INFO_GET_ACK GetRootAsGS_VIP_INFO_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_VIP_INFO_GET_ACK(_bb, new GS_VIP_INFO_GET_ACK()); }
  public static GS_VIP_INFO_GET_ACK GetRootAsGS_VIP_INFO_GET_ACK(ByteBuffer _bb, GS_VIP_INFO_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_VIP_INFO_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int VipLevel { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long VipPoint { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long StartGameTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 10 is index 3 (4 + 2 × 3).
  /// </summary>
  public long EndGameTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_VIP_INFO_GET_ACK> CreateGS_VIP_INFO_GET_ACK(FlatBufferBuilder builder,
      int VipLevel = 0,
      long VipPoint = 0,
      long StartGameTime = 0,
      long EndGameTime = 0) {
    builder.StartObject(4);
    // The three longs are added from the highest index down, then the int. Fields left at 0 are
    // not written and read back as 0.
    GS_VIP_INFO_GET_ACK.AddEndGameTime(builder, EndGameTime);
    GS_VIP_INFO_GET_ACK.AddStartGameTime(builder, StartGameTime);
    GS_VIP_INFO_GET_ACK.AddVipPoint(builder, VipPoint);
    GS_VIP_INFO_GET_ACK.AddVipLevel(builder, VipLevel);
    return GS_VIP_INFO_GET_ACK.EndGS_VIP_INFO_GET_ACK(builder);
  }

  public static void StartGS_VIP_INFO_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddVipLevel(FlatBufferBuilder builder, int VipLevel) { builder.AddInt(0, VipLevel, 0); }
  public static void AddVipPoint(FlatBufferBuilder builder, long VipPoint) { builder.AddLong(1, VipPoint, 0); }
  public static void AddStartGameTime(FlatBufferBuilder builder, long StartGameTime) { builder.AddLong(2, StartGameTime, 0); }
  public static void AddEndGameTime(FlatBufferBuilder builder, long EndGameTime) { builder.AddLong(3, EndGameTime, 0); }
  public static Offset<GS_VIP_INFO_GET_ACK> EndGS_VIP_INFO_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_VIP_INFO_GET_ACK>(o);
  }
  /// <summary>
  /// Marks the finished VIP table as the buffer root, after which GetRootAsGS_VIP_INFO_GET_ACK can
  /// read it from the buffer start.
  /// </summary>
  public static void FinishGS_VIP_INFO_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_VIP_INFO_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
