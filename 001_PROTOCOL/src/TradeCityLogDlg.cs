/*
 * Shows up to six trade-city log entries in fixed slots, each a TradeCityLog that holds the
 * decoded entry and its time label, text label, icon and background. Init and BindUIControls
 * create the slots and bind each to its controls by slot index. ResponseTradeCityManageInfo resets
 * the slots, fills them in order from the server's logs, passes the first log to parentDlg and
 * hides any slot left empty. Closing resets the slots and shows parentDlg's tax graph again.
 */
using UnityEngine;
using System;
using ValtaNix;

using FLATBUFFERS = PROTOCOL.FLATBUFFERS;


/// <summary>
/// 공성전 탭 > 내 길드 > 교역소 로그 UI.
/// </summary>
public class TradeCityLogDlg : UIForm
{
	/// <summary>
	/// Each group of six must stay contiguous and ordered 01 to 06, because slot N is reached as
	/// the group's _01 member plus N; inserting a member inside a group shifts every later binding.
	/// </summary>
	public enum Components
	{
		Label_Time_01,
		Label_Time_02,
		Label_Time_03,
		Label_Time_04,
		Label_Time_05,
		Label_Time_06,

		Label_TradeCityLog_01,
		Label_TradeCityLog_02,
		Label_TradeCityLog_03,
		Label_TradeCityLog_04,
		Label_TradeCityLog_05,
		Label_TradeCityLog_06,

		Sprite_Log_image_01,
		Sprite_Log_image_02,
		Sprite_Log_image_03,
		Sprite_Log_image_04,
		Sprite_Log_image_05,
		Sprite_Log_image_06,

		Sprite_TradeCityLogBox_01,
		Sprite_TradeCityLogBox_02,
		Sprite_TradeCityLogBox_03,
		Sprite_TradeCityLogBox_04,
		Sprite_TradeCityLogBox_05,
		Sprite_TradeCityLogBox_06,

		Back_Collider,
		Button_GuildLog,
	}

	/// <summary>
	/// Values are cast straight from the server's CommandType, so member order fixes the numbers: 0
	/// is NONE, 1 ChangeTax, 2 OccupationCity.
	/// </summary>
	public enum TradeCityLogCommandType
	{
		CommandType_NONE,
		CommandType_ChangeTax,
		CommandType_OccupationCity,
	}

	public TradeCityManageDlg parentDlg = null;

	public class TradeCityLog
	{
		public TradeCityLogCommandType commandType = TradeCityLogCommandType.CommandType_NONE;
		public int param1 = 0;
		public int param2 = 0;
		public int param3 = 0;

		public string charParam1 = string.Empty;
		public string charParam2 = string.Empty;
		public string charParam3 = string.Empty;

		public UILabel LabelTime = null;
		public UILabel LabelCityLog = null;
		public UISprite LogImage	= null;
		public UISprite LogBack		= null;

		public long LogStartTime = 0;

		/// <summary>
		/// Clears only the data fields; bound controls keep their current text and sprites, so the
		/// slot can be refilled without rebinding.
		/// </summary>
		public void InitTradeCityLog()
		{
			this.commandType	= TradeCityLogCommandType.CommandType_NONE;
			this.param1			= 0;
			this.param2			= 0;
			this.param3			= 0;
			this.charParam1		= string.Empty;
			this.charParam2		= string.Empty;
			this.charParam3		= string.Empty;

			this.LogStartTime	= 0;
		}

		public void ShowController(bool show)
		{
			if(this.LabelTime != null)
				this.LabelTime.enabled	= show;
			if(this.LabelCityLog != null)
				this.LabelCityLog.enabled	= show;
			if (this.LogImage != null)
				this.LogImage.enabled = show;
			if (this.LogBack != null)
				this.LogBack.enabled = show;
		}
	}
	/// <summary>
	/// Fixed at six to match the six control groups in Components.
	/// </summary>
	public TradeCityLog[] tradeCityInfoDlg = new TradeCityLog[6];

	#region FUNC OVERRIDE...
	/// <summary>
	/// 초기 nit 을 수행합니다.
	/// </summary>
	public override void Init()
	{
		base.Init();

		for (int loop = 0; loop < 6; ++loop)
		{
			if (this.tradeCityInfoDlg[loop] == null)
				this.tradeCityInfoDlg[loop] = new TradeCityLog();
		}
	}

	public override void BindUIControls()
	{
		base.BindUIControls();

		this.BindControl<Components>();

		// Missing slots are also created here, so binding has a slot to fill even if it runs
		// before Init.
		for (int loop = 0; loop < 6; loop++)
		{
			if (this.tradeCityInfoDlg[loop] == null)
				this.tradeCityInfoDlg[loop] = new TradeCityLog();

			if (this.tradeCityInfoDlg[loop] != null)
			{
				this.tradeCityInfoDlg[loop].LabelTime = this.GetControl<UILabel>(Components.Label_Time_01 + loop);
				this.tradeCityInfoDlg[loop].LabelCityLog = this.GetControl<UILabel>(Components.Label_TradeCityLog_01 + loop);
				this.tradeCityInfoDlg[loop].LogImage = this.GetControl<UISprite>(Components.Sprite_Log_image_01 + loop);
				this.tradeCityInfoDlg[loop].LogBack = this.GetControl<UISprite>(Components.Sprite_TradeCityLogBox_01 + loop);
			}
		}
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		//닫기
		this.BindEvent<UIButton>(Components.Back_Collider, (EventDelegate.Callback)this.Close);
		this.BindEvent<UIButton>(Components.Button_GuildLog, (EventDelegate.Callback)this.Close);
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();

		InitUILogInfo();

		// Its tax graph is shown again and its log-open flag is cleared.
		if (this.parentDlg != null)
		{
			this.parentDlg.ShowTaxGraph(true);
			this.parentDlg.bShowLogDlg = false;
		}
	}

