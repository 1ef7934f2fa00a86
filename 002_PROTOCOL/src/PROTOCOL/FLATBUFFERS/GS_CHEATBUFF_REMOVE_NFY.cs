/*
 * Wraps a single int named Uid in a one-field FlatBuffers table. The table is read through
 * GetRootAsGS_CHEATBUFF_REMOVE_NFY and built with CreateGS_CHEATBUFF_REMOVE_NFY or with Start,
 * AddUid and End, followed by FinishGS_CHEATBUFF_REMOVE_NFYBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_CHEATBUFF_REMOVE_NFY : Table {
  public GS_CHEATBUFF_REMOVE_NFY() {}
  public static GS_CHEATBUFF_REMOVE_NFY GetRootAsGS_CHEATBUFF_REMOVE_NFY(ByteBuffer _bb) { return GetRootAsGS_CHEATBUFF_REMOVE_NFY(_bb, new GS_CHEATBUFF_REMOVE_NFY()); }
  public static GS_CHEATBUFF_REMOVE_NFY GetRootAsGS_CHEATBUFF_REMOVE_NFY(ByteBuffer _bb, GS_CHEATBUFF_REMOVE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHEATBUFF_REMOVE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A uid of 0 is not written by the builder, and this getter returns 0 for the absent field, so 0
  /// round-trips without taking any space.
  /// </summary>
  public int Uid { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CHEATBUFF_REMOVE_NFY> CreateGS_CHEATBUFF_REMOVE_NFY(FlatBufferBuilder builder,
      int uid = 0) {
    builder.StartObject(1);
    GS_CHEATBUFF_REMOVE_NFY.AddUid(builder, uid);
    return GS_CHEATBUFF_REMOVE_NFY.EndGS_CHEATBUFF_REMOVE_NFY(builder);
  }

  public static void StartGS_CHEATBUFF_REMOVE_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Index 0 matches the __offset(4) slot used by the Uid getter.
  /// </summary>
  public static void AddUid(FlatBufferBuilder builder, int uid) { builder.AddInt(0, uid, 0); }
  public static Offset<GS_CHEATBUFF_REMOVE_NFY> EndGS_CHEATBUFF_REMOVE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHEATBUFF_REMOVE_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset at the front of the finished data, which is the value
  /// GetRootAsGS_CHEATBUFF_REMOVE_NFY reads first.
  /// </summary>
  public static void FinishGS_CHEATBUFF_REMOVE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_CHEATBUFF_REMOVE_NFY> offset) { builder.Finish(offset.Value); }
};


}
