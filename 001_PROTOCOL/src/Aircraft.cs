/*
 * Tracks aircraft counts by kind. Aircraft is a plain record of kind, count and level, and
 * AircraftList maps each kind to one such record. Only SetAircraftCount creates entries, and only
 * for kinds AircraftInfo.Find returns data for; AddAircraftCount changes existing entries only.
 */
using Datas;
using System.Collections.Generic;
using DEFINE;

public class Aircraft
{
	public int m_iKind;
	public int m_iCount;
	public short m_sLevel;

	public Aircraft()
	{
		m_iKind				= 0;
		m_iCount			= 0;
		m_sLevel			= 0;
	}

	public Aircraft( int iAircraftKind, int iAircraftCount, short sLevel )
	{
		m_iKind				= iAircraftKind;
		m_iCount			= iAircraftCount;
		m_sLevel			= sLevel;
	}
}

public class AircraftList
{
	public Dictionary<int,Aircraft>	m_DicAircrafts		= new Dictionary<int,Aircraft>();

	public AircraftList()
	{
	}

	public void Clear()
	{
		m_DicAircrafts.Clear();
	}

	public void SetAircraftCount( int iAircraftKind, int iAircraftCount, short sLevel )
	{
		Aircraft pAircraft		= null;
		// For an existing entry only the count is replaced, and sLevel is ignored on this path.
		if (m_DicAircrafts.TryGetValue(iAircraftKind, out pAircraft) == true)
		{
			pAircraft.m_iCount	= iAircraftCount;
		}
		else
		{
			Dictionary<short,AircraftInfoData> aircraftKinds = AircraftInfo.Find(iAircraftKind);
			// Kinds unknown to AircraftInfo get no entry, so later Add or Get calls for them find
			// nothing.
			if (aircraftKinds != null)
				m_DicAircrafts.Add( iAircraftKind, new Aircraft(iAircraftKind, iAircraftCount, sLevel) );
		}
	}

	public void AddAircraftCount( int iAircraftKind, int iAircraftCount )
	{
		Aircraft pAircraft		= null;
		// A kind with no entry is ignored; this method never creates one.
		if (m_DicAircrafts.TryGetValue(iAircraftKind, out pAircraft) == true)
		{
			pAircraft.m_iCount += iAircraftCount;
		}
	}

	public int GetAircraftCount( int iAircraftKind )
	{
		int iCount = 0;
		// kind가 0이면 전체 개수 리턴
		if (iAircraftKind == 0)
		{
			foreach(KeyValuePair<int,Aircraft> aircraft in m_DicAircrafts)
			{
				Aircraft pAircraft = aircraft.Value;
				if (pAircraft != null)
					iCount += pAircraft.m_iCount;
			}
		}
		else
		{
			Aircraft pAircraft = null;
			if (m_DicAircrafts.TryGetValue(iAircraftKind, out pAircraft) == true)
			{
				return pAircraft.m_iCount;
			}
		}

		return iCount;
	}
}
