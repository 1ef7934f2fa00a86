// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A request holding the int MonsterFindType, an int vector Kind and the short Level. The Kind
/// vector must be built with CreateKindVector or StartKindVector before this table is started, then
/// linked through its offset.
/// </summary>
public sealed class GS_FIELD_OBJECT_FIND_REQ : Table {
  public static GS_FIELD_OBJECT_FIND_REQ GetRootAsGS_FIELD_OBJECT_FIND_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_OBJECT_FIND_REQ(_bb, new GS_FIELD_OBJECT_FIND_REQ()); }
  public static GS_FIELD_OBJECT_FIND_REQ GetRootAsGS_FIELD_OBJECT_FIND_REQ(ByteBuffer _bb, GS_FIELD_OBJECT_FIND_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_OBJECT_FIND_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MonsterFindType { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// KindLength reads the element count stored just before the vector data, and returns 0 when no
  /// vector was attached.
  /// </summary>
  public int KindLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Follows the stored offset to the vector data and steps 4 bytes per element, so j = 2 reads
  /// bytes 8 to 11 of the data. Callers keep j below KindLength.
  /// </summary>
  public int GetKind(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns the vector's raw bytes, four per element in little-endian order, or null when Kind is
  /// absent.
  /// </summary>
  public ArraySegment<byte>? GetKindBytes() { return __vector_as_arraysegment(6); }
  public short Level { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_FIELD_OBJECT_FIND_REQ> CreateGS_FIELD_OBJECT_FIND_REQ(FlatBufferBuilder builder,
      int MonsterFindType = 0,
      VectorOffset KindOffset = default(VectorOffset),
      short Level = 0) {
    builder.StartObject(3);
    // The Kind offset and MonsterFindType are both 4 bytes and go in before the 2-byte Level, so
    // Level's padding comes last.
    GS_FIELD_OBJECT_FIND_REQ.AddKind(builder, KindOffset);
    GS_FIELD_OBJECT_FIND_REQ.AddMonsterFindType(builder, MonsterFindType);
    GS_FIELD_OBJECT_FIND_REQ.AddLevel(builder, Level);
    return GS_FIELD_OBJECT_FIND_REQ.EndGS_FIELD_OBJECT_FIND_REQ(builder);
  }

  public static void StartGS_FIELD_OBJECT_FIND_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddMonsterFindType(FlatBufferBuilder builder, int MonsterFindType) { builder.AddInt(0, MonsterFindType, 0); }
  public static void AddKind(FlatBufferBuilder builder, VectorOffset KindOffset) { builder.AddOffset(1, KindOffset.Value, 0); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(2, Level, 0); }
  /// <summary>
  /// The builder writes back to front, so elements are added from the last index down, leaving
  /// data[0] first in the finished vector. An empty array gives a zero-length vector, not an absent
  /// field.
  /// </summary>
  public static VectorOffset CreateKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_FIELD_OBJECT_FIND_REQ> EndGS_FIELD_OBJECT_FIND_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_OBJECT_FIND_REQ>(o);
  }
};


}
