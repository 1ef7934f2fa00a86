/*
 * Lists every trade item of a city with its tax so the rates can be changed, and sends the changed
 * rates to the server. A caller passes the city and freight values through SetTradeCityInfo before
 * Open. Open then asks the server for the city's management info and fills the grid from the
 * user's trade item list. ResponseTradeCityManageInfo and ChangeTax lock or unlock the apply
 * button based on the occupation tax start time and guild mastership, and UIUpdate keeps the
 * countdown label current. On close, a TradeCityDetailDlg that already exists is reopened for the
 * same city.
 */
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;
using TRADEITEM_INFO = PROTOCOL.COMMON.TRADEITEM_INFO;
using TRADING_HISTORY = PROTOCOL.COMMON.TRADING_HISTORY;

public class TradeCityTaxDlg : UIForm
{
	public enum Components
	{
		Button_Return,
		Button_Selltab,
		Button_Buytab,
		ScrollView_TradeItemLoad,
		Grid_TradeItemLoad,
		Button_Allselect,
		Button_Sell,
		Label_Sell,
		Label_Cash,
		Label_Title,
		Label_RestTime
	}

	private enum ErrorType
	{
		Success,
		Fail_Zero_Amount,
		Fail_Over_Silver,
		Fail_Over_ShipAmount,
		Fail_Over_WareHouse,
		Fail
	}

	private InfinityGrid infinityGrid;

	/// <summary>
	/// City whose taxes are shown and changed. It is used by the manage-info request, the tax
	/// packet and the detail dialog reopened on close.
	/// </summary>
	private int curTradeCityKind;

	private long curShipGroupID;

	private int shipGroupFreight;

	private int curShipGroupFreight;

	public UIButton buttonSellBuy;

	public UIButton buttonAllSell;

	private List<object> listGridItem = new List<object>();

	/// <summary>
	/// Start of the tax-change countdown, taken from the server; at zero or below, no countdown is
	/// shown.
	/// </summary>
	private long occupationTaxStartTime;

	/// <summary>
	/// Result of PublicMethod.leftUTCSeconds for start time + 86400. It is recomputed only when a
	/// response arrives or the tax changes, not every frame.
	/// </summary>
	private long remainTaxStartTime;

	/// <summary>
	/// Trading history per trade item kind. It is rebuilt from each manage-info response and read
	/// through GetHistoryList.
	/// </summary>
	private Dictionary<int, List<TRADING_HISTORY>> itemHistoryDic = new Dictionary<int, List<TRADING_HISTORY>>();

	/// <summary>
	/// Sprite of the apply button. It is looked up on first use and grayed whenever the button's
	/// collider is disabled.
	/// </summary>
	private UISprite taxButtonSprite;

	private GameObject taxRestTimeObject;

	private WareHouseDlg _wareHouse;

	private ErrorType _error;

