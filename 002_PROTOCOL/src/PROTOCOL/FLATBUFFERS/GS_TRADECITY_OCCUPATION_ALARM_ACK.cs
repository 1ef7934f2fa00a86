/*
 * Carries six fields about a city's occupation: two ints, three longs and a byte vector. Readers
 * get the nickname bytes one at a time with their length, or as one ArraySegment, which is null
 * when the field is absent. Writers must build the byte vector before starting the table, then add
 * the fields and end it. The Create helper adds the three longs first and the vector offset and
 * two ints after, which keeps the 8-byte values together for alignment.
 */
namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

public sealed class GS_TRADECITY_OCCUPATION_ALARM_ACK : Table {
  public static GS_TRADECITY_OCCUPATION_ALARM_ACK GetRootAsGS_TRADECITY_OCCUPATION_ALARM_ACK(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_OCCUPATION_ALARM_ACK(_bb, new GS_TRADECITY_OCCUPATION_ALARM_ACK()); }
  public static GS_TRADECITY_OCCUPATION_ALARM_ACK GetRootAsGS_TRADECITY_OCCUPATION_ALARM_ACK(ByteBuffer _bb, GS_TRADECITY_OCCUPATION_ALARM_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_OCCUPATION_ALARM_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int CityKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OccupationState { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long OccupationGuildID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long OccupationTryGuildID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long StateTime { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Each element is one byte, so index j is the vector start plus j. When the field is absent, the
  /// method returns 0 for any j rather than failing.
  /// </summary>
  public byte GetOccupationGuildNickName(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int OccupationGuildNickNameLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Gives the whole vector as one segment of the underlying buffer, or null when the field was not
  /// written, so callers check for null before use.
  /// </summary>
  public ArraySegment<byte>? GetOccupationGuildNickNameBytes() { return __vector_as_arraysegment(14); }

  public static Offset<GS_TRADECITY_OCCUPATION_ALARM_ACK> CreateGS_TRADECITY_OCCUPATION_ALARM_ACK(FlatBufferBuilder builder,
      int CityKind = 0,
      int OccupationState = 0,
      long OccupationGuildID = 0,
      long OccupationTryGuildID = 0,
      long StateTime = 0,
      VectorOffset OccupationGuildNickNameOffset = default(VectorOffset)) {
    // StateTime is field 4, so it is written to vtable slot 4 + 2 * 4 = 12, the same slot its
    // getter reads. The order of the Add calls does not change which slot a field lands in.
    builder.StartObject(6);
    GS_TRADECITY_OCCUPATION_ALARM_ACK.AddStateTime(builder, StateTime);
    GS_TRADECITY_OCCUPATION_ALARM_ACK.AddOccupationTryGuildID(builder, OccupationTryGuildID);
    GS_TRADECITY_OCCUPATION_ALARM_ACK.AddOccupationGuildID(builder, OccupationGuildID);
    GS_TRADECITY_OCCUPATION_ALARM_ACK.AddOccupationGuildNickName(builder, OccupationGuildNickNameOffset);
    GS_TRADECITY_OCCUPATION_ALARM_ACK.AddOccupationState(builder, OccupationState);
    GS_TRADECITY_OCCUPATION_ALARM_ACK.AddCityKind(builder, CityKind);
    return GS_TRADECITY_OCCUPATION_ALARM_ACK.EndGS_TRADECITY_OCCUPATION_ALARM_ACK(builder);
  }

  public static void StartGS_TRADECITY_OCCUPATION_ALARM_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddCityKind(FlatBufferBuilder builder, int CityKind) { builder.AddInt(0, CityKind, 0); }
  public static void AddOccupationState(FlatBufferBuilder builder, int OccupationState) { builder.AddInt(1, OccupationState, 0); }
  public static void AddOccupationGuildID(FlatBufferBuilder builder, long OccupationGuildID) { builder.AddLong(2, OccupationGuildID, 0); }
  public static void AddOccupationTryGuildID(FlatBufferBuilder builder, long OccupationTryGuildID) { builder.AddLong(3, OccupationTryGuildID, 0); }
  public static void AddStateTime(FlatBufferBuilder builder, long StateTime) { builder.AddLong(4, StateTime, 0); }
  public static void AddOccupationGuildNickName(FlatBufferBuilder builder, VectorOffset OccupationGuildNickNameOffset) { builder.AddOffset(5, OccupationGuildNickNameOffset.Value, 0); }
  /// <summary>
  /// Adds the bytes from last to first because the builder grows toward the front. For bytes {1, 2,
  /// 3} it adds 3, 2, 1, and a reader sees 1, 2, 3. An empty array yields a valid zero-length
  /// vector.
  /// </summary>
  public static VectorOffset CreateOccupationGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartOccupationGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_TRADECITY_OCCUPATION_ALARM_ACK> EndGS_TRADECITY_OCCUPATION_ALARM_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_OCCUPATION_ALARM_ACK>(o);
  }
  public static void FinishGS_TRADECITY_OCCUPATION_ALARM_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TRADECITY_OCCUPATION_ALARM_ACK> offset) { builder.Finish(offset.Value); }
}


}
