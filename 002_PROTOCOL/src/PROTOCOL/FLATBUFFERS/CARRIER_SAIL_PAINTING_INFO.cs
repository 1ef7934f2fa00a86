// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table of eight fixed-size scalar fields: two longs, three bytes, a ushort and two
/// uints. Readers call GetRootAs to place an instance at a table inside a ByteBuffer, and each
/// property then reads its slot through the table's vtable. Writers call Create in one step, or
/// Start, then any Add calls, then End, with no other object started between Start and End. End
/// returns a typed offset that a parent table or the builder's Finish can use.
/// </summary>
public sealed class CARRIER_SAIL_PAINTING_INFO : Table {
  public static CARRIER_SAIL_PAINTING_INFO GetRootAsCARRIER_SAIL_PAINTING_INFO(ByteBuffer _bb) { return GetRootAsCARRIER_SAIL_PAINTING_INFO(_bb, new CARRIER_SAIL_PAINTING_INFO()); }
  /// <summary>
  /// The root table's position is the int32 stored at the buffer's current Position, added to that
  /// Position. This overload initialises the object passed in and returns it, so a caller can reuse
  /// one instance across reads.
  /// </summary>
  public static CARRIER_SAIL_PAINTING_INFO GetRootAsCARRIER_SAIL_PAINTING_INFO(ByteBuffer _bb, CARRIER_SAIL_PAINTING_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CARRIER_SAIL_PAINTING_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset takes the vtable slot, which is 4 plus 2 times the field index (field 0 gives 4,
  /// field 7 gives 18). It returns 0 when the table has no such field, so the getter falls back to
  /// 0.
  /// </summary>
  public long I64CarrierID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte CarrierType { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte CarrierPattern { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte CarrierMask { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long CarrierID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ushort CMask { get { int o = __offset(14); return o != 0 ? bb.GetUshort(o + bb_pos) : (ushort)0; } }
  public uint CPattern { get { int o = __offset(16); return o != 0 ? bb.GetUint(o + bb_pos) : (uint)0; } }
  public uint CType { get { int o = __offset(18); return o != 0 ? bb.GetUint(o + bb_pos) : (uint)0; } }

  public static Offset<CARRIER_SAIL_PAINTING_INFO> CreateCARRIER_SAIL_PAINTING_INFO(FlatBufferBuilder builder,
      long I64CarrierID = 0,
      byte CarrierType = 0,
      byte CarrierPattern = 0,
      byte CarrierMask = 0,
      long CarrierID = 0,
      ushort CMask = 0,
      uint CPattern = 0,
      uint CType = 0) {
    // Fields are added largest first (longs, then uints, the ushort, then bytes) so the builder
    // needs less alignment padding. Each field's vtable slot comes from its index, not from the
    // order it is added, so reordering these calls never changes how the table is read.
    builder.StartObject(8);
    CARRIER_SAIL_PAINTING_INFO.AddCarrierID(builder, CarrierID);
    CARRIER_SAIL_PAINTING_INFO.AddI64CarrierID(builder, I64CarrierID);
    CARRIER_SAIL_PAINTING_INFO.AddCType(builder, CType);
    CARRIER_SAIL_PAINTING_INFO.AddCPattern(builder, CPattern);
    CARRIER_SAIL_PAINTING_INFO.AddCMask(builder, CMask);
    CARRIER_SAIL_PAINTING_INFO.AddCarrierMask(builder, CarrierMask);
    CARRIER_SAIL_PAINTING_INFO.AddCarrierPattern(builder, CarrierPattern);
    CARRIER_SAIL_PAINTING_INFO.AddCarrierType(builder, CarrierType);
    return CARRIER_SAIL_PAINTING_INFO.EndCARRIER_SAIL_PAINTING_INFO(builder);
  }

  public static void StartCARRIER_SAIL_PAINTING_INFO(FlatBufferBuilder builder) { builder.StartObject(8); }
  /// <summary>
  /// The third argument is the default value: the builder skips a value equal to 0 unless its
  /// ForceDefaults is set. The getter then reads the missing field back as 0, so 0 and absent look
  /// the same to a reader.
  /// </summary>
  public static void AddI64CarrierID(FlatBufferBuilder builder, long I64CarrierID) { builder.AddLong(0, I64CarrierID, 0); }
  public static void AddCarrierType(FlatBufferBuilder builder, byte CarrierType) { builder.AddByte(1, CarrierType, 0); }
  public static void AddCarrierPattern(FlatBufferBuilder builder, byte CarrierPattern) { builder.AddByte(2, CarrierPattern, 0); }
  public static void AddCarrierMask(FlatBufferBuilder builder, byte CarrierMask) { builder.AddByte(3, CarrierMask, 0); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(4, CarrierID, 0); }
  public static void AddCMask(FlatBufferBuilder builder, ushort CMask) { builder.AddUshort(5, CMask, 0); }
  public static void AddCPattern(FlatBufferBuilder builder, uint CPattern) { builder.AddUint(6, CPattern, 0); }
  public static void AddCType(FlatBufferBuilder builder, uint CType) { builder.AddUint(7, CType, 0); }
  public static Offset<CARRIER_SAIL_PAINTING_INFO> EndCARRIER_SAIL_PAINTING_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CARRIER_SAIL_PAINTING_INFO>(o);
  }
};


}
