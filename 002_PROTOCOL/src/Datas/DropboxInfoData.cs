/*
 * Reads and builds one FlatBuffers table with an int kind, one inline 8-byte struct and a vector
 * of 8-byte structs. Writers use StartDropboxInfoData, the Add calls and EndDropboxInfoData
 * directly. The reward vector must be finished before the table is started.
 */
namespace Datas
{
using FlatBuffers;

public sealed class DropboxInfoData : Table {
  public DropboxInfoData() { }
  public static DropboxInfoData GetRootAsDropboxInfoData(ByteBuffer _bb) { return GetRootAsDropboxInfoData(_bb, new DropboxInfoData()); }
  public static DropboxInfoData GetRootAsDropboxInfoData(ByteBuffer _bb, DropboxInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DropboxInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A struct field lives inside the table itself, so GetRewardLevel points obj at o + bb_pos with
  /// no offset to follow; an absent field gives null.
  /// </summary>
  public IntPair RewardLevel { get { return GetRewardLevel(new IntPair()); } }
  public IntPair GetRewardLevel(IntPair obj) { int o = __offset(6); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair GetReward(int j) { return GetReward(new IntPair(), j); }
  public IntPair GetReward(IntPair obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int RewardLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static void StartDropboxInfoData(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  /// <summary>
  /// AddStruct requires the struct to have been written into the builder immediately before this
  /// call, while the table is open; a struct built anywhere else fails the builder's nesting check.
  /// </summary>
  public static void AddRewardLevel(FlatBufferBuilder builder, Offset<IntPair> rewardLevelOffset) { builder.AddStruct(1, rewardLevelOffset.Value, 0); }
  public static void AddReward(FlatBufferBuilder builder, VectorOffset rewardOffset) { builder.AddOffset(2, rewardOffset.Value, 0); }
  public static void StartRewardVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static Offset<DropboxInfoData> EndDropboxInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DropboxInfoData>(o);
  }
}


}
