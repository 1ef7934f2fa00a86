/*
 * Reads and builds a FlatBuffers table that holds two ints, one byte and a reference to a nested
 * ITEM table. To read, call GetRootAs on a finished buffer; each property then looks up its vtable
 * slot and returns the stored value, or 0 or null when the slot is absent. To write, call the
 * Create helper, or call Start, the Add methods and End in that order, then Finish to record the
 * root. Any ITEM must be fully built before Start, because a builder cannot nest one table inside
 * another while it is open.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TUTORIAL_UPDATE_NFY : Table {
  public static GS_TUTORIAL_UPDATE_NFY GetRootAsGS_TUTORIAL_UPDATE_NFY(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_UPDATE_NFY(_bb, new GS_TUTORIAL_UPDATE_NFY()); }
  /// <summary>
  /// The four bytes at Position hold a relative offset to the root table, so adding Position gives
  /// the table's absolute index in the buffer.
  /// </summary>
  public static GS_TUTORIAL_UPDATE_NFY GetRootAsGS_TUTORIAL_UPDATE_NFY(ByteBuffer _bb, GS_TUTORIAL_UPDATE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TUTORIAL_UPDATE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 belongs to field index 0 (4 + 2 × 0). A slot offset of 0 means the field was never
  /// written, and the getter then returns 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte Status { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// Allocates a new ITEM on every read. GetAddItem lets a caller reuse one instance instead. Null
  /// means no ITEM offset was stored.
  /// </summary>
  public ITEM AddItem { get { return GetAddItem(new ITEM()); } }
  public ITEM GetAddItem(ITEM obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_TUTORIAL_UPDATE_NFY> CreateGS_TUTORIAL_UPDATE_NFY(FlatBufferBuilder builder,
      int Result = 0,
      int Kind = 0,
      byte Status = 0,
      Offset<ITEM> AddItemOffset = default(Offset<ITEM>)) {
    builder.StartObject(4);
    // Fields are added largest first, with the offset and the ints before the single byte, which
    // keeps alignment padding small.
    GS_TUTORIAL_UPDATE_NFY.AddAddItem(builder, AddItemOffset);
    GS_TUTORIAL_UPDATE_NFY.AddKind(builder, Kind);
    GS_TUTORIAL_UPDATE_NFY.AddResult(builder, Result);
    GS_TUTORIAL_UPDATE_NFY.AddStatus(builder, Status);
    return GS_TUTORIAL_UPDATE_NFY.EndGS_TUTORIAL_UPDATE_NFY(builder);
  }

  public static void StartGS_TUTORIAL_UPDATE_NFY(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddStatus(FlatBufferBuilder builder, byte Status) { builder.AddByte(2, Status, 0); }
  /// <summary>
  /// The 0 passed as default means a default Offset&lt;ITEM&gt; writes nothing, so readers get null
  /// for AddItem.
  /// </summary>
  public static void AddAddItem(FlatBufferBuilder builder, Offset<ITEM> AddItemOffset) { builder.AddOffset(3, AddItemOffset.Value, 0); }
  public static Offset<GS_TUTORIAL_UPDATE_NFY> EndGS_TUTORIAL_UPDATE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TUTORIAL_UPDATE_NFY>(o);
  }
  public static void FinishGS_TUTORIAL_UPDATE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_UPDATE_NFY> offset) { builder.Finish(offset.Value); }
};


}