	public override void Refresh()
	{
		base.Refresh();

		UpdateTradeCityLogInfo();
	}
	#endregion

	/// <summary>
	/// Every slot ends with commandType NONE and all controls enabled; the response handler relies
	/// on NONE to find slots it did not fill.
	/// </summary>
	private void InitUILogInfo()
	{
		for (int loop = 0; loop < this.tradeCityInfoDlg.Length; loop++)
		{
			if (this.tradeCityInfoDlg[loop] == null)
				continue;

			this.tradeCityInfoDlg[loop].InitTradeCityLog();
			this.tradeCityInfoDlg[loop].ShowController(true);
		}
	}

	public void ResponseTradeCityManageInfo(FLATBUFFERS.GS_TRADECITY_LOG_ACK pAck)
	{
		InitUILogInfo();

		// Next slot to fill; it advances only when a log is written, so a null log leaves no gap.
		// For example, if log 1 of three is null, logs 0 and 2 land in slots 0 and 1.
		int palarr = 0;

		for (int loop = 0; loop < 6; loop++)
		{
			if (this.tradeCityInfoDlg[loop] == null)
				continue;

			// Only the first six logs are read; fewer than six leave the later slots at NONE.
			if (pAck.TradeCityLogLength <= loop)
				continue;

			if (pAck.GetTradeCityLog(loop) == null)
				continue;

			this.tradeCityInfoDlg[palarr].commandType = (TradeCityLogCommandType)pAck.GetTradeCityLog(loop).CommandType;

			DateTime dueDate = PublicMethod.GetDueDate(pAck.GetTradeCityLog(loop).ServerTime);
			// Year is zero-padded to four digits and the rest to two, so month 3 and hour 7 show
			// as 03 and 07.
			this.tradeCityInfoDlg[palarr].LabelTime.text = string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}",
																	dueDate.Year,
																	dueDate.Month,
																	dueDate.Day,
																	dueDate.Hour,
																	dueDate.Minute);

			switch (this.tradeCityInfoDlg[palarr].commandType)
			{
				case TradeCityLogCommandType.CommandType_ChangeTax:
					{
						string charParam = string.Empty;
						string itemName = string.Empty;
						string changeTaxItemName = string.Empty;

						int param1 = pAck.GetTradeCityLog(loop).Param1;
						int param2 = pAck.GetTradeCityLog(loop).Param2;
						if (pAck.GetTradeCityLog(loop).CharParam1Length > 0)
							charParam = TKString.BytesString(pAck.GetTradeCityLog(loop).GetCharParam1Bytes());

						var titemInfo = Datas.TradeitemInfo.Find(pAck.GetTradeCityLog(loop).TradeItemKind);
						if (titemInfo != null)
						{
							changeTaxItemName = ValtaNix.NTextManager.Instance.GetText(titemInfo.Name);
						}

						// The format receives the actor name, item name and the two numeric params
						// in that order; with no item info the item name stays empty.
						itemName = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_TRADE_CITY_MANAGE_HISTORY_CHANGE_TAX_FORMAT"), charParam, changeTaxItemName, param1, param2);
						// Written through the component id rather than the slot's LabelCityLog, so
						// palarr must match the slot's control index.
						this.SetText(Components.Label_TradeCityLog_01 + palarr, itemName);
						this.tradeCityInfoDlg[palarr].LogImage.spriteName = "icon_Gold00";
					}
					break;

				case TradeCityLogCommandType.CommandType_OccupationCity:
					{
						string charParam = string.Empty;
						if (pAck.GetTradeCityLog(loop).CharParam1Length > 0)
							charParam = TKString.BytesString(pAck.GetTradeCityLog(loop).GetCharParam1Bytes());

						this.tradeCityInfoDlg[palarr].LabelCityLog.text = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_MANAGE_HISTORY_WIN_OCCUPATION_FORMAT"), charParam);
						this.tradeCityInfoDlg[palarr].LogImage.spriteName = "Icon_guild_stationed";
					}
					break;
			}

			if(this.parentDlg != null)
			{
				// The parent gets the raw flatbuffer entry, and only when the ack's first log is
				// present.
				if(loop == 0)
				{
					this.parentDlg.SetFirstLog(pAck.GetTradeCityLog(loop));
				}
			}

			palarr++;
		}

		// Slots still at NONE received no log, so their controls are hidden.
		for(int loop = 0; loop < this.tradeCityInfoDlg.Length; ++loop)
		{
			if (this.tradeCityInfoDlg[loop] == null)
				continue;

			if( this.tradeCityInfoDlg[loop].commandType == TradeCityLogCommandType.CommandType_NONE )
				this.tradeCityInfoDlg[loop].ShowController(false);
		}
	}

	public void UpdateTradeCityLogInfo()
	{
	}
}
