/*
 * Carries a 64-bit Version in slot 0, a 32-bit Size in slot 1 and a PatchData byte vector in slot
 * 2. The byte vector must be finished before the table is opened, either with
 * CreatePatchDataVector or with StartPatchDataVector, AddByte calls and EndVector. Size is a
 * separate field that nothing here checks against PatchDataLength.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_RT_PATCH_FILE_ACK : Table {
  public static GS_RT_PATCH_FILE_ACK GetRootAsGS_RT_PATCH_FILE_ACK(ByteBuffer _bb) { return GetRootAsGS_RT_PATCH_FILE_ACK(_bb, new GS_RT_PATCH_FILE_ACK()); }
  public static GS_RT_PATCH_FILE_ACK GetRootAsGS_RT_PATCH_FILE_ACK(ByteBuffer _bb, GS_RT_PATCH_FILE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RT_PATCH_FILE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long Version { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Size { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Yields 0 both for a stored zero byte and for an absent vector, so check PatchDataLength first
  /// and keep j below it.
  /// </summary>
  public byte GetPatchData(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int PatchDataLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Gives the whole vector as one segment, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetPatchDataBytes() { return __vector_as_arraysegment(8); }

  public static Offset<GS_RT_PATCH_FILE_ACK> CreateGS_RT_PATCH_FILE_ACK(FlatBufferBuilder builder,
      long Version = 0,
      int Size = 0,
      VectorOffset PatchDataOffset = default(VectorOffset)) {
    // Fields go in largest first: the 8-byte Version, then the 4-byte offset and int, which keeps
    // alignment padding small. Slot numbers, not this order, decide where readers find each field.
    builder.StartObject(3);
    GS_RT_PATCH_FILE_ACK.AddVersion(builder, Version);
    GS_RT_PATCH_FILE_ACK.AddPatchData(builder, PatchDataOffset);
    GS_RT_PATCH_FILE_ACK.AddSize(builder, Size);
    return GS_RT_PATCH_FILE_ACK.EndGS_RT_PATCH_FILE_ACK(builder);
  }

  public static void StartGS_RT_PATCH_FILE_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddVersion(FlatBufferBuilder builder, long Version) { builder.AddLong(0, Version, 0); }
  public static void AddSize(FlatBufferBuilder builder, int Size) { builder.AddInt(1, Size, 0); }
  public static void AddPatchData(FlatBufferBuilder builder, VectorOffset PatchDataOffset) { builder.AddOffset(2, PatchDataOffset.Value, 0); }
  /// <summary>
  /// Bytes are added from last to first because the builder grows backwards, so they read back in
  /// array order.
  /// </summary>
  public static VectorOffset CreatePatchDataVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartPatchDataVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_RT_PATCH_FILE_ACK> EndGS_RT_PATCH_FILE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RT_PATCH_FILE_ACK>(o);
  }
  public static void FinishGS_RT_PATCH_FILE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_RT_PATCH_FILE_ACK> offset) { builder.Finish(offset.Value); }
};


}
