/*
 * Remembers which ships, squadrons and army units were last sent out, so the next sortie can offer
 * the same selection. A context (target type, origin type, target UID) is set with
 * SetCurDepartureInfo, then SetPreDepartureInfo or SetPreDepartureInfo_From stores the selection
 * under that context and clears it. Selections per target go into capped in-memory lists per
 * target type; selections per origin (territory, carrier, deploy) are also written to a text file
 * in persistentDataPath holding one record per user UID. GetPreDepartureList_From reloads that
 * file for the current user before answering.
 */
using Assets.Scripts.Network.WAS;
using Datas;
using DEFINE;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 출동 전 임시 저장 데이터
/// </summary>
public class UserPreDeparture
{
	/// <summary>
	/// Current context; every save reads it and every save path ends by resetting it through
	/// ClearDepartureInfo.
	/// </summary>
	private PreDepartureInfo.InfoType m_eCurDepartureInfoType;
	private long m_lCurDepartureInfoUID;
	private PreDepartureInfo.FromType m_eCurDepartureFromType;

	/// <summary>
	/// History per target type, each entry tied to a target UID, oldest first.
	/// </summary>
	private List<PreDepartureInfo> m_preDepartureInfoListMonster = new List<PreDepartureInfo>();
	private List<PreDepartureInfo> m_preDepartureInfoListEmpire = new List<PreDepartureInfo>();
	private List<PreDepartureInfo> m_preDepartureInfoListUser = new List<PreDepartureInfo>();
	private List<PreDepartureInfo> m_preDepartureInfoListTradeCity = new List<PreDepartureInfo>();
	/// <summary>
	/// Latest selection per origin; these three are what the file stores for the current user.
	/// </summary>
	private PreDepartureInfo m_preDepartureInfo_FromTerritory;
	private PreDepartureInfo m_preDepartureInfo_FromCarrier;
	private PreDepartureInfo m_preDepartureInfo_FromDeploy;

	public UserPreDeparture()
	{
		m_eCurDepartureInfoType = PreDepartureInfo.InfoType.eTypeNone;
		m_lCurDepartureInfoUID = 0;
		m_preDepartureInfoListMonster.Clear();
		m_preDepartureInfoListEmpire.Clear();
		m_preDepartureInfoListUser.Clear();
		m_preDepartureInfoListTradeCity.Clear();

		m_eCurDepartureFromType = PreDepartureInfo.FromType.eTypeNone;
		// Created here so Init can clear them in place instead of allocating new ones.
		m_preDepartureInfo_FromTerritory = new PreDepartureInfo();
		m_preDepartureInfo_FromCarrier = new PreDepartureInfo();
		m_preDepartureInfo_FromDeploy = new PreDepartureInfo();
	}

	public void Init()
	{
		m_eCurDepartureInfoType = PreDepartureInfo.InfoType.eTypeNone;
		m_lCurDepartureInfoUID = 0;
		m_preDepartureInfoListMonster.Clear();
		m_preDepartureInfoListEmpire.Clear();
		m_preDepartureInfoListUser.Clear();
		m_preDepartureInfoListTradeCity.Clear();

		m_eCurDepartureFromType = PreDepartureInfo.FromType.eTypeNone;
		m_preDepartureInfo_FromTerritory.Clear();
		m_preDepartureInfo_FromCarrier.Clear();
		m_preDepartureInfo_FromDeploy.Clear();
	}

	/// <summary>
	/// 현재 출동 데이터 설정
	/// </summary>
	public void SetCurDepartureInfo(PreDepartureInfo.InfoType eInfoType, PreDepartureInfo.FromType eFromType, long lUID)
	{
		m_eCurDepartureInfoType = eInfoType;
		m_eCurDepartureFromType = eFromType;
		m_lCurDepartureInfoUID = lUID;
	}

	//기지출격은 타입 정할 필요 없다
	public void SetCurDepartureInfo(PreDepartureInfo.FromType eFromType, long lUID)
	{
		m_eCurDepartureInfoType = PreDepartureInfo.InfoType.eTypeNone;
		m_eCurDepartureFromType = eFromType;
		m_lCurDepartureInfoUID = lUID;
	}

