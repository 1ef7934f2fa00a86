/*
 * Reads and writes a six-field FlatBuffers table. A BUFF view decodes each scalar on demand from a
 * shared ByteBuffer, and the static helpers build the same table in a FlatBufferBuilder. Reading
 * starts at GetRootAsBUFF, or at __init when the table position is already known. Writing runs
 * StartBUFF, any Add calls, then EndBUFF, or CreateBUFF does all of it in one call.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::FlatBuffers;

public sealed class BUFF : Table {
  public static BUFF GetRootAsBUFF(ByteBuffer _bb) { return GetRootAsBUFF(_bb, new BUFF()); }
  /// <summary>
  /// The first four bytes at Position hold the root table's offset relative to Position. For
  /// example, a stored 12 with Position 0 puts the table at byte 12.
  /// </summary>
  public static BUFF GetRootAsBUFF(ByteBuffer _bb, BUFF obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BUFF __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slots are 4 + 2 × field index, so UID (field 0) is slot 4 and ExpirationTime (field 5)
  /// is slot 14. A field that is absent from the buffer reads as 0.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte Type { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int Kind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte BuffLevel { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long StartTime { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ExpirationTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<BUFF> CreateBUFF(FlatBufferBuilder builder,
      long UID = 0,
      byte Type = 0,
      int Kind = 0,
      byte BuffLevel = 0,
      long StartTime = 0,
      long ExpirationTime = 0) {
    // Fields are added from 8-byte down to 1-byte so the builder needs less alignment padding. The
    // order does not change the values that are decoded.
    builder.StartObject(6);
    BUFF.AddExpirationTime(builder, ExpirationTime);
    BUFF.AddStartTime(builder, StartTime);
    BUFF.AddUID(builder, UID);
    BUFF.AddKind(builder, Kind);
    BUFF.AddBuffLevel(builder, BuffLevel);
    BUFF.AddType(builder, Type);
    return BUFF.EndBUFF(builder);
  }

  public static void StartBUFF(FlatBufferBuilder builder) { builder.StartObject(6); }
  /// <summary>
  /// A value equal to the default 0 is not written unless the builder forces defaults. Such a value
  /// still reads back as 0.
  /// </summary>
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddType(FlatBufferBuilder builder, byte Type) { builder.AddByte(1, Type, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(2, Kind, 0); }
  public static void AddBuffLevel(FlatBufferBuilder builder, byte BuffLevel) { builder.AddByte(3, BuffLevel, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(4, StartTime, 0); }
  public static void AddExpirationTime(FlatBufferBuilder builder, long ExpirationTime) { builder.AddLong(5, ExpirationTime, 0); }
  public static Offset<BUFF> EndBUFF(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BUFF>(o);
  }
}


}
