// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds a level-up acknowledgement with two int vectors, AddItemKind and AddItemCount, plus Exp,
/// Level, Result, UseCount and UseItemKind. Both vectors must be created on the builder before
/// StartObject. Create then adds the scalars and vector offsets and End closes the table, and
/// FinishGS_LORD_LEVELUP_ACKBuffer marks it as root for GetRootAs. Nothing in the table ties the
/// two vectors' lengths together, so readers query each length on its own.
/// </summary>
public sealed class GS_LORD_LEVELUP_ACK : Table {
  public static GS_LORD_LEVELUP_ACK GetRootAsGS_LORD_LEVELUP_ACK(ByteBuffer _bb) { return GetRootAsGS_LORD_LEVELUP_ACK(_bb, new GS_LORD_LEVELUP_ACK()); }
  public static GS_LORD_LEVELUP_ACK GetRootAsGS_LORD_LEVELUP_ACK(ByteBuffer _bb, GS_LORD_LEVELUP_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_LEVELUP_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int AddItemKindLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each element is four bytes, so element j is read j*4 bytes past the vector start; j=2 reads
  /// bytes 8 through 11 of the vector data. j is expected below AddItemKindLength, and 0 is
  /// returned when the vector is absent.
  /// </summary>
  public int GetAddItemKind(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns the whole vector as raw little-endian bytes, four per element, or null if absent, so a
  /// caller decoding them steps by four.
  /// </summary>
  public ArraySegment<byte>? GetAddItemKindBytes() { return __vector_as_arraysegment(4); }
  public int Exp { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AddItemCountLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public int GetAddItemCount(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Same layout as the AddItemKind bytes: four little-endian bytes per count, or null when
  /// AddItemCount was never written.
  /// </summary>
  public ArraySegment<byte>? GetAddItemCountBytes() { return __vector_as_arraysegment(8); }
  public short Level { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Result { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UseCount { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UseItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_LORD_LEVELUP_ACK> CreateGS_LORD_LEVELUP_ACK(FlatBufferBuilder builder,
      VectorOffset AddItemKindOffset = default(VectorOffset),
      int Exp = 0,
      VectorOffset AddItemCountOffset = default(VectorOffset),
      short Level = 0,
      int Result = 0,
      int UseCount = 0,
      int UseItemKind = 0) {
    // The call order here differs from the slot order. Because each Add names its own slot, the
    // order only affects how the builder pads the table, not where readers look.
    builder.StartObject(7);
    GS_LORD_LEVELUP_ACK.AddUseItemKind(builder, UseItemKind);
    GS_LORD_LEVELUP_ACK.AddUseCount(builder, UseCount);
    GS_LORD_LEVELUP_ACK.AddResult(builder, Result);
    GS_LORD_LEVELUP_ACK.AddLevel(builder, Level);
    GS_LORD_LEVELUP_ACK.AddAddItemCount(builder, AddItemCountOffset);
    GS_LORD_LEVELUP_ACK.AddExp(builder, Exp);
    GS_LORD_LEVELUP_ACK.AddAddItemKind(builder, AddItemKindOffset);
    return GS_LORD_LEVELUP_ACK.EndGS_LORD_LEVELUP_ACK(builder);
  }

  public static void StartGS_LORD_LEVELUP_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddAddItemKind(FlatBufferBuilder builder, VectorOffset AddItemKindOffset) { builder.AddOffset(0, AddItemKindOffset.Value, 0); }
  public static void AddExp(FlatBufferBuilder builder, int Exp) { builder.AddInt(1, Exp, 0); }
  public static void AddAddItemCount(FlatBufferBuilder builder, VectorOffset AddItemCountOffset) { builder.AddOffset(2, AddItemCountOffset.Value, 0); }
  /// <summary>
  /// Level occupies slot 3 as a two-byte short, which is why the reader uses GetShort at vtable
  /// offset 10 = 4 + 2*3.
  /// </summary>
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(3, Level, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(4, Result, 0); }
  public static void AddUseCount(FlatBufferBuilder builder, int UseCount) { builder.AddInt(5, UseCount, 0); }
  public static void AddUseItemKind(FlatBufferBuilder builder, int UseItemKind) { builder.AddInt(6, UseItemKind, 0); }
  /// <summary>
  /// Pushes ints from last to first because the builder fills backward. {10,20,30} is added as 30,
  /// 20, 10, and GetAddItemKind reads 10, 20, 30 for j = 0, 1, 2.
  /// </summary>
  public static VectorOffset CreateAddItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartAddItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateAddItemCountVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartAddItemCountVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_LORD_LEVELUP_ACK> EndGS_LORD_LEVELUP_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_LEVELUP_ACK>(o);
  }
  /// <summary>
  /// Records the table as the buffer root, and GetRootAs reads that root offset back.
  /// </summary>
  public static void FinishGS_LORD_LEVELUP_ACKBuffer(FlatBufferBuilder builder, Offset<GS_LORD_LEVELUP_ACK> offset) { builder.Finish(offset.Value); }
};


}
