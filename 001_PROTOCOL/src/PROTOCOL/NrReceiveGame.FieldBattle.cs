/*
 * Handlers for field-battle, cannon and carrier forward-deploy packets from the game server, each
 * taking a FlatBuffers ByteBuffer. Every handler follows the same pattern: it creates a
 * PacketPool, reads the typed root from the buffer with a packet taken from that pool, copies the
 * packet's values into the User, Territory and Inventory singletons, refreshes the affected
 * dialogs and scene controllers, and disposes the pool in a finally block. The defender-result
 * notification ends by calling AttackOrganizationReset so that any open attack-organization dialog
 * shows the new troop state. The command acknowledgement only decodes its packet and passes the
 * result, command type and root to another GS_FIELD_COMMAND_ACK overload.
 */
using System.Collections.Generic;

namespace PROTOCOL;

internal partial class NrReceiveGame
{
    /// <summary>
    /// Applies the attacker's battle result in a fixed order: removed ships, the sink alarm,
    /// surviving ship stats, the fleet visual effect, army freight, squadrons, reward items, and
    /// finally the revenge popup reservation.
    /// </summary>
    public static void GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
        // The pool supplies the packet object that the root is read into; it is disposed in the
        // finally block, so it is released on every exit, including when a later step throws.
        FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK> loadP = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK>();
        try
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK root = PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.GetRootAsGS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK(bytebuff, loadP.NewPacket());
            // Set by any removed ship, so the sink alarm is shown once however many ships were
            // removed; with three removed IDs there is still a single message, and with none there
            // is no message.
            bool isCheckMsg = false;
            for (int idx = 0; idx < root.RemoveShipIDLength; ++idx)
            {
                // Each removed ID is moved into the user's recovery data first and then removed
                // from the territory's ships.
                NrTSingleton<User>.Instance.MoveShipInfoToRecovery(root.GetRemoveShipID(idx));
                NrTSingleton<Territory>.Instance.RemoveTerritoryShip(root.GetRemoveShipID(idx));
                isCheckMsg = true;
            }

            if (isCheckMsg)
            {
                // If the alarm form cannot be opened, the message is skipped and the rest of the
                // handler still runs.
                PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                if (dlg != null)
                {
                    string message_str = ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_SINK_FLEET");
                    dlg.Add(message_str, "Round_Alarm", "Atlas_Common", false);
                }
            }

            // Collects display data only for ships that are found locally; it is handed to the
            // fleet command's SetShipEffect after the loop.
            List<FleetCommand.ShipsInfo> shipsInfo = new List<FleetCommand.ShipsInfo>();
            // Zero means no fleet effect is applied; each ship that is found overwrites it, so the
            // group ID of the last found ship decides which fleet gets the effect.
            long groupID = 0;

            for (int idx = 0; idx < root.ShipLength; ++idx)
            {
                PROTOCOL.FLATBUFFERS.SHIP value = root.GetShip(idx);
                var shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(value.ShipID);
                // A ship ID that is not known locally is skipped entirely: its stats are not
                // updated, it is not added to the effect list and it does not change groupID.
                if (shipInfo == null)
                {
                    continue;
                }

                // Bunker units and regular ships are kept through separate update calls, both fed
                // with the packet's durability and status, with the status narrowed to a byte.
                if (shipInfo.IsBunkerUnit)
                {
                    NrTSingleton<User>.Instance.UpdateBunkerShipInfo(value.ShipID, value.ShipDuarbility, (byte)value.ShipStatus);
                }
                else
                {
                    NrTSingleton<User>.Instance.UpdateShipInfo(value.ShipID, value.ShipDuarbility, (byte)value.ShipStatus);
                }

                float hp = shipInfo.ShipDuability / (float)shipInfo.GetMaxDurability();
                FleetCommand.ShipsInfo ships;
                ships = new FleetCommand.ShipsInfo();
                ships.lvKind = value.ShipKind;
                // The durability shown in the effect comes from the packet value, not from the
                // local ship object.
                ships.durability = value.ShipDuarbility;
                ships._ShipSailInfo = shipInfo.GetShipSailPaintingInfo();

                shipsInfo.Add(ships);
                groupID = value.ShipGroupID;
            }

