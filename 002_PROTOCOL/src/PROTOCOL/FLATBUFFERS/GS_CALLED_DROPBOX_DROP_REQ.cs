// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Holds a single int, DropboxDropCount, in slot 0, read at vtable entry 4.
/// </summary>
public sealed class GS_CALLED_DROPBOX_DROP_REQ : Table {
  public static GS_CALLED_DROPBOX_DROP_REQ GetRootAsGS_CALLED_DROPBOX_DROP_REQ(ByteBuffer _bb) { return GetRootAsGS_CALLED_DROPBOX_DROP_REQ(_bb, new GS_CALLED_DROPBOX_DROP_REQ()); }
  public static GS_CALLED_DROPBOX_DROP_REQ GetRootAsGS_CALLED_DROPBOX_DROP_REQ(ByteBuffer _bb, GS_CALLED_DROPBOX_DROP_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CALLED_DROPBOX_DROP_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 whether the count was sent as 0 or left out, since zero is the default and is
  /// skipped on write.
  /// </summary>
  public int DropboxDropCount { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CALLED_DROPBOX_DROP_REQ> CreateGS_CALLED_DROPBOX_DROP_REQ(FlatBufferBuilder builder,
      int DropboxDropCount = 0) {
    // There is only one field, so StartObject is told 1. That count must match the number of slots
    // the Add methods use.
    builder.StartObject(1);
    GS_CALLED_DROPBOX_DROP_REQ.AddDropboxDropCount(builder, DropboxDropCount);
    return GS_CALLED_DROPBOX_DROP_REQ.EndGS_CALLED_DROPBOX_DROP_REQ(builder);
  }

  public static void StartGS_CALLED_DROPBOX_DROP_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddDropboxDropCount(FlatBufferBuilder builder, int DropboxDropCount) { builder.AddInt(0, DropboxDropCount, 0); }
  public static Offset<GS_CALLED_DROPBOX_DROP_REQ> EndGS_CALLED_DROPBOX_DROP_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CALLED_DROPBOX_DROP_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset at the front of the data. A reader then calls
  /// GetRootAsGS_CALLED_DROPBOX_DROP_REQ on a buffer whose Position points at it.
  /// </summary>
  public static void FinishGS_CALLED_DROPBOX_DROP_REQBuffer(FlatBufferBuilder builder, Offset<GS_CALLED_DROPBOX_DROP_REQ> offset) { builder.Finish(offset.Value); }
};


}