	public TradeCityTaxDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		infinityGrid = GetControl<InfinityGrid>(Components.Grid_TradeItemLoad);
		buttonSellBuy = GetControl<UIButton>(Components.Button_Sell);
		buttonAllSell = GetControl<UIButton>(Components.Button_Allselect);
		taxRestTimeObject = GetGameObject(Components.Label_RestTime);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Sell, OnClick_Apply);
		BindEvent<UIButton>(Components.Button_Return, OnClick_Close);
	}

	public override void Init()
	{
		base.Init();
		infinityGrid._serializeInfo.item.name = "TradeCityGridItem";
		infinityGrid._serializeInfo.item.AddComponent<TradeCityGridTaxItem>();
		infinityGrid._serializeInfo.item.SetActive(false);
		List<object> items = new List<object>();
		infinityGrid.Init(items, infinityGrid._serializeInfo.item);
	}

	/// <summary>
	/// Sends the manage-info request and fills the grid from the cached item list without waiting
	/// for the reply. The lock state is applied later, when the response arrives.
	/// </summary>
	public override void Open()
	{
		base.Open();
		RequestTradeCityManageInfo();
		AudioManager.Instance.StopAMB(AudioManager.Instance.strAMBName);
		AudioManager.Instance.PlayAMB("amb_TradeCity1", 1f);
		SetText(Components.Label_Sell, NTextManager.Instance.GetText("UI_TRADE_CITY_CHANGE_TAX_TITLE"));
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_TRADE_CITY_CHANGE_TAX_TITLE"));
		_wareHouse = UIFormManager.Instance.GetUIForm<WareHouseDlg>("WareHouseCityInfoPopupDlg", "UI Root");
		AddItem();
	}

	public override void SetControl()
	{
		base.SetControl();
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
		ActionReaminTime();
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		// The detail dialog is brought back only if this form is still active after
		// base.CloseProcess and a TradeCityDetailDlg already exists.
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		if (null == UIFormManager.Instance.FindUIForm<TradeCityDetailDlg>("TradeCityDetailDlg"))
		{
			return;
		}
		TradeCityDetailDlg detailDlg = UIFormManager.Instance.GetUIForm<TradeCityDetailDlg>("TradeCityDetailDlg", "UI Root");
		if (detailDlg != null)
		{
			detailDlg.Open();
			detailDlg.SetSelectTradeCityKind(curTradeCityKind, TradeCityDetailDlg.eDlgType.eType_Normal);
			detailDlg.RequestTradeCityInfo();
			detailDlg.MoveCameraTradeCity();
		}
	}

	public void UpdateGridItem()
	{
		infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);
		AddItem();
	}

	/// <summary>
	/// Sends only rows whose tax differs from the stored tax for the same item kind, and only from
	/// the first eight grid rows. With stored taxes 5 and 3 and rows set to 5 and 7, only the
	/// second item is sent, with tax 7. Kinds and taxes go into two parallel lists, so index i in
	/// one matches index i in the other.
	/// </summary>
	private void OnClick_Apply()
	{
		List<int> tradeItemKindList = new List<int>();
		List<int> tradeItemTaxList = new List<int>();
		List<TRADEITEM_INFO> tradeItemList = NrTSingleton<User>.Instance.tradeItemList;
		for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; i++)
		{
			if (i >= 8)
			{
				continue;
			}
			TradeCityGridTaxItemInfo gridIteminfo = infinityGrid._dataManager._TotalDataList[i] as TradeCityGridTaxItemInfo;
			if (gridIteminfo.TradeItemInfo.ItemKind > 0 && tradeItemList.Find((TRADEITEM_INFO s) => s.ItemKind == gridIteminfo.TradeItemInfo.ItemKind && !(s.Tax == gridIteminfo.curTax)) != null)
			{
				tradeItemKindList.Add(gridIteminfo.TradeItemInfo.ItemKind);
				tradeItemTaxList.Add(gridIteminfo.curTax);
			}
		}
		// The packet is built inside a delegate on the shared NFlatBufferBuilder.FBB and handed to
		// SendBytes together with the expected acknowledgement ID.
		Func<object> packetFunc = delegate
		{
			VectorOffset tradeItemKindVector = GS_TRADECITY_TAX_SET_REQ.CreateTradeItemKindVector(NFlatBufferBuilder.FBB, tradeItemKindList.ToArray());
			VectorOffset taxVector = GS_TRADECITY_TAX_SET_REQ.CreateTaxVector(NFlatBufferBuilder.FBB, tradeItemTaxList.ToArray());
			return GS_TRADECITY_TAX_SET_REQ.CreateGS_TRADECITY_TAX_SET_REQ(NFlatBufferBuilder.FBB, curTradeCityKind, tradeItemKindVector, taxVector);
		};
		NFlatBufferBuilder.SendBytes<GS_TRADECITY_TAX_SET_REQ>(ePACKET_ID.GS_TRADECITY_TAX_SET_REQ, ePACKET_ID.GS_TRADECITY_TAX_SET_ACK, packetFunc, true);
	}

	private void OnClick_Close()
	{
		AudioManager.Instance.StopAMB(AudioManager.Instance.strAMBName);
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);
		Close();
	}

	/// <summary>
	/// Rebuilds the grid with one row per item in the user's trade item list. Each row carries this
	/// city, the ship group's max freight and shipGroupFreight, and an empty list leaves the grid
	/// cleared.
	/// </summary>
	private void AddItem()
	{
		listGridItem.Clear();
		infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);
		int i = 0;
		TradeCityGridTaxItemInfo itemInfo = null;
		List<object> itemRows = new List<object>();
		itemRows.Clear();
		List<TRADEITEM_INFO> tradeItemList = NrTSingleton<User>.Instance.tradeItemList;
		if (tradeItemList.Count <= 0)
		{
			return;
		}
		for (; i < tradeItemList.Count; i++)
		{
			itemInfo = new TradeCityGridTaxItemInfo(curTradeCityKind, tradeItemList[i]);
			itemInfo.maxFreight = NrTSingleton<User>.Instance.GetMaxShipGroupFreight(curShipGroupID);
			itemInfo.curShipGroupFreight = shipGroupFreight;
			itemRows.Add(itemInfo);
		}
		infinityGrid.InsertRange(0, itemRows);
		// Jumps to the first row, updates the panel and resets the scroll view, so a rebuilt list
		// starts at the top.
		infinityGrid.JumpOnTarget(0, true, true);
		UIPanel panel = GetControl<UIPanel>(Components.ScrollView_TradeItemLoad);
		panel.Update();
		UIScrollViewEx scrollView = GetControl<UIScrollViewEx>(Components.ScrollView_TradeItemLoad);
		scrollView.ResetPosition();
	}

	/// <summary>
	/// Must run before Open, which uses curTradeCityKind for its request. shipGrouID defaults to
	/// -1.
	/// </summary>
	public void SetTradeCityInfo(int pCityKind, int pCurShipGroupFreight, int pShipGroupFreight, long shipGrouID = -1L)
	{
		curTradeCityKind = pCityKind;
		shipGroupFreight = pShipGroupFreight;
		curShipGroupFreight = pCurShipGroupFreight;
		SetText(Components.Label_Sell, string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_MANAGE_GRAPH_TAX_RATING")));
		curShipGroupID = shipGrouID;
	}

	/// <summary>
	/// Runs on every UIUpdate. It does nothing while hidden or with no start time, hides the
	/// countdown when remainTaxStartTime is zero or below, and otherwise rewrites the label each
	/// frame.
	/// </summary>
	private void ActionReaminTime()
	{
		if (!base.gameObject.activeInHierarchy)
		{
			return;
		}
		if (occupationTaxStartTime <= 0)
		{
			return;
		}
		if (remainTaxStartTime <= 0)
		{
			if (taxRestTimeObject.activeInHierarchy)
			{
				taxRestTimeObject.SetActive(false);
			}
		}
		else
		{
			if (!taxRestTimeObject.activeInHierarchy)
			{
				taxRestTimeObject.SetActive(true);
			}
			SetText(Components.Label_RestTime, PublicMethod.leftUTCString(occupationTaxStartTime + 86400));
		}
	}

	private void RequestTradeCityManageInfo()
	{
		Func<object> packetFunc = delegate
		{
			return GS_TRADECITY_MANAGE_INFO_REQ.CreateGS_TRADECITY_MANAGE_INFO_REQ(NFlatBufferBuilder.FBB, curTradeCityKind);
		};
		NFlatBufferBuilder.SendBytes<GS_TRADECITY_MANAGE_INFO_REQ>(ePACKET_ID.GS_TRADECITY_MANAGE_INFO_REQ, ePACKET_ID.GS_TRADECITY_MANAGE_INFO_ACK, packetFunc, true);
	}

	/// <summary>
	/// Starts with the countdown hidden. If time remains until start + 86400, it stores the start
	/// time, shows the countdown, and grays and disables the apply button.
	/// </summary>
	public void ResponseTradeCityManageInfo(GS_TRADECITY_MANAGE_INFO_ACK pAck)
	{
		taxRestTimeObject.SetActive(false);
		remainTaxStartTime = PublicMethod.leftUTCSeconds(pAck.TradeCity.OccupationTaxStartTime + 86400);
		if (remainTaxStartTime > 0)
		{
			occupationTaxStartTime = pAck.TradeCity.OccupationTaxStartTime;
			remainTaxStartTime = PublicMethod.leftUTCSeconds(pAck.TradeCity.OccupationTaxStartTime + 86400);
			SetText(Components.Label_RestTime, PublicMethod.leftUTCString(pAck.TradeCity.OccupationTaxStartTime + 86400));
			if (taxButtonSprite == null)
			{
				taxButtonSprite = GetGameObject(Components.Button_Sell).GetComponentInChildren<UISprite>();
			}
			if ((bool)taxButtonSprite)
			{
				taxButtonSprite.gray = true;
			}
			taxRestTimeObject.SetActive(true);
			GetGameObject(Components.Button_Sell).GetComponent<BoxCollider>().enabled = false;
		}
		// Each history group is copied into the common TRADING_HISTORY type and keyed by the
		// TradeItemKind of its last entry. Empty groups are skipped, and Dictionary.Add throws if
		// two groups end with the same kind.
		itemHistoryDic.Clear();
		for (int i = 0; i < pAck.ItemTradingHistoryLength; i++)
		{
			List<TRADING_HISTORY> itemHistories = new List<TRADING_HISTORY>();
			int itemKind = 0;
			for (int j = 0; j < pAck.GetItemTradingHistory(i).TradingHistoryLength; j++)
			{
				PROTOCOL.FLATBUFFERS.TRADING_HISTORY tradingHistory = pAck.GetItemTradingHistory(i).GetTradingHistory(j);
				TRADING_HISTORY history = new TRADING_HISTORY();
				history.CityKind = tradingHistory.CityKind;
				history.Index = tradingHistory.Index;
				history.TradingCount = tradingHistory.TradingCount;
				history.TradingPrice = tradingHistory.TradingPrice;
				history.Value = tradingHistory.Value;
				history.RefreshTime = tradingHistory.RefreshTime;
				history.TradeItemKind = tradingHistory.TradeItemKind;
				itemKind = history.TradeItemKind;
				itemHistories.Add(history);
			}
			if (itemHistories.Count > 0)
			{
				itemHistoryDic.Add(itemKind, itemHistories);
			}
		}
	}

	/// <summary>
	/// A positive startTime replaces the stored countdown start. With a guild, the button is first
	/// unlocked and then locked again if the countdown is still running or the user is not the
	/// guild master, so either condition alone keeps it disabled. Without a guild, only the label
	/// may change.
	/// </summary>
	public void ChangeTax(long startTime)
	{
		if (startTime > 0)
		{
			occupationTaxStartTime = startTime;
			SetText(Components.Label_RestTime, PublicMethod.leftUTCString(occupationTaxStartTime + 86400));
		}
		Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
		if (guild != null)
		{
			taxRestTimeObject.SetActive(false);
			if (taxButtonSprite == null)
			{
				taxButtonSprite = GetGameObject(Components.Button_Sell).GetComponentInChildren<UISprite>();
			}
			if ((bool)taxButtonSprite)
			{
				taxButtonSprite.gray = false;
			}
			GetGameObject(Components.Button_Sell).GetComponent<BoxCollider>().enabled = true;
			remainTaxStartTime = PublicMethod.leftUTCSeconds(occupationTaxStartTime + 86400);
			if (remainTaxStartTime > 0)
			{
				SetText(Components.Label_RestTime, PublicMethod.leftUTCString(occupationTaxStartTime + 86400));
				if ((bool)taxButtonSprite)
				{
					taxButtonSprite.gray = true;
				}
				taxRestTimeObject.SetActive(true);
				GetGameObject(Components.Button_Sell).GetComponent<BoxCollider>().enabled = false;
			}
			if (guild.GetMasterID() != NrTSingleton<User>.Instance.UID)
			{
				if ((bool)taxButtonSprite)
				{
					taxButtonSprite.gray = true;
				}
				GetGameObject(Components.Button_Sell).GetComponent<BoxCollider>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Returns null for an item kind with no history in the last response.
	/// </summary>
	public List<TRADING_HISTORY> GetHistoryList(int tradeItemKind)
	{
		if (itemHistoryDic.ContainsKey(tradeItemKind))
		{
			return itemHistoryDic[tradeItemKind];
		}
		return null;
	}
}
