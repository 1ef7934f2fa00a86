/*
 * Reads and builds one FlatBuffers table of five fields: Kind, Level, a RequireSkill vector of
 * inline IntPair structs, BuffUid and SkillGroup. Accessors find each field through the vtable and
 * fall back to zero, null or length 0 when the field was not written. The RequireSkill vector must
 * be built and ended before StartLordSkillInfoData or CreateLordSkillInfoData opens the table.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class LordSkillInfoData : Table {
  public LordSkillInfoData() { }
  public static LordSkillInfoData GetRootAsLordSkillInfoData(ByteBuffer _bb) { return GetRootAsLordSkillInfoData(_bb, new LordSkillInfoData()); }
  public static LordSkillInfoData GetRootAsLordSkillInfoData(ByteBuffer _bb, LordSkillInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LordSkillInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is slot 0, and __offset returns 0 for an absent field; because AddInt by
  /// default skips a value equal to its default, a stored 0 also reads back through that branch.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Level { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public IntPair GetRequireSkill(int j) { return GetRequireSkill(new IntPair(), j); }
  /// <summary>
  /// IntPair structs are stored inline at 8 bytes each, so element j is read j*8 bytes past the
  /// vector start with no indirection; j = 3 reads from byte 24.
  /// </summary>
  public IntPair GetRequireSkill(IntPair obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int RequireSkillLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public int BuffUid { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SkillGroup { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static FlatBuffers.Offset<LordSkillInfoData> CreateLordSkillInfoData(FlatBuffers.FlatBufferBuilder builder,
      int kind = 0,
      short level = 0,
      VectorOffset requireSkillOffset = default(VectorOffset),
      int buffUid = 0,
      int skillGroup = 0) {
    builder.StartObject(5);
    // Fields go in by size, 4-byte values and offsets before the 2-byte Level, which limits
    // padding; each Add names its own slot, so this order does not change which slot a field lands
    // in.
    LordSkillInfoData.AddSkillGroup(builder, skillGroup);
    LordSkillInfoData.AddBuffUid(builder, buffUid);
    LordSkillInfoData.AddRequireSkill(builder, requireSkillOffset);
    LordSkillInfoData.AddKind(builder, kind);
    LordSkillInfoData.AddLevel(builder, level);
    return LordSkillInfoData.EndLordSkillInfoData(builder);
  }

  public static void StartLordSkillInfoData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddKind(FlatBuffers.FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddLevel(FlatBuffers.FlatBufferBuilder builder, short level) { builder.AddShort(1, level, 0); }
  public static void AddRequireSkill(FlatBuffers.FlatBufferBuilder builder, VectorOffset requireSkillOffset) { builder.AddOffset(2, requireSkillOffset.Value, 0); }
  /// <summary>
  /// After this call the caller writes numElems IntPair structs, last element first, and closes the
  /// vector with the builder's EndVector.
  /// </summary>
  public static void StartRequireSkillVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static void AddBuffUid(FlatBuffers.FlatBufferBuilder builder, int buffUid) { builder.AddInt(3, buffUid, 0); }
  public static void AddSkillGroup(FlatBuffers.FlatBufferBuilder builder, int skillGroup) { builder.AddInt(4, skillGroup, 0); }
  public static FlatBuffers.Offset<LordSkillInfoData> EndLordSkillInfoData(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<LordSkillInfoData>(o);
  }
};


}
