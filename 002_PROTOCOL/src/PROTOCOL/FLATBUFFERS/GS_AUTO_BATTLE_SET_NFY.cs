// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Wraps an int Result and a nested GS_AUTO_BATTLE_SET_ACK table named Data, which lives in the
/// same buffer and is reached through a stored offset. Writers must finish the inner table first
/// and pass its offset to AddData while this table is open. Readers get the inner table from the
/// same ByteBuffer only when they ask for it.
/// </summary>
public sealed class GS_AUTO_BATTLE_SET_NFY : Table {
  public static GS_AUTO_BATTLE_SET_NFY GetRootAsGS_AUTO_BATTLE_SET_NFY(ByteBuffer _bb) { return GetRootAsGS_AUTO_BATTLE_SET_NFY(_bb, new GS_AUTO_BATTLE_SET_NFY()); }
  public static GS_AUTO_BATTLE_SET_NFY GetRootAsGS_AUTO_BATTLE_SET_NFY(ByteBuffer _bb, GS_AUTO_BATTLE_SET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_AUTO_BATTLE_SET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new wrapper on every access; calling GetData with a reused object avoids that.
  /// </summary>
  public GS_AUTO_BATTLE_SET_ACK Data { get { return GetData(new GS_AUTO_BATTLE_SET_ACK()); } }
  /// <summary>
  /// __indirect follows the relative offset stored in the slot to the start of the inner table. The
  /// result is null when Data was never added, so callers must check it before reading its fields.
  /// </summary>
  public GS_AUTO_BATTLE_SET_ACK GetData(GS_AUTO_BATTLE_SET_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_AUTO_BATTLE_SET_NFY> CreateGS_AUTO_BATTLE_SET_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_AUTO_BATTLE_SET_ACK> DataOffset = default(Offset<GS_AUTO_BATTLE_SET_ACK>)) {
    // The offset for Data is added before the int Result.
    builder.StartObject(2);
    GS_AUTO_BATTLE_SET_NFY.AddData(builder, DataOffset);
    GS_AUTO_BATTLE_SET_NFY.AddResult(builder, Result);
    return GS_AUTO_BATTLE_SET_NFY.EndGS_AUTO_BATTLE_SET_NFY(builder);
  }

  public static void StartGS_AUTO_BATTLE_SET_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// A default Offset has Value 0, which matches the default, so passing it leaves Data absent and
  /// the getters return null.
  /// </summary>
  public static void AddData(FlatBufferBuilder builder, Offset<GS_AUTO_BATTLE_SET_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static Offset<GS_AUTO_BATTLE_SET_NFY> EndGS_AUTO_BATTLE_SET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_AUTO_BATTLE_SET_NFY>(o);
  }
  public static void FinishGS_AUTO_BATTLE_SET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_AUTO_BATTLE_SET_NFY> offset) { builder.Finish(offset.Value); }
};


}
