/*
 * Reads and writes a FlatBuffers table holding a byte DefenseType and two vectors of
 * SQUADRON_DEFENSE_INFO tables, one for before and one for after. Reading starts at
 * GetRootAsGS_SQUADRON_DEFENSE_SET_REQ, which resolves the root offset and binds this accessor to
 * the buffer. Each getter then finds its field through the vtable and falls back to 0 or null when
 * the field was not written. Writing runs bottom-up: build the child tables and both vectors
 * first. Then call CreateGS_SQUADRON_DEFENSE_SET_REQ, or Start, the Add calls and End, and finally
 * Finish on the root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_SQUADRON_DEFENSE_SET_REQ : Table {
  public static GS_SQUADRON_DEFENSE_SET_REQ GetRootAsGS_SQUADRON_DEFENSE_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_DEFENSE_SET_REQ(_bb, new GS_SQUADRON_DEFENSE_SET_REQ()); }
  /// <summary>
  /// The four bytes at Position hold the root table's offset relative to Position. For example,
  /// Position 0 with a stored value of 12 puts the table at byte 12.
  /// </summary>
  public static GS_SQUADRON_DEFENSE_SET_REQ GetRootAsGS_SQUADRON_DEFENSE_SET_REQ(ByteBuffer _bb, GS_SQUADRON_DEFENSE_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_DEFENSE_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is field slot 0. An absent field reads as 0, and so does one left out because
  /// it equalled the default.
  /// </summary>
  public byte DefenseType { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public SQUADRON_DEFENSE_INFO GetBeforeSquadronDefenseInfos(int j) { return GetBeforeSquadronDefenseInfos(new SQUADRON_DEFENSE_INFO(), j); }
  /// <summary>
  /// Each vector element is a 4-byte relative offset, so element j sits at the vector start plus
  /// j*4, and __indirect follows it to the child table. j is not checked here, so keep it below
  /// BeforeSquadronDefenseInfosLength. Passing obj lets one accessor be reused across a loop.
  /// </summary>
  public SQUADRON_DEFENSE_INFO GetBeforeSquadronDefenseInfos(SQUADRON_DEFENSE_INFO obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector is absent, so a missing list and an empty one read the same.
  /// </summary>
  public int BeforeSquadronDefenseInfosLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public SQUADRON_DEFENSE_INFO GetAfterSquadronDefenseInfos(int j) { return GetAfterSquadronDefenseInfos(new SQUADRON_DEFENSE_INFO(), j); }
  public SQUADRON_DEFENSE_INFO GetAfterSquadronDefenseInfos(SQUADRON_DEFENSE_INFO obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int AfterSquadronDefenseInfosLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static FlatBuffers.Offset<GS_SQUADRON_DEFENSE_SET_REQ> CreateGS_SQUADRON_DEFENSE_SET_REQ(FlatBufferBuilder builder,
      byte DefenseType = 0,
      VectorOffset BeforeSquadronDefenseInfosOffset = default(VectorOffset),
      VectorOffset AfterSquadronDefenseInfosOffset = default(VectorOffset)) {
    builder.StartObject(3);
    // The two 4-byte offsets are added before the 1-byte field to keep padding small. Slot
    // numbers, not call order, decide which getter sees each value.
    GS_SQUADRON_DEFENSE_SET_REQ.AddAfterSquadronDefenseInfos(builder, AfterSquadronDefenseInfosOffset);
    GS_SQUADRON_DEFENSE_SET_REQ.AddBeforeSquadronDefenseInfos(builder, BeforeSquadronDefenseInfosOffset);
    GS_SQUADRON_DEFENSE_SET_REQ.AddDefenseType(builder, DefenseType);
    return GS_SQUADRON_DEFENSE_SET_REQ.EndGS_SQUADRON_DEFENSE_SET_REQ(builder);
  }

  public static void StartGS_SQUADRON_DEFENSE_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddDefenseType(FlatBufferBuilder builder, byte DefenseType) { builder.AddByte(0, DefenseType, 0); }
  /// <summary>
  /// A default VectorOffset has Value 0, which equals the default here, so leaving the argument out
  /// writes no field and the getter returns null.
  /// </summary>
  public static void AddBeforeSquadronDefenseInfos(FlatBufferBuilder builder, VectorOffset BeforeSquadronDefenseInfosOffset) { builder.AddOffset(1, BeforeSquadronDefenseInfosOffset.Value, 0); }
  /// <summary>
  /// Elements are pushed last to first because the builder writes toward the front of the buffer,
  /// which leaves data[0] at index 0 when read back. Each element table must already be ended
  /// before the vector starts.
  /// </summary>
  public static VectorOffset CreateBeforeSquadronDefenseInfosVector(FlatBufferBuilder builder, Offset<SQUADRON_DEFENSE_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this, the caller adds numElems offsets in reverse order and then calls
  /// builder.EndVector().
  /// </summary>
  public static void StartBeforeSquadronDefenseInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddAfterSquadronDefenseInfos(FlatBufferBuilder builder, VectorOffset AfterSquadronDefenseInfosOffset) { builder.AddOffset(2, AfterSquadronDefenseInfosOffset.Value, 0); }
  public static VectorOffset CreateAfterSquadronDefenseInfosVector(FlatBufferBuilder builder, Offset<SQUADRON_DEFENSE_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartAfterSquadronDefenseInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_SQUADRON_DEFENSE_SET_REQ> EndGS_SQUADRON_DEFENSE_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_DEFENSE_SET_REQ>(o);
  }
  public static void FinishGS_SQUADRON_DEFENSE_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_DEFENSE_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
