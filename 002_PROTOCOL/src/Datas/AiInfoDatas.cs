/*
 * Reads and builds the FlatBuffers root table that lists AiInfoData entries in its single vector
 * field. Readers call GetRootAsAiInfoDatas, then GetAiInfos for each index below AiInfosLength.
 * Writers build every AiInfoData first and pass their offsets to CreateAiInfosVector. They then
 * create this table and call FinishAiInfoDatasBuffer.
 */
namespace Datas
{
	using FlatBuffers;
	
	/**
	 * Ai 고유 리소스가 정의된곳
	 */
	public sealed class AiInfoDatas : Table {
		public static AiInfoDatas GetRootAsAiInfoDatas(ByteBuffer _bb) { return GetRootAsAiInfoDatas(_bb, new AiInfoDatas()); }
		public static AiInfoDatas GetRootAsAiInfoDatas(ByteBuffer _bb, AiInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
		public AiInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }
		
		public AiInfoData GetAiInfos(int j) { return GetAiInfos(new AiInfoData(), j); }
		/// <summary>
		/// Slot j holds a relative offset to an element table, which __indirect resolves. Callers
		/// keep j below AiInfosLength, and a missing vector gives null.
		/// </summary>
		public AiInfoData GetAiInfos(AiInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
		public int AiInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
		
		public static Offset<AiInfoDatas> CreateAiInfoDatas(FlatBufferBuilder builder,
		                                                    VectorOffset aiInfosOffset = default(VectorOffset)) {
			builder.StartObject(1);
			AiInfoDatas.AddAiInfos(builder, aiInfosOffset);
			return AiInfoDatas.EndAiInfoDatas(builder);
		}
		
		public static void StartAiInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
		public static void AddAiInfos(FlatBufferBuilder builder, VectorOffset aiInfosOffset) { builder.AddOffset(0, aiInfosOffset.Value, 0); }
		/// <summary>
		/// Offsets are pushed from the last element to the first because the builder writes back to
		/// front, which leaves data[0] at index 0.
		/// </summary>
		public static VectorOffset CreateAiInfosVector(FlatBufferBuilder builder, Offset<AiInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
		public static void StartAiInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
		public static Offset<AiInfoDatas> EndAiInfoDatas(FlatBufferBuilder builder) {
			int o = builder.EndObject();
			return new Offset<AiInfoDatas>(o);
		}
		public static void FinishAiInfoDatasBuffer(FlatBufferBuilder builder, Offset<AiInfoDatas> offset) { builder.Finish(offset.Value); }
	};
	
	
}
