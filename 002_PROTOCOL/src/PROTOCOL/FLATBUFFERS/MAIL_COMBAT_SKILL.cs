// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A read-only view over one table inside a ByteBuffer. It keeps only the buffer and the table's
/// start (bb_pos), and every getter looks its field up through the table's vtable on each call.
/// Nothing is copied out, so the buffer must stay unchanged while the view is in use. The static
/// methods do the writing by appending to a FlatBufferBuilder.
/// </summary>
public sealed class MAIL_COMBAT_SKILL : Table {
  /// <summary>
  /// Allocates a new view on every call; in a loop, the two-argument overload lets one instance be
  /// reused.
  /// </summary>
  public static MAIL_COMBAT_SKILL GetRootAsMAIL_COMBAT_SKILL(ByteBuffer _bb) { return GetRootAsMAIL_COMBAT_SKILL(_bb, new MAIL_COMBAT_SKILL()); }
  /// <summary>
  /// The 4 bytes at the buffer's Position hold the root table's offset relative to that Position,
  /// so the table starts at Position plus that value. For example, Position 0 with a stored 12
  /// places the table at byte 12. This holds only for a buffer finished with a MAIL_COMBAT_SKILL as
  /// its root.
  /// </summary>
  public static MAIL_COMBAT_SKILL GetRootAsMAIL_COMBAT_SKILL(ByteBuffer _bb, MAIL_COMBAT_SKILL obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Repoints this instance at another table and returns it. The vector getters use this to reuse a
  /// caller-supplied object instead of allocating.
  /// </summary>
  public MAIL_COMBAT_SKILL __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A field with index n has its vtable entry at 4 + 2n, so Kind (index 0) is at 4 and Type (index
  /// 1) at 6. __offset returns 0 when the table has no entry for that slot, and the getter then
  /// yields 0. Because AddInt drops a value equal to its default unless the builder forces
  /// defaults, a written 0 and a missing field read back the same.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Type { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Returns 0 when the vector is absent, so a loop bounded by this count never reaches
  /// GetMissileData's null return.
  /// </summary>
  public int MissileDataLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_SHIP_SKILL_MISSILE_DATA GetMissileData(int j) { return GetMissileData(new MAIL_SHIP_SKILL_MISSILE_DATA(), j); }
  /// <summary>
  /// Each element is a 4-byte offset, so element j sits at the vector's start plus j × 4, and
  /// __indirect follows it to the child table. No range check is made, so j must stay in
  /// 0..MissileDataLength-1. Returns obj re-initialised, or null when the vector is absent.
  /// </summary>
  public MAIL_SHIP_SKILL_MISSILE_DATA GetMissileData(MAIL_SHIP_SKILL_MISSILE_DATA obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Cost is index 3, so its vtable entry is at 4 + 2 × 3 = 10.
  /// </summary>
  public int Cost { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// TargetCount is index 4, so its entry is at 12; a missing field reads as 0.
  /// </summary>
  public int TargetCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Also 0 when absent; this count is the bound for j in GetCrowdControl.
  /// </summary>
  public int CrowdControlLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_CROWD_CONTROL GetCrowdControl(int j) { return GetCrowdControl(new MAIL_CROWD_CONTROL(), j); }
  /// <summary>
  /// Indexing works as in GetMissileData: 4-byte offsets at start + j × 4, each followed to its
  /// table, with no check of j against CrowdControlLength.
  /// </summary>
  public MAIL_CROWD_CONTROL GetCrowdControl(MAIL_CROWD_CONTROL obj, int j) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int AttackTargetTypeLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The elements are plain 4-byte ints stored inline, so no __indirect is needed. Element j is
  /// read directly at start + j × 4, and every j yields 0 when the vector is absent.
  /// </summary>
  public int GetAttackTargetType(int j) { int o = __offset(16); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Exposes the whole vector's raw little-endian bytes without copying, 4 per element, or null
  /// when the vector is absent. A length of 3 gives a 12-byte segment.
  /// </summary>
  public ArraySegment<byte>? GetAttackTargetTypeBytes() { return __vector_as_arraysegment(16); }
  public int ActiveBuffTargetTypeLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Same inline int layout as GetAttackTargetType, read from the vector at vtable entry 18.
  /// </summary>
  public int GetActiveBuffTargetType(int j) { int o = __offset(18); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Raw 4-bytes-per-element view of ActiveBuffTargetType, or null when absent.
  /// </summary>
  public ArraySegment<byte>? GetActiveBuffTargetTypeBytes() { return __vector_as_arraysegment(18); }
  public int PassiveBuffLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_SHIP_SKILL_PASSIVE_BUFF GetPassiveBuff(int j) { return GetPassiveBuff(new MAIL_SHIP_SKILL_PASSIVE_BUFF(), j); }
  /// <summary>
  /// Offset vector like MissileData: element j is followed through __indirect, and j must be below
  /// PassiveBuffLength.
  /// </summary>
  public MAIL_SHIP_SKILL_PASSIVE_BUFF GetPassiveBuff(MAIL_SHIP_SKILL_PASSIVE_BUFF obj, int j) { int o = __offset(20); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SpecialAbilityLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_SHIP_SKILL_SPECIAL_ABILITY GetSpecialAbility(int j) { return GetSpecialAbility(new MAIL_SHIP_SKILL_SPECIAL_ABILITY(), j); }
  /// <summary>
  /// Last field (index 9, entry 22); the same offset-vector rules apply, with a null return when
  /// absent.
  /// </summary>
  public MAIL_SHIP_SKILL_SPECIAL_ABILITY GetSpecialAbility(MAIL_SHIP_SKILL_SPECIAL_ABILITY obj, int j) { int o = __offset(22); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// Builds the whole table in one call. Every VectorOffset must come from a Create*Vector or
  /// Start/EndVector call made before this one, because the builder refuses to start a vector or
  /// child table while this object is open. Arguments left at 0 or a default offset are omitted and
  /// read back as 0 or as an empty vector.
  /// </summary>
  public static Offset<MAIL_COMBAT_SKILL> CreateMAIL_COMBAT_SKILL(FlatBufferBuilder builder,
      int Kind = 0,
      int Type = 0,
      VectorOffset MissileDataOffset = default(VectorOffset),
      int Cost = 0,
      int TargetCount = 0,
      VectorOffset CrowdControlOffset = default(VectorOffset),
      VectorOffset AttackTargetTypeOffset = default(VectorOffset),
      VectorOffset ActiveBuffTargetTypeOffset = default(VectorOffset),
      VectorOffset PassiveBuffOffset = default(VectorOffset),
      VectorOffset SpecialAbilityOffset = default(VectorOffset)) {
    // 10 is the slot count, covering indices 0 to 9 used by the Add methods.
    builder.StartObject(10);
    // Fields are added from the last index to the first. All of them are 4 bytes wide, so the
    // order adds no padding. The vtable records each value by index, so readers see the same
    // fields in any order.
    MAIL_COMBAT_SKILL.AddSpecialAbility(builder, SpecialAbilityOffset);
    MAIL_COMBAT_SKILL.AddPassiveBuff(builder, PassiveBuffOffset);
    MAIL_COMBAT_SKILL.AddActiveBuffTargetType(builder, ActiveBuffTargetTypeOffset);
    MAIL_COMBAT_SKILL.AddAttackTargetType(builder, AttackTargetTypeOffset);
    MAIL_COMBAT_SKILL.AddCrowdControl(builder, CrowdControlOffset);
    MAIL_COMBAT_SKILL.AddTargetCount(builder, TargetCount);
    MAIL_COMBAT_SKILL.AddCost(builder, Cost);
    MAIL_COMBAT_SKILL.AddMissileData(builder, MissileDataOffset);
    MAIL_COMBAT_SKILL.AddType(builder, Type);
    MAIL_COMBAT_SKILL.AddKind(builder, Kind);
    // EndObject writes the vtable and yields the finished table's position in the builder.
    return MAIL_COMBAT_SKILL.EndMAIL_COMBAT_SKILL(builder);
  }

  /// <summary>
  /// Starts the field-by-field path: call this, then any Add methods, then EndMAIL_COMBAT_SKILL.
  /// Any vector referenced must be finished before this call.
  /// </summary>
  public static void StartMAIL_COMBAT_SKILL(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddType(FlatBufferBuilder builder, int Type) { builder.AddInt(1, Type, 0); }
  /// <summary>
  /// The stored value is relative to where it lands, so the vector must already exist in the
  /// builder. A default VectorOffset has Value 0, which equals the default and is skipped, leaving
  /// the field absent.
  /// </summary>
  public static void AddMissileData(FlatBufferBuilder builder, VectorOffset MissileDataOffset) { builder.AddOffset(2, MissileDataOffset.Value, 0); }
  public static void AddCost(FlatBufferBuilder builder, int Cost) { builder.AddInt(3, Cost, 0); }
  public static void AddTargetCount(FlatBufferBuilder builder, int TargetCount) { builder.AddInt(4, TargetCount, 0); }
  public static void AddCrowdControl(FlatBufferBuilder builder, VectorOffset CrowdControlOffset) { builder.AddOffset(5, CrowdControlOffset.Value, 0); }
  public static void AddAttackTargetType(FlatBufferBuilder builder, VectorOffset AttackTargetTypeOffset) { builder.AddOffset(6, AttackTargetTypeOffset.Value, 0); }
  public static void AddActiveBuffTargetType(FlatBufferBuilder builder, VectorOffset ActiveBuffTargetTypeOffset) { builder.AddOffset(7, ActiveBuffTargetTypeOffset.Value, 0); }
  public static void AddPassiveBuff(FlatBufferBuilder builder, VectorOffset PassiveBuffOffset) { builder.AddOffset(8, PassiveBuffOffset.Value, 0); }
  public static void AddSpecialAbility(FlatBufferBuilder builder, VectorOffset SpecialAbilityOffset) { builder.AddOffset(9, SpecialAbilityOffset.Value, 0); }
  /// <summary>
  /// The builder fills its buffer from the end towards the start, so elements are pushed last-first
  /// to come out in array order. StartVector(4, n, 4) prepares n 4-byte elements aligned to 4. An
  /// empty array still produces a present vector of length 0.
  /// </summary>
  public static VectorOffset CreateMissileDataVector(FlatBufferBuilder builder, Offset<MAIL_SHIP_SKILL_MISSILE_DATA>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, push exactly numElems table offsets last-first with builder.AddOffset, then
  /// call builder.EndVector for the VectorOffset.
  /// </summary>
  public static void StartMissileDataVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateCrowdControlVector(FlatBufferBuilder builder, Offset<MAIL_CROWD_CONTROL>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCrowdControlVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Pushes the ints themselves rather than offsets, again last-first, so data[0] becomes element
  /// 0.
  /// </summary>
  public static VectorOffset CreateAttackTargetTypeVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Follow with numElems builder.AddInt calls in reverse order, then builder.EndVector.
  /// </summary>
  public static void StartAttackTargetTypeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Same inline int layout and reverse push as CreateAttackTargetTypeVector, for index 7.
  /// </summary>
  public static VectorOffset CreateActiveBuffTargetTypeVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartActiveBuffTargetTypeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Each entry must be an already finished MAIL_SHIP_SKILL_PASSIVE_BUFF offset; they are pushed
  /// last-first.
  /// </summary>
  public static VectorOffset CreatePassiveBuffVector(FlatBufferBuilder builder, Offset<MAIL_SHIP_SKILL_PASSIVE_BUFF>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPassiveBuffVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Same reverse push of finished table offsets, for SpecialAbility at index 9.
  /// </summary>
  public static VectorOffset CreateSpecialAbilityVector(FlatBufferBuilder builder, Offset<MAIL_SHIP_SKILL_SPECIAL_ABILITY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSpecialAbilityVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Closes the object opened by StartMAIL_COMBAT_SKILL, and the builder reuses an identical
  /// earlier vtable when one exists. The returned offset goes to a parent's Add method, into a
  /// vector, or to builder.Finish, which writes the root offset that GetRootAsMAIL_COMBAT_SKILL
  /// reads.
  /// </summary>
  public static Offset<MAIL_COMBAT_SKILL> EndMAIL_COMBAT_SKILL(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_COMBAT_SKILL>(o);
  }
};


}
