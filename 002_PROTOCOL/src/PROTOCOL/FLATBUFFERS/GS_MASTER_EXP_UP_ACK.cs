// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds three scalars: a 32-bit ExpCur in slot 0, a 16-bit LevelCur in slot 1 and a 32-bit
/// MasterKind in slot 2. Writers call CreateGS_MASTER_EXP_UP_ACK, or Start, the Add methods and
/// End, and then FinishGS_MASTER_EXP_UP_ACKBuffer. Readers call GetRootAs and read the properties
/// from the buffer.
/// </summary>
public sealed class GS_MASTER_EXP_UP_ACK : Table {
  public static GS_MASTER_EXP_UP_ACK GetRootAsGS_MASTER_EXP_UP_ACK(ByteBuffer _bb) { return GetRootAsGS_MASTER_EXP_UP_ACK(_bb, new GS_MASTER_EXP_UP_ACK()); }
  public static GS_MASTER_EXP_UP_ACK GetRootAsGS_MASTER_EXP_UP_ACK(ByteBuffer _bb, GS_MASTER_EXP_UP_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MASTER_EXP_UP_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ExpCur { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// LevelCur is a short at vtable offset 6, so it ranges from -32768 to 32767, and any value
  /// passed to AddLevelCur must already fit in a short.
  /// </summary>
  public short LevelCur { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int MasterKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MASTER_EXP_UP_ACK> CreateGS_MASTER_EXP_UP_ACK(FlatBufferBuilder builder,
      int ExpCur = 0,
      short LevelCur = 0,
      int MasterKind = 0) {
    builder.StartObject(3);
    // Each value goes to its own slot whatever the call order, and the builder skips any value
    // equal to 0, which then reads back as 0.
    GS_MASTER_EXP_UP_ACK.AddMasterKind(builder, MasterKind);
    GS_MASTER_EXP_UP_ACK.AddLevelCur(builder, LevelCur);
    GS_MASTER_EXP_UP_ACK.AddExpCur(builder, ExpCur);
    return GS_MASTER_EXP_UP_ACK.EndGS_MASTER_EXP_UP_ACK(builder);
  }

  public static void StartGS_MASTER_EXP_UP_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddExpCur(FlatBufferBuilder builder, int ExpCur) { builder.AddInt(0, ExpCur, 0); }
  public static void AddLevelCur(FlatBufferBuilder builder, short LevelCur) { builder.AddShort(1, LevelCur, 0); }
  public static void AddMasterKind(FlatBufferBuilder builder, int MasterKind) { builder.AddInt(2, MasterKind, 0); }
  public static Offset<GS_MASTER_EXP_UP_ACK> EndGS_MASTER_EXP_UP_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MASTER_EXP_UP_ACK>(o);
  }
  public static void FinishGS_MASTER_EXP_UP_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MASTER_EXP_UP_ACK> offset) { builder.Finish(offset.Value); }
};


}
