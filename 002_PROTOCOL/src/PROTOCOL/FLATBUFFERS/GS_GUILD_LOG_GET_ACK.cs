/*
 * Reads and writes a FlatBuffers table holding an int Result, a long LogID and a vector of
 * GUILD_LOG tables. Writers build every GUILD_LOG first, pack them with CreateLogListVector, then
 * create this table and call FinishGS_GUILD_LOG_GET_ACKBuffer. Readers start at
 * GetRootAsGS_GUILD_LOG_GET_ACK and read fields on demand from the shared buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_GUILD_LOG_GET_ACK : Table {
  public static GS_GUILD_LOG_GET_ACK GetRootAsGS_GUILD_LOG_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_LOG_GET_ACK(_bb, new GS_GUILD_LOG_GET_ACK()); }
  /// <summary>
  /// Adds the 32-bit root offset stored at Position to Position itself to find the table; passing
  /// an existing obj reuses that accessor instead of allocating one.
  /// </summary>
  public static GS_GUILD_LOG_GET_ACK GetRootAsGS_GUILD_LOG_GET_ACK(ByteBuffer _bb, GS_GUILD_LOG_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_LOG_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Offsets 4, 6 and 8 are vtable slots 0, 1 and 2 (4 + 2 × slot); an absent field gives o == 0
  /// and reads as 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long LogID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public GUILD_LOG GetLogList(int j) { return GetLogList(new GUILD_LOG(), j); }
  /// <summary>
  /// Element j is a 4-byte relative offset at j * 4 from the vector start, which __indirect follows
  /// to the GUILD_LOG table; j is not range-checked, and null means no list was written.
  /// </summary>
  public GUILD_LOG GetLogList(GUILD_LOG obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int LogListLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_GUILD_LOG_GET_ACK> CreateGS_GUILD_LOG_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long LogID = 0,
      VectorOffset LogListOffset = default(VectorOffset)) {
    builder.StartObject(3);
    // Adding the 8-byte long before the two 4-byte fields lets the builder pack the table with
    // less padding.
    GS_GUILD_LOG_GET_ACK.AddLogID(builder, LogID);
    GS_GUILD_LOG_GET_ACK.AddLogList(builder, LogListOffset);
    GS_GUILD_LOG_GET_ACK.AddResult(builder, Result);
    return GS_GUILD_LOG_GET_ACK.EndGS_GUILD_LOG_GET_ACK(builder);
  }

  public static void StartGS_GUILD_LOG_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddLogID(FlatBufferBuilder builder, long LogID) { builder.AddLong(1, LogID, 0); }
  public static void AddLogList(FlatBufferBuilder builder, VectorOffset LogListOffset) { builder.AddOffset(2, LogListOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so pushing from the last element leaves data[0] first in the
  /// finished vector.
  /// </summary>
  public static VectorOffset CreateLogListVector(FlatBufferBuilder builder, Offset<GUILD_LOG>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartLogListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_LOG_GET_ACK> EndGS_GUILD_LOG_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_LOG_GET_ACK>(o);
  }
  public static void FinishGS_GUILD_LOG_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_LOG_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
