/*
 * Wraps a list of GUIDE_SHOW_INFOS tables in a single-field table, making three levels of nesting
 * down to GUIDE_SHOW_INFO. The builder needs inner data first and allows one open table at a time,
 * so the build order is: each Dlg byte vector, each GUIDE_SHOW_INFO, each Dlgs vector, each
 * GUIDE_SHOW_INFOS, CreateGuideShowListVector, and only then this table. Reading goes the other
 * way, from GetRoot down through GetGuideShowList and GetDlgs.
 */
using global::System.Collections.Generic;

using FlatBuffers;
namespace PROTOCOL.FLATBUFFERS
{
public sealed class USER_GUIDE_SHOW_INFOS : Table {
  public static USER_GUIDE_SHOW_INFOS GetRootAsUSER_GUIDE_SHOW_INFOS(ByteBuffer _bb) { return GetRootAsUSER_GUIDE_SHOW_INFOS(_bb, new USER_GUIDE_SHOW_INFOS()); }
  public static USER_GUIDE_SHOW_INFOS GetRootAsUSER_GUIDE_SHOW_INFOS(ByteBuffer _bb, USER_GUIDE_SHOW_INFOS obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public USER_GUIDE_SHOW_INFOS __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public GUIDE_SHOW_INFOS GetGuideShowList(int j) { return GetGuideShowList(new GUIDE_SHOW_INFOS(), j); }
  /// <summary>
  /// Returns null rather than an empty object when the list was never written; checking
  /// GuideShowListLength first avoids that case.
  /// </summary>
  public GUIDE_SHOW_INFOS GetGuideShowList(GUIDE_SHOW_INFOS obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuideShowListLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<USER_GUIDE_SHOW_INFOS> CreateUSER_GUIDE_SHOW_INFOS(FlatBufferBuilder builder,
      VectorOffset GuideShowListOffset = default(VectorOffset)) {
    builder.StartObject(1);
    USER_GUIDE_SHOW_INFOS.AddGuideShowList(builder, GuideShowListOffset);
    return USER_GUIDE_SHOW_INFOS.EndUSER_GUIDE_SHOW_INFOS(builder);
  }

  public static void StartUSER_GUIDE_SHOW_INFOS(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuideShowList(FlatBufferBuilder builder, VectorOffset GuideShowListOffset) { builder.AddOffset(0, GuideShowListOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed in reverse so that data[0] reads back as element 0.
  /// </summary>
  public static VectorOffset CreateGuideShowListVector(FlatBufferBuilder builder, Offset<GUIDE_SHOW_INFOS>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuideShowListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<USER_GUIDE_SHOW_INFOS> EndUSER_GUIDE_SHOW_INFOS(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<USER_GUIDE_SHOW_INFOS>(o);
  }
};
}