	//이동요새에서 출격할 때, UID는 따로 불러와야됨.
	public void SetCurDepartureInfo(PreDepartureInfo.FromType eFromType)
	{
		// Only the origin changes; the target type and UID keep whatever an earlier call set.
		m_eCurDepartureFromType = eFromType;
	}

	/// <summary>
	/// 현재 출동 제거
	/// </summary>
	public void ClearDepartureInfo()
	{
		m_eCurDepartureInfoType = PreDepartureInfo.InfoType.eTypeNone;
		m_eCurDepartureFromType = PreDepartureInfo.FromType.eTypeNone;
		m_lCurDepartureInfoUID = 0;
	}

	/// <summary>
	/// 선택해야 되는 출격 리스트
	/// </summary>
	public PreDepartureInfo GetPreDepartureShipList()
	{
		List<PreDepartureInfo> infoList = null;

		switch (m_eCurDepartureInfoType)
		{
		case PreDepartureInfo.InfoType.eTypeMonster:
			infoList = m_preDepartureInfoListMonster;
			break;

		case PreDepartureInfo.InfoType.eTypeEmpire:
			infoList = m_preDepartureInfoListEmpire;
			break;

		case PreDepartureInfo.InfoType.eTypeUser:
			infoList = m_preDepartureInfoListUser;
			break;

		case PreDepartureInfo.InfoType.eTypeTradeCity:
			infoList = m_preDepartureInfoListTradeCity;
			break;

		default:
			infoList = null;
			break;
		}

		if (infoList != null)
		{
			// Matches the current target type and UID and skips entries holding no ship, squadron
			// or army; with no match, or a context type outside the four lists, the result is
			// null.
			PreDepartureInfo preDepartureInfo = infoList.Find(i => (i.m_eInfoType == m_eCurDepartureInfoType) && (i.GetUID() == m_lCurDepartureInfoUID)
			&& ((i.GetShipCount() > 0) || i.GetSquadronCount() > 0 || i.GetArmyCount() > 0));

			return preDepartureInfo;
		}

		return null;
	}

	/// <summary>
	/// 선택 가능한 출격 리스트
	/// </summary>
	public PreDepartureInfo GetPreDepartureList_From()
	{
		// Reloads the file first, so stored values for the current user overwrite the in-memory
		// origin entries before one is picked.
		Load();

		PreDepartureInfo preDepartureInfo = null;

		switch (m_eCurDepartureFromType)
		{
		case PreDepartureInfo.FromType.eTypeTerritory:
			preDepartureInfo = m_preDepartureInfo_FromTerritory;
			break;

		case PreDepartureInfo.FromType.eTypeCarrier:
			preDepartureInfo = m_preDepartureInfo_FromCarrier;
			break;

		case PreDepartureInfo.FromType.eTypeDeploy:
			preDepartureInfo = m_preDepartureInfo_FromDeploy;
			break;

		default:
			preDepartureInfo = null;
			break;
		}

		if (preDepartureInfo != null)
		{
			// An origin entry with nothing in it counts as no selection and gives null.
			if (preDepartureInfo.GetShipCount() > 0 || preDepartureInfo.GetSquadronCount() > 0 || preDepartureInfo.GetArmyCount() > 0)
			{
				return preDepartureInfo;
			}
		}

		return null;
	}

