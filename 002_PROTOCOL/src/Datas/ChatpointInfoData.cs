/*
 * Reads and writes a FlatBuffers table with two 32-bit int fields, Level in slot 0 and Point in
 * slot 1, accessed in place in the ByteBuffer at bb_pos.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class ChatpointInfoData : Table {
  public ChatpointInfoData() { }
  public static ChatpointInfoData GetRootAsChatpointInfoData(ByteBuffer _bb) { return GetRootAsChatpointInfoData(_bb, new ChatpointInfoData()); }
  public static ChatpointInfoData GetRootAsChatpointInfoData(ByteBuffer _bb, ChatpointInfoData obj) {  return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ChatpointInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Level { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The vtable entry for slot 1 is at byte 6; when it is 0 the field is absent and Point reads as
  /// 0.
  /// </summary>
  public int Point { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<ChatpointInfoData> CreateChatpointInfoData(FlatBufferBuilder builder,
      int Level = 0,
      int Point = 0) {
    builder.StartObject(2);
    AddPoint(builder, Point);
    AddLevel(builder, Level);
    return EndChatpointInfoData(builder);
  }

  public static void StartChatpointInfoData(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// Because the default is 0, a Level of 0 is not stored unless the builder forces defaults, and
  /// the getter still returns 0 for it.
  /// </summary>
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(0, Level, 0); }
  public static void AddPoint(FlatBufferBuilder builder, int Point) { builder.AddInt(1, Point, 0); }
  public static Offset<ChatpointInfoData> EndChatpointInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ChatpointInfoData>(o);
  }
}
}
