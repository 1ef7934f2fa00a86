/*
 * Handlers that decode server packets from a ByteBuffer, covering trade cities, guild dividends,
 * stamina items, chat blocks, dice gambling, lighthouse boxes and equipment. Each rents a packet
 * object from a PacketPool that is disposed when the handler's scope ends, and reads the
 * FlatBuffers root through it. Most handlers check Result first, write the new values into shared
 * singletons such as User, Inventory or GuildManager, and only then refresh the related UI forms.
 * Most forms are refreshed only when FindUIForm shows they already exist, and usually only when
 * they are visible.
 */
using System;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using ValtaNix;
using UnityEngine;
using UnityEngine.Rendering;
using DEFINE;
using FlatBuffers;
using GameLogic.BuffEx;
using Datas;
using GameLogic;

namespace PROTOCOL
{
internal partial class NrReceiveGame
{
	#region 무역도시	
	public static void GS_TRADECITY_STATENOTICE_ALARM_ACK(ByteBuffer bytebuff)
	{
		using var PacketPool = new PacketPool<GS_TRADECITY_STATENOTICE_ALARM_ACK>();
		var ACK = PROTOCOL.FLATBUFFERS.GS_TRADECITY_STATENOTICE_ALARM_ACK.GetRootAsGS_TRADECITY_STATENOTICE_ALARM_ACK(bytebuff, PacketPool.NewPacket());

		// Each parameter stays string.Empty when its byte field has length 0, so the setter below
		// always receives five non-null strings.
		string stParam1 = string.Empty;
		string stParam2 = string.Empty;
		string stParam3 = string.Empty;
		string stParam4 = string.Empty;
		string stParam5 = string.Empty;

		if (ACK.StParam1Length > 0)
			stParam1 = TKString.BytesString(ACK.GetStParam1Bytes());
		if (ACK.StParam2Length > 0)
			stParam2 = TKString.BytesString(ACK.GetStParam2Bytes());
		if (ACK.StParam3Length > 0)
			stParam3 = TKString.BytesString(ACK.GetStParam3Bytes());
		if (ACK.StParam4Length > 0)
			stParam4 = TKString.BytesString(ACK.GetStParam4Bytes());
		if (ACK.StParam5Length > 0)
			stParam5 = TKString.BytesString(ACK.GetStParam5Bytes());

		// The notice is stored on User before the dialog is opened and told to show it.
		NrTSingleton<User>.Instance.SetTradeCityAlarmStateNoticeInfo((GameDefine.eTRADECITY_STATE_NOTICE)ACK.State, ACK.StartTime, stParam1, stParam2, stParam3, stParam4, stParam5);

		// The dialog is found by an empty name first; if it is missing, GetUIForm is used to
		// obtain it, and the Unity bool check below skips the Open step when that also yields
		// nothing.
		var dlg = UIFormManager.Instance.FindUIForm<StateNoticeDlg>(string.Empty);
		if (null == dlg)
			dlg = UIFormManager.Instance.GetUIForm<StateNoticeDlg>();

		if (dlg)
		{
			dlg.Open();
			dlg.ShowStateNoticeInfo();
		}

	}


	public static void GS_TRADECITY_TAX_SET_ACK(ByteBuffer bytebuff)
	{
		using var PacketPool = new PacketPool<GS_TRADECITY_TAX_SET_ACK>();
		var ACK = PROTOCOL.FLATBUFFERS.GS_TRADECITY_TAX_SET_ACK.GetRootAsGS_TRADECITY_TAX_SET_ACK(bytebuff, PacketPool.NewPacket());

		// Taxes are applied only when the tax dialog already exists; otherwise the packet changes
		// nothing.
		if (null != UIFormManager.Instance.FindUIForm<TradeCityTaxDlg>("TradeCityTaxDlg"))
		{
			TradeCityTaxDlg TaxDlg = UIFormManager.Instance.GetUIForm<TradeCityTaxDlg>("TradeCityTaxDlg", "UI Root");
			if (TaxDlg)
			{
				TradeCity City = NrTSingleton<User>.Instance.GetTradeCity(ACK.CityKind);

				List<TRADEITEM_INFO> Items = NrTSingleton<User>.Instance.tradeItemList;

				// Kinds and taxes are parallel arrays paired by index, and the loop stops at the
				// shorter one, e.g. 5 kinds and 3 taxes update only the first three items.
				for (int i = 0; i < ACK.TradeItemKindLength; ++i)
				{
					if (i >= ACK.TaxLength)
						break;

					int ItemKind = ACK.GetTradeItemKind(i);

					// Only the first item with that kind is updated; kinds absent from
					// tradeItemList are ignored.
					TRADEITEM_INFO Item = Items.Find(s => s.ItemKind == ItemKind);
					if (null != Item)
						Item.Tax = ACK.GetTax(i);
				}

				// The start time and the grid refresh run once, after every matched item has its
				// new tax.
				TaxDlg.ChangeTax(ACK.StartTime);

				TaxDlg.UpdateGridItem();
			}
		}
	}

