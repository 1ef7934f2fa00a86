// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A read-only view over a two-slot table: an 8-byte MailID at index 0 and a vector of ITEM tables
/// at index 1.
/// </summary>
public sealed class MAIL_ITEM : Table {
  public static MAIL_ITEM GetRootAsMAIL_ITEM(ByteBuffer _bb) { return GetRootAsMAIL_ITEM(_bb, new MAIL_ITEM()); }
  /// <summary>
  /// Adds the root offset stored at Position to Position to find the table. It needs a buffer
  /// finished with a MAIL_ITEM as root.
  /// </summary>
  public static MAIL_ITEM GetRootAsMAIL_ITEM(ByteBuffer _bb, MAIL_ITEM obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_ITEM __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long MailID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Returns 0 when the Items vector is absent.
  /// </summary>
  public int ItemsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public ITEM GetItems(int j) { return GetItems(new ITEM(), j); }
  /// <summary>
  /// Element j is a 4-byte offset at start + j × 4, followed through __indirect to an ITEM table. j
  /// must be below ItemsLength, and the result is null when the vector is absent.
  /// </summary>
  public ITEM GetItems(ITEM obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// The Items vector must already be built, because the builder refuses to start a vector while
  /// this object is open. MailID, the 8-byte field, is added before the 4-byte offset.
  /// </summary>
  public static Offset<MAIL_ITEM> CreateMAIL_ITEM(FlatBufferBuilder builder,
      long MailID = 0,
      VectorOffset ItemsOffset = default(VectorOffset)) {
    builder.StartObject(2);
    MAIL_ITEM.AddMailID(builder, MailID);
    MAIL_ITEM.AddItems(builder, ItemsOffset);
    return MAIL_ITEM.EndMAIL_ITEM(builder);
  }

  public static void StartMAIL_ITEM(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddMailID(FlatBufferBuilder builder, long MailID) { builder.AddLong(0, MailID, 0); }
  public static void AddItems(FlatBufferBuilder builder, VectorOffset ItemsOffset) { builder.AddOffset(1, ItemsOffset.Value, 0); }
  /// <summary>
  /// Each entry must be a finished ITEM offset. They are pushed last-first, so data[0] becomes
  /// element 0.
  /// </summary>
  public static VectorOffset CreateItemsVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartItemsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Closes the object and returns its offset for a parent or for builder.Finish.
  /// </summary>
  public static Offset<MAIL_ITEM> EndMAIL_ITEM(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_ITEM>(o);
  }
};


}
