/*
 * Handles server replies about trading and trade cities. Each public static handler reads the
 * incoming ByteBuffer into a flatbuffer table taken from a PacketPool. It copies the values into
 * the User singleton, and into the guild when a city's occupier changes. It then refreshes the
 * dialogs that are open or opens alarm popups with localized text. Quote handlers create the
 * per-city entries before attaching quote items to them and sort last, and trade-city handlers
 * store a city before fetching its manager for buff and troop updates. Every handler disposes its
 * pool in a finally block, so the early returns inside the try still release it.
 */
#region

using System.Collections.Generic;
using System.Text;
using DEFINE;
using FlatBuffers;
using GameLogic.Field;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using UnityEngine;

#endregion

namespace PROTOCOL
{
    internal partial class NrReceiveGame
    {
        /// <summary>
        /// Picks one branch by the failure reason. Codes 2 and 3 reload the ship-group trade items,
        /// refresh the lobby grid and show a market-price alarm. Code 1 shows a not-enough-silver
        /// alarm. Codes 5, 7 and 8 look up the city named by Param1 to build their message. Code 6
        /// formats Param1 directly, and any other value shows a generic invalid-trade alarm.
        /// </summary>
        public static void GS_TRADE_FAIL_ACK(ByteBuffer bytebuff)
        {
            // The pool supplies the table object handed to GetRootAs and is disposed in the
            // finally block whatever branch runs.
            var packetPool = new PacketPool<GS_TRADE_FAIL_ACK>();
            try
            {
                var vAnswer = FLATBUFFERS.GS_TRADE_FAIL_ACK.GetRootAsGS_TRADE_FAIL_ACK(bytebuff, packetPool.NewPacket());

                if (vAnswer.Reason == 2 || vAnswer.Reason == 3)
                {
                    // The dictionary is cleared first, so the loop below replaces the stored trade
                    // items instead of adding to them; if the reply lists no items, nothing is
                    // added back.
                    NrTSingleton<User>.Instance.ShipGroupTradeInfoDic.Clear();

                    for (var i = 0; i < vAnswer.TradeItemLength; ++i)
                    {
                        var tradeItem = vAnswer.GetTradeItem(i);
                        if (tradeItem == null)
                            continue;
                        // Param1 is cast to int and passed with every item of this reply; null
                        // entries are skipped without stopping the loop.
                        NrTSingleton<User>.Instance.AddTradeItemInfo((int) vAnswer.Param1, tradeItem);
                    }

                    var dlg = UIFormManager.Instance.GetUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg", "UI Root");
                    // The dialog is tested through Unity's object truth test, so a destroyed
                    // dialog counts as absent and the grid refresh is skipped.
                    if (dlg)
                        dlg.UpdateGridItem();

                    var marketPriceChange = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    if (marketPriceChange != null)
                        marketPriceChange.Set(NTextManager.Instance.GetText("UI_TRADE_MESSAGE_MARKET_PRICE_CHANGED"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
                else if (vAnswer.Reason == 1)
                {
                    var popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    if (popUpAlarmDlg != null)
                        popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_SILVER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
                else if (vAnswer.Reason == 5)
                {
                    var popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    if (popUpAlarmDlg != null)
                    {
                        // Param1 holds a city kind here; if the table has no such city the handler
                        // returns before the message and sound, and the finally block still
                        // disposes the pool.
                        var citydata = Datas.TradecityInfo.Find((int) vAnswer.Param1);
                        if (citydata == null)
                            return;
                        popUpAlarmDlg.Add(string.Format(NTextManager.Instance.GetText("PUSH_MESSAGE_FLEETS_ARRIVE_AT_CITY"), NTextManager.Instance.GetText(citydata.Name)), "Round_Alarm", "Atlas_Common", false);

                        // The sound plays at the current camera position, right after the arrival
                        // message is added.
                        AudioManager.Instance.PlaySFX(GameCameraController.Instance.CamPosition, "alarm_arrive_trade_city", AudioManager.ePlayType.OVERLAP, 0.0f, 1f, true);
                    }
                }
                else if (vAnswer.Reason == 6)
                {
                    var popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    // Param1 goes straight into the text as a format argument rather than through
                    // a city lookup, so this branch needs no table check.
                    if (popUpAlarmDlg != null) popUpAlarmDlg.Add(string.Format(NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT_SILVER_RETURN_PORT"), vAnswer.Param1), "Round_Alarm", "Atlas_Common", false);
                }
                else if (vAnswer.Reason == 7)
                {
                    var popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    if (popUpAlarmDlg != null)
                    {
                        // Same lookup as reason 5: Param1 names the city and Param2 is the second
                        // format argument; an unknown city ends the handler without adding a
                        // message.
                        var citydata = Datas.TradecityInfo.Find((int) vAnswer.Param1);
                        if (citydata == null)
                            return;
                        popUpAlarmDlg.Add(string.Format(NTextManager.Instance.GetText("TRADE_AUTOMATIC_SALE_MESSAGE"), NTextManager.Instance.GetText(citydata.Name), vAnswer.Param2), "Round_Alarm", "Atlas_Common", false);
                    }
                }
                else if (vAnswer.Reason == 8)
                {
                    var popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    if (popUpAlarmDlg != null)
                    {
                        // Follows the reason 7 pattern of a Param1 city and a Param2 argument,
                        // with a different text key.
                        var citydata = Datas.TradecityInfo.Find((int) vAnswer.Param1);
                        if (citydata == null)
                            return;
                        popUpAlarmDlg.Add(string.Format(NTextManager.Instance.GetText("ERROR_NOT__TRADE_SHIP_RETURN"), NTextManager.Instance.GetText(citydata.Name), vAnswer.Param2), "Round_Alarm", "Atlas_Common", false);
                    }
                }
                else
                {
                    // Any reason not matched above falls here, including 0 and 4.
                    var popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    if (popUpAlarmDlg != null)
                        popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_TRADE_INFO_INVALID"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Applies a successful purchase. It stores the new silver total, refreshes the top bar and
        /// hands the whole reply to the lobby dialog if one is found. It then shows a purchase
        /// alarm and moves the tutorial on.
        /// </summary>
        public static void GS_TRADE_ITEM_BUY_ACK(ByteBuffer bytebuff)
        {
            var packetPool = new PacketPool<GS_TRADE_ITEM_BUY_ACK>();
            try
            {
                var vAnswer = FLATBUFFERS.GS_TRADE_ITEM_BUY_ACK.GetRootAsGS_TRADE_ITEM_BUY_ACK(bytebuff, packetPool.NewPacket());

                // Set before MainTopDlg.UpdateData below, so the top bar reads the new total.
                NrTSingleton<User>.Instance.Silver = vAnswer.Silver;

                var mainTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
                if (mainTopDlg != null)
                    mainTopDlg.UpdateData();

                var vDlg = UIFormManager.Instance.FindUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg");
                // If no lobby dialog is found, Callback_Trade_Buy is skipped and the rest of the
                // handler still runs.
                if (vDlg != null) vDlg.Callback_Trade_Buy(vAnswer);

                var vDlg1 = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                if (vDlg1 != null) vDlg1.Set(NTextManager.Instance.GetText("UI_TRADE_MESSAGE_BUY_GOODS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

                // Tutorial 51 is forced complete before 52 is started; both calls run on every
                // purchase reply, whatever the tutorial state.
                NrTSingleton<TutorialManager>.Instance.CompleteTutorialForce(51);
                NrTSingleton<TutorialManager>.Instance.OnNewTutorial(52);
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Handles a quote update. It builds an alarm naming the affected cities. If the RVR field
        /// map exists, it then updates the quote entries for those cities without first resetting
        /// them and re-sorts them. Finally it passes the whole city list to the warehouse dialog if
        /// that is found.
        /// </summary>
        public static void GS_QUOTES_TRADE_SET_ACK(ByteBuffer bytebuff)
        {
            var packetPool = new PacketPool<GS_QUOTES_TRADE_SET_ACK>();
            try
            {
                var vAnswer = FLATBUFFERS.GS_QUOTES_TRADE_SET_ACK.GetRootAsGS_QUOTES_TRADE_SET_ACK(bytebuff, packetPool.NewPacket());

                var popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                if (popUpAlarmDlg != null)
                {
                    var strAlarm = new StringBuilder();
                    // RandomValue 0 selects the single-city message; any other value selects the
                    // combined message, which also needs DeleteItemKind in the item table.
                    if (vAnswer.RandomValue == 0)
                    {
                        var CityKind = 0;
                        // The loop keeps only the last city kind in the list; with an empty list
                        // CityKind stays 0, and the text is set only if Find(0) returns a city.
                        for (var i = 0; i < vAnswer.CityKindLength; ++i)
                            CityKind = vAnswer.GetCityKind(i);

                        var citydata = Datas.TradecityInfo.Find(CityKind);
                        if (citydata != null)
                        {
                            popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_ITEM_USE_CITY_PRICE_FORMAT"), NTextManager.Instance.GetText(citydata.Name)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        }
                    }
                    else
                    {
                        // If DeleteItemKind is not in the item table, no city names are built and
                        // no text is set.
                        var itemdata = Datas.ItemInfo.Find(vAnswer.DeleteItemKind);
                        if (itemdata != null)
                        {
                            var szCities = string.Empty;
                            var change_count = 0;
                            // Collects at most three names of cities found in the table; the loop
                            // stops once three are listed, and kinds missing from the table are
                            // passed over without counting.
                            for (var i = 0; i < vAnswer.CityKindLength; ++i)
                            {
                                if (change_count >= 3)
                                    break;

                                var citydata = Datas.TradecityInfo.Find(vAnswer.GetCityKind(i));
                                if (citydata != null)
                                {
                                    // Names after list position 0 get a leading comma; the
                                    // position comes from i, not from change_count.
                                    if (i == 0)
                                        szCities += NTextManager.Instance.GetText(citydata.Name);
                                    else
                                        szCities += "," + NTextManager.Instance.GetText(citydata.Name);
                                    ++change_count;
                                }
                            }

                            // Worked cases: 2 kinds both found gives change_count 2 and remainder
                            // 0, so the plain format is used. 5 kinds with the first 3 found gives
                            // change_count 3 and remainder 2, so the many-cities format shows
                            // three names plus 2. A single found name always uses the plain
                            // format, even when other kinds remain.
                            if (change_count == 1 || (vAnswer.CityKindLength - change_count) == 0)
                                popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_ITEM_USE_COMBINE_CITY_PRICE_FORMAT"), szCities), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                            else
                                popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_ITEM_USE_COMBINE_MANY_CITY_PRICE_FORMAT"), szCities, vAnswer.CityKindLength - change_count), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                        }
                    }
                }

                // Quote entries are touched only when the RVR field map exists, since each trade
                // port position is read from its fMap.
                if (FieldMapManager.Get(FieldType.RVR) != null)
                {
                    for (var i = 0; i < vAnswer.CityKindLength; ++i)
                    {
                        var CityKind = vAnswer.GetCityKind(i);
                        var citydata = Datas.TradecityInfo.Find(CityKind);
                        if (citydata == null) continue;

                        var pos = FieldMapManager.Get(FieldType.RVR).fMap.GetTradePortPosition(CityKind);
                        // The port position is cast to short and stored together with the city's
                        // tax from the table.
                        NrTSingleton<User>.Instance.SetQuotesTradingCityInfo(CityKind, (short)pos.x, (short)pos.y, citydata.Tax);
                    }

                    // Items are handled after every city entry is set, because each item is
                    // attached to the entry found by its CityKind; items whose city has no entry
                    // are skipped.
                    for (var i = 0; i < vAnswer.QuotesTradeItemLength; ++i)
                    {
                        var quotesTradeitem = vAnswer.GetQuotesTradeItem(i);
                        if (quotesTradeitem == null) continue;

                        var cityinfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(quotesTradeitem.CityKind);
                        if (cityinfo == null) continue;

                        cityinfo.SetQuotesTradeItemInfo(quotesTradeitem);
                    }

                    // Sorting runs once, after both loops, so every updated city takes part in the
                    // new order.
                    NrTSingleton<User>.Instance.SortQuotesTradingCityDistance();
                }

                // The form name WareHouseMainDlg is looked up with the type WareHouseCityInfoDlg,
                // the same pair used in the quote get handler. The dialog receives every city kind
                // of the reply, including kinds the table lacks.
                var wareHouseCityInfoDlg = UIFormManager.Instance.FindUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg");
                if (null != wareHouseCityInfoDlg)
                {
                    var CityKind = new List<int>();
                    for (var i = 0; i < vAnswer.CityKindLength; ++i)
                        CityKind.Add(vAnswer.GetCityKind(i));
                    wareHouseCityInfoDlg.Update_QuotesItem(CityKind);
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the stored quote data. It calls InitQuotesTradeCityInfo, adds one entry per
        /// listed city with its port position and tax, and attaches the quote items. It then clears
        /// the pending flag and sorts. Last, it refreshes an open dialog or opens the warehouse
        /// dialog.
        /// </summary>
        public static void GS_QUOTES_TRADE_GET_ACK(ByteBuffer bytebuff)
        {
            var packetPool = new PacketPool<GS_QUOTES_TRADE_GET_ACK>();
            try
            {
                var answer = FLATBUFFERS.GS_QUOTES_TRADE_GET_ACK.GetRootAsGS_QUOTES_TRADE_GET_ACK(bytebuff, packetPool.NewPacket());

                var fieldType = FieldType.RVR;
                // Without the RVR field the handler returns before InitQuotesTradeCityInfo, so the
                // quotes already stored stay untouched; the request is no longer pending, so the
                // next refresh asks again.
                if (null == FieldMapManager.Get(fieldType))
                {
                    NrTSingleton<User>.Instance.isRequestQuotesRefresh = false;
                    return;
                }

                // InitQuotesTradeCityInfo runs before any city is set; the set handler above never
                // calls it.
                NrTSingleton<User>.Instance.InitQuotesTradeCityInfo();
                for (var i = 0; i < answer.QuotesTradeCityLength; ++i)
                {
                    var quotesTradeCity = answer.GetQuotesTradeCity(i);
                    if (quotesTradeCity == null) continue;

                    var citydata = Datas.TradecityInfo.Find(quotesTradeCity.CityKind);
                    // Cities missing from the TradecityInfo table get no entry here, and quote
                    // items for a city without an entry are skipped in the next loop.
                    if (citydata == null) continue;

                    var pos = FieldMapManager.Get(fieldType).fMap.GetTradePortPosition(quotesTradeCity.CityKind);
                    NrTSingleton<User>.Instance.SetQuotesTradingCityInfo(quotesTradeCity.CityKind, (short)pos.x, (short)pos.y, citydata.Tax);
                }

                for (var i = 0; i < answer.QuotesTradeItemLength; ++i)
                {
                    var quotesTradeitem = answer.GetQuotesTradeItem(i);
                    if (quotesTradeitem == null) continue;

                    var cityinfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(quotesTradeitem.CityKind);
                    if (cityinfo == null) continue;

                    cityinfo.SetQuotesTradeItemInfo(quotesTradeitem);
                }

                // Only replies with ShowUI 0 set the refresh time, and only those may open the
                // warehouse dialog further down.
                if (answer.ShowUI == 0)
                    NrTSingleton<User>.Instance.SetQuotesRefreshTime(answer.RefreshTime);

                // Cleared after the data is stored and before the dialogs react, so a dialog may
                // start a new request.
                NrTSingleton<User>.Instance.isRequestQuotesRefresh = false;
                NrTSingleton<User>.Instance.SortQuotesTradingCityDistance();

                var wareHouseCityInfoDlg = UIFormManager.Instance.FindUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg");
                var dlg = UIFormManager.Instance.FindUIForm<TradeCityRecommendPopupDlg>("TradeCityRecommendCityPopupDlg");
                // Dialog priority: a found recommend popup takes the reply and recalculates only
                // in ShipStockMode. Otherwise a missing or inactive warehouse dialog is opened and
                // pushed, but only when ShowUI is 0. Otherwise the active warehouse dialog
                // refreshes its quotes.
                if (dlg != null)
                {
                    if (dlg.GetPopupType() == TradeCityRecommendPopupDlg.PopupType.ShipStockMode)
                        dlg.CalcAddItemShipStockMode();
                }
                else if (wareHouseCityInfoDlg == null ||
                         !wareHouseCityInfoDlg.isActiveAndEnabled)
                {
                    if (answer.ShowUI == 0)
                    {
                        wareHouseCityInfoDlg = UIFormManager.Instance.OpenUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg", "UI Root", true);
                        // Push_UI receives the dialog that OpenUIForm returned just above.
                        UIFormManager.Instance.Push_UI(wareHouseCityInfoDlg);
                    }
                }
                else
                {
                    wareHouseCityInfoDlg.RefreshQuotesInfo();
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Stores the per-user limit counts from the reply, then calls AttackOrganizationReset;
        /// either null check returns before both calls, with the pool still disposed.
        /// </summary>
        public static void GS_ITEM_USER_LIMIT_COUNT_ACK(ByteBuffer bytebuff)
        {
            var packetPool = new PacketPool<GS_ITEM_USER_LIMIT_COUNT_ACK>();
            try
            {
                var answer = FLATBUFFERS.GS_ITEM_USER_LIMIT_COUNT_ACK.GetRootAsGS_ITEM_USER_LIMIT_COUNT_ACK(bytebuff, packetPool.NewPacket());
                if (null == NrTSingleton<User>.Instance) return;
                var limitinfo = answer.UserLimitCount;
                if (null == limitinfo) return;

                NrTSingleton<User>.Instance.SetUserLimitCountInfo(limitinfo);
                AttackOrganizationReset();
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Stores every trade city of the reply. For each one it either requests the troop list,
        /// when the packet's RallyID is positive, or clears the stored troops, and then updates
        /// that city's buffs. Occupation progress is checked once, after all cities.
        /// </summary>
        public static void GS_TRADECITY_GET_ACK(ByteBuffer byteBuffer)
        {
            var packetPool = new PacketPool<GS_TRADECITY_GET_ACK>();
            try
            {
                var answer = FLATBUFFERS.GS_TRADECITY_GET_ACK.GetRootAsGS_TRADECITY_GET_ACK(byteBuffer, packetPool.NewPacket());

                // Entry 35 of the guild's buff stat manager is cleared once before the loop, ahead
                // of all the per-city UpdateBuffData calls.
                NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager()[35].Clear();

                for (var i = 0; i < answer.TradeCityLength; ++i)
                {
                    var tradeCity = answer.GetTradeCity(i);
                    if (tradeCity == null)
                        continue;

                    NrTSingleton<User>.Instance.SetTradeCityInfo(tradeCity);
                    // The manager is fetched after SetTradeCityInfo has been given this city; it
                    // can be null, so each use below is checked.
                    var tradeCityMgr = NrTSingleton<User>.Instance.GetTradeCity(tradeCity.CityKind);

                    if (tradeCity.RallyID > 0)
                    {
                        // One request is sent for each city with a positive RallyID. The lambda
                        // captures the loop-local tradeCity, so each request carries its own
                        // CityKind, and the reply is expected as GS_TRADECITY_TROOP_GET_ACK.
                        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TRADECITY_TROOP_GET_REQ>(ePACKET_ID.GS_TRADECITY_TROOP_GET_REQ, ePACKET_ID.GS_TRADECITY_TROOP_GET_ACK, () => PROTOCOL.FLATBUFFERS.GS_TRADECITY_TROOP_GET_REQ.CreateGS_TRADECITY_TROOP_GET_REQ(NFlatBufferBuilder.FBB, tradeCity.CityKind), false);
                    }
                    else
                    {
                        if (tradeCityMgr != null)
                            tradeCityMgr.ClearTradeCityTroopInfo();
                    }

                    if (tradeCityMgr != null)
                        tradeCityMgr.UpdateBuffData();
                }

                NrTSingleton<User>.Instance.CheckProgressTradeCityOccupation();
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Applies one trade city change. It adjusts the guild's occupied-city list when the
        /// occupier changes, stores the city, and refreshes its buffs and troop data. It then
        /// checks occupation progress and refreshes the detail, field map and guild menu dialogs if
        /// they are found.
        /// </summary>
        public static void GS_TRADECITY_UPDATE_ACK(ByteBuffer byteBuffer)
        {
            var packetPool = new PacketPool<GS_TRADECITY_UPDATE_ACK>();
            try
            {
                var answer = FLATBUFFERS.GS_TRADECITY_UPDATE_ACK.GetRootAsGS_TRADECITY_UPDATE_ACK(byteBuffer, packetPool.NewPacket());
                var tradeCity = answer.TradeCity;
                if (tradeCity == null)
                    return;

                // The stored record is read before SetTradeCityInfo receives the new data, so the
                // occupier compared below is the one held before this reply.
                var oldCity = NrTSingleton<User>.Instance.GetTradeCity(tradeCity.CityKind);
                if (oldCity != null)
                {
                    var guild = NrTSingleton<GuildManager>.Instance.GetGuild();
                    if (null != guild)
                    {
                        // Example: our guild 10 held the city and the new occupier is 20, so 10
                        // loses the city kind; if 20 were ours it would gain it. A change between
                        // two other guilds touches nothing, and a city not stored before skips
                        // this step.
                        if (oldCity.OccupationGuildID != tradeCity.OccupationGuildID)
                        {
                            if (guild.GetGuildID() == oldCity.OccupationGuildID)
                            {
                                guild.RemoveOccupationCityKind(tradeCity.CityKind);
                            }
                            else if (guild.GetGuildID() == tradeCity.OccupationGuildID)
                            {
                                guild.AddOccupationCityKind(tradeCity.CityKind);
                            }
                        }
                    }
                }

                NrTSingleton<User>.Instance.SetTradeCityInfo(tradeCity);
                var tradeCityMgr = NrTSingleton<User>.Instance.GetTradeCity(tradeCity.CityKind);
                if (tradeCityMgr != null)
                {
                    tradeCityMgr.UpdateBuffData();

                    // RallyID is read here from the stored manager after the update, while the get
                    // handler reads it from the packet.
                    if (tradeCityMgr.RallyID > 0)
                    {
                        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TRADECITY_TROOP_GET_REQ>(ePACKET_ID.GS_TRADECITY_TROOP_GET_REQ, ePACKET_ID.GS_TRADECITY_TROOP_GET_ACK, () => PROTOCOL.FLATBUFFERS.GS_TRADECITY_TROOP_GET_REQ.CreateGS_TRADECITY_TROOP_GET_REQ(NFlatBufferBuilder.FBB, tradeCity.CityKind), false);
                    }
                    else
                    {
                        tradeCityMgr.ClearTradeCityTroopInfo();
                    }
                }

                NrTSingleton<User>.Instance.CheckProgressTradeCityOccupation();

                if (null != UIFormManager.Instance.FindUIForm<TradeCityDetailDlg>("TradeCityDetailDlg"))
                {
                    var vDlg = UIFormManager.Instance.GetUIForm<TradeCityDetailDlg>("TradeCityDetailDlg", "UI Root");
                    // Only a detail dialog showing this same city is redrawn and asked to request
                    // fresh info.
                    if (vDlg != null && vDlg.GetSelectedTradeCityKind() == tradeCity.CityKind)
                    {
                        vDlg.SetTradeCityDetailDlg();
                        vDlg.RequestTradeCityInfo();
                    }
                }

                if (null != UIFormManager.Instance.FindUIForm<FieldMapDlg>("FieldMapDlg"))
                {
                    var fieldMap = UIFormManager.Instance.GetUIForm<FieldMapDlg>("FieldMapDlg", "UI Root");
                    // The field map's city display is updated only while that dialog is visible.
                    if (null != fieldMap && fieldMap.Visible) fieldMap.UpdateCityInfo();
                }


                if (null != UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
                {
                    var guildMemuDlg = UIFormManager.Instance.GetUIForm<GuildMenuDlg_new>("GuildMenuDlg_new", "UI Root");
                    if (null != guildMemuDlg) guildMemuDlg.ShowOccupy();
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

        /// <summary>
        /// Shows occupation war notices for one city. It records the new occupation state on the
        /// stored city, then opens a popup whose text depends on the state, the remaining time and
        /// the user's guild. Last, it reopens the main field selector if that is on the trade city
        /// tab.
        /// </summary>
        public static void GS_TRADECITY_OCCUPATION_ALARM_ACK(ByteBuffer byteBuffer)
        {
            var packetPool = new PacketPool<GS_TRADECITY_OCCUPATION_ALARM_ACK>();
            try
            {
                // Returns when the castle level is below 5 and GUILDID is 0 or less. Level 6
                // without a guild passes, and so does level 3 with guild 12. This return comes
                // before parsing, so no state is recorded, and the pool is still disposed.
                if (NrTSingleton<Territory>.Instance.GetCastleLevel() < 5 && NrTSingleton<User>.Instance.GUILDID <= 0)
                    return;

                var answer = FLATBUFFERS.GS_TRADECITY_OCCUPATION_ALARM_ACK.GetRootAsGS_TRADECITY_OCCUPATION_ALARM_ACK(byteBuffer, packetPool.NewPacket());
                var citydata = Datas.TradecityInfo.Find(answer.CityKind);
                if (citydata == null)
                    return;

                var cityManager = NrTSingleton<User>.Instance.GetTradeCity(answer.CityKind);
                // The state is stored before the switch, for every value, including values that
                // have no case below.
                if (cityManager != null) cityManager.eOccupationState = (GameDefine.eTRADECITY_OCCUPATION) answer.OccupationState;

                switch ((GameDefine.eTRADECITY_OCCUPATION) answer.OccupationState)
                {
                    case GameDefine.eTRADECITY_OCCUPATION.GUARD_TIME:
                    {
                        var cIDlg1 = UIFormManager.Instance.OpenUIForm<PopupOccupyCityDlg>("PopupOccupyCityDlg", "UI Root", true);
                        // StateTime is the second format argument of the remaining-time text.
                        if (cIDlg1 != null) cIDlg1.Set(NTextManager.Instance.GetText(citydata.Name), string.Format(NTextManager.Instance.GetText("UI_TRADE_ANNOUNCE_CITY_WAR_TIME_REMAIN_FORMAT"), NTextManager.Instance.GetText(citydata.Name), answer.StateTime));
                        break;
                    }
                    case GameDefine.eTRADECITY_OCCUPATION.PROGRESS:
                    {
                        var cIDlg = UIFormManager.Instance.OpenUIForm<PopupOccupyCityDlg>("PopupOccupyCityDlg", "UI Root", true);
                        if (cIDlg != null) cIDlg.Set(NTextManager.Instance.GetText(citydata.Name), string.Format(NTextManager.Instance.GetText("UI_TRADE_ANNOUNCE_CITY_WAR_START_FORMAT"), NTextManager.Instance.GetText(citydata.Name)));
                        break;
                    }
                    case GameDefine.eTRADECITY_OCCUPATION.END:
                    {
                        // A StateTime of 0 selects the result popups; any other value selects a
                        // remaining-time notice.
                        if (answer.StateTime == 0)
                        {
                            var IsShowWinnerAlarm = false;
                            var uiTradeCity = NrTSingleton<User>.Instance.GetTradeCity(citydata.Kind);
                            if (uiTradeCity != null)
                            {
                                var tryGuildId = answer.OccupationTryGuildID;
                                var successGuildId = answer.OccupationGuildID;
                                // Worked cases with GUILDID 7: try guild 7 gives the winner dialog
                                // whatever the success guild, and success 7 with try 0 also gives
                                // it. Success 7 with try 9 gives the occupy-fail text. Anything
                                // else, or GUILDID 0, falls to the generic end text below, as does
                                // a city with no stored manager.
                                if (NrTSingleton<User>.Instance.GUILDID == tryGuildId && NrTSingleton<User>.Instance.GUILDID > 0 || (NrTSingleton<User>.Instance.GUILDID > 0 && NrTSingleton<User>.Instance.GUILDID == successGuildId && tryGuildId == 0))
                                {
                                    IsShowWinnerAlarm = true;

                                    var cDlg = UIFormManager.Instance.GetUIForm<PopupOccupyCityWinnerDlg>("PopupOccupyCityWinnerDlg", "UI Root");
                                    cDlg.SetCityKind(citydata.Kind);
                                    cDlg.Open();
                                }
                                else if (NrTSingleton<User>.Instance.GUILDID > 0 && NrTSingleton<User>.Instance.GUILDID == successGuildId && NrTSingleton<User>.Instance.GUILDID != tryGuildId && tryGuildId != 0)
                                {
                                    IsShowWinnerAlarm = true;

                                    var cIDlg = UIFormManager.Instance.OpenUIForm<PopupOccupyCityDlg>("PopupOccupyCityDlg", "UI Root", true);
                                    if (cIDlg != null) cIDlg.Set(NTextManager.Instance.GetText(citydata.Name), string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_CITY_OCCUPY_FAIL"), NTextManager.Instance.GetText(citydata.Name)));
                                }
                            }

                            if (IsShowWinnerAlarm == false)
                            {
                                var cIDlg = UIFormManager.Instance.OpenUIForm<PopupOccupyCityDlg>("PopupOccupyCityDlg", "UI Root", true);
                                if (cIDlg != null) cIDlg.Set(NTextManager.Instance.GetText(citydata.Name), string.Format(NTextManager.Instance.GetText("UI_TRADE_ANNOUNCE_CITY_WAR_END_FORMAT"), NTextManager.Instance.GetText(citydata.Name)));
                            }

                            // Troops stored for the city are cleared only on this zero-time path.
                            if (cityManager != null)
                                cityManager._DicTroopInfo.Clear();
                        }
                        else
                        {
                            var fdlg = UIFormManager.Instance.OpenUIForm<PopupOccupyCityDlg>("PopupOccupyCityDlg", "UI Root", true);
                            if (fdlg != null)
                            {
                                // A positive try guild selects the win text with
                                // OccupationGuildNickName; otherwise the draw text, which has no
                                // name, is used.
                                if (answer.OccupationTryGuildID > 0)
                                {
                                    var GuildNickName = string.Empty;
                                    // The nickname bytes are decoded only when present; otherwise
                                    // GuildNickName keeps its initial value.
                                    if (0 != answer.OccupationGuildNickNameLength)
                                        GuildNickName = TKString.BytesStringDiscard0(answer.GetOccupationGuildNickNameBytes());
                                    fdlg.Set(NTextManager.Instance.GetText(citydata.Name), string.Format(NTextManager.Instance.GetText("UI_CITYWAR_MESSAGE_NOTICE_REMAIN_TIME_WIN"), GuildNickName, NTextManager.Instance.GetText(citydata.Name), answer.StateTime));
                                }
                                else
                                {
                                    fdlg.Set(NTextManager.Instance.GetText(citydata.Name), string.Format(NTextManager.Instance.GetText("UI_CITYWAR_MESSAGE_NOTICE_REMAIN_TIME_DRAW"), NTextManager.Instance.GetText(citydata.Name), answer.StateTime));
                                }
                            }
                        }

                        break;
                    }
                    // NONE, like any state without a case, opens no popup.
                    case GameDefine.eTRADECITY_OCCUPATION.NONE:
                        break;
                }

                // Runs after every state; a selector set to the trade city tab is reopened.
                if (UIFormManager.Instance.FindUIForm<MainFieldSelectDlg>("MainFieldSelectDlg"))
                {
                    var mainFieldSelectUI = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>("MainFieldSelectDlg", "UI Root");
                    if (mainFieldSelectUI != null && mainFieldSelectUI.selector == MainFieldSelectDlg.Selector.TradeCity)
                        mainFieldSelectUI.ReOpen();
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }
    }
}
