/*
 * Reads and writes one FlatBuffers table with two fields: a byte vector in slot 0 and an int in
 * slot 1. Readers attach to a buffer through GetRoot or __init, and each property looks its field
 * up in the vtable, returning 0 or a zero length when the field was not written. Writers build the
 * byte vector first, then call Start, the Add methods and End in that order, or use the Create
 * shortcut.
 */
namespace PROTOCOL.FLATBUFFERS
{

using System;

using global::System.Collections.Generic;

using FlatBuffers;

public sealed class GUIDE_SHOW_INFO : Table {
  public static GUIDE_SHOW_INFO GetRootAsGUIDE_SHOW_INFO(ByteBuffer _bb) { return GetRootAsGUIDE_SHOW_INFO(_bb, new GUIDE_SHOW_INFO()); }
  /// <summary>
  /// The table's position is the 32-bit offset stored at the buffer's current Position plus that
  /// Position; for example, a Position of 0 holding 12 puts the table at 12.
  /// </summary>
  public static GUIDE_SHOW_INFO GetRootAsGUIDE_SHOW_INFO(ByteBuffer _bb, GUIDE_SHOW_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUIDE_SHOW_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte GetDlg(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int DlgLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetDlgBytes() { return __vector_as_arraysegment(4); }
  public int Index { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GUIDE_SHOW_INFO> CreateGUIDE_SHOW_INFO(FlatBufferBuilder builder,
      VectorOffset DlgOffset = default(VectorOffset),
      int Index = 0) {
    builder.StartObject(2);
    GUIDE_SHOW_INFO.AddIndex(builder, Index);
    GUIDE_SHOW_INFO.AddDlg(builder, DlgOffset);
    return GUIDE_SHOW_INFO.EndGUIDE_SHOW_INFO(builder);
  }

  public static void StartGUIDE_SHOW_INFO(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddDlg(FlatBufferBuilder builder, VectorOffset DlgOffset) { builder.AddOffset(0, DlgOffset.Value, 0); }
  /// <summary>
  /// Bytes are pushed last to first because the builder grows backwards, so data[0] is what
  /// GetDlg(0) later reads.
  /// </summary>
  public static VectorOffset CreateDlgVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartDlgVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddIndex(FlatBufferBuilder builder, int Index) { builder.AddInt(1, Index, 0); }
  public static Offset<GUIDE_SHOW_INFO> EndGUIDE_SHOW_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUIDE_SHOW_INFO>(o);
  }
};
}
