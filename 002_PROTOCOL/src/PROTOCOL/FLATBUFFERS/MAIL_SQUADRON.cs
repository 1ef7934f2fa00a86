// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A read view over a squadron table in a FlatBuffers ByteBuffer, plus static helpers that build
/// one. It holds only a buffer and a position, so every getter reads straight from the bytes.
/// </summary>
public sealed class MAIL_SQUADRON : Table {
  public static MAIL_SQUADRON GetRootAsMAIL_SQUADRON(ByteBuffer _bb) { return GetRootAsMAIL_SQUADRON(_bb, new MAIL_SQUADRON()); }
  /// <summary>
  /// The four bytes at the buffer's position hold an unsigned offset to the root table, so the
  /// table starts at that value plus the position. Passing an existing obj reuses that object
  /// instead of allocating a new one.
  /// </summary>
  public static MAIL_SQUADRON GetRootAsMAIL_SQUADRON(ByteBuffer _bb, MAIL_SQUADRON obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_SQUADRON __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset takes the vtable slot 4 + 2 × field index (UID is field 0, so slot 4). It returns 0
  /// when the field was not written, so a missing UID reads as 0, the same as a written 0.
  /// </summary>
  public int UID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Priority { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AircraftLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_AIRCRAFT GetAircraft(int j) { return GetAircraft(new MAIL_AIRCRAFT(), j); }
  /// <summary>
  /// Aircraft is field 2, at slot 8. Each vector element is a 4-byte offset, stored at __vector(o)
  /// + j × 4, that __indirect follows to reach the element table. j is not checked, so keep 0 ≤ j
  /// &lt; AircraftLength. The method returns null when the vector is absent.
  /// </summary>
  public MAIL_AIRCRAFT GetAircraft(MAIL_AIRCRAFT obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CrowdControlLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_CROWD_CONTROL GetCrowdControl(int j) { return GetCrowdControl(new MAIL_CROWD_CONTROL(), j); }
  public MAIL_CROWD_CONTROL GetCrowdControl(MAIL_CROWD_CONTROL obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// Both vectors must already be built with the Create…Vector helpers, because no other object can
  /// be started while this table is open.
  /// </summary>
  public static Offset<MAIL_SQUADRON> CreateMAIL_SQUADRON(FlatBufferBuilder builder,
      int UID = 0,
      int Priority = 0,
      VectorOffset AircraftOffset = default(VectorOffset),
      VectorOffset CrowdControlOffset = default(VectorOffset)) {
    // The four slots match field indices 0–3. The fields are added in reverse index order, and
    // each Add names its own slot. An Add whose value equals the default 0 writes nothing unless
    // the builder forces defaults.
    builder.StartObject(4);
    MAIL_SQUADRON.AddCrowdControl(builder, CrowdControlOffset);
    MAIL_SQUADRON.AddAircraft(builder, AircraftOffset);
    MAIL_SQUADRON.AddPriority(builder, Priority);
    MAIL_SQUADRON.AddUID(builder, UID);
    return MAIL_SQUADRON.EndMAIL_SQUADRON(builder);
  }

  public static void StartMAIL_SQUADRON(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddUID(FlatBufferBuilder builder, int UID) { builder.AddInt(0, UID, 0); }
  public static void AddPriority(FlatBufferBuilder builder, int Priority) { builder.AddInt(1, Priority, 0); }
  public static void AddAircraft(FlatBufferBuilder builder, VectorOffset AircraftOffset) { builder.AddOffset(2, AircraftOffset.Value, 0); }
  public static void AddCrowdControl(FlatBufferBuilder builder, VectorOffset CrowdControlOffset) { builder.AddOffset(3, CrowdControlOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed from last to first because the builder grows toward the start of its
  /// buffer, which leaves data[0] first in the finished vector. An empty array gives a present
  /// vector of length 0, not an absent field.
  /// </summary>
  public static VectorOffset CreateAircraftVector(FlatBufferBuilder builder, Offset<MAIL_AIRCRAFT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, add numElems offsets in reverse order and then call EndVector.
  /// </summary>
  public static void StartAircraftVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateCrowdControlVector(FlatBufferBuilder builder, Offset<MAIL_CROWD_CONTROL>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCrowdControlVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MAIL_SQUADRON> EndMAIL_SQUADRON(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_SQUADRON>(o);
  }
};


}
