/*
 * Defines FlatBuffers table types for several user request, acknowledgement and notification
 * messages; each class reads its fields in place from a ByteBuffer and writes them through a
 * FlatBufferBuilder. Reading starts at a GetRootAs method, which follows the root offset stored at
 * the buffer's current position. Each property then looks up its vtable slot and falls back to
 * zero or null when the field was not written. Writing runs in a fixed order: create nested tables
 * or vectors first, then Start, the Add calls, End, and finally Finish on the root table. The two
 * limit-count acknowledgements carry USER_LIMITCOUNT tables, one as a vector and one as a single
 * reference.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::System.Collections.Generic;
	using global::FlatBuffers;

	/// <summary>
	/// Acknowledgement table with three scalar fields in slots 0 to 2. It reads its values lazily
	/// from the shared ByteBuffer rather than copying them, so it stays valid only while that
	/// buffer is unchanged.
	/// </summary>
	public sealed class GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK : Table { 
		public GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK() {}

		public static GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK GetRootAsGS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK(_bb, new GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK()); }
		/// <summary>
		/// The first int at the buffer's position is a relative offset to the root table, so adding
		/// Position gives the table's absolute start. Passing an existing obj lets a caller reuse
		/// one instance across messages instead of allocating a new one.
		/// </summary>
		public static GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK GetRootAsGS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK(ByteBuffer _bb, GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		/// <summary>
		/// Binds this instance to a table start and buffer and returns itself, so calls can be
		/// chained; every accessor reads relative to bb_pos.
		/// </summary>
		public GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

		/// <summary>
		/// Field slot k sits at vtable offset 4 + 2k, so Result in slot 0 is at 4. When __offset
		/// returns 0 the field is absent from this message, and the getter returns 0 exactly as if
		/// 0 had been sent.
		/// </summary>
		public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
		public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
		/// <summary>
		/// NextRefreshTime is slot 2, so its vtable offset is 4 + 2 * 2 = 8.
		/// </summary>
		public long NextRefreshTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

		/// <summary>
		/// Fields are added largest first: the two longs, then the int. This keeps the builder's
		/// padding low, and the wire layout does not depend on call order. A field equal to its
		/// default of 0 is not written at all.
		/// </summary>
		public static Offset<GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK> CreateGS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK(FlatBufferBuilder builder, int Result = 0, long UserID = 0, long NextRefreshTime = 0) {
			builder.StartObject(3);
			AddNextRefreshTime(builder, NextRefreshTime);
			AddUserID(builder, UserID);
			AddResult(builder, Result);
			return EndGS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK(builder);
		}

		public static void StartGS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
		public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
		public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
		public static void AddNextRefreshTime(FlatBufferBuilder builder, long NextRefreshTime) { builder.AddLong(2, NextRefreshTime, 0); }
		/// <summary>
		/// EndObject writes the vtable for the fields added since StartObject and returns the
		/// table's offset. That offset is only meaningful inside the same builder.
		/// </summary>
		public static Offset<GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK> EndGS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK>(o);
		}
		/// <summary>
		/// Writes the root offset that GetRootAs reads back. Call this once, on the outermost
		/// table, after all of its contents have been ended.
		/// </summary>
		public static void FinishGS_USER_CUSTOMIZED_SHOP_TIME_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK> offset) { builder.Finish(offset.Value); }
	}

	/// <summary>
	/// Request table with a single UserID field in slot 0.
	/// </summary>
	public sealed class GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ : Table { 
		public GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ() {}

		public static GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ GetRootAsGS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ(_bb, new GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ()); }
		public static GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ GetRootAsGS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ(ByteBuffer _bb, GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		public GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

		/// <summary>
		/// Slot 0, hence vtable offset 4; a missing field and a UserID of 0 read back the same.
		/// </summary>
		public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

		/// <summary>
		/// One field, so StartObject reserves one vtable slot; the count passed must match the
		/// highest slot index used plus one.
		/// </summary>
		public static Offset<GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ> CreateGS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ(FlatBufferBuilder builder, long UserID = 0) {
			builder.StartObject(1);
			AddUserID(builder, UserID);
			return EndGS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ(builder);
		}

		public static void StartGS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
		/// <summary>
		/// AddLong skips writing when UserID equals the default 0, leaving the slot empty in the
		/// vtable.
		/// </summary>
		public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
		public static Offset<GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ> EndGS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ>(o);
		}
		public static void FinishGS_USER_CUSTOMIZED_SHOP_TIME_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ> offset) { builder.Finish(offset.Value); }
	}

	/// <summary>
	/// Notification table with an int Result in slot 0 and a long TotalHonorPoint in slot 1.
	/// </summary>
	public sealed class GS_USER_HONORPOINT_INCREASE_NFY : Table { 
		public GS_USER_HONORPOINT_INCREASE_NFY() {}

		public static GS_USER_HONORPOINT_INCREASE_NFY GetRootAsGS_USER_HONORPOINT_INCREASE_NFY(ByteBuffer _bb) { return GetRootAsGS_USER_HONORPOINT_INCREASE_NFY(_bb, new GS_USER_HONORPOINT_INCREASE_NFY()); }
		public static GS_USER_HONORPOINT_INCREASE_NFY GetRootAsGS_USER_HONORPOINT_INCREASE_NFY(ByteBuffer _bb, GS_USER_HONORPOINT_INCREASE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		public GS_USER_HONORPOINT_INCREASE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

		public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
		/// <summary>
		/// Slot 1 maps to vtable offset 4 + 2 * 1 = 6.
		/// </summary>
		public long TotalHonorPoint { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

		/// <summary>
		/// The long is added before the int for alignment; slot indices, not call order, decide
		/// where each getter looks.
		/// </summary>
		public static Offset<GS_USER_HONORPOINT_INCREASE_NFY> CreateGS_USER_HONORPOINT_INCREASE_NFY(FlatBufferBuilder builder, int Result = 0, long TotalHonorPoint = 0) {
			builder.StartObject(2);
			AddTotalHonorPoint(builder, TotalHonorPoint);
			AddResult(builder, Result);
			return EndGS_USER_HONORPOINT_INCREASE_NFY(builder);
		}

		public static void StartGS_USER_HONORPOINT_INCREASE_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
		public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
		public static void AddTotalHonorPoint(FlatBufferBuilder builder, long TotalHonorPoint) { builder.AddLong(1, TotalHonorPoint, 0); }
		public static Offset<GS_USER_HONORPOINT_INCREASE_NFY> EndGS_USER_HONORPOINT_INCREASE_NFY(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<GS_USER_HONORPOINT_INCREASE_NFY>(o);
		}
		public static void FinishGS_USER_HONORPOINT_INCREASE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_USER_HONORPOINT_INCREASE_NFY> offset) { builder.Finish(offset.Value); }
	}

	/// <summary>
	/// Notification table with a short in slot 0 and an int in slot 1.
	/// </summary>
	public sealed class GS_USER_KILLMONSTER_LEVEL_SET_NFY : Table { 
		public GS_USER_KILLMONSTER_LEVEL_SET_NFY() {}

		public static GS_USER_KILLMONSTER_LEVEL_SET_NFY GetRootAsGS_USER_KILLMONSTER_LEVEL_SET_NFY(ByteBuffer _bb) { return GetRootAsGS_USER_KILLMONSTER_LEVEL_SET_NFY(_bb, new GS_USER_KILLMONSTER_LEVEL_SET_NFY()); }
		public static GS_USER_KILLMONSTER_LEVEL_SET_NFY GetRootAsGS_USER_KILLMONSTER_LEVEL_SET_NFY(ByteBuffer _bb, GS_USER_KILLMONSTER_LEVEL_SET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		public GS_USER_KILLMONSTER_LEVEL_SET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

		/// <summary>
		/// GetShort reads two bytes, so the value range is -32768 to 32767; the builder takes the
		/// same short type, so no narrowing happens here.
		/// </summary>
		public short MaxKillMonsterLevel { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
		public int MonsterKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

		/// <summary>
		/// MonsterKind (4 bytes) is added before MaxKillMonsterLevel (2 bytes), again largest
		/// first.
		/// </summary>
		public static Offset<GS_USER_KILLMONSTER_LEVEL_SET_NFY> CreateGS_USER_KILLMONSTER_LEVEL_SET_NFY(FlatBufferBuilder builder, short MaxKillMonsterLevel = 0, int MonsterKind = 0) {
			builder.StartObject(2);
			AddMonsterKind(builder, MonsterKind);
			AddMaxKillMonsterLevel(builder, MaxKillMonsterLevel);
			return EndGS_USER_KILLMONSTER_LEVEL_SET_NFY(builder);
		}

		public static void StartGS_USER_KILLMONSTER_LEVEL_SET_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
		public static void AddMaxKillMonsterLevel(FlatBufferBuilder builder, short MaxKillMonsterLevel) { builder.AddShort(0, MaxKillMonsterLevel, 0); }
		public static void AddMonsterKind(FlatBufferBuilder builder, int MonsterKind) { builder.AddInt(1, MonsterKind, 0); }
		public static Offset<GS_USER_KILLMONSTER_LEVEL_SET_NFY> EndGS_USER_KILLMONSTER_LEVEL_SET_NFY(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<GS_USER_KILLMONSTER_LEVEL_SET_NFY>(o);
		}
		public static void FinishGS_USER_KILLMONSTER_LEVEL_SET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_USER_KILLMONSTER_LEVEL_SET_NFY> offset) { builder.Finish(offset.Value); }
	}

	/// <summary>
	/// Acknowledgement table whose only field, slot 0, is a vector of offsets to USER_LIMITCOUNT
	/// tables.
	/// </summary>
	public sealed class GS_USER_LIMIT_COUNT_GET_ACK : Table { 
		public GS_USER_LIMIT_COUNT_GET_ACK() {}

		public static GS_USER_LIMIT_COUNT_GET_ACK GetRootAsGS_USER_LIMIT_COUNT_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_USER_LIMIT_COUNT_GET_ACK(_bb, new GS_USER_LIMIT_COUNT_GET_ACK()); }
		public static GS_USER_LIMIT_COUNT_GET_ACK GetRootAsGS_USER_LIMIT_COUNT_GET_ACK(ByteBuffer _bb, GS_USER_LIMIT_COUNT_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		public GS_USER_LIMIT_COUNT_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

		/// <summary>
		/// Allocates a new accessor on each call; use the overload taking obj to reuse one while
		/// iterating.
		/// </summary>
		public USER_LIMITCOUNT GetUserLimitCount(int j) { return GetUserLimitCount(new USER_LIMITCOUNT(), j); }
		/// <summary>
		/// __vector gives the first element's position. Each element is a 4-byte relative offset,
		/// so element j sits at j * 4 and __indirect turns it into the referenced table's absolute
		/// position. j is expected to lie in 0 .. UserLimitCountLength - 1. A missing vector yields
		/// null.
		/// </summary>
		public USER_LIMITCOUNT GetUserLimitCount(USER_LIMITCOUNT obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
		/// <summary>
		/// Returns 0 both for an absent vector and for an empty one, so callers can loop on this
		/// count without a separate null check.
		/// </summary>
		public int UserLimitCountLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

		/// <summary>
		/// The vector must already be built, for example with CreateUserLimitCountVector, before
		/// this call. The builder does not allow a vector to be built while a table is open. A
		/// default VectorOffset has value 0, so the field is left unset and reads back with length
		/// 0.
		/// </summary>
		public static Offset<GS_USER_LIMIT_COUNT_GET_ACK> CreateGS_USER_LIMIT_COUNT_GET_ACK(FlatBufferBuilder builder, VectorOffset UserLimitCountOffset = default(VectorOffset)) {
			builder.StartObject(1);
			AddUserLimitCount(builder, UserLimitCountOffset);
			return EndGS_USER_LIMIT_COUNT_GET_ACK(builder);
		}

		public static void StartGS_USER_LIMIT_COUNT_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
		/// <summary>
		/// Stores a reference to a vector built earlier; an offset equal to 0 is treated as the
		/// default and not written.
		/// </summary>
		public static void AddUserLimitCount(FlatBufferBuilder builder, VectorOffset UserLimitCountOffset) { builder.AddOffset(0, UserLimitCountOffset.Value, 0); }
		/// <summary>
		/// The builder fills its buffer from the end backwards, so elements are added from last to
		/// first to keep data[0] at index 0 when read. StartVector(4, n, 4) declares n elements of
		/// 4 bytes aligned to 4. Each USER_LIMITCOUNT table must already be ended in the same
		/// builder.
		/// </summary>
		public static VectorOffset CreateUserLimitCountVector(FlatBufferBuilder builder, Offset<USER_LIMITCOUNT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
		/// <summary>
		/// For building the vector by hand: after this, add numElems offsets in reverse order and
		/// then call EndVector on the builder.
		/// </summary>
		public static void StartUserLimitCountVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
		public static Offset<GS_USER_LIMIT_COUNT_GET_ACK> EndGS_USER_LIMIT_COUNT_GET_ACK(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<GS_USER_LIMIT_COUNT_GET_ACK>(o);
		}
		public static void FinishGS_USER_LIMIT_COUNT_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_USER_LIMIT_COUNT_GET_ACK> offset) { builder.Finish(offset.Value); }
	}

	/// <summary>
	/// Request table with a single UserID field in slot 0.
	/// </summary>
	public sealed class GS_USER_LIMIT_COUNT_GET_REQ : Table { 
		public GS_USER_LIMIT_COUNT_GET_REQ() {}

		public static GS_USER_LIMIT_COUNT_GET_REQ GetRootAsGS_USER_LIMIT_COUNT_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_USER_LIMIT_COUNT_GET_REQ(_bb, new GS_USER_LIMIT_COUNT_GET_REQ()); }
		public static GS_USER_LIMIT_COUNT_GET_REQ GetRootAsGS_USER_LIMIT_COUNT_GET_REQ(ByteBuffer _bb, GS_USER_LIMIT_COUNT_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		public GS_USER_LIMIT_COUNT_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

		public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

		/// <summary>
		/// Same single-field pattern as the other requests: Start with one slot, add UserID, End.
		/// </summary>
		public static Offset<GS_USER_LIMIT_COUNT_GET_REQ> CreateGS_USER_LIMIT_COUNT_GET_REQ(FlatBufferBuilder builder, long UserID = 0) {
			builder.StartObject(1);
			AddUserID(builder, UserID);
			return EndGS_USER_LIMIT_COUNT_GET_REQ(builder);
		}

		public static void StartGS_USER_LIMIT_COUNT_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
		public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
		public static Offset<GS_USER_LIMIT_COUNT_GET_REQ> EndGS_USER_LIMIT_COUNT_GET_REQ(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<GS_USER_LIMIT_COUNT_GET_REQ>(o);
		}
		public static void FinishGS_USER_LIMIT_COUNT_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_USER_LIMIT_COUNT_GET_REQ> offset) { builder.Finish(offset.Value); }
	}

	/// <summary>
	/// Acknowledgement table holding one USER_LIMITCOUNT table by reference in slot 0.
	/// </summary>
	public sealed class GS_USER_LIMIT_COUNT_SET_ACK : Table { 
		public GS_USER_LIMIT_COUNT_SET_ACK() {}

		public static GS_USER_LIMIT_COUNT_SET_ACK GetRootAsGS_USER_LIMIT_COUNT_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_USER_LIMIT_COUNT_SET_ACK(_bb, new GS_USER_LIMIT_COUNT_SET_ACK()); }
		public static GS_USER_LIMIT_COUNT_SET_ACK GetRootAsGS_USER_LIMIT_COUNT_SET_ACK(ByteBuffer _bb, GS_USER_LIMIT_COUNT_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		public GS_USER_LIMIT_COUNT_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

		/// <summary>
		/// Allocates a fresh accessor on each read and returns null when the field is absent.
		/// </summary>
		public USER_LIMITCOUNT UserLimitCount { get { return GetUserLimitCount(new USER_LIMITCOUNT()); } }
		/// <summary>
		/// The slot holds a relative offset, not the table itself; __indirect adds it to the slot's
		/// position to reach the referenced table.
		/// </summary>
		public USER_LIMITCOUNT GetUserLimitCount(USER_LIMITCOUNT obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

		/// <summary>
		/// The USER_LIMITCOUNT table must already be finished with its own End call before this
		/// StartObject. A default offset leaves the field unset, so UserLimitCount then reads as
		/// null.
		/// </summary>
		public static Offset<GS_USER_LIMIT_COUNT_SET_ACK> CreateGS_USER_LIMIT_COUNT_SET_ACK(FlatBufferBuilder builder, Offset<USER_LIMITCOUNT> UserLimitCountOffset = default(Offset<USER_LIMITCOUNT>)) {
			builder.StartObject(1);
			AddUserLimitCount(builder, UserLimitCountOffset);
			return EndGS_USER_LIMIT_COUNT_SET_ACK(builder);
		}

		public static void StartGS_USER_LIMIT_COUNT_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
		public static void AddUserLimitCount(FlatBufferBuilder builder, Offset<USER_LIMITCOUNT> UserLimitCountOffset) { builder.AddOffset(0, UserLimitCountOffset.Value, 0); }
		public static Offset<GS_USER_LIMIT_COUNT_SET_ACK> EndGS_USER_LIMIT_COUNT_SET_ACK(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<GS_USER_LIMIT_COUNT_SET_ACK>(o);
		}
		public static void FinishGS_USER_LIMIT_COUNT_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_USER_LIMIT_COUNT_SET_ACK> offset) { builder.Finish(offset.Value); }
	}

	/// <summary>
	/// Acknowledgement table with an int Result in slot 0 and a long Point in slot 1.
	/// </summary>
	public sealed class GS_USER_PAYBACKPOINT_REWARD_GET_ACK : Table { 
		public GS_USER_PAYBACKPOINT_REWARD_GET_ACK() {}

		public static GS_USER_PAYBACKPOINT_REWARD_GET_ACK GetRootAsGS_USER_PAYBACKPOINT_REWARD_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_USER_PAYBACKPOINT_REWARD_GET_ACK(_bb, new GS_USER_PAYBACKPOINT_REWARD_GET_ACK()); }
		public static GS_USER_PAYBACKPOINT_REWARD_GET_ACK GetRootAsGS_USER_PAYBACKPOINT_REWARD_GET_ACK(ByteBuffer _bb, GS_USER_PAYBACKPOINT_REWARD_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		public GS_USER_PAYBACKPOINT_REWARD_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

		public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
		public long Point { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

		/// <summary>
		/// Point (8 bytes) is added before Result (4 bytes); zeros in either are skipped and still
		/// read back as 0.
		/// </summary>
		public static Offset<GS_USER_PAYBACKPOINT_REWARD_GET_ACK> CreateGS_USER_PAYBACKPOINT_REWARD_GET_ACK(FlatBufferBuilder builder, int Result = 0, long Point = 0) {
			builder.StartObject(2);
			AddPoint(builder, Point);
			AddResult(builder, Result);
			return EndGS_USER_PAYBACKPOINT_REWARD_GET_ACK(builder);
		}

		public static void StartGS_USER_PAYBACKPOINT_REWARD_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
		public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
		public static void AddPoint(FlatBufferBuilder builder, long Point) { builder.AddLong(1, Point, 0); }
		public static Offset<GS_USER_PAYBACKPOINT_REWARD_GET_ACK> EndGS_USER_PAYBACKPOINT_REWARD_GET_ACK(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<GS_USER_PAYBACKPOINT_REWARD_GET_ACK>(o);
		}
		public static void FinishGS_USER_PAYBACKPOINT_REWARD_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_USER_PAYBACKPOINT_REWARD_GET_ACK> offset) { builder.Finish(offset.Value); }
	}

	/// <summary>
	/// Request table with a single UserID field in slot 0.
	/// </summary>
	public sealed class GS_USER_PAYBACKPOINT_REWARD_GET_REQ : Table { 
		public GS_USER_PAYBACKPOINT_REWARD_GET_REQ() {}

		public static GS_USER_PAYBACKPOINT_REWARD_GET_REQ GetRootAsGS_USER_PAYBACKPOINT_REWARD_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_USER_PAYBACKPOINT_REWARD_GET_REQ(_bb, new GS_USER_PAYBACKPOINT_REWARD_GET_REQ()); }
		public static GS_USER_PAYBACKPOINT_REWARD_GET_REQ GetRootAsGS_USER_PAYBACKPOINT_REWARD_GET_REQ(ByteBuffer _bb, GS_USER_PAYBACKPOINT_REWARD_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		public GS_USER_PAYBACKPOINT_REWARD_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

		public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

		/// <summary>
		/// Builds the request with one slot; call FinishGS_USER_PAYBACKPOINT_REWARD_GET_REQBuffer
		/// afterwards when it is the root.
		/// </summary>
		public static Offset<GS_USER_PAYBACKPOINT_REWARD_GET_REQ> CreateGS_USER_PAYBACKPOINT_REWARD_GET_REQ(FlatBufferBuilder builder, long UserID = 0) {
			builder.StartObject(1);
			AddUserID(builder, UserID);
			return EndGS_USER_PAYBACKPOINT_REWARD_GET_REQ(builder);
		}

		public static void StartGS_USER_PAYBACKPOINT_REWARD_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
		public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
		public static Offset<GS_USER_PAYBACKPOINT_REWARD_GET_REQ> EndGS_USER_PAYBACKPOINT_REWARD_GET_REQ(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<GS_USER_PAYBACKPOINT_REWARD_GET_REQ>(o);
		}
		public static void FinishGS_USER_PAYBACKPOINT_REWARD_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_USER_PAYBACKPOINT_REWARD_GET_REQ> offset) { builder.Finish(offset.Value); }
	}

	/// <summary>
	/// Acknowledgement table with four fields: int Result, long UserID, sbyte IsReadTutoIntro and
	/// int BattleReward in slots 0 to 3.
	/// </summary>
	public sealed class GS_USER_TUTORIAL_SET_ACK : Table { 
		public GS_USER_TUTORIAL_SET_ACK() {}

		public static GS_USER_TUTORIAL_SET_ACK GetRootAsGS_USER_TUTORIAL_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_USER_TUTORIAL_SET_ACK(_bb, new GS_USER_TUTORIAL_SET_ACK()); }
		public static GS_USER_TUTORIAL_SET_ACK GetRootAsGS_USER_TUTORIAL_SET_ACK(ByteBuffer _bb, GS_USER_TUTORIAL_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		public GS_USER_TUTORIAL_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

		public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
		public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
		/// <summary>
		/// Slot 2 maps to vtable offset 8; the value is a single signed byte, range -128 to 127.
		/// </summary>
		public sbyte IsReadTutoIntro { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
		/// <summary>
		/// Slot 3 maps to vtable offset 4 + 2 * 3 = 10.
		/// </summary>
		public int BattleReward { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

		/// <summary>
		/// Adds fields from largest to smallest: the long UserID, then the two ints, then the
		/// 1-byte value last. The parameter IsReadTuto_intro feeds the IsReadTutoIntro field.
		/// </summary>
		public static Offset<GS_USER_TUTORIAL_SET_ACK> CreateGS_USER_TUTORIAL_SET_ACK(FlatBufferBuilder builder, int Result = 0, long UserID = 0, sbyte IsReadTuto_intro = 0, int BattleReward = 0) {
			builder.StartObject(4);
			AddUserID(builder, UserID);
			AddBattleReward(builder, BattleReward);
			AddResult(builder, Result);
			AddIsReadTutoIntro(builder, IsReadTuto_intro);
			return EndGS_USER_TUTORIAL_SET_ACK(builder);
		}

		public static void StartGS_USER_TUTORIAL_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
		public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
		public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
		/// <summary>
		/// The field is stored only when it is not 0, so 0 and an absent field look the same to
		/// readers.
		/// </summary>
		public static void AddIsReadTutoIntro(FlatBufferBuilder builder, sbyte IsReadTutoIntro) { builder.AddSbyte(2, IsReadTutoIntro, 0); }
		public static void AddBattleReward(FlatBufferBuilder builder, int BattleReward) { builder.AddInt(3, BattleReward, 0); }
		public static Offset<GS_USER_TUTORIAL_SET_ACK> EndGS_USER_TUTORIAL_SET_ACK(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<GS_USER_TUTORIAL_SET_ACK>(o);
		}
		public static void FinishGS_USER_TUTORIAL_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_USER_TUTORIAL_SET_ACK> offset) { builder.Finish(offset.Value); }
	}
}
