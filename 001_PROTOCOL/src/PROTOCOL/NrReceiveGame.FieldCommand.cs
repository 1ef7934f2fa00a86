/*
 * Applies the server's answer to a field command (a fleet, ship group or freight dispatch) to the
 * client's cached game state and open dialogs. GS_FIELD_COMMAND_ACK first passes the result code
 * to GS_FIELD_COMMAND_ACK_ERROR_MESSAGE, which shows a popup or defers to ErrorNetworkHandler and
 * returns true for every nonzero result, ending the handling there. On success it moves guild
 * depot resources, records ship, squadron and freight assignments, registers the field work with
 * Territory, refills the map's cached path list and updates stamina and dialogs. The backdown,
 * guild object battle and monster battle handlers read their FlatBuffers packets from a pooled
 * object inside a using block, and the last two feed their embedded Data table into
 * GS_FIELD_COMMAND_ACK. All shared state lives in singletons such as User, Territory, GuildManager
 * and UIFormManager.
 */
using System.Collections.Generic;
using UnityEngine;


using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;

using ValtaNix;
using NDream;
using Datas;



using GameLogic.Field;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using UNIT_INFO = PROTOCOL.COMMON.UNIT_INFO;
using VECTOR2 = PROTOCOL.FLATBUFFERS.VECTOR2;


namespace PROTOCOL
{
partial class NrReceiveGame
{

