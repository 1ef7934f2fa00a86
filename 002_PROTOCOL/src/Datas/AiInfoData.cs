/*
 * Reads and builds the FlatBuffers table for one AI entry: int kind and level in fields 0 and 1,
 * and name, atlas name and icon strings in fields 2 to 4. Absent string fields read as null and
 * absent int fields read as 0. Strings must be created on the builder before the table is started.
 * Their offsets are then passed to CreateAiInfoData, or to the individual Add methods between
 * StartAiInfoData and EndAiInfoData.
 */
namespace Datas
{
	using System;
	using FlatBuffers;
	
	/**
	 * Ai 몬스터의 ui 데이터
	 */
	public sealed class AiInfoData : Table {
		public static AiInfoData GetRootAsAiInfoData(ByteBuffer _bb) { return GetRootAsAiInfoData(_bb, new AiInfoData()); }
		public static AiInfoData GetRootAsAiInfoData(ByteBuffer _bb, AiInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		public AiInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }
		
		/**
		 * 종류ID
		 */
		public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
		/**
		 * 레벨
		 */
		public int Level { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
		/**
		 * 이름
		 */
		public string Name { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
		/// <summary>
		/// Returns the raw UTF-8 bytes of the name without building a string, or null when the
		/// field is absent.
		/// </summary>
		public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(8); }
		/**
		 * 아틀라스 파일명
		 */
		public string AtlasName { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
		public ArraySegment<byte>? GetAtlasNameBytes() { return __vector_as_arraysegment(10); }
		/**
		 * 표정이미지
		 */
		public string Icon { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
		public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(12); }
		
		public static Offset<AiInfoData> CreateAiInfoData(FlatBufferBuilder builder,
		                                                  int kind = 0,
		                                                  int level = 0,
		                                                  StringOffset nameOffset = default(StringOffset),
		                                                  StringOffset atlasNameOffset = default(StringOffset),
		                                                  StringOffset iconOffset = default(StringOffset)) {
			// The slot count 5 must match the field ids 0 to 4 used by the Add methods below.
			builder.StartObject(5);
			AiInfoData.AddIcon(builder, iconOffset);
			AiInfoData.AddAtlasName(builder, atlasNameOffset);
			AiInfoData.AddName(builder, nameOffset);
			AiInfoData.AddLevel(builder, level);
			AiInfoData.AddKind(builder, kind);
			return AiInfoData.EndAiInfoData(builder);
		}
		
		public static void StartAiInfoData(FlatBufferBuilder builder) { builder.StartObject(5); }
		/// <summary>
		/// When the value equals the default 0, the builder skips writing it unless it forces
		/// defaults, and Kind reads 0 back either way.
		/// </summary>
		public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
		public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(1, level, 0); }
		/// <summary>
		/// A default StringOffset has Value 0, which matches the default here. The name is then
		/// left out, and Name reads null.
		/// </summary>
		public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(2, nameOffset.Value, 0); }
		public static void AddAtlasName(FlatBufferBuilder builder, StringOffset atlasNameOffset) { builder.AddOffset(3, atlasNameOffset.Value, 0); }
		public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(4, iconOffset.Value, 0); }
		public static Offset<AiInfoData> EndAiInfoData(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<AiInfoData>(o);
		}
	};
	
	
}