            // The fleet command is found through the world field, its field manager and then the
            // group ID; a null at any step skips the effect without an error.
            if (groupID != 0)
            {
                var worldFieldDTO = FieldMapManager.Get(
                    GameLogic.Field.FieldType.WorldField);
                if (worldFieldDTO != null)
                {
                    var fieldManager = worldFieldDTO.fManager;
                    if (fieldManager != null)
                    {
                        FleetCommand selectedFleetCommand = fieldManager.GetFieldCommand(groupID);
                        if (selectedFleetCommand != null)
                        {
                            selectedFleetCommand.SetShipEffect(shipsInfo);
                        }
                    }
                }
            }

            // Null freight entries are skipped; every other entry is passed to the user unchanged.
            for (int idex = 0; idex < root.ArmyFreightLength; ++idex)
            {
                var value = root.GetArmyFreight(idex);
                if (value == null)
                {
                    continue;
                }

                NrTSingleton<User>.Instance.SetArmyFreightInfo(value);
            }

            // The packet data is applied to the existing local squadron first; the bunker flag is
            // read only after that, and the squadron is then stored either as a bunker squadron or
            // through AddSquadron.
            for (int idx = 0; idx < root.SquadronLength; ++idx)
            {
                PROTOCOL.FLATBUFFERS.SQUADRON value = root.GetSquadron(idx);
                var squadronInfo = NrTSingleton<User>.Instance.GetSearchSquadronInfo(value.SquadronID);
                if (squadronInfo == null)
                {
                    continue;
                }

                squadronInfo.SetSquadronData(value);
                if (squadronInfo.IsBunkerUnit)
                {
                    NrTSingleton<User>.Instance.UpdateBunkerSquadron(value.SquadronID, squadronInfo);
                }
                else
                {
                    NrTSingleton<User>.Instance.AddSquadron(squadronInfo);
                }
            }

            // AddItemNum runs once per entry, so two entries of the same kind add both amounts,
            // and that kind then appears twice in the list given to AddNewItemKind.
            List<int> listItemKind = new List<int>();
            for (int idx = 0; idx < root.RewardItemLength; ++idx)
            {
                PROTOCOL.FLATBUFFERS.ITEM value = root.GetRewardItem(idx);
                NrTSingleton<Inventory>.Instance.AddItemNum(value.ItemKind, value.ItemNum);
                listItemKind.Add(value.ItemKind);
            }

            // 새로운 아이템이 있으면 NEW 표시해줌
            NrTSingleton<Inventory>.Instance.AddNewItemKind(listItemKind);

