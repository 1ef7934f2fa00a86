/*
 * Reads and writes a request table with one 64-bit UserID field. It is read through GetRootAs and
 * UserID, and built with Create, or Start, AddUserID and End, followed by Finish to write the root
 * offset.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ : Table
{
  public static GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ GetRootAsGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ(_bb, new GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ()); }
  /// <summary>
  /// Reading starts at the buffer's Position, so if the buffer has a size prefix or other header,
  /// Position must be moved past it first.
  /// </summary>
  public static GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ GetRootAsGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ(ByteBuffer _bb, GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ> CreateGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ(FlatBufferBuilder builder,
      long UserID = 0) {
    builder.StartObject(1);
    GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ.AddUserID(builder, UserID);
    return GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ.EndGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ(builder);
  }

  public static void StartGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// The value goes into field index 0, which the reader finds at vtable slot 4. A UserID of 0 is
  /// left out and reads back as 0.
  /// </summary>
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static Offset<GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ> EndGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ>(o);
  }
  public static void FinishGS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPITEM_OTHERUSER_INFO_REQ> offset) { builder.Finish(offset.Value); }
};


}
