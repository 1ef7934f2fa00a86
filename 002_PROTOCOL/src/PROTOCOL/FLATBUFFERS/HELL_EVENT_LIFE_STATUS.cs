namespace PROTOCOL.FLATBUFFERS
{
using global::System.Collections.Generic;

using FlatBuffers;


/// <summary>
/// BM의 수명을 나타냄
///kind = 어느 BM인지
///eventNumber = 몇번째 생성인지
///isRunning = 활동중인지
///isEnded = 이벤트가 종료되었는지
///
///전체 BM 수명 정보를 broadcast하는 경우, 각 BM 수령주기에 따라서 isRunning, isEnded가 변경
///개별 BM 수령 정보를 broadcast하는 경우는, 각 BM 수명변화에 따른 변화에 isRunnig, isEnded가 변경
///전체 BM 수명 정보는, 시작시 1회, 전체 상태의 변경 시에 발송
/// </summary>
public sealed class HELL_EVENT_LIFE_STATUS : Table {
  /// <summary>
  /// Reads the 4-byte root offset stored at the buffer's current Position and adds Position to it,
  /// so a table nested in a larger buffer can still be read from its own start.
  /// </summary>
  public static HELL_EVENT_LIFE_STATUS GetRootAsHELL_EVENT_LIFE_STATUS(ByteBuffer _bb) { return GetRootAsHELL_EVENT_LIFE_STATUS(_bb, new HELL_EVENT_LIFE_STATUS()); }
  public static HELL_EVENT_LIFE_STATUS GetRootAsHELL_EVENT_LIFE_STATUS(ByteBuffer _bb, HELL_EVENT_LIFE_STATUS obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HELL_EVENT_LIFE_STATUS __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// BM 종류 (7자리수 이내의 BMKind) 각 BM 의 고유값
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// BM이 몇번째로 생성되었는지를 나타냄
  /// </summary>
  public long EventNumber { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// bm의 활성화 여부
  /// </summary>
  public bool IsRunning { get { int o = __offset(8); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  /// <summary>
  /// bm이 종료상태인지 확인 용도로 사용--last
  /// </summary>
  public bool IsEnded { get { int o = __offset(10); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  /// <summary>
  /// Builds the whole table in one call. Kind and EventNumber equal to 0, or IsRunning and IsEnded
  /// equal to false, are not written at all, and readers get those same defaults back.
  /// </summary>
  public static Offset<HELL_EVENT_LIFE_STATUS> CreateHELL_EVENT_LIFE_STATUS(FlatBufferBuilder builder,
      int Kind = 0,
      long EventNumber = 0,
      bool IsRunning = false,
      bool IsEnded = false) {
    builder.StartObject(4);
    // Fields are added from largest to smallest (8-byte long, 4-byte int, then 1-byte bools) to
    // keep alignment padding low. The slot numbers, not this order, decide where each field is
    // read from.
    HELL_EVENT_LIFE_STATUS.AddEventNumber(builder, EventNumber);
    HELL_EVENT_LIFE_STATUS.AddKind(builder, Kind);
    HELL_EVENT_LIFE_STATUS.AddIsEnded(builder, IsEnded);
    HELL_EVENT_LIFE_STATUS.AddIsRunning(builder, IsRunning);
    return HELL_EVENT_LIFE_STATUS.EndHELL_EVENT_LIFE_STATUS(builder);
  }

  /// <summary>
  /// Start, the Add calls and End must run as one sequence with no other table or vector started in
  /// between.
  /// </summary>
  public static void StartHELL_EVENT_LIFE_STATUS(FlatBufferBuilder builder) { builder.StartObject(4); }
  /// <summary>
  /// Slot 0 is read back at vtable offset 4. Each later slot adds 2 bytes, so slot 3 is read at
  /// offset 10.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddEventNumber(FlatBufferBuilder builder, long EventNumber) { builder.AddLong(1, EventNumber, 0); }
  public static void AddIsRunning(FlatBufferBuilder builder, bool IsRunning) { builder.AddBool(2, IsRunning, false); }
  public static void AddIsEnded(FlatBufferBuilder builder, bool IsEnded) { builder.AddBool(3, IsEnded, false); }
  /// <summary>
  /// Returns the table's offset, which is valid only inside the builder that made it.
  /// </summary>
  public static Offset<HELL_EVENT_LIFE_STATUS> EndHELL_EVENT_LIFE_STATUS(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HELL_EVENT_LIFE_STATUS>(o);
  }
};
}
