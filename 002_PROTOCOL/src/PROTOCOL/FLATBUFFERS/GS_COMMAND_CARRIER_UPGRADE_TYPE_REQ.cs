/*
 * Reads and builds a six-field FlatBuffers table: a command type, carrier kind and level, a long
 * CarrierID, a nested ASSET table and an Immediately flag. Properties look up their field through
 * the vtable and return zero, false or null when it was never written. A writer builds the ASSET
 * table first, then calls Create or Start, the Add methods and End, and finally Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

	/// <summary> 목수 EVO 강화 요청 </summary>
	public sealed class GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ : Table {
	  public static GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ GetRootAsGS_COMMAND_CARRIER_UPGRADE_TYPE_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_CARRIER_UPGRADE_TYPE_REQ(_bb, new GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ()); }
	  public static GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ GetRootAsGS_COMMAND_CARRIER_UPGRADE_TYPE_REQ(ByteBuffer _bb, GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
	  public GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

	  public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
	  public int CarrierKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	  public int CarrierLevel { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	  /// <summary> 어떤 캐리어인지에 대한 고유 인덱스</summary>
	  public long CarrierID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  /// <summary>
	  /// Allocates a new ASSET view on each access; GetAsset with an existing instance avoids that.
	  /// </summary>
	  public ASSET Asset { get { return GetAsset(new ASSET()); } }
	  /// <summary>
	  /// Slot 12 is field id 4; the field stores a relative offset, and __indirect adds it to reach
	  /// the ASSET table, or the method returns null when the slot is empty.
	  /// </summary>
	  public ASSET GetAsset(ASSET obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
	  /// <summary>
	  /// The flag is one byte and any nonzero value reads as true; an absent field reads as false.
	  /// </summary>
	  public bool Immediately { get { int o = __offset(14); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

	  /// <summary>
	  /// AssetOffset must point to an ASSET already finished in this builder, because it cannot be
	  /// built while this table is open.
	  /// </summary>
	  public static Offset<GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ> CreateGS_COMMAND_CARRIER_UPGRADE_TYPE_REQ(FlatBufferBuilder builder,
	      sbyte CommandType = 0,
	      int CarrierKind = 0,
	      int CarrierLevel = 0,
	      long CarrierID = 0,
	      Offset<ASSET> AssetOffset = default(Offset<ASSET>),
	      bool Immediately = false) {
	    builder.StartObject(6);
	    // Adds the eight-byte CarrierID first, then four-byte values and the offset, then the
	    // one-byte fields, to keep padding low.
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ.AddCarrierID(builder, CarrierID);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ.AddAsset(builder, AssetOffset);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ.AddCarrierLevel(builder, CarrierLevel);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ.AddCarrierKind(builder, CarrierKind);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ.AddImmediately(builder, Immediately);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ.AddCommandType(builder, CommandType);
	    return GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ.EndGS_COMMAND_CARRIER_UPGRADE_TYPE_REQ(builder);
	  }

	  public static void StartGS_COMMAND_CARRIER_UPGRADE_TYPE_REQ(FlatBufferBuilder builder) { builder.StartObject(6); }
	  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, CommandType, 0); }
	  public static void AddCarrierKind(FlatBufferBuilder builder, int CarrierKind) { builder.AddInt(1, CarrierKind, 0); }
	  public static void AddCarrierLevel(FlatBufferBuilder builder, int CarrierLevel) { builder.AddInt(2, CarrierLevel, 0); }
	  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(3, CarrierID, 0); }
	  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(4, AssetOffset.Value, 0); }
	  public static void AddImmediately(FlatBufferBuilder builder, bool Immediately) { builder.AddBool(5, Immediately, false); }
	  public static Offset<GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ> EndGS_COMMAND_CARRIER_UPGRADE_TYPE_REQ(FlatBufferBuilder builder) {
	    int o = builder.EndObject();
	    return new Offset<GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ>(o);
	  }
	  public static void FinishGS_COMMAND_CARRIER_UPGRADE_TYPE_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ> offset) { builder.Finish(offset.Value); }
	};


}
