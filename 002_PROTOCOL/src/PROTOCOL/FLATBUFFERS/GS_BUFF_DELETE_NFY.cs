// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Holds two int fields: statkind in slot 0, read at vtable entry 4, and ownerkind in slot 1, read
/// at entry 6. A reader gets 0 for either one when it was not stored.
/// </summary>
public sealed class GS_BUFF_DELETE_NFY : Table {
  public static GS_BUFF_DELETE_NFY GetRootAsGS_BUFF_DELETE_NFY(ByteBuffer _bb) { return GetRootAsGS_BUFF_DELETE_NFY(_bb, new GS_BUFF_DELETE_NFY()); }
  public static GS_BUFF_DELETE_NFY GetRootAsGS_BUFF_DELETE_NFY(ByteBuffer _bb, GS_BUFF_DELETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BUFF_DELETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset returns 0 when the vtable has no entry for the field, for example in a buffer written
  /// with fewer fields. The property then returns 0.
  /// </summary>
  public int Statkind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Ownerkind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_BUFF_DELETE_NFY> CreateGS_BUFF_DELETE_NFY(FlatBufferBuilder builder,
      int statkind = 0,
      int ownerkind = 0) {
    // Both ints are the same width, so the order of the Add calls changes only their layout, not
    // what the getters return.
    builder.StartObject(2);
    GS_BUFF_DELETE_NFY.AddOwnerkind(builder, ownerkind);
    GS_BUFF_DELETE_NFY.AddStatkind(builder, statkind);
    return GS_BUFF_DELETE_NFY.EndGS_BUFF_DELETE_NFY(builder);
  }

  public static void StartGS_BUFF_DELETE_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// The builder skips a value equal to the default 0 unless it forces defaults, and reading still
  /// yields 0.
  /// </summary>
  public static void AddStatkind(FlatBufferBuilder builder, int statkind) { builder.AddInt(0, statkind, 0); }
  public static void AddOwnerkind(FlatBufferBuilder builder, int ownerkind) { builder.AddInt(1, ownerkind, 0); }
  public static Offset<GS_BUFF_DELETE_NFY> EndGS_BUFF_DELETE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BUFF_DELETE_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_BUFF_DELETE_NFY reads back. Call it once, after End.
  /// </summary>
  public static void FinishGS_BUFF_DELETE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_BUFF_DELETE_NFY> offset) { builder.Finish(offset.Value); }
};


}
