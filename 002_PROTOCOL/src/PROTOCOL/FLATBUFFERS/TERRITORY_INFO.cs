using FlatBuffers;
using System;

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class TERRITORY_INFO : Table {
  public TERRITORY_INFO() {}
  public static TERRITORY_INFO GetRootAsTERRITORY_INFO(ByteBuffer _bb) { return GetRootAsTERRITORY_INFO(_bb, new TERRITORY_INFO()); }
  public static TERRITORY_INFO GetRootAsTERRITORY_INFO(ByteBuffer _bb, TERRITORY_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TERRITORY_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetCharName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int CharNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetCharNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetCharNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public long LogoutTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short PosX { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short IsleLevel { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public sbyte IsleStatus { get { int o = __offset(16); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<TERRITORY_INFO> CreateTERRITORY_INFO(FlatBufferBuilder builder,
      long UID = 0,
      VectorOffset CharNameOffset = default(VectorOffset),
      long LogoutTime = 0,
      short Pos_X = 0,
      short Pos_Y = 0,
      short IsleLevel = 0,
      sbyte IsleStatus = 0) {
    builder.StartObject(7);
    TERRITORY_INFO.AddLogoutTime(builder, LogoutTime);
    TERRITORY_INFO.AddUID(builder, UID);
    TERRITORY_INFO.AddCharName(builder, CharNameOffset);
    TERRITORY_INFO.AddIsleLevel(builder, IsleLevel);
    TERRITORY_INFO.AddPosY(builder, Pos_Y);
    TERRITORY_INFO.AddPosX(builder, Pos_X);
    TERRITORY_INFO.AddIsleStatus(builder, IsleStatus);
    return TERRITORY_INFO.EndTERRITORY_INFO(builder);
  }

  public static void StartTERRITORY_INFO(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddCharName(FlatBufferBuilder builder, VectorOffset CharNameOffset) { builder.AddOffset(1, CharNameOffset.Value, 0); }
  public static VectorOffset CreateCharNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartCharNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddLogoutTime(FlatBufferBuilder builder, long LogoutTime) { builder.AddLong(2, LogoutTime, 0); }
  public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(3, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(4, PosY, 0); }
  public static void AddIsleLevel(FlatBufferBuilder builder, short IsleLevel) { builder.AddShort(5, IsleLevel, 0); }
  public static void AddIsleStatus(FlatBufferBuilder builder, sbyte IsleStatus) { builder.AddSbyte(6, IsleStatus, 0); }
  public static Offset<TERRITORY_INFO> EndTERRITORY_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TERRITORY_INFO>(o);
  }
}


}