    /// <summary>
    /// Processes one field command reply in a fixed order: error check, depot or rally handling,
    /// ship and squadron group ids, freight deduction, field work registration, per-move-type
    /// dialog updates, path caching, camera and stamina. The CommandType parameter is only handed
    /// to the error helper; every later check reads ack.CommandType instead.
    /// </summary>
    public static void GS_FIELD_COMMAND_ACK(int Result, int CommandType, GS_FIELD_COMMAND_ACK ack)
    {
        // The value argument is always 0 from here, so the generic error path always reports
        // errorValue1 as 0.
        if (GS_FIELD_COMMAND_ACK_ERROR_MESSAGE(Result, CommandType, 0))
            return;


        DEFINE.GameDefine.eFIELD_MOVE_GOTO eFIELD_MOVE_TYPE =
            (DEFINE.GameDefine.eFIELD_MOVE_GOTO)ack.MoveType;

        // This move type returns before any state changes, so no ship ids, paths or stamina from
        // this ack are applied.
        if (ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.GUILD_WAREHOUSE_EXIGENCE)
        {
            return;
        }

        // Only the guild depot store and draw move types are handled inside this branch; other
        // TRANSPORT replies fall through to the shared steps below. Because the next branch is an
        // else-if, the rally spot handling runs only when the command is not TRANSPORT.
        if (ack.CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.TRANSPORT)
        {
            if (eFIELD_MOVE_TYPE == DEFINE.GameDefine.eFIELD_MOVE_GOTO.GUILD_DEPOT_STORE ||
                eFIELD_MOVE_TYPE == DEFINE.GameDefine.eFIELD_MOVE_GOTO.GUILD_DEPOT_DRAW)
            {
                if (eFIELD_MOVE_TYPE == DEFINE.GameDefine.eFIELD_MOVE_GOTO.GUILD_DEPOT_STORE)
                {
                    // A store with no guild changes nothing in this branch, but the resource
                    // refresh below still runs.
                    if (User.Instance.GUILDID > 0)
                    {
                        // The user's totals are reduced before the depot lookups. If either lookup
                        // returns null, the handler returns at that point, which skips the depot
                        // update, the popup, the resource refresh and every later step.
                        User.Instance.Food -=  ack.Value1;
                        User.Instance.Iron -= ack.Value2;
                        User.Instance.Oil -= ack.Value3;
                        User.Instance.Silver -= ack.Value4;

                        var depotAsset = GuildManager.Instance.GetDepotAsset(ack.UserID);
                        var dayDepotAsset = GuildManager.Instance.GetDepotDayAsset(ack.UserID);

                        if(null == depotAsset)
                        {
                            return;
                        }

                        if (null == dayDepotAsset)
                        {
                            return;
                        }

                        // The depot total is the cached total plus the stored amount. For example,
                        // a depot holding 1000 food with Value1 of 200 becomes 1200. Value1 to
                        // Value4 map to food, iron, oil and silver in that order.
                        GuildManager.Instance.SetDepotAsset(ack.UserID, depotAsset.i64Food + ack.Value1,
                            depotAsset.i64Iron + ack.Value2,
                            depotAsset.i64Oil + ack.Value3,
                            depotAsset.i64Silver + ack.Value4,
                            0);

                        // The daily tally rises by the same four amounts as the total, so both
                        // stay in step for a store.
                        GuildManager.Instance.SetDepotDayAsset(ack.UserID, dayDepotAsset.i64Food + ack.Value1,
                        dayDepotAsset.i64Iron + ack.Value2,
                        dayDepotAsset.i64Oil + ack.Value3,
                        dayDepotAsset.i64Silver + ack.Value4,
                        0);


                        PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
                        alarmDlg.Set(NTextManager.Instance.GetText("UI_MESSAGE_GUILDDEPOT_STORAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }
                }
                else
                {
                    // A draw has no guild check and needs no cached daily tally. The user gains
                    // the four values, and the depot total drops only when a cached depot entry
                    // exists.
                    User.Instance.Food += ack.Value1;
                    User.Instance.Iron += ack.Value2;
                    User.Instance.Oil += ack.Value3;
                    User.Instance.Silver += ack.Value4;

                    var depotAsset = GuildManager.Instance.GetDepotAsset(ack.UserID);
                    var dayDepotAsset = GuildManager.Instance.GetDepotDayAsset(ack.UserID);
           

                    if (null != depotAsset)
                    {
                        GuildManager.Instance.SetDepotAsset(ack.UserID, depotAsset.i64Food - ack.Value1,
                            depotAsset.i64Iron - ack.Value2,
                            depotAsset.i64Oil - ack.Value3,
                            depotAsset.i64Silver - ack.Value4,
                            0);
                    }

                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
                    alarmDlg.Set(NTextManager.Instance.GetText("UI_MESSAGE_GUILDDEPOT_COLLECTION"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }

                // Refreshes the resource display after either a draw or a store with a guild, so
                // the values changed above become visible.
                PublicUIMethod.UpdateResources();
            }
        }
        else if (ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.RALLY_SPOT)
        {
            // Only when the assemble detail dialog exists does the client record the rally id
            // (Value1) and possibly announce it.
            if (null != UIFormManager.Instance.FindUIForm<AssembleDetailDlg_new>(AssembleDetailDlg_new.DLG_NAME))
            {
                AssembleDetailDlg_new ui = UIFormManager.Instance.GetUIForm<AssembleDetailDlg_new>(AssembleDetailDlg_new.DLG_NAME);

                if (ui && ui.Visible)
                {
                    ui.SetRallyID(ack.Value1);
                }

                // The chat link payload joins the rally id and target coordinates with '&'. For
                // example, Value1 55 with end (120, 80) gives "55&120&80". It is sent only when
                // the user is in a guild and the start coordinate is one of their own isles in the
                // territory field.
                if (0 != User.Instance.GUILDID && User.Instance.IsMyIsle(FieldType.Territory, ack.StartX, ack.StartY))
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendFormat("{0}&{1}&{2}", ack.Value1, ack.EndX, ack.EndY);

                    string message = string.Format(NTextManager.Instance.GetText("UI_BOOKMARK_SHARE_COORDINATE_CHAT"), ack.EndX, ack.EndY);

                    CHAT.ChatManager.Instance.SendChatToGuild(message, sb.ToString(), (int)DEFINE.FieldLinkChatType.RALLY_EXIST);
                }
            }
        }

        // Fixed-size buffer: ids past SHIP_TOTAL in the ack are dropped, and unused slots stay 0.
        long[] shipID = new long[DEFINE.Fleet.SHIP_TOTAL];
        List<float> RepairFlag = new List<float>();

        Dictionary<int, int> dicFreightCount = new Dictionary<int, int>();

        for (int i = 0; i < ack.ShipIDXLength; ++i)
        {
            if (i < DEFINE.Fleet.SHIP_TOTAL)
                shipID[i] = ack.GetShipIDX(i);
        }
        // The whole padded array, zero slots included, is passed as the group's ship list.
        User.Instance.SetShipGroupID(shipID, ack.ShipGroupIDX);

        for (int i = 0; i < shipID.Length; ++i)
        {           
            float integrity = 0f;

            // Every slot is looked up, including empty ones, and only ships found by the lookup
            // add an entry, so the list can be shorter than the array.
            Ship pShipInfo = User.Instance.GetSearchShipInfo(shipID[i]);
            if (pShipInfo != null)
            {
                // Integrity is current over maximum durability as a float. For example, 300 of 400
                // gives 0.75.
                integrity = pShipInfo.ShipDuability / (float)pShipInfo.GetMaxDurability();
                RepairFlag.Add(integrity);
            }           
        }

        // Same truncation and zero padding as the ship array, bounded by SQUADRON_MAX.
        long[] SquadronID = new long[DEFINE.Fleet.SQUADRON_MAX];

        for (int i = 0; i < ack.SquadronIDXLength; ++i)
        {
            if (i < DEFINE.Fleet.SQUADRON_MAX)
                SquadronID[i] = ack.GetSquadronIDX(i);
        }

        // Squadrons are tied to the same ShipGroupIDX as the ships.
        User.Instance.SetSquadronGroupID(SquadronID, ack.ShipGroupIDX);

        // Sums CurLodage per FreightKind across the ack, so duplicate kinds add up. For example,
        // two entries of one kind carrying 10 and 5 give 15. The totals feed the pre-departure
        // record below.
        for (int i = 0; i < ack.ArmyFreightLength; ++i)
        {
            ARMY Freight = ack.GetArmyFreight(i);

            if (null == Freight)
                continue;

            if(dicFreightCount.ContainsKey(Freight.FreightKind))
            {
                dicFreightCount[Freight.FreightKind] += Freight.CurLodage;
            }
            else
            {
                dicFreightCount.Add(Freight.FreightKind, Freight.CurLodage);    
            }

            // Updates User's freight list; the field work registration below reads that list, so
            // this must happen first.
            User.Instance.SetArmyFreightInfo(Freight);

            // The departure side decides where the loaded units are taken from; any other side
            // only records the freight.
            switch ((DEFINE.GameDefine.eDEPARTURE_SIDE)ack.DepartureSide)
            {
                case DEFINE.GameDefine.eDEPARTURE_SIDE.TERRITORY:
                    UNIT_INFO pUnitInfo = Territory.Instance.GetUnitData(Freight.FreightKind);
                    if(null != pUnitInfo)
                    {
                        // The remaining territory count is clamped at zero. For example, 8 held
                        // with 10 loaded leaves 0.
                        int nUnitCount = pUnitInfo.i32Cnt - Freight.CurLodage;
                        if(nUnitCount <= 0)
                        {
                            nUnitCount = 0;
                        }

                        // Vehicle animation is stopped before the count changes and the territory
                        // vehicles are rebuilt for that kind.
                        TerritoryController.Instance.StopVehicleAnimation();
                        Territory.Instance.UpdateUnitInfo(Freight.FreightKind, nUnitCount);
                        Territory.Instance.UpdateTerritoryVehicle(Freight.FreightKind);
                    }
                    break;
                case DEFINE.GameDefine.eDEPARTURE_SIDE.CARRIER:
                    Carrier pCarrierInfo = User.Instance.GetCarrierInfo(User.Instance.CARRIERID);
                    if (null != pCarrierInfo)
                    {
                        // The carrier count is read from slot 0 and reduced without clamping. For
                        // example, 4 held with 6 loaded is stored as -2.
                        int nUnitCount = pCarrierInfo.GetFreightCount(0, Freight.FreightKind);

                        nUnitCount -= Freight.CurLodage;

                        pCarrierInfo.SetCarrierFreightInfo(Freight.FreightType, Freight.FreightKind, nUnitCount, Freight.MaxLodage);
                    }
                    break;
            }
        }

        // A group id of 0 or less means no field work is registered and no pre-departure info is
        // stored. Field work receives the padded id arrays and the freight list built above.
        if (ack.ShipGroupIDX > 0)
        {
            Territory.Instance.AddFieldWork(ack.ShipGroupIDX, shipID, SquadronID, ack.CommandType, ack.MoveType,
            0, ack.StartX, ack.StartY, ack.EndX, ack.EndY, ack.StartTime, ack.ArriveTime, ack.Value1, ack.Value2, ack.Value3, ack.Value4, ack.UserID, ack.AutoRepair, User.Instance.GetArmyFreightList());

            // This check relies on enum order: every move type after NONE up to and including
            // REINFORCE_RESOURCE_ATTACK records pre-departure info and refreshes the carrier and
            // isle headups.
            if (ack.MoveType > (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.NONE
                && ack.MoveType <= (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.REINFORCE_RESOURCE_ATTACK
                )
            {
                User.Instance.m_UserPreDeparture.SetPreDepartureInfo((DEFINE.GameDefine.eFIELD_MOVE_GOTO)ack.MoveType, (DEFINE.GameDefine.eFIELD_COMMAND_TYPE)ack.CommandType, shipID, SquadronID, dicFreightCount);

                MainFieldSelectDlg dlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();

                if (null != dlg)
                {
                    MainFieldSelector_Carrier carrierInfo = dlg.GetFieldSelector<MainFieldSelector_Carrier>((int)DEFINE.GameDefine.eSELECT_MENU.MyCarrier);

                    if(null != carrierInfo)
                    {
                        carrierInfo.CarrierHeadupUpdate(true);
                    }

                    MainFieldSelector_Isle isleInfo = dlg.GetFieldSelector<MainFieldSelector_Isle>((int)DEFINE.GameDefine.eSELECT_MENU.IsleInfo);

                    if(null != isleInfo)
                    {
                        isleInfo.IsleHeadupUpdate(true);
                    }
                }
            }
        }

        // Returning to base removes the ships' territory objects, except for guild warehouse and
        // depot moves. Only nonzero slots are released.
        if (ack.CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.RETURN_TO_BASE &&
            ack.MoveType != (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.GUILD_WAREHOUSE &&
            ack.MoveType != (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.GUILD_DEPOT_STORE &&
            ack.MoveType != (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.GUILD_DEPOT_DRAW)
        {
            for (int i = 0; i < DEFINE.Fleet.SHIP_TOTAL; ++i)
                if (shipID[i] > 0)
                    TerritoryController.Instance.ReleaseToPoolTerritoryObject(shipID[i]);
        }
        // Pickup and unloading both request a fresh warehouse item list. Pickup also requests the
        // group's trade data with Value1 narrowed to int.
        if (ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.PICKUP_AIRCRAFT ||
            ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.UNLODADING)
        {
            FlatBuffers.NFlatBufferBuilder.SendBytes<FLATBUFFERS.GS_WAREHOUSE_ITEM_GET_REQ>(
                      PROTOCOL.GAME.ID.ePACKET_ID.GS_WAREHOUSE_ITEM_GET_REQ,
                      PROTOCOL.GAME.ID.ePACKET_ID.GS_WAREHOUSE_ITEM_GET_ACK,
                      () =>
                      {

                          return FLATBUFFERS.GS_WAREHOUSE_ITEM_GET_REQ.CreateGS_WAREHOUSE_ITEM_GET_REQ( FlatBuffers.NFlatBufferBuilder.FBB , 0);
                      }
                  , false);

          

            if (ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.PICKUP_AIRCRAFT)
            {
                FlatBuffers.NFlatBufferBuilder.SendBytes<FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ>(
                      PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIPGROUP_TRADE_GET_REQ,
                      PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIPGROUP_TRADE_GET_ACK,
                      () =>
                      {

                          return FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ.CreateGS_SHIPGROUP_TRADE_GET_REQ( FlatBuffers.NFlatBufferBuilder.FBB, (int)ack.Value1, ack.ShipGroupIDX, (sbyte)DEFINE.GameDefine.eSHIP_TRADE_TYPE.GET_ONLY);
                      }
                  , true);
            }


            if (ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.UNLODADING)
            {
                // Unloading while on the territory stage forces a move to the field stage at the
                // user's field position, with the field Y used as the world Z axis.
                if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
                {
                    short nX = User.Instance.Field_Pos_X(User.Instance.Field_Type);
                    short nY = User.Instance.Field_Pos_Y(User.Instance.Field_Type);
                    User.Instance.ForceMoveFieldStage(new Vector3(nX, 0.0f, nY));
                }

            }

        }

        // The trade dialogs close only when the lobby's selected city matches the trade port at
        // the fleet's start coordinate. If the field map is missing, the port id stays 0 for the
        // comparison.
        if (ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.TRANSPORT)
        {
            TradeCityLobbyDlg tradeCityLobbyDlg = UIFormManager.Instance.FindUIForm<TradeCityLobbyDlg>(TradeCityLobbyDlg.DLG_NAME);
            if (null != tradeCityLobbyDlg)
            {
                int nTradePortID = 0;
                if (null != FieldMapManager.Get(User.Instance.Field_Type))
                    nTradePortID = FieldMapManager.Get(User.Instance.Field_Type).fMap.GetTradePortID(new Vector3(ack.StartX, 0.0f, ack.StartY));

                if (tradeCityLobbyDlg.selectCityKind == nTradePortID)
                {
                    UIFormManager.Instance.CloseUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg");
                    UIFormManager.Instance.CloseUIForm<TradeCityLobbyDlg>(TradeCityLobbyDlg.DLG_NAME);
                    UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>(MainFieldSelectDlg.NAME);
                }
            }
        }

        // Closes the field select dialog only when it is visible and the command brings resources
        // from an island to the carrier.
        if (ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.SUPPLY_CARRIER_RESOURCE &&
            ack.CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.BRING_RESOURCEISLAND)
        {
            MainFieldSelectDlg dlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();

            if (null != dlg && dlg.Visible)
            {
                UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>(MainFieldSelectDlg.NAME);
            }
        }

        if (ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.GUILD_COOPERTION &&
          ack.CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.GUILD_COOPERATION)
        {
            // Rebuilds the cooperation grid so it reflects the dispatch just accepted.
            GuildCooperationDlg dlg = UIFormManager.Instance.FindUIForm<GuildCooperationDlg>(GuildCooperationDlg.DLG_NAME);

            if(dlg != null)
            {
                dlg.ResetGrid();
            }
        }

        // Everything after this point needs the territory field map. Without it the handler logs
        // and returns, which also skips the stamina and sack update below.
        FieldType FIELD_TYPE = FieldType.Territory;

        if (FieldMapManager.Get(FIELD_TYPE) == null)
        {
            WDebug.FLogError("GS_FIELD_COMMAND_ACK");
            return;
        }

        FieldMapMono pFieldMap = FieldMapManager.Get(FIELD_TYPE);
        // The map's cached list is cleared and refilled in place, so any holder of this reference
        // sees the new path points in ack order.
        List<Vector2> paths = pFieldMap.GetCleanCachedPaths();

        paths.Clear();
        for (int i = 0; i < ack.PathsLength; ++i)
        {
            VECTOR2 path = ack.GetPaths(i);
            paths.Add(new Vector2(path.XPos, path.YPos));
        }

        // A normal attack releases the territory objects for every ship id in the ack, not only
        // the first SHIP_TOTAL.
        if (ack.CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.BATTLE &&
            ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.NORMAL_ATTACK)
        {
            for (int i = 0; i < ack.ShipIDXLength; ++i)
                TerritoryController.Instance.ReleaseToPoolTerritoryObject(ack.GetShipIDX(i));
        }

        // Without the top dialog the handler stops here, so camera, tutorial, stamina and the
        // dialog refreshes below are skipped.
        MainTopDlg topDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>(MainTopDlg.DLG_NAME);

        if (null == topDlg)
        {
            return;
        }
        // Hides the field work state UI and clears the camera's fleet command target.
        Territory.Instance.FieldWorkStateShowUI(false);
        GameCameraController.Instance.SetFieldFleetCommand(null);

        if (ack.CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.TRADE_SUPPLY)
        {
            if (ack.MoveType == (int) DEFINE.GameDefine.eFIELD_MOVE_GOTO.PICKUP_AIRCRAFT )
            {
              // A completed pickup for a trade supply triggers the tutorial step for this
              // condition.
              NrTSingleton<TutorialManager>.Instance.OnNewTutorial( (int)DEFINE.BALLOON_TIP_CONDITION.FIRST_TRACKING_END) ;
            }
           
        }

        //////////////////////////////////////////////////////////////////////////////////
        // 성좌 이동 및 명령의 경우
        if (ack.CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.FLEET_FORMATION &&
            ack.UserID == User.Instance.UID
            )
        {
            // Reads the same territory map again; the earlier null check already returned if it
            // was missing.
            pFieldMap = FieldMapManager.Get(FieldType.Territory);

            if (null != pFieldMap)
            {
                FleetCommand pCarrierGroup = pFieldMap.GetFleetCommand(ack.ShipGroupIDX);

                if (null != pCarrierGroup)
                {
                    //성좌 이동의 경우 명령 리턴까지 계속 추적
                    if (ack.MoveType != (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.ARRIVE_FORMATION &&
                       ack.MoveType != (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.RETURN_FORMATION)
                    {
                        // Points the camera at the group's current animated position, except when
                        // the move is arriving at or returning to the formation.
                        pCarrierGroup.SetCarrierGroupMoveCamera(pCarrierGroup.carrierGroupMoveAniController.gameObject.transform.position);
                    }
                }
            }
        }

        if (ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.CREATE_ISLAND ||
                ack.MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.RELEASE_ISLAND)
        {
            // Refreshes the headup icon of the field object at the start coordinate, if one exists
            // there.
            FieldObject pFieldObject = FieldMapManager.Get(FIELD_TYPE).fManager.GetFieldObject(ack.StartX, ack.StartY);
            if (null  != pFieldObject )
            {
                pFieldObject.UpdataIsleHeadupIcon(true, ack.StartX, ack.StartY);
            }
        }

        // 스테미나
        NrTSingleton<User>.Instance.LORD.SetStamina(ack.Stamina);
        // This stores an absolute value from the ack. In GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK
        // the stamina is decremented only when Result is 0 and then overwritten here.
        NrTSingleton<User>.Instance.LORD.SetSack(ack.Sack);

        // Each dialog below is refreshed only if it is already open, after stamina and sack have
        // been set.
        if (null != UIFormManager.Instance.FindUIForm<MainTopDlg>(MainTopDlg.DLG_NAME))
        {
            MainTopDlg mtDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>(MainTopDlg.DLG_NAME);
            if (null != mtDlg)
                mtDlg.UpdateLordStamina();
        }

        if (null != UIFormManager.Instance.FindUIForm<LordInfoDlg>(LordInfoDlg.DLG_NAME))
        {
            LordInfoDlg lDlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>(LordInfoDlg.DLG_NAME);
            if (null != lDlg)
                lDlg.Refresh();
        }

        if (null != UIFormManager.Instance.FindUIForm<PurchaseStaminaDlg>(PurchaseStaminaDlg.DLG_NAME))
        {
            PurchaseStaminaDlg pDlg = UIFormManager.Instance.GetUIForm<PurchaseStaminaDlg>(PurchaseStaminaDlg.DLG_NAME);
            // The stamina purchase dialog is refreshed only while it is active and enabled.
            if (null != pDlg && pDlg.isActiveAndEnabled)
                pDlg.UpdateData();
        }

        // The return port dialog is fetched under the "MessageBoxDlg" form name. It closes only
        // when it belongs to the group in this ack.
        ReturnPortDlg pReturnPortDlg = UIFormManager.Instance.GetUIForm<ReturnPortDlg>("MessageBoxDlg");

        if(null != pReturnPortDlg)
        {
            if(pReturnPortDlg.ShipGroupID == ack.ShipGroupIDX)
            {
                pReturnPortDlg.Close();
            }
        }
    }

    /// <summary>
    /// Returns true when Result was handled as an error, so the caller stops. Specific codes are
    /// checked before the generic nonzero fallback, and only that fallback uses value. It returns
    /// false only when Result is 0 and matches none of the listed codes.
    /// </summary>
    public static bool GS_FIELD_COMMAND_ACK_ERROR_MESSAGE(int Result, int CommandType, long value)
    {
        if (Result == ErrorDefine.LACK_STAMINA)
        {
            MessageBoxDlg.Open_LackStamina();

            return true;
        }
        else if(Result == ErrorDefine.ERROR_TRADE_CITY_SHORTAGE_LEVEL)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_TRADE_CITY_SHORTAGE_LEVEL"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

            return true;
        }
        else if(Result == ErrorDefine.SAILING_REQUEST)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_REQUEST"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

            return true;
        }
        else if ( Result == ErrorDefine.NPC_ENOUGH_TICKET)
        {
            // For this code, CommandType is read as a ticket level. The popup appears only when
            // both the level and its item are found, but the method returns true either way.
            AiTicketInfoData aiData = AiTicketInfo.FindByLevel(CommandType);

            if(null != aiData)
            {
                ItemInfoData itemInfoData = ItemInfo.Find(aiData.ItemKind);
                if (null != itemInfoData)
                {
                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
                    alarmDlg.Set(string.Format( NTextManager.Instance.GetText("UI_NPC_MESSAGE_ENOUGHTICKET"), NTextManager.Instance.GetText(itemInfoData.Name)), itemInfoData.Icon , UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
            }
            
            return true;
        }
        else if(Result == ErrorDefine.RICH_ISLAND_ENTER_ENOUGHTICKET)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("RESOURCE_RICH_ISLAND_NENOUGHTICKET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return true;

        }
        else if(Result == ErrorDefine.RAID_ENTER_ENOUGHTICKET)
        {
            // For this code, CommandType is read as an item kind. A missing item means no popup,
            // but the method still returns true.
            ItemInfoData itemInfoData = ItemInfo.Find(CommandType);
            if (null != itemInfoData)
            {
                PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
                alarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_EVENT_MONSTER_MESSAGE_ENOUGHTICKET"), NTextManager.Instance.GetText(itemInfoData.Name)), itemInfoData.Icon, UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
            
            return true;
        }
        else if( Result == ErrorDefine.ERROR_GUILD_DEPOT_RESOURCE_INSUFFICIENT_FOR_PURCHASE )
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("UI_GUILD_DEPOT_ENOUGH_TODAY_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return true;
        }
        else if (Result == ErrorDefine.ERROR_GUILD_DEPOT_RESOURCE_INSUFFICIENT)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("UI_GUILD_DEPOT_ENOUGH_TOTAL_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return true;
        }
        else if( Result == ErrorDefine.NOT_SHARE_TRADE_INFO_BEFORE_GUILD)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_SHARE_TRADE_INFO_BEFORE_GUILD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return true;
        }
        else if(Result == ErrorDefine.SAILING_ALREADY_REINFORCEMENT)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_ALREADY_REINFORCEMENT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return true;
        }
        else if(Result == ErrorDefine.ERROR_EVENT_CARRIER_MAX)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_EVENT_CARRIER_MAX"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return true;
        }
        else if(Result == ErrorDefine.SAILING_ALREADY_RESOURCE_ISLAND)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_ALREADY_RESOURCE_ISLAND"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return true;
        }
        else if (Result == ErrorDefine.ERROR_SQUADRON_NO_AIRCRAFT)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_SQUADRON_NO_AIRCRAFT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return true;
        }
        else if (Result == ErrorDefine.ERROR_SAILING_FLEET_EXISTS_TO_TARGET)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_TARGET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return true;
        }
        else if(Result == ErrorDefine.ERROR_SAILING_FLEET_LIMIT_MESSAGE_MAX)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_LIMIT_MESSAGE_MAX"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return true;
        }
        else if( Result == ErrorDefine.ERROR_ORGANIZATION_MISMATCH)
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_ORGANIZATION_MISMATCH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return true;
        }
        else if ( (Result >= ErrorDefine.CARRIER_CAPACITY_LIMIT_FOOD && Result <= ErrorDefine.CARRIER_CAPACITY_LIMIT_HAVEN))
        {

            // This range check assumes the carrier capacity error codes are contiguous from FOOD
            // to HAVEN, and it shows one shared capacity message for all of them.
            MessageBoxDlg.Open_ResourceCapacityLimit();
            return true;

        }
        else if (Result != 0)
        {
            // The parameter object is a shared static, so it is cleared before errorValue1 is set;
            // otherwise values from an earlier error would carry over.
            ErrorNetworkHandler.DEFAULTPARAM.Clear();
            ErrorNetworkHandler.DEFAULTPARAM.errorValue1 = value;
            ErrorNetworkHandler.OnError(Result, ErrorNetworkHandler.DEFAULTPARAM);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Handles the reply to calling back a fleet. Success only sets the camera flag; failures go
    /// through ErrorNetworkHandler.
    /// </summary>
    static public void GS_FIELD_COMMAND_BACKDOWN_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
        // The packet comes from a pool and goes back when the using block ends, so rkReceive must
        // not be kept past it.
        using (FlatBuffers.PacketPool<GS_FIELD_COMMAND_BACKDOWN_ACK> rkPacket = new FlatBuffers.PacketPool<GS_FIELD_COMMAND_BACKDOWN_ACK>())
        {
            GS_FIELD_COMMAND_BACKDOWN_ACK rkReceive = FLATBUFFERS.GS_FIELD_COMMAND_BACKDOWN_ACK.GetRootAsGS_FIELD_COMMAND_BACKDOWN_ACK(bytebuff, rkPacket.NewPacket());

            if (rkReceive.Result != 0)
            {
                if(rkReceive.Result == ErrorDefine.ERROR_CANT_MOVE_FLEET)
                {
                    ErrorNetworkHandler.DEFAULTPARAM.Clear();
                    // For this code, the shared error parameter carries a callback that shows the
                    // fleet move popup, and OnError uses it for display.
                    ErrorNetworkHandler.DEFAULTPARAM.customFunc = () =>
                    {
                        PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
                        alarmDlg.Set(NTextManager.Instance.GetText("ERROR_CANT_MOVE_FLEET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

                    };
                    ErrorNetworkHandler.OnError(rkReceive.Result, ErrorNetworkHandler.DEFAULTPARAM);
                }
                else
                {
                    // Every other nonzero result goes through the default error handling without
                    // parameters.
                    ErrorNetworkHandler.OnError(rkReceive.Result);
                }
                return;
            }

            // Set only on success; the flag tells the field map to move the camera for the
            // carrier.
            FieldMapManager.m_bIsCarrierMoveCamera = true;
        }
    }

    /// <summary>
    /// Handles the reply to attacking a guild object, then reuses the common field command handling
    /// on the embedded Data table.
    /// </summary>
    static public void GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
        using (FlatBuffers.PacketPool<GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK> rkPacket = new FlatBuffers.PacketPool<GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK>())
        {
            GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK rkReceive = FLATBUFFERS.GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK.GetRootAsGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK(bytebuff, rkPacket.NewPacket());
            Character.Lord pLord = User.Instance.LORD;
            // Stamina is reduced only on success and only when a lord exists. The common handler
            // later stores an absolute value only if it reaches its stamina step.
            if (null != User.Instance.LORD && 0 == rkReceive.Result)
            {
                pLord.DecStamina(rkReceive.Data.Stamina);
            }

            // The fixed 9 is passed as CommandType, which only the error helper reads, as a ticket
            // level or item kind for the matching codes.
            GS_FIELD_COMMAND_ACK(rkReceive.Result, 9, rkReceive.Data);
        }
    }

    /// <summary>
    /// Handles the reply to a monster battle command. Two result codes are handled locally, and
    /// others go to the common handler.
    /// </summary>
    public static void GS_FIELD_COMMAND_BATTLEMONSTER_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
        using (FlatBuffers.PacketPool<GS_FIELD_COMMAND_BATTLEMONSTER_ACK> rkPacket = new FlatBuffers.PacketPool<GS_FIELD_COMMAND_BATTLEMONSTER_ACK>())
        {
            GS_FIELD_COMMAND_BATTLEMONSTER_ACK rkReceive = FLATBUFFERS.GS_FIELD_COMMAND_BATTLEMONSTER_ACK.GetRootAsGS_FIELD_COMMAND_BATTLEMONSTER_ACK(bytebuff, rkPacket.NewPacket());
            DEFINE.GameDefine.eFIELD_MOVE_GOTO eFIELD_MOVE_TYPE = (DEFINE.GameDefine.eFIELD_MOVE_GOTO)rkReceive.MoveType;

            if (rkReceive.Result == ErrorDefine.ERROR_MANUAL_BATTLE_MANUALLY)
            {
                PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(PopUpAlarmDlg.NAME, "UI Root", true);
                alarmDlg.Set(NTextManager.Instance.GetText("ERROR_MANUAL_BATTLE_MANUALLY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                // The manual battle error shows its own popup and does not reach the common
                // handler.
                return;
            }
            else if( rkReceive.Result == ErrorDefine.ERROR_ALREADY_TICKET_USED_RAID_MONSTER)
            {
                // This result returns quietly with no popup and no state change.
                return;
            }
            else if (rkReceive.Result == 0 || rkReceive.Result != 1)
            {
                // The condition passes every Result except 1, so a Result of 1 is ignored. Any
                // other value, including 0, reaches the common handler with a fixed CommandType of
                // 6.
                GS_FIELD_COMMAND_ACK(rkReceive.Result, 6, rkReceive.Data);
            }
        }
    }
}
}
