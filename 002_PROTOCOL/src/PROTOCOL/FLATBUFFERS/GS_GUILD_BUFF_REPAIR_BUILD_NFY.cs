// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_BUFF_REPAIR_BUILD_NFY : Table {
  public static GS_GUILD_BUFF_REPAIR_BUILD_NFY GetRootAsGS_GUILD_BUFF_REPAIR_BUILD_NFY(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUFF_REPAIR_BUILD_NFY(_bb, new GS_GUILD_BUFF_REPAIR_BUILD_NFY()); }
  public static GS_GUILD_BUFF_REPAIR_BUILD_NFY GetRootAsGS_GUILD_BUFF_REPAIR_BUILD_NFY(ByteBuffer _bb, GS_GUILD_BUFF_REPAIR_BUILD_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_BUFF_REPAIR_BUILD_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when RepairInfo was never written, so loops over the elements simply do nothing.
  /// </summary>
  public int RepairInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public FIELD_OBJECT_REPAIR_INFO GetRepairInfo(int j) { return GetRepairInfo(new FIELD_OBJECT_REPAIR_INFO(), j); }
  /// <summary>
  /// Elements are 4-byte uoffsets. Element j is at __vector(o) + j × 4 and points to a
  /// FIELD_OBJECT_REPAIR_INFO table. j must stay below RepairInfoLength.
  /// </summary>
  public FIELD_OBJECT_REPAIR_INFO GetRepairInfo(FIELD_OBJECT_REPAIR_INFO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// GuildID is in slot 1 at vtable offset 6 and Result is in slot 2 at offset 8. Both read 0 when
  /// unset.
  /// </summary>
  public int GuildID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GUILD_BUFF_REPAIR_BUILD_NFY> CreateGS_GUILD_BUFF_REPAIR_BUILD_NFY(FlatBufferBuilder builder,
      VectorOffset RepairInfoOffset = default(VectorOffset),
      int GuildID = 0,
      int Result = 0) {
    // Three slots cover indices 0 to 2. RepairInfoOffset must be built before this call. All three
    // values are 4 bytes wide, so the add order of Result, GuildID, RepairInfo needs no padding
    // between them.
    builder.StartObject(3);
    GS_GUILD_BUFF_REPAIR_BUILD_NFY.AddResult(builder, Result);
    GS_GUILD_BUFF_REPAIR_BUILD_NFY.AddGuildID(builder, GuildID);
    // With the default VectorOffset of 0 nothing is written, and readers then get RepairInfoLength
    // 0.
    GS_GUILD_BUFF_REPAIR_BUILD_NFY.AddRepairInfo(builder, RepairInfoOffset);
    return GS_GUILD_BUFF_REPAIR_BUILD_NFY.EndGS_GUILD_BUFF_REPAIR_BUILD_NFY(builder);
  }

  public static void StartGS_GUILD_BUFF_REPAIR_BUILD_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddRepairInfo(FlatBufferBuilder builder, VectorOffset RepairInfoOffset) { builder.AddOffset(0, RepairInfoOffset.Value, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, int GuildID) { builder.AddInt(1, GuildID, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(2, Result, 0); }
  /// <summary>
  /// Adds offsets from the last index down so the vector reads in array order. For example, offsets
  /// {a, b} are pushed as b then a, and GetRepairInfo(0) then resolves a.
  /// </summary>
  public static VectorOffset CreateRepairInfoVector(FlatBufferBuilder builder, Offset<FIELD_OBJECT_REPAIR_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Reserves a vector of numElems 4-byte elements with 4-byte alignment. The caller adds offsets
  /// in reverse order and then calls builder.EndVector.
  /// </summary>
  public static void StartRepairInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_BUFF_REPAIR_BUILD_NFY> EndGS_GUILD_BUFF_REPAIR_BUILD_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_BUFF_REPAIR_BUILD_NFY>(o);
  }
  /// <summary>
  /// Writes the root uoffset that GetRootAsGS_GUILD_BUFF_REPAIR_BUILD_NFY reads back.
  /// </summary>
  public static void FinishGS_GUILD_BUFF_REPAIR_BUILD_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUFF_REPAIR_BUILD_NFY> offset) { builder.Finish(offset.Value); }
};


}
