// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_BUFF_WORK_NFY : Table {
  public static GS_GUILD_BUFF_WORK_NFY GetRootAsGS_GUILD_BUFF_WORK_NFY(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUFF_WORK_NFY(_bb, new GS_GUILD_BUFF_WORK_NFY()); }
  public static GS_GUILD_BUFF_WORK_NFY GetRootAsGS_GUILD_BUFF_WORK_NFY(ByteBuffer _bb, GS_GUILD_BUFF_WORK_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_BUFF_WORK_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Seven int slots run in alphabetical order from BuffKind at vtable offset 4 to WorkID at offset
  /// 16, which is 4 + 2 × 6.
  /// </summary>
  public int BuffKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// BuffLevel is a 32-bit int here, while GS_GUILD_BUFF_SET_ACK carries it as a short. Copying
  /// from this table into that one narrows the value.
  /// </summary>
  public int BuffLevel { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CommandType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// ExpireTime and StartTime are 32-bit ints in this table, while GS_GUILD_BUFF_SET_ACK stores
  /// ExpireTime as a long.
  /// </summary>
  public int ExpireTime { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StartTime { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// WorkID is the last slot, slot 6. It reads 0 when unset.
  /// </summary>
  public int WorkID { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GUILD_BUFF_WORK_NFY> CreateGS_GUILD_BUFF_WORK_NFY(FlatBufferBuilder builder,
      int BuffKind = 0,
      int BuffLevel = 0,
      int CommandType = 0,
      int ExpireTime = 0,
      int Result = 0,
      int StartTime = 0,
      int WorkID = 0) {
    // Seven slots cover indices 0 to 6. Every field is 4 bytes, so they are added in reverse slot
    // order from WorkID down to BuffKind with no padding between them. Any value equal to 0 is
    // left out.
    builder.StartObject(7);
    GS_GUILD_BUFF_WORK_NFY.AddWorkID(builder, WorkID);
    GS_GUILD_BUFF_WORK_NFY.AddStartTime(builder, StartTime);
    GS_GUILD_BUFF_WORK_NFY.AddResult(builder, Result);
    GS_GUILD_BUFF_WORK_NFY.AddExpireTime(builder, ExpireTime);
    GS_GUILD_BUFF_WORK_NFY.AddCommandType(builder, CommandType);
    GS_GUILD_BUFF_WORK_NFY.AddBuffLevel(builder, BuffLevel);
    GS_GUILD_BUFF_WORK_NFY.AddBuffKind(builder, BuffKind);
    return GS_GUILD_BUFF_WORK_NFY.EndGS_GUILD_BUFF_WORK_NFY(builder);
  }

  /// <summary>
  /// On the manual path, reserve the same seven slots. Then use the Add methods and
  /// EndGS_GUILD_BUFF_WORK_NFY before building anything else.
  /// </summary>
  public static void StartGS_GUILD_BUFF_WORK_NFY(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddBuffKind(FlatBufferBuilder builder, int BuffKind) { builder.AddInt(0, BuffKind, 0); }
  public static void AddBuffLevel(FlatBufferBuilder builder, int BuffLevel) { builder.AddInt(1, BuffLevel, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, int CommandType) { builder.AddInt(2, CommandType, 0); }
  public static void AddExpireTime(FlatBufferBuilder builder, int ExpireTime) { builder.AddInt(3, ExpireTime, 0); }
  /// <summary>
  /// Result is slot 4, which matches vtable offset 12 read by the Result property.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(4, Result, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, int StartTime) { builder.AddInt(5, StartTime, 0); }
  public static void AddWorkID(FlatBufferBuilder builder, int WorkID) { builder.AddInt(6, WorkID, 0); }
  public static Offset<GS_GUILD_BUFF_WORK_NFY> EndGS_GUILD_BUFF_WORK_NFY(FlatBufferBuilder builder) {
    // EndObject writes the vtable for the seven slots and returns the table's position counted
    // from the end of the buffer.
    int o = builder.EndObject();
    return new Offset<GS_GUILD_BUFF_WORK_NFY>(o);
  }
  /// <summary>
  /// Writes the root uoffset that GetRootAsGS_GUILD_BUFF_WORK_NFY reads from the buffer's Position.
  /// </summary>
  public static void FinishGS_GUILD_BUFF_WORK_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUFF_WORK_NFY> offset) { builder.Finish(offset.Value); }
};


}
