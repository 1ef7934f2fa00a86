/*
 * Reads and writes a FlatBuffers table with four slots: an int Result, a nested TEMP_EVENT_ITEM
 * table, a vector of ITEM tables and an int MailID. Readers wrap an existing ByteBuffer through
 * GetRoot or __init and decode each field only when it is accessed. Writers must first build the
 * nested item table and the reward vector. They then call Start, the Add methods, End and Finish,
 * or use Create, which does the Start, Add and End steps in one call.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TEMP_EVENT_SET_NFY : Table {
  public GS_TEMP_EVENT_SET_NFY() { }
  public static GS_TEMP_EVENT_SET_NFY GetRootAsGS_TEMP_EVENT_SET_NFY(ByteBuffer _bb) { return GetRootAsGS_TEMP_EVENT_SET_NFY(_bb, new GS_TEMP_EVENT_SET_NFY()); }
  /// <summary>
  /// The int at the buffer's Position is the root table's offset relative to that Position, so the
  /// table starts at Position plus that value. Passing a reused obj avoids allocating a new
  /// accessor.
  /// </summary>
  public static GS_TEMP_EVENT_SET_NFY GetRootAsGS_TEMP_EVENT_SET_NFY(ByteBuffer _bb, GS_TEMP_EVENT_SET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TEMP_EVENT_SET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable entry 4 is slot 0, since entries sit at 4 + 2 × slot. __offset returns 0 when the slot
  /// is absent. That also happens when 0 was written, because AddInt skips values equal to its
  /// default.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public TEMP_EVENT_ITEM EventItem { get { return GetEventItem(new TEMP_EVENT_ITEM()); } }
  /// <summary>
  /// Returns null when slot 1 is absent. The EventItem property allocates a new accessor on every
  /// read.
  /// </summary>
  public TEMP_EVENT_ITEM GetEventItem(TEMP_EVENT_ITEM obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public ITEM GetRewardItem(int j) { return GetRewardItem(new ITEM(), j); }
  /// <summary>
  /// Each vector element is a 4-byte offset, so element j sits at the vector start plus j × 4, and
  /// __indirect follows it to the ITEM table. For example, j = 2 reads the offset 8 bytes into the
  /// vector. j is not range-checked, so keep it below RewardItemLength.
  /// </summary>
  public ITEM GetRewardItem(ITEM obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RewardItemLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public int MailID { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TEMP_EVENT_SET_NFY> CreateGS_TEMP_EVENT_SET_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<TEMP_EVENT_ITEM> EventItemOffset = default(Offset<TEMP_EVENT_ITEM>),
      VectorOffset RewardItemOffset = default(VectorOffset),
      int MailID = 0) {
    // Fields are added in reverse slot order. The offsets passed in must already be built, because
    // the builder cannot open another object or vector while this one is open.
    builder.StartObject(4);
    GS_TEMP_EVENT_SET_NFY.AddMailID(builder, MailID);
    GS_TEMP_EVENT_SET_NFY.AddRewardItem(builder, RewardItemOffset);
    GS_TEMP_EVENT_SET_NFY.AddEventItem(builder, EventItemOffset);
    GS_TEMP_EVENT_SET_NFY.AddResult(builder, Result);
    return GS_TEMP_EVENT_SET_NFY.EndGS_TEMP_EVENT_SET_NFY(builder);
  }

  public static void StartGS_TEMP_EVENT_SET_NFY(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddEventItem(FlatBufferBuilder builder, Offset<TEMP_EVENT_ITEM> EventItemOffset) { builder.AddOffset(1, EventItemOffset.Value, 0); }
  public static void AddRewardItem(FlatBufferBuilder builder, VectorOffset RewardItemOffset) { builder.AddOffset(2, RewardItemOffset.Value, 0); }
  /// <summary>
  /// The builder fills the buffer from the back, so elements are added from last to first, which
  /// leaves data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateRewardItemVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRewardItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddMailID(FlatBufferBuilder builder, int MailID) { builder.AddInt(3, MailID, 0); }
  public static Offset<GS_TEMP_EVENT_SET_NFY> EndGS_TEMP_EVENT_SET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TEMP_EVENT_SET_NFY>(o);
  }
  public static void FinishGS_TEMP_EVENT_SET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_TEMP_EVENT_SET_NFY> offset) { builder.Finish(offset.Value); }
};


}
