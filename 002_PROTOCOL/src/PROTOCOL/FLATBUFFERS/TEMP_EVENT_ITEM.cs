/*
 * Reads and writes a three-field FlatBuffers table: an int Kind, a byte Flag and a long EventTime,
 * in slots 0 to 2. Each field reads as 0 when it was not written.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class TEMP_EVENT_ITEM : Table {
  public static TEMP_EVENT_ITEM GetRootAsTEMP_EVENT_ITEM(ByteBuffer _bb) { return GetRootAsTEMP_EVENT_ITEM(_bb, new TEMP_EVENT_ITEM()); }
  public static TEMP_EVENT_ITEM GetRootAsTEMP_EVENT_ITEM(ByteBuffer _bb, TEMP_EVENT_ITEM obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TEMP_EVENT_ITEM __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Flag is a raw byte. 0 is both its default and the value the builder omits, so a cleared flag
  /// takes no space.
  /// </summary>
  public byte Flag { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long EventTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<TEMP_EVENT_ITEM> CreateTEMP_EVENT_ITEM(FlatBufferBuilder builder,
      int Kind = 0,
      byte Flag = 0,
      long EventTime = 0) {
    builder.StartObject(3);
    // Fields are added in size order (the 8-byte EventTime, then the int, then the byte), which
    // keeps padding small. Slot numbers, not this order, decide how readers find each field.
    TEMP_EVENT_ITEM.AddEventTime(builder, EventTime);
    TEMP_EVENT_ITEM.AddKind(builder, Kind);
    TEMP_EVENT_ITEM.AddFlag(builder, Flag);
    return TEMP_EVENT_ITEM.EndTEMP_EVENT_ITEM(builder);
  }

  public static void StartTEMP_EVENT_ITEM(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddFlag(FlatBufferBuilder builder, byte Flag) { builder.AddByte(1, Flag, 0); }
  public static void AddEventTime(FlatBufferBuilder builder, long EventTime) { builder.AddLong(2, EventTime, 0); }
  public static Offset<TEMP_EVENT_ITEM> EndTEMP_EVENT_ITEM(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TEMP_EVENT_ITEM>(o);
  }
};


}
