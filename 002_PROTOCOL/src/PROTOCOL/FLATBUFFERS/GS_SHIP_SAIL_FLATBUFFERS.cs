/*
 * Reads and writes four sail-colour message tables in a FlatBuffers buffer: a request keyed by a
 * long UserID with its reply, and a request keyed by SGID with a guild flag, plus its reply. Each
 * class is a view over a ByteBuffer. GetRootAs finds the table start, __init records it, and each
 * property looks up its field through the table's vtable only when read. Writing goes the other
 * way on a FlatBufferBuilder. Any SHIP_SAIL_PAINTING_INFO is built first, then the message goes
 * through Start, the Add calls and End. Finish is called for the outermost message only.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers = global::FlatBuffers;

/// <summary>
/// Reply table with an int Result in slot 0 and a nested SHIP_SAIL_PAINTING_INFO table in slot 1;
/// StartObject(2) reserves exactly these two slots.
/// </summary>
public sealed class GS_SHIP_SAILCOLOR_ALL_SET_ACK : FlatBuffers.Table {
  public GS_SHIP_SAILCOLOR_ALL_SET_ACK() { }
  public static GS_SHIP_SAILCOLOR_ALL_SET_ACK GetRootAsGS_SHIP_SAILCOLOR_ALL_SET_ACK(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_SHIP_SAILCOLOR_ALL_SET_ACK(_bb, new GS_SHIP_SAILCOLOR_ALL_SET_ACK()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold the root table's offset relative to that
  /// position, so adding Position gives the absolute start; for example Position 0 and a stored 12
  /// put the table at byte 12.
  /// </summary>
  public static GS_SHIP_SAILCOLOR_ALL_SET_ACK GetRootAsGS_SHIP_SAILCOLOR_ALL_SET_ACK(FlatBuffers.ByteBuffer _bb, GS_SHIP_SAILCOLOR_ALL_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Returns this so one instance can be re-pointed at another table instead of allocating a new
  /// one.
  /// </summary>
  public GS_SHIP_SAILCOLOR_ALL_SET_ACK __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset takes the vtable position 4 plus 2 times the slot index and gives 0 when the field
  /// was not written, so the default 0 is returned; a sent Result of 0 and an absent one read the
  /// same.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Each read of this property creates a new view; GetSailColorInfo with a kept object avoids that
  /// allocation in loops.
  /// </summary>
  public SHIP_SAIL_PAINTING_INFO SailColorInfo { get { return GetSailColorInfo(new SHIP_SAIL_PAINTING_INFO()); } }
  /// <summary>
  /// The slot holds a relative offset that __indirect turns into the nested table's absolute
  /// position; if the field was never added the result is null, so callers check before use.
  /// </summary>
  public SHIP_SAIL_PAINTING_INFO GetSailColorInfo(SHIP_SAIL_PAINTING_INFO obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  /// <summary>
  /// SailColorInfoOffset must come from a table already ended on this same builder, because a
  /// builder cannot build two tables at once. Leaving it at default gives Value 0, which AddOffset
  /// skips, so readers get null.
  /// </summary>
  public static FlatBuffers.Offset<GS_SHIP_SAILCOLOR_ALL_SET_ACK> CreateGS_SHIP_SAILCOLOR_ALL_SET_ACK(FlatBuffers.FlatBufferBuilder builder,
      int Result = 0,
      FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO> SailColorInfoOffset = default(FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO>)) {
    builder.StartObject(2);
    // Each Add passes its own slot index, so the order of these calls changes only the byte
    // layout, not what readers see.
    GS_SHIP_SAILCOLOR_ALL_SET_ACK.AddSailColorInfo(builder, SailColorInfoOffset);
    GS_SHIP_SAILCOLOR_ALL_SET_ACK.AddResult(builder, Result);
    return GS_SHIP_SAILCOLOR_ALL_SET_ACK.EndGS_SHIP_SAILCOLOR_ALL_SET_ACK(builder);
  }

  public static void StartGS_SHIP_SAILCOLOR_ALL_SET_ACK(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// With 0 as the default, a Result of 0 is not stored unless the builder forces defaults, and the
  /// reader falls back to 0.
  /// </summary>
  public static void AddResult(FlatBuffers.FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSailColorInfo(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO> SailColorInfoOffset) { builder.AddOffset(1, SailColorInfoOffset.Value, 0); }
  public static FlatBuffers.Offset<GS_SHIP_SAILCOLOR_ALL_SET_ACK> EndGS_SHIP_SAILCOLOR_ALL_SET_ACK(FlatBuffers.FlatBufferBuilder builder) {
    // EndObject writes the vtable for the fields added since StartObject and returns an offset
    // that is only meaningful on this builder.
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_SHIP_SAILCOLOR_ALL_SET_ACK>(o);
  }
  /// <summary>
  /// Call once, after End, on the outermost table; it writes the root offset that GetRootAs reads.
  /// A table nested in another message is not finished.
  /// </summary>
  public static void FinishGS_SHIP_SAILCOLOR_ALL_SET_ACKBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_SHIP_SAILCOLOR_ALL_SET_ACK> offset) { builder.Finish(offset.Value); }
};

public sealed class GS_SHIP_SAILCOLOR_ALL_SET_REQ : FlatBuffers.Table {
  public GS_SHIP_SAILCOLOR_ALL_SET_REQ() { }
  public static GS_SHIP_SAILCOLOR_ALL_SET_REQ GetRootAsGS_SHIP_SAILCOLOR_ALL_SET_REQ(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_SHIP_SAILCOLOR_ALL_SET_REQ(_bb, new GS_SHIP_SAILCOLOR_ALL_SET_REQ()); }
  public static GS_SHIP_SAILCOLOR_ALL_SET_REQ GetRootAsGS_SHIP_SAILCOLOR_ALL_SET_REQ(FlatBuffers.ByteBuffer _bb, GS_SHIP_SAILCOLOR_ALL_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_SAILCOLOR_ALL_SET_REQ __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public SHIP_SAIL_PAINTING_INFO SailColorInfo { get { return GetSailColorInfo(new SHIP_SAIL_PAINTING_INFO()); } }
  public SHIP_SAIL_PAINTING_INFO GetSailColorInfo(SHIP_SAIL_PAINTING_INFO obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static FlatBuffers.Offset<GS_SHIP_SAILCOLOR_ALL_SET_REQ> CreateGS_SHIP_SAILCOLOR_ALL_SET_REQ(FlatBuffers.FlatBufferBuilder builder,
      long UserID = 0,
      FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO> SailColorInfoOffset = default(FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO>)) {
    builder.StartObject(2);
    // The eight-byte UserID is added before the four-byte offset; wider fields first need less
    // alignment padding.
    GS_SHIP_SAILCOLOR_ALL_SET_REQ.AddUserID(builder, UserID);
    GS_SHIP_SAILCOLOR_ALL_SET_REQ.AddSailColorInfo(builder, SailColorInfoOffset);
    return GS_SHIP_SAILCOLOR_ALL_SET_REQ.EndGS_SHIP_SAILCOLOR_ALL_SET_REQ(builder);
  }

  public static void StartGS_SHIP_SAILCOLOR_ALL_SET_REQ(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBuffers.FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddSailColorInfo(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO> SailColorInfoOffset) { builder.AddOffset(1, SailColorInfoOffset.Value, 0); }
  public static FlatBuffers.Offset<GS_SHIP_SAILCOLOR_ALL_SET_REQ> EndGS_SHIP_SAILCOLOR_ALL_SET_REQ(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_SHIP_SAILCOLOR_ALL_SET_REQ>(o);
  }
  public static void FinishGS_SHIP_SAILCOLOR_ALL_SET_REQBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_SHIP_SAILCOLOR_ALL_SET_REQ> offset) { builder.Finish(offset.Value); }
};

/// <summary>
/// Three slots: int Result, a byte GuildFlag and the sail info table, at vtable positions 4, 6 and
/// 8.
/// </summary>
public sealed class GS_SHIP_SAILCOLOR_SET_ACK : FlatBuffers.Table {
  public GS_SHIP_SAILCOLOR_SET_ACK() { }
  public static GS_SHIP_SAILCOLOR_SET_ACK GetRootAsGS_SHIP_SAILCOLOR_SET_ACK(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_SHIP_SAILCOLOR_SET_ACK(_bb, new GS_SHIP_SAILCOLOR_SET_ACK()); }
  public static GS_SHIP_SAILCOLOR_SET_ACK GetRootAsGS_SHIP_SAILCOLOR_SET_ACK(FlatBuffers.ByteBuffer _bb, GS_SHIP_SAILCOLOR_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_SAILCOLOR_SET_ACK __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte GuildFlag { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public SHIP_SAIL_PAINTING_INFO SailColorInfo { get { return GetSailColorInfo(new SHIP_SAIL_PAINTING_INFO()); } }
  public SHIP_SAIL_PAINTING_INFO GetSailColorInfo(SHIP_SAIL_PAINTING_INFO obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static FlatBuffers.Offset<GS_SHIP_SAILCOLOR_SET_ACK> CreateGS_SHIP_SAILCOLOR_SET_ACK(FlatBuffers.FlatBufferBuilder builder,
      int Result = 0,
      byte GuildFlag = 0,
      FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO> SailColorInfoOffset = default(FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO>)) {
    builder.StartObject(3);
    // The four-byte offset and Result go before the one-byte GuildFlag, widest first.
    GS_SHIP_SAILCOLOR_SET_ACK.AddSailColorInfo(builder, SailColorInfoOffset);
    GS_SHIP_SAILCOLOR_SET_ACK.AddResult(builder, Result);
    GS_SHIP_SAILCOLOR_SET_ACK.AddGuildFlag(builder, GuildFlag);
    return GS_SHIP_SAILCOLOR_SET_ACK.EndGS_SHIP_SAILCOLOR_SET_ACK(builder);
  }

  public static void StartGS_SHIP_SAILCOLOR_SET_ACK(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBuffers.FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddGuildFlag(FlatBuffers.FlatBufferBuilder builder, byte GuildFlag) { builder.AddByte(1, GuildFlag, 0); }
  public static void AddSailColorInfo(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO> SailColorInfoOffset) { builder.AddOffset(2, SailColorInfoOffset.Value, 0); }
  public static FlatBuffers.Offset<GS_SHIP_SAILCOLOR_SET_ACK> EndGS_SHIP_SAILCOLOR_SET_ACK(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_SHIP_SAILCOLOR_SET_ACK>(o);
  }
  public static void FinishGS_SHIP_SAILCOLOR_SET_ACKBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_SHIP_SAILCOLOR_SET_ACK> offset) { builder.Finish(offset.Value); }
};

public sealed class GS_SHIP_SAILCOLOR_SET_REQ : FlatBuffers.Table {
  public GS_SHIP_SAILCOLOR_SET_REQ() { }
  public static GS_SHIP_SAILCOLOR_SET_REQ GetRootAsGS_SHIP_SAILCOLOR_SET_REQ(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_SHIP_SAILCOLOR_SET_REQ(_bb, new GS_SHIP_SAILCOLOR_SET_REQ()); }
  public static GS_SHIP_SAILCOLOR_SET_REQ GetRootAsGS_SHIP_SAILCOLOR_SET_REQ(FlatBuffers.ByteBuffer _bb, GS_SHIP_SAILCOLOR_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_SAILCOLOR_SET_REQ __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long SGID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GuildFlag { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public SHIP_SAIL_PAINTING_INFO SailColorInfo { get { return GetSailColorInfo(new SHIP_SAIL_PAINTING_INFO()); } }
  public SHIP_SAIL_PAINTING_INFO GetSailColorInfo(SHIP_SAIL_PAINTING_INFO obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  /// <summary>
  /// The parameters are named SG_ID and Guild_Flag while the fields and Add methods use SGID and
  /// GuildFlag, so callers using named arguments must write the underscored names.
  /// </summary>
  public static FlatBuffers.Offset<GS_SHIP_SAILCOLOR_SET_REQ> CreateGS_SHIP_SAILCOLOR_SET_REQ(FlatBuffers.FlatBufferBuilder builder,
      long SG_ID = 0,
      byte Guild_Flag = 0,
      FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO> SailColorInfoOffset = default(FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO>)) {
    builder.StartObject(3);
    GS_SHIP_SAILCOLOR_SET_REQ.AddSGID(builder, SG_ID);
    GS_SHIP_SAILCOLOR_SET_REQ.AddSailColorInfo(builder, SailColorInfoOffset);
    GS_SHIP_SAILCOLOR_SET_REQ.AddGuildFlag(builder, Guild_Flag);
    return GS_SHIP_SAILCOLOR_SET_REQ.EndGS_SHIP_SAILCOLOR_SET_REQ(builder);
  }

  public static void StartGS_SHIP_SAILCOLOR_SET_REQ(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddSGID(FlatBuffers.FlatBufferBuilder builder, long SGID) { builder.AddLong(0, SGID, 0); }
  public static void AddGuildFlag(FlatBuffers.FlatBufferBuilder builder, byte GuildFlag) { builder.AddByte(1, GuildFlag, 0); }
  public static void AddSailColorInfo(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<SHIP_SAIL_PAINTING_INFO> SailColorInfoOffset) { builder.AddOffset(2, SailColorInfoOffset.Value, 0); }
  public static FlatBuffers.Offset<GS_SHIP_SAILCOLOR_SET_REQ> EndGS_SHIP_SAILCOLOR_SET_REQ(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_SHIP_SAILCOLOR_SET_REQ>(o);
  }
  public static void FinishGS_SHIP_SAILCOLOR_SET_REQBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_SHIP_SAILCOLOR_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
