/*
 * Reads and builds a FlatBuffers table pairing a short Type with two UnitInfo sub-tables,
 * Territory and Carrier. Each sub-table getter follows a stored offset to a view inside the same
 * buffer and returns null when that field was not written. To build, create both UnitInfo tables
 * first, then call CreatePrevOrganInfo or the Start, Add and End methods.
 */
using System;
using FlatBuffers;

namespace Datas
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class PrevOrganInfo : Table {
  public PrevOrganInfo() { }
  public static PrevOrganInfo GetRootAsPrevOrganInfo(ByteBuffer _bb) { return GetRootAsPrevOrganInfo(_bb, new PrevOrganInfo()); }
  public static PrevOrganInfo GetRootAsPrevOrganInfo(ByteBuffer _bb, PrevOrganInfo obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PrevOrganInfo __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short Type { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Allocates a new UnitInfo on every access; call GetTerritory with a reused instance to avoid
  /// that in loops.
  /// </summary>
  public UnitInfo Territory { get { return GetTerritory(new UnitInfo()); } }
  public UnitInfo GetTerritory(UnitInfo obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public UnitInfo Carrier { get { return GetCarrier(new UnitInfo()); } }
  public UnitInfo GetCarrier(UnitInfo obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<PrevOrganInfo> CreatePrevOrganInfo(FlatBufferBuilder builder,
      short Type = 0,
      Offset<UnitInfo> TerritoryOffset = default(Offset<UnitInfo>),
      Offset<UnitInfo> CarrierOffset = default(Offset<UnitInfo>)) {
    builder.StartObject(3);
    // The two 4-byte offsets are added before the 2-byte short so that the larger fields come
    // first in the table.
    AddCarrier(builder, CarrierOffset);
    AddTerritory(builder, TerritoryOffset);
    AddType(builder, Type);
    return EndPrevOrganInfo(builder);
  }

  public static void StartPrevOrganInfo(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddType(FlatBufferBuilder builder, short Type) { builder.AddShort(0, Type, 0); }
  public static void AddTerritory(FlatBufferBuilder builder, Offset<UnitInfo> TerritoryOffset) { builder.AddOffset(1, TerritoryOffset.Value, 0); }
  public static void AddCarrier(FlatBufferBuilder builder, Offset<UnitInfo> CarrierOffset) { builder.AddOffset(2, CarrierOffset.Value, 0); }
  public static Offset<PrevOrganInfo> EndPrevOrganInfo(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PrevOrganInfo>(o);
  }
};


}
