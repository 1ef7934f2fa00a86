// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries seven fields for a set request: four ints, a byte-vector Name, a long Gold and an int
/// Num. Readers pull each value from the wrapped buffer on demand, and absent fields read as zero
/// or null. Writers must build the Name vector before starting the table, then add the fields and
/// end it, as the Create helper does.
/// </summary>
public sealed class GS_LORD_BASE_SET_REQ : Table {
  public static GS_LORD_BASE_SET_REQ GetRootAsGS_LORD_BASE_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_LORD_BASE_SET_REQ(_bb, new GS_LORD_BASE_SET_REQ()); }
  public static GS_LORD_BASE_SET_REQ GetRootAsGS_LORD_BASE_SET_REQ(ByteBuffer _bb, GS_LORD_BASE_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_BASE_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Price { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value2 { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ImageIndex { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int NameLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Reads one raw byte of Name at index j, found through the field's stored offset to the vector
  /// start. j is expected in the range 0 to NameLength - 1.
  /// </summary>
  public byte GetName(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns the Name bytes as a segment over the shared buffer, or null when the field is absent.
  /// Turning them into text is left to the caller.
  /// </summary>
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(12); }
  public long Gold { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Num { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_LORD_BASE_SET_REQ> CreateGS_LORD_BASE_SET_REQ(FlatBufferBuilder builder,
      int Price = 0,
      int Kind = 0,
      int Value2 = 0,
      int ImageIndex = 0,
      VectorOffset NameOffset = default(VectorOffset),
      long Gold = 0,
      int Num = 0) {
    // Fields go in largest first: the long Gold, then the four-byte values and the Name offset,
    // which lets the builder pack them with less alignment padding. The slot number passed in each
    // Add, not this order, decides where a reader finds the field.
    builder.StartObject(7);
    GS_LORD_BASE_SET_REQ.AddGold(builder, Gold);
    GS_LORD_BASE_SET_REQ.AddNum(builder, Num);
    GS_LORD_BASE_SET_REQ.AddName(builder, NameOffset);
    GS_LORD_BASE_SET_REQ.AddImageIndex(builder, ImageIndex);
    GS_LORD_BASE_SET_REQ.AddValue2(builder, Value2);
    GS_LORD_BASE_SET_REQ.AddKind(builder, Kind);
    GS_LORD_BASE_SET_REQ.AddPrice(builder, Price);
    return GS_LORD_BASE_SET_REQ.EndGS_LORD_BASE_SET_REQ(builder);
  }

  public static void StartGS_LORD_BASE_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(7); }
  /// <summary>
  /// Passing 0 as the default means a Price of 0 is left out of the buffer, and the reader's
  /// fallback turns it back into 0.
  /// </summary>
  public static void AddPrice(FlatBufferBuilder builder, int Price) { builder.AddInt(0, Price, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddValue2(FlatBufferBuilder builder, int Value2) { builder.AddInt(2, Value2, 0); }
  public static void AddImageIndex(FlatBufferBuilder builder, int ImageIndex) { builder.AddInt(3, ImageIndex, 0); }
  /// <summary>
  /// NameOffset must come from CreateNameVector, or from StartNameVector plus EndVector, on the
  /// same builder before StartObject, because the builder can't start a vector while a table is
  /// open.
  /// </summary>
  public static void AddName(FlatBufferBuilder builder, VectorOffset NameOffset) { builder.AddOffset(4, NameOffset.Value, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(5, Gold, 0); }
  public static void AddNum(FlatBufferBuilder builder, int Num) { builder.AddInt(6, Num, 0); }
  /// <summary>
  /// The builder writes back to front, so bytes are pushed from last to first. For {5,6,7} it adds
  /// 7, 6, 5, and a reader sees 5, 6, 7.
  /// </summary>
  public static VectorOffset CreateNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_LORD_BASE_SET_REQ> EndGS_LORD_BASE_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_BASE_SET_REQ>(o);
  }
};


}
