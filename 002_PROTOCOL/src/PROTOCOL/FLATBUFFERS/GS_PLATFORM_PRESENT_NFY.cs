/*
 * Reads and writes a FlatBuffers table whose only field, in slot 0, is a vector of PLATFORM_REWARD
 * tables. Writers end each reward table, collect their offsets into a vector with
 * CreatePlatformRewardsVector and pass it to CreateGS_PLATFORM_PRESENT_NFY before finishing.
 * Readers open the buffer with GetRootAs and loop j from 0 up to PlatformRewardsLength.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PLATFORM_PRESENT_NFY : Table {
  public GS_PLATFORM_PRESENT_NFY() { }
  public static GS_PLATFORM_PRESENT_NFY GetRootAsGS_PLATFORM_PRESENT_NFY(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_PRESENT_NFY(_bb, new GS_PLATFORM_PRESENT_NFY()); }
  public static GS_PLATFORM_PRESENT_NFY GetRootAsGS_PLATFORM_PRESENT_NFY(ByteBuffer _bb, GS_PLATFORM_PRESENT_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_PRESENT_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public PLATFORM_REWARD GetPlatformRewards(int j) { return GetPlatformRewards(new PLATFORM_REWARD(), j); }
  /// <summary>
  /// Finds the vector through slot 4, steps j*4 bytes to the j-th offset and follows it to the
  /// reward table. It fills obj, so a loop can reuse one instance. Yields null if the vector is
  /// absent. j is not range-checked.
  /// </summary>
  public PLATFORM_REWARD GetPlatformRewards(PLATFORM_REWARD obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PlatformRewardsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_PLATFORM_PRESENT_NFY> CreateGS_PLATFORM_PRESENT_NFY(FlatBufferBuilder builder,
      VectorOffset PlatformRewardsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_PLATFORM_PRESENT_NFY.AddPlatformRewards(builder, PlatformRewardsOffset);
    return GS_PLATFORM_PRESENT_NFY.EndGS_PLATFORM_PRESENT_NFY(builder);
  }

  public static void StartGS_PLATFORM_PRESENT_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddPlatformRewards(FlatBufferBuilder builder, VectorOffset PlatformRewardsOffset) { builder.AddOffset(0, PlatformRewardsOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed last to first so the reader's index order matches data. An array of three
  /// rewards adds data[2], data[1], then data[0]. Every reward table must be ended first.
  /// </summary>
  public static VectorOffset CreatePlatformRewardsVector(FlatBufferBuilder builder, Offset<PLATFORM_REWARD>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPlatformRewardsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_PLATFORM_PRESENT_NFY> EndGS_PLATFORM_PRESENT_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_PRESENT_NFY>(o);
  }
  public static void FinishGS_PLATFORM_PRESENT_NFYBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_PRESENT_NFY> offset) { builder.Finish(offset.Value); }
};


}
