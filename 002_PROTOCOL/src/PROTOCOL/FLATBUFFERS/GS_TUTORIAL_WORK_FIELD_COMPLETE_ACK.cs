namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and builds a FlatBuffers table with Result, Kind and Status plus an optional nested ITEM,
/// using the same layout and slot numbers as the other four-field acknowledgements here. Each
/// getter returns the stored value, or 0 or null when the field was never written. Building follows
/// a strict order: the ITEM offset first, then Start, the Adds, End and Finish.
/// </summary>
public sealed class GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK : Table {
  public static GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK GetRootAsGS_TUTORIAL_WORK_FIELD_COMPLETE_ACK(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_WORK_FIELD_COMPLETE_ACK(_bb, new GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK()); }
  public static GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK GetRootAsGS_TUTORIAL_WORK_FIELD_COMPLETE_ACK(ByteBuffer _bb, GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Result sits in slot 4, field index 0, and reads as 0 both when it is stored as 0 and when it
  /// is absent.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte Status { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public ITEM AddItem { get { return GetAddItem(new ITEM()); } }
  /// <summary>
  /// Slot 10 is field index 3 (4 + 2 × 3). When the slot is present, the returned ITEM shares this
  /// table's ByteBuffer rather than a copy.
  /// </summary>
  public ITEM GetAddItem(ITEM obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK> CreateGS_TUTORIAL_WORK_FIELD_COMPLETE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int Kind = 0,
      byte Status = 0,
      Offset<ITEM> AddItemOffset = default(Offset<ITEM>)) {
    builder.StartObject(4);
    // The offset is added first, then the two ints, then the byte, so the fields go in from
    // largest to smallest to limit padding.
    GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK.AddAddItem(builder, AddItemOffset);
    GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK.AddKind(builder, Kind);
    GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK.AddResult(builder, Result);
    GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK.AddStatus(builder, Status);
    return GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK.EndGS_TUTORIAL_WORK_FIELD_COMPLETE_ACK(builder);
  }

  /// <summary>
  /// Start must come before any Add call and must not be called while another object is open on the
  /// same builder.
  /// </summary>
  public static void StartGS_TUTORIAL_WORK_FIELD_COMPLETE_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddStatus(FlatBufferBuilder builder, byte Status) { builder.AddByte(2, Status, 0); }
  public static void AddAddItem(FlatBufferBuilder builder, Offset<ITEM> AddItemOffset) { builder.AddOffset(3, AddItemOffset.Value, 0); }
  public static Offset<GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK> EndGS_TUTORIAL_WORK_FIELD_COMPLETE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK>(o);
  }
  /// <summary>
  /// Finish must be called once, after End, before the buffer is sent or read with GetRootAs.
  /// </summary>
  public static void FinishGS_TUTORIAL_WORK_FIELD_COMPLETE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK> offset) { builder.Finish(offset.Value); }
};


}
