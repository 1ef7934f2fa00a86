/*
 * Applies server replies for item use, game-server join and legend emperor army data to client
 * state and UI. Each handler decodes a FlatBuffers root from the received ByteBuffer into a packet
 * from a PacketPool and checks the Result field. On success it writes into the shared singletons
 * (Inventory, User, Territory) and then refreshes whichever dialogs are open. The pool is disposed
 * in a finally block, so that runs on normal exit, on an early error return and on an exception.
 * Several steps read the old state before overwriting it in order to compute gains or tiers, so
 * the order of those reads and writes matters.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine;
using System.Net.Sockets;
using DEFINE;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;
using ValtaNix;
using EVENT;
using Datas;
using FlatBuffers;
using static DEFINE.GameDefine;

namespace PROTOCOL
{
	partial class NrReceiveGame
	{
        /// <summary>
        /// Applies the result of using an item on units, ships or squadrons. It deducts the
        /// consumed item, then walks the reply's three repeated fields in order: it updates
        /// territory units, places ships in the dock or bunker, and stores squadrons. Each
        /// non-empty ship or squadron list ends with one alarm popup.
        /// </summary>
        public static void GS_ITEM_UNIT_USE_ACK(ByteBuffer bytebuff)
        {
            PacketPool<GS_ITEM_UNIT_USE_ACK> packetPool = new PacketPool<GS_ITEM_UNIT_USE_ACK>();
            try
            {
                var ack = PROTOCOL.FLATBUFFERS.GS_ITEM_UNIT_USE_ACK.GetRootAsGS_ITEM_UNIT_USE_ACK(bytebuff, packetPool.NewPacket());
                // Any nonzero Result goes to the shared error handler, and nothing else is
                // applied; the finally block still disposes the pool.
                if (ack.Result != ushort.MinValue)
                {
                    ErrorNetworkHandler.OnError(ack.Result);
                    return;
                }

                // DeleteItem.ItemNum is negated so that AddItemNum subtracts it; a DeleteItem
                // count of 3 becomes AddItemNum(kind, -3).
                NrTSingleton<Inventory>.Instance.AddItemNum(ack.DeleteItem.ItemKind, -ack.DeleteItem.ItemNum);
                // The item dialog is fetched only after FindUIForm reports it, and it is refreshed
                // only while visible.
                if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                {
                    var mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg");
                    if (mainItemDlg != null)
                    {
                        if (mainItemDlg.Visible)
                        {
                            mainItemDlg.UpdateItemData(ack.DeleteItem.ItemKind);
                        }
                    }
                }

                if (ack.UnitLength > 0)
                {
                    for (int i = 0; i < ack.UnitLength; ++i)
                    {
                        var unit = ack.GetUnit(i);

                        // Null entries in the repeated field are skipped, and the rest of the list
                        // is still processed.
                        if (null == unit)
                        {
                            continue;
                        }

                        // A unit kind with no ArmyInfo entry is ignored entirely: its count is not
                        // updated and no vehicle animation plays.
                        ArmyInfoData data = Datas.ArmyInfo.Find(unit.UnitKind);
                        if (null != data)
                        {
                            // The tier is read once before UpdateUnitInfo and
                            // UpdateTerritoryVehicle and once after them, so the launcher receives
                            // both the old and the new tier. Moving either read across those calls
                            // would pass the same tier twice.
                            int nPrevTier = NrTSingleton<Territory>.Instance.GetVehicleTier(data.ArmyClass);
                            // Any running vehicle animation is stopped before the territory
                            // vehicle is rebuilt for the new unit count.
                            TerritoryController.Instance.StopVehicleAnimation();

                            NrTSingleton<Territory>.Instance.UpdateUnitInfo(unit.UnitKind, unit.UnitCount);
                            NrTSingleton<Territory>.Instance.UpdateTerritoryVehicle(data.Kind);
                            
                            int nNextTier = NrTSingleton<Territory>.Instance.GetVehicleTier(data.ArmyClass);

                            // The controller is looked up by the new tier. When none exists (the
                            // Unity object test is false), the state is still updated but no
                            // launch animation starts.
                            TerritoryVehicleController vehicleController = TerritoryController.Instance.GetVehicleController(nNextTier);
                            if (vehicleController)
                            {
                                NrTSingleton<VehicleLauncherController>.Instance.LaunchStart(vehicleController.recyclerObject, nPrevTier, nNextTier, unit.UnitKind);
                            }
                        }
                    }
                }

                if (ack.ShipLength > 0)
                {
                    // strMessage is overwritten for each ship, so the single popup after the loop
                    // shows the text of the last ship that set one. If no ship set a message, the
                    // popup shows an empty string.
                    string strMessage = string.Empty;
                    for (int i = 0; i < ack.ShipLength; ++i)
                    {
                        var ship = ack.GetShip(i);

                        if (null == ship)
                        {
                            continue;
                        }

                        // User is asked for a placement once per ship, with argument 0, and the
                        // result is cast to ARRANGE. A value other than DOCK or BUNKER matches no
                        // case, so that ship is not stored.
                        ARRANGE arr = (ARRANGE) NrTSingleton<User>.Instance.ArrangeShip(0);
                        switch (arr)
                        {
                            case ARRANGE.DOCK:
                            {
                                // Creates the ship in the territory at the position index sent by
                                // the server. The ship is then read back through User to set its
                                // sail painting and to build the message; both steps are skipped
                                // if that lookup returns null.
                                NrTSingleton<Territory>.Instance.MakeTerritoryShip(ship.ShipID, ship.ShipKind, ship.ShipDuarbility, 0, 0, 0, true, ship.ShipPositionIndex);
                                Ship newShipOne =
                                    NrTSingleton<User>.Instance.GetShipInfo(ship.ShipID);
                                
                                if (newShipOne != null)
                                {
                                    newShipOne.SetShipSailPaintingInfo(ship.ShipID);
                                }
                                
                                if (newShipOne != null)
                                {
                                    strMessage = string.Format(NTextManager.Instance.GetText("UI_MESSAGE_SHIP_GET_DOCK"), newShipOne.GetShipName(false));
                                }
                                NrTSingleton<User>.Instance.UpdateShipInfo(ship.ShipID, ship.ShipDuarbility);
                            }
                                break;
                            case ARRANGE.BUNKER:
                            {
                                // A bunker ship is built as a standalone Ship with
                                // ConstInfo.CaveShipPositionindex instead of the server's position
                                // and added to the bunker list. If a bunker building exists, the
                                // camera moves to it.
                                Ship newShip = new Ship();
                                newShip.SetShipInfo(ship.ShipID, ship.ShipKind, ship.ShipDuarbility, 0, 0, ConstInfo.CaveShipPositionindex);
                                
                                NrTSingleton<User>.Instance.AddBunkerShipInfo(newShip);
                                
                                var bunkerBuilding = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDING_KIND.BUNKER);
                                if (bunkerBuilding != null)
                                {
                                    GameCameraController.Instance.SetTargetPos(bunkerBuilding.transform.position);
                                }

                                // If the bunker dialog is available, it is switched to its ship
                                // state so the new ship is listed there.
                                var underBunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg");
                                if (underBunkerDlg != null)
                                {
                                    underBunkerDlg.SetBuildingState(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.eCUT_SHIP);
                                }
                                
                                strMessage = NTextManager.Instance.GetText("UI_MESSAGE_SHIP_GET_BUNKER");
                                NrTSingleton<User>.Instance.UpdateBunkerShipInfo(ship.ShipID, ship.ShipDuarbility);
                            }
                                break;
                                
                        }

                    }
                    
                    // One popup is opened after the whole list, not one per ship.
                    PopUpAlarmDlg dlg_popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                    dlg_popup.Set(strMessage, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                }

                if (ack.SquadronLength > 0)
                {
                    // As with ships, only the last message set in the loop reaches the popup.
                    string strMessage = string.Empty;

                    for (int i = 0; i < ack.SquadronLength; ++i)
                    {
                        var squadron = ack.GetSquadron(i);

                        if (null == squadron)
                        {
                            continue;
                        }

                        // Squadrons with a zero or negative ID are skipped before any placement is
                        // decided.
                        if (squadron.SquadronID <= 0)
                        {
                            continue;
                        }
                        // Placement here comes from the position, not from User. A squadron at
                        // ConstInfo.CaveShipPositionindex gets type 1 and any other position gets
                        // 0; that number is then cast to ARRANGE for the switch.
                        int type = 0;
                        if (squadron.SquadronPosition == ConstInfo.CaveShipPositionindex)
                        {
                            type = 1;
                        }
                        switch ((ARRANGE)type)
                        {
                            case ARRANGE.DOCK:
                            {
                                    // The name for the message comes from the squadron already
                                    // stored under this ID, read before SetSquadron replaces it.
                                    // If no squadron is stored yet, no message is set.
                                    Squadron squadronltem = NrTSingleton<User>.Instance.GetSquadron(squadron.SquadronID);
                                    if (squadronltem != null)
                                    {
                                        strMessage = string.Format(NTextManager.Instance.GetText("UI_MESSAGE_AIRCRAFT_GET_HANGAR"), squadronltem.GetName());
                                    }
                                    // A new Squadron is filled from the packet and stored under
                                    // its own parsed ID, replacing any previous entry. The
                                    // territory squadrons are then refreshed.
                                    Squadron dataUpdateNtf = new Squadron();
                                    dataUpdateNtf.SetSquadronData(squadron);

                                    NrTSingleton<User>.Instance.SetSquadron(dataUpdateNtf.m_lSquadronID, dataUpdateNtf);
                                    // 비행장(HomeTerritory)에 보여지는 비행기 개수 반영
                                    NrTSingleton<Territory>.Instance.UpdateTerritorySquadrons();
                            }
                                break;
                            case ARRANGE.BUNKER:
                            {
                                if (squadron.SquadronID > 0)
                                {
                                    // A bunker squadron sets the message from key
                                    // ERROR_AIRCRAFT_PRODUCTION_FAIL_NOSLOT and is written to the
                                    // bunker squadron list instead of the hangar.
                                    strMessage = NTextManager.Instance.GetText("ERROR_AIRCRAFT_PRODUCTION_FAIL_NOSLOT");
                                        Squadron squadronBunker = new Squadron();
                                        squadronBunker.SetSquadronData(squadron);
                                        NrTSingleton<User>.Instance.UpdateBunkerSquadron(squadronBunker.m_lSquadronID, squadronBunker);
                                    }
                            }
                                break;

                        }
                    }
                    PopUpAlarmDlg dlg_popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                    dlg_popup.Set(strMessage, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                }
                
            }
            finally
            {
                // Runs on every exit path, including the early error return.
                packetPool.Dispose();
            }            
        }

        /// <summary>
        /// Applies the reply to a general item use. On Result 0 it deducts the used item and
        /// applies type-specific effects. It then sets each granted item's new count, shows a popup
        /// sized by how many kinds were gained, and announces resource gains. Finally it stores the
        /// new asset totals and refreshes dialogs and tutorial steps. Results -10 and -11 and the
        /// resource-limit code open message boxes; any other result goes to the shared error
        /// handler.
        /// </summary>
        public static void GS_ITEM_USE_ACK(ByteBuffer byteBuffer)
        {
            PacketPool<GS_ITEM_USE_ACK> packetPool = new PacketPool<GS_ITEM_USE_ACK>();
            try
            {
                var ack = PROTOCOL.FLATBUFFERS.GS_ITEM_USE_ACK.GetRootAsGS_ITEM_USE_ACK(byteBuffer, packetPool.NewPacket());
                if (ack.Result == 0)
                {
                    // packagePrice stays 0 unless the used item is a use-only package with a
                    // positive shop price. A positive value later replaces the reward popups with
                    // queued package directions.
                    int packagePrice = 0;
                    
                    // info may be null. The deduction below still happens, but the type handling,
                    // the use notice and the resource gain alarms are skipped.
                    var info = ItemInfo.Find(ack.UseItem.ItemKind);
                    
                    NrTSingleton<Inventory>.Instance.AddItemNum(ack.UseItem.ItemKind, -ack.UseItem.ItemNum);

                    if (info != null)
                    {
                        switch ((DEFINE.GameDefine.eITEM_TYPE)info.Type)
                        {
                            case DEFINE.GameDefine.eITEM_TYPE.ITEM_KIND_BUFF:
                                {
                                    // A buff displaced by this one is removed before the new buff
                                    // is set. Ship stats and the top bar are then recomputed so
                                    // the new buff takes effect at once.
                                    if (ack.DisuseBuffItemKind > 0)
                                    {
                                        NrTSingleton<Inventory>.Instance.DeleteItemActiveBuffData(ack.DisuseBuffItemKind);
                                    }

                                    NrTSingleton<Inventory>.Instance.SetItemActiveBuffData(info.Kind);
                                    NrTSingleton<User>.Instance.RefreshShipStat();
                                    MainTopDlg.UpdateDataStatic();
                                }
                                break;
                            case DEFINE.GameDefine.eITEM_TYPE.ITEM_ONLY_USE:
                                {
                                    DEFINE.GameDefine.eITEM_USE_TYPE iItemUseType = (DEFINE.GameDefine.eITEM_USE_TYPE)info.UseType;

                                    switch (iItemUseType)
                                    {
                                        case DEFINE.GameDefine.eITEM_USE_TYPE.ITEM_USE_PACKAGE:
                                            {
                                                ShopPackageInfoData shopPackageInfoData = ShopPackageInfo.Find(info.Kind);
                                                if (null != shopPackageInfoData)
                                                {
                                                    if (0 < shopPackageInfoData.Price)
                                                    {
                                                        packagePrice = shopPackageInfoData.Price;
                                                    }
                                                }                                                
                                            }
                                            break;
                                    }
                                }
                                break;
                            case DEFINE.GameDefine.eITEM_TYPE.ITEM_KIND_VIP:
                                {
                                    // Only VIP items that are use-only and add VIP points refresh
                                    // the VIP dialogs, and each dialog only if it exists and is
                                    // visible.
                                    if (info.UseType == (int)DEFINE.GameDefine.eITEM_USE_TYPE.ITEM_ONLY_USE &&
                                        info.Value1 == (int)eITEM_USETYPE_ADDVIPPOINT.ADDVIPPOINT)
                                    {
                                        VIPDlg2 vipDlg = UIFormManager.Instance.FindUIForm<VIPDlg2>("VIPDlg");
                                        if (null != vipDlg)
                                        {
                                            if (vipDlg.Visible)
                                            {
                                                vipDlg.UpdateUIData();
                                            }
                                        }

                                        VipPointShopDlg vipShopDlg = UIFormManager.Instance.FindUIForm<VipPointShopDlg>("VIPShopDlg");
                                        if(null != vipShopDlg)
                                        {
                                            if(vipShopDlg.Visible)
                                            {
                                                vipShopDlg.Open();
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    
                    List<int> lstItemKind = new List<int>();
                    List<int> lstItemNum = new List<int>();

                    // Each CurGiveItem entry carries the item's total count after the use. The
                    // gain is derived by comparing that total with the count held now.
                    for (int i = 0; i < ack.CurGiveItemLength; ++i)
                    {
                        var item = ack.GetCurGiveItem(i);

                        // Entries with a non-positive kind or count are skipped; they never reach
                        // the inventory or the popup.
                        if(item.ItemKind <= 0 || item.ItemNum <= 0)
                        {
                            continue;
                        }

						// The gain must be computed before SetItemNum overwrites the count. With
						// 10 held and a server total of 15, getItemNum is 5.
						int getItemNum = 0;
						// Integer division by 100000 keeps the leading digits of the kind as its
						// category; for example, kind 312345 gives 3. Kinds in the treasure
						// category are counted from treasure storage, others from the normal
						// inventory.
						if (item.ItemKind / 100000  == (int)eINVEN_ITEM_TYPE.EIIT_TREASURE)
							getItemNum = item.ItemNum - NrTSingleton<Inventory>.Instance.GetTreasureItemNum(item.ItemKind);
						else
							getItemNum = item.ItemNum - NrTSingleton<Inventory>.Instance.GetItemNum(item.ItemKind);
						
                        NrTSingleton<Inventory>.Instance.SetItemNum(item.ItemKind, item.ItemNum);

                        // Fresh lists are built for each item, so each one holds at most this
                        // single kind when passed to the inventory's new-item markers.
                        var lstEquipItemKind    = new List<int>();
                        var lstNormalItemKind   = new List<int>();
						var lstMaterialItemKind = new List<int>();

						// Equipment is recognised by an inventory lookup before the item table is
						// consulted.
						if (NrTSingleton<Inventory>.Instance.GetEquipment(item.ItemKind) != null)
                        {
                            lstEquipItemKind.Add(item.ItemKind);
                        }
                        else
                        {
                            var itemInfoData = ItemInfo.Find(item.ItemKind);

                            // A non-equipment kind without an ItemInfo entry ends this iteration.
                            // Its count is already set, but it is neither marked new nor added to
                            // the popup lists.
                            if (null == itemInfoData)
                            {
                                continue;
                            }

                            // Frontier items are marked as new materials, equipment and enhance
                            // materials are not marked at all, and every other type is marked as a
                            // new normal item.
                            if (itemInfoData.Type == (int)DEFINE.GameDefine.eITEM_TYPE.ITEM_FRONTIER)
                            {
								lstMaterialItemKind.Add(item.ItemKind);
                            }
                            else if (itemInfoData.Type == (int)DEFINE.GameDefine.eITEM_TYPE.ITEM_KIND_EQUIPMENT_MATERIAL ||
                                itemInfoData.Type == (int)DEFINE.GameDefine.eITEM_TYPE.ITEM_KIND_ENHANCE_MATERIAL)
                            {
                            }
                            else
                            {
                                lstNormalItemKind.Add(item.ItemKind);
                            }
                        }

                        NrTSingleton<Inventory>.Instance.AddNewEquipKind(lstEquipItemKind);
                        NrTSingleton<Inventory>.Instance.AddNewItemKind(lstNormalItemKind);
						NrTSingleton<Inventory>.Instance.AddNewMaterialKind(lstMaterialItemKind);

						// Gained items are listed for the popup whenever the used item has a
						// positive kind or count. The listed gain can be zero or negative if the
						// count did not rise.
						if (ack.UseItem.ItemKind > 0 || ack.UseItem.ItemNum > 0)
                        {
                            lstItemKind.Add(item.ItemKind);
                            lstItemNum.Add(getItemNum);
                        }
                    }

					// These checks run after all counts are set. Holding the start-reward treasure
					// triggers its tutorial checkpoint, and holding any treasure shows the head-up
					// marker on the recruit building.
					if (NrTSingleton<Inventory>.Instance.TreasureInven.HasTreasure((int)Item.ePackItemType.START_REWARD))
					{
						NrTSingleton<TutorialManager>.Instance.OnNewTutorial((int)eTutorialCheckPoint.OPEN_CACHE_COMPLETE);
					}

					if (NrTSingleton<Inventory>.Instance.TreasureInven.HasTreasure())
					{
						TerritoryBuildingController.ShowHeadupDlg((int)eBUILDING_KIND.RECRUIT);					
					}

                    // The two lists are filled together, so their counts always match.
                    if (lstItemKind.Count > 0 && lstItemNum.Count > 0)
                    {
                        // With a package price, the opening and the item list are queued as
                        // territory wait events instead of being shown as popups.
                        if (packagePrice > 0)
                        {
                            NrTSingleton<EventDirectionQueueManager>.Instance.Add_Field_Territory_WaitEvent(new OpenPackageDirection(packagePrice));
                            NrTSingleton<EventDirectionQueueManager>.Instance.Add_Field_Territory_WaitEvent(new GetItemPackageDirection(lstItemKind, lstItemNum));
                        }
                        else
                        {
                            // Popup choice follows the number of kinds gained: exactly one uses
                            // the single-item popup, two to four the short popup, and five or more
                            // the package dialog. Each dialog is first searched with FindUIForm
                            // and fetched with GetUIForm when not found.
                            if (lstItemKind.Count == 1)
                            {
                                GetItemOnly1PopupDlg getItemOnlyOne1popupDlg = UIFormManager.Instance.FindUIForm<GetItemOnly1PopupDlg>("GetItemOnly1PopupDlg");
                                if (getItemOnlyOne1popupDlg == null)
                                {
                                    getItemOnlyOne1popupDlg = UIFormManager.Instance.GetUIForm<GetItemOnly1PopupDlg>("GetItemOnly1PopupDlg");
                                }

                                if (null != getItemOnlyOne1popupDlg)
                                {
                                    getItemOnlyOne1popupDlg.SetItemOnlyOneInfo(lstItemKind[0], lstItemNum[0], "UI_INVENTORY_ITEM_OBTAIN_POPUP_TITLE");
                                    getItemOnlyOne1popupDlg.Open();
                                }

                            }
                            else if (lstItemKind.Count > 1 && lstItemKind.Count < 5)
                            {                                    
                                GetItemShortPopupDlg getItemShortPopupDlg = UIFormManager.Instance.FindUIForm<GetItemShortPopupDlg>("GetItemShortPopupDlg");
                                if (getItemShortPopupDlg == null)
                                {
                                    getItemShortPopupDlg = UIFormManager.Instance.GetUIForm<GetItemShortPopupDlg>("GetItemShortPopupDlg");
                                }

                                if (null != getItemShortPopupDlg)
                                {
                                    for (int i = 0; i < lstItemKind.Count; ++i)
                                    {
                                        getItemShortPopupDlg.AddItem(lstItemKind[i], lstItemNum[i]);
                                    }
                                    getItemShortPopupDlg.Open();
                                    getItemShortPopupDlg.SetTitle(NTextManager.Instance.GetText("UI_INVENTORY_ITEM_OBTAIN_POPUP_TITLE"));
                                    // The firework effect plays only when the reply sets
                                    // UseEffect.
                                    if (ack.UseEffect == true)
                                    {
                                        getItemShortPopupDlg.AcquireInstanceFireWorksEffect();
                                    }
                                }
                            }
                            else
                            {                                   
                                GetItemPackageDlg getItemPackageDlg = UIFormManager.Instance.FindUIForm<GetItemPackageDlg>("GetItemPackageDlg");
                                if (getItemPackageDlg == null)
                                {
                                    getItemPackageDlg = UIFormManager.Instance.GetUIForm<GetItemPackageDlg>("GetItemPopupDlg");
                                }

                                if (null != getItemPackageDlg)
                                {
                                    for (int i = 0; i < lstItemKind.Count; ++i)
                                    {
                                        getItemPackageDlg.AddItem(lstItemKind[i], lstItemNum[i], true);
                                    }
                                    getItemPackageDlg.Open();
                                    getItemPackageDlg.SetTitle(NTextManager.Instance.GetText("UI_INVENTORY_ITEM_OBTAIN_POPUP_TITLE"));
                                    if (ack.UseEffect == true)
                                    {
                                        getItemPackageDlg.AcquireInstanceFireWorksEffect();
                                    }
                                }
                            }
                        }                            
                    }

                    // The use notice and the resource gain alarms are built only when item info
                    // exists and its NoticePopupDisplay flag is false.
                    if(null != info && false == info.NoticePopupDisplay)
                    {
                        PopUpAlarmDlg useNoticeAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                        if (ack.UseItem.ItemKind > 0)
                        {
                            string strMessage = string.Empty;
                            // VIP and most other items report the used count, while buff items
                            // always report 1. Items with Value1 of 14 and the treasure-use item
                            // leave the message empty, so no notice is set.
                            switch ((DEFINE.GameDefine.eITEM_TYPE)info.Type)
                            {
                                case DEFINE.GameDefine.eITEM_TYPE.ITEM_KIND_VIP:
                                    strMessage = string.Format(NTextManager.Instance.GetText("UI_ITEM_USE_SUCCESS_MESSAGE"), NTextManager.Instance.GetText(info.Name), ack.UseItem.ItemNum);
                                    break;
                                case DEFINE.GameDefine.eITEM_TYPE.ITEM_KIND_BUFF:
                                    strMessage = string.Format(NTextManager.Instance.GetText("UI_ITEM_USE_SUCCESS_MESSAGE"), NTextManager.Instance.GetText(info.Name), 1); //어차피 버프 아이템은 한개씩만 사용가능.
                                    break;
                                default:
                                    {
                                        if(null != info && 14 == info.Value1)
                                        {
                                            break;
                                        }
                                        if (info.Kind == ConstInfo.TreasureUseItemKind)     // 보물열기 사용 안내(스태미너 회복)는 팝업 띄우지 않음
                                            break;
                                        strMessage = string.Format(NTextManager.Instance.GetText("UI_ITEM_USE_SUCCESS_MESSAGE"), NTextManager.Instance.GetText(info.Name), ack.UseItem.ItemNum);
                                    }
                                    break;
                            }

                            // An item without its own icon atlas falls back to Atlas_Item_new.
                            if (!string.IsNullOrEmpty(strMessage))
                            {
                                if (info.IconAtlas == string.Empty)
                                {
                                    useNoticeAlarm.Set(strMessage, info.Icon, UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Item_new");
                                }
                                else
                                {
                                    useNoticeAlarm.Set(strMessage, info.Icon, UICom_AlarmInfo.ALARM_TYPE.NONE, info.IconAtlas);
                                }
                            }

                            // An open buff detail dialog is refreshed so it reflects any buff just
                            // applied.
                            if (null != UIFormManager.Instance.FindUIForm<BuffDetailDlg>("BuffDetailDlg"))
                            {
                                var tmpDlg = UIFormManager.Instance.GetUIForm<BuffDetailDlg>("BuffDetailDlg");
                                tmpDlg.Refresh();
                            }
                        }

						// Each gain is the server total minus the total still held in User, so
						// these lines must run before the assets are overwritten below. For
						// example, 1,500 food reported against 1,000 held gives addFood 500.
						long addFood = ack.CurAsset.Food - NrTSingleton<User>.Instance.Food;
						long addOil = ack.CurAsset.Oil - NrTSingleton<User>.Instance.Oil;
						long addIron= ack.CurAsset.Iron- NrTSingleton<User>.Instance.Iron;
						long addSilver = ack.CurAsset.Silver - NrTSingleton<User>.Instance.Silver;
						long addGold = ack.CurAsset.Gold - NrTSingleton<User>.Instance.Gold;

						// Only the first positive gain, checked in the order food, iron, oil,
						// silver, gold, is announced. Its text is set on the same alarm dialog
						// used for the use notice.
						if(addFood > 0)
						{
							Datas.ItemInfoData addItemInfo = Datas.ItemInfo.Find((int)DEFINE.Const.FOOD);
							useNoticeAlarm.Set(string.Format(NTextManager.Instance.GetText ("UI_ITEM_RESOURCE_USE_SUCCESS_MESSAGE"),NTextManager.Instance.GetText(addItemInfo.Name), PublicUIMethod.ThousandSeparateString(addFood)), 
								"icon_resource_bread", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
						} else if(addIron > 0) {
							Datas.ItemInfoData addItemInfo = Datas.ItemInfo.Find((int)DEFINE.Const.IRON);
							useNoticeAlarm.Set(string.Format(NTextManager.Instance.GetText ("UI_ITEM_RESOURCE_USE_SUCCESS_MESSAGE"),NTextManager.Instance.GetText(addItemInfo.Name), PublicUIMethod.ThousandSeparateString(addIron)), 
								"icon_resource_iron", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
						}else if(addOil > 0){
							Datas.ItemInfoData addItemInfo = Datas.ItemInfo.Find((int)DEFINE.Const.OIL);
							useNoticeAlarm.Set (string.Format(NTextManager.Instance.GetText ("UI_ITEM_RESOURCE_USE_SUCCESS_MESSAGE"),NTextManager.Instance.GetText(addItemInfo.Name), PublicUIMethod.ThousandSeparateString(addOil)), 
								"icon_resource_wood", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
						}else if(addSilver > 0){
							Datas.ItemInfoData addItemInfo = Datas.ItemInfo.Find((int)DEFINE.Const.SILVER);
							useNoticeAlarm.Set(string.Format(NTextManager.Instance.GetText ("UI_ITEM_RESOURCE_USE_SUCCESS_MESSAGE"),NTextManager.Instance.GetText(addItemInfo.Name), PublicUIMethod.ThousandSeparateString(addSilver)), 
								"icon_resource_silver", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
						} else if (addGold > 0)
						{
							Datas.ItemInfoData addItemInfo = Datas.ItemInfo.Find((int)DEFINE.Const.GOLD);
							useNoticeAlarm.Set(string.Format(NTextManager.Instance.GetText("UI_ITEM_RESOURCE_USE_SUCCESS_MESSAGE"), NTextManager.Instance.GetText(addItemInfo.Name), PublicUIMethod.ThousandSeparateString(addGold)),
								"item_Gold_base", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
						}
					}

                    // Server totals overwrite the local assets on every success, whether or not
                    // any alarm was shown; Gold is narrowed to int when stored.
                    NrTSingleton<User>.Instance.Food = ack.CurAsset.Food;
                    NrTSingleton<User>.Instance.Oil = ack.CurAsset.Oil;
                    NrTSingleton<User>.Instance.Iron = ack.CurAsset.Iron;
                    NrTSingleton<User>.Instance.Silver = ack.CurAsset.Silver;
                    NrTSingleton<User>.Instance.Gold = (int)ack.CurAsset.Gold;

                    if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
                    {
                        var mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg");
                        if (mainItemDlg != null)
                        {
                            if (mainItemDlg.Visible)
                            {
                                // The item dialog is refreshed for the used kind, or for kind 0
                                // when UseItem is absent.
                                mainItemDlg.UpdateItemData(ack.UseItem != null ? ack.UseItem.ItemKind : 0);
                            }
                        }
                    }

					MainTopDlg dlg_main = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg");

					if (null != dlg_main) {
						dlg_main.UpdateData();
					}

                    //PurchaseResourceDlg
                    if(null != UIFormManager.Instance.FindUIForm<PurchaseResourceDlg>("PurchaseResourceDlg"))
                    {
                        var purchaseResourceDlg = UIFormManager.Instance.GetUIForm<PurchaseResourceDlg>("PurchaseResourceDlg");
                        if(purchaseResourceDlg != null)
                        {
                            if (purchaseResourceDlg.isActiveAndEnabled == true)
                            {
                                // A kind that is still held, or one listed in ShopResourceInfo,
                                // only refreshes the grid. A kind that is used up and not a shop
                                // resource rebuilds the whole dialog. For example, using the last
                                // unit of a kind not in the shop table gives bHaveResource false
                                // and bUpdateAll true.
                                int itemKind = ack.UseItem.ItemKind;
                                Item item = NrTSingleton<Inventory>.Instance.GetItem(itemKind);
                                bool bHaveResource = !(item == null) && item.num > 0;
                                bool bUpdateAll = !bHaveResource && ShopResourceInfo.Find(itemKind) == null;
                                if (bUpdateAll)
                                {
                                    purchaseResourceDlg.UpdateData();
                                }
                                else
                                {
                                    purchaseResourceDlg.UpdateGridData();
                                }
                            }
                        }
                    }

                    // Every success ends with a global UI refresh and clears the tutorial's
                    // wait-for-package step.
                    UIFormManager.Instance.Refresh(true);
                    NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.WAIT_FOR_PACKAGE, string.Empty, string.Empty);
                    
                    //새로운 패키지박스 아이템 사용시 완료처리.
                    if(ack.UseItem != null)
                    {
                        // Using an item that the item table marks as a package also completes the
                        // PACKAGE_OPEN_COMPLETE checkpoint.
                        ItemInfoData checkItemInfo = ItemInfo.Find(ack.UseItem.ItemKind);
                        if(null != checkItemInfo && checkItemInfo.IsPackageItem() == true)
                        {
                            NrTSingleton<TutorialManager>.Instance.Complete((int)eTutorialCheckPoint.PACKAGE_OPEN_COMPLETE);
                        }
                    }

                }
                else if (ack.Result == -10)
                {
                    // Result -10 shows the notice box with text key
                    // ERROR_LORD_STAMINA_IS_ALREADY_FULL; no state is changed.
                    MessageBoxDlg staminaFullBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
                    staminaFullBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_LORD_STAMINA_IS_ALREADY_FULL"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                }
                else if(ack.Result == -11)
                {
                    // Result -11 shows the notice box with text key ERROR_LORD_LEVEL_MAXIMUM; no
                    // state is changed.
                    MessageBoxDlg lordLevelMaxBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
                    lordLevelMaxBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_LORD_LEVEL_MAXIMUM"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
                }
                else if (ack.Result == (ushort)ErrorCodeData.DEFINE.LIMIT_RESOURCE)
                {
                    // 자원초과 알림창.
                    MessageBoxDlg.Open_ResourceCapacityLimit();
                }
                else
                {
                    // Any other failure code is routed to the shared error handler.
                    ErrorNetworkHandler.OnError(ack.Result);
                }
            }
            finally
            {
                packetPool.Dispose();
            }
        }

		/// <summary>
		/// Handles the join reply. It resets the relogin process, shows a one-button message for
		/// failure codes, and on success forwards the game token to the login worker.
		/// </summary>
		public static void GS_JOIN_ACK(ByteBuffer bytebuff)
		{
			PacketPool<GS_JOIN_ACK> packetPool = new PacketPool<GS_JOIN_ACK>();
			try
			{	
				var packet = PROTOCOL.FLATBUFFERS.GS_JOIN_ACK.GetRootAsGS_JOIN_ACK(bytebuff, packetPool.NewPacket());

				// The reset happens before Result is checked, so it also runs on failure.
				NrTSingleton<LoginStageWorker>.Instance.ResetReloginProcess();

				if (packet.Result != 0) {
					// Codes 6289, 9995, 9996, 9993 and 9991 each get their own text, with the code
					// appended. On confirm, 6289 exits the game and the other listed codes log
					// out. Any other code opens the link from text key
					// UI_BUTTON_CLIENT_PATCH_GOOGLE_LINK.
					ImportantMessageBoxDlg.Builder builder = new ImportantMessageBoxDlg.Builder().SetOneBtton();
					if(packet.Result == 6289)
					{
						builder.SetButtonCB((r) => {
							PublicMethod.GameExit();
						});
						builder.SetText("계정 접속 오류", string.Format("해당 서버에 존제하지 않는 아이디 입니다.\n{0}", packet.Result));
					}
					else if(packet.Result == 9995)
					{
						builder.SetButtonCB((r) => {
							PublicMethod.LogoutGame();
						});
						builder.SetText("계정 접속 오류", string.Format("비밀번호가 일치하지 않습니다.\n{0}", packet.Result));
					}
					else if(packet.Result == 9996)
					{
						builder.SetButtonCB((r) => {
							PublicMethod.LogoutGame();
						});
						builder.SetText("계정 접속 오류", string.Format("비밀번호를 입력하세요.\n{0}", packet.Result));
					}
					else if(packet.Result == 9993)
					{
						builder.SetButtonCB((r) => {
							PublicMethod.LogoutGame();
						});
						builder.SetText("개발 로그인 실패", string.Format("인증 오류가 발생했습니다.\n 재로그인 해주세요.{0}", packet.Result));
					}

					else if(packet.Result == 9991)
					{
						builder.SetButtonCB((r) => {
							PublicMethod.LogoutGame();
						});
						builder.SetText("계정 접속 오류", string.Format("아이디를 입력하세요.\n{0}", packet.Result));
					}						
					else
					{
						builder.SetButtonCB((r) => {
							GWPlugin.SetBrowserUrl(NTextManager.GetLText("UI_BUTTON_CLIENT_PATCH_GOOGLE_LINK"));
						});
						builder.SetText("개발 로그인 실패", string.Format("서버와 클라이언트 버전을 확인해주세요..\n{0}", packet.Result));
					}
					ImportantMessageBoxDlg.Show(builder.Build());
					return;
				}
				
				// The token bytes are turned into a string. A null or empty token is treated as an
				// authentication failure: the player is logged out on confirm instead of the login
				// being sent.
				var serverToken = TKString.BytesString(packet.GetGameTokenBytes());
				
				if(false == System.String.IsNullOrEmpty(serverToken))
					NrTSingleton<LoginStageWorker>.Instance.SendGameServerLogin(serverToken);
				else
				{
					ImportantMessageBoxDlg.Builder builder = new ImportantMessageBoxDlg.Builder().SetOneBtton();
					{
						builder.SetButtonCB((r) => {
							PublicMethod.LogoutGame();
						});
						builder.SetText("개발 로그인 실패", string.Format("인증 오류가 발생했습니다.\n 재로그인 해주세요.{0}", packet.Result));
					}
					ImportantMessageBoxDlg.Show(builder.Build());
				}				
			}
			finally
			{
				packetPool.Dispose();
			}			
		}

		/// <summary>
		/// Stores legend emperor army entries from the server reply into LegendEmperorInfo.
		/// </summary>
		public static void GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK(ByteBuffer bytebuff)
		{
			PacketPool<GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK> packetPool = new PacketPool<GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK>();

			try
			{
				var ack = PROTOCOL.FLATBUFFERS.GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK.GetRootAsGS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK(bytebuff, packetPool.NewPacket());

				// The loading spinner is hidden before Result is checked, so it also closes on
				// failure. A failure adds nothing and shows no message.
				PublicUIMethod.ShowLoadingSpin(false);

				if (ack.Result == (int)eERROR_CODE.SUCCESS)
				{
					for (int i = 0; i < ack.ArmyLength; ++i)
					{ 
						var data = ack.GetArmy(i);

						if (null == data)
						{
							continue;
						}

						// Entries with a non-positive EmperorKind are skipped.
						if (data.EmperorKind <= 0)
						{
							continue;
						}

						// Each entry is wrapped in a LegendEmperorArmy built from the packet data
						// and registered under its emperor kind.
						LegendEmperorInfo.Add(data.EmperorKind, new LegendEmperorArmy(data));
					}
				}
			}
			finally
			{
				packetPool.Dispose();
			}
		}
	}
}
