/*
 * Reads and writes a four-slot FlatBuffers table: an int, an inline ShortPair struct, a vector of
 * shorts and a vector of ints. The struct is stored inside the table, so it has to be written
 * between StartScoutInfoData and EndScoutInfoData, just before AddLevelRange. Both vectors must be
 * created before StartScoutInfoData.
 */
using System;

namespace Datas {
  public sealed class ScoutInfoData : FlatBuffers.Table {
    public ScoutInfoData() {  }
    public static ScoutInfoData GetRootAsScoutInfoData(FlatBuffers.ByteBuffer _bb) { return GetRootAsScoutInfoData(_bb, new ScoutInfoData()); }
    public static ScoutInfoData GetRootAsScoutInfoData(FlatBuffers.ByteBuffer _bb, ScoutInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public ScoutInfoData __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public int ScoutKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// Creates a new ShortPair on every access; call GetLevelRange with an existing instance to
    /// reuse one.
    /// </summary>
    public ShortPair LevelRange { get { return GetLevelRange(new ShortPair()); } }
    /// <summary>
    /// The struct lies inside the table, so it is addressed directly at bb_pos plus the field
    /// offset with no indirection, and null is returned when it is absent.
    /// </summary>
    public ShortPair GetLevelRange(ShortPair obj) { int o = __offset(6); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    /// <summary>
    /// Reads scalars straight from the vector in 2-byte steps. An absent vector returns 0, so 0
    /// cannot tell a missing vector from a stored zero, and j must stay below
    /// InformationKindLength.
    /// </summary>
    public short GetInformationKind(int j) { int o = __offset(8); return o != 0 ? bb.GetShort(__vector(o) + j * 2) : (short)0; }
    public int InformationKindLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
    /// <summary>
    /// Returns the vector's raw little-endian bytes as a segment over the buffer, or null when the
    /// field is absent.
    /// </summary>
    public ArraySegment<byte>? GetInformationKindBytes() { return __vector_as_arraysegment(8); }
    public int GetBuffKind(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
    public int BuffKindLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
    public ArraySegment<byte>? GetBuffKindBytes() { return __vector_as_arraysegment(10); }

    public static void StartScoutInfoData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(4); }
    public static void AddScoutKind(FlatBuffers.FlatBufferBuilder builder, int scoutKind) { builder.AddInt(0, scoutKind, 0); }
    /// <summary>
    /// The builder's AddStruct needs the struct to have been written immediately before, at the
    /// current offset, and throws otherwise. An offset with Value 0 equals the default and is
    /// skipped.
    /// </summary>
    public static void AddLevelRange(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<Datas.ShortPair> levelRangeOffset) { builder.AddStruct(1, levelRangeOffset.Value, 0); }
    public static void AddInformationKind(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset informationKindOffset) { builder.AddOffset(2, informationKindOffset.Value, 0); }
    /// <summary>
    /// Values are pushed last first so that they read back in array order; each short takes 2 bytes
    /// with 2-byte alignment.
    /// </summary>
    public static FlatBuffers.VectorOffset CreateInformationKindVector(FlatBuffers.FlatBufferBuilder builder, short[] data) { builder.StartVector(2, data.Length, 2); for (int i = data.Length - 1; i >= 0; i--) builder.AddShort(data[i]); return builder.EndVector(); }
    public static void StartInformationKindVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(2, numElems, 2); }
    public static void AddBuffKind(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset buffKindOffset) { builder.AddOffset(3, buffKindOffset.Value, 0); }
    /// <summary>
    /// Same pattern for 4-byte ints: for data {7, 9}, 9 is written first and 7 ends up at index 0.
    /// </summary>
    public static FlatBuffers.VectorOffset CreateBuffKindVector(FlatBuffers.FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
    public static void StartBuffKindVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static FlatBuffers.Offset<Datas.ScoutInfoData> EndScoutInfoData(FlatBuffers.FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new FlatBuffers.Offset<Datas.ScoutInfoData>(o);
    }
  }
}
