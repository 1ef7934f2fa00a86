/*
 * Reads and writes an army-type command request as a FlatBuffers table of five scalar fields plus
 * an optional nested ASSET table. GetRootAsGS_COMMAND_ARMY_TYPE_REQ opens a received buffer, and
 * each getter returns zero, or null for Asset, when its slot is missing. Building needs the ASSET
 * offset first, then CreateGS_COMMAND_ARMY_TYPE_REQ or the Start, Add and End calls, and finally
 * FinishGS_COMMAND_ARMY_TYPE_REQBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_COMMAND_ARMY_TYPE_REQ : Table {
  public static GS_COMMAND_ARMY_TYPE_REQ GetRootAsGS_COMMAND_ARMY_TYPE_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_ARMY_TYPE_REQ(_bb, new GS_COMMAND_ARMY_TYPE_REQ()); }
  public static GS_COMMAND_ARMY_TYPE_REQ GetRootAsGS_COMMAND_ARMY_TYPE_REQ(ByteBuffer _bb, GS_COMMAND_ARMY_TYPE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_ARMY_TYPE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public sbyte ImmediateComplete { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// Vtable entry 14 is slot 5. __indirect follows the stored relative offset to the nested table.
  /// When the slot is absent, the result is null, and a caller must check for that before reading
  /// ASSET fields.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_COMMAND_ARMY_TYPE_REQ> CreateGS_COMMAND_ARMY_TYPE_REQ(FlatBufferBuilder builder,
      sbyte CommandType = 0,
      int Kind = 0,
      int Cnt = 0,
      short PosIndex = 0,
      sbyte ImmediateComplete = 0,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>)) {
    // The 4-byte Asset offset and the ints are added first, then the short and the two sbytes, so
    // larger values sit before smaller ones. AssetOffset has to be finished before this
    // StartObject, because tables cannot be nested while one is open.
    builder.StartObject(6);
    GS_COMMAND_ARMY_TYPE_REQ.AddAsset(builder, AssetOffset);
    GS_COMMAND_ARMY_TYPE_REQ.AddCnt(builder, Cnt);
    GS_COMMAND_ARMY_TYPE_REQ.AddKind(builder, Kind);
    GS_COMMAND_ARMY_TYPE_REQ.AddPosIndex(builder, PosIndex);
    GS_COMMAND_ARMY_TYPE_REQ.AddImmediateComplete(builder, ImmediateComplete);
    GS_COMMAND_ARMY_TYPE_REQ.AddCommandType(builder, CommandType);
    return GS_COMMAND_ARMY_TYPE_REQ.EndGS_COMMAND_ARMY_TYPE_REQ(builder);
  }

  public static void StartGS_COMMAND_ARMY_TYPE_REQ(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(2, Cnt, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(3, PosIndex, 0); }
  public static void AddImmediateComplete(FlatBufferBuilder builder, sbyte ImmediateComplete) { builder.AddSbyte(4, ImmediateComplete, 0); }
  /// <summary>
  /// A default Offset&lt;ASSET&gt; has Value 0, which equals the default, so leaving AssetOffset
  /// unset writes no Asset slot.
  /// </summary>
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(5, AssetOffset.Value, 0); }
  public static Offset<GS_COMMAND_ARMY_TYPE_REQ> EndGS_COMMAND_ARMY_TYPE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_ARMY_TYPE_REQ>(o);
  }
  public static void FinishGS_COMMAND_ARMY_TYPE_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_ARMY_TYPE_REQ> offset) { builder.Finish(offset.Value); }
}

}