	/// <summary>
	/// 현재 선택한 함선을 preDepartureInfo 기능을 사용해 저장하는 함수
	/// </summary>
	public void SetPreDepartureInfo(GameDefine.eFIELD_MOVE_GOTO eMoveType, GameDefine.eFIELD_COMMAND_TYPE eCommandType, long[] arrayShip, long[] arraySquadron, Dictionary<int, int> lstArmy)
	{
		List<long> lShipList = new List<long>();
		for (int i = 0; i < arrayShip.Length; ++i)
		{
			// Zero ids are dropped from the saved lists.
			if (arrayShip[i] == 0)
				continue;

			lShipList.Add(arrayShip[i]);
		}

		List<long> lSquadronIDs = new List<long>();
		for (int i = 0; i < arraySquadron.Length; ++i)
		{
			if (arraySquadron[i] == 0)
				continue;

			lSquadronIDs.Add(arraySquadron[i]);
		}

		bool bShipListOK = false;

		// Saving happens only for a move to deploy or territory with monster and INVADE, empire
		// and OCCUPATION, or user and OCCUPATION, or for any move to a carrier; for example empire
		// with INVADE to territory saves nothing, yet the context is still cleared below.
		if (eMoveType == GameDefine.eFIELD_MOVE_GOTO.DEPLOY || eMoveType == GameDefine.eFIELD_MOVE_GOTO.TERRITORY)
		{
			if (m_eCurDepartureInfoType == PreDepartureInfo.InfoType.eTypeMonster && eCommandType == GameDefine.eFIELD_COMMAND_TYPE.INVADE)
			{
				bShipListOK = true;
			}
			else if (m_eCurDepartureInfoType == PreDepartureInfo.InfoType.eTypeEmpire && eCommandType == GameDefine.eFIELD_COMMAND_TYPE.OCCUPATION)
			{
				bShipListOK = true;
			}
			else if (m_eCurDepartureInfoType == PreDepartureInfo.InfoType.eTypeUser && eCommandType == GameDefine.eFIELD_COMMAND_TYPE.OCCUPATION)
			{
				bShipListOK = true;
			}
		}
		else if (eMoveType == GameDefine.eFIELD_MOVE_GOTO.CARRIER)
		{
			bShipListOK = true;
		}

		if (bShipListOK == true)
		{
			// Both saves read the context, so they must run before ClearDepartureInfo resets it.
			SavePreDepartureInfo(lShipList, lSquadronIDs, lstArmy);
			SavePreDepartureInfo_From(lShipList, lSquadronIDs, lstArmy);
		}

		ClearDepartureInfo();
	}

	/// <summary>
	/// 이동요새 출격
	/// </summary>
	public void SetPreDepartureInfo_From(List<long> lShipList, List<long> lSquadronIDs, Dictionary<int, int> lstArmy)
	{
		// Only the origin entry and the file are written here; the per-target lists are left as
		// they are.
		SavePreDepartureInfo_From(lShipList, lSquadronIDs, lstArmy);
		ClearDepartureInfo();
	}

	/// <summary>
	/// 현재 출동한 데이터 리스트 저장
	/// </summary>
	private void SavePreDepartureInfo(List<long> lShipList, List<long> lSquadronIDs, Dictionary<int, int> lstArmy)
	{
		List<PreDepartureInfo> infoList;

		switch (m_eCurDepartureInfoType)
		{
		case PreDepartureInfo.InfoType.eTypeMonster:
			infoList = m_preDepartureInfoListMonster;
			break;

		case PreDepartureInfo.InfoType.eTypeEmpire:
			infoList = m_preDepartureInfoListEmpire;
			break;

		case PreDepartureInfo.InfoType.eTypeUser:
			infoList = m_preDepartureInfoListUser;
			break;

		case PreDepartureInfo.InfoType.eTypeTradeCity:
			infoList = m_preDepartureInfoListTradeCity;
			break;

		default:
			// With no target type nothing is stored in the lists.
			return;
		}

		//데이터 찾아서 있으면 제거
		PreDepartureInfo findPreDepartureInfo = infoList.Find(i => (i.m_eInfoType == m_eCurDepartureInfoType) && (i.GetUID() == m_lCurDepartureInfoUID)
			&& ((i.GetShipCount() > 0) || i.GetSquadronCount() > 0 || i.GetArmyCount() > 0));
		// Dropping the earlier entry for the same target keeps one entry per target and moves it
		// to the end.
		if (findPreDepartureInfo != null)
			infoList.Remove(findPreDepartureInfo);

		//전개 데이터는 정해진 최대 개수 체크
		if (infoList.Count >= ConstInfo.PreDepartureShipListCount)
		{
			int removeCount = infoList.Count - ConstInfo.PreDepartureShipListCount + 1;
			infoList.RemoveRange(0, removeCount);
		}

		PreDepartureInfo preDepartureInfo = new PreDepartureInfo();
		// Copies the collections so later changes by the caller do not alter the stored entry.
		preDepartureInfo.SetInfo(m_eCurDepartureInfoType, m_lCurDepartureInfoUID, new List<long>(lShipList), new List<long>(lSquadronIDs), new Dictionary<int, int>(lstArmy));

		infoList.Add(preDepartureInfo);
	}

