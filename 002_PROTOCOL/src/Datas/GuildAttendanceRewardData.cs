// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table holding an int AttendanceCheck and two int vectors, ItemCount and ItemKind.
/// Writers must create both vectors before the table is opened, then either pass them to
/// CreateGuildAttendanceRewardData or use StartGuildAttendanceRewardData, the Add methods and
/// EndGuildAttendanceRewardData. Readers get each vector's length, single elements by index, or the
/// raw bytes. Nothing in this code ties the lengths of the two vectors together.
/// </summary>
public sealed class GuildAttendanceRewardData : Table {
  public static GuildAttendanceRewardData GetRootAsGuildAttendanceRewardData(ByteBuffer _bb) { return GetRootAsGuildAttendanceRewardData(_bb, new GuildAttendanceRewardData()); }
  public static GuildAttendanceRewardData GetRootAsGuildAttendanceRewardData(ByteBuffer _bb, GuildAttendanceRewardData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildAttendanceRewardData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int AttendanceCheck { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Returns 0 for a missing ItemCount vector as well as an empty one.
  /// </summary>
  public int ItemCountLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The elements are scalars, so the int is read straight from vector start plus j * 4 with no
  /// __indirect. The method returns 0 when the vector is absent. Callers keep j below
  /// ItemCountLength.
  /// </summary>
  public int GetItemCount(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Exposes ItemCount's elements as raw bytes, four little-endian bytes per int, or null when the
  /// field is absent.
  /// </summary>
  public ArraySegment<byte>? GetItemCountBytes() { return __vector_as_arraysegment(6); }
  public int ItemKindLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Read the same way as GetItemCount, from its own slot 8.
  /// </summary>
  public int GetItemKind(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns null when ItemKind was never written.
  /// </summary>
  public ArraySegment<byte>? GetItemKindBytes() { return __vector_as_arraysegment(8); }

  public static Offset<GuildAttendanceRewardData> CreateGuildAttendanceRewardData(FlatBufferBuilder builder,
      int attendanceCheck = 0,
      VectorOffset itemCountOffset = default(VectorOffset),
      VectorOffset itemKindOffset = default(VectorOffset)) {
    // All three fields are 4 bytes wide, so they are added from the highest slot to the lowest
    // with no alignment concern.
    builder.StartObject(3);
    // Only the vector offsets are stored here. The vectors themselves must already have been
    // built, because the builder cannot start a vector while a table is open.
    GuildAttendanceRewardData.AddItemKind(builder, itemKindOffset);
    GuildAttendanceRewardData.AddItemCount(builder, itemCountOffset);
    GuildAttendanceRewardData.AddAttendanceCheck(builder, attendanceCheck);
    return GuildAttendanceRewardData.EndGuildAttendanceRewardData(builder);
  }

  public static void StartGuildAttendanceRewardData(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddAttendanceCheck(FlatBufferBuilder builder, int attendanceCheck) { builder.AddInt(0, attendanceCheck, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, VectorOffset itemCountOffset) { builder.AddOffset(1, itemCountOffset.Value, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, VectorOffset itemKindOffset) { builder.AddOffset(2, itemKindOffset.Value, 0); }
  /// <summary>
  /// The ints are pushed from last to first because the builder prepends, so data[0] reads back at
  /// index 0.
  /// </summary>
  public static VectorOffset CreateItemCountVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// For a manual build, the caller adds numElems ints in reverse order and then ends the vector on
  /// the builder before StartGuildAttendanceRewardData.
  /// </summary>
  public static void StartItemCountVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuildAttendanceRewardData> EndGuildAttendanceRewardData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildAttendanceRewardData>(o);
  }
};


}
