// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads one ranking entry that has three byte vectors and five scalars. Its static helpers write
/// the same slots with a FlatBufferBuilder.
/// </summary>
public sealed class RANKERINFO : Table {
  public static RANKERINFO GetRootAsRANKERINFO(ByteBuffer _bb) { return GetRootAsRANKERINFO(_bb, new RANKERINFO()); }
  public static RANKERINFO GetRootAsRANKERINFO(ByteBuffer _bb, RANKERINFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RANKERINFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Name, NickName and ProfilePath are byte vectors read at a one-byte stride. Each Length is 0
  /// when its field is absent. This code applies no text encoding; the caller converts the bytes.
  /// </summary>
  public int NameLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetName(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns the name bytes as one segment over the buffer, or null when the field was not written.
  /// </summary>
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(4); }
  public int NickNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetNickName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetNickNameBytes() { return __vector_as_arraysegment(6); }
  public int ProfilePathLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetProfilePath(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(8); }
  /// <summary>
  /// The scalar fields start at field 3, whose slot is 4 + 2 × 3 = 10. Absent fields read as 0.
  /// </summary>
  public long GuildID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Reads two bytes at the field position. The short fields sit after the wider ones because the
  /// builder adds them last.
  /// </summary>
  public short MainImage { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Point { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short SubImage { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long UserID { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// The three vectors must be finished before this call starts the table. A default VectorOffset
  /// leaves its field out.
  /// </summary>
  public static Offset<RANKERINFO> CreateRANKERINFO(FlatBufferBuilder builder,
      VectorOffset NameOffset = default(VectorOffset),
      VectorOffset NickNameOffset = default(VectorOffset),
      VectorOffset ProfilePathOffset = default(VectorOffset),
      long GuildID = 0,
      short MainImage = 0,
      long Point = 0,
      short SubImage = 0,
      long UserID = 0) {
    builder.StartObject(8);
    // The three longs are added first, then the three 4-byte vector offsets, then the two shorts.
    // Narrowing the alignment step by step keeps padding down, and the slot indices still decide
    // where readers look.
    RANKERINFO.AddUserID(builder, UserID);
    RANKERINFO.AddPoint(builder, Point);
    RANKERINFO.AddGuildID(builder, GuildID);
    RANKERINFO.AddProfilePath(builder, ProfilePathOffset);
    RANKERINFO.AddNickName(builder, NickNameOffset);
    RANKERINFO.AddName(builder, NameOffset);
    RANKERINFO.AddSubImage(builder, SubImage);
    RANKERINFO.AddMainImage(builder, MainImage);
    return RANKERINFO.EndRANKERINFO(builder);
  }

  public static void StartRANKERINFO(FlatBufferBuilder builder) { builder.StartObject(8); }
  /// <summary>
  /// Slot 0 pairs with reader offset 4. Value 0 from a default VectorOffset equals the default, so
  /// nothing is written.
  /// </summary>
  public static void AddName(FlatBufferBuilder builder, VectorOffset NameOffset) { builder.AddOffset(0, NameOffset.Value, 0); }
  public static void AddNickName(FlatBufferBuilder builder, VectorOffset NickNameOffset) { builder.AddOffset(1, NickNameOffset.Value, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(2, ProfilePathOffset.Value, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(3, GuildID, 0); }
  public static void AddMainImage(FlatBufferBuilder builder, short MainImage) { builder.AddShort(4, MainImage, 0); }
  public static void AddPoint(FlatBufferBuilder builder, long Point) { builder.AddLong(5, Point, 0); }
  public static void AddSubImage(FlatBufferBuilder builder, short SubImage) { builder.AddShort(6, SubImage, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(7, UserID, 0); }
  /// <summary>
  /// Bytes are pushed from the last one to the first because the builder grows backward. The vector
  /// then reads in the same order as data.
  /// </summary>
  public static VectorOffset CreateNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Add numElems bytes in reverse and call EndVector before StartRANKERINFO, because vectors
  /// cannot be built inside an open table.
  /// </summary>
  public static void StartNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<RANKERINFO> EndRANKERINFO(FlatBufferBuilder builder) {
    // Closes the slots opened by StartObject(8) and returns the new table's offset for a parent
    // field or for Finish.
    int o = builder.EndObject();
    return new Offset<RANKERINFO>(o);
  }
};


}
