/// <summary>
/// Row data for the repair acceleration list, with one builder for ships and one for squadrons on
/// top of the shared GridItem_RepairUnitInfo fields. Each SetData stores the index, done flag and
/// slot type. When work info is given, it looks up the unit by TARGET_IDX. A failed lookup sets the
/// unit field to null and returns false before the work info and remaining time are stored. The
/// squadron version also flags when the squadron's level equals its aircraft kind's maximum. Null
/// work info returns true.
/// </summary>
public class GridItem_RepairUnitInfo_Ship : GridItem_RepairUnitInfo
	{
		public Ship m_Ship = new Ship();

		public bool SetData(int idx, bool doneCheck, PROTOCOL.COMMON.WORK_INFO workInfo, GridItem_RepairUnitInfo.GridItem_Type Type = GridItem_RepairUnitInfo.GridItem_Type.eTypeOpen)
		{
			m_Type = Type;
			m_ItemIndex = idx;
			m_DoneCheck = doneCheck;
			if (workInfo != null)
			{
				m_Ship = NrTSingleton<global::User>.Instance.GetSearchShipInfo(workInfo.TARGET_IDX);
				if (m_Ship == null)
				{
					return false;
				}
				m_WorkInfo = workInfo;
				m_CompleteRemainTime = PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME);
			}
			return true;
		}
	}

	public class GridItem_RepairUnitInfo_Squadron : GridItem_RepairUnitInfo
	{
		public Squadron m_Squadron = new Squadron();

		public bool m_bMaxLevel;

		public bool SetData(int idx, bool doneCheck, PROTOCOL.COMMON.WORK_INFO workInfo, GridItem_RepairUnitInfo.GridItem_Type Type = GridItem_RepairUnitInfo.GridItem_Type.eTypeOpen)
		{
			m_ItemIndex = idx;
			m_Type = Type;
			m_DoneCheck = doneCheck;
			if (workInfo != null)
			{
				m_Squadron = NrTSingleton<global::User>.Instance.GetSearchSquadronInfo(workInfo.TARGET_IDX);
				if (m_Squadron == null)
				{
					return false;
				}
				m_WorkInfo = workInfo;
				m_CompleteRemainTime = PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME);
				m_bMaxLevel = ((Datas.AircraftInfo.GetAircraftMaxLevel(m_Squadron.m_iAircraftKind) == m_Squadron.m_sSquadronLevel) ? true : false);
			}
			return true;
		}
	}
