/*
 * Reads and builds a FlatBuffers table with the same four-field layout as the update notification:
 * Result, Kind, Status and an optional nested ITEM. Readers locate the root with GetRootAs and
 * read fields through vtable slots 4, 6, 8 and 10. Writers must build the ITEM first, then open
 * the object, add the fields, end it and finish the buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TUTORIAL_WORK_COMPLETE_ACK : Table {
  public static GS_TUTORIAL_WORK_COMPLETE_ACK GetRootAsGS_TUTORIAL_WORK_COMPLETE_ACK(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_WORK_COMPLETE_ACK(_bb, new GS_TUTORIAL_WORK_COMPLETE_ACK()); }
  public static GS_TUTORIAL_WORK_COMPLETE_ACK GetRootAsGS_TUTORIAL_WORK_COMPLETE_ACK(ByteBuffer _bb, GS_TUTORIAL_WORK_COMPLETE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TUTORIAL_WORK_COMPLETE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 8 is field index 2 (4 + 2 × 2), which matches the 2 passed to AddByte in AddStatus.
  /// </summary>
  public byte Status { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public ITEM AddItem { get { return GetAddItem(new ITEM()); } }
  /// <summary>
  /// __indirect follows the relative offset stored in the slot to the ITEM table's start. The
  /// passed obj is re-pointed there, so a shared instance is overwritten by the next call.
  /// </summary>
  public ITEM GetAddItem(ITEM obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_TUTORIAL_WORK_COMPLETE_ACK> CreateGS_TUTORIAL_WORK_COMPLETE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int Kind = 0,
      byte Status = 0,
      Offset<ITEM> AddItemOffset = default(Offset<ITEM>)) {
    // Four slots are opened, one for each field index from 0 to 3. Every Add call below must use
    // an index in that range.
    builder.StartObject(4);
    GS_TUTORIAL_WORK_COMPLETE_ACK.AddAddItem(builder, AddItemOffset);
    GS_TUTORIAL_WORK_COMPLETE_ACK.AddKind(builder, Kind);
    GS_TUTORIAL_WORK_COMPLETE_ACK.AddResult(builder, Result);
    GS_TUTORIAL_WORK_COMPLETE_ACK.AddStatus(builder, Status);
    return GS_TUTORIAL_WORK_COMPLETE_ACK.EndGS_TUTORIAL_WORK_COMPLETE_ACK(builder);
  }

  public static void StartGS_TUTORIAL_WORK_COMPLETE_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddStatus(FlatBufferBuilder builder, byte Status) { builder.AddByte(2, Status, 0); }
  /// <summary>
  /// An Offset&lt;ITEM&gt; left at its default has Value 0, which equals the default here, so
  /// nothing is written and AddItem reads back null.
  /// </summary>
  public static void AddAddItem(FlatBufferBuilder builder, Offset<ITEM> AddItemOffset) { builder.AddOffset(3, AddItemOffset.Value, 0); }
  public static Offset<GS_TUTORIAL_WORK_COMPLETE_ACK> EndGS_TUTORIAL_WORK_COMPLETE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TUTORIAL_WORK_COMPLETE_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset, with any alignment, that GetRootAs later reads at the buffer's
  /// Position.
  /// </summary>
  public static void FinishGS_TUTORIAL_WORK_COMPLETE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_WORK_COMPLETE_ACK> offset) { builder.Finish(offset.Value); }
};


}
