// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a FlatBuffers table with two fields: a vector of QUEST tables in slot 0 and an
/// int Result in slot 1. Readers look at the bytes in place through bb and bb_pos and never copy
/// them.
/// </summary>
public sealed class GS_QUEST_LIST_GET_ACK : Table {
  public static GS_QUEST_LIST_GET_ACK GetRootAsGS_QUEST_LIST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_QUEST_LIST_GET_ACK(_bb, new GS_QUEST_LIST_GET_ACK()); }
  /// <summary>
  /// A finished buffer starts with a 4-byte offset to the root table, read at Position and added to
  /// Position. For example, Position 0 holding 12 sets bb_pos to 12. Passing obj reinitialises that
  /// same instance instead of allocating, so an earlier reference to it now points at this buffer.
  /// </summary>
  public static GS_QUEST_LIST_GET_ACK GetRootAsGS_QUEST_LIST_GET_ACK(ByteBuffer _bb, GS_QUEST_LIST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_LIST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The vtable entry at 4 is field slot 0, since entries sit at 4 + 2 × slot. A result of 0 means
  /// the vector was never written, and that reads as length 0.
  /// </summary>
  public int QuestsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public QUEST GetQuests(int j) { return GetQuests(new QUEST(), j); }
  /// <summary>
  /// j must lie in 0..QuestsLength-1, because nothing checks it here. Each element is a 4-byte
  /// relative offset, so j = 2 reads the entry 8 bytes past the vector start and follows it to the
  /// QUEST table. Returns null when the vector is absent.
  /// </summary>
  public QUEST GetQuests(QUEST obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The quest vector must be finished before this call, because FlatBufferBuilder refuses to start
  /// an object while another is open. A default QuestsOffset has Value 0, which AddOffset skips.
  /// </summary>
  public static Offset<GS_QUEST_LIST_GET_ACK> CreateGS_QUEST_LIST_GET_ACK(FlatBufferBuilder builder,
      VectorOffset QuestsOffset = default(VectorOffset),
      int Result = 0) {
    builder.StartObject(2);
    GS_QUEST_LIST_GET_ACK.AddResult(builder, Result);
    GS_QUEST_LIST_GET_ACK.AddQuests(builder, QuestsOffset);
    return GS_QUEST_LIST_GET_ACK.EndGS_QUEST_LIST_GET_ACK(builder);
  }

  public static void StartGS_QUEST_LIST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddQuests(FlatBufferBuilder builder, VectorOffset QuestsOffset) { builder.AddOffset(0, QuestsOffset.Value, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  /// <summary>
  /// The builder writes from the back of the buffer toward the front, so adding from the last
  /// element to the first leaves data[0] at index 0 of the finished vector. The arguments 4,
  /// data.Length and 4 give the element size, the count and the alignment.
  /// </summary>
  public static VectorOffset CreateQuestsVector(FlatBufferBuilder builder, Offset<QUEST>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartQuestsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_QUEST_LIST_GET_ACK> EndGS_QUEST_LIST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_LIST_GET_ACK>(o);
  }
  public static void FinishGS_QUEST_LIST_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_QUEST_LIST_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
