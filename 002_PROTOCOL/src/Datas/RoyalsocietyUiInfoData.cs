/*
 * Reads and writes a FlatBuffers table with eleven slots that mix ints, an enum stored as an int,
 * 16-bit shorts, four strings and a vector of 4-byte ShortPair structs. Accessors look up their
 * slot in the vtable on every read and fall back to 0, NONE or null when it is absent. Strings and
 * the TreeBranch vector must be created in the builder before StartRoyalsocietyUiInfoData or
 * CreateRoyalsocietyUiInfoData. The Add methods only store offsets to them.
 */
using System;

namespace Datas {
  public sealed class RoyalsocietyUiInfoData : FlatBuffers.Table {
    public RoyalsocietyUiInfoData() {  }
    public static RoyalsocietyUiInfoData GetRootAsRoyalsocietyUiInfoData(FlatBuffers.ByteBuffer _bb) { return GetRootAsRoyalsocietyUiInfoData(_bb, new RoyalsocietyUiInfoData()); }
    public static RoyalsocietyUiInfoData GetRootAsRoyalsocietyUiInfoData(FlatBuffers.ByteBuffer _bb, RoyalsocietyUiInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public RoyalsocietyUiInfoData __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public int Category { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public RoyalsocietyGroup Group { get { int o = __offset(8); return o != 0 ? (RoyalsocietyGroup)bb.GetInt(o + bb_pos) : RoyalsocietyGroup.NONE; } }
    /// <summary>
    /// An absent string gives null, not an empty string; __string decodes UTF-8 into a new string
    /// on each access, so repeated reads allocate.
    /// </summary>
    public string Icon { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
    /// <summary>
    /// Returns the raw UTF-8 bytes as a segment over the buffer without decoding, or null when the
    /// field is absent.
    /// </summary>
    public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(10); }
    /// <summary>
    /// A 2-byte field; an absent field and a stored 0 read the same.
    /// </summary>
    public short PositionX { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short PositionY { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public ShortPair GetTreeBranch(int j) { return GetTreeBranch(new ShortPair(), j); }
    /// <summary>
    /// ShortPair elements sit inline 4 bytes apart, so element 3 starts 12 bytes after the vector's
    /// data start. j is not checked against TreeBranchLength.
    /// </summary>
    public ShortPair GetTreeBranch(ShortPair obj, int j) { int o = __offset(16); return o != 0 ? obj.__init(__vector(o) + j * 4, bb) : null; }
    public int TreeBranchLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
    public string Name { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
    public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(18); }
    public string Instruction { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
    public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(20); }
    public string Measure { get { int o = __offset(22); return o != 0 ? __string(o + bb_pos) : null; } }
    public ArraySegment<byte>? GetMeasureBytes() { return __vector_as_arraysegment(22); }
    public short Tier { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

    public static FlatBuffers.Offset<Datas.RoyalsocietyUiInfoData> CreateRoyalsocietyUiInfoData(FlatBuffers.FlatBufferBuilder builder,
        int category = 0,
        int kind = 0,
        RoyalsocietyGroup group = RoyalsocietyGroup.NONE,
        FlatBuffers.StringOffset iconOffset = default(FlatBuffers.StringOffset),
        short positionX = 0,
        short positionY = 0,
        FlatBuffers.VectorOffset treeBranchOffset = default(FlatBuffers.VectorOffset),
        FlatBuffers.StringOffset nameOffset = default(FlatBuffers.StringOffset),
        FlatBuffers.StringOffset instructionOffset = default(FlatBuffers.StringOffset),
        FlatBuffers.StringOffset measureOffset = default(FlatBuffers.StringOffset),
        short tier = 0) {
      // The string and vector offsets must come from objects finished before this call. Default
      // offsets have Value 0 and leave those fields absent, which readers see as null or length 0.
      builder.StartObject(11);
      // The 4-byte offsets and ints are added before the 2-byte shorts so that alignment padding
      // stays small. Readers locate fields by slot, not by this order.
      RoyalsocietyUiInfoData.AddMeasure(builder, measureOffset);
      RoyalsocietyUiInfoData.AddInstruction(builder, instructionOffset);
      RoyalsocietyUiInfoData.AddName(builder, nameOffset);
      RoyalsocietyUiInfoData.AddTreeBranch(builder, treeBranchOffset);
      RoyalsocietyUiInfoData.AddIcon(builder, iconOffset);
      RoyalsocietyUiInfoData.AddGroup(builder, group);
      RoyalsocietyUiInfoData.AddKind(builder, kind);
      RoyalsocietyUiInfoData.AddCategory(builder, category);
      RoyalsocietyUiInfoData.AddTier(builder, tier);
      RoyalsocietyUiInfoData.AddPositionY(builder, positionY);
      RoyalsocietyUiInfoData.AddPositionX(builder, positionX);
      return RoyalsocietyUiInfoData.EndRoyalsocietyUiInfoData(builder);
    }

    public static void StartRoyalsocietyUiInfoData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(11); }
    public static void AddCategory(FlatBuffers.FlatBufferBuilder builder, int category) { builder.AddInt(0, category, 0); }
    public static void AddKind(FlatBuffers.FlatBufferBuilder builder, int kind) { builder.AddInt(1, kind, 0); }
    public static void AddGroup(FlatBuffers.FlatBufferBuilder builder, RoyalsocietyGroup group) { builder.AddInt(2, (int)group, 0); }
    /// <summary>
    /// Stores a relative offset to a string already in the buffer; Value 0 equals the default and
    /// is skipped.
    /// </summary>
    public static void AddIcon(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset iconOffset) { builder.AddOffset(3, iconOffset.Value, 0); }
    public static void AddPositionX(FlatBuffers.FlatBufferBuilder builder, short positionX) { builder.AddShort(4, positionX, 0); }
    public static void AddPositionY(FlatBuffers.FlatBufferBuilder builder, short positionY) { builder.AddShort(5, positionY, 0); }
    public static void AddTreeBranch(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset treeBranchOffset) { builder.AddOffset(6, treeBranchOffset.Value, 0); }
    /// <summary>
    /// Element size 4 with 2-byte alignment matches a pair of shorts. Write the elements last first
    /// and close with builder.EndVector().
    /// </summary>
    public static void StartTreeBranchVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 2); }
    public static void AddName(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset nameOffset) { builder.AddOffset(7, nameOffset.Value, 0); }
    public static void AddInstruction(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset instructionOffset) { builder.AddOffset(8, instructionOffset.Value, 0); }
    public static void AddMeasure(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset measureOffset) { builder.AddOffset(9, measureOffset.Value, 0); }
    /// <summary>
    /// Slot 10 maps to vtable position 24, the same position the Tier getter reads.
    /// </summary>
    public static void AddTier(FlatBuffers.FlatBufferBuilder builder, short tier) { builder.AddShort(10, tier, 0); }
    public static FlatBuffers.Offset<Datas.RoyalsocietyUiInfoData> EndRoyalsocietyUiInfoData(FlatBuffers.FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new FlatBuffers.Offset<Datas.RoyalsocietyUiInfoData>(o);
    }
  }
}
