// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Two fields: an int at vtable slot 4 and an sbyte at slot 6. Each reads 0 when absent.
/// </summary>
public sealed class FOREST : Table {
  public static FOREST GetRootAsFOREST(ByteBuffer _bb) { return GetRootAsFOREST(_bb, new FOREST()); }
  public static FOREST GetRootAsFOREST(ByteBuffer _bb, FOREST obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public FOREST __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ForestId { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// As an sbyte, ForestState holds only -128 to 127.
  /// </summary>
  public sbyte ForestState { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<FOREST> CreateFOREST(FlatBufferBuilder builder,
      int ForestId = 0,
      sbyte ForestState = 0) {
    // CreateFOREST(builder) with no arguments stores neither field, since both equal their 0
    // defaults, yet it still reads back as 0 and 0.
    builder.StartObject(2);
    FOREST.AddForestId(builder, ForestId);
    FOREST.AddForestState(builder, ForestState);
    return FOREST.EndFOREST(builder);
  }

  /// <summary>
  /// Manual path: StartFOREST, AddForestId and/or AddForestState, then EndFOREST. StartObject(2)
  /// allows slot indices 0 and 1 only.
  /// </summary>
  public static void StartFOREST(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddForestId(FlatBufferBuilder builder, int ForestId) { builder.AddInt(0, ForestId, 0); }
  public static void AddForestState(FlatBufferBuilder builder, sbyte ForestState) { builder.AddSbyte(1, ForestState, 0); }
  /// <summary>
  /// Closes the table opened by StartFOREST and returns its offset for a parent table or Finish.
  /// </summary>
  public static Offset<FOREST> EndFOREST(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FOREST>(o);
  }
};


}
