/*
 * Reads and writes a FlatBuffers table with two 16-bit fields, FlagID and SymbolID. Readers bind
 * an accessor to a received ByteBuffer through GetRootAsGUILDFLAG. Writers call CreateGUILDFLAG,
 * or call StartGUILDFLAG, the Add methods and EndGUILDFLAG in that order on one builder.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

public sealed class GUILDFLAG : Table {
  public static GUILDFLAG GetRootAsGUILDFLAG(ByteBuffer _bb) { return GetRootAsGUILDFLAG(_bb, new GUILDFLAG()); }
  /// <summary>
  /// Reads the root offset stored at the buffer's Position and adds Position to it, so a finished
  /// GUILDFLAG root must already sit there.
  /// </summary>
  public static GUILDFLAG GetRootAsGUILDFLAG(ByteBuffer _bb, GUILDFLAG obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILDFLAG __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// FlagID is slot 0 and SymbolID is slot 1, giving vtable offsets 4 and 6; a field that was never
  /// written reads as 0.
  /// </summary>
  public short FlagID { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short SymbolID { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GUILDFLAG> CreateGUILDFLAG(FlatBufferBuilder builder,
      short FlagID = 0,
      short SymbolID = 0) {
    builder.StartObject(2);
    GUILDFLAG.AddSymbolID(builder, SymbolID);
    GUILDFLAG.AddFlagID(builder, FlagID);
    return GUILDFLAG.EndGUILDFLAG(builder);
  }

  public static void StartGUILDFLAG(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddFlagID(FlatBufferBuilder builder, short FlagID) { builder.AddShort(0, FlagID, 0); }
  public static void AddSymbolID(FlatBufferBuilder builder, short SymbolID) { builder.AddShort(1, SymbolID, 0); }
  public static Offset<GUILDFLAG> EndGUILDFLAG(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILDFLAG>(o);
  }
};


}
