/*
 * Holds a user ID and a vector of GUIDE_SHOW_INFO tables. The long sits in slot 0 and the vector
 * of 4-byte offsets sits in slot 1; reading an absent field yields 0, a length of 0 or null. Each
 * GUIDE_SHOW_INFO must be finished, and its offsets gathered with CreateDlgsVector, before
 * StartGUIDE_SHOW_INFOS, because the builder allows only one open table at a time.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System.Collections.Generic;

using FlatBuffers;

public sealed class GUIDE_SHOW_INFOS : Table {
  public static GUIDE_SHOW_INFOS GetRootAsGUIDE_SHOW_INFOS(ByteBuffer _bb) { return GetRootAsGUIDE_SHOW_INFOS(_bb, new GUIDE_SHOW_INFOS()); }
  public static GUIDE_SHOW_INFOS GetRootAsGUIDE_SHOW_INFOS(ByteBuffer _bb, GUIDE_SHOW_INFOS obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUIDE_SHOW_INFOS __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public GUIDE_SHOW_INFO GetDlgs(int j) { return GetDlgs(new GUIDE_SHOW_INFO(), j); }
  /// <summary>
  /// Each vector element is a 4-byte relative offset, so element j sits at j * 4 and __indirect
  /// follows it to the child table; passing obj reuses one reader instead of allocating a new one.
  /// </summary>
  public GUIDE_SHOW_INFO GetDlgs(GUIDE_SHOW_INFO obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int DlgsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GUIDE_SHOW_INFOS> CreateGUIDE_SHOW_INFOS(FlatBufferBuilder builder,
      long UserID = 0,
      VectorOffset DlgsOffset = default(VectorOffset)) {
    builder.StartObject(2);
    GUIDE_SHOW_INFOS.AddUserID(builder, UserID);
    GUIDE_SHOW_INFOS.AddDlgs(builder, DlgsOffset);
    return GUIDE_SHOW_INFOS.EndGUIDE_SHOW_INFOS(builder);
  }

  public static void StartGUIDE_SHOW_INFOS(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddDlgs(FlatBufferBuilder builder, VectorOffset DlgsOffset) { builder.AddOffset(1, DlgsOffset.Value, 0); }
  /// <summary>
  /// Offsets are added in reverse so that data[0] becomes element 0 when read.
  /// </summary>
  public static VectorOffset CreateDlgsVector(FlatBufferBuilder builder, Offset<GUIDE_SHOW_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDlgsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GUIDE_SHOW_INFOS> EndGUIDE_SHOW_INFOS(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUIDE_SHOW_INFOS>(o);
  }
};
}
