/*
 * Reads and writes a one-field FlatBuffers table that holds an int Version. A reader calls
 * GetRootAsPROTOCOL_VERSION on a finished ByteBuffer. A writer calls CreatePROTOCOL_VERSION, or
 * StartPROTOCOL_VERSION, AddVersion and EndPROTOCOL_VERSION, and then
 * FinishPROTOCOL_VERSIONBuffer, which writes the root offset that GetRoot reads.
 */
namespace PROTOCOL.COMMON.SHARED
{

using global::System;
using global::FlatBuffers;

public sealed class PROTOCOL_VERSION : Table {
  public static PROTOCOL_VERSION GetRootAsPROTOCOL_VERSION(ByteBuffer _bb) { return GetRootAsPROTOCOL_VERSION(_bb, new PROTOCOL_VERSION()); }
  public static PROTOCOL_VERSION GetRootAsPROTOCOL_VERSION(ByteBuffer _bb, PROTOCOL_VERSION obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PROTOCOL_VERSION __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// AddInt does not write a value equal to its default of 34495, so that value reaches the reader
  /// only through this absent-field branch. The two constants must therefore change together.
  /// </summary>
  public int Version { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)34495; } }

  public static Offset<PROTOCOL_VERSION> CreatePROTOCOL_VERSION(FlatBufferBuilder builder,
      int Version = 34495) {
    builder.StartObject(1);
    PROTOCOL_VERSION.AddVersion(builder, Version);
    return PROTOCOL_VERSION.EndPROTOCOL_VERSION(builder);
  }

  public static void StartPROTOCOL_VERSION(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddVersion(FlatBufferBuilder builder, int Version) { builder.AddInt(0, Version, 34495); }
  public static Offset<PROTOCOL_VERSION> EndPROTOCOL_VERSION(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL_VERSION>(o);
  }
  public static void FinishPROTOCOL_VERSIONBuffer(FlatBufferBuilder builder, Offset<PROTOCOL_VERSION> offset) { builder.Finish(offset.Value); }
};


}
