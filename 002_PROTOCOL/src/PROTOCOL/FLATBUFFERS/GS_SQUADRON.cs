/*
 * Defines FlatBuffers table wrappers for squadron messages: upgrade, slot-creation,
 * stamina-notification, set and sell requests and acknowledgements. Each class reads its fields
 * lazily from a shared ByteBuffer through the vtable lookups of the FlatBuffers Table base, and
 * returns the schema default when a field is absent. Writing follows a fixed order: build any
 * nested tables or vectors first, then call Start, the Add helpers, End, and Finish on the root
 * table. After that, GetRootAs reads the result back. Accessor objects hold a reference to the
 * buffer and do not copy it, so the bytes must stay unchanged while they are being read.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

/// <summary>
/// Acknowledgement carrying a result code, a nested SQUADRON table, four 64-bit fields named Food,
/// Iron, Oil and Silver, and two int item fields. These make eight vtable slots in all.
/// </summary>
public sealed class GS_SQUADRON_UPGRADE_ACK : Table {
  /// <summary>
  /// Allocates a fresh accessor on each call; the two-argument overload lets one object be reused
  /// across many messages.
  /// </summary>
  public static GS_SQUADRON_UPGRADE_ACK GetRootAsGS_SQUADRON_UPGRADE_ACK(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_UPGRADE_ACK(_bb, new GS_SQUADRON_UPGRADE_ACK()); }
  /// <summary>
  /// The four bytes at the buffer's current Position hold the root table's offset relative to that
  /// Position, so adding Position gives the absolute table start. For example, Position 16 with a
  /// stored 12 puts the table at 28.
  /// </summary>
  public static GS_SQUADRON_UPGRADE_ACK GetRootAsGS_SQUADRON_UPGRADE_ACK(ByteBuffer _bb, GS_SQUADRON_UPGRADE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Repoints this accessor at a table start and buffer and returns itself. Nothing is copied, so
  /// the same instance can be reinitialised for another table.
  /// </summary>
  public GS_SQUADRON_UPGRADE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset looks up the field's vtable entry, where slot n lives at byte 4 + 2n (slot 0 gives 4
  /// here), and yields 0 when the field was not written. That case returns 0, so an explicit 0 and
  /// an absent value read the same.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new SQUADRON on every read; in loops, pass an existing one to GetSquadron instead.
  /// </summary>
  public SQUADRON Squadron { get { return GetSquadron(new SQUADRON()); } }
  /// <summary>
  /// The field stores a relative offset, and __indirect adds it to the field's own position to
  /// reach the nested SQUADRON table. Returns null when the field was omitted, so callers must
  /// check before use.
  /// </summary>
  public SQUADRON GetSquadron(SQUADRON obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// Slot 2 sits at vtable offset 8; the following longs step by 2 each, giving Iron 10, Oil 12 and
  /// Silver 14.
  /// </summary>
  public long Food { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// ItemKind and ItemCount are slots 6 and 7, at vtable offsets 16 and 18, read as 32-bit ints
  /// that default to 0.
  /// </summary>
  public int ItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Builds the whole table in one call. SquadronOffset must come from a SQUADRON already finished
  /// on this same builder, because the builder cannot start a nested object while this one is open.
  /// </summary>
  public static Offset<GS_SQUADRON_UPGRADE_ACK> CreateGS_SQUADRON_UPGRADE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<SQUADRON> SquadronOffset = default(Offset<SQUADRON>),
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      int ItemKind = 0,
      int ItemCount = 0) {
    // Reserves eight vtable slots, one for each field index 0 to 7 used by the Add helpers.
    builder.StartObject(8);
    // The four 8-byte fields are written before the 4-byte ones, which keeps alignment padding
    // inside the table small. Slot positions in the vtable do not depend on this write order.
    GS_SQUADRON_UPGRADE_ACK.AddSilver(builder, Silver);
    GS_SQUADRON_UPGRADE_ACK.AddOil(builder, Oil);
    GS_SQUADRON_UPGRADE_ACK.AddIron(builder, Iron);
    GS_SQUADRON_UPGRADE_ACK.AddFood(builder, Food);
    GS_SQUADRON_UPGRADE_ACK.AddItemCount(builder, ItemCount);
    GS_SQUADRON_UPGRADE_ACK.AddItemKind(builder, ItemKind);
    GS_SQUADRON_UPGRADE_ACK.AddSquadron(builder, SquadronOffset);
    GS_SQUADRON_UPGRADE_ACK.AddResult(builder, Result);
    // EndObject writes the vtable and returns the table's offset, which is wrapped in a typed
    // Offset so it can only be passed where this table is expected.
    return GS_SQUADRON_UPGRADE_ACK.EndGS_SQUADRON_UPGRADE_ACK(builder);
  }

  /// <summary>
  /// For building by hand: call this, then any Add helpers in any order, then End. Every Add must
  /// happen between Start and End.
  /// </summary>
  public static void StartGS_SQUADRON_UPGRADE_ACK(FlatBufferBuilder builder) { builder.StartObject(8); }
  /// <summary>
  /// The third argument is the default. The builder skips a value equal to it, so a Result of 0
  /// takes no bytes and reads back as 0.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// An offset of 0, as in default(Offset), is also skipped, leaving the field absent so that
  /// GetSquadron returns null.
  /// </summary>
  public static void AddSquadron(FlatBufferBuilder builder, Offset<SQUADRON> SquadronOffset) { builder.AddOffset(1, SquadronOffset.Value, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(2, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(3, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(4, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(5, Silver, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(6, ItemKind, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(7, ItemCount, 0); }
  /// <summary>
  /// Closes the object opened by Start; no Add call for this table is valid after it.
  /// </summary>
  public static Offset<GS_SQUADRON_UPGRADE_ACK> EndGS_SQUADRON_UPGRADE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_UPGRADE_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs later reads at the buffer's start. Call it once, after
  /// End, on the table meant to be the root.
  /// </summary>
  public static void FinishGS_SQUADRON_UPGRADE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_UPGRADE_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Request carrying a 64-bit user id, a single-byte count and an int position.
/// </summary>
public sealed class GS_SQUADRON_SLOT_CREATE_REQ : Table {
  public static GS_SQUADRON_SLOT_CREATE_REQ GetRootAsGS_SQUADRON_SLOT_CREATE_REQ(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_SLOT_CREATE_REQ(_bb, new GS_SQUADRON_SLOT_CREATE_REQ()); }
  public static GS_SQUADRON_SLOT_CREATE_REQ GetRootAsGS_SQUADRON_SLOT_CREATE_REQ(ByteBuffer _bb, GS_SQUADRON_SLOT_CREATE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_SLOT_CREATE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Read with Get as one unsigned byte, so the value ranges from 0 to 255. The builder side also
  /// takes a byte, so larger counts need an explicit cast and will wrap.
  /// </summary>
  public byte MakeSquadronCount { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int SquadronPosition { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_SQUADRON_SLOT_CREATE_REQ> CreateGS_SQUADRON_SLOT_CREATE_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      byte MakeSquadronCount = 0,
      int SquadronPosition = 0) {
    // Three slots, written largest first: the long, then the int, then the byte.
    builder.StartObject(3);
    GS_SQUADRON_SLOT_CREATE_REQ.AddUserID(builder, UserID);
    GS_SQUADRON_SLOT_CREATE_REQ.AddSquadronPosition(builder, SquadronPosition);
    GS_SQUADRON_SLOT_CREATE_REQ.AddMakeSquadronCount(builder, MakeSquadronCount);
    return GS_SQUADRON_SLOT_CREATE_REQ.EndGS_SQUADRON_SLOT_CREATE_REQ(builder);
  }

  public static void StartGS_SQUADRON_SLOT_CREATE_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddMakeSquadronCount(FlatBufferBuilder builder, byte MakeSquadronCount) { builder.AddByte(1, MakeSquadronCount, 0); }
  public static void AddSquadronPosition(FlatBufferBuilder builder, int SquadronPosition) { builder.AddInt(2, SquadronPosition, 0); }
  public static Offset<GS_SQUADRON_SLOT_CREATE_REQ> EndGS_SQUADRON_SLOT_CREATE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_SLOT_CREATE_REQ>(o);
  }
  public static void FinishGS_SQUADRON_SLOT_CREATE_REQBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_SLOT_CREATE_REQ> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Reply with a result, a nested GS_SQUADRON_GET_ACK table in the Data field, and an int position.
/// </summary>
public sealed class GS_SQUADRON_SLOT_CREATE_ACK : Table {
  public static GS_SQUADRON_SLOT_CREATE_ACK GetRootAsGS_SQUADRON_SLOT_CREATE_ACK(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_SLOT_CREATE_ACK(_bb, new GS_SQUADRON_SLOT_CREATE_ACK()); }
  public static GS_SQUADRON_SLOT_CREATE_ACK GetRootAsGS_SQUADRON_SLOT_CREATE_ACK(ByteBuffer _bb, GS_SQUADRON_SLOT_CREATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_SLOT_CREATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GS_SQUADRON_GET_ACK Data { get { return GetData(new GS_SQUADRON_GET_ACK()); } }
  /// <summary>
  /// Follows the stored offset to the nested table; returns null when the field was omitted.
  /// </summary>
  public GS_SQUADRON_GET_ACK GetData(GS_SQUADRON_GET_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public int SquadronPosition { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_SQUADRON_SLOT_CREATE_ACK> CreateGS_SQUADRON_SLOT_CREATE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_SQUADRON_GET_ACK> DataOffset = default(Offset<GS_SQUADRON_GET_ACK>),
      int SquadronPosition = 0) {
    // DataOffset must already exist on this builder. The three fields here are all 4 bytes wide,
    // since a table offset is stored as 4 bytes, so their order only affects layout.
    builder.StartObject(3);
    GS_SQUADRON_SLOT_CREATE_ACK.AddSquadronPosition(builder, SquadronPosition);
    GS_SQUADRON_SLOT_CREATE_ACK.AddData(builder, DataOffset);
    GS_SQUADRON_SLOT_CREATE_ACK.AddResult(builder, Result);
    return GS_SQUADRON_SLOT_CREATE_ACK.EndGS_SQUADRON_SLOT_CREATE_ACK(builder);
  }

  public static void StartGS_SQUADRON_SLOT_CREATE_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_SQUADRON_GET_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static void AddSquadronPosition(FlatBufferBuilder builder, int SquadronPosition) { builder.AddInt(2, SquadronPosition, 0); }
  public static Offset<GS_SQUADRON_SLOT_CREATE_ACK> EndGS_SQUADRON_SLOT_CREATE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_SLOT_CREATE_ACK>(o);
  }
  public static void FinishGS_SQUADRON_SLOT_CREATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_SLOT_CREATE_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Notification carrying a result, a user id, and a vector of offsets to SQUADRON_STAMINA tables.
/// </summary>
public sealed class GS_SQUADRON_STAMINA_SET_NFY : Table {
  public static GS_SQUADRON_STAMINA_SET_NFY GetRootAsGS_SQUADRON_STAMINA_SET_NFY(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_STAMINA_SET_NFY(_bb, new GS_SQUADRON_STAMINA_SET_NFY()); }
  public static GS_SQUADRON_STAMINA_SET_NFY GetRootAsGS_SQUADRON_STAMINA_SET_NFY(ByteBuffer _bb, GS_SQUADRON_STAMINA_SET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_STAMINA_SET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Allocates a new element accessor per call; in a loop, the overload taking an existing object
  /// avoids that.
  /// </summary>
  public SQUADRON_STAMINA GetSquadronStamina(int j) { return GetSquadronStamina(new SQUADRON_STAMINA(), j); }
  /// <summary>
  /// __vector(o) gives the first element's position. Each element is a 4-byte offset, so element j
  /// sits j * 4 bytes further on (j = 2 is 8 bytes in), and __indirect follows it to the table. j
  /// is not checked here, so keep it below SquadronStaminaLength.
  /// </summary>
  public SQUADRON_STAMINA GetSquadronStamina(SQUADRON_STAMINA obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector is absent, so a loop up to this length simply does not run instead
  /// of reaching the null path.
  /// </summary>
  public int SquadronStaminaLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_SQUADRON_STAMINA_SET_NFY> CreateGS_SQUADRON_STAMINA_SET_NFY(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0,
      VectorOffset SquadronStaminaOffset = default(VectorOffset)) {
    // SquadronStaminaOffset must be produced by CreateSquadronStaminaVector, or by the Start
    // helper plus manual adds, before this StartObject.
    builder.StartObject(3);
    GS_SQUADRON_STAMINA_SET_NFY.AddUserID(builder, UserID);
    GS_SQUADRON_STAMINA_SET_NFY.AddSquadronStamina(builder, SquadronStaminaOffset);
    GS_SQUADRON_STAMINA_SET_NFY.AddResult(builder, Result);
    return GS_SQUADRON_STAMINA_SET_NFY.EndGS_SQUADRON_STAMINA_SET_NFY(builder);
  }

  public static void StartGS_SQUADRON_STAMINA_SET_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static void AddSquadronStamina(FlatBufferBuilder builder, VectorOffset SquadronStaminaOffset) { builder.AddOffset(2, SquadronStaminaOffset.Value, 0); }
  /// <summary>
  /// Each element is a 4-byte offset with 4-byte alignment. The builder grows from the end of its
  /// buffer toward the front, so adding from the last element back leaves data[0] first when read.
  /// Every SQUADRON_STAMINA offset must be built before StartVector, and an empty array yields a
  /// valid zero-length vector.
  /// </summary>
  public static VectorOffset CreateSquadronStaminaVector(FlatBufferBuilder builder, Offset<SQUADRON_STAMINA>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For manual filling: after this, add numElems offsets in reverse order, then call
  /// builder.EndVector to get the VectorOffset.
  /// </summary>
  public static void StartSquadronStaminaVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_SQUADRON_STAMINA_SET_NFY> EndGS_SQUADRON_STAMINA_SET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_STAMINA_SET_NFY>(o);
  }
  public static void FinishGS_SQUADRON_STAMINA_SET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_STAMINA_SET_NFY> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Request carrying a 64-bit user id and a nested SQUADRON table.
/// </summary>
public sealed class GS_SQUADRON_SET_REQ : Table {
  public static GS_SQUADRON_SET_REQ GetRootAsGS_SQUADRON_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_SET_REQ(_bb, new GS_SQUADRON_SET_REQ()); }
  public static GS_SQUADRON_SET_REQ GetRootAsGS_SQUADRON_SET_REQ(ByteBuffer _bb, GS_SQUADRON_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public SQUADRON Squadron { get { return GetSquadron(new SQUADRON()); } }
  public SQUADRON GetSquadron(SQUADRON obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_SQUADRON_SET_REQ> CreateGS_SQUADRON_SET_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      Offset<SQUADRON> SquadronOffset = default(Offset<SQUADRON>)) {
    // Two slots: the long user id goes in first, then the 4-byte offset to the already-built
    // SQUADRON.
    builder.StartObject(2);
    GS_SQUADRON_SET_REQ.AddUserID(builder, UserID);
    GS_SQUADRON_SET_REQ.AddSquadron(builder, SquadronOffset);
    return GS_SQUADRON_SET_REQ.EndGS_SQUADRON_SET_REQ(builder);
  }

  public static void StartGS_SQUADRON_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddSquadron(FlatBufferBuilder builder, Offset<SQUADRON> SquadronOffset) { builder.AddOffset(1, SquadronOffset.Value, 0); }
  public static Offset<GS_SQUADRON_SET_REQ> EndGS_SQUADRON_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_SET_REQ>(o);
  }
  public static void FinishGS_SQUADRON_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_SET_REQ> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Acknowledgement pairing a result code with a nested SQUADRON. The result is slot 0 at vtable
/// offset 4, and the squadron is slot 1 at 6.
/// </summary>
public sealed class GS_SQUADRON_SET_ACK : Table {
  public static GS_SQUADRON_SET_ACK GetRootAsGS_SQUADRON_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_SET_ACK(_bb, new GS_SQUADRON_SET_ACK()); }
  public static GS_SQUADRON_SET_ACK GetRootAsGS_SQUADRON_SET_ACK(ByteBuffer _bb, GS_SQUADRON_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public SQUADRON Squadron { get { return GetSquadron(new SQUADRON()); } }
  /// <summary>
  /// Returns null when no squadron was written, which happens when the builder was given
  /// default(Offset).
  /// </summary>
  public SQUADRON GetSquadron(SQUADRON obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_SQUADRON_SET_ACK> CreateGS_SQUADRON_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<SQUADRON> SquadronOffset = default(Offset<SQUADRON>)) {
    builder.StartObject(2);
    GS_SQUADRON_SET_ACK.AddSquadron(builder, SquadronOffset);
    GS_SQUADRON_SET_ACK.AddResult(builder, Result);
    return GS_SQUADRON_SET_ACK.EndGS_SQUADRON_SET_ACK(builder);
  }

  public static void StartGS_SQUADRON_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSquadron(FlatBufferBuilder builder, Offset<SQUADRON> SquadronOffset) { builder.AddOffset(1, SquadronOffset.Value, 0); }
  public static Offset<GS_SQUADRON_SET_ACK> EndGS_SQUADRON_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_SET_ACK>(o);
  }
  public static void FinishGS_SQUADRON_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_SET_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Request naming one squadron by a 64-bit id, plus an int position index.
/// </summary>
public sealed class GS_SQUADRON_SELL_REQ : Table {
  public static GS_SQUADRON_SELL_REQ GetRootAsGS_SQUADRON_SELL_REQ(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_SELL_REQ(_bb, new GS_SQUADRON_SELL_REQ()); }
  public static GS_SQUADRON_SELL_REQ GetRootAsGS_SQUADRON_SELL_REQ(ByteBuffer _bb, GS_SQUADRON_SELL_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_SELL_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long SquadronID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int BuildPosIndex { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_SQUADRON_SELL_REQ> CreateGS_SQUADRON_SELL_REQ(FlatBufferBuilder builder,
      long SquadronID = 0,
      int BuildPosIndex = 0) {
    // Two slots. The id is written before the index because it is the wider field, and a 0 in
    // either is omitted and reads back as 0.
    builder.StartObject(2);
    GS_SQUADRON_SELL_REQ.AddSquadronID(builder, SquadronID);
    GS_SQUADRON_SELL_REQ.AddBuildPosIndex(builder, BuildPosIndex);
    return GS_SQUADRON_SELL_REQ.EndGS_SQUADRON_SELL_REQ(builder);
  }

  public static void StartGS_SQUADRON_SELL_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddSquadronID(FlatBufferBuilder builder, long SquadronID) { builder.AddLong(0, SquadronID, 0); }
  public static void AddBuildPosIndex(FlatBufferBuilder builder, int BuildPosIndex) { builder.AddInt(1, BuildPosIndex, 0); }
  public static Offset<GS_SQUADRON_SELL_REQ> EndGS_SQUADRON_SELL_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_SELL_REQ>(o);
  }
  public static void FinishGS_SQUADRON_SELL_REQBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_SELL_REQ> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Acknowledgement whose six fields match the first six slots of GS_SQUADRON_UPGRADE_ACK, vtable
/// offsets 4 through 14, without the two item fields.
/// </summary>
public sealed class GS_SQUADRON_SELL_ACK : Table {
  public static GS_SQUADRON_SELL_ACK GetRootAsGS_SQUADRON_SELL_ACK(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_SELL_ACK(_bb, new GS_SQUADRON_SELL_ACK()); }
  public static GS_SQUADRON_SELL_ACK GetRootAsGS_SQUADRON_SELL_ACK(ByteBuffer _bb, GS_SQUADRON_SELL_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_SELL_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public SQUADRON Squadron { get { return GetSquadron(new SQUADRON()); } }
  /// <summary>
  /// Same lookup as in the upgrade reply: the offset at vtable entry 6 is followed to the nested
  /// table, with null when it is absent.
  /// </summary>
  public SQUADRON GetSquadron(SQUADRON obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long Food { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_SQUADRON_SELL_ACK> CreateGS_SQUADRON_SELL_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<SQUADRON> SquadronOffset = default(Offset<SQUADRON>),
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0) {
    // Six slots. The longs go first, as in the upgrade reply, then the offset and the result.
    builder.StartObject(6);
    GS_SQUADRON_SELL_ACK.AddSilver(builder, Silver);
    GS_SQUADRON_SELL_ACK.AddOil(builder, Oil);
    GS_SQUADRON_SELL_ACK.AddIron(builder, Iron);
    GS_SQUADRON_SELL_ACK.AddFood(builder, Food);
    GS_SQUADRON_SELL_ACK.AddSquadron(builder, SquadronOffset);
    GS_SQUADRON_SELL_ACK.AddResult(builder, Result);
    return GS_SQUADRON_SELL_ACK.EndGS_SQUADRON_SELL_ACK(builder);
  }

  public static void StartGS_SQUADRON_SELL_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSquadron(FlatBufferBuilder builder, Offset<SQUADRON> SquadronOffset) { builder.AddOffset(1, SquadronOffset.Value, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(2, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(3, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(4, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(5, Silver, 0); }
  public static Offset<GS_SQUADRON_SELL_ACK> EndGS_SQUADRON_SELL_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_SELL_ACK>(o);
  }
  /// <summary>
  /// Like the other Finish helpers, this writes no file identifier, so nothing in the buffer names
  /// its message type and the receiver must know which GetRootAs to call.
  /// </summary>
  public static void FinishGS_SQUADRON_SELL_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_SELL_ACK> offset) { builder.Finish(offset.Value); }
};


}
