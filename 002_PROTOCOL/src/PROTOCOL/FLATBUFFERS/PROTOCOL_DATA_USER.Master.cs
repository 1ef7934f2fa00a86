/*
 * Declares four FlatBuffers table views. MASTER_LEVELUP_REWARD holds a vector of ITEM tables and a
 * byte vector, while MASTER, MASTER_BUFF and MASTER_SUPPORT hold only scalars. Each view is
 * pointed at a table with GetRootAs or __init and reads fields lazily from the shared ByteBuffer
 * through vtable offsets 4, 6, 8 and onward, giving 0, null or length 0 for fields that were not
 * written. Tables are written on a FlatBufferBuilder either through one Create call or through
 * Start, the Add calls and End. Vectors must be ended before the table that owns them is started.
 */
using System;
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class MASTER_LEVELUP_REWARD : Table {
  public static MASTER_LEVELUP_REWARD GetRootAsMASTER_LEVELUP_REWARD(ByteBuffer _bb) { return GetRootAsMASTER_LEVELUP_REWARD(_bb, new MASTER_LEVELUP_REWARD()); }
  public static MASTER_LEVELUP_REWARD GetRootAsMASTER_LEVELUP_REWARD(ByteBuffer _bb, MASTER_LEVELUP_REWARD obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MASTER_LEVELUP_REWARD __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// This overload allocates a new ITEM view on each call. The overload below takes an existing
  /// view, so a loop up to ItemsLength can reuse one instance.
  /// </summary>
  public ITEM GetItems(int j) { return GetItems(new ITEM(), j); }
  /// <summary>
  /// Element j is a 4-byte offset at j * 4 from the vector start, and j must stay below
  /// ItemsLength. Null is returned only when the Items vector is absent.
  /// </summary>
  public ITEM GetItems(ITEM obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ItemsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Title elements are single bytes, so element j is at j * 1. An absent vector yields 0 for any
  /// j, which looks the same as a stored zero byte, so check TitleLength first.
  /// </summary>
  public byte GetTitle(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int TitleLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the whole Title vector as one nullable segment instead of one GetTitle call per byte.
  /// Null means slot 6 is absent.
  /// </summary>
  public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(6); }

  /// <summary>
  /// TitleOffset and ItemsOffset must come from vectors already ended on this builder. Leaving
  /// either at its default omits that field, so the reader sees length 0.
  /// </summary>
  public static Offset<MASTER_LEVELUP_REWARD> CreateMASTER_LEVELUP_REWARD(FlatBufferBuilder builder,
      VectorOffset ItemsOffset = default(VectorOffset),
      VectorOffset TitleOffset = default(VectorOffset)) {
    builder.StartObject(2);
    AddTitle(builder, TitleOffset);
    AddItems(builder, ItemsOffset);
    return EndMASTER_LEVELUP_REWARD(builder);
  }

  public static void StartMASTER_LEVELUP_REWARD(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddItems(FlatBufferBuilder builder, VectorOffset ItemsOffset) { builder.AddOffset(0, ItemsOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed from the last element back because the builder fills its buffer from the
  /// end, so data[0] reads back as GetItems(0).
  /// </summary>
  public static VectorOffset CreateItemsVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartItemsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddTitle(FlatBufferBuilder builder, VectorOffset TitleOffset) { builder.AddOffset(1, TitleOffset.Value, 0); }
  /// <summary>
  /// StartVector(1, n, 1) lays out n one-byte elements with byte alignment. For data {1, 2, 3} the
  /// bytes are pushed 3, 2, 1 and read back as 1, 2, 3.
  /// </summary>
  public static VectorOffset CreateTitleVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartTitleVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<MASTER_LEVELUP_REWARD> EndMASTER_LEVELUP_REWARD(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MASTER_LEVELUP_REWARD>(o);
  }
};

public sealed class MASTER : Table {
  public static MASTER GetRootAsMASTER(ByteBuffer _bb) { return GetRootAsMASTER(_bb, new MASTER()); }
  public static MASTER GetRootAsMASTER(ByteBuffer _bb, MASTER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MASTER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Level is a 2-byte value in field index 1 (vtable offset 6), and AddLevel writes it with
  /// AddShort to match this GetShort.
  /// </summary>
  public short Level { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Exp { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<MASTER> CreateMASTER(FlatBufferBuilder builder,
      int Kind = 0,
      short Level = 0,
      long Exp = 0) {
    // Fields are added widest first: Exp (8 bytes), Kind (4), then Level (2), which keeps
    // alignment padding small. The slot index in each Add call, not this order, ties a value to
    // its getter.
    builder.StartObject(3);
    AddExp(builder, Exp);
    AddKind(builder, Kind);
    AddLevel(builder, Level);
    return EndMASTER(builder);
  }

  public static void StartMASTER(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(1, Level, 0); }
  public static void AddExp(FlatBufferBuilder builder, long Exp) { builder.AddLong(2, Exp, 0); }
  public static Offset<MASTER> EndMASTER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MASTER>(o);
  }
};

public sealed class MASTER_BUFF : Table {
  public static MASTER_BUFF GetRootAsMASTER_BUFF(ByteBuffer _bb) { return GetRootAsMASTER_BUFF(_bb, new MASTER_BUFF()); }
  public static MASTER_BUFF GetRootAsMASTER_BUFF(ByteBuffer _bb, MASTER_BUFF obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MASTER_BUFF __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Level { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long StartGameTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ExpireGameTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<MASTER_BUFF> CreateMASTER_BUFF(FlatBufferBuilder builder,
      int Kind = 0,
      short Level = 0,
      long StartGameTime = 0,
      long ExpireGameTime = 0) {
    // This uses the same widest-first order: both 8-byte times, then the int Kind, then the short
    // Level.
    builder.StartObject(4);
    AddExpireGameTime(builder, ExpireGameTime);
    AddStartGameTime(builder, StartGameTime);
    AddKind(builder, Kind);
    AddLevel(builder, Level);
    return EndMASTER_BUFF(builder);
  }

  public static void StartMASTER_BUFF(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(1, Level, 0); }
  public static void AddStartGameTime(FlatBufferBuilder builder, long StartGameTime) { builder.AddLong(2, StartGameTime, 0); }
  public static void AddExpireGameTime(FlatBufferBuilder builder, long ExpireGameTime) { builder.AddLong(3, ExpireGameTime, 0); }
  public static Offset<MASTER_BUFF> EndMASTER_BUFF(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MASTER_BUFF>(o);
  }
};

public sealed class MASTER_SUPPORT : Table {
  public static MASTER_SUPPORT GetRootAsMASTER_SUPPORT(ByteBuffer _bb) { return GetRootAsMASTER_SUPPORT(_bb, new MASTER_SUPPORT()); }
  public static MASTER_SUPPORT GetRootAsMASTER_SUPPORT(ByteBuffer _bb, MASTER_SUPPORT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MASTER_SUPPORT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MasterKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short MasterLevel { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Vtable offset 8 is field index 2, which AddUserIDSupporter writes as a long.
  /// </summary>
  public long UserIDSupporter { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// The parameter is spelled UserID_Supporter, while the setter and getter use UserIDSupporter, so
  /// callers that pass named arguments must use the underscore form.
  /// </summary>
  public static Offset<MASTER_SUPPORT> CreateMASTER_SUPPORT(FlatBufferBuilder builder,
      int MasterKind = 0,
      short MasterLevel = 0,
      long UserID_Supporter = 0) {
    // The long UserID_Supporter is added first, then the int MasterKind and the short MasterLevel,
    // so larger values go in before smaller ones.
    builder.StartObject(3);
    AddUserIDSupporter(builder, UserID_Supporter);
    AddMasterKind(builder, MasterKind);
    AddMasterLevel(builder, MasterLevel);
    return EndMASTER_SUPPORT(builder);
  }

  public static void StartMASTER_SUPPORT(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddMasterKind(FlatBufferBuilder builder, int MasterKind) { builder.AddInt(0, MasterKind, 0); }
  public static void AddMasterLevel(FlatBufferBuilder builder, short MasterLevel) { builder.AddShort(1, MasterLevel, 0); }
  public static void AddUserIDSupporter(FlatBufferBuilder builder, long UserIDSupporter) { builder.AddLong(2, UserIDSupporter, 0); }
  public static Offset<MASTER_SUPPORT> EndMASTER_SUPPORT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MASTER_SUPPORT>(o);
  }
};
}
