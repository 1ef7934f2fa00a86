/*
 * Reads and builds a FlatBuffers table with three vectors: two of 64-bit ids and one of IntPair
 * structs. Every accessor checks its vtable slot and yields 0, null or a length of 0 when that
 * vector was not written. To build, create the vectors first, then call CreateUnitInfo or the
 * Start, Add and End methods; PrevOrganInfo stores the resulting offset as Territory or Carrier.
 */
using System;
using FlatBuffers;

namespace Datas
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class UnitInfo : Table {
  public UnitInfo() { }
  public static UnitInfo GetRootAsUnitInfo(ByteBuffer _bb) { return GetRootAsUnitInfo(_bb, new UnitInfo()); }
  public static UnitInfo GetRootAsUnitInfo(ByteBuffer _bb, UnitInfo obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public UnitInfo __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }
  /// <summary>
  /// Longs sit inline 8 bytes apart, so j = 2 reads at vector start + 16. Returns 0 when the vector
  /// is absent, which looks the same as a stored 0, so check ShipIDsLength first.
  /// </summary>
  public long GetShipIDs(int j) { int o = __offset(4); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int ShipIDsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the vector's raw little-endian bytes, 8 per id, or null when absent.
  /// </summary>
  public ArraySegment<byte>? GetShipIDsBytes() { return __vector_as_arraysegment(4); }
  public long GetMSquadronIDs(int j) { int o = __offset(6); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int MSquadronIDsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetMSquadronIDsBytes() { return __vector_as_arraysegment(6); }
  public IntPair GetMArmys(int j) { return GetMArmys(new IntPair(), j); }
  /// <summary>
  /// Struct elements are inline at j*8 with no offset to follow; j is not bounds-checked.
  /// </summary>
  public IntPair GetMArmys(IntPair obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int MArmysLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<UnitInfo> CreateUnitInfo(FlatBufferBuilder builder,
      VectorOffset ShipIDsOffset = default(VectorOffset),
      VectorOffset mSquadronIDsOffset = default(VectorOffset),
      VectorOffset mArmysOffset = default(VectorOffset)) {
    builder.StartObject(3);
    AddMArmys(builder, mArmysOffset);
    AddMSquadronIDs(builder, mSquadronIDsOffset);
    AddShipIDs(builder, ShipIDsOffset);
    return EndUnitInfo(builder);
  }

  public static void StartUnitInfo(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddShipIDs(FlatBufferBuilder builder, VectorOffset ShipIDsOffset) { builder.AddOffset(0, ShipIDsOffset.Value, 0); }
  /// <summary>
  /// Element size and alignment are both 8 for longs, and values are added last to first so reads
  /// see the order of data.
  /// </summary>
  public static VectorOffset CreateShipIDsVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartShipIDsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddMSquadronIDs(FlatBufferBuilder builder, VectorOffset mSquadronIDsOffset) { builder.AddOffset(1, mSquadronIDsOffset.Value, 0); }
  public static VectorOffset CreateMSquadronIDsVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartMSquadronIDsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddMArmys(FlatBufferBuilder builder, VectorOffset mArmysOffset) { builder.AddOffset(2, mArmysOffset.Value, 0); }
  /// <summary>
  /// Elements are 8 bytes aligned to 4, unlike the id vectors. With no array helper, write the
  /// IntPair structs last to first after this call and end the vector on the builder.
  /// </summary>
  public static void StartMArmysVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static Offset<UnitInfo> EndUnitInfo(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<UnitInfo>(o);
  }
};


}
