using PROTOCOL.FLATBUFFERS;

namespace PROTOCOL.COMMON
{
	/// <summary>
	/// 매딕 슬롯 정보 클래스
	/// </summary>
	public class UNIT_REPAIRINFO
	{
		/// <summary> Unit 종류 </summary>
		public int UnitType;
		/// <summary> Unit ID </summary>
		public long UnitID;
		/// <summary> 시작시간 </summary>
		public long StartTime;
		/// <summary> 완료 시간 </summary>
		public long CompleteTime;
		/// <summary> 워크타입 </summary>
		public byte WorkType;
		/// <summary> 수리하는 수치 </summary>
		public int RepairValue;
		/// <summary> 수리 횟수 </summary>
		public int RepairCount;
		/// <summary> 수리 상태 </summary>
		public byte Status;
		/// <summary> 수리하는데 필요한 시간</summary>
		public long NeedRepairTime;

		public UNIT_REPAIRINFO()
		{
		}

		/// <summary>
		/// RepairCount is not copied, so it keeps its previous value.
		/// </summary>
		public void Set(UNIT_REPAIR_INFO i_info)
		{
			UnitType = i_info.UnitType;
			UnitID = i_info.UnitID;
			StartTime = i_info.StartTime;
			CompleteTime = i_info.CompleteTime;
			WorkType = i_info.WorkType;
			RepairValue = i_info.RepairValue;
			Status = i_info.Status;
			NeedRepairTime = i_info.NeedRepairTime;
		}
	}
}