	/// <summary>
	/// 출격지(현재 위치)에 대한 정보 저장, 팝업에 표시될 리스트
	/// </summary>
	private void SavePreDepartureInfo_From(List<long> lShipList, List<long> lSquadronIDs, Dictionary<int, int> lstArmy)
	{
		PreDepartureInfo preDepInfo = new PreDepartureInfo();
		preDepInfo.SetInfo(m_eCurDepartureFromType, new List<long>(lShipList), new List<long>(lSquadronIDs), new Dictionary<int, int>(lstArmy));

		switch (m_eCurDepartureFromType)
		{
		case PreDepartureInfo.FromType.eTypeTerritory:
			m_preDepartureInfo_FromTerritory = preDepInfo;
			break;

		case PreDepartureInfo.FromType.eTypeCarrier:
			m_preDepartureInfo_FromCarrier = preDepInfo;
			break;

		case PreDepartureInfo.FromType.eTypeDeploy:
			m_preDepartureInfo_FromDeploy = preDepInfo;
			break;

		default:
			// An unknown origin clears the context and returns without touching the file.
			ClearDepartureInfo();
			return;
		}

		Save(m_eCurDepartureFromType);
	}

	public void RemovePreDepartureInfo(PreDepartureInfo info)
	{
		RemovePreDepartureInfo(m_eCurDepartureInfoType, info);
	}
	public void RemovePreDepartureInfo(PreDepartureInfo.InfoType type, PreDepartureInfo info)
	{
		List<PreDepartureInfo> infoList = null;

		// Only the monster, empire and user lists are handled; any other type leaves every list
		// unchanged.
		switch (type)
		{
		case PreDepartureInfo.InfoType.eTypeMonster:
			infoList = m_preDepartureInfoListMonster;
			break;

		case PreDepartureInfo.InfoType.eTypeEmpire:
			infoList = m_preDepartureInfoListEmpire;
			break;

		case PreDepartureInfo.InfoType.eTypeUser:
			infoList = m_preDepartureInfoListUser;
			break;

		default:
			infoList = null;
			break;
		}

		if (infoList != null)
		{
			infoList.Remove(info);
		}
	}

	#region 저장 스페셜

	/// <summary>
	/// In-memory copy of the file's records, one per user UID, filled by LoadData and AddData.
	/// </summary>
	List<SavePreDeparture> lstSaveData = new List<SavePreDeparture>();

	enum ePreDepartureType
	{
		Territory,
		Carrier,
		Deploy
	}

	/// <summary>
	/// File 저장에 사용.
	/// </summary>
	private class SavePreDeparture
	{
		//1 User PlayerUID/ShipList/TerritoryList 
		//1 User PlayerUID/ShipList/CarrierList
		//1 User PlayerUID/ShipList/DeployList

		private long	userUID;

		/// <summary>
		/// Maps each origin slot to its selection; slots may be absent after loading.
		/// </summary>
		private Dictionary<ePreDepartureType, PreDepartureInfo> dicSave = new Dictionary<ePreDepartureType, PreDepartureInfo>();

		public SavePreDeparture(long uid, Dictionary<ePreDepartureType, PreDepartureInfo> dic)
		{
			this.userUID = uid;
			this.dicSave = dic;
		}

		/// <summary>
		/// 유저UID 리턴,
		/// </summary>
		public long GetUID()
		{
			return userUID;
		}

		/// <summary>
		/// 정보 리턴.
		/// </summary>
		public Dictionary<ePreDepartureType, PreDepartureInfo> GetList()
		{
			return dicSave;
		}

