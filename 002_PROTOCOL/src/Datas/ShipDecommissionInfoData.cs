// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read-only view over one table inside a FlatBuffers buffer. It keeps only the buffer and the
/// table's start position, so every property reads the bytes again on each access. A field that was
/// never written reads as its default: null, 0 or 0.0.
/// </summary>
public sealed class ShipDecommissionInfoData : Table {
  public static ShipDecommissionInfoData GetRootAsShipDecommissionInfoData(ByteBuffer _bb) { return GetRootAsShipDecommissionInfoData(_bb, new ShipDecommissionInfoData()); }
  /// <summary>
  /// At Position the buffer holds a 4-byte offset to the root table, counted from Position. For
  /// example, with Position 0 and a stored value of 12, __init points the view at byte 12.
  /// </summary>
  public static ShipDecommissionInfoData GetRootAsShipDecommissionInfoData(ByteBuffer _bb, ShipDecommissionInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShipDecommissionInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) looks up the vtable entry for field slot 0, since entry = 4 + 2 × slot. It returns
  /// 0 when the field is absent, which makes a missing string read as null.
  /// </summary>
  public string BuffText { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetBuffTextBytes() { return __vector_as_arraysegment(4); }
  public int BuffUidLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each element is a 4-byte int at vector start + j × 4. j must lie in 0 to BuffUidLength - 1,
  /// and it is not checked against that length.
  /// </summary>
  public int GetBuffUid(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetBuffUidBytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// The builder skips a value equal to its default unless it is set to force defaults, so an
  /// absent Level and a Level of 0 read the same.
  /// </summary>
  public int Level { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long RequirePoint { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ShipKind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Strings and vectors must be created before this call, because the builder cannot start a new
  /// object while a table is open.
  /// </summary>
  public static Offset<ShipDecommissionInfoData> CreateShipDecommissionInfoData(FlatBufferBuilder builder,
      StringOffset buffTextOffset = default(StringOffset),
      VectorOffset buffUidOffset = default(VectorOffset),
      int level = 0,
      long requirePoint = 0,
      int shipKind = 0) {
    builder.StartObject(5);
    // Fields are added largest first (the long, then the ints, then the 4-byte offsets) to keep
    // alignment padding small. The slot number, not the call order, decides where a reader finds
    // each field.
    ShipDecommissionInfoData.AddRequirePoint(builder, requirePoint);
    ShipDecommissionInfoData.AddShipKind(builder, shipKind);
    ShipDecommissionInfoData.AddLevel(builder, level);
    ShipDecommissionInfoData.AddBuffUid(builder, buffUidOffset);
    ShipDecommissionInfoData.AddBuffText(builder, buffTextOffset);
    return ShipDecommissionInfoData.EndShipDecommissionInfoData(builder);
  }

  public static void StartShipDecommissionInfoData(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddBuffText(FlatBufferBuilder builder, StringOffset buffTextOffset) { builder.AddOffset(0, buffTextOffset.Value, 0); }
  public static void AddBuffUid(FlatBufferBuilder builder, VectorOffset buffUidOffset) { builder.AddOffset(1, buffUidOffset.Value, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(2, level, 0); }
  public static void AddRequirePoint(FlatBufferBuilder builder, long requirePoint) { builder.AddLong(3, requirePoint, 0); }
  public static void AddShipKind(FlatBufferBuilder builder, int shipKind) { builder.AddInt(4, shipKind, 0); }
  /// <summary>
  /// The builder writes back to front, so elements are pushed from last to first and come out in
  /// array order. StartVector(4, n, 4) declares 4-byte elements with 4-byte alignment.
  /// </summary>
  public static VectorOffset CreateBuffUidVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller must push exactly numElems ints, last to first, and then call
  /// builder.EndVector() itself.
  /// </summary>
  public static void StartBuffUidVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ShipDecommissionInfoData> EndShipDecommissionInfoData(FlatBufferBuilder builder) {
    // EndObject writes the vtable, or reuses an identical one written earlier, and returns the
    // table's offset for use in a parent vector.
    int o = builder.EndObject();
    return new Offset<ShipDecommissionInfoData>(o);
  }
};


}
