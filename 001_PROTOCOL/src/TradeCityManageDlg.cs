/*
 * A dialog that shows one trade city's occupying guild, its tax rate and the wait before that rate
 * can change again, a seven-point trading graph and the newest city log entry. SetSelectCityKind
 * stores the city and sends the info request. ResponseTradeCityManageInfo fills the labels and the
 * per-slot graph state in graphCountInfo from the reply. Refresh and ChangeTax later redraw from
 * that stored state. UIUpdate keeps the countdown label current, and the tax and log buttons open
 * child dialogs that hide the graph while they are open.
 */
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TradeCityManageDlg : UIForm
{
	/// <summary>
	/// The code reaches Progress_Graph1..7 and Label_Count1..7 by adding a slot offset to the first
	/// member, so each group must stay contiguous and in order.
	/// </summary>
	public enum Components
	{
		Button_Return,
		Label_GuildName,
		Label_GuildMasterName,
		Label_Language,
		Label_GuildMemberNum,
		Label_GuildPowerNum,
		Button_GuildFlag,
		Sprite_GuildFlag,
		Sprite_Guild_Symbol,
		Label_TexNum,
		Button_TexRate,
		Label_TexRate,
		Label_RestTime,
		Button_TexRateLog,
		Label_Time_01,
		Label_Log_01,
		Sprite_LogBox_01,
		Sprite_Log_image_01,
		Sprite_TexGraph,
		TexGraph_Sprite,
		Progress_Graph1,
		Progress_Graph2,
		Progress_Graph3,
		Progress_Graph4,
		Progress_Graph5,
		Progress_Graph6,
		Progress_Graph7,
		Sprite_GraphStartLine,
		Sprite_GraphEndLine,
		GraphCamera,
		GraphExplain,
		Label_VolumMaximum,
		Label_Count1,
		Label_Count2,
		Label_Count3,
		Label_Count4,
		Label_Count5,
		Label_Count6,
		Label_Count7
	}

	/// <summary>
	/// City id sent with the info and log requests and passed to the tax dialog. It is set only by
	/// SetSelectCityKind.
	/// </summary>
	private int selectCityKind;

	/// <summary>
	/// Tax rate currently shown, never below 0. It seeds the tax dialog and overrides the last
	/// graph slot's tax point.
	/// </summary>
	private int curTaxRate;

	private float maxGraphDistance;

	/// <summary>
	/// Server start time of the current tax period. The countdown ends at this value plus 86400.
	/// Zero or less stops ActionReaminTime from touching the labels.
	/// </summary>
	private long occupationTaxStartTime;

	/// <summary>
	/// Result of leftUTCSeconds on the countdown end, stored when a response or ChangeTax arrives.
	/// While positive, the rest-time label replaces the tax-rate label and the tax button is
	/// locked.
	/// </summary>
	private long remainTaxStartTime;

	private UnityEngine.GameObject taxRateObject;

	private UnityEngine.GameObject taxRestTimeObject;

	/// <summary>
	/// Toggle state for the log dialog button. True while this dialog believes the log dialog is
	/// open.
	/// </summary>
	public bool bShowLogDlg;

	private UISprite taxButtonSprite;

	/// <summary>
	/// One entry per graph column, seven in all, matching the seven progress bars and count labels.
	/// </summary>
	private UITradecityGraphInfo[] graphCountInfo = new UITradecityGraphInfo[7];

	private UnityEngine.Vector3 graphStartPosition = UnityEngine.Vector3.zero;

	private UnityEngine.Vector3 graphEndPosition = UnityEngine.Vector3.zero;

	/// <summary>
	/// Makes sure all seven slots exist before controls are bound, because BindUIControls writes
	/// into them.
	/// </summary>
	public override void Init()
	{
		base.Init();
		for (int i = 0; i < 7; i++)
		{
			if (this.graphCountInfo[i] == null)
			{
				this.graphCountInfo[i] = new UITradecityGraphInfo();
			}
		}
	}

	/// <summary>
	/// Wires each slot to its bar and count label by enum offset and gives each slot its own clone
	/// of the TexGraph_Sprite line object under GraphCamera. Each call makes new clones. The
	/// graph's vertical span, maxGraphDistance, is the distance between the start-line and end-line
	/// markers, and every graph height is start.y plus that span times a 0..1 fraction.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<TradeCityManageDlg.Components>();
		// Missing slots are created again here so binding also works when Init has not filled the
		// array.
		for (int i = 0; i < 7; i++)
		{
			if (this.graphCountInfo[i] == null)
			{
				this.graphCountInfo[i] = new UITradecityGraphInfo();
			}
			if (this.graphCountInfo[i] != null)
			{
				this.graphCountInfo[i].graphSlider = base.GetControl<UIProgressBar>(TradeCityManageDlg.Components.Progress_Graph1 + i);
				this.graphCountInfo[i].tradeCountLabel = base.GetControl<UILabel>(TradeCityManageDlg.Components.Label_Count1 + i);
				this.graphCountInfo[i].lineObject = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(base.GetGameObject(TradeCityManageDlg.Components.TexGraph_Sprite));
				this.graphCountInfo[i].lineObject.transform.parent = base.GetGameObject(TradeCityManageDlg.Components.GraphCamera).transform;
			}
		}
		this.graphStartPosition = base.GetGameObject(TradeCityManageDlg.Components.Sprite_GraphStartLine).transform.localPosition;
		this.graphEndPosition = base.GetGameObject(TradeCityManageDlg.Components.Sprite_GraphEndLine).transform.localPosition;
		this.taxRateObject = base.GetGameObject(TradeCityManageDlg.Components.Label_TexRate);
		this.taxRestTimeObject = base.GetGameObject(TradeCityManageDlg.Components.Label_RestTime);
		this.maxGraphDistance = UnityEngine.Vector3.Distance(this.graphStartPosition, this.graphEndPosition);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(TradeCityManageDlg.Components.Button_Return, new EventDelegate.Callback(this.OnClick_Close));
		base.BindEvent<UIButton>(TradeCityManageDlg.Components.Button_TexRate, new EventDelegate.Callback(this.OnClickCityTaxDlg));
		base.BindEvent<UIButton>(TradeCityManageDlg.Components.Button_TexRateLog, new EventDelegate.Callback(this.OnClickCityLogDlg));
	}

	public override void Open()
	{
		base.Open();
	}

	private void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.Close();
	}

	public override void Close()
	{
		base.Close();
	}

	/// <summary>
	/// Clears every slot once the close has finished, so a later open does not draw stale history.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();
		this.InitUIGraphInbfo();
	}

	public override void Refresh()
	{
		base.Refresh();
		this.UpdateTradeCityManageInfo();
	}

	/// <summary>
	/// Runs each UI update so the tax countdown label keeps ticking.
	/// </summary>
	public override void UIUpdate()
	{
		base.UIUpdate();
		this.ActionReaminTime();
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
	}

	/// <summary>
	/// Entry point from outside. Changing the city always triggers a fresh server request, whose
	/// reply arrives in ResponseTradeCityManageInfo.
	/// </summary>
	public void SetSelectCityKind(int cityKind)
	{
		this.selectCityKind = cityKind;
		this.RequestTradeCityManageInfo();
	}

	/// <summary>
	/// Resets each slot through its own InitUIGraphInbfo. Slots that are null are skipped.
	/// </summary>
	private void InitUIGraphInbfo()
	{
		for (int i = 0; i < this.graphCountInfo.Length; i++)
		{
			if (this.graphCountInfo[i] != null)
			{
				this.graphCountInfo[i].InitUIGraphInbfo();
			}
		}
	}

	/// <summary>
	/// Swaps the tax-rate and rest-time labels according to the stored remainTaxStartTime. It does
	/// not recompute that value; it only rewrites the countdown text from occupationTaxStartTime.
	/// It does nothing while the dialog is hidden or no period start is known.
	/// </summary>
	private void ActionReaminTime()
	{
		if (!base.gameObject.activeInHierarchy)
		{
			return;
		}
		if (this.occupationTaxStartTime <= 0L)
		{
			return;
		}
		// Zero or less remaining time means the period is over, so the rate label shows instead of
		// the countdown.
		if (this.remainTaxStartTime <= 0L)
		{
			if (!this.taxRateObject.activeInHierarchy)
			{
				this.taxRateObject.SetActive(true);
			}
			if (this.taxRestTimeObject.activeInHierarchy)
			{
				this.taxRestTimeObject.SetActive(false);
			}
		}
		else
		{
			if (this.taxRateObject.activeInHierarchy)
			{
				this.taxRateObject.SetActive(false);
			}
			if (!this.taxRestTimeObject.activeInHierarchy)
			{
				this.taxRestTimeObject.SetActive(true);
			}
			this.SetText(TradeCityManageDlg.Components.Label_RestTime, PublicMethod.leftUTCString(this.occupationTaxStartTime + 86400L));
		}
	}

	/// <summary>
	/// The ack id is registered with the request. The reply is handled by
	/// ResponseTradeCityManageInfo.
	/// </summary>
	private void RequestTradeCityManageInfo()
	{
		Func<object> serializeFunction = () => GS_TRADECITY_MANAGE_INFO_REQ.CreateGS_TRADECITY_MANAGE_INFO_REQ(NFlatBufferBuilder.FBB, this.selectCityKind);
		NFlatBufferBuilder.SendBytes<GS_TRADECITY_MANAGE_INFO_REQ>(ePACKET_ID.GS_TRADECITY_MANAGE_INFO_REQ, ePACKET_ID.GS_TRADECITY_MANAGE_INFO_ACK, serializeFunction, true);
	}

	/// <summary>
	/// Fills the dialog from the server reply. If either the guild or the trade-city part is
	/// missing, it returns before anything is changed. Otherwise it resets the graph, shows the
	/// first log entry and the guild labels, and sets the tax button's lock state from the period
	/// countdown. The tax button is shown only to the master of that same guild. Then it plots up
	/// to seven history points.
	/// </summary>
	public void ResponseTradeCityManageInfo(GS_TRADECITY_MANAGE_INFO_ACK pAck)
	{
		if (pAck.Guild == null)
		{
			return;
		}
		if (pAck.TradeCity == null)
		{
			return;
		}
		this.InitUIGraphInbfo();
		this.SetFirstLog(pAck.TradeCityLog);
		Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
		this.taxRateObject.SetActive(false);
		this.taxRestTimeObject.SetActive(false);
		// Fixed caption matching the 10000 trade-count cap used for the bars below.
		this.SetText(TradeCityManageDlg.Components.Label_VolumMaximum, "10K");
		this.SetText(TradeCityManageDlg.Components.Label_GuildName, TKString.BytesString(pAck.Guild.GetGuildNameBytes()));
		this.SetText(TradeCityManageDlg.Components.Label_GuildMasterName, TKString.BytesString(pAck.Guild.GetMasterNameBytes()));
		this.SetText(TradeCityManageDlg.Components.Label_TexNum, PublicUIMethod.ApplyPercentString(pAck.TradeCity.OccupationTax.ToString()));
		this.SetText(TradeCityManageDlg.Components.Label_GuildPowerNum, PublicUIMethod.ThousandSeparateString(pAck.GuildBattlePower));
		this.SetText(TradeCityManageDlg.Components.Label_GuildMemberNum, PublicUIMethod.ThousandSeparateString(pAck.GuildMemberNum));
		// The guild's numeric language id is cast to the game's language enum to get a display
		// name.
		DEFINE.GameDefine.eLanguage_TYPE eLanguage_TYPE = (DEFINE.GameDefine.eLanguage_TYPE)pAck.Guild.LanguageID;
		this.SetText(TradeCityManageDlg.Components.Label_Language, eLanguage_TYPE.GetName());
		Datas.GuildFlagData flagData = Datas.GuildFlag.Find(pAck.Guild.FlagInfo.FlagID);
		Datas.GuildFlagSymbolData symbolData = Datas.GuildFlagSymbol.Find(pAck.Guild.FlagInfo.SymbolID);
		// Flag and symbol sprites are set only when the ids are found in the data tables.
		// Otherwise the previous sprites stay.
		if (flagData != null)
		{
			this.SetSprite(TradeCityManageDlg.Components.Sprite_GuildFlag, flagData.SprName);
		}
		if (symbolData != null)
		{
			this.SetSprite(TradeCityManageDlg.Components.Sprite_Guild_Symbol, symbolData.SprName);
		}
		// Negative rates from the server are shown and stored as 0.
		this.curTaxRate = pAck.TradeCity.OccupationTax;
		if (this.curTaxRate <= 0)
		{
			this.curTaxRate = 0;
		}
		if (this.taxButtonSprite == null)
		{
			this.taxButtonSprite = base.GetGameObject(TradeCityManageDlg.Components.Button_TexRate).GetComponentInChildren<UISprite>();
		}
		if (this.taxButtonSprite)
		{
			this.taxButtonSprite.gray = false;
		}
		base.GetGameObject(TradeCityManageDlg.Components.Button_TexRate).GetComponent<BoxCollider>().enabled = true;
		// A positive remaining time locks the tax button: the sprite is greyed and the collider
		// disabled. The rate label is then swapped for the countdown. occupationTaxStartTime is
		// stored only in this branch, so an expired period leaves the old value in place.
		this.remainTaxStartTime = PublicMethod.leftUTCSeconds(pAck.TradeCity.OccupationTaxStartTime + 86400L);
		if (this.remainTaxStartTime > 0L)
		{
			this.occupationTaxStartTime = pAck.TradeCity.OccupationTaxStartTime;
			this.remainTaxStartTime = PublicMethod.leftUTCSeconds(pAck.TradeCity.OccupationTaxStartTime + 86400L);
			this.SetText(TradeCityManageDlg.Components.Label_RestTime, PublicMethod.leftUTCString(pAck.TradeCity.OccupationTaxStartTime + 86400L));
			if (this.taxButtonSprite)
			{
				this.taxButtonSprite.gray = true;
			}
			this.taxRestTimeObject.SetActive(true);
			base.GetGameObject(TradeCityManageDlg.Components.Button_TexRate).GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			this.taxRateObject.SetActive(true);
		}
		// The button is hidden first, then shown only if the player's own guild is the one in the
		// reply and the player is its master.
		base.GetGameObject(TradeCityManageDlg.Components.Button_TexRate).gameObject.SetActive(false);
		if (guild != null && pAck.Guild.GuildID == guild.GetGuildID() && guild.GetMasterID() == NrTSingleton<User>.Instance.UID)
		{
			base.GetGameObject(TradeCityManageDlg.Components.Button_TexRate).gameObject.SetActive(true);
		}
		List<TRADING_HISTORY> histories = new List<TRADING_HISTORY>();
		List<int> tradingCounts = new List<int>();
		List<long> tradingPrices = new List<long>();
		// Only the first item's trading history is read. A null entry ends the whole method at
		// that point, leaving the graph partly drawn and the closing line pass skipped.
		if (pAck.ItemTradingHistoryLength > 0)
		{
			ITEM_TRADING_HISTORY itemTradingHistory = pAck.GetItemTradingHistory(0);
			for (int i = 0; i < itemTradingHistory.TradingHistoryLength; i++)
			{
				TRADING_HISTORY tradingHistory = itemTradingHistory.GetTradingHistory(i);
				if (tradingHistory == null)
				{
					return;
				}
				histories.Add(tradingHistory);
				tradingCounts.Add(tradingHistory.TradingCount);
				tradingPrices.Add(tradingHistory.TradingPrice);
			}
		}
		tradingCounts.Sort((int a, int b) => b.CompareTo(a));
		tradingPrices.Sort((long a, long b) => b.CompareTo(a));
		// Histories are ordered by ascending Index, so slot 0 holds the lowest index.
		histories.Sort((TRADING_HISTORY a, TRADING_HISTORY b) => a.Index.CompareTo(b.Index));
		// Slots with no history keep the reset state from InitUIGraphInbfo and setData false.
		for (int j = 0; j < 7; j++)
		{
			if (histories.Count > j)
			{
				if (this.graphCountInfo[j] != null)
				{
					this.graphCountInfo[j].activeIndex = j;
					this.graphCountInfo[j].setData = true;
					this.graphCountInfo[j].curTradingCount = histories[j].TradingCount;
					this.graphCountInfo[j].curTradingPrice = histories[j].TradingPrice;
					this.graphCountInfo[j].curTaxRate = (int)histories[j].Value;
					// Fixed scales for this graph: counts are capped at 10000 and prices are
					// divided by 100000000.
					this.graphCountInfo[j].maxTradingCount = 10000;
					this.graphCountInfo[j].maxTradingPrice = 100000000L;
					int curTradingCount = this.graphCountInfo[j].curTradingCount;
					if (curTradingCount > this.graphCountInfo[j].maxTradingCount)
					{
						curTradingCount = this.graphCountInfo[j].maxTradingCount;
					}
					// The count is clamped to the cap, then turned into a bar fill with 0.1 taken
					// off. For example, 5000 trades gives 5000 / 10000 - 0.1 = 0.4. Counts of 1000
					// or less give 0 or below.
					this.graphCountInfo[j].sliderCountValue = curTradingCount / (float)this.graphCountInfo[j].maxTradingCount - 0.1f;
					this.graphCountInfo[j].sliderPriceValue = (float)this.graphCountInfo[j].curTradingPrice / (float)this.graphCountInfo[j].maxTradingPrice;
					this.graphCountInfo[j].taxValue = (float)this.graphCountInfo[j].curTaxRate / (float)this.graphCountInfo[j].maxTaxRate;
					// Heights are start.y plus the graph span times the fraction. The x and z come
					// from the bar's world position, while the tax line below uses its local
					// position.
					this.graphCountInfo[j].curCountGraphPosition = new UnityEngine.Vector3(this.graphCountInfo[j].graphSlider.transform.position.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[j].sliderCountValue, this.graphCountInfo[j].graphSlider.transform.position.z);
					this.graphCountInfo[j].curPriceGraphPosition = new UnityEngine.Vector3(this.graphCountInfo[j].graphSlider.transform.position.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[j].sliderPriceValue, this.graphCountInfo[j].graphSlider.transform.position.z);
					// Slot 0's tax segment has zero length at its own point. Every later slot
					// starts at the previous slot's end, so the segments join into one polyline.
					if (j == 0)
					{
						this.graphCountInfo[j].taxLineStartPosition = new UnityEngine.Vector3(this.graphCountInfo[j].graphSlider.transform.localPosition.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[j].taxValue, this.graphCountInfo[j].graphSlider.transform.localPosition.z);
						this.graphCountInfo[j].taxLineEndPosition = new UnityEngine.Vector3(this.graphCountInfo[j].graphSlider.transform.localPosition.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[j].taxValue, this.graphCountInfo[j].graphSlider.transform.localPosition.z);
					}
					else
					{
						this.graphCountInfo[j].taxLineStartPosition = new UnityEngine.Vector3(this.graphCountInfo[j - 1].taxLineEndPosition.x, this.graphCountInfo[j - 1].taxLineEndPosition.y, this.graphCountInfo[j - 1].taxLineEndPosition.z);
						this.graphCountInfo[j].taxLineEndPosition = new UnityEngine.Vector3(this.graphCountInfo[j].graphSlider.transform.localPosition.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[j].taxValue, this.graphCountInfo[j].graphSlider.transform.localPosition.z);
					}
					if (this.graphCountInfo[j].tradeCountLabel)
					{
						// A count of zero or less shows no number. The label is raised to 385
						// above the count height.
						if (this.graphCountInfo[j].curTradingCount <= 0)
						{
							this.graphCountInfo[j].tradeCountLabel.text = string.Empty;
						}
						else
						{
							this.graphCountInfo[j].tradeCountLabel.text = string.Format("{0}", this.graphCountInfo[j].curTradingCount);
						}
						this.graphCountInfo[j].tradeCountLabel.transform.localPosition = new UnityEngine.Vector3(this.graphCountInfo[j].tradeCountLabel.transform.localPosition.x, this.graphCountInfo[j].curCountGraphPosition.y + 385f, this.graphCountInfo[j].tradeCountLabel.transform.localPosition.z);
					}
					this.graphCountInfo[j].graphSlider.value = this.graphCountInfo[j].sliderCountValue;
					UILineRenderer lineRenderer = this.graphCountInfo[j].lineObject.GetComponent<UILineRenderer>();
					if (lineRenderer)
					{
						lineRenderer.SetStartPosition(this.graphCountInfo[j].taxLineStartPosition);
						lineRenderer.SetEndPosition(this.graphCountInfo[j].taxLineEndPosition);
					}
				}
			}
		}
		// The newest slot plots the city's current rate instead of that history entry's value. Its
		// segment is rebuilt only if a slot exists before it.
		UITradecityGraphInfo lastGraphinfo = this.GetLastGraphinfo();
		if (lastGraphinfo != null)
		{
			if (this.curTaxRate <= 0)
			{
				this.curTaxRate = 0;
			}
			lastGraphinfo.curTaxRate = this.curTaxRate;
			lastGraphinfo.taxValue = lastGraphinfo.curTaxRate / (float)lastGraphinfo.maxTaxRate;
			UILineRenderer lastLineRenderer = lastGraphinfo.lineObject.GetComponent<UILineRenderer>();
			if (lastLineRenderer && lastGraphinfo.activeIndex - 1 >= 0)
			{
				this.graphCountInfo[lastGraphinfo.activeIndex].taxLineStartPosition = new UnityEngine.Vector3(this.graphCountInfo[lastGraphinfo.activeIndex - 1].taxLineEndPosition.x, this.graphCountInfo[lastGraphinfo.activeIndex - 1].taxLineEndPosition.y, this.graphCountInfo[lastGraphinfo.activeIndex - 1].taxLineEndPosition.z);
				this.graphCountInfo[lastGraphinfo.activeIndex].taxLineEndPosition = new UnityEngine.Vector3(this.graphCountInfo[lastGraphinfo.activeIndex].graphSlider.transform.localPosition.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[lastGraphinfo.activeIndex].taxValue, this.graphCountInfo[lastGraphinfo.activeIndex].graphSlider.transform.localPosition.z);
				lastLineRenderer.SetStartPosition(lastGraphinfo.taxLineStartPosition);
				lastLineRenderer.SetEndPosition(lastGraphinfo.taxLineEndPosition);
			}
		}
		// Every child line renderer is reset to a zero-length line except the first. Then renderer
		// k is joined to renderer k+1 when graph slot k has data. This pairs renderers with slots
		// purely by their index in the child list.
		UILineRenderer[] componentsInChildren = base.gameObject.GetComponentsInChildren<UILineRenderer>();
		for (int k = 0; k < componentsInChildren.Length; k++)
		{
			if (k != 0)
			{
				componentsInChildren[k].DrawLine(UnityEngine.Vector3.zero, UnityEngine.Vector3.zero);
				if (k + 1 < componentsInChildren.Length && this.graphCountInfo[k].setData)
				{
					UnityEngine.Vector3 start = new UnityEngine.Vector3(componentsInChildren[k].transform.localPosition.x, componentsInChildren[k].transform.localPosition.y, 0f);
					UnityEngine.Vector3 end = new UnityEngine.Vector3(componentsInChildren[k + 1].transform.localPosition.x, componentsInChildren[k + 1].transform.localPosition.y, 0f);
					componentsInChildren[k].DrawLine(start, end);
					componentsInChildren[k].gameObject.transform.SetLayersRecursively("NGUI_3D");
				}
			}
		}
	}

	/// <summary>
	/// Redraws the graph from the values already stored in the slots, running over all seven slots
	/// whether or not they hold data. Unlike the response path, the count fraction is neither
	/// clamped nor offset by 0.1, and the count labels are not moved. For example, 5000 trades
	/// fills 0.5 here but 0.4 after a response.
	/// </summary>
	public void UpdateTradeCityManageInfo()
	{
		for (int i = 0; i < 7; i++)
		{
			if (this.graphCountInfo.Length > i)
			{
				if (this.graphCountInfo[i] != null)
				{
					this.graphCountInfo[i].sliderCountValue = (float)this.graphCountInfo[i].curTradingCount / (float)this.graphCountInfo[i].maxTradingCount;
					this.graphCountInfo[i].sliderPriceValue = (float)this.graphCountInfo[i].curTradingPrice / (float)this.graphCountInfo[i].maxTradingPrice;
					this.graphCountInfo[i].taxValue = (float)this.graphCountInfo[i].curTaxRate / (float)this.graphCountInfo[i].maxTaxRate;
					this.graphCountInfo[i].curCountGraphPosition = new UnityEngine.Vector3(this.graphCountInfo[i].graphSlider.transform.position.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[i].sliderCountValue, this.graphCountInfo[i].graphSlider.transform.position.z);
					this.graphCountInfo[i].curPriceGraphPosition = new UnityEngine.Vector3(this.graphCountInfo[i].graphSlider.transform.position.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[i].sliderPriceValue, this.graphCountInfo[i].graphSlider.transform.position.z);
					if (i == 0)
					{
						this.graphCountInfo[i].taxLineStartPosition = new UnityEngine.Vector3(this.graphCountInfo[i].graphSlider.transform.localPosition.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[i].taxValue, this.graphCountInfo[i].graphSlider.transform.localPosition.z);
						this.graphCountInfo[i].taxLineEndPosition = new UnityEngine.Vector3(this.graphCountInfo[i].graphSlider.transform.localPosition.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[i].taxValue, this.graphCountInfo[i].graphSlider.transform.localPosition.z);
					}
					else
					{
						this.graphCountInfo[i].taxLineStartPosition = new UnityEngine.Vector3(this.graphCountInfo[i - 1].taxLineEndPosition.x, this.graphCountInfo[i - 1].taxLineEndPosition.y, this.graphCountInfo[i - 1].taxLineEndPosition.z);
						this.graphCountInfo[i].taxLineEndPosition = new UnityEngine.Vector3(this.graphCountInfo[i].graphSlider.transform.localPosition.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[i].taxValue, this.graphCountInfo[i].graphSlider.transform.localPosition.z);
					}
					this.graphCountInfo[i].graphSlider.value = this.graphCountInfo[i].sliderCountValue;
					UILineRenderer lineRenderer = this.graphCountInfo[i].lineObject.GetComponent<UILineRenderer>();
					if (lineRenderer)
					{
						lineRenderer.SetStartPosition(this.graphCountInfo[i].taxLineStartPosition);
						lineRenderer.SetEndPosition(this.graphCountInfo[i].taxLineEndPosition);
					}
				}
			}
		}
		// Same last-slot override as in the response: the current rate replaces the newest slot's
		// tax point.
		UITradecityGraphInfo lastGraphinfo = this.GetLastGraphinfo();
		if (lastGraphinfo != null)
		{
			if (this.curTaxRate <= 0)
			{
				this.curTaxRate = 0;
			}
			lastGraphinfo.curTaxRate = this.curTaxRate;
			lastGraphinfo.taxValue = lastGraphinfo.curTaxRate / (float)lastGraphinfo.maxTaxRate;
			UILineRenderer lastLineRenderer = lastGraphinfo.lineObject.GetComponent<UILineRenderer>();
			if (lastLineRenderer && lastGraphinfo.activeIndex - 1 >= 0)
			{
				this.graphCountInfo[lastGraphinfo.activeIndex].taxLineStartPosition = new UnityEngine.Vector3(this.graphCountInfo[lastGraphinfo.activeIndex - 1].taxLineEndPosition.x, this.graphCountInfo[lastGraphinfo.activeIndex - 1].taxLineEndPosition.y, this.graphCountInfo[lastGraphinfo.activeIndex - 1].taxLineEndPosition.z);
				this.graphCountInfo[lastGraphinfo.activeIndex].taxLineEndPosition = new UnityEngine.Vector3(this.graphCountInfo[lastGraphinfo.activeIndex].graphSlider.transform.localPosition.x, this.graphStartPosition.y + this.maxGraphDistance * this.graphCountInfo[lastGraphinfo.activeIndex].taxValue, this.graphCountInfo[lastGraphinfo.activeIndex].graphSlider.transform.localPosition.z);
				lastLineRenderer.SetStartPosition(lastGraphinfo.taxLineStartPosition);
				lastLineRenderer.SetEndPosition(lastGraphinfo.taxLineEndPosition);
			}
		}
		UILineRenderer[] componentsInChildren = base.gameObject.GetComponentsInChildren<UILineRenderer>();
		for (int j = 0; j < componentsInChildren.Length; j++)
		{
			if (j != 0)
			{
				componentsInChildren[j].DrawLine(UnityEngine.Vector3.zero, UnityEngine.Vector3.zero);
				if (j + 1 < componentsInChildren.Length && this.graphCountInfo[j].setData)
				{
					UnityEngine.Vector3 start = new UnityEngine.Vector3(componentsInChildren[j].transform.localPosition.x, componentsInChildren[j].transform.localPosition.y, 0f);
					UnityEngine.Vector3 end = new UnityEngine.Vector3(componentsInChildren[j + 1].transform.localPosition.x, componentsInChildren[j + 1].transform.localPosition.y, 0f);
					componentsInChildren[j].DrawLine(start, end);
					componentsInChildren[j].gameObject.transform.SetLayersRecursively("NGUI_3D");
				}
			}
		}
	}

	/// <summary>
	/// Scans from the end so it returns the highest-indexed slot with data, or null when no history
	/// was loaded.
	/// </summary>
	public UITradecityGraphInfo GetLastGraphinfo()
	{
		for (int i = this.graphCountInfo.Length - 1; i >= 0; i--)
		{
			if (this.graphCountInfo[i] != null)
			{
				if (this.graphCountInfo[i].setData)
				{
					return this.graphCountInfo[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Applies a new tax rate and optional new period start. The start time is stored only when
	/// positive. If the player has no guild, the method stops after the rate and start time are
	/// updated, so the labels and button are left as they were. Otherwise it repeats the response's
	/// cooldown lock, also locks the button for anyone who is not guild master, updates the rate
	/// label and the newest slot, and passes the values on to the open tax dialog.
	/// </summary>
	public void ChangeTax(int tax, long startTime)
	{
		// This only looks up the tax dialog, so the instance may be absent. It is checked before
		// use at the end.
		TexRateDlg taxRateDlg = UIFormManager.Instance.GetUIForm<TexRateDlg>("TexRateDlg", "UI Root");
		this.curTaxRate = tax;
		if (startTime > 0L)
		{
			this.occupationTaxStartTime = startTime;
			this.SetText(TradeCityManageDlg.Components.Label_RestTime, PublicMethod.leftUTCString(this.occupationTaxStartTime + 86400L));
		}
		Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
		if (guild == null)
		{
			return;
		}
		this.taxRateObject.SetActive(false);
		this.taxRestTimeObject.SetActive(false);
		if (this.curTaxRate <= 0)
		{
			this.curTaxRate = 0;
		}
		if (this.taxButtonSprite == null)
		{
			this.taxButtonSprite = base.GetGameObject(TradeCityManageDlg.Components.Button_TexRate).GetComponentInChildren<UISprite>();
		}
		if (this.taxButtonSprite)
		{
			this.taxButtonSprite.gray = false;
		}
		base.GetGameObject(TradeCityManageDlg.Components.Button_TexRate).GetComponent<BoxCollider>().enabled = true;
		// Recomputes the remaining time from the possibly updated start. This is the value
		// ActionReaminTime later reads.
		this.remainTaxStartTime = PublicMethod.leftUTCSeconds(this.occupationTaxStartTime + 86400L);
		if (this.remainTaxStartTime > 0L)
		{
			this.SetText(TradeCityManageDlg.Components.Label_RestTime, PublicMethod.leftUTCString(this.occupationTaxStartTime + 86400L));
			if (this.taxButtonSprite)
			{
				this.taxButtonSprite.gray = true;
			}
			this.taxRestTimeObject.SetActive(true);
			base.GetGameObject(TradeCityManageDlg.Components.Button_TexRate).GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			this.taxRateObject.SetActive(true);
		}
		if (guild.GetMasterID() != NrTSingleton<User>.Instance.UID)
		{
			if (this.taxButtonSprite)
			{
				this.taxButtonSprite.gray = true;
			}
			base.GetGameObject(TradeCityManageDlg.Components.Button_TexRate).GetComponent<BoxCollider>().enabled = false;
		}
		this.SetText(TradeCityManageDlg.Components.Label_TexNum, PublicUIMethod.ApplyPercentString(this.curTaxRate.ToString()));
		UITradecityGraphInfo lastGraphinfo = this.GetLastGraphinfo();
		if (lastGraphinfo != null)
		{
			// The raw tax argument is stored here, before the clamp to 0 that was applied to
			// curTaxRate.
			lastGraphinfo.curTaxRate = tax;
		}
		if (taxRateDlg)
		{
			taxRateDlg.SetSelectCityKind(this.selectCityKind);
			taxRateDlg.SetCurTax(this.curTaxRate);
		}
	}

	/// <summary>
	/// Opens the tax dialog with this city and rate, and registers this dialog as its parent so
	/// ChangeTax can be called back. The graph is hidden while the tax dialog is open.
	/// </summary>
	private void OnClickCityTaxDlg()
	{
		TexRateDlg taxRateDlg = UIFormManager.Instance.OpenUIForm<TexRateDlg>("TexRateDlg", "UI Root", true);
		taxRateDlg.SetSelectCityKind(this.selectCityKind);
		taxRateDlg.SetCurTax(this.curTaxRate);
		taxRateDlg.parentDlg = this;
		this.ShowTaxGraph(false);
	}

	/// <summary>
	/// The same button opens or closes the log dialog, using bShowLogDlg as the state. The flag is
	/// set only if the dialog actually opened. Opening also requests the log list for the selected
	/// city and hides the graph.
	/// </summary>
	private void OnClickCityLogDlg()
	{
		if (!this.bShowLogDlg)
		{
			TradeCityLogDlg logDlg = UIFormManager.Instance.OpenUIForm<TradeCityLogDlg>("TradeCityLogDlg", "UI Root", true);
			if (logDlg)
			{
				logDlg.parentDlg = this;
				Func<object> serializeFunction = () => GS_TRADECITY_LOG_REQ.CreateGS_TRADECITY_LOG_REQ(NFlatBufferBuilder.FBB, this.selectCityKind);
				NFlatBufferBuilder.SendBytes<GS_TRADECITY_LOG_REQ>(ePACKET_ID.GS_TRADECITY_LOG_REQ, ePACKET_ID.GS_TRADECITY_LOG_ACK, serializeFunction, true);
				this.ShowTaxGraph(false);
				this.bShowLogDlg = true;
			}
		}
		else
		{
			this.bShowLogDlg = false;
			UIFormManager.Instance.CloseUIForm<TradeCityLogDlg>("TradeCityLogDlg");
		}
	}

	/// <summary>
	/// Showing or hiding the GraphCamera object hides or shows the whole graph, since the bars and
	/// the cloned line objects hang under it.
	/// </summary>
	public void ShowTaxGraph(bool show)
	{
		if (base.GetGameObject(TradeCityManageDlg.Components.GraphCamera))
		{
			base.GetGameObject(TradeCityManageDlg.Components.GraphCamera).SetActive(show);
		}
	}

	/// <summary>
	/// Shows one log entry in the summary row. With no entry, the log button is hidden. The time is
	/// formatted as year-month-day hour:minute, for example 2-digit month and minute with a 4-digit
	/// year.
	/// </summary>
	public void SetFirstLog(TRADE_CITY_LOG cityLog)
	{
		if (cityLog == null)
		{
			base.SetActive(TradeCityManageDlg.Components.Button_TexRateLog, false);
		}
		else
		{
			DateTime dueDate = PublicMethod.GetDueDate(cityLog.ServerTime);
			this.SetText(TradeCityManageDlg.Components.Label_Time_01, string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}", new object[]
			{
				dueDate.Year,
				dueDate.Month,
				dueDate.Day,
				dueDate.Hour,
				dueDate.Minute
			}));
			// Tax-change entries fill the tax format with the actor name, item name and two
			// numeric params, and use the gold icon. Occupation entries fill their format with
			// only the guild name. Any other type clears the text and both sprites.
			TradeCityLogDlg.TradeCityLogCommandType commandType = (TradeCityLogDlg.TradeCityLogCommandType)cityLog.CommandType;
			if (commandType != TradeCityLogDlg.TradeCityLogCommandType.CommandType_ChangeTax)
			{
				if (commandType != TradeCityLogDlg.TradeCityLogCommandType.CommandType_OccupationCity)
				{
					this.SetText(TradeCityManageDlg.Components.Label_Log_01, string.Empty);
					this.SetSprite(TradeCityManageDlg.Components.Sprite_LogBox_01, string.Empty);
					this.SetSprite(TradeCityManageDlg.Components.Sprite_Log_image_01, string.Empty);
				}
				else
				{
					string guildName = string.Empty;
					string occupationText = string.Empty;
					if (cityLog.CharParam1Length > 0)
					{
						guildName = TKString.BytesString(cityLog.GetCharParam1Bytes());
					}
					// The guild name stays empty when the log carries no name bytes.
					occupationText = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_MANAGE_HISTORY_WIN_OCCUPATION_FORMAT"), guildName);
					this.SetText(TradeCityManageDlg.Components.Label_Log_01, occupationText);
					this.SetSprite(TradeCityManageDlg.Components.Sprite_Log_image_01, "Icon_guild_stationed");
				}
			}
			else
			{
				string arg = string.Empty;
				string taxText = string.Empty;
				string itemName = string.Empty;
				int param1 = cityLog.Param1;
				int param2 = cityLog.Param2;
				if (cityLog.CharParam1Length > 0)
				{
					arg = TKString.BytesString(cityLog.GetCharParam1Bytes());
				}
				// The item name stays empty when the trade item kind is not in the data table.
				Datas.TradeitemInfoData tradeItemData = Datas.TradeitemInfo.Find(cityLog.TradeItemKind);
				if (tradeItemData != null)
				{
					itemName = NTextManager.Instance.GetText(tradeItemData.Name);
				}
				taxText = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_MANAGE_HISTORY_CHANGE_TAX_FORMAT"), new object[]
				{
					arg,
					itemName,
					param1,
					param2
				});
				this.SetText(TradeCityManageDlg.Components.Label_Log_01, taxText);
				this.SetSprite(TradeCityManageDlg.Components.Sprite_Log_image_01, "icon_Gold00");
			}
		}
	}
}
