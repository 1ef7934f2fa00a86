/*
 * A lazily created singleton that holds guild resource-support shipments (TradeInfo) and per-user
 * request records (RequestInfo), and mirrors shipments onto the plates of TerritoryResourceSupport
 * whenever that object exists. ReqInitData sends the fetch packet. Setup stores a shipment list,
 * raises isSetupData and calls SetupTerritory, which fills plates in list order. OnRewardShip
 * removes a rewarded shipment, frees its plate and refills it from the list. Clear resets the
 * lists and both static flags, so ReqInitData will send again.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

public class ResourceSupportManager
{
	[Serializable]
	public class TradeInfo
	{
		public long InstanceID;
		public short LordImage;
		public string ProfilePath;
		public int AssetKind;
		public long AssetValue;
		public long SendUserID;
		public long RecvUserID;
		public long SendTime;
		public long RecvTime;
		public bool IsRecvToday;

		/// <summary>
		/// Copies a flatbuffer record. The asset is converted twice by GetKeyValueByAsset, once for
		/// its key and once for its value, and any positive IsRecvToday byte becomes true.
		/// </summary>
		public TradeInfo(TERRITORY_MILITARY_SUPPORT tradeInfo)
		{
			this.InstanceID   = tradeInfo.InstanceID;
			this.LordImage    = tradeInfo.ImageID;
			this.ProfilePath  = TKString.BytesStringDiscard0(tradeInfo.GetProfileIDBytes());			
			this.AssetKind    = Util.GetKeyValueByAsset(tradeInfo.Asset).Key;
			this.AssetValue   = Util.GetKeyValueByAsset(tradeInfo.Asset).Value;
			this.SendUserID   = tradeInfo.SendUserID;
			this.RecvUserID   = tradeInfo.RecvUserID;
			this.SendTime     = tradeInfo.SendTime;
			this.RecvTime     = tradeInfo.RecvTime;
			this.IsRecvToday  = tradeInfo.IsRecvToday > 0 ? true : false;
		}   
		
		public TradeInfo(long instanceID, short lordImage, string profilePath, int assetKind, long assetValue, long sendUserID, long recvUserID, long sendTime, long recvTime, bool isRecvToday)
		{
			this.InstanceID   = instanceID;
			this.LordImage    = lordImage;
			this.ProfilePath  = profilePath;
			this.AssetKind    = assetKind;
			this.AssetValue   = assetValue;
			this.SendUserID   = sendUserID;
			this.RecvUserID   = recvUserID;
			this.SendTime     = sendTime;
			this.RecvTime     = recvTime;
			this.IsRecvToday  = isRecvToday;
		}   

		public void Clear()
		{
			this.InstanceID   = 0;
			this.LordImage    = 0;
			this.ProfilePath  = string.Empty;
			this.AssetKind    = 0;
			this.AssetValue   = 0;
			this.SendUserID   = 0;
			this.RecvUserID   = 0;
			this.SendTime     = 0;
			this.RecvTime     = 0;
			this.IsRecvToday  = false;
		}

		/// <summary>
		/// True when RecvTime is earlier than the value GetDueDay_UTC(0) returns.
		/// </summary>
		public bool IsGoal()
		{
			return this.RecvTime < PublicMethod.GetDueDay_UTC(0);
		}

		public override string ToString()
		{
			return string.Format("{0}, {1}, {2}, {3}, {4}", InstanceID, LordImage, AssetKind, AssetValue, IsRecvToday);
		}
	}

	[Serializable]
	public class RequestInfo
	{
		public long userID;
		public short requestAsset;
		public short todayRequest;
		public long lastReqTime;
		public long resetTime;

		public RequestInfo(long userID, short requestAsset, short todayRequest, long lastReqTime, long resetTime)
		{
			this.userID = userID;
			this.requestAsset = requestAsset;
			this.todayRequest = todayRequest;
			this.lastReqTime = lastReqTime;
			this.resetTime = resetTime;
		}
		/// <summary>
		/// Builds a field-by-field copy of another RequestInfo.
		/// </summary>
		public RequestInfo(RequestInfo _requestInfo)
		{
			this.userID       = _requestInfo.userID;
			this.requestAsset = _requestInfo.requestAsset;
			this.todayRequest = _requestInfo.todayRequest;
			this.lastReqTime  = _requestInfo.lastReqTime;
			this.resetTime    = _requestInfo.resetTime;
		}
	}

	public RESOURCE_SUPPORT_USER_INFO userInfo;
	public List<TradeInfo> tradingInfos = new List<TradeInfo>();
	public List<RequestInfo> requestInfoList = new List<RequestInfo>();
	/// <summary>
	/// isSetupData is static and guards both SetupTerritory and ReqInitData. isSetupComplete is
	/// raised only once a TerritoryResourceSupport instance has been found.
	/// </summary>
	private static bool isSetupData;
	public static bool isSetupComplete;
	//---------------------------------------------------------------
	//---------------------------------------------------------------

	private static ResourceSupportManager instance = null;
	public static ResourceSupportManager Instance {
		get {
			if (instance == null) {
				instance = new ResourceSupportManager ();
			}
			return instance;
		}
	}


	internal void TestReward (long instanceID)
	{
		RewardItem (instanceID);
	}

	/// <summary>
	/// Copies the dictionary's values in enumeration order and ignores the keys. Any earlier
	/// shipments are dropped first.
	/// </summary>
	internal void Setup (Dictionary<long, TradeInfo> _tradingInfos, RESOURCE_SUPPORT_USER_INFO userInfo)
	{        
	
		this.userInfo = userInfo;

		tradingInfos.Clear ();

		int i = 0;
		foreach (KeyValuePair<long, TradeInfo> iter in _tradingInfos) {

			tradingInfos.Add (iter.Value);
			i++;			
		}

		isSetupData = true;

		SetupTerritory ();
	}

	/// <summary>
	/// Can be called again later, for example once a TerritoryResourceSupport instance exists. It
	/// stops at the first shipment the territory refuses; the rest stay in tradingInfos, and
	/// OnRewardShip places them later.
	/// </summary>
	public void SetupTerritory ()
	{
		if (!isSetupData) {
			Debug.LogError ("isn't isSetupData");
			return;
		}

		TerritoryResourceSupport territoryResourceSupport = TerritoryResourceSupport.Instance;
		if (territoryResourceSupport != null) {

			isSetupComplete = true;


			territoryResourceSupport.PlateInit ();

			for (int i = 0; i < tradingInfos.Count; i++) {
				bool res = territoryResourceSupport.AddRessptShip (tradingInfos [i]);
				if (!res)
					break;
			}
		}
			
	}

	public void UpdateRequestInfo (RequestInfo _requestInfo)
	{
		// Replaces any earlier record for the same user, so through this method the list holds at
		// most one record per userID.
		requestInfoList.RemoveAll (x => x.userID == _requestInfo.userID);
		requestInfoList.Add (_requestInfo);

		MainBottomDlg mainBottomDlg = UIFormManager.Instance.FindUIForm<MainBottomDlg> ();
		if (mainBottomDlg)
			mainBottomDlg.Refresh ();
	}


	/// <summary>
	/// The shipment is kept in tradingInfos even when no territory object exists or the territory
	/// refuses it.
	/// </summary>
	public void AddRessptShip (TradeInfo transInfo)
	{
		tradingInfos.Add (transInfo);

		TerritoryResourceSupport territoryResourceSupport = TerritoryResourceSupport.Instance;
		if (territoryResourceSupport != null) {
			territoryResourceSupport.AddRessptShip (transInfo);
		}
	}

	/// <summary>
	/// Sends only while no data is set and the user's GUILDID is positive. The request body is
	/// built in the callback, with the constant 1.
	/// </summary>
	internal void ReqInitData ()
	{
		if (isSetupData)
			return;
		if (NrTSingleton<User>.Instance.GUILDID <= 0)
			return;

		FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
		NFlatBufferBuilder.SendBytes<GS_MILSPT_REQUEST_GET_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_MILSPT_REQUEST_GET_REQ, 
			PROTOCOL.GAME.ID.ePACKET_ID.GS_MILSPT_REQUEST_GET_ACK, 
			() => { return GS_MILSPT_REQUEST_GET_REQ.CreateGS_MILSPT_REQUEST_GET_REQ(fbb, 1);}, false);

	}

	internal void RewardItem (long instanceID)
	{
		TerritoryResourceSupport.Instance.RewardItem (instanceID);
	}

	/// <summary>
	/// An unknown InstanceID makes GetTradeInfo return null, Remove fails, and the method logs and
	/// returns with the plates untouched.
	/// </summary>
	internal void OnRewardShip (TerritoryResourceSupport.Plate plate)
	{
		if (!tradingInfos.Remove (GetTradeInfo (plate.InstanceID))) {
			Debug.LogError ("ResourceSupport RewardItem Failed " + plate.InstanceID);
			return;
		}

		TerritoryResourceSupport territoryResourceSupport = TerritoryResourceSupport.Instance;
		if (territoryResourceSupport) {
			territoryResourceSupport.ClearPlate (plate.PlateIndex);

			List<TerritoryResourceSupport.Plate> shipPlateList = territoryResourceSupport.GetPlateList ();
			// Places only the first listed shipment that is not already on a plate, so each reward
			// brings in at most one waiting shipment.
			for (int i = 0; i < tradingInfos.Count; i++) {
				if (shipPlateList.Find (x => x.InstanceID == tradingInfos [i].InstanceID) == null) {
					territoryResourceSupport.AddRessptShip (tradingInfos [i]);
					break;
				}
			}

		}		
	}

	internal void ErrorItem (long instanceID)
	{
		TerritoryResourceSupport.Instance.ResetShip (instanceID);
	}

	/// <summary>
	/// Resets the static flags as well, so the next ReqInitData call sends a request again.
	/// </summary>
	internal void Clear ()
	{
		requestInfoList.Clear ();
		tradingInfos.Clear ();
		userInfo = null;
		isSetupComplete = false;
		isSetupData = false;

		TerritoryResourceSupport territoryResourceSupport = TerritoryResourceSupport.Instance;
		if (territoryResourceSupport) {
			territoryResourceSupport.Clear ();
		}
	}

	internal TradeInfo GetTradeInfo (long instanceID)
	{
		return tradingInfos.Find (x => x.InstanceID == instanceID);
	}

	public bool HasSupportUntilYesterday ()
	{
		// True when any shipment has IsRecvToday false. An empty list gives false.
		return tradingInfos.Find (x => !x.IsRecvToday) != null ? true : false;
	}

	public bool HasRequestInfo (long userID)
	{		
		// Matches another user's record with a nonzero requestAsset whose lastReqTime plus
		// GuildSupplyRestarttime still exceeds GetDueDay_UTC(0). With lastReqTime 1000, restart
		// 500 and due 1200, 300 > 0 matches. The caller's own userID is never matched.
		return requestInfoList.Find (x => x.requestAsset != 0 && x.lastReqTime + Datas.ConstInfo.GuildSupplyRestarttime - PublicMethod.GetDueDay_UTC(0) > 0 && x.userID != userID) != null;	
	}
}
