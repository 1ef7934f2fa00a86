/*
 * Reads and writes a one-field FlatBuffers table whose only field is an unsigned 32-bit Key. A
 * reader opens it with GetRootAsPUBLIC_KEY. A writer builds it with CreatePUBLIC_KEY, or the
 * Start, AddKey and End calls, and then FinishPUBLIC_KEYBuffer.
 */
namespace PROTOCOL.COMMON.SHARED
{

using global::System;
using global::FlatBuffers;

public sealed class PUBLIC_KEY : Table {
  public static PUBLIC_KEY GetRootAsPUBLIC_KEY(ByteBuffer _bb) { return GetRootAsPUBLIC_KEY(_bb, new PUBLIC_KEY()); }
  public static PUBLIC_KEY GetRootAsPUBLIC_KEY(ByteBuffer _bb, PUBLIC_KEY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PUBLIC_KEY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public uint Key { get { int o = __offset(4); return o != 0 ? bb.GetUint(o + bb_pos) : (uint)53619041; } }

  public static Offset<PUBLIC_KEY> CreatePUBLIC_KEY(FlatBufferBuilder builder,
      uint Key = 53619041) {
    builder.StartObject(1);
    PUBLIC_KEY.AddKey(builder, Key);
    return PUBLIC_KEY.EndPUBLIC_KEY(builder);
  }

  public static void StartPUBLIC_KEY(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// AddUint leaves the field out when Key equals 53619041, and the Key getter returns that same
  /// constant for an absent slot. Changing only one of them makes an omitted key decode to the
  /// wrong value.
  /// </summary>
  public static void AddKey(FlatBufferBuilder builder, uint Key) { builder.AddUint(0, Key, 53619041); }
  public static Offset<PUBLIC_KEY> EndPUBLIC_KEY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PUBLIC_KEY>(o);
  }
  public static void FinishPUBLIC_KEYBuffer(FlatBufferBuilder builder, Offset<PUBLIC_KEY> offset) { builder.Finish(offset.Value); }
};


}
