/*
 * Wraps a FlatBuffers table whose only field refers to a nested ASSET_SUPPORT_OPTION table. A
 * reader gets the root with GetRootAsGS_GUILD_ASSET_BONUS_OPTION_NFY and then reaches the nested
 * table through AssetSupportOption. A writer builds the ASSET_SUPPORT_OPTION first, passes its
 * offset to CreateGS_GUILD_ASSET_BONUS_OPTION_NFY, and finishes with
 * FinishGS_GUILD_ASSET_BONUS_OPTION_NFYBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_ASSET_BONUS_OPTION_NFY : Table {
  public static GS_GUILD_ASSET_BONUS_OPTION_NFY GetRootAsGS_GUILD_ASSET_BONUS_OPTION_NFY(ByteBuffer _bb) { return GetRootAsGS_GUILD_ASSET_BONUS_OPTION_NFY(_bb, new GS_GUILD_ASSET_BONUS_OPTION_NFY()); }
  public static GS_GUILD_ASSET_BONUS_OPTION_NFY GetRootAsGS_GUILD_ASSET_BONUS_OPTION_NFY(ByteBuffer _bb, GS_GUILD_ASSET_BONUS_OPTION_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_ASSET_BONUS_OPTION_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a new wrapper on every read. Calling GetAssetSupportOption with a kept instance
  /// avoids this in loops.
  /// </summary>
  public ASSET_SUPPORT_OPTION AssetSupportOption { get { return GetAssetSupportOption(new ASSET_SUPPORT_OPTION()); } }
  /// <summary>
  /// The field holds a relative offset, which __indirect turns into the nested table's absolute
  /// position. Returns null, not an empty object, when the field was never written.
  /// </summary>
  public ASSET_SUPPORT_OPTION GetAssetSupportOption(ASSET_SUPPORT_OPTION obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_GUILD_ASSET_BONUS_OPTION_NFY> CreateGS_GUILD_ASSET_BONUS_OPTION_NFY(FlatBufferBuilder builder,
      Offset<ASSET_SUPPORT_OPTION> AssetSupportOptionOffset = default(Offset<ASSET_SUPPORT_OPTION>)) {
    builder.StartObject(1);
    GS_GUILD_ASSET_BONUS_OPTION_NFY.AddAssetSupportOption(builder, AssetSupportOptionOffset);
    return GS_GUILD_ASSET_BONUS_OPTION_NFY.EndGS_GUILD_ASSET_BONUS_OPTION_NFY(builder);
  }

  public static void StartGS_GUILD_ASSET_BONUS_OPTION_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddAssetSupportOption(FlatBufferBuilder builder, Offset<ASSET_SUPPORT_OPTION> AssetSupportOptionOffset) { builder.AddOffset(0, AssetSupportOptionOffset.Value, 0); }
  public static Offset<GS_GUILD_ASSET_BONUS_OPTION_NFY> EndGS_GUILD_ASSET_BONUS_OPTION_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_ASSET_BONUS_OPTION_NFY>(o);
  }
  public static void FinishGS_GUILD_ASSET_BONUS_OPTION_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_ASSET_BONUS_OPTION_NFY> offset) { builder.Finish(offset.Value); }
};


}
