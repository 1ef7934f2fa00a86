// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

/// <summary>
/// Reads and builds a FlatBuffers table with five slots: an int vector at slot 0 and four long
/// values at slots 1 to 4. Each accessor looks its slot up in the vtable and returns 0 when the
/// slot is absent, so a stored 0 and a missing field read the same.
/// </summary>
public sealed class DICE_PLAY_INFO : Table {
  public static DICE_PLAY_INFO GetRootAsDICE_PLAY_INFO(ByteBuffer _bb) { return GetRootAsDICE_PLAY_INFO(_bb, new DICE_PLAY_INFO()); }
  /// <summary>
  /// The root offset stored at the buffer's current Position is relative to that position, so
  /// adding Position gives the table's absolute start. Passing an existing obj lets a caller reuse
  /// one instance instead of allocating a new one.
  /// </summary>
  public static DICE_PLAY_INFO GetRootAsDICE_PLAY_INFO(ByteBuffer _bb, DICE_PLAY_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DICE_PLAY_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The vtable offset is 4 plus twice the slot number, so 4 means slot 0. Elements are 4 bytes
  /// each, so element 2 sits 8 bytes past the start of the vector's data.
  /// </summary>
  public int GetCardSlotState(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int CardSlotStateLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the raw bytes of the int vector as a segment over the buffer, or null when the vector
  /// was never written.
  /// </summary>
  public ArraySegment<byte>? GetCardSlotStateBytes() { return __vector_as_arraysegment(4); }
  public long UseGoldFood { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UseGoldIron { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UseGoldOil { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UseGoldSilver { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Build the vector with CreateCardSlotStateVector before calling this, because the builder
  /// cannot start a vector while a table is open. Fields are added longs first, then the 4-byte
  /// vector offset, which keeps alignment padding low.
  /// </summary>
  public static Offset<DICE_PLAY_INFO> CreateDICE_PLAY_INFO(FlatBufferBuilder builder,
      VectorOffset CardSlotStateOffset = default(VectorOffset),
      long UseGold_Food = 0,
      long UseGold_Iron = 0,
      long UseGold_Oil = 0,
      long UseGold_Silver = 0) {
    builder.StartObject(5);
    DICE_PLAY_INFO.AddUseGoldSilver(builder, UseGold_Silver);
    DICE_PLAY_INFO.AddUseGoldOil(builder, UseGold_Oil);
    DICE_PLAY_INFO.AddUseGoldIron(builder, UseGold_Iron);
    DICE_PLAY_INFO.AddUseGoldFood(builder, UseGold_Food);
    DICE_PLAY_INFO.AddCardSlotState(builder, CardSlotStateOffset);
    return DICE_PLAY_INFO.EndDICE_PLAY_INFO(builder);
  }

  public static void StartDICE_PLAY_INFO(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddCardSlotState(FlatBufferBuilder builder, VectorOffset CardSlotStateOffset) { builder.AddOffset(0, CardSlotStateOffset.Value, 0); }
  /// <summary>
  /// The builder fills its buffer from back to front, so elements are added from the last index
  /// down; this keeps their original order when read.
  /// </summary>
  public static VectorOffset CreateCardSlotStateVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartCardSlotStateVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// A value equal to the default 0 is not written, which leaves the slot absent.
  /// </summary>
  public static void AddUseGoldFood(FlatBufferBuilder builder, long UseGoldFood) { builder.AddLong(1, UseGoldFood, 0); }
  public static void AddUseGoldIron(FlatBufferBuilder builder, long UseGoldIron) { builder.AddLong(2, UseGoldIron, 0); }
  public static void AddUseGoldOil(FlatBufferBuilder builder, long UseGoldOil) { builder.AddLong(3, UseGoldOil, 0); }
  public static void AddUseGoldSilver(FlatBufferBuilder builder, long UseGoldSilver) { builder.AddLong(4, UseGoldSilver, 0); }
  public static Offset<DICE_PLAY_INFO> EndDICE_PLAY_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DICE_PLAY_INFO>(o);
  }
};


}
