// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Holds five fields: Result, DropCount and DropBoxKind as ints in slots 0, 2 and 4, and WaitTime
/// and DropBoxInitTime as longs in slots 1 and 3.
/// </summary>
public sealed class GS_CALLED_DROPBOX_DROP_ACK : Table {
  public static GS_CALLED_DROPBOX_DROP_ACK GetRootAsGS_CALLED_DROPBOX_DROP_ACK(ByteBuffer _bb) { return GetRootAsGS_CALLED_DROPBOX_DROP_ACK(_bb, new GS_CALLED_DROPBOX_DROP_ACK()); }
  public static GS_CALLED_DROPBOX_DROP_ACK GetRootAsGS_CALLED_DROPBOX_DROP_ACK(ByteBuffer _bb, GS_CALLED_DROPBOX_DROP_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CALLED_DROPBOX_DROP_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads an 8-byte value at the field's position and returns 0 when the field is absent.
  /// </summary>
  public long WaitTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DropCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long DropBoxInitTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DropBoxKind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CALLED_DROPBOX_DROP_ACK> CreateGS_CALLED_DROPBOX_DROP_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long WaitTime = 0,
      int DropCount = 0,
      long DropBoxInitTime = 0,
      int DropBoxKind = 0) {
    // The two longs are added first so their 8-byte alignment is met before the 4-byte ints;
    // adding an int first could put padding before each long. The numbers in the Add calls keep
    // the slot order, not this call order.
    builder.StartObject(5);
    GS_CALLED_DROPBOX_DROP_ACK.AddDropBoxInitTime(builder, DropBoxInitTime);
    GS_CALLED_DROPBOX_DROP_ACK.AddWaitTime(builder, WaitTime);
    GS_CALLED_DROPBOX_DROP_ACK.AddDropBoxKind(builder, DropBoxKind);
    GS_CALLED_DROPBOX_DROP_ACK.AddDropCount(builder, DropCount);
    // Result is added last but still lands in slot 0, because AddResult names slot 0.
    GS_CALLED_DROPBOX_DROP_ACK.AddResult(builder, Result);
    return GS_CALLED_DROPBOX_DROP_ACK.EndGS_CALLED_DROPBOX_DROP_ACK(builder);
  }

  public static void StartGS_CALLED_DROPBOX_DROP_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// Slot 1 maps to vtable entry 6, the one WaitTime reads. A WaitTime of 0 is not written and
  /// reads back as 0.
  /// </summary>
  public static void AddWaitTime(FlatBufferBuilder builder, long WaitTime) { builder.AddLong(1, WaitTime, 0); }
  public static void AddDropCount(FlatBufferBuilder builder, int DropCount) { builder.AddInt(2, DropCount, 0); }
  public static void AddDropBoxInitTime(FlatBufferBuilder builder, long DropBoxInitTime) { builder.AddLong(3, DropBoxInitTime, 0); }
  public static void AddDropBoxKind(FlatBufferBuilder builder, int DropBoxKind) { builder.AddInt(4, DropBoxKind, 0); }
  public static Offset<GS_CALLED_DROPBOX_DROP_ACK> EndGS_CALLED_DROPBOX_DROP_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CALLED_DROPBOX_DROP_ACK>(o);
  }
  /// <summary>
  /// Must follow End on the same builder. GetRootAsGS_CALLED_DROPBOX_DROP_ACK then starts reading
  /// the resulting buffer at the root offset written here.
  /// </summary>
  public static void FinishGS_CALLED_DROPBOX_DROP_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CALLED_DROPBOX_DROP_ACK> offset) { builder.Finish(offset.Value); }
};


}
