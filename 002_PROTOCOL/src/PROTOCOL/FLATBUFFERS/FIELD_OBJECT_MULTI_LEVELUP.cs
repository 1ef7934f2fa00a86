/*
 * Reads and writes a FlatBuffers table with a long object ID in slot 0 and an int HP in slot 1.
 * Create and the Start, Add, End sequence build the same layout, and a reader gets it back through
 * GetRootAs and the two properties.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

public sealed class FIELD_OBJECT_MULTI_LEVELUP : Table {
  public static FIELD_OBJECT_MULTI_LEVELUP GetRootAsFIELD_OBJECT_MULTI_LEVELUP(ByteBuffer _bb) { return GetRootAsFIELD_OBJECT_MULTI_LEVELUP(_bb, new FIELD_OBJECT_MULTI_LEVELUP()); }
  public static FIELD_OBJECT_MULTI_LEVELUP GetRootAsFIELD_OBJECT_MULTI_LEVELUP(ByteBuffer _bb, FIELD_OBJECT_MULTI_LEVELUP obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public FIELD_OBJECT_MULTI_LEVELUP __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is slot 0 and 6 is slot 1; a missing entry gives 0, so an ID or HP never
  /// written reads as 0.
  /// </summary>
  public long FieldObjectID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int HP { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<FIELD_OBJECT_MULTI_LEVELUP> CreateFIELD_OBJECT_MULTI_LEVELUP(FlatBufferBuilder builder,
      long FieldObjectID = 0,
      int HP = 0) {
    builder.StartObject(2);
    // The 8-byte ID is added before the 4-byte HP, largest first, which keeps alignment padding
    // low.
    FIELD_OBJECT_MULTI_LEVELUP.AddFieldObjectID(builder, FieldObjectID);
    FIELD_OBJECT_MULTI_LEVELUP.AddHP(builder, HP);
    return FIELD_OBJECT_MULTI_LEVELUP.EndFIELD_OBJECT_MULTI_LEVELUP(builder);
  }

  public static void StartFIELD_OBJECT_MULTI_LEVELUP(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddFieldObjectID(FlatBufferBuilder builder, long FieldObjectID) { builder.AddLong(0, FieldObjectID, 0); }
  public static void AddHP(FlatBufferBuilder builder, int HP) { builder.AddInt(1, HP, 0); }
  public static Offset<FIELD_OBJECT_MULTI_LEVELUP> EndFIELD_OBJECT_MULTI_LEVELUP(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FIELD_OBJECT_MULTI_LEVELUP>(o);
  }
};


}
