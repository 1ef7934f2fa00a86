// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_BUFF_SET_ACK : Table {
  public static GS_GUILD_BUFF_SET_ACK GetRootAsGS_GUILD_BUFF_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUFF_SET_ACK(_bb, new GS_GUILD_BUFF_SET_ACK()); }
  public static GS_GUILD_BUFF_SET_ACK GetRootAsGS_GUILD_BUFF_SET_ACK(ByteBuffer _bb, GS_GUILD_BUFF_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_BUFF_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The twelve slots run in alphabetical order from Alarm at vtable offset 4 up to UserID at
  /// offset 26, which is 4 + 2 × 11.
  /// </summary>
  public int Alarm { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuffKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// BuffLevel is a 2-byte short in this table, in slot 2.
  /// </summary>
  public short BuffLevel { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Returns 0 when the member-ID vector is absent, as well as when it is present but empty.
  /// </summary>
  public int BuffMemberIDsLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// This is a vector of scalars, so element j is an int read directly at __vector(o) + j × 4 with
  /// no indirection. For example, j = 3 reads 12 bytes past the first element. When the field is
  /// absent it returns 0 for any j.
  /// </summary>
  public int GetBuffMemberIDs(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns the vector's raw bytes as a segment over the underlying buffer, without copying, or
  /// null when the field is absent. Its byte length is 4 × BuffMemberIDsLength.
  /// </summary>
  public ArraySegment<byte>? GetBuffMemberIDsBytes() { return __vector_as_arraysegment(10); }
  public int CoolTime { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// ExpireTime is a 64-bit long in slot 5, while StartTime in slot 10 and CoolTime in slot 4 are
  /// 32-bit ints.
  /// </summary>
  public long ExpireTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int GuildHonorCur { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int IsDelete { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OwnerKind { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StartTime { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// UserID is the last slot, slot 11, and is a 64-bit long.
  /// </summary>
  public long UserID { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_BUFF_SET_ACK> CreateGS_GUILD_BUFF_SET_ACK(FlatBufferBuilder builder,
      int Alarm = 0,
      int BuffKind = 0,
      short BuffLevel = 0,
      VectorOffset BuffMemberIDsOffset = default(VectorOffset),
      int CoolTime = 0,
      long ExpireTime = 0,
      int GuildHonorCur = 0,
      int IsDelete = 0,
      int OwnerKind = 0,
      int Result = 0,
      int StartTime = 0,
      long UserID = 0) {
    // Twelve slots cover indices 0 to 11. The two 8-byte longs (UserID, ExpireTime) are added
    // first, then the 4-byte ints and the vector offset, and the 2-byte BuffLevel last, which
    // keeps alignment padding small. BuffMemberIDsOffset must be created before this call.
    builder.StartObject(12);
    GS_GUILD_BUFF_SET_ACK.AddUserID(builder, UserID);
    GS_GUILD_BUFF_SET_ACK.AddExpireTime(builder, ExpireTime);
    GS_GUILD_BUFF_SET_ACK.AddStartTime(builder, StartTime);
    GS_GUILD_BUFF_SET_ACK.AddResult(builder, Result);
    GS_GUILD_BUFF_SET_ACK.AddOwnerKind(builder, OwnerKind);
    GS_GUILD_BUFF_SET_ACK.AddIsDelete(builder, IsDelete);
    GS_GUILD_BUFF_SET_ACK.AddGuildHonorCur(builder, GuildHonorCur);
    GS_GUILD_BUFF_SET_ACK.AddCoolTime(builder, CoolTime);
    // A default VectorOffset of 0 is not written, so readers see BuffMemberIDsLength 0 and
    // GetBuffMemberIDsBytes returns null.
    GS_GUILD_BUFF_SET_ACK.AddBuffMemberIDs(builder, BuffMemberIDsOffset);
    GS_GUILD_BUFF_SET_ACK.AddBuffKind(builder, BuffKind);
    GS_GUILD_BUFF_SET_ACK.AddAlarm(builder, Alarm);
    GS_GUILD_BUFF_SET_ACK.AddBuffLevel(builder, BuffLevel);
    return GS_GUILD_BUFF_SET_ACK.EndGS_GUILD_BUFF_SET_ACK(builder);
  }

  public static void StartGS_GUILD_BUFF_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(12); }
  public static void AddAlarm(FlatBufferBuilder builder, int Alarm) { builder.AddInt(0, Alarm, 0); }
  public static void AddBuffKind(FlatBufferBuilder builder, int BuffKind) { builder.AddInt(1, BuffKind, 0); }
  public static void AddBuffLevel(FlatBufferBuilder builder, short BuffLevel) { builder.AddShort(2, BuffLevel, 0); }
  public static void AddBuffMemberIDs(FlatBufferBuilder builder, VectorOffset BuffMemberIDsOffset) { builder.AddOffset(3, BuffMemberIDsOffset.Value, 0); }
  public static void AddCoolTime(FlatBufferBuilder builder, int CoolTime) { builder.AddInt(4, CoolTime, 0); }
  public static void AddExpireTime(FlatBufferBuilder builder, long ExpireTime) { builder.AddLong(5, ExpireTime, 0); }
  public static void AddGuildHonorCur(FlatBufferBuilder builder, int GuildHonorCur) { builder.AddInt(6, GuildHonorCur, 0); }
  public static void AddIsDelete(FlatBufferBuilder builder, int IsDelete) { builder.AddInt(7, IsDelete, 0); }
  public static void AddOwnerKind(FlatBufferBuilder builder, int OwnerKind) { builder.AddInt(8, OwnerKind, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(9, Result, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, int StartTime) { builder.AddInt(10, StartTime, 0); }
  /// <summary>
  /// Slot 11 is the highest index, so StartObject must reserve at least 12 slots for this Add to
  /// land inside the table.
  /// </summary>
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(11, UserID, 0); }
  /// <summary>
  /// Ints are pushed in reverse so the finished vector reads in array order. For example, {5, 7} is
  /// added as 7 then 5, and GetBuffMemberIDs(0) returns 5. An empty array gives a zero-length
  /// vector.
  /// </summary>
  public static VectorOffset CreateBuffMemberIDsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// On the manual path, add numElems ints with builder.AddInt in reverse order and then call
  /// builder.EndVector.
  /// </summary>
  public static void StartBuffMemberIDsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_BUFF_SET_ACK> EndGS_GUILD_BUFF_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_BUFF_SET_ACK>(o);
  }
  /// <summary>
  /// Writes the root uoffset read by GetRootAsGS_GUILD_BUFF_SET_ACK. It must follow
  /// EndGS_GUILD_BUFF_SET_ACK.
  /// </summary>
  public static void FinishGS_GUILD_BUFF_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUFF_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
