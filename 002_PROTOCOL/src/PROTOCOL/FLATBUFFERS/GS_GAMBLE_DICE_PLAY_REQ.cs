// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Exposes the request as a view over a byte buffer. Nothing is copied on read: each property looks
/// up its own slot in the vtable each time it is used.
/// </summary>
public sealed class GS_GAMBLE_DICE_PLAY_REQ : Table {
  public static GS_GAMBLE_DICE_PLAY_REQ GetRootAsGS_GAMBLE_DICE_PLAY_REQ(ByteBuffer _bb) { return GetRootAsGS_GAMBLE_DICE_PLAY_REQ(_bb, new GS_GAMBLE_DICE_PLAY_REQ()); }
  /// <summary>
  /// Reads the 32-bit uoffset stored at Position and adds Position to it to find where the table
  /// starts. For example, if Position is 0 and holds 12, the table starts at byte 12. Passing obj
  /// lets a caller reuse one accessor for many messages instead of allocating a new one each time.
  /// </summary>
  public static GS_GAMBLE_DICE_PLAY_REQ GetRootAsGS_GAMBLE_DICE_PLAY_REQ(ByteBuffer _bb, GS_GAMBLE_DICE_PLAY_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Binds the accessor to a table start. Every getter resolves its field relative to bb_pos, so
  /// rebinding points all properties at the new table at once.
  /// </summary>
  public GS_GAMBLE_DICE_PLAY_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a new DICE_PLAY_INFO on every read. Call GetPlayInfo with a reused object instead
  /// when reading repeatedly.
  /// </summary>
  public DICE_PLAY_INFO PlayInfo { get { return GetPlayInfo(new DICE_PLAY_INFO()); } }
  /// <summary>
  /// Vtable offset 4 is slot 0, since the offset is 4 + 2 × slot. If the field was never written,
  /// __offset returns 0 and this returns null, not an empty object. Otherwise __indirect follows
  /// the stored uoffset to the child table.
  /// </summary>
  public DICE_PLAY_INFO GetPlayInfo(DICE_PLAY_INFO obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// Slot 1 is at vtable offset 6. A missing field and a field written as 0 both read 0, because
  /// the builder skips values equal to their default.
  /// </summary>
  public short DiceFreeCount { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long UseGoldNum { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The four counters are in slots 3 to 6, at vtable offsets 10 to 16. Each is read on its own,
  /// and a buffer whose vtable ends before a slot reads 0 for that slot.
  /// </summary>
  public short SelectDiceUseGoldPlayCount0 { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short SelectDiceUseGoldPlayCount1 { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short SelectDiceUseGoldPlayCount2 { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short SelectDiceUseGoldPlayCount3 { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GAMBLE_DICE_PLAY_REQ> CreateGS_GAMBLE_DICE_PLAY_REQ(FlatBufferBuilder builder,
      Offset<DICE_PLAY_INFO> PlayInfoOffset = default(Offset<DICE_PLAY_INFO>),
      short DiceFreeCount = 0,
      long UseGoldNum = 0,
      short SelectDiceUseGoldPlayCount0 = 0,
      short SelectDiceUseGoldPlayCount1 = 0,
      short SelectDiceUseGoldPlayCount2 = 0,
      short SelectDiceUseGoldPlayCount3 = 0) {
    // Seven slots cover slot indices 0 to 6. PlayInfoOffset must already be built, because the
    // builder cannot start a table while another is open.
    builder.StartObject(7);
    // Fields are added largest first (the 8-byte long, then the 4-byte offset, then the 2-byte
    // shorts) to keep alignment padding small. Readers find each value by its slot, not by the
    // order it was added.
    GS_GAMBLE_DICE_PLAY_REQ.AddUseGoldNum(builder, UseGoldNum);
    // A default Offset has value 0, which equals the default passed to AddOffset. In that case
    // nothing is written and PlayInfo later reads null.
    GS_GAMBLE_DICE_PLAY_REQ.AddPlayInfo(builder, PlayInfoOffset);
    GS_GAMBLE_DICE_PLAY_REQ.AddSelectDiceUseGoldPlayCount3(builder, SelectDiceUseGoldPlayCount3);
    GS_GAMBLE_DICE_PLAY_REQ.AddSelectDiceUseGoldPlayCount2(builder, SelectDiceUseGoldPlayCount2);
    GS_GAMBLE_DICE_PLAY_REQ.AddSelectDiceUseGoldPlayCount1(builder, SelectDiceUseGoldPlayCount1);
    GS_GAMBLE_DICE_PLAY_REQ.AddSelectDiceUseGoldPlayCount0(builder, SelectDiceUseGoldPlayCount0);
    GS_GAMBLE_DICE_PLAY_REQ.AddDiceFreeCount(builder, DiceFreeCount);
    return GS_GAMBLE_DICE_PLAY_REQ.EndGS_GAMBLE_DICE_PLAY_REQ(builder);
  }

  /// <summary>
  /// Starts a table for callers that add fields one at a time. They must call the Add methods and
  /// then EndGS_GAMBLE_DICE_PLAY_REQ before starting any other table in this builder.
  /// </summary>
  public static void StartGS_GAMBLE_DICE_PLAY_REQ(FlatBufferBuilder builder) { builder.StartObject(7); }
  /// <summary>
  /// Slot 0. The offset must come from an object already finished in the same builder.
  /// </summary>
  public static void AddPlayInfo(FlatBufferBuilder builder, Offset<DICE_PLAY_INFO> PlayInfoOffset) { builder.AddOffset(0, PlayInfoOffset.Value, 0); }
  public static void AddDiceFreeCount(FlatBufferBuilder builder, short DiceFreeCount) { builder.AddShort(1, DiceFreeCount, 0); }
  /// <summary>
  /// Slot 2 holds the only 8-byte field, so the builder may insert padding before it to keep it
  /// aligned.
  /// </summary>
  public static void AddUseGoldNum(FlatBufferBuilder builder, long UseGoldNum) { builder.AddLong(2, UseGoldNum, 0); }
  public static void AddSelectDiceUseGoldPlayCount0(FlatBufferBuilder builder, short SelectDiceUseGoldPlayCount0) { builder.AddShort(3, SelectDiceUseGoldPlayCount0, 0); }
  public static void AddSelectDiceUseGoldPlayCount1(FlatBufferBuilder builder, short SelectDiceUseGoldPlayCount1) { builder.AddShort(4, SelectDiceUseGoldPlayCount1, 0); }
  public static void AddSelectDiceUseGoldPlayCount2(FlatBufferBuilder builder, short SelectDiceUseGoldPlayCount2) { builder.AddShort(5, SelectDiceUseGoldPlayCount2, 0); }
  public static void AddSelectDiceUseGoldPlayCount3(FlatBufferBuilder builder, short SelectDiceUseGoldPlayCount3) { builder.AddShort(6, SelectDiceUseGoldPlayCount3, 0); }
  public static Offset<GS_GAMBLE_DICE_PLAY_REQ> EndGS_GAMBLE_DICE_PLAY_REQ(FlatBufferBuilder builder) {
    // EndObject writes the vtable and returns the table's position counted from the end of the
    // buffer. The offset only has meaning inside this builder, and it becomes a readable root only
    // after builder.Finish.
    int o = builder.EndObject();
    return new Offset<GS_GAMBLE_DICE_PLAY_REQ>(o);
  }
};


}
