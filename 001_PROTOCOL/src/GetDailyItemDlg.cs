/*
 * Popup for one day of the daily bonus. The caller picks a mode with setClickDay,
 * setClickNextWeekLastDay or setSkipDay. Each looks up the week's reward record, stores the day's
 * entry in dlyImIcon, and shows either the confirm or the get-reward button. It then appends
 * reward rows to _listGridItem and inserts them into the scrolling grid. clickGetReward reads the
 * stored entry and isSkip, checks unit or ship capacity where needed, sends GS_DAILY_BONUS_REQ
 * with a skip flag, and shows a spinner that waitLoading clears ten seconds later by closing the
 * popup.
 */
using System;
using PROTOCOL;
using PROTOCOL.GAME;
using FlatBuffers;
using ValtaNix;
using DEFINE;
using UnityEngine;
using System.Collections.Generic;

public class GetDailyItemDlg : UIForm
{
    public enum Components
    {
        Label_Title,
		Back_Collider,
        Button_x,
		Button_Confirm,
		Button_GetReward,
		Label_Confirm,
		Label_GetReward,
		Grid_ResourcePackage
    }

    #region Member Variables
    private ScrollGrid.InfinityGrid _grid;
	/// <summary>
	/// Rows queued for the grid. The set methods append to this list, and only Init clears it.
	/// </summary>
	private List<object> _listGridItem = new List<object>();
	/// <summary>
	/// Day entry found by the last set method. clickGetReward reads its Type and Items, so a set
	/// method must have filled it before the reward button is pressed.
	/// </summary>
	private Datas.DailybonusInfo.DailyInfo dlyImIcon;
	/// <summary>
	/// Zero-based day index chosen by the caller. It is shown plus one in the title and passed to
	/// the overflow popups.
	/// </summary>
	private int clickDay;
	/// <summary>
	/// Set by setSkipDay and reset only in Init. When true, the reward button sends the skip
	/// request instead of running the checks.
	/// </summary>
	private bool isSkip;
    #endregion

    #region Override Method

