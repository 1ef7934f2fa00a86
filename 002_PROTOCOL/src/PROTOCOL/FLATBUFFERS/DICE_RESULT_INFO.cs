// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Five-slot table holding a short at slot 0, longs at slots 1 and 2, and shorts at slots 3 and 4.
/// Every getter returns 0 when its slot is absent from the vtable.
/// </summary>
public sealed class DICE_RESULT_INFO : Table {
  public static DICE_RESULT_INFO GetRootAsDICE_RESULT_INFO(ByteBuffer _bb) { return GetRootAsDICE_RESULT_INFO(_bb, new DICE_RESULT_INFO()); }
  /// <summary>
  /// Reads the 32-bit root offset at Position and adds Position to it to find where the table
  /// begins. The given obj is repositioned and returned, so no new instance is created.
  /// </summary>
  public static DICE_RESULT_INFO GetRootAsDICE_RESULT_INFO(ByteBuffer _bb, DICE_RESULT_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DICE_RESULT_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short ResourceCount { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long ResourceAdd { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ResourceCur { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 3 lives at vtable offset 10 (4 + 2 × 3); every getter here uses the same arithmetic.
  /// </summary>
  public short DiceGoldPlayCountCur { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short DiceGoldPlayCountAdd { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  /// <summary>
  /// The two longs are added before the three shorts so the 8-byte values are aligned first and
  /// padding between fields stays small. Readers find each field by its slot number, not by the
  /// order of these calls.
  /// </summary>
  public static Offset<DICE_RESULT_INFO> CreateDICE_RESULT_INFO(FlatBufferBuilder builder,
      short Resource_Count = 0,
      long Resource_Add = 0,
      long Resource_Cur = 0,
      short DiceGoldPlayCount_Cur = 0,
      short DiceGoldPlayCount_Add = 0) {
    builder.StartObject(5);
    DICE_RESULT_INFO.AddResourceCur(builder, Resource_Cur);
    DICE_RESULT_INFO.AddResourceAdd(builder, Resource_Add);
    DICE_RESULT_INFO.AddDiceGoldPlayCountAdd(builder, DiceGoldPlayCount_Add);
    DICE_RESULT_INFO.AddDiceGoldPlayCountCur(builder, DiceGoldPlayCount_Cur);
    DICE_RESULT_INFO.AddResourceCount(builder, Resource_Count);
    return DICE_RESULT_INFO.EndDICE_RESULT_INFO(builder);
  }

  /// <summary>
  /// To build by hand, call this first, then any of the Add methods in any order, then
  /// EndDICE_RESULT_INFO. The count 5 must cover the highest slot passed to an Add method.
  /// </summary>
  public static void StartDICE_RESULT_INFO(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResourceCount(FlatBufferBuilder builder, short ResourceCount) { builder.AddShort(0, ResourceCount, 0); }
  public static void AddResourceAdd(FlatBufferBuilder builder, long ResourceAdd) { builder.AddLong(1, ResourceAdd, 0); }
  public static void AddResourceCur(FlatBufferBuilder builder, long ResourceCur) { builder.AddLong(2, ResourceCur, 0); }
  public static void AddDiceGoldPlayCountCur(FlatBufferBuilder builder, short DiceGoldPlayCountCur) { builder.AddShort(3, DiceGoldPlayCountCur, 0); }
  public static void AddDiceGoldPlayCountAdd(FlatBufferBuilder builder, short DiceGoldPlayCountAdd) { builder.AddShort(4, DiceGoldPlayCountAdd, 0); }
  /// <summary>
  /// Closes the open table, writes its vtable or reuses an identical one, and wraps the table's
  /// position so it can be used as a child offset or as the root.
  /// </summary>
  public static Offset<DICE_RESULT_INFO> EndDICE_RESULT_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DICE_RESULT_INFO>(o);
  }
};


}
