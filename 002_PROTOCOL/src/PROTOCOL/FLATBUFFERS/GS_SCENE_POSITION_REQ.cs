/*
 * Holds a 16-bit ScenePos in slot 0 of a FlatBuffers table. Senders build it with
 * CreateGS_SCENE_POSITION_REQ and finish the buffer; receivers wrap it with
 * GetRootAsGS_SCENE_POSITION_REQ.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_SCENE_POSITION_REQ : Table {
  public static GS_SCENE_POSITION_REQ GetRootAsGS_SCENE_POSITION_REQ(ByteBuffer _bb) { return GetRootAsGS_SCENE_POSITION_REQ(_bb, new GS_SCENE_POSITION_REQ()); }
  public static GS_SCENE_POSITION_REQ GetRootAsGS_SCENE_POSITION_REQ(ByteBuffer _bb, GS_SCENE_POSITION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SCENE_POSITION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// GetShort reads two bytes at the field's position. When the field is absent, the getter returns
  /// 0 without reading.
  /// </summary>
  public short ScenePos { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_SCENE_POSITION_REQ> CreateGS_SCENE_POSITION_REQ(FlatBufferBuilder builder,
      short ScenePos = 0) {
    builder.StartObject(1);
    GS_SCENE_POSITION_REQ.AddScenePos(builder, ScenePos);
    return GS_SCENE_POSITION_REQ.EndGS_SCENE_POSITION_REQ(builder);
  }

  public static void StartGS_SCENE_POSITION_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A ScenePos of 0 matches the default and is normally omitted, so the receiver cannot tell 0
  /// from an unset field.
  /// </summary>
  public static void AddScenePos(FlatBufferBuilder builder, short ScenePos) { builder.AddShort(0, ScenePos, 0); }
  public static Offset<GS_SCENE_POSITION_REQ> EndGS_SCENE_POSITION_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SCENE_POSITION_REQ>(o);
  }
  public static void FinishGS_SCENE_POSITION_REQBuffer(FlatBufferBuilder builder, Offset<GS_SCENE_POSITION_REQ> offset) { builder.Finish(offset.Value); }
};


}
