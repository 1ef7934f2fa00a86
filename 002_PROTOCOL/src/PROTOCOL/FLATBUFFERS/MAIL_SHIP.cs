/*
 * Maps a FlatBuffers table holding one MAIL_SHIP_BASE child table and a vector of
 * MAIL_SHIP_UPGRADE tables, both stored as offsets into the same ByteBuffer. Reading follows those
 * offsets on demand. Writing requires the base table and the upgrades vector to be finished on the
 * builder first, because StartMAIL_SHIP opens an object in which only their offsets are recorded.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class MAIL_SHIP : Table {
  public static MAIL_SHIP GetRootAsMAIL_SHIP(ByteBuffer _bb) { return GetRootAsMAIL_SHIP(_bb, new MAIL_SHIP()); }
  public static MAIL_SHIP GetRootAsMAIL_SHIP(ByteBuffer _bb, MAIL_SHIP obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_SHIP __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a new MAIL_SHIP_BASE on every access and yields null when no base was written.
  /// Calling GetBase with a reused object avoids the allocation.
  /// </summary>
  public MAIL_SHIP_BASE Base { get { return GetBase(new MAIL_SHIP_BASE()); } }
  /// <summary>
  /// A single child's offset is stored directly in the field, so __indirect starts from o + bb_pos,
  /// with no vector step in between.
  /// </summary>
  public MAIL_SHIP_BASE GetBase(MAIL_SHIP_BASE obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public MAIL_SHIP_UPGRADE GetUpgrades(int j) { return GetUpgrades(new MAIL_SHIP_UPGRADE(), j); }
  /// <summary>
  /// j must be from 0 to UpgradesLength - 1, since each element is a 4-byte offset at __vector(o) +
  /// j*4. For example, j = 2 reads the entry 8 bytes into the vector.
  /// </summary>
  public MAIL_SHIP_UPGRADE GetUpgrades(MAIL_SHIP_UPGRADE obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int UpgradesLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<MAIL_SHIP> CreateMAIL_SHIP(FlatBufferBuilder builder,
      Offset<MAIL_SHIP_BASE> BaseOffset = default(Offset<MAIL_SHIP_BASE>),
      VectorOffset UpgradesOffset = default(VectorOffset)) {
    builder.StartObject(2);
    MAIL_SHIP.AddUpgrades(builder, UpgradesOffset);
    MAIL_SHIP.AddBase(builder, BaseOffset);
    return MAIL_SHIP.EndMAIL_SHIP(builder);
  }

  public static void StartMAIL_SHIP(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddBase(FlatBufferBuilder builder, Offset<MAIL_SHIP_BASE> BaseOffset) { builder.AddOffset(0, BaseOffset.Value, 0); }
  public static void AddUpgrades(FlatBufferBuilder builder, VectorOffset UpgradesOffset) { builder.AddOffset(1, UpgradesOffset.Value, 0); }
  /// <summary>
  /// Adds offsets from last to first because the builder grows downward, which leaves data[0] at
  /// index 0 for readers.
  /// </summary>
  public static VectorOffset CreateUpgradesVector(FlatBufferBuilder builder, Offset<MAIL_SHIP_UPGRADE>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartUpgradesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MAIL_SHIP> EndMAIL_SHIP(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_SHIP>(o);
  }
};


}