    public GetDailyItemDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
        BindEvent<UIButton>(Components.Back_Collider, clickClose);
		BindEvent<UIButton>(Components.Button_x, clickClose);
        BindEvent<UIButton>(Components.Button_Confirm, clickClose);
        BindEvent<UIButton>(Components.Button_GetReward, clickGetReward);
		// _grid is cached here and Init uses it, so binding must run before Init.
		_grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_ResourcePackage);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Init()
    {
        base.Init();
		isSkip = false;
		SetText(Components.Label_Confirm, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
		SetText(Components.Label_GetReward, NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_REWARD"));
		// The template item is renamed, given the row component and hidden before the grid is
		// initialised with an empty list; then any rows still held are removed.
		_grid._serializeInfo.item.name = "GridItem_DailyRewardItemlist";
		_grid._serializeInfo.item.AddComponent<GridItem_DailyRewardItemlist>();
		_grid._serializeInfo.item.SetActive(false);
		_grid.Init(new List<object>(), _grid._serializeInfo.item);
		_listGridItem.Clear();
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    public override void Open()
    {
		name = GetType().Name;
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

	public override void Close_End()
	{
		base.Close_End();
		// Rows are dropped from the grid once closing has finished.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

    #endregion

    #region Event

    private void clickClose()
    {
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

	private void clickSkipReward()
	{

		// The last argument true marks this as the skip request; the normal path sends false.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_DAILY_BONUS_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_BONUS_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_BONUS_REQ,
			() => {
				Offset<PROTOCOL.FLATBUFFERS.GS_DAILY_BONUS_REQ> value = PROTOCOL.FLATBUFFERS.GS_DAILY_BONUS_REQ.CreateGS_DAILY_BONUS_REQ(
				FlatBuffers.NFlatBufferBuilder.FBB
				,NrTSingleton<User>.Instance.UID
				,true
				);
				return value;
			}
		);
		
		PublicUIMethod.ShowLoadingSpin(true);
		// Unity's Invoke calls waitLoading after 10 seconds, which hides the spinner and closes
		// the popup.
		Invoke("waitLoading", 10);
	}

    private void clickGetReward()
    {
		// Skip mode bypasses both the active check and the capacity checks.
		if (isSkip)
		{
			clickSkipReward();
			return;
		}

		// When today's bonus is not active, the click only plays a sound.
		if (NrTSingleton<User>.Instance.m_bDailyActive == false)
		{
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			return;
		}

		// allCount sums the counts of entries that have an item record. For a SPECIAL_ITEM reward,
		// kinds at or above ITEM_VALUES__NUM are left out. Only the unit check below uses it.
		// Example: two found entries with counts 3 and 2 give 5.
		int allCount = 0 ;
		
		for( int i = 0 ; i < dlyImIcon.Items.Count ; ++i)
		{
			Datas.ItemInfoData data = Datas.ItemInfo.Find(dlyImIcon.Items[i].Kind);
			
			if(data == null)
			{
				continue;
			}
				
			if(dlyImIcon.Type == (int)GameDefine.eDAILY_ITEM_TYPE.SPECIAL_ITEM)
			{
				if(data.Kind >= Datas.ItemInfo.ITEM_VALUES__NUM)
					continue;
			}
			
			allCount += dlyImIcon.Items[i].Count;
		}
		
		// Unit check: current total units plus allCount against the castle's maximum amount.
		// Example: with a maximum of 100, 95 units and a reward of 10 give 105, so the overflow
		// popup opens and no request is sent. A reward of 5 gives exactly 100, which passes.
		if(dlyImIcon.Type == (int)GameDefine.eDAILY_ITEM_TYPE.UNIT)
		{			
			int unitMaxCount = (int)PublicMethod.GetCurrentBuildingMaxAmount(
					(int)BUILDING.CASTLE,
					0);
					
			int nowUnitCount = NrTSingleton<Territory>.Instance.TotalUnitCount()+allCount;
			
			if(nowUnitCount > unitMaxCount)
			{
				int added_unitKind = 0;
				
				if(dlyImIcon.Items.Count > 0)
				{
					added_unitKind = dlyImIcon.Items[0].Kind;
				}
				
				// factory compares the weakest owned unit kind with the first reward entry's kind,
				// which is 0 when there are no entries, and is handed to the popup as is.
				bool factory = (NrTSingleton<Territory>.Instance.GetWeakestUnitKind() > added_unitKind);
						
				MessageBoxDlg temp_dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(UIFormStrInfo.MESSAGE_BOX_DLG,
					UIHierarchy.TopMostRoot);
				temp_dlg.SetOverflowArmyPopup(clickDay , factory);
                // The daily popup closes behind the overflow popup.
                Close();
                PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
				return;
			}
		}
		else if(dlyImIcon.Type == (int)GameDefine.eDAILY_ITEM_TYPE.SHIP)
		{
			// Ship check: a missing dock, dock data or building record ends the click with no
			// request and no message.
			TerritoryBuildingController dock = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING.DOCK);
			
			if( dock == null )
				return;
				
			if( dock.BuildingData == null )
				return;
				
			Datas.BuildingInfoData buildingInfo_Data = Datas.BuildingInfo.Find(dock.BuildingData.kind, dock.BuildingData.Level);
			
			if(buildingInfo_Data == null)
				return;
				
			// Value3 of the dock's level record is the limit compared with the number of ships
			// owned. Below that limit the reward is requested directly.
			if(NrTSingleton<User>.Instance._ListShipInfo.Count >= buildingInfo_Data.Value3)
			{
				bool fleetMax = false;			
				// The under bunker counts only when the castle level reaches
				// CaveIconShowCastleLevel. fleetMax is then set when bunker ships fill the open
				// slots of type Rate.
				bool underbunkerConstructed = NrTSingleton<Territory>.Instance.GetCastleLevel() >= Datas.ConstInfo.CaveIconShowCastleLevel;
				
				if(underbunkerConstructed == true)
				{
					int shipNum = NrTSingleton<Territory>.Instance.GetBunkerShipNum();
					int slotCount = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount( slot_type: "Rate" );
					
					if(shipNum >= slotCount)
					{
						fleetMax = true;
					}
				}
				
				// With the dock full and a full bunker, the ship overflow popup opens. It is told
				// whether the weakest ship's tier exceeds the first reward kind, and this popup
				// stays open under it.
				if(fleetMax == true)	 
				{
					int added_shipKind = 0;
					
					if(dlyImIcon.Items.Count > 0)
					{
						added_shipKind = dlyImIcon.Items[0].Kind;
					}
					
					MessageBoxDlg temp_dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(UIFormStrInfo.MESSAGE_BOX_DLG,
						UIHierarchy.TopMostRoot);
					temp_dlg.SetOverflowShipPopup(clickDay , 
					(NrTSingleton<User>.Instance.GetWeakestShip().GetTier() > added_shipKind));
					return;
				}
				else if(underbunkerConstructed == false)
				{
					// With the dock full and no bunker, the same ship overflow popup opens with
					// the same comparison.
					int added_shipKind = 0;
					
					if(dlyImIcon.Items.Count > 0)
					{
						added_shipKind = dlyImIcon.Items[0].Kind;
					}
					
					MessageBoxDlg temp_dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(UIFormStrInfo.MESSAGE_BOX_DLG,
						UIHierarchy.TopMostRoot);
					temp_dlg.SetOverflowShipPopup(clickDay , 
					(NrTSingleton<User>.Instance.GetWeakestShip().GetTier() > added_shipKind));
					return;
				}
				else if(fleetMax == false && underbunkerConstructed == true)
				{
					// Remaining case: the bunker exists and still has a free slot. An alarm says
					// the dock is full, and the popup closes without sending the request.
					PopUpAlarmDlg alarm_popup 
					= UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(UIFormStrInfo.POPUP_ALARM_DLG , UIHierarchy.TopMostRoot);
					
					if(alarm_popup != null)
					{
						alarm_popup.Set(NTextManager.Instance.GetText("ERROR_FULLDOCK_MESSAGE_1")
						,"Round_Alarm" , UICom_AlarmInfo.ALARM_TYPE.NONE , PublicUIMethod.ATLAS_COMMON);
					}

                    PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
					Close();
					return;
				}	
			}
		}

		// Reached when no check stopped the click; false marks the normal, non-skip claim.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_DAILY_BONUS_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_BONUS_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_BONUS_REQ,
			() => {
				Offset<PROTOCOL.FLATBUFFERS.GS_DAILY_BONUS_REQ> value = PROTOCOL.FLATBUFFERS.GS_DAILY_BONUS_REQ.CreateGS_DAILY_BONUS_REQ(
				FlatBuffers.NFlatBufferBuilder.FBB
				,NrTSingleton<User>.Instance.UID
				,false
				);
				return value;
			}
		);

		PublicUIMethod.ShowLoadingSpin(true);
		Invoke("waitLoading", 10);
    }

	/// <summary>
	/// Runs 10 seconds after either request is sent.
	/// </summary>
	private void waitLoading()
	{
		PublicUIMethod.ShowLoadingSpin(false);
		Close();
	}
	
    #endregion

    #region Method

	/// <summary>
	/// Fills the popup for index day of the current week. The title shows day+1, so index 0 reads
	/// as day 1. The get-reward button appears only when day equals m_i32NumberOfDays and the bonus
	/// is active; every other case shows confirm.
	/// </summary>
	public void setClickDay(int day)
	{
		clickDay = day;
        SetText(Components.Label_Title, 
		    string.Format(NTextManager.Instance.GetText("UI_DAILYBONUS_ACCUMULATION_REWARD") , (clickDay+1)));
			
		if (day == NrTSingleton<User>.Instance.m_i32NumberOfDays)
		{
			if(NrTSingleton<User>.Instance.m_bDailyActive == true)
			{
				SetActive(Components.Button_Confirm, false);
				SetActive(Components.Button_GetReward, true);
			}
			else
			{
				SetActive(Components.Button_Confirm, true);
				SetActive(Components.Button_GetReward, false);
			}
		}
		else
		{
			SetActive(Components.Button_Confirm, true);
			SetActive(Components.Button_GetReward, false);
		}
	
		//리워드 이미지
		Datas.DailybonusInfoData dlyInfo =
		Datas.DailybonusInfo.Find(NrTSingleton<User>.Instance.m_i32NumberOfWeeks+1);

		// The table is keyed by m_i32NumberOfWeeks+1. With no record the method returns before
		// dlyImIcon or the grid change, so dlyImIcon keeps its earlier value.
		if (dlyInfo == null)
			return;

		dlyImIcon = dlyInfo.GetDailyInfo(day);

		if (dlyImIcon != null)
		{
			switch(dlyImIcon.Type)
			{
			// Item rewards: entries without an item record are dropped, and the rest carry name,
			// icon and atlas. The list is reordered by SortByTierDescending before being appended.
			case (int)GameDefine.eDAILY_ITEM_TYPE.SPECIAL_ITEM:
				{	
					List<DailyRewardItemInfo> dailyItems = new List<DailyRewardItemInfo>();
					
					for (int i = 0; i < dlyImIcon.Items.Count; ++i)
					{
						DailyRewardItemInfo dailyItem = new DailyRewardItemInfo();
						
						Datas.ItemInfoData data =
						Datas.ItemInfo.Find(dlyImIcon.Items[i].Kind);

						if (data == null)
							continue;

						dailyItem._type = (GameDefine.eDAILY_ITEM_TYPE)dlyImIcon.Type;
						dailyItem._kind = dlyImIcon.Items[i].Kind;
						dailyItem._name = data.Name;
						dailyItem._image = data.Icon;
						dailyItem._atlas = data.IconAtlas;
						dailyItem._count = dlyImIcon.Items[i].Count;

						dailyItems.Add(dailyItem);
					}
						
					List<DailyRewardItemInfo> listItem =null;
					MonoSingleton<DailyRewardManager>.Instance.SortByTierDescending(dailyItems , out listItem);
						
					foreach(DailyRewardItemInfo info in listItem)
					{
						_listGridItem.Add(info);
					}			
				}
				break;
			// Unit and ship rewards: kinds below ITEM_VALUES__NUM keep the reward's own type with
			// only kind and count. Kinds at or above it are looked up as items and retyped
			// SPECIAL_ITEM, and are dropped when no record exists. Example: a ship reward with one
			// kind below the limit and one found item kind above it yields a ship row and an item
			// row, which are then sorted.
			case (int)GameDefine.eDAILY_ITEM_TYPE.UNIT:
			case (int)GameDefine.eDAILY_ITEM_TYPE.SHIP:
				{
					List<DailyRewardItemInfo> dailyItems = new List<DailyRewardItemInfo>();
					
					for (int i = 0; i < dlyImIcon.Items.Count; ++i)
					{
						DailyRewardItemInfo dailyItem = new DailyRewardItemInfo();
						
						if(dlyImIcon.Items[i].Kind < Datas.ItemInfo.ITEM_VALUES__NUM)
						{
							dailyItem._type = (GameDefine.eDAILY_ITEM_TYPE)dlyImIcon.Type;
							dailyItem._kind = dlyImIcon.Items[i].Kind;
							
							dailyItem._count = dlyImIcon.Items[i].Count;
						}
						else
						{
							Datas.ItemInfoData data =
							Datas.ItemInfo.Find(dlyImIcon.Items[i].Kind);	  						

							if (data == null)
								continue;
								
							dailyItem._type = GameDefine.eDAILY_ITEM_TYPE.SPECIAL_ITEM;
							dailyItem._kind = dlyImIcon.Items[i].Kind;
							dailyItem._name = data.Name;
							dailyItem._image = data.Icon;
							dailyItem._atlas = data.IconAtlas;

							dailyItem._count = dlyImIcon.Items[i].Count;
						}

						dailyItems.Add(dailyItem);
					}
					
					List<DailyRewardItemInfo> listItem =null;
					MonoSingleton<DailyRewardManager>.Instance.SortByTierDescending(dailyItems , out listItem);
					
					foreach(DailyRewardItemInfo info in listItem)
					{
						_listGridItem.Add(info);
					}	
				}
				break;
			}

			// Extra items are appended after the sorted rows, unsorted and always as SPECIAL_ITEM.
			for(int i = 0 ; i < dlyImIcon.ExItems.Count ; ++i)
			{
				DailyRewardItemInfo addItem = new DailyRewardItemInfo();
					
				Datas.ItemInfoData data =
				Datas.ItemInfo.Find(dlyImIcon.ExItems[i].Kind);	  						
					
				if (data == null)
					continue;	
					
				addItem._type = GameDefine.eDAILY_ITEM_TYPE.SPECIAL_ITEM;
				addItem._kind = dlyImIcon.ExItems[i].Kind;
				addItem._name = data.Name;
				addItem._image = data.Icon;
				addItem._atlas = data.IconAtlas;

				addItem._count = dlyImIcon.ExItems[i].Count;
					
				_listGridItem.Add(addItem);
			}
			
		}

		// All queued rows are inserted at the top of the grid in one call; with none, the grid is
		// left as it is.
		if(_listGridItem.Count > 0)
		{
			_grid.InsertRange(0, _listGridItem);
		}
	}
	
	/// <summary>
	/// Previews the last day of next week with the confirm button only; clickDay and isSkip are not
	/// changed. Nothing is added when the current week (m_i32NumberOfWeeks+1) is the last one or
	/// next week has no record.
	/// </summary>
	public void setClickNextWeekLastDay()
	{
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_DAILYBONUS_NEXTWEEK_LASTBONUS"));
		
		SetActive(Components.Button_Confirm, true);
		SetActive(Components.Button_GetReward, false);
		
		int currentWeek = NrTSingleton<User>.Instance.m_i32NumberOfWeeks+1;
		
		if(Datas.DailybonusInfo.IsLastWeek(currentWeek) == false)
		{
			Datas.DailybonusInfoData dlyInfo =
			Datas.DailybonusInfo.Find(currentWeek+1);
		
			if (dlyInfo == null)
				return;
				
		
			// RewardTypeLength is a count, so the last day index is one less: with 7 days this
			// reads index 6.
			int lastIndex = dlyInfo.RewardTypeLength;
			
			dlyImIcon = dlyInfo.GetDailyInfo(lastIndex-1);
			
			if (dlyImIcon != null)
			{
				// Builds rows the same way as setClickDay, but without the extra items.
				switch(dlyImIcon.Type)
				{
				case (int)GameDefine.eDAILY_ITEM_TYPE.SPECIAL_ITEM:
					{			
						List<DailyRewardItemInfo> dailyItems = new List<DailyRewardItemInfo>();
						
						for (int i = 0; i < dlyImIcon.Items.Count; ++i)
						{
							DailyRewardItemInfo dailyItem = new DailyRewardItemInfo();

							Datas.ItemInfoData data =
							Datas.ItemInfo.Find(dlyImIcon.Items[i].Kind);

							if (data == null)
								continue;

							dailyItem._type = (GameDefine.eDAILY_ITEM_TYPE)dlyImIcon.Type;
							dailyItem._kind = dlyImIcon.Items[i].Kind;
							dailyItem._name = data.Name;
							dailyItem._image = data.Icon;
							dailyItem._atlas = data.IconAtlas;
							dailyItem._count = dlyImIcon.Items[i].Count;

							dailyItems.Add(dailyItem);
						}
							
						List<DailyRewardItemInfo> listItem =null;
						MonoSingleton<DailyRewardManager>.Instance.SortByTierDescending(dailyItems , out listItem);
							
						foreach(DailyRewardItemInfo info in listItem)
						{
							_listGridItem.Add(info);
						}	
					}
					break;
				case (int)GameDefine.eDAILY_ITEM_TYPE.UNIT:
				case (int)GameDefine.eDAILY_ITEM_TYPE.SHIP:
					{
						List<DailyRewardItemInfo> dailyItems = new List<DailyRewardItemInfo>();
					
						for (int i = 0; i < dlyImIcon.Items.Count; ++i)
						{
							DailyRewardItemInfo dailyItem = new DailyRewardItemInfo();
						
							if(dlyImIcon.Items[i].Kind < Datas.ItemInfo.ITEM_VALUES__NUM)
							{
								dailyItem._type = (GameDefine.eDAILY_ITEM_TYPE)dlyImIcon.Type;
								dailyItem._kind = dlyImIcon.Items[i].Kind;
							
								dailyItem._count = dlyImIcon.Items[i].Count;
							}
							else
							{
								Datas.ItemInfoData data =
								Datas.ItemInfo.Find(dlyImIcon.Items[i].Kind);	  						

								if (data == null)
									continue;
								
								dailyItem._type = GameDefine.eDAILY_ITEM_TYPE.SPECIAL_ITEM;
								dailyItem._kind = dlyImIcon.Items[i].Kind;
								dailyItem._name = data.Name;
								dailyItem._image = data.Icon;
								dailyItem._atlas = data.IconAtlas;

								dailyItem._count = dlyImIcon.Items[i].Count;
							}

							dailyItems.Add(dailyItem);
						}
							
						List<DailyRewardItemInfo> listItem =null;
						MonoSingleton<DailyRewardManager>.Instance.SortByTierDescending(dailyItems , out listItem);
							
						foreach(DailyRewardItemInfo info in listItem)
						{
							_listGridItem.Add(info);
						}					
					}
					break;
				}
			}
		}

		if(_listGridItem.Count > 0)
		{
			_grid.InsertRange(0, _listGridItem);
		}
	}

	/// <summary>
	/// Sets isSkip so the reward button takes the skip request. The title and buttons follow the
	/// same rules as setClickDay.
	/// </summary>
	public void setSkipDay(int day)
	{
		isSkip = true;
		clickDay = day;
        SetText(Components.Label_Title, 
		    string.Format(NTextManager.Instance.GetText("UI_DAILYBONUS_ACCUMULATION_REWARD") , (clickDay+1)));
			
		if (day == NrTSingleton<User>.Instance.m_i32NumberOfDays)
		{
			if(NrTSingleton<User>.Instance.m_bDailyActive == true)
			{
				SetActive(Components.Button_Confirm, false);
				SetActive(Components.Button_GetReward, true);
			}
			else
			{
				SetActive(Components.Button_Confirm, true);
				SetActive(Components.Button_GetReward, false);
			}
		}
		else
		{
			SetActive(Components.Button_Confirm, true);
			SetActive(Components.Button_GetReward, false);
		}
	
		//리워드 이미지
		Datas.DailybonusInfoData dlyInfo =
		Datas.DailybonusInfo.Find(NrTSingleton<User>.Instance.m_i32NumberOfWeeks+1);

		if (dlyInfo == null)
			return;

		dlyImIcon = dlyInfo.GetDailyInfo(day);

		if (dlyImIcon != null)
		{
			// Skip mode lists AnotherItems only, each as SPECIAL_ITEM and unsorted, skipping kinds
			// with no item record.
			for (int i = 0; i < dlyImIcon.AnotherItems.Count; ++i)
			{
				DailyRewardItemInfo dailyItem = new DailyRewardItemInfo();

				Datas.ItemInfoData data =
				Datas.ItemInfo.Find(dlyImIcon.AnotherItems[i].Kind);

				if (data == null)
					continue;

				dailyItem._type = GameDefine.eDAILY_ITEM_TYPE.SPECIAL_ITEM;
				dailyItem._kind = dlyImIcon.AnotherItems[i].Kind;
				dailyItem._name = data.Name;
				dailyItem._image = data.Icon;
				dailyItem._atlas = data.IconAtlas;
				dailyItem._count = dlyImIcon.AnotherItems[i].Count;

				_listGridItem.Add(dailyItem);
			}
		}

		if(_listGridItem.Count > 0)
		{
			_grid.InsertRange(0, _listGridItem);
		}
	} 

    #endregion
}
