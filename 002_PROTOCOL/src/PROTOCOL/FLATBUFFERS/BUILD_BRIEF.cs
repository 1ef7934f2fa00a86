// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Three int fields at vtable slots 4, 6 and 8, which map to field indices 0, 1 and 2. A field that
/// was never written reads as 0.
/// </summary>
public sealed class BUILD_BRIEF : Table {
  public static BUILD_BRIEF GetRootAsBUILD_BRIEF(ByteBuffer _bb) { return GetRootAsBUILD_BRIEF(_bb, new BUILD_BRIEF()); }
  /// <summary>
  /// Reads the root offset at the buffer's Position and adds Position to it, the same way the other
  /// tables locate their root.
  /// </summary>
  public static BUILD_BRIEF GetRootAsBUILD_BRIEF(ByteBuffer _bb, BUILD_BRIEF obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BUILD_BRIEF __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int BuildKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Returns 0 both when Durability was written as 0 and when it was omitted, because a value equal
  /// to the 0 default is never stored.
  /// </summary>
  public int Durability { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<BUILD_BRIEF> CreateBUILD_BRIEF(FlatBufferBuilder builder,
      int BuildKind = 0,
      int Level = 0,
      int Durability = 0) {
    // All three fields are 4-byte ints, so the order of the Add calls changes no alignment. Only
    // the slot indices fix the layout readers see.
    builder.StartObject(3);
    BUILD_BRIEF.AddDurability(builder, Durability);
    BUILD_BRIEF.AddLevel(builder, Level);
    BUILD_BRIEF.AddBuildKind(builder, BuildKind);
    return BUILD_BRIEF.EndBUILD_BRIEF(builder);
  }

  public static void StartBUILD_BRIEF(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(0, BuildKind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(1, Level, 0); }
  public static void AddDurability(FlatBufferBuilder builder, int Durability) { builder.AddInt(2, Durability, 0); }
  /// <summary>
  /// Pairs with StartBUILD_BRIEF. The returned offset is what a parent table or Finish expects.
  /// </summary>
  public static Offset<BUILD_BRIEF> EndBUILD_BRIEF(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BUILD_BRIEF>(o);
  }
};


}