	/// <summary>
	/// The same packet goes to the detail and tax dialogs, whichever are open; neither dialog is
	/// created here.
	/// </summary>
	public static void GS_TRADECITY_MANAGE_INFO_ACK(ByteBuffer bytebuff)
	{
		using var PacketPool = new PacketPool<GS_TRADECITY_MANAGE_INFO_ACK>();
		var ACK = PROTOCOL.FLATBUFFERS.GS_TRADECITY_MANAGE_INFO_ACK.GetRootAsGS_TRADECITY_MANAGE_INFO_ACK(bytebuff, PacketPool.NewPacket());

		var DetailDlg = UIFormManager.Instance.FindUIForm<TradeCityDetailDlg>("TradeCityDetailDlg");
		if (DetailDlg)
			DetailDlg.ResponseTradeCityManageInfo(ACK);

		var TaxDlg = UIFormManager.Instance.FindUIForm<TradeCityTaxDlg>("TradeCityTaxDlg");
		if (TaxDlg)
			TaxDlg.ResponseTradeCityManageInfo(ACK);
	}

	public static void GS_TRADECITY_LOG_ACK(ByteBuffer bytebuff)
	{
		using var PacketPool = new PacketPool<GS_TRADECITY_LOG_ACK>();
		var ACK = PROTOCOL.FLATBUFFERS.GS_TRADECITY_LOG_ACK.GetRootAsGS_TRADECITY_LOG_ACK(bytebuff, PacketPool.NewPacket());

		// While the detail dialog is open, the log goes to the log popup, and only if that popup
		// is also open; otherwise it goes to the lobby dialog.
		if (null != UIFormManager.Instance.FindUIForm<TradeCityDetailDlg>("TradeCityDetailDlg"))
		{
			var LogDlg = UIFormManager.Instance.FindUIForm<TradeCityLogPopupDlg>("TradeCityLogPopupDlg");
			if (LogDlg)
				LogDlg.ResponseTradeCityLogInfo(ACK);
		}
		else
		{
			var LobbyDlg = UIFormManager.Instance.FindUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg");
			if (null != LobbyDlg)
				LobbyDlg.ResponseTradeCityLogInfo(ACK);
		}
	}

	#endregion

	#region 논두렁 배당금
	public static void GS_GUILD_FUNDS_DISTRIBUTION_ACK(ByteBuffer bytebuff)
	{
		using var PacketPool = new PacketPool<GS_GUILD_FUNDS_DISTRIBUTION_ACK>();
		var ACK = PROTOCOL.FLATBUFFERS.GS_GUILD_FUNDS_DISTRIBUTION_ACK.GetRootAsGS_GUILD_FUNDS_DISTRIBUTION_ACK(bytebuff, PacketPool.NewPacket());

		// A non-zero Result goes to the error handler before any state is touched. On success,
		// LastFunds is computed as ACK.Funds minus the current Silver before Silver is
		// overwritten, so the order matters: with 1000 silver and Funds 1500, LastFunds is 500 and
		// Silver becomes 1500.
		if (ACK.Result != 0)
		{
			ErrorNetworkHandler.OnError(ACK.Result);
			return;
		}

		// 길드 자산 초기화
		NrTSingleton<GuildManager>.Instance.GetGuild().ClearFunds();

		//받은 시간 기록
		NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID).LastFundsReceiveTime = ACK.ServerTime;

		// 실버 수령 량 저장
		NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID).LastFunds
			= ACK.Funds - NrTSingleton<User>.Instance.Silver;

