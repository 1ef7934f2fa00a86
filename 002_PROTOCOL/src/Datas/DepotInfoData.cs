/*
 * Reads and writes one FlatBuffers table holding an int level and four 64-bit limits. Getters
 * return 0 for any field that was not stored. Writers call CreateDepotInfoData, or Start, the Add
 * calls and End. The resulting offset becomes one entry of the DepotInfoDatas vector.
 */
namespace Datas
{
using FlatBuffers;

public sealed class DepotInfoData : Table {
  public DepotInfoData() { }
  public static DepotInfoData GetRootAsDepotInfoData(ByteBuffer _bb) { return GetRootAsDepotInfoData(_bb, new DepotInfoData()); }
  public static DepotInfoData GetRootAsDepotInfoData(ByteBuffer _bb, DepotInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DepotInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Level { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Read with GetLong at 8 bytes; vtable entry 6 is slot 1, matching AddMaxFood.
  /// </summary>
  public long MaxFood { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long MaxIron { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long MaxOil { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long MaxSilver { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<DepotInfoData> CreateDepotInfoData(FlatBufferBuilder builder,
      int level = 0,
      long maxFood = 0,
      long maxIron = 0,
      long maxOil = 0,
      long maxSilver = 0) {
    builder.StartObject(5);
    // The four longs are added before the int so the 8-byte values come first and the 4-byte level
    // last, keeping alignment padding low. Readers go by slot, so this order does not change the
    // values read.
    AddMaxSilver(builder, maxSilver);
    AddMaxOil(builder, maxOil);
    AddMaxIron(builder, maxIron);
    AddMaxFood(builder, maxFood);
    AddLevel(builder, level);
    return EndDepotInfoData(builder);
  }

  public static void StartDepotInfoData(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(0, level, 0); }
  /// <summary>
  /// AddLong skips a zero value because it equals the default, so MaxFood reads 0 whether it was
  /// set to 0 or never added.
  /// </summary>
  public static void AddMaxFood(FlatBufferBuilder builder, long maxFood) { builder.AddLong(1, maxFood, 0); }
  public static void AddMaxIron(FlatBufferBuilder builder, long maxIron) { builder.AddLong(2, maxIron, 0); }
  public static void AddMaxOil(FlatBufferBuilder builder, long maxOil) { builder.AddLong(3, maxOil, 0); }
  public static void AddMaxSilver(FlatBufferBuilder builder, long maxSilver) { builder.AddLong(4, maxSilver, 0); }
  public static Offset<DepotInfoData> EndDepotInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DepotInfoData>(o);
  }
}


}