            // A revenge popup is reserved only when AttackerWin is 0, the defender type is one of
            // the three listed, and IsAttacker is 1; any other defender type falls through the
            // switch and does nothing.
            if (root.AttackerWin == 0)
            {
                switch (root.DefenderType)
                {
                    case (int)SkirmishDefenderType.eSKIRMISH_DEFENDER_TYPE_BUILDING:
                    case (int)SkirmishDefenderType.eSKIRMISH_DEFENDER_TYPE_CARRIER_BUILDING:
                    case (int)SkirmishDefenderType.eSKIRMISH_DEFENDER_TYPE_CARRIER_CARRIER:
                        if (root.IsAttacker == 1)
                        {
                            NrTSingleton<User>.Instance.PopupShop.SerReservePopupShop(PopupShop.POPUP_SHOP_TYPE.REVENGE_POPUP);
                        }

                        break;
                }
            }
        }
        finally
        {
            loadP.Dispose();
        }
    }

    /// <summary>
    /// Applies a carrier defender's result: resource totals, the top bar, ship stats, upgrade
    /// buffs, squadrons, and then the carrier's durability and freight.
    /// </summary>
    public static void GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
        FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK> loadP = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK>();
        try
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK root = PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK.GetRootAsGS_FIELD_BATTLE_CARRIER_DEFENDER_RESULT_SET_ACK(bytebuff, loadP.NewPacket());

            // Only a positive value replaces the user's amount; zero or a negative value leaves it
            // as it is, so Food 0 in the packet keeps the current food. The same rule applies to
            // Oil, Iron and Silver.
            if (root.Asset.Food > 0)
            {
                NrTSingleton<User>.Instance.Food = root.Asset.Food;
            }

            if (root.Asset.Oil > 0)
            {
                NrTSingleton<User>.Instance.Oil = root.Asset.Oil;
            }

            if (root.Asset.Iron > 0)
            {
                NrTSingleton<User>.Instance.Iron = root.Asset.Iron;
            }

            if (root.Asset.Silver > 0)
            {
                NrTSingleton<User>.Instance.Silver = root.Asset.Silver;
            }

            // Refreshes the top bar once, after all four resource values have been written.
            UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").UpdateData();

            for (int idx = 0; idx < root.ShipLength; ++idx)
            {
                PROTOCOL.FLATBUFFERS.SHIP value = root.GetShip(idx);
                // Ships that are not known locally are skipped; bunker units and regular ships use
                // separate update calls, as in the attacker handler.
                Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(value.ShipID);
                if (shipInfo == null)
                {
                    continue;
                }

                if (shipInfo.IsBunkerUnit)
                {
                    NrTSingleton<User>.Instance.UpdateBunkerShipInfo(value.ShipID, value.ShipDuarbility, (byte)value.ShipStatus);
                }
                else
                {
                    NrTSingleton<User>.Instance.UpdateShipInfo(value.ShipID, value.ShipDuarbility, (byte)value.ShipStatus);
                }
            }

            // Recomputes the upgrade buffs for all ships after every ship's durability and status
            // have been updated.
            NrTSingleton<User>.Instance.AllShipUpgradeBuffSet();

            for (int idx = 0; idx < root.SquadronLength; ++idx)
            {
                PROTOCOL.FLATBUFFERS.SQUADRON value = root.GetSquadron(idx);
                var squadronInfo = NrTSingleton<User>.Instance.GetSearchSquadronInfo(value.SquadronID);
                if (squadronInfo == null)
                {
                    continue;
                }

                // The bunker flag is read after the packet data is applied to the local squadron,
                // and decides where the squadron is stored.
                squadronInfo.SetSquadronData(value);

                if (squadronInfo.IsBunkerUnit)
                {
                    NrTSingleton<User>.Instance.UpdateBunkerSquadron(value.SquadronID, squadronInfo);
                }
                else
                {
                    NrTSingleton<User>.Instance.AddSquadron(squadronInfo);
                }
            }

            // If the packet's carrier ID is not found locally, the carrier's durability, its
            // freight and the AllCarrierDataUpdate call are all skipped.
            Carrier carrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(root.CarrierID);

            if (carrierInfo != null)
            {
                carrierInfo.m_iCarrierMaxRepairDuability = root.CarrierMaxRepairDurability;
                // Assigned through the Value property of the durability field, whereas the maximum
                // repair durability is a plain field assignment.
                carrierInfo.m_iCarrierDuability.Value = root.CarrierDurability;

                for (int idx = 0; idx < root.CarrierFreightLength; ++idx)
                {
                    var value = root.GetCarrierFreight(idx);
                    // Each freight entry's type, kind and current and maximum load are passed
                    // through; the last argument is always 0 here.
                    carrierInfo.SetCarrierFreightInfo(value.FreightType, value.FreightKind, value.CurLodage, value.MaxLodage, 0);
                }

                // Runs once, after all freight entries have been applied to the carrier.
                NrTSingleton<User>.Instance.AllCarrierDataUpdate();
            }
        }
        finally
        {
            loadP.Dispose();
        }
    }

    /// <summary>
    /// Calls UpdateUI on each attack-organization dialog variant that FindUIForm returns; variants
    /// for which it returns null are skipped, so calling this with no dialog open has no effect.
    /// </summary>
    public static void AttackOrganizationReset()
    {
        AttackOrganizationDlg dlgAll = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg>("AttackOrganizationDlg");
        if (dlgAll != null)
        {
            dlgAll.UpdateUI();
        }

        AttackOrganizationDlg_Isle dlgIsland = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Isle>("AttackOrganizationDlg_Isle");
        if (dlgIsland != null)
        {
            dlgIsland.UpdateUI();
        }

        AttackOrganizationDlg_Resource dlgResc = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Resource>("AttackOrganizationDlg_Resource");
        if (dlgResc != null)
        {
            dlgResc.UpdateUI();
        }

        AttackOrganizationDlg_Carrier dlgCarrier = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Carrier>("AttackOrganizationDlg_Carrier");
        if (dlgCarrier != null)
        {
            dlgCarrier.UpdateUI();
        }

        AttackOrganizationDlg_Deploy dlgDeploy = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Deploy>("AttackOrganizationDlg_Deploy");
        if (dlgDeploy != null)
        {
            dlgDeploy.UpdateUI();
        }

        AttackOrganizationDlg_GuildObject dlgGuildbj = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_GuildObject>("AttackOrganizationDlg_GuildObject");
        if (dlgGuildbj != null)
        {
            dlgGuildbj.UpdateUI();
        }

        AttackOrganizationDlg_MilSpt dlgMilspt = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_MilSpt>("AttackOrganizationDlg_MilSpt");
        if (dlgMilspt != null)
        {
            dlgMilspt.UpdateUI();
        }

        AttackOrganizationDlg_Monster dlgMonster = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Monster>("AttackOrganizationDlg_Monster");
        if (dlgMonster != null)
        {
            dlgMonster.UpdateUI();
        }

        AttackOrganizationDlg_Rally dlgRally = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Rally>("AttackOrganizationDlg_Rally");
        if (dlgRally != null)
        {
            dlgRally.UpdateUI();
        }

        AttackOrganizationDlg_Resource dlgReso = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Resource>("AttackOrganizationDlg_Resource");
        if (dlgReso != null)
        {
            dlgReso.UpdateUI();
        }

        AttackOrganizationDlg_Strike dlgStrike = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Strike>("AttackOrganizationDlg_Strike");
        if (dlgStrike != null)
        {
            dlgStrike.UpdateUI();
        }

        AttackOrganizationDlg_Trade dlgTrade = UIFormManager.Instance.FindUIForm<AttackOrganizationDlg_Trade>("AttackOrganizationDlg_Trade");
        if (dlgTrade != null)
        {
            dlgTrade.UpdateUI();
        }
    }

    /// <summary>
    /// Applies a defender's battle notification to the home territory: resources, ships, squadrons,
    /// ground units, missiles, plundered equipment and building production timers. It then
    /// refreshes the attack-organization dialogs.
    /// </summary>
    public static void GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY(FlatBuffers.ByteBuffer bytebuff)
    {
        FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY> loadP = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY>();
        try
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY root = PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY.GetRootAsGS_FIELD_BATTLE_DEFENDER_RESULT_SET_NFY(bytebuff, loadP.NewPacket());

            if (root.Asset.Food > 0)
            {
                NrTSingleton<User>.Instance.Food = root.Asset.Food;
            }

            if (root.Asset.Oil > 0)
            {
                NrTSingleton<User>.Instance.Oil = root.Asset.Oil;
            }

            if (root.Asset.Iron > 0)
            {
                NrTSingleton<User>.Instance.Iron = root.Asset.Iron;
            }

            if (root.Asset.Silver > 0)
            {
                NrTSingleton<User>.Instance.Silver = root.Asset.Silver;
            }

            // The top bar is refreshed after the positive-only resource updates, which follow the
            // same rule as in the carrier defender handler.
            UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").UpdateData();

            for (int idx = 0; idx < root.ShipLength; idx++)
            {
                PROTOCOL.FLATBUFFERS.SHIP value = root.GetShip(idx);
                Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(value.ShipID);
                if (shipInfo == null)
                {
                    continue;
                }

                if (shipInfo.IsBunkerUnit)
                {
                    NrTSingleton<User>.Instance.UpdateBunkerShipInfo(value.ShipID, value.ShipDuarbility, (byte)value.ShipStatus);
                }
                else
                {
                    NrTSingleton<User>.Instance.UpdateShipInfo(value.ShipID, value.ShipDuarbility, (byte)value.ShipStatus);
                }

                // A second lookup, through GetShipInfoAll, finds the ship object whose head-up
                // icon is refreshed; if it returns null, only the icon refresh is skipped.
                Ship shipInfoAll = NrTSingleton<User>.Instance.GetShipInfoAll(value.ShipID);
                if (shipInfoAll != null)
                {
                    shipInfoAll.UpdateShipHeadUpIcon();
                }
            }

            // Hides the shipyard's head-up dialog once whenever the packet carries any ship entry,
            // even if none of those ships were found locally.
            if (0 < root.ShipLength)
            {
                TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_SHIPYARD);
                if (controller != null)
                {
                    controller.ShowHeadupDlg(false);
                }
            }

            for (int idx = 0; idx < root.SquadronLength; ++idx)
            {
                PROTOCOL.FLATBUFFERS.SQUADRON value = root.GetSquadron(idx);
                var squadronInfo = NrTSingleton<User>.Instance.GetSearchSquadronInfo(value.SquadronID);
                if (squadronInfo == null)
                {
                    continue;
                }

                squadronInfo.SetSquadronData(value);

                if (squadronInfo.IsBunkerUnit)
                {
                    NrTSingleton<User>.Instance.UpdateBunkerSquadron(value.SquadronID, squadronInfo);
                }
                else
                {
                    NrTSingleton<User>.Instance.AddSquadron(squadronInfo);
                }
            }

            // Refreshes the aircraft-repair building's squadron icon once whenever the packet
            // carries any squadron entry.
            if (0 < root.SquadronLength)
            {
                TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eSTRUCTURE_KIND.STRUCTURE_KIND_AIRCRAFT_REPAIR);
                if (controller != null)
                {
                    controller.SetSquadronRepairN3DIcon();
                }
            }

            for (int idx = 0; idx < root.UnitLength; ++idx)
            {
                PROTOCOL.FLATBUFFERS.UNIT value = root.GetUnit(idx);
                // Vehicle animation is stopped for each unit entry, before the unit count and the
                // territory vehicle for that kind are updated.
                TerritoryController.Instance.StopVehicleAnimation();
                NrTSingleton<Territory>.Instance.UpdateUnitInfo(value.UnitKind, value.UnitCount);
                NrTSingleton<Territory>.Instance.UpdateTerritoryVehicle(value.UnitKind);
            }

            for (int idx = 0; idx < root.MissileLength; ++idx)
            {
                PROTOCOL.FLATBUFFERS.MISSILE value = root.GetMissile(idx);
                // Missile counts go straight to the territory by kind, with no local lookup and no
                // skip case.
                NrTSingleton<Territory>.Instance.UpdateMissileInfo(value.MissileKind, value.MissileCount);
            }

            // Troop display and ship upgrade buffs are refreshed after all unit and missile counts
            // are in place.
            TerritoryTroopsEmptyDummy.UpdateTroops();
            NrTSingleton<User>.Instance.AllShipUpgradeBuffSet();

            // Any positive count returns all of the user's plundered equipment at once; the count
            // itself is used only for this check.
            if (0 < root.EquipItemReturnCnt)
            {
                NrTSingleton<Territory>.Instance.ReturnMyPlunderEquipAll();
            }

            // Building indices of zero or less are skipped. Each positive index gets the packet's
            // ResetTime as its production start time and has its head-up dialog hidden if its
            // controller exists.
            for (int idx = 0; idx < root.BuildingsLength; ++idx)
            {
                long buildingIdx = root.GetBuildings(idx);
                if (0 < buildingIdx)
                {
                    NrTSingleton<Territory>.Instance.SetProductionStartTimeByIdx(buildingIdx, root.ResetTime);

                    TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByIdx(buildingIdx);
                    if (null != controller)
                    {
                        controller.ShowHeadupDlg(false);
                    }
                }
            }

            // Runs last, so the dialogs read the troop, ship and building state that this handler
            // has just written.
            AttackOrganizationReset();
        }
        finally
        {
            loadP.Dispose();
        }
    }

    /// <summary>
    /// Shows a victory or defeat alarm. Only IsWin equal to 1 counts as a victory, and any other
    /// value shows the defeat text; if the alarm form cannot be opened, nothing is shown.
    /// </summary>
    public static void GS_FIELD_BATTLE_RESULT_NFY(FlatBuffers.ByteBuffer bytebuff)
    {
        FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_RESULT_NFY> loadP = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_RESULT_NFY>();
        try
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_RESULT_NFY root = PROTOCOL.FLATBUFFERS.GS_FIELD_BATTLE_RESULT_NFY.GetRootAsGS_FIELD_BATTLE_RESULT_NFY(bytebuff, loadP.NewPacket());
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (dlg != null)
            {
                string message_str = string.Empty;
                if (root.IsWin == 1)
                {
                    message_str = ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_VICTORY");
                }
                else
                {
                    message_str = ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_LOSE");
                }

                dlg.Add(message_str, "Round_Alarm", "Atlas_Common", false);
            }
        }
        finally
        {
            loadP.Dispose();
        }
    }

    /// <summary>
    /// Handles the server's reply to a cannon launch request; OK plays the launch effect on the
    /// current tower controller, and any other code goes to the shared network error handler.
    /// </summary>
    public static void GS_FIELD_CANNON_LAUNCH_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
        FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_CANNON_LAUNCH_ACK> loadP = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_CANNON_LAUNCH_ACK>();
        try
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_CANNON_LAUNCH_ACK root = PROTOCOL.FLATBUFFERS.GS_FIELD_CANNON_LAUNCH_ACK.GetRootAsGS_FIELD_CANNON_LAUNCH_ACK(bytebuff, loadP.NewPacket());

            if (root.Result == (int)eRESULT.OK)
            {
                // 서버로부터 전송수신 성공
                if (CannonTowerController.CurCannonTowerController != null)
                {
                    CannonTowerController.CurCannonTowerController.DirectionEffect();
                }
            }
            else
            {
                ErrorNetworkHandler.OnError(root.Result);
            }
        }
        finally
        {
            loadP.Dispose();
        }
    }

    /// <summary>
    /// Plays another cannon launch seen on the world field: it resolves the field, the object at
    /// the cannon cell, the tower component and the target fleet, in that order.
    /// </summary>
    public static void GS_FIELD_CANNON_LAUNCH_NFY(FlatBuffers.ByteBuffer bytebuff)
    {
        FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_CANNON_LAUNCH_NFY> loadP = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_CANNON_LAUNCH_NFY>();
        try
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_CANNON_LAUNCH_NFY root = PROTOCOL.FLATBUFFERS.GS_FIELD_CANNON_LAUNCH_NFY.GetRootAsGS_FIELD_CANNON_LAUNCH_NFY(bytebuff, loadP.NewPacket());

            GameLogic.Field.FieldType fieldType = global::GameLogic.Field.FieldType.WorldField;
            FieldMapMono fieldMap = FieldMapManager.Get(fieldType);
            if (fieldMap == null)
            {
                // Each missing step returns early; the finally block still disposes the pool on
                // these returns.
                return;
            }

            FieldObject fieldObject = fieldMap.fManager.GetFieldObject(root.CannonCellX, root.CannonCellY);
            if (fieldObject == null)
            {
                return;
            }

            // The tower component is searched for on the field object and on its child objects.
            CannonTowerController cannonTowerController = fieldObject.transform.GetComponentInChildren<CannonTowerController>();
            if (cannonTowerController == null)
            {
                return;
            }

            FleetCommand targetFleetCommand = fieldMap.GetFleetCommand(root.TargetShipGroup);
            if (targetFleetCommand == null)
            {
                return;
            }

            // Only reached when the field, the cell object, the tower and the target fleet have
            // all been found.
            cannonTowerController.Recv_GS_FIELD_CANNON_LAUNCH_NFY(targetFleetCommand);
        }
        finally
        {
            loadP.Dispose();
        }
    }

    /// <summary>
    /// Handles the reply to a carrier forward-deploy request. On OK it records the deploy position
    /// or clears it, then stores a snapshot of the ships, squadrons and freight on the carrier as
    /// the pre-departure info. On failure it reports the error with a custom alarm.
    /// </summary>
    public static void GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
        FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK> loadP = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK>();
        try
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK root = PROTOCOL.FLATBUFFERS.GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK.GetRootAsGS_FIELD_CARRIER_FORWARD_DEPLOY_ACK(bytebuff, loadP.NewPacket());

            eRESULT resultCode = (eRESULT)root.Result;

            if (resultCode == eRESULT.OK)
            {
                // Only both coordinates below zero mean a withdrawal; if just one is negative, for
                // example (-1, 5), the position is still passed to SetForwardDeployPos as a
                // deployment.
                if (root.CellX < 0 && root.CellY < 0)
                {
                    // 철수한것
                    NrTSingleton<Territory>.Instance.ResetForwardDeploy();
                }
                else
                {
                    // 배치한 것
                    NrTSingleton<Territory>.Instance.SetForwardDeployPos(root.CellX, root.CellY);
                }

                // The snapshot is taken only if the user's current carrier exists; the deploy
                // position above is updated either way.
                Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
                if (carrier != null)
                {
                    // 이전 배치 정보 Store 넣기
                    List<long> listShips = new List<long>();
                    var shipenu = NrTSingleton<User>.Instance._dicShipInfo.GetEnumerator();
                    while (shipenu.MoveNext())
                    {
                        // A ship is collected only when it is on a carrier (non-zero CarrierID)
                        // and not in a fleet group (ShipGroupID 0).
                        if (shipenu.Current.Value.CarrierID == 0)
                        {
                            continue;
                        }

                        if (shipenu.Current.Value.ShipGroupID != 0)
                        {
                            continue;
                        }

                        listShips.Add(shipenu.Current.Value.ShipUID);
                    }

                    List<long> listSquadrons = new List<long>();
                    var snum = NrTSingleton<User>.Instance.m_DicSquadron.GetEnumerator();
                    while (snum.MoveNext())
                    {
                        // A squadron is skipped only when its position is above zero and it either
                        // has no carrier or belongs to a group; a squadron with position 0 or less
                        // is always collected, even with carrier ID 0.
                        if ((snum.Current.Value.m_lCarrierID == 0
                            || snum.Current.Value.m_lShipGroupID != 0)
                            && snum.Current.Value.m_sSquadronPosition > 0)
                        {
                            continue;
                        }

                        listSquadrons.Add(snum.Current.Value.m_lSquadronID);
                    }

                    // Freight entries that are null or have a kind or current load of zero or less
                    // are left out; Dictionary.Add throws ArgumentException if the same kind
                    // appears twice.
                    Dictionary<int, int> carrierFreight = new Dictionary<int, int>();
                    var enu = carrier.freightInfoDic.GetEnumerator();
                    while (enu.MoveNext())
                    {
                        PROTOCOL.COMMON.CARRIER_FREIGHT_INFO value = enu.Current.Value;
                        if (value == null)
                        {
                            continue;
                        }

                        int kind = value.freightKind;
                        if (kind <= 0)
                        {
                            continue;
                        }

                        int count = value.curLodage;
                        if (count <= 0)
                        {
                            continue;
                        }

                        carrierFreight.Add(kind, count);
                    }

                    // The departure type is set to deploy before the collected ships, squadrons
                    // and freight are passed in.
                    NrTSingleton<User>.Instance.m_UserPreDeparture.SetCurDepartureInfo(PreDepartureInfo.FromType.eTypeDeploy);
                    NrTSingleton<User>.Instance.m_UserPreDeparture.SetPreDepartureInfo_From(listShips, listSquadrons, carrierFreight);
                }
            }
            else
            {
                // DEFAULTPARAM is a shared static object, so it is cleared before the custom alarm
                // callback is attached and passed to OnError with the result code.
                ErrorNetworkHandler.DEFAULTPARAM.Clear();
                ErrorNetworkHandler.DEFAULTPARAM.customFunc = () =>
                {
                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_LOCATION_CANT_MOVE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                };
                ErrorNetworkHandler.OnError(root.Result, ErrorNetworkHandler.DEFAULTPARAM);
            }
        }
        finally
        {
            loadP.Dispose();
        }
    }

    /// <summary>
    /// Handles the reply to a forward-deploy retreat: OK clears the deploy state, the carrier's
    /// hospital and changed unit counts, and two known failure codes show their own alarms.
    /// </summary>
    public static void GS_FIELD_CARRIER_FORWARD_DEPLOY_RETREAT_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
        FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_CARRIER_FORWARD_DEPLOY_RETREAT_ACK> loadP = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_CARRIER_FORWARD_DEPLOY_RETREAT_ACK>();
        try
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_CARRIER_FORWARD_DEPLOY_RETREAT_ACK root = PROTOCOL.FLATBUFFERS.GS_FIELD_CARRIER_FORWARD_DEPLOY_RETREAT_ACK.GetRootAsGS_FIELD_CARRIER_FORWARD_DEPLOY_RETREAT_ACK(bytebuff, loadP.NewPacket());

            switch ((eRESULT)root.Result)
            {
                // The forward deploy is reset before the carrier lookup; if the carrier is
                // missing, the return skips the hospital clear and the unit updates, while the
                // finally block still disposes the pool.
                case eRESULT.OK:
                    {
                        {
                            // 철수 성공
                            NrTSingleton<Territory>.Instance.ResetForwardDeploy();
                            Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
                            if (carrier == null)
                            {
                                return;
                            }

                            carrier.carrierHospital.Clear();

                            for (int idx = 0; idx < root.ChangeUnitLength; ++idx)
                            {
                                PROTOCOL.FLATBUFFERS.UNIT value = root.GetChangeUnit(idx);
                                if (value == null)
                                {
                                    continue;
                                }

                                // Unit updates follow the same order as in the defender
                                // notification: stop the vehicle animation, set the count, then
                                // update the territory vehicle for that kind.
                                TerritoryController.Instance.StopVehicleAnimation();
                                NrTSingleton<Territory>.Instance.UpdateUnitInfo(value.UnitKind, value.UnitCount);
                                NrTSingleton<Territory>.Instance.UpdateTerritoryVehicle(value.UnitKind);
                            }
                        }
                    }

                    break;
                // Result codes other than the three listed cases fall out of the switch and give
                // no feedback.
                case eRESULT.FAIL_CARRIER_CANNOT_RETREAT:
                    {
                        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_CARRIER_CANNOT_RETREAT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }

                    break;
                case eRESULT.FAIL_CARRIER_IN_ASSAULT:
                    {
                        // 공습상태 이므로 철수 불가능
                        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                        dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_ASSAULT_RETREAT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                    }

                    break;
            }
        }
        finally
        {
            loadP.Dispose();
        }
    }

    /// <summary>
    /// Decodes the command acknowledgement and passes its result, command type and root to the
    /// GS_FIELD_COMMAND_ACK overload with those three parameters, inside the try so the pool is
    /// disposed after that call returns.
    /// </summary>
    public static void GS_FIELD_COMMAND_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
        FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_ACK> loadP = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_ACK>();
        try
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_ACK root = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_ACK.GetRootAsGS_FIELD_COMMAND_ACK(bytebuff, loadP.NewPacket());
            GS_FIELD_COMMAND_ACK(root.Result, root.CommandType, root);
        }
        finally
        {
            loadP.Dispose();
        }
    }
}