		/// <summary>
		/// 정보 수정하기
		/// </summary>
		public void SetList(PreDepartureInfo.FromType fromType, PreDepartureInfo info)
		{
			if (dicSave == null)
				dicSave = new Dictionary<ePreDepartureType, PreDepartureInfo>();

			// Any origin other than carrier or deploy, eTypeNone included, is stored in the
			// territory slot.
			ePreDepartureType type = ePreDepartureType.Territory;

			if (fromType == PreDepartureInfo.FromType.eTypeCarrier)
				type = ePreDepartureType.Carrier;
			else if (fromType == PreDepartureInfo.FromType.eTypeDeploy)
				type = ePreDepartureType.Deploy;
			
			if(dicSave.ContainsKey(type))
				dicSave[type] = info;
			else
				dicSave.Add(type, info);
		}
	}

	#endregion

	void Save(PreDepartureInfo.FromType fromType)
	{
		string path = Path.Combine(Application.persistentDataPath, "UserPreDeparture.txt");
		FileInfo fileInfo = new FileInfo(path);

		// Merging into the file's current records keeps other users' records; when no file exists,
		// lstSaveData keeps whatever is already in memory.
		if (fileInfo.Exists == true)
			LoadData();

		AddData(fromType);

		// Writes one slot's text, or nothing if the slot is missing, so each slot's position
		// between the slashes stays fixed.
		Action<StringBuilder, Dictionary<ePreDepartureType, PreDepartureInfo>, ePreDepartureType> dgl = (builder, dic, type) =>
		{
			if (dic.ContainsKey(type))
				builder.Append(string.Format(dic[type].SaveArmyData()));
		};

		System.Text.StringBuilder saveText = new System.Text.StringBuilder();

		for (int i = 0; i < lstSaveData.Count; i++)
		{
			// Each record becomes "uid/territory/carrier/deploy" and records are joined by '|',
			// e.g. "12/A/B/C|34/D//"; a record with no slots is written as just "12/". LoadData
			// splits on '|' and '/', so the round trip relies on the slot text containing neither.
			saveText.Append(string.Format("{0}/", lstSaveData[i].GetUID()));

			Dictionary<ePreDepartureType, PreDepartureInfo> dic = lstSaveData[i].GetList();

			if (dic.Count > 0)
			{
				dgl(saveText, dic, ePreDepartureType.Territory);
				saveText.Append("/");
				dgl(saveText, dic, ePreDepartureType.Carrier);
				saveText.Append("/");
				dgl(saveText, dic, ePreDepartureType.Deploy);
			}

			//end
			if(i < lstSaveData.Count - 1)
				saveText.Append("|");
		}

		// CreateText replaces the whole file, which is written as a single line.
		StreamWriter writer = fileInfo.CreateText();
		writer.WriteLine(saveText);
		writer.Close();
	}

	public void Load()
	{
		LoadData();

		foreach (var info in lstSaveData)
		{
			// Only the first record with the current user's UID is applied; slots missing from it
			// keep their in-memory values, and with no record nothing changes.
			if (info.GetUID() == NrTSingleton<User>.Instance.UID)
			{
				var dic = info.GetList();

				if (dic.Count > 0)
				{
					if (dic.ContainsKey(ePreDepartureType.Territory))
						m_preDepartureInfo_FromTerritory = dic[ePreDepartureType.Territory];

					if (dic.ContainsKey(ePreDepartureType.Carrier))
						m_preDepartureInfo_FromCarrier = dic[ePreDepartureType.Carrier];

					if (dic.ContainsKey(ePreDepartureType.Deploy))
						m_preDepartureInfo_FromDeploy = dic[ePreDepartureType.Deploy];
				}

				break;
			}
		}
	}

