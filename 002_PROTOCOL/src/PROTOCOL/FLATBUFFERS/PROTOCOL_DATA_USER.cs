/*
 * Declares FlatBuffers table views. ACCUM_POINT pairs a short type with a long point value, and
 * GUILD_BUFF_USERUNIT_INFO holds a user ID plus a vector of GUILD_BUFF_SKILL_UNIT_INFO tables,
 * each with three int counts. Reading starts from GetRootAs or __init and follows vtable slots
 * into the shared ByteBuffer, returning 0 or null for absent fields. To write a
 * GUILD_BUFF_USERUNIT_INFO, each unit table is built and ended first, then their offsets go into
 * CreateUnitInfoVector, and only then is the outer table started.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{



public sealed class ACCUM_POINT : Table {
  public static ACCUM_POINT GetRootAsACCUM_POINT(ByteBuffer _bb) { return GetRootAsACCUM_POINT(_bb, new ACCUM_POINT()); }
  public static ACCUM_POINT GetRootAsACCUM_POINT(ByteBuffer _bb, ACCUM_POINT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ACCUM_POINT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// PointType sits in field index 0 (vtable offset 4) as a 2-byte short, and an absent field reads
  /// as 0.
  /// </summary>
  public short PointType { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Point { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<ACCUM_POINT> CreateACCUM_POINT(FlatBufferBuilder builder,
      short PointType = 0,
      long Point = 0) {
    // Point (8 bytes) is added before PointType (2 bytes), so the builder needs little padding
    // between them.
    builder.StartObject(2);
    AddPoint(builder, Point);
    AddPointType(builder, PointType);
    return EndACCUM_POINT(builder);
  }

  public static void StartACCUM_POINT(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddPointType(FlatBufferBuilder builder, short PointType) { builder.AddShort(0, PointType, 0); }
  public static void AddPoint(FlatBufferBuilder builder, long Point) { builder.AddLong(1, Point, 0); }
  public static Offset<ACCUM_POINT> EndACCUM_POINT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ACCUM_POINT>(o);
  }
};

public sealed class GUILD_BUFF_SKILL_UNIT_INFO : Table {
  public static GUILD_BUFF_SKILL_UNIT_INFO GetRootAsGUILD_BUFF_SKILL_UNIT_INFO(ByteBuffer _bb) { return GetRootAsGUILD_BUFF_SKILL_UNIT_INFO(_bb, new GUILD_BUFF_SKILL_UNIT_INFO()); }
  public static GUILD_BUFF_SKILL_UNIT_INFO GetRootAsGUILD_BUFF_SKILL_UNIT_INFO(ByteBuffer _bb, GUILD_BUFF_SKILL_UNIT_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_BUFF_SKILL_UNIT_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int UnitKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UnitCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UnitCurCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GUILD_BUFF_SKILL_UNIT_INFO> CreateGUILD_BUFF_SKILL_UNIT_INFO(FlatBufferBuilder builder,
      int UnitKind = 0,
      int UnitCount = 0,
      int UnitCurCount = 0) {
    // All three fields are ints and are added in reverse slot order. The index in each Add call, 0
    // to 2, is what matches a value to UnitKind, UnitCount or UnitCurCount on read.
    builder.StartObject(3);
    AddUnitCurCount(builder, UnitCurCount);
    AddUnitCount(builder, UnitCount);
    AddUnitKind(builder, UnitKind);
    return EndGUILD_BUFF_SKILL_UNIT_INFO(builder);
  }

  public static void StartGUILD_BUFF_SKILL_UNIT_INFO(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUnitKind(FlatBufferBuilder builder, int UnitKind) { builder.AddInt(0, UnitKind, 0); }
  public static void AddUnitCount(FlatBufferBuilder builder, int UnitCount) { builder.AddInt(1, UnitCount, 0); }
  public static void AddUnitCurCount(FlatBufferBuilder builder, int UnitCurCount) { builder.AddInt(2, UnitCurCount, 0); }
  public static Offset<GUILD_BUFF_SKILL_UNIT_INFO> EndGUILD_BUFF_SKILL_UNIT_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_BUFF_SKILL_UNIT_INFO>(o);
  }
};

public sealed class GUILD_BUFF_USERUNIT_INFO : Table {
  public static GUILD_BUFF_USERUNIT_INFO GetRootAsGUILD_BUFF_USERUNIT_INFO(ByteBuffer _bb) { return GetRootAsGUILD_BUFF_USERUNIT_INFO(_bb, new GUILD_BUFF_USERUNIT_INFO()); }
  public static GUILD_BUFF_USERUNIT_INFO GetRootAsGUILD_BUFF_USERUNIT_INFO(ByteBuffer _bb, GUILD_BUFF_USERUNIT_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_BUFF_USERUNIT_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public GUILD_BUFF_SKILL_UNIT_INFO GetUnitInfo(int j) { return GetUnitInfo(new GUILD_BUFF_SKILL_UNIT_INFO(), j); }
  /// <summary>
  /// Each element is a 4-byte offset to a GUILD_BUFF_SKILL_UNIT_INFO table, and j must stay below
  /// UnitInfoLength. Passing a reused obj avoids one allocation per element.
  /// </summary>
  public GUILD_BUFF_SKILL_UNIT_INFO GetUnitInfo(GUILD_BUFF_SKILL_UNIT_INFO obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 both when the vector is empty and when the field was never written.
  /// </summary>
  public int UnitInfoLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GUILD_BUFF_USERUNIT_INFO> CreateGUILD_BUFF_USERUNIT_INFO(FlatBufferBuilder builder,
      long UserID = 0,
      VectorOffset UnitInfoOffset = default(VectorOffset)) {
    // UnitInfoOffset must point to a vector already ended on this builder. A default offset leaves
    // the field out, so UnitInfoLength reads 0.
    builder.StartObject(2);
    AddUserID(builder, UserID);
    AddUnitInfo(builder, UnitInfoOffset);
    return EndGUILD_BUFF_USERUNIT_INFO(builder);
  }

  public static void StartGUILD_BUFF_USERUNIT_INFO(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddUnitInfo(FlatBufferBuilder builder, VectorOffset UnitInfoOffset) { builder.AddOffset(1, UnitInfoOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed last to first because the builder fills its buffer from the end, so data[0]
  /// reads back as GetUnitInfo(0).
  /// </summary>
  public static VectorOffset CreateUnitInfoVector(FlatBufferBuilder builder, Offset<GUILD_BUFF_SKILL_UNIT_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartUnitInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// EndObject closes the table opened by StartObject(2) and writes its vtable. The returned offset
  /// can go into a parent table or be passed to the builder's Finish.
  /// </summary>
  public static Offset<GUILD_BUFF_USERUNIT_INFO> EndGUILD_BUFF_USERUNIT_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_BUFF_USERUNIT_INFO>(o);
  }
};
}