		// 유저 골드 세팅
		NrTSingleton<User>.Instance.Silver = ACK.Funds;
		// The resource display is refreshed after Silver is replaced, so it shows the new total.
		PublicUIMethod.UpdateResources();

		// 수령 메시지 출력
		var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
		alarm.Add(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_DEVIDEND_MONEY_MESSAGE"), "Round_Alarm", "Atlas_Common");
	}
	#endregion

	#region 활력 포인트 사용시 받는 패킷
	public static void GS_ITEM_POINT_USE_STAMINA_ACK(ByteBuffer byteBuffer)
	{
		using var PacketPool = new PacketPool<GS_ITEM_POINT_USE_STAMINA_ACK>();
		var ACK = PROTOCOL.FLATBUFFERS.GS_ITEM_POINT_USE_STAMINA_ACK.GetRootAsGS_ITEM_POINT_USE_STAMINA_ACK(byteBuffer, PacketPool.NewPacket());

		// A failed use returns without touching inventory or stamina. On success the item count
		// drops by ItemCount, and stamina is set to the absolute value sent by the server, not
		// increased by a delta.
		if (ACK.Result != (int)ERROR_FOR_DEVELOP.RESULT_ERROR_NONE)
			return;

		// 아이템 사용량 처리
		NrTSingleton<Inventory>.Instance.SetItemNum(ACK.ItemKind, (NrTSingleton<Inventory>.Instance.GetItemKindNum(ACK.ItemKind) - ACK.ItemCount));

		//야만행동력 처리
		NrTSingleton<User>.Instance.LORD.SetStamina(ACK.Stamina);

		var dv = ItemInfo.Find(ACK.ItemKind);

		if (null != dv)
		{
			// The amount shown is recomputed from the item table, e.g. 3 items with Value2 of 50
			// display 150; it does not affect the stamina already set above.
			int addStamina = ACK.ItemCount * dv.Value2;
			// 활력 증가 결과 메시지 처리
			var alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			alarm.Set(String.Format(NTextManager.Instance.GetText("UI_SHOP_BUY_MESSAGE_STAMINA"), addStamina), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}

		// 메인 UI 활력 치 변경
		if (null != UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg"))
		{
			MainTopDlg MainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
			if (MainTopDlg != null)
			{
				MainTopDlg.UpdateLordStamina();
			}
		}

		// 야전막사 UI 활력 치 변경
		if (null != UIFormManager.Instance.FindUIForm<LordInfoDlg>("LordInfoDlg"))
		{
			LordInfoDlg MyLordDlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root");
			if (MyLordDlg != null)
			{
				MyLordDlg.Refresh();
			}
		}

		// 보급품 보관함 (아이템 목록 창)
		if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
		{
			MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg", "UI Root");
			// The item list is updated only while visible; a hidden list is left as it was.
			if (null != mainItemDlg && mainItemDlg.Visible)
			{
				mainItemDlg.UpdateItemData(ACK.ItemKind);
			}
		}

		// 활력 부족 구매 창
		if (null != UIFormManager.Instance.FindUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg"))
		{
			PurchaseStaminaDlg dlg = UIFormManager.Instance.GetUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg", "UI Root");
			if (null != dlg && dlg.isActiveAndEnabled)
				dlg.UpdateData();
		}
	}
	#endregion

	#region 채팅 차단 응답 받기
	public static void GS_CHAT_BLOCK_ACK(ByteBuffer byteBuffer)
	{
		using var PacketPool = new PacketPool<GS_CHAT_BLOCK_ACK>();
		var ACK = PROTOCOL.FLATBUFFERS.GS_CHAT_BLOCK_ACK.GetRootAsGS_CHAT_BLOCK_ACK(byteBuffer, PacketPool.NewPacket());

		// Block mode and unblock date are copied only on success; a failure keeps the previous
		// values.
		if (ACK.Result != (int)ERROR_FOR_DEVELOP.RESULT_ERROR_NONE)
			return;

		NrTSingleton<User>.Instance.BlockMode = ACK.BlockMode;
		NrTSingleton<User>.Instance.UnblockDate = ACK.UnblockDate;
	}
	#endregion

	#region 운남노름 페킷 중 초기 페킷 결과 처리
	public static void GS_GAMBLE_INIT_ACK(ByteBuffer bytebuff)
	{
		using var PacketPool = new PacketPool<GS_GAMBLE_INIT_ACK>();
		var ACK = PROTOCOL.FLATBUFFERS.GS_GAMBLE_INIT_ACK.GetRootAsGS_GAMBLE_INIT_ACK(bytebuff, PacketPool.NewPacket());
		if (ACK.Result != (int)ERROR_FOR_DEVELOP.RESULT_ERROR_NONE)
		{
			return;
		}

		// DiceFreeCount is assigned after Init, so the server count is what remains whatever Init
		// resets.
		NrTSingleton<User>.Instance.GambleData.Init();
		NrTSingleton<User>.Instance.GambleData.DiceFreeCount = ACK.DiceFreeCount;

		// 클라이언트 체크 포인트 초기화
		PlayerPrefs.SetInt("GAMBLE_DICE_FREE_CHECK", 0);
	}
	#endregion

	#region 운남노름 페킷 중 업데이트 결과 처리
	/// <summary>
	/// No Result check is made here; all three gamble values are copied as received, and the
	/// building head-up display is updated around the dialog refresh.
	/// </summary>
	public static void GS_GAMBLE_UPDATE_ACK(ByteBuffer bytebuff)
	{
		using var PacketPool = new PacketPool<GS_GAMBLE_UPDATE_ACK>();
		var ACK = PROTOCOL.FLATBUFFERS.GS_GAMBLE_UPDATE_ACK.GetRootAsGS_GAMBLE_UPDATE_ACK(bytebuff, PacketPool.NewPacket());

		NrTSingleton<User>.Instance.GambleData.DiceFreeCount = ACK.DiceFreeCount;	// 카드 주사위한테 남은 주사위 횟수
		NrTSingleton<User>.Instance.GambleData.DicePlayCount = ACK.DicePlayCount;	// 도시관할허가증 으로 사용가능한 주사위 횟수
		NrTSingleton<User>.Instance.GambleData.DiceLastFreeGetTime = ACK.DiceLastFreeGetTime;

        TerritoryBuildingController.ShowHeadupDlg((int)BUILDING_KIND.BUILDING_KIND_DAMBLING);

        // 노름 UI 가 열려있을때 갱신
        if (null != UIFormManager.Instance.FindUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2"))
		{
			GamblingDiceDlg_2 dlg = UIFormManager.Instance.GetUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2", "UI Root");
			// Only a visible dice dialog is refreshed and has its slot turned on.
			if (null != dlg && dlg.Visible)
            {
                dlg.Refresh();
				dlg.OnSlot(true);
            }
		}
        TerritoryBuildingController.ShowHeadupDlg((int)BUILDING_KIND.BUILDING_KIND_DAMBLING);
    }

	#endregion

	#region 주사위 RESULT
	public static void GS_GAMBLE_DICE_PLAY_ACK(ByteBuffer bytebuff)
	{
		using var bufferPool = new PacketPool<GS_GAMBLE_DICE_PLAY_ACK>();
		var ack = PROTOCOL.FLATBUFFERS.GS_GAMBLE_DICE_PLAY_ACK.GetRootAsGS_GAMBLE_DICE_PLAY_ACK(bytebuff, bufferPool.NewPacket());

		if (ack.Result == (int)ERROR_FOR_DEVELOP.RESULT_ERROR_NONE)
		{
			NrTSingleton<User>.Instance.GambleData.DiceFreeCount = ack.FreeCount;
			NrTSingleton<User>.Instance.GambleData.DicePlayCount = ack.PlayCount;
			NrTSingleton<User>.Instance.GambleData.DiceLastPlayTime = ack.GambleLastPlayTime;
			// If the new play time is earlier than the last free-get time, the free-get time is
			// pulled back to it. A free-get time of 0 or less is also replaced by the play time,
			// e.g. 0 becomes the play time.
			if (NrTSingleton<User>.Instance.GambleData.DiceLastPlayTime < NrTSingleton<User>.Instance.GambleData.DiceLastFreeGetTime)
			{
				NrTSingleton<User>.Instance.GambleData.DiceLastFreeGetTime = ack.GambleLastPlayTime;
			}
			if (0 >= NrTSingleton<User>.Instance.GambleData.DiceLastFreeGetTime)
			{
				NrTSingleton<User>.Instance.GambleData.DiceLastFreeGetTime = ack.GambleLastPlayTime;
			}
			// Only slots with a positive ResourceAdd are collected for display, but each slot's
			// gold play count is stored either way.
			List<DICERESULTINFO> diceResults = new List<DICERESULTINFO>();
			for (int i = 0; i < ack.DiceResultInfosLength; ++i)
			{
				DICERESULTINFO dice = new DICERESULTINFO();
				dice.Init();
				// Entry i is read as slot state i+1; an index whose state matches none of the four
				// cases below is skipped entirely.
				GameDefine.eDICE_CARD_SLOT_STATE state = (GameDefine.eDICE_CARD_SLOT_STATE)(i + 1);
				switch (state)
				{
					case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_STATE_FOOD:
						if (ack.GetDiceResultInfos(i).ResourceAdd > 0)
						{
							dice.Set(state, ack.GetDiceResultInfos(i).ResourceAdd);
							// Resources are added as deltas here, unlike Gold below, which is
							// replaced by the server's current value.
							NrTSingleton<User>.Instance.Food += ack.GetDiceResultInfos(i).ResourceAdd;
							diceResults.Add(dice);
						}
						NrTSingleton<User>.Instance.GambleData.DiceGoldPlayCount_Food = ack.GetDiceResultInfos(i).DiceGoldPlayCountCur;
						break;
					case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_STATE_OIL:
						if (ack.GetDiceResultInfos(i).ResourceAdd > 0)
						{
							dice.Set(state, ack.GetDiceResultInfos(i).ResourceAdd);
							NrTSingleton<User>.Instance.Oil += ack.GetDiceResultInfos(i).ResourceAdd;
							diceResults.Add(dice);
						}
						NrTSingleton<User>.Instance.GambleData.DiceGoldPlayCount_Oil = ack.GetDiceResultInfos(i).DiceGoldPlayCountCur;
						break;
					case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_STATE_IRON:
						if (ack.GetDiceResultInfos(i).ResourceAdd > 0)
						{
							dice.Set(state, ack.GetDiceResultInfos(i).ResourceAdd);
							NrTSingleton<User>.Instance.Iron += ack.GetDiceResultInfos(i).ResourceAdd;
							diceResults.Add(dice);
						}
						NrTSingleton<User>.Instance.GambleData.DiceGoldPlayCount_Iron = ack.GetDiceResultInfos(i).DiceGoldPlayCountCur;
						break;
					case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_STATE_SILVER:
						if (ack.GetDiceResultInfos(i).ResourceAdd > 0)
						{
							dice.Set(state, ack.GetDiceResultInfos(i).ResourceAdd);
							NrTSingleton<User>.Instance.Silver += ack.GetDiceResultInfos(i).ResourceAdd;
							diceResults.Add(dice);
						}
						NrTSingleton<User>.Instance.GambleData.DiceGoldPlayCount_Silver = ack.GetDiceResultInfos(i).DiceGoldPlayCountCur;
						break;
				}
			}

            var controller = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.BUILDING_KIND_DAMBLING);
			if (controller != null)
				controller.ShowHeadupDlg(false);
            // Gold takes the absolute GoldCur sent by the server.
            NrTSingleton<User>.Instance.Gold = ack.GoldCur;
			if (null != UIFormManager.Instance.FindUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2"))
			{
				GamblingDiceDlg_2 dlg = UIFormManager.Instance.GetUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2", "UI Root");
				if (null != dlg && dlg.Visible)
				{
					// The first two dice values and the collected slot results are passed to the
					// dialog for display.
					dlg.RefreshByResult(ack.GetDiceNum(0), ack.GetDiceNum(1), diceResults);
				}
				// The resource display is refreshed here, after the Food, Oil, Iron, Silver and
				// Gold changes above.
				PublicUIMethod.UpdateResources();
			}
		}
		else if (ack.Result == (int)ERROR_FOR_DEVELOP.RESULT_ERROR_ITEM_RESOURCE_LIMIT)
		{
			// On a resource-limit failure no user data changes; the capacity message opens and a
			// visible dialog is reset through RefreshByError.
			MessageBoxDlg.Open_ResourceCapacityLimit();
			if (null != UIFormManager.Instance.FindUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2"))
			{
				GamblingDiceDlg_2 dlg = UIFormManager.Instance.GetUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2", "UI Root");
				if (null != dlg && dlg.Visible)
				{
					dlg.RefreshByError();
				}
			}
		}
		else
		{
			// Every other failure code shows the card-slot mismatch alarm and resets the dialog in
			// the same way.
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("WARING_DICE_CARDSLOT_NOT_MATCH"));
			if (null != UIFormManager.Instance.FindUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2"))
			{
				GamblingDiceDlg_2 dlg = UIFormManager.Instance.GetUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2", "UI Root");
				if (null != dlg && dlg.Visible)
				{
					dlg.RefreshByError();
				}
			}
		}
	}
	#endregion

	#region 2차 전리품 아이템 획득 패킷
	public static void GS_BAGGAGE_2ND_REWARDITEM_GET_ACK(ByteBuffer bytebuff)
	{
	}
	#endregion

	#region 등대 정보 요청
	public static void GS_LIGHTHOUSE_INFO_GET_ACK(ByteBuffer bytebuff)
	{
		using (var bufferPool = new PacketPool<GS_LIGHTHOUSE_INFO_GET_ACK>())
		{
			var ack = PROTOCOL.FLATBUFFERS.GS_LIGHTHOUSE_INFO_GET_ACK.GetRootAsGS_LIGHTHOUSE_INFO_GET_ACK(bytebuff, bufferPool.NewPacket());

			// The change in box count (new minus stored). It must be taken before the stored
			// count is replaced on the next line.
			int boxCountChange = ack.RewardBoxCount - NrTSingleton<User>.Instance.lightHouse_RewardBoxCount;

			// The count and next reward time are stored even when the boxes are not rebuilt below.
			NrTSingleton<User>.Instance.lightHouse_RewardBoxCount = ack.RewardBoxCount;
			NrTSingleton<User>.Instance.lightHouse_RewardTime = ack.RewardTimeNext;

			// Boxes are built in the world only when the main stage is "TerritoryStage".
			if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
			{
				if ( boxCountChange >= 0)//보유총량이 늘어날수만 있는 데이터이기 때문에 0보다 크면 전체 생성으로 처리
				{
					TerritoryUnit_LightHouseBox.CreateBox(ack.RewardBoxCount, false);
				}
				else
				{
					// When the count shrinks, all boxes are removed and rebuilt from the new
					// total, e.g. stored 5 and new 3 gives a change of -2, then a rebuild with 3.
					TerritoryUnit_LightHouseBox.DestroyAllBox();
					TerritoryUnit_LightHouseBox.CreateBox(ack.RewardBoxCount, false);
				}
			}
		}
	}
	#endregion

	#region 등대 아이템 상자 획득
	public static void GS_LIGHTHOUSE_REWARD_ACK(ByteBuffer bytebuff)
	{
		using (var bufferPool = new PacketPool<GS_LIGHTHOUSE_REWARD_ACK>())
		{
			var ack = PROTOCOL.FLATBUFFERS.GS_LIGHTHOUSE_REWARD_ACK.GetRootAsGS_LIGHTHOUSE_REWARD_ACK(bytebuff, bufferPool.NewPacket());


			// 지나치게 이른 획득 시도일경우
			if (ack.Result == (int)ERROR_FOR_DEVELOP.RESULT_ERROR_TIME_NOT_REACHED)
			{
				// Only the TIME_NOT_REACHED result returns early; every other Result value goes on
				// to store the counts below.
				ErrorNetworkHandler.OnError(ack.Result);
				return;
			}

			NrTSingleton<User>.Instance.lightHouse_RewardBoxCount = ack.RewardBoxCount;
			NrTSingleton<User>.Instance.lightHouse_RewardTime = ack.RewardTimeNext;

			// The item count is set to the absolute CurItemCount, not increased by a delta.
			NrTSingleton<Inventory>.Instance.SetItemNum(ack.Itemkind, ack.CurItemCount);

			// The reward popup opens only for a positive item kind and count, begins with the box
			// ID and receives the whole packet.
			if (ack.Itemkind > 0 && ack.CurItemCount > 0)
			{
				N3DRewardItemDlg dlg = N3DRewardItemDlg.Begin(ack.BoxID);
				if (dlg != null)
				{
					dlg.SetData(ack);
				}
			}
		}
	}

	#endregion


	public static void GS_EQUIPMENT_NFY(ByteBuffer byteBuffer)
	{
		using (var bufferPool = new PacketPool<GS_EQUIPMENT_NFY>())
		{
			var ack = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_NFY.GetRootAsGS_EQUIPMENT_NFY(byteBuffer, bufferPool.NewPacket());

			// The list is replaced as a whole: equipment and its buff table are cleared first,
			// then rebuilt from Infos.
			NrTSingleton<Inventory>.Instance.EquipmentClear();

			var table = NrTSingleton<Inventory>.Instance.GetEquipmentsBuffTable();
			((IStatBuff)table).Clear();

			for (int i = 0; i < ack.InfosLength; i++)
			{
				// Entries with an Id of 0 or less are skipped and never stored.
				if (ack.GetInfos(i).Id <= 0)
				{
					continue;
				}

				EQUIPMENT_INFO equipInfo = new EQUIPMENT_INFO();
				equipInfo.Set(ack.GetInfos(i));
				NrTSingleton<Inventory>.Instance.SetEquipment(equipInfo);

				//착용 정보 설정
				if (equipInfo._state == (int)Inventory.EQUIPMENT_STATE.EXTENDED)
				{
					// Only EXTENDED entries are put into the lord's slot for their type and
					// contribute buff data.
					NrTSingleton<User>.Instance.LORD.SetSlotItem((Character.SLOT_TYPE)equipInfo._type, equipInfo._id);
					NrTSingleton<Inventory>.Instance.SetEquipmentBuffData(equipInfo);
				}
			}
		}
	}

	public static void GS_EQUIPMENT_STATE_UPDATE_ACK(ByteBuffer byteBuffer)
	{
		using (var bufferPool = new PacketPool<GS_EQUIPMENT_STATE_UPDATE_ACK>())
		{
			var ack = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_STATE_UPDATE_ACK.GetRootAsGS_EQUIPMENT_STATE_UPDATE_ACK(byteBuffer, bufferPool.NewPacket());

			// Decoding stays in this wrapper; the overload below takes an already parsed packet
			// and can be called directly with one.
			GS_EQUIPMENT_STATE_UPDATE_ACK(ack);
		}
	}

	public static void GS_EQUIPMENT_STATE_UPDATE_ACK(PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_STATE_UPDATE_ACK ack)
	{
		// A failed result or an unknown ID is logged and ends the handler without changing state.
		if (ack.Result != (int)ERROR_FOR_DEVELOP.RESULT_ERROR_NONE)
		{
			NDream.WDebug.FLogError("GS_EQUIPMENT_STATE_UPDATE_ACK 실패");
			return;
		}

		var equipInfo = NrTSingleton<Inventory>.Instance.GetEquipment(ack.ID);
		if (equipInfo == null)
		{
			NDream.WDebug.FLogError("GS_EQUIPMENT_STATE_UPDATE_ACK(equipInfo == null) : " + ack.ID);
			return;
		}

		// The new state is stored before the equip popup looks up equipment by state.
		NrTSingleton<Inventory>.Instance.SetEquipmentState(equipInfo, (Inventory.EQUIPMENT_STATE)ack.STATE);

		//장착 응답
		if (ack.STATEPREV == (int)Inventory.EQUIPMENT_STATE.STOCKED && ack.STATE == 0)
		{
			// This block runs only when the previous state was STOCKED and the new state is 0; it
			// updates the blacksmith head-up display and opens the equip popup.
			TerritoryBuildingController.ShowHeadupDlg((int)BUILDING_KIND.BUILDING_KIND_BLACKSMITH);

            Popup_equip popup = UIFormManager.Instance.GetUIForm<Popup_equip>("Popup_equip");
			if (popup != null)
			{
				// The comparison item is the EXTENDED equipment of the same type, passed with the
				// updated item to the popup.
				EQUIPMENT_INFO beforInfo = NrTSingleton<Inventory>.Instance.GetEquipInfo(Inventory.EQUIPMENT_STATE.EXTENDED, equipInfo._type);
				popup.SetEquipInfoData(equipInfo, beforInfo);
				popup.OpenWithFx();

				var panel = popup.GetComponent<UIPanel>();
				// The panel's render queue starts at a fixed 4000, so the popup is drawn from that
				// queue value upward.
				panel.renderQueue = UIPanel.RenderQueue.StartAt;
				panel.startingRenderQueue = 4000;
			}
		}
	}
}
}