	public void LoadData()
	{
		string path = Path.Combine(Application.persistentDataPath, "UserPreDeparture.txt");
		FileInfo fileInfo = new FileInfo(path);
		// With no file, lstSaveData is left as it was rather than cleared.
		if (fileInfo.Exists == false)
			return;

		lstSaveData.Clear();

		StreamReader sr = File.OpenText(path);
		// Only the first line is read, matching the single line Save writes.
		String allText = sr.ReadLine();
		string[] userSpl = allText.Split('|');

		for (int i = 0; i < userSpl.Length; i++)
		{
			long uid = 0;
			Dictionary<ePreDepartureType, PreDepartureInfo> dic = new Dictionary<ePreDepartureType, PreDepartureInfo>();

			var dataSpl = userSpl[i].Split('/');

			for (int j = 0; j < dataSpl.Length; j++)
			{
				// Empty parts are skipped, but the index j still decides the slot, so "12//B/"
				// yields only a carrier entry.
				if (dataSpl[j].Length <= 0)
					continue;

				switch (j)
				{
					case 0:
						// long.Parse throws on a non-numeric UID; a record whose UID part is empty
						// keeps uid 0.
						uid = long.Parse(dataSpl[j]);
						break;
					case 1:
						PreDepartureInfo territoryInfo = new PreDepartureInfo();
						territoryInfo.LoadArmyData(dataSpl[j]);
						dic.Add(ePreDepartureType.Territory, territoryInfo);
						break;
					case 2:
						PreDepartureInfo carrierInfo = new PreDepartureInfo();
						carrierInfo.LoadArmyData(dataSpl[j]);
						dic.Add(ePreDepartureType.Carrier, carrierInfo);
						break;
					case 3:
						PreDepartureInfo deployInfo = new PreDepartureInfo();
						deployInfo.LoadArmyData(dataSpl[j]);
						dic.Add(ePreDepartureType.Deploy, deployInfo);
						break;
				}
			}

			lstSaveData.Add(new SavePreDeparture(uid, dic));
		}
		sr.Close();
	}

	/// <summary>
	/// 동일한 유저가 있다면 인덱스를 리턴, 없다면 -1 리턴
	/// </summary>
	int Contain(long uid)
	{
		for (int i = 0; i < lstSaveData.Count; i++)
		{
			// Compares each record with the current user's UID and returns the first match.
			if(lstSaveData[i].GetUID() == NrTSingleton<User>.Instance.UID)
				return i;
		}
		return -1;
	}

	bool ReplaceData(int index, PreDepartureInfo.FromType fromType)
	{
		// An out-of-range index returns false; a valid index with an origin outside the three
		// cases changes nothing but still returns true.
		if (index >= 0 && index < lstSaveData.Count)
		{
			switch (fromType)
			{
				case PreDepartureInfo.FromType.eTypeTerritory:
					lstSaveData[index].SetList(fromType, m_preDepartureInfo_FromTerritory);
					break;
				case PreDepartureInfo.FromType.eTypeCarrier:
					lstSaveData[index].SetList(fromType, m_preDepartureInfo_FromCarrier);
					break;
				case PreDepartureInfo.FromType.eTypeDeploy:
					lstSaveData[index].SetList(fromType, m_preDepartureInfo_FromDeploy);
					break;
			}

			return true;
		}
		return false;
	}

	void AddData(PreDepartureInfo.FromType fromType)
	{
		int userIndex = Contain(NrTSingleton<User>.Instance.UID);

		// An existing record gets only this origin's slot replaced, leaving its other two slots as
		// loaded.
		if (userIndex >= 0)
		{
			ReplaceData(userIndex, fromType);
			return;
		}

		// A new record takes all three current origin entries, including empty ones.
		Dictionary<ePreDepartureType, PreDepartureInfo> dic = new Dictionary<ePreDepartureType, PreDepartureInfo>();
		dic.Add(ePreDepartureType.Territory, m_preDepartureInfo_FromTerritory);
		dic.Add(ePreDepartureType.Carrier, m_preDepartureInfo_FromCarrier);
		dic.Add(ePreDepartureType.Deploy, m_preDepartureInfo_FromDeploy);

		var data = new SavePreDeparture(NrTSingleton<User>.Instance.UID, dic);

		lstSaveData.Add(data);
	}
}
