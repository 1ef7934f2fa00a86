/*
 * Maps a FlatBuffers table with a 64-bit UID, several 32-bit kind and durability counts, and a
 * vector of MAIL_UNIT child tables. Scalars are read in place through vtable slots, and the Units
 * vector is reached by index through GetUnits together with UnitsLength. To build one, every
 * MAIL_UNIT and then the Units vector must be finished on the builder before StartMAIL_CARRIER or
 * CreateMAIL_CARRIER is called. This is because the builder holds only one open object at a time,
 * and the table stores just the vector's offset.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class MAIL_CARRIER : Table {
  public static MAIL_CARRIER GetRootAsMAIL_CARRIER(ByteBuffer _bb) { return GetRootAsMAIL_CARRIER(_bb, new MAIL_CARRIER()); }
  public static MAIL_CARRIER GetRootAsMAIL_CARRIER(ByteBuffer _bb, MAIL_CARRIER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_CARRIER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MaxDurability { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OriginDurability { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new MAIL_UNIT on each call. Passing an existing one to the other overload lets a
  /// loop reuse it.
  /// </summary>
  public MAIL_UNIT GetUnits(int j) { return GetUnits(new MAIL_UNIT(), j); }
  /// <summary>
  /// Each element is a 4-byte relative offset: element j sits at __vector(o) + j*4, and __indirect
  /// follows it to the child table. This means j must lie between 0 and UnitsLength - 1. If the
  /// Units field is absent, the result is null.
  /// </summary>
  public MAIL_UNIT GetUnits(MAIL_UNIT obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector was never written, so a loop from 0 to UnitsLength simply runs no
  /// times.
  /// </summary>
  public int UnitsLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public int DamageReductionRatio { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurDurability { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MaxRepairDurability { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<MAIL_CARRIER> CreateMAIL_CARRIER(FlatBufferBuilder builder,
      long UID = 0,
      int Kind = 0,
      int MaxDurability = 0,
      int OriginDurability = 0,
      VectorOffset UnitsOffset = default(VectorOffset),
      int DamageReductionRatio = 0,
      int CurDurability = 0,
      int MaxRepairDurability = 0) {
    // UID is added first because it is the only 8-byte field, which keeps alignment padding low.
    // Units takes only an offset, so its vector must already be finished on this builder.
    builder.StartObject(8);
    MAIL_CARRIER.AddUID(builder, UID);
    MAIL_CARRIER.AddMaxRepairDurability(builder, MaxRepairDurability);
    MAIL_CARRIER.AddCurDurability(builder, CurDurability);
    MAIL_CARRIER.AddDamageReductionRatio(builder, DamageReductionRatio);
    MAIL_CARRIER.AddUnits(builder, UnitsOffset);
    MAIL_CARRIER.AddOriginDurability(builder, OriginDurability);
    MAIL_CARRIER.AddMaxDurability(builder, MaxDurability);
    MAIL_CARRIER.AddKind(builder, Kind);
    return MAIL_CARRIER.EndMAIL_CARRIER(builder);
  }

  public static void StartMAIL_CARRIER(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddMaxDurability(FlatBufferBuilder builder, int MaxDurability) { builder.AddInt(2, MaxDurability, 0); }
  public static void AddOriginDurability(FlatBufferBuilder builder, int OriginDurability) { builder.AddInt(3, OriginDurability, 0); }
  /// <summary>
  /// A default VectorOffset has Value 0, which equals the default given here, so the field is left
  /// out. GetUnits then returns null for every index.
  /// </summary>
  public static void AddUnits(FlatBufferBuilder builder, VectorOffset UnitsOffset) { builder.AddOffset(4, UnitsOffset.Value, 0); }
  /// <summary>
  /// Starts a vector with 4-byte elements, data.Length entries and 4-byte alignment. The builder
  /// writes back to front, so offsets are added from the last element down. With data = [a, b, c],
  /// it adds c, b, a, and readers see a at index 0.
  /// </summary>
  public static VectorOffset CreateUnitsVector(FlatBufferBuilder builder, Offset<MAIL_UNIT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, add each element with builder.AddOffset in reverse order, then call
  /// builder.EndVector. The stored length is numElems, so the number of elements added has to equal
  /// it.
  /// </summary>
  public static void StartUnitsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddDamageReductionRatio(FlatBufferBuilder builder, int DamageReductionRatio) { builder.AddInt(5, DamageReductionRatio, 0); }
  public static void AddCurDurability(FlatBufferBuilder builder, int CurDurability) { builder.AddInt(6, CurDurability, 0); }
  public static void AddMaxRepairDurability(FlatBufferBuilder builder, int MaxRepairDurability) { builder.AddInt(7, MaxRepairDurability, 0); }
  public static Offset<MAIL_CARRIER> EndMAIL_CARRIER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_CARRIER>(o);
  }
};


}
