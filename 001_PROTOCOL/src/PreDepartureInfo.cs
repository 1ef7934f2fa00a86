/*
 * Holds the forces chosen for one departure: the target kind, the source kind, a UID, ship and
 * squadron ID lists and a map from deck ID to deck position. The second constructor and both
 * SetInfo overloads store the caller's collections themselves, not copies. The Get*Range methods
 * hand out new copies instead, and SaveArmyData and LoadArmyData turn the deck map into "id:pos,"
 * text and back.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class PreDepartureInfo
{
	public enum InfoType
	{
		eTypeNone = 0,
		eTypeMonster,      // 몬스터
		eTypeEmpire,       // 제국
		eTypeUser,         // 유저
		eTypeTradeCity,    // 무역도시
		eTypeDeploy,       // 배치된 부대
		eTypeMax,
	}

	public enum FromType
	{
		eTypeNone = 0,
		eTypeTerritory,    // 점령지
		eTypeCarrier,      // 모함
		eTypeDeploy,       // 배치된 부대
		eTypeMax,
	}

	public InfoType m_eInfoType;
	public FromType m_eFromType;

	private long m_lUID = 0;
	private List<long> m_lstShipID = new List<long>();
	private List<long> m_lstSquadronID = new List<long>();
	private Dictionary<int, int> m_dicArmyID = new Dictionary<int, int>();	// key = Deck ID, val = Deck pos

	public PreDepartureInfo()
	{
		m_eInfoType			= InfoType.eTypeNone;
		m_eFromType			= FromType.eTypeNone;
		m_lUID				= 0;

		m_lstShipID.Clear();
		m_lstSquadronID.Clear();
		m_dicArmyID.Clear();
	}

	public PreDepartureInfo(InfoType eInfoType, FromType eFromType, long lstUID, List<long> lstShipID, List<long> lstSquadronID, Dictionary<int, int> lstArmyID)
	{
		m_eInfoType			= eInfoType;
		m_eFromType			= eFromType;
		m_lUID				= lstUID;
		m_lstShipID			= lstShipID;
		m_lstSquadronID		= lstSquadronID;
		m_dicArmyID			= lstArmyID;
	}

	/// <summary>
	/// PreDepartureInfo 어레이 초기화
	/// </summary>
	public void Clear()
	{
		// m_lUID keeps its value here. Because the collections may be ones a caller passed in,
		// clearing them also empties the caller's objects.
		m_eInfoType			= InfoType.eTypeNone;
		m_eFromType			= FromType.eTypeNone;

		m_lstShipID.Clear();
		m_lstSquadronID.Clear();
		m_dicArmyID.Clear();
	}

	/// <summary>
	/// PreDepartureInfo Set Info
	/// </summary>
	public void SetInfo(InfoType eInfoType, long lstUID, List<long> lstShipID, List<long> lstSquadronID, Dictionary<int, int> lstArmyID)
	{
		m_eInfoType			= eInfoType;
		m_lUID				= lstUID;
		m_lstShipID			= lstShipID;
		m_lstSquadronID		= lstSquadronID;
		m_dicArmyID			= lstArmyID;
	}

	public void SetInfo(FromType eFromType, List<long> lstShipID, List<long> lstSquadronID, Dictionary<int, int> lstArmyID)
	{
		// This overload leaves m_eInfoType and m_lUID as they were.
		m_eFromType = eFromType;
		m_lstShipID = lstShipID;
		m_lstSquadronID = lstSquadronID;
		m_dicArmyID = lstArmyID;
	}

	public List<long> GetShipRange()
	{
		// GetRange over the whole list returns a new shallow copy, so callers can change it
		// without touching this object; an empty list gives an empty copy.
		return m_lstShipID.GetRange(0, m_lstShipID.Count);
	}

	public List<long> GetSquadronRange()
	{
		return m_lstSquadronID.GetRange(0, m_lstSquadronID.Count);
	}

	public Dictionary<int, int> GetArmyRange()
	{
		// Entries are copied one by one into a fresh dictionary for the same reason.
		Dictionary<int, int> temp = new Dictionary<int, int>();
		var iter = m_dicArmyID.GetEnumerator();
		while (iter.MoveNext())
		{
			temp.Add(iter.Current.Key, iter.Current.Value);
		}

		return temp;
	}

	public long GetUID()
	{
		return m_lUID;
	}

	public int GetShipCount()
	{
		return m_lstShipID.Count;
	}

	public int GetSquadronCount()
	{
		return m_lstSquadronID.Count;
	}

	public int GetArmyCount()
	{
		return m_dicArmyID.Count;
	}

	public string SaveArmyData()
	{
		StringBuilder strBuilder = new StringBuilder(1024);
		var iter = m_dicArmyID.GetEnumerator();
		while(iter.MoveNext())
		{
			//[Deck ID] : [Deck pos]
			strBuilder.AppendFormat("{0}:{1}", iter.Current.Key, iter.Current.Value);
			// Every entry ends with a comma, so {3:1, 5:2} becomes "3:1,5:2," and an empty map
			// gives an empty string.
			strBuilder.Append(",");
		}

		return strBuilder.ToString();
	}

	public void LoadArmyData(string strData)
	{
		m_dicArmyID.Clear();

		string[] armyDeckText = strData.Split(',');

		for (int i = 0; i < armyDeckText.Length; ++i)
		{
			string[] armyDeckIndex = armyDeckText[i].Split(':');

			// The trailing comma leaves an empty last piece that splits into one element, so it is
			// skipped here.
			if (armyDeckIndex.Length < 2)
			{
				continue;
			}

			// int.Parse throws on non-numeric text, and Add throws if a deck ID repeats.
			m_dicArmyID.Add(int.Parse(armyDeckIndex[0]), int.Parse(armyDeckIndex[1]));
		}
	}
}
