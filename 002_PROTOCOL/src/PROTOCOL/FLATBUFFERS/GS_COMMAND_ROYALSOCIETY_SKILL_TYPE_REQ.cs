/*
 * Reads and writes a six-slot FlatBuffers table of five scalars plus an offset to a nested ASSET
 * table. The builder cannot start a second object while one is open, so the ASSET must be finished
 * first. Its offset is then passed to Create... or to AddAsset between Start... and End....
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ : Table {
  public static GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ GetRootAsGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ(_bb, new GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ()); }
  public static GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ GetRootAsGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ(ByteBuffer _bb, GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable entry 4, and PosIndex at slot 3 uses entry 10. An absent or zero value
  /// reads as 0.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public sbyte ImmediateComplete { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  /// <summary>
  /// Allocates a new ASSET wrapper on every access. Calling GetAsset with a reused object avoids
  /// that in loops.
  /// </summary>
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// Unlike the scalar getters, this returns null when slot 5 is absent, so callers must check the
  /// result before using it. __indirect follows the stored relative offset to the start of the
  /// ASSET table.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ> CreateGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ(FlatBufferBuilder builder,
      sbyte CommandType = 0,
      int Kind = 0,
      int Cnt = 0,
      short PosIndex = 0,
      sbyte ImmediateComplete = 0,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>)) {
    // The offset goes in first, then the ints, the short and the two sbytes, so larger items are
    // written before smaller ones.
    builder.StartObject(6);
    GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ.AddAsset(builder, AssetOffset);
    GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ.AddCnt(builder, Cnt);
    GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ.AddKind(builder, Kind);
    GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ.AddPosIndex(builder, PosIndex);
    GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ.AddImmediateComplete(builder, ImmediateComplete);
    GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ.AddCommandType(builder, CommandType);
    return GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ.EndGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ(builder);
  }

  public static void StartGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(2, Cnt, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(3, PosIndex, 0); }
  public static void AddImmediateComplete(FlatBufferBuilder builder, sbyte ImmediateComplete) { builder.AddSbyte(4, ImmediateComplete, 0); }
  /// <summary>
  /// A default Offset has Value 0, which equals the default given here. Leaving AssetOffset out
  /// therefore writes no slot, and GetAsset later returns null.
  /// </summary>
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(5, AssetOffset.Value, 0); }
  public static Offset<GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ> EndGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ>(o);
  }
  public static void FinishGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ> offset) { builder.Finish(offset.Value); }
};


}
