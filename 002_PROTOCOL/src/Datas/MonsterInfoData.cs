// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Views and builds one monster record as a twelve-field FlatBuffers table: three drop-item vectors
/// (kinds as ints, icons and names as strings), int fields such as Kind, Level and Size, and Name
/// and Instruction strings. The three drop lists are separate vectors with separate Length
/// properties, and nothing here requires them to be equally long. Writers must create every string,
/// both string vectors and the int vector before StartMonsterInfoData or CreateMonsterInfoData,
/// because the builder rejects new objects while a table is open.
/// </summary>
public sealed class MonsterInfoData : Table {
  public static MonsterInfoData GetRootAsMonsterInfoData(ByteBuffer _bb) { return GetRootAsMonsterInfoData(_bb, new MonsterInfoData()); }
  public static MonsterInfoData GetRootAsMonsterInfoData(ByteBuffer _bb, MonsterInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int DropItemKindLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Ints sit directly in the vector, four bytes each, so entry j is read at __vector(o)+j*4 with
  /// no indirection; when the vector is absent every index returns 0, which looks the same as a
  /// stored 0.
  /// </summary>
  public int GetDropItemKind(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Exposes the int vector's raw little-endian bytes, four per entry, or null when absent; a
  /// vector of 3 kinds yields 12 bytes.
  /// </summary>
  public ArraySegment<byte>? GetDropItemKindBytes() { return __vector_as_arraysegment(4); }
  public int EventItemCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DropItemIconLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each element is a four-byte offset that __string follows to the string before decoding it, the
  /// one extra hop compared with the int vector; null when the vector is absent.
  /// </summary>
  public string GetDropItemIcon(int j) { int o = __offset(10); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int DropItemNameLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public string GetDropItemName(int j) { int o = __offset(12); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public string Instruction { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(14); }
  public int Kind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(20); }
  public int RecyclerKind { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Size { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Variation { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Every parameter defaults to zero or an empty offset, each equal to its field default and so
  /// left out of the buffer, which lets callers pass only the fields they have.
  /// </summary>
  public static Offset<MonsterInfoData> CreateMonsterInfoData(FlatBufferBuilder builder,
      VectorOffset dropItemKindOffset = default(VectorOffset),
      int eventItemCount = 0,
      int eventItemKind = 0,
      VectorOffset dropItemIconOffset = default(VectorOffset),
      VectorOffset dropItemNameOffset = default(VectorOffset),
      StringOffset instructionOffset = default(StringOffset),
      int kind = 0,
      int level = 0,
      StringOffset nameOffset = default(StringOffset),
      int recyclerKind = 0,
      int size = 0,
      int variation = 0) {
    // Fields are added from slot 11 down to slot 0; all are four bytes wide, so the order changes
    // only the layout, not what readers get, since each getter finds its value through its vtable
    // slot.
    builder.StartObject(12);
    MonsterInfoData.AddVariation(builder, variation);
    MonsterInfoData.AddSize(builder, size);
    MonsterInfoData.AddRecyclerKind(builder, recyclerKind);
    MonsterInfoData.AddName(builder, nameOffset);
    MonsterInfoData.AddLevel(builder, level);
    MonsterInfoData.AddKind(builder, kind);
    MonsterInfoData.AddInstruction(builder, instructionOffset);
    MonsterInfoData.AddDropItemName(builder, dropItemNameOffset);
    MonsterInfoData.AddDropItemIcon(builder, dropItemIconOffset);
    MonsterInfoData.AddEventItemKind(builder, eventItemKind);
    MonsterInfoData.AddEventItemCount(builder, eventItemCount);
    MonsterInfoData.AddDropItemKind(builder, dropItemKindOffset);
    return MonsterInfoData.EndMonsterInfoData(builder);
  }

  public static void StartMonsterInfoData(FlatBufferBuilder builder) { builder.StartObject(12); }
  /// <summary>
  /// Field 0 maps to vtable offset 4, which DropItemKindLength and GetDropItemKind read.
  /// </summary>
  public static void AddDropItemKind(FlatBufferBuilder builder, VectorOffset dropItemKindOffset) { builder.AddOffset(0, dropItemKindOffset.Value, 0); }
  public static void AddEventItemCount(FlatBufferBuilder builder, int eventItemCount) { builder.AddInt(1, eventItemCount, 0); }
  public static void AddEventItemKind(FlatBufferBuilder builder, int eventItemKind) { builder.AddInt(2, eventItemKind, 0); }
  public static void AddDropItemIcon(FlatBufferBuilder builder, VectorOffset dropItemIconOffset) { builder.AddOffset(3, dropItemIconOffset.Value, 0); }
  public static void AddDropItemName(FlatBufferBuilder builder, VectorOffset dropItemNameOffset) { builder.AddOffset(4, dropItemNameOffset.Value, 0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(5, instructionOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(6, kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(7, level, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(8, nameOffset.Value, 0); }
  public static void AddRecyclerKind(FlatBufferBuilder builder, int recyclerKind) { builder.AddInt(9, recyclerKind, 0); }
  public static void AddSize(FlatBufferBuilder builder, int size) { builder.AddInt(10, size, 0); }
  public static void AddVariation(FlatBufferBuilder builder, int variation) { builder.AddInt(11, variation, 0); }
  /// <summary>
  /// Adds ints from the last index to the first because the builder fills backwards, so data[0]
  /// becomes entry 0; for {7, 8, 9}, GetDropItemKind(0) returns 7.
  /// </summary>
  public static VectorOffset CreateDropItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartDropItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Takes offsets of strings already created with the same builder; the elements are those
  /// offsets, not the text, so one string offset may appear in several entries.
  /// </summary>
  public static VectorOffset CreateDropItemIconVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDropItemIconVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateDropItemNameVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDropItemNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MonsterInfoData> EndMonsterInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterInfoData>(o);
  }
};


}
