/*
 * Reads and writes a two-slot FlatBuffers table holding two ints, MissileKind in slot 0 and
 * MissileCount in slot 1. Each is read at vtable offset 4 + 2 × slot and comes back as 0 when
 * absent.
 */
namespace PROTOCOL.FLATBUFFERS
{
  using global::System;
  using global::FlatBuffers;

  public sealed class MISSILE : Table {
    public static MISSILE GetRootAsMISSILE(ByteBuffer _bb) { return GetRootAsMISSILE(_bb, new MISSILE()); }
    /// <summary>
    /// The table begins at the 32-bit offset stored at the buffer's Position plus that Position.
    /// </summary>
    public static MISSILE GetRootAsMISSILE(ByteBuffer _bb, MISSILE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public MISSILE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MissileKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MissileCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<MISSILE> CreateMISSILE(FlatBufferBuilder builder,
      int MissileKind = 0,
      int MissileCount = 0) {
    // Both fields are 4 bytes wide, so the order of the two Add calls does not change the layout.
    builder.StartObject(2);
    MISSILE.AddMissileCount(builder, MissileCount);
    MISSILE.AddMissileKind(builder, MissileKind);
    return MISSILE.EndMISSILE(builder);
  }

  /// <summary>
  /// Open with this, add either field, then call EndMISSILE before starting another object.
  /// </summary>
  public static void StartMISSILE(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddMissileKind(FlatBufferBuilder builder, int MissileKind) { builder.AddInt(0, MissileKind, 0); }
  public static void AddMissileCount(FlatBufferBuilder builder, int MissileCount) { builder.AddInt(1, MissileCount, 0); }
  public static Offset<MISSILE> EndMISSILE(FlatBufferBuilder builder) {
    // The returned offset is what a parent table stores to refer to this entry.
    int o = builder.EndObject();
    return new Offset<MISSILE>(o);
  }
  };


}
