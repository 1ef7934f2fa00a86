/*
 * Wraps a single short ScenePos in a FlatBuffers table. It is read via
 * GetRootAsCS_SCENE_POSITION_NFY and written via CreateCS_SCENE_POSITION_NFY, or
 * StartCS_SCENE_POSITION_NFY, AddScenePos and EndCS_SCENE_POSITION_NFY, with
 * FinishCS_SCENE_POSITION_NFYBuffer writing the root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class CS_SCENE_POSITION_NFY : Table {
  public static CS_SCENE_POSITION_NFY GetRootAsCS_SCENE_POSITION_NFY(ByteBuffer _bb) { return GetRootAsCS_SCENE_POSITION_NFY(_bb, new CS_SCENE_POSITION_NFY()); }
  public static CS_SCENE_POSITION_NFY GetRootAsCS_SCENE_POSITION_NFY(ByteBuffer _bb, CS_SCENE_POSITION_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CS_SCENE_POSITION_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads slot 0 at vtable entry 4 as a signed 16-bit value. An absent field yields 0, which is
  /// also how a written 0 is stored.
  /// </summary>
  public short ScenePos { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<CS_SCENE_POSITION_NFY> CreateCS_SCENE_POSITION_NFY(FlatBufferBuilder builder,
      short ScenePos = 0) {
    builder.StartObject(1);
    CS_SCENE_POSITION_NFY.AddScenePos(builder, ScenePos);
    return CS_SCENE_POSITION_NFY.EndCS_SCENE_POSITION_NFY(builder);
  }

  public static void StartCS_SCENE_POSITION_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddScenePos(FlatBufferBuilder builder, short ScenePos) { builder.AddShort(0, ScenePos, 0); }
  public static Offset<CS_SCENE_POSITION_NFY> EndCS_SCENE_POSITION_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CS_SCENE_POSITION_NFY>(o);
  }
  /// <summary>
  /// The offset must come from EndCS_SCENE_POSITION_NFY on this same builder, and this call should
  /// be made once, after the table is closed.
  /// </summary>
  public static void FinishCS_SCENE_POSITION_NFYBuffer(FlatBufferBuilder builder, Offset<CS_SCENE_POSITION_NFY> offset) { builder.Finish(offset.Value); }
};


}
