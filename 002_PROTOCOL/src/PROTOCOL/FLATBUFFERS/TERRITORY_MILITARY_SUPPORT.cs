/*
 * Reads and writes one territory military-support record as a FlatBuffers table with nine slots.
 * The slots hold an instance ID, an image ID, a ProfileID byte vector, a nested ASSET table,
 * sender and receiver user IDs, send and receive times, and a one-byte flag. Getters locate each
 * slot at vtable offset 4 + 2 × slot and return 0 when it is missing, except Asset, which returns
 * null. Writing needs the ProfileID vector and the ASSET table to be finished in the builder
 * first. After that, either Create runs once, or Start, the Add methods and End run in that order.
 */
namespace PROTOCOL.FLATBUFFERS
{
  using global::System;
  using global::FlatBuffers;

  public sealed class TERRITORY_MILITARY_SUPPORT : Table {
    public static TERRITORY_MILITARY_SUPPORT GetRootAsTERRITORY_MILITARY_SUPPORT(ByteBuffer _bb) { return GetRootAsTERRITORY_MILITARY_SUPPORT(_bb, new TERRITORY_MILITARY_SUPPORT()); }
    /// <summary>
    /// The root lies at the 32-bit offset read at the buffer's Position plus that Position; reusing
    /// obj avoids a new accessor per read.
    /// </summary>
    public static TERRITORY_MILITARY_SUPPORT GetRootAsTERRITORY_MILITARY_SUPPORT(ByteBuffer _bb, TERRITORY_MILITARY_SUPPORT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    /// <summary>
    /// Sets the position that every getter reads from; it must run first.
    /// </summary>
    public TERRITORY_MILITARY_SUPPORT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public long InstanceID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public short ImageID { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    /// <summary>
    /// Byte j of ProfileID, or 0 when absent; callers keep j below ProfileIDLength, since the index
    /// is not checked here.
    /// </summary>
    public byte GetProfileID(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int ProfileIDLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
    /// <summary>
    /// Null when the ProfileID slot is absent.
    /// </summary>
    public ArraySegment<byte>? GetProfileIDBytes() { return __vector_as_arraysegment(8); }
    /// <summary>
    /// Each read of this property creates a new ASSET accessor; GetAsset with a kept instance
    /// avoids that.
    /// </summary>
    public ASSET Asset { get { return GetAsset(new ASSET()); } }
    /// <summary>
    /// The slot holds an offset rather than a value, so __indirect follows it to the nested table's
    /// start. Null is returned when the slot is missing, not an empty ASSET.
    /// </summary>
    public ASSET GetAsset(ASSET obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
    public long SendUserID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long RecvUserID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long SendTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long RecvTime { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    /// <summary>
    /// One byte, 0 when absent.
    /// </summary>
    public byte IsRecvToday { get { int o = __offset(20); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

    public static Offset<TERRITORY_MILITARY_SUPPORT> CreateTERRITORY_MILITARY_SUPPORT(FlatBufferBuilder builder,
        long InstanceID = 0,
        short ImageID = 0,
        VectorOffset ProfileIDOffset = default(VectorOffset),
        Offset<ASSET> AssetOffset = default(Offset<ASSET>),
        long SendUserID = 0,
        long RecvUserID = 0,
        long SendTime = 0,
        long RecvTime = 0,
        byte IsRecvToday = 0) {
      // The five longs are added first, then the two 4-byte offsets, then the short, then the
      // byte, which keeps padding small. Slot indexes inside the Add methods, not this order,
      // decide what each getter reads.
      builder.StartObject(9);
      TERRITORY_MILITARY_SUPPORT.AddRecvTime(builder, RecvTime);
      TERRITORY_MILITARY_SUPPORT.AddSendTime(builder, SendTime);
      TERRITORY_MILITARY_SUPPORT.AddRecvUserID(builder, RecvUserID);
      TERRITORY_MILITARY_SUPPORT.AddSendUserID(builder, SendUserID);
      TERRITORY_MILITARY_SUPPORT.AddInstanceID(builder, InstanceID);
      // AssetOffset must point to an ASSET table already ended on this builder, as a nested table
      // cannot be written while this one is open.
      TERRITORY_MILITARY_SUPPORT.AddAsset(builder, AssetOffset);
      TERRITORY_MILITARY_SUPPORT.AddProfileID(builder, ProfileIDOffset);
      TERRITORY_MILITARY_SUPPORT.AddImageID(builder, ImageID);
      TERRITORY_MILITARY_SUPPORT.AddIsRecvToday(builder, IsRecvToday);
      return TERRITORY_MILITARY_SUPPORT.EndTERRITORY_MILITARY_SUPPORT(builder);
    }

    /// <summary>
    /// Opens a 9-slot table; close it with EndTERRITORY_MILITARY_SUPPORT before starting anything
    /// else on the builder.
    /// </summary>
    public static void StartTERRITORY_MILITARY_SUPPORT(FlatBufferBuilder builder) { builder.StartObject(9); }
    public static void AddInstanceID(FlatBufferBuilder builder, long InstanceID) { builder.AddLong(0, InstanceID, 0); }
    public static void AddImageID(FlatBufferBuilder builder, short ImageID) { builder.AddShort(1, ImageID, 0); }
    public static void AddProfileID(FlatBufferBuilder builder, VectorOffset ProfileIDOffset) { builder.AddOffset(2, ProfileIDOffset.Value, 0); }
    /// <summary>
    /// Bytes are pushed from last to first because the builder grows toward the front, so {4, 5, 6}
    /// reads back as 4, 5, 6. An empty array still makes a present zero-length vector.
    /// </summary>
    public static VectorOffset CreateProfileIDVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    /// <summary>
    /// The caller adds numElems bytes in reverse order and calls EndVector on the builder for the
    /// offset.
    /// </summary>
    public static void StartProfileIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    /// <summary>
    /// Slot 3 is read back at vtable offset 10 by GetAsset. A default Offset passes the value 0,
    /// which matches the default and is normally left out, so Asset then reads as null.
    /// </summary>
    public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(3, AssetOffset.Value, 0); }
    public static void AddSendUserID(FlatBufferBuilder builder, long SendUserID) { builder.AddLong(4, SendUserID, 0); }
    public static void AddRecvUserID(FlatBufferBuilder builder, long RecvUserID) { builder.AddLong(5, RecvUserID, 0); }
    public static void AddSendTime(FlatBufferBuilder builder, long SendTime) { builder.AddLong(6, SendTime, 0); }
    public static void AddRecvTime(FlatBufferBuilder builder, long RecvTime) { builder.AddLong(7, RecvTime, 0); }
    public static void AddIsRecvToday(FlatBufferBuilder builder, byte IsRecvToday) { builder.AddByte(8, IsRecvToday, 0); }
    public static Offset<TERRITORY_MILITARY_SUPPORT> EndTERRITORY_MILITARY_SUPPORT(FlatBufferBuilder builder) {
      // EndObject writes the vtable and returns the offset a parent table or Finish uses for this
      // record.
      int o = builder.EndObject();
      return new Offset<TERRITORY_MILITARY_SUPPORT>(o);
    }
  };


}
