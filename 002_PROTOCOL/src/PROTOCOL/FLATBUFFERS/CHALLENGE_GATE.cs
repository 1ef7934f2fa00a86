/*
 * Reads and writes a FlatBuffers table of three int counters and one long time. Writers call
 * CreateCHALLENGE_GATE, or Start, any Add methods and then End on one builder with no other object
 * started in between; readers call GetRootAsCHALLENGE_GATE and then the properties.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

public sealed class CHALLENGE_GATE : Table {
  public static CHALLENGE_GATE GetRootAsCHALLENGE_GATE(ByteBuffer _bb) { return GetRootAsCHALLENGE_GATE(_bb, new CHALLENGE_GATE()); }
  /// <summary>
  /// The int stored at the buffer's position is the offset to the root table, so with Position 0
  /// and a stored 16 the table starts at byte 16.
  /// </summary>
  public static CHALLENGE_GATE GetRootAsCHALLENGE_GATE(ByteBuffer _bb, CHALLENGE_GATE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CHALLENGE_GATE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset returns 0 when the vtable has no entry for a slot, so an unwritten field reads as 0;
  /// offsets are 4 plus twice the slot, so slot 0 is 4 and slot 3 is 10.
  /// </summary>
  public int AvailableCount { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int PlayedCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FreeChargeCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long LastFreeChargeTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<CHALLENGE_GATE> CreateCHALLENGE_GATE(FlatBufferBuilder builder,
      int AvailableCount = 0,
      int PlayedCount = 0,
      int FreeChargeCount = 0,
      long LastFreeChargeTime = 0) {
    builder.StartObject(4);
    // The 8-byte long goes in before the ints, largest first, to keep padding low; a value equal
    // to the default 0 is normally left out and still reads back as 0.
    CHALLENGE_GATE.AddLastFreeChargeTime(builder, LastFreeChargeTime);
    CHALLENGE_GATE.AddFreeChargeCount(builder, FreeChargeCount);
    CHALLENGE_GATE.AddPlayedCount(builder, PlayedCount);
    CHALLENGE_GATE.AddAvailableCount(builder, AvailableCount);
    return CHALLENGE_GATE.EndCHALLENGE_GATE(builder);
  }

  public static void StartCHALLENGE_GATE(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddAvailableCount(FlatBufferBuilder builder, int AvailableCount) { builder.AddInt(0, AvailableCount, 0); }
  public static void AddPlayedCount(FlatBufferBuilder builder, int PlayedCount) { builder.AddInt(1, PlayedCount, 0); }
  public static void AddFreeChargeCount(FlatBufferBuilder builder, int FreeChargeCount) { builder.AddInt(2, FreeChargeCount, 0); }
  public static void AddLastFreeChargeTime(FlatBufferBuilder builder, long LastFreeChargeTime) { builder.AddLong(3, LastFreeChargeTime, 0); }
  public static Offset<CHALLENGE_GATE> EndCHALLENGE_GATE(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CHALLENGE_GATE>(o);
  }
};


}
