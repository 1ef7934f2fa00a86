namespace PROTOCOL.FLATBUFFERS {
using global::System;
using global::FlatBuffers;

public sealed class GS_SQUADRON_DEFENSE_SET_ACK : Table {
  public static GS_SQUADRON_DEFENSE_SET_ACK GetRootAsGS_SQUADRON_DEFENSE_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_DEFENSE_SET_ACK(_bb, new GS_SQUADRON_DEFENSE_SET_ACK()); }
  public static GS_SQUADRON_DEFENSE_SET_ACK GetRootAsGS_SQUADRON_DEFENSE_SET_ACK(ByteBuffer _bb, GS_SQUADRON_DEFENSE_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_DEFENSE_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Read as an unsigned byte from slot 6, so the range is 0 to 255. An absent field reads as 0.
  /// </summary>
  public byte DefenseType { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public SQUADRON_DEFENSE_INFO GetBeforeSquadronDefenseInfos(int j) { return GetBeforeSquadronDefenseInfos(new SQUADRON_DEFENSE_INFO(), j); }
  /// <summary>
  /// __vector(o) gives the start of the vector's elements. Element j sits j * 4 bytes past that
  /// start and holds a relative offset that __indirect follows. For example, j = 2 reads its offset
  /// at start + 8. Returns null when the vector is absent. j is expected to be from 0 to
  /// BeforeSquadronDefenseInfosLength - 1.
  /// </summary>
  public SQUADRON_DEFENSE_INFO GetBeforeSquadronDefenseInfos(SQUADRON_DEFENSE_INFO obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector is absent, so a loop up to this length reads nothing for a missing
  /// field.
  /// </summary>
  public int BeforeSquadronDefenseInfosLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public SQUADRON_DEFENSE_INFO GetAfterSquadronDefenseInfos(int j) { return GetAfterSquadronDefenseInfos(new SQUADRON_DEFENSE_INFO(), j); }
  /// <summary>
  /// Same layout as the before vector, but read from field id 3 at slot 10.
  /// </summary>
  public SQUADRON_DEFENSE_INFO GetAfterSquadronDefenseInfos(SQUADRON_DEFENSE_INFO obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int AfterSquadronDefenseInfosLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_SQUADRON_DEFENSE_SET_ACK> CreateGS_SQUADRON_DEFENSE_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      byte DefenseType = 0,
      VectorOffset BeforeSquadronDefenseInfosOffset = default(VectorOffset),
      VectorOffset AfterSquadronDefenseInfosOffset = default(VectorOffset)) {
    builder.StartObject(4);
    // The two vector offsets and the int are all 4 bytes wide, so they go in first. The single
    // byte goes last, which keeps padding small.
    GS_SQUADRON_DEFENSE_SET_ACK.AddAfterSquadronDefenseInfos(builder, AfterSquadronDefenseInfosOffset);
    GS_SQUADRON_DEFENSE_SET_ACK.AddBeforeSquadronDefenseInfos(builder, BeforeSquadronDefenseInfosOffset);
    GS_SQUADRON_DEFENSE_SET_ACK.AddResult(builder, Result);
    GS_SQUADRON_DEFENSE_SET_ACK.AddDefenseType(builder, DefenseType);
    return GS_SQUADRON_DEFENSE_SET_ACK.EndGS_SQUADRON_DEFENSE_SET_ACK(builder);
  }

  public static void StartGS_SQUADRON_DEFENSE_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddDefenseType(FlatBufferBuilder builder, byte DefenseType) { builder.AddByte(1, DefenseType, 0); }
  public static void AddBeforeSquadronDefenseInfos(FlatBufferBuilder builder, VectorOffset BeforeSquadronDefenseInfosOffset) { builder.AddOffset(2, BeforeSquadronDefenseInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the end of its buffer toward the front. So the elements are added last
  /// to first, which leaves data[0] at index 0. StartVector(4, n, 4) means 4-byte elements with
  /// 4-byte alignment.
  /// </summary>
  public static VectorOffset CreateBeforeSquadronDefenseInfosVector(FlatBufferBuilder builder, Offset<SQUADRON_DEFENSE_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Manual alternative to Create: after this call, the caller adds numElems offsets with
  /// builder.AddOffset in reverse order, then calls builder.EndVector.
  /// </summary>
  public static void StartBeforeSquadronDefenseInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddAfterSquadronDefenseInfos(FlatBufferBuilder builder, VectorOffset AfterSquadronDefenseInfosOffset) { builder.AddOffset(3, AfterSquadronDefenseInfosOffset.Value, 0); }
  /// <summary>
  /// Built the same way as the before vector. Each one must be finished before the other is
  /// started.
  /// </summary>
  public static VectorOffset CreateAfterSquadronDefenseInfosVector(FlatBufferBuilder builder, Offset<SQUADRON_DEFENSE_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartAfterSquadronDefenseInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_SQUADRON_DEFENSE_SET_ACK> EndGS_SQUADRON_DEFENSE_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_DEFENSE_SET_ACK>(o);
  }
  public static void FinishGS_SQUADRON_DEFENSE_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_DEFENSE_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
