// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// AssetAdd and AssetTotal point to nested tables and ItemAdd to a vector of ITEM tables. These
/// children must be built before StartObject, because the builder can't build two tables at once.
/// </summary>
public sealed class GS_DAILY_POINT_REWARD_GET_ACK : Table {
  public static GS_DAILY_POINT_REWARD_GET_ACK GetRootAsGS_DAILY_POINT_REWARD_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_DAILY_POINT_REWARD_GET_ACK(_bb, new GS_DAILY_POINT_REWARD_GET_ACK()); }
  public static GS_DAILY_POINT_REWARD_GET_ACK GetRootAsGS_DAILY_POINT_REWARD_GET_ACK(ByteBuffer _bb, GS_DAILY_POINT_REWARD_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_DAILY_POINT_REWARD_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// This allocates a new MAIL_ASSET on every access; in loops, call GetAssetAdd with a kept
  /// instance. It returns null when the field is absent.
  /// </summary>
  public MAIL_ASSET AssetAdd { get { return GetAssetAdd(new MAIL_ASSET()); } }
  /// <summary>
  /// __indirect follows the stored relative offset to the child table's start.
  /// </summary>
  public MAIL_ASSET GetAssetAdd(MAIL_ASSET obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public GS_ASSET_UPDATE_NFY AssetTotal { get { return GetAssetTotal(new GS_ASSET_UPDATE_NFY()); } }
  public GS_ASSET_UPDATE_NFY GetAssetTotal(GS_ASSET_UPDATE_NFY obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// This is 0 when the vector is absent, so a loop up to it runs zero times without a null check.
  /// </summary>
  public int ItemAddLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public ITEM GetItemAdd(int j) { return GetItemAdd(new ITEM(), j); }
  /// <summary>
  /// Element j is a 4-byte offset at __vector(o) + j*4 (j = 3 sits at +12), then followed by
  /// __indirect. j isn't range-checked, so keep it below ItemAddLength.
  /// </summary>
  public ITEM GetItemAdd(ITEM obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int Result { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// This is one byte, so the range is 0 to 255.
  /// </summary>
  public byte RewardLevel { get { int o = __offset(12); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int UTCTime { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_DAILY_POINT_REWARD_GET_ACK> CreateGS_DAILY_POINT_REWARD_GET_ACK(FlatBufferBuilder builder,
      Offset<MAIL_ASSET> AssetAddOffset = default(Offset<MAIL_ASSET>),
      Offset<GS_ASSET_UPDATE_NFY> AssetTotalOffset = default(Offset<GS_ASSET_UPDATE_NFY>),
      VectorOffset ItemAddOffset = default(VectorOffset),
      int Result = 0,
      byte RewardLevel = 0,
      int UTCTime = 0) {
    // The ints and 4-byte offsets go first and the one-byte RewardLevel goes last, keeping
    // alignment padding small.
    builder.StartObject(6);
    GS_DAILY_POINT_REWARD_GET_ACK.AddUTCTime(builder, UTCTime);
    GS_DAILY_POINT_REWARD_GET_ACK.AddResult(builder, Result);
    // A default VectorOffset has Value 0, which AddOffset treats as its default and skips, so
    // ItemAddLength reads 0. Default table offsets likewise read back as null.
    GS_DAILY_POINT_REWARD_GET_ACK.AddItemAdd(builder, ItemAddOffset);
    GS_DAILY_POINT_REWARD_GET_ACK.AddAssetTotal(builder, AssetTotalOffset);
    GS_DAILY_POINT_REWARD_GET_ACK.AddAssetAdd(builder, AssetAddOffset);
    GS_DAILY_POINT_REWARD_GET_ACK.AddRewardLevel(builder, RewardLevel);
    return GS_DAILY_POINT_REWARD_GET_ACK.EndGS_DAILY_POINT_REWARD_GET_ACK(builder);
  }

  public static void StartGS_DAILY_POINT_REWARD_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddAssetAdd(FlatBufferBuilder builder, Offset<MAIL_ASSET> AssetAddOffset) { builder.AddOffset(0, AssetAddOffset.Value, 0); }
  public static void AddAssetTotal(FlatBufferBuilder builder, Offset<GS_ASSET_UPDATE_NFY> AssetTotalOffset) { builder.AddOffset(1, AssetTotalOffset.Value, 0); }
  public static void AddItemAdd(FlatBufferBuilder builder, VectorOffset ItemAddOffset) { builder.AddOffset(2, ItemAddOffset.Value, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(3, Result, 0); }
  public static void AddRewardLevel(FlatBufferBuilder builder, byte RewardLevel) { builder.AddByte(4, RewardLevel, 0); }
  public static void AddUTCTime(FlatBufferBuilder builder, int UTCTime) { builder.AddInt(5, UTCTime, 0); }
  /// <summary>
  /// The builder writes back to front, so elements are added from the last index down, leaving
  /// data[0] first in the finished vector. For example, {a, b} pushes b, then a. A null array
  /// throws on data.Length.
  /// </summary>
  public static VectorOffset CreateItemAddVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller adds numElems offsets itself, last element first, then calls
  /// builder.EndVector for the VectorOffset.
  /// </summary>
  public static void StartItemAddVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_DAILY_POINT_REWARD_GET_ACK> EndGS_DAILY_POINT_REWARD_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_DAILY_POINT_REWARD_GET_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset in front of the data so that
  /// GetRootAsGS_DAILY_POINT_REWARD_GET_ACK can find the table. Call it once, with the outermost
  /// table.
  /// </summary>
  public static void FinishGS_DAILY_POINT_REWARD_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_DAILY_POINT_REWARD_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
