// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GAMBLE_DICE_PLAY_REQ : Table {
  public static GS_GAMBLE_DICE_PLAY_REQ GetRootAsGS_GAMBLE_DICE_PLAY_REQ(ByteBuffer _bb) { return GetRootAsGS_GAMBLE_DICE_PLAY_REQ(_bb, new GS_GAMBLE_DICE_PLAY_REQ()); }
  public static GS_GAMBLE_DICE_PLAY_REQ GetRootAsGS_GAMBLE_DICE_PLAY_REQ(ByteBuffer _bb, GS_GAMBLE_DICE_PLAY_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GAMBLE_DICE_PLAY_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public DICE_PLAY_INFO PlayInfo { get { return GetPlayInfo(new DICE_PLAY_INFO()); } }
  public DICE_PLAY_INFO GetPlayInfo(DICE_PLAY_INFO obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public short DiceFreeCount { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long UseGoldNum { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short Value3 { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Value4 { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Value5 { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Value6 { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GAMBLE_DICE_PLAY_REQ> CreateGS_GAMBLE_DICE_PLAY_REQ(FlatBufferBuilder builder,
      Offset<DICE_PLAY_INFO> PlayInfoOffset = default(Offset<DICE_PLAY_INFO>),
      short DiceFreeCount = 0,
      long UseGoldNum = 0,
      short Value3 = 0,
      short Value4 = 0,
      short Value5 = 0,
      short Value6 = 0) {
    builder.StartObject(7);
    GS_GAMBLE_DICE_PLAY_REQ.AddUseGoldNum(builder, UseGoldNum);
    GS_GAMBLE_DICE_PLAY_REQ.AddPlayInfo(builder, PlayInfoOffset);
    GS_GAMBLE_DICE_PLAY_REQ.AddValue6(builder, Value6);
    GS_GAMBLE_DICE_PLAY_REQ.AddValue5(builder, Value5);
    GS_GAMBLE_DICE_PLAY_REQ.AddValue4(builder, Value4);
    GS_GAMBLE_DICE_PLAY_REQ.AddValue3(builder, Value3);
    GS_GAMBLE_DICE_PLAY_REQ.AddDiceFreeCount(builder, DiceFreeCount);
    return GS_GAMBLE_DICE_PLAY_REQ.EndGS_GAMBLE_DICE_PLAY_REQ(builder);
  }

  public static void StartGS_GAMBLE_DICE_PLAY_REQ(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddPlayInfo(FlatBufferBuilder builder, Offset<DICE_PLAY_INFO> PlayInfoOffset) { builder.AddOffset(0, PlayInfoOffset.Value, 0); }
  public static void AddDiceFreeCount(FlatBufferBuilder builder, short DiceFreeCount) { builder.AddShort(1, DiceFreeCount, 0); }
  public static void AddUseGoldNum(FlatBufferBuilder builder, long UseGoldNum) { builder.AddLong(2, UseGoldNum, 0); }
  public static void AddValue3(FlatBufferBuilder builder, short Value3) { builder.AddShort(3, Value3, 0); }
  public static void AddValue4(FlatBufferBuilder builder, short Value4) { builder.AddShort(4, Value4, 0); }
  public static void AddValue5(FlatBufferBuilder builder, short Value5) { builder.AddShort(5, Value5, 0); }
  public static void AddValue6(FlatBufferBuilder builder, short Value6) { builder.AddShort(6, Value6, 0); }
  public static Offset<GS_GAMBLE_DICE_PLAY_REQ> EndGS_GAMBLE_DICE_PLAY_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GAMBLE_DICE_PLAY_REQ>(o);
  }
};


}
