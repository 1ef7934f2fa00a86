/*
 * Reads and writes a FlatBuffers table with thirteen field slots: plain ints, an enum stored as an
 * int, five 64-bit amounts, and three vectors of 8-byte IntPair structs. A reader binds to a
 * position in a ByteBuffer through GetRootAsRoyalsocietyInfoData or __init. It then looks up the
 * field in the vtable on every property access, falling back to 0, NONE or null when the slot was
 * not written. A writer first finishes any vectors it needs. It then calls either
 * CreateRoyalsocietyInfoData, or StartRoyalsocietyInfoData, the Add methods in any order, and
 * EndRoyalsocietyInfoData.
 */
namespace Datas {
  public sealed class RoyalsocietyInfoData : FlatBuffers.Table {
    public RoyalsocietyInfoData() {  }
    public static RoyalsocietyInfoData GetRootAsRoyalsocietyInfoData(FlatBuffers.ByteBuffer _bb) { return GetRootAsRoyalsocietyInfoData(_bb, new RoyalsocietyInfoData()); }
    /// <summary>
    /// The four bytes at the buffer's Position hold the distance to the root table, so the table
    /// starts at Position plus that value; with Position 0 and a stored 16, bb_pos becomes 16.
    /// </summary>
    public static RoyalsocietyInfoData GetRootAsRoyalsocietyInfoData(FlatBuffers.ByteBuffer _bb, RoyalsocietyInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    /// <summary>
    /// Rebinds this accessor to another table by storing the position and the buffer reference, so
    /// one instance can be reused and reads always reflect the buffer's current bytes.
    /// </summary>
    public RoyalsocietyInfoData __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// __offset looks at vtable position 4 + 2 × slot (slot 0 here) and returns 0 when the table
    /// has no entry, which also happens when the writer skipped a value equal to the default 0.
    /// </summary>
    public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int Level { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// The stored int is cast to the enum without a range check, so a number the enum does not
    /// define comes back as that raw value, not as NONE.
    /// </summary>
    public RoyalsocietyGroupCommon Group { get { int o = __offset(8); return o != 0 ? (RoyalsocietyGroupCommon)bb.GetInt(o + bb_pos) : RoyalsocietyGroupCommon.NONE; } }
    /// <summary>
    /// Allocates a new IntPair per call; inside loops the overload taking obj lets one instance be
    /// reused.
    /// </summary>
    public IntPair GetRequireResearch(int j) { return GetRequireResearch(new IntPair(), j); }
    /// <summary>
    /// Elements are structs stored inline 8 bytes apart, so element j starts at the vector's data
    /// start plus j × 8. j is not checked against RequireResearchLength, and null is returned only
    /// when the whole vector is absent.
    /// </summary>
    public IntPair GetRequireResearch(IntPair obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
    /// <summary>
    /// Returns 0 for an absent vector, so a loop bounded by this length never reaches the null path
    /// of the getter.
    /// </summary>
    public int RequireResearchLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
    public IntPair GetRequireBuildingLevel(int j) { return GetRequireBuildingLevel(new IntPair(), j); }
    public IntPair GetRequireBuildingLevel(IntPair obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
    public int RequireBuildingLevelLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
    /// <summary>
    /// 64-bit field at slot 5 (vtable position 14); an absent field and a stored 0 read the same.
    /// </summary>
    public long RequireFood { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long RequireIron { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long RequireOil { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long RequireSilver { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long RequireTime { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public int BuffUid { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int BattlePower { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public IntPair GetRequireItem(int j) { return GetRequireItem(new IntPair(), j); }
    public IntPair GetRequireItem(IntPair obj, int j) { int o = __offset(28); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
    public int RequireItemLength { get { int o = __offset(28); return o != 0 ? __vector_len(o) : 0; } }

    public static FlatBuffers.Offset<Datas.RoyalsocietyInfoData> CreateRoyalsocietyInfoData(FlatBuffers.FlatBufferBuilder builder,
        int kind = 0,
        int level = 0,
        RoyalsocietyGroupCommon group = RoyalsocietyGroupCommon.NONE,
        FlatBuffers.VectorOffset requireResearchOffset = default(FlatBuffers.VectorOffset),
        FlatBuffers.VectorOffset requireBuildingLevelOffset = default(FlatBuffers.VectorOffset),
        long requireFood = 0,
        long requireIron = 0,
        long requireOil = 0,
        long requireSilver = 0,
        long requireTime = 0,
        int buffUid = 0,
        int battlePower = 0,
        FlatBuffers.VectorOffset requireItemOffset = default(FlatBuffers.VectorOffset)) {
      // Each vector offset passed in must already be finished, because the builder cannot build a
      // vector while this object is open. A default VectorOffset has Value 0, matches the default
      // and writes nothing.
      builder.StartObject(13);
      // The 8-byte fields are added first and the 4-byte ones after, which keeps alignment padding
      // small. Readers find fields by slot number, so this order does not change what they see.
      RoyalsocietyInfoData.AddRequireTime(builder, requireTime);
      RoyalsocietyInfoData.AddRequireSilver(builder, requireSilver);
      RoyalsocietyInfoData.AddRequireOil(builder, requireOil);
      RoyalsocietyInfoData.AddRequireIron(builder, requireIron);
      RoyalsocietyInfoData.AddRequireFood(builder, requireFood);
      RoyalsocietyInfoData.AddRequireItem(builder, requireItemOffset);
      RoyalsocietyInfoData.AddBattlePower(builder, battlePower);
      RoyalsocietyInfoData.AddBuffUid(builder, buffUid);
      RoyalsocietyInfoData.AddRequireBuildingLevel(builder, requireBuildingLevelOffset);
      RoyalsocietyInfoData.AddRequireResearch(builder, requireResearchOffset);
      RoyalsocietyInfoData.AddGroup(builder, group);
      RoyalsocietyInfoData.AddLevel(builder, level);
      RoyalsocietyInfoData.AddKind(builder, kind);
      return RoyalsocietyInfoData.EndRoyalsocietyInfoData(builder);
    }

    /// <summary>
    /// Opens an object with 13 slots; until EndRoyalsocietyInfoData only the Add methods may write
    /// to the builder.
    /// </summary>
    public static void StartRoyalsocietyInfoData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(13); }
    /// <summary>
    /// AddInt leaves the field out when kind equals the default 0, unless the builder forces
    /// defaults; the reader then reports 0 anyway.
    /// </summary>
    public static void AddKind(FlatBuffers.FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
    public static void AddLevel(FlatBuffers.FlatBufferBuilder builder, int level) { builder.AddInt(1, level, 0); }
    public static void AddGroup(FlatBuffers.FlatBufferBuilder builder, RoyalsocietyGroupCommon group) { builder.AddInt(2, (int)group, 0); }
    public static void AddRequireResearch(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset requireResearchOffset) { builder.AddOffset(3, requireResearchOffset.Value, 0); }
    /// <summary>
    /// Starts a vector of numElems elements of 8 bytes aligned to 4. The caller then writes the
    /// structs last first, closes with builder.EndVector(), and passes that offset to
    /// AddRequireResearch.
    /// </summary>
    public static void StartRequireResearchVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
    public static void AddRequireBuildingLevel(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset requireBuildingLevelOffset) { builder.AddOffset(4, requireBuildingLevelOffset.Value, 0); }
    public static void StartRequireBuildingLevelVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
    public static void AddRequireFood(FlatBuffers.FlatBufferBuilder builder, long requireFood) { builder.AddLong(5, requireFood, 0); }
    public static void AddRequireIron(FlatBuffers.FlatBufferBuilder builder, long requireIron) { builder.AddLong(6, requireIron, 0); }
    public static void AddRequireOil(FlatBuffers.FlatBufferBuilder builder, long requireOil) { builder.AddLong(7, requireOil, 0); }
    public static void AddRequireSilver(FlatBuffers.FlatBufferBuilder builder, long requireSilver) { builder.AddLong(8, requireSilver, 0); }
    public static void AddRequireTime(FlatBuffers.FlatBufferBuilder builder, long requireTime) { builder.AddLong(9, requireTime, 0); }
    public static void AddBuffUid(FlatBuffers.FlatBufferBuilder builder, int buffUid) { builder.AddInt(10, buffUid, 0); }
    public static void AddBattlePower(FlatBuffers.FlatBufferBuilder builder, int battlePower) { builder.AddInt(11, battlePower, 0); }
    public static void AddRequireItem(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset requireItemOffset) { builder.AddOffset(12, requireItemOffset.Value, 0); }
    public static void StartRequireItemVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
    public static FlatBuffers.Offset<Datas.RoyalsocietyInfoData> EndRoyalsocietyInfoData(FlatBuffers.FlatBufferBuilder builder) {
      // EndObject writes the vtable for the slots added since the start call and returns the
      // table's offset, which is wrapped in a typed Offset for use with this table type.
      int o = builder.EndObject();
      return new FlatBuffers.Offset<Datas.RoyalsocietyInfoData>(o);
    }
  }
}
