/*
 * Reads and builds a FlatBuffers table of six fields: four ints, an inline IntPair struct and
 * ActionField. It has no one-call Create method. Writers call StartMarygoldInfoData, then the Add
 * methods, then EndMarygoldInfoData, and the IntPair struct is written while the table is open.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class MarygoldInfoData : Table {
  public MarygoldInfoData() { }
  public static MarygoldInfoData GetRootAsMarygoldInfoData(ByteBuffer _bb) { return GetRootAsMarygoldInfoData(_bb, new MarygoldInfoData()); }
  public static MarygoldInfoData GetRootAsMarygoldInfoData(ByteBuffer _bb, MarygoldInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MarygoldInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int QuestKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int QuestState { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CastleLevel { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public IntPair RewardItemKind { get { return GetRewardItemKind(new IntPair()); } }
  /// <summary>
  /// The struct lives inside the table, so its address is the field offset plus bb_pos with no
  /// indirection; RewardItemKind allocates a new IntPair on each read and returns null when the
  /// field is absent.
  /// </summary>
  public IntPair GetRewardItemKind(IntPair obj) { int o = __offset(12); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public int ActionField { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static void StartMarygoldInfoData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddKind(FlatBuffers.FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddQuestKind(FlatBuffers.FlatBufferBuilder builder, int questKind) { builder.AddInt(1, questKind, 0); }
  public static void AddQuestState(FlatBuffers.FlatBufferBuilder builder, int questState) { builder.AddInt(2, questState, 0); }
  public static void AddCastleLevel(FlatBuffers.FlatBufferBuilder builder, int castleLevel) { builder.AddInt(3, castleLevel, 0); }
  /// <summary>
  /// Structs are stored inline, so rewardItemKindOffset must be the struct just written into this
  /// open table; a 0 offset equals the default and leaves the field absent.
  /// </summary>
  public static void AddRewardItemKind(FlatBuffers.FlatBufferBuilder builder, Offset<IntPair> rewardItemKindOffset) { builder.AddStruct(4, rewardItemKindOffset.Value, 0); }
  public static void AddActionField(FlatBuffers.FlatBufferBuilder builder, int actionField) { builder.AddInt(5, actionField, 0); }
  public static FlatBuffers.Offset<MarygoldInfoData> EndMarygoldInfoData(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<MarygoldInfoData>(o);
  }
};


}
