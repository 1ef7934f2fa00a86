// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Reads and writes a FlatBuffers table holding one optional boolean, Relogin, in slot 0. A reader
/// wraps a received ByteBuffer with GetRootAs. A writer either calls Create once, or calls Start,
/// AddRelogin and End in that order on one FlatBufferBuilder, then Finish to write the root offset.
/// </summary>
public sealed class GS_ALL_OBJLIST_REQ : Table {
  public static GS_ALL_OBJLIST_REQ GetRootAsGS_ALL_OBJLIST_REQ(ByteBuffer _bb) { return GetRootAsGS_ALL_OBJLIST_REQ(_bb, new GS_ALL_OBJLIST_REQ()); }
  /// <summary>
  /// The table starts at the buffer's current position plus the 32-bit offset stored there. Passing
  /// obj lets a caller reuse one wrapper instead of allocating a new one.
  /// </summary>
  public static GS_ALL_OBJLIST_REQ GetRootAsGS_ALL_OBJLIST_REQ(ByteBuffer _bb, GS_ALL_OBJLIST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ALL_OBJLIST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset returns 0 when the field is absent from the vtable, which yields false; any stored
  /// nonzero byte reads as true.
  /// </summary>
  public bool Relogin { get { int o = __offset(4); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  public static Offset<GS_ALL_OBJLIST_REQ> CreateGS_ALL_OBJLIST_REQ(FlatBufferBuilder builder,
      bool Relogin = false) {
    builder.StartObject(1);
    GS_ALL_OBJLIST_REQ.AddRelogin(builder, Relogin);
    return GS_ALL_OBJLIST_REQ.EndGS_ALL_OBJLIST_REQ(builder);
  }

  public static void StartGS_ALL_OBJLIST_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// False equals the default, so it is not written unless the builder forces defaults, and readers
  /// then reach it through the absent-field path.
  /// </summary>
  public static void AddRelogin(FlatBufferBuilder builder, bool Relogin) { builder.AddBool(0, Relogin, false); }
  public static Offset<GS_ALL_OBJLIST_REQ> EndGS_ALL_OBJLIST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ALL_OBJLIST_REQ>(o);
  }
  public static void FinishGS_ALL_OBJLIST_REQBuffer(FlatBufferBuilder builder, Offset<GS_ALL_OBJLIST_REQ> offset) { builder.Finish(offset.Value); }
};


}
