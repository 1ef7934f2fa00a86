// 받기
using System;
using System.Collections.Generic;
using FlatBuffers;
using ValtaNix;
using UnityEngine;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Datas;

namespace PROTOCOL
{
  internal partial class NrReceiveGame
  {
    /// <summary>
    /// Applies a full ship list from the server in one pass. Main ships go to territory or field
    /// placement, and recovery and bunker ships are rebuilt as new Ship objects. Territory visuals
    /// are then refreshed, buffs are recomputed, and warehouse and limit-count requests go out.
    /// GS_SHIP_GET_NFY also calls it with its nested Data table, so server pushes and direct
    /// replies share this logic.
    /// </summary>
    public static void GS_SHIP_GET_ACK(PROTOCOL.FLATBUFFERS.GS_SHIP_GET_ACK ack)
    {
      bool isTerritoryResist = false;
      /*GS_USER_LOGIN_DATA_GET_REQ 패킷 반환에서 게임 스테이트가 준비되어있지않아 GetState 가 null 로 반환됨
      이화면에서 ShipInfo 가 수신되므로 단순히 state가 null 인경우를 추가함, 실제 출항필드에서 
      이 패킷을 수신 해줘야 하는 부분이 있을수 있다. */
      if (null == GameMain.Instance.GetCurCoState() || (null != GameMain.Instance.GetCurCoState() && GameMain.Instance.GetCurCoState().GetType() == typeof(TerritoryStage))) //현재 화면이 Territory라면..
        isTerritoryResist = true;

      if (ack.Refresh)
        isTerritoryResist = false;

      if (isTerritoryResist)
        Territory.Instance.ClearTerritorryShip();


      // Shared by the main and recovery loops. It copies upgrade points, position, auto-battle
      // flag and status onto a Ship, then applies each upgrade entry. With a null shipInfo, the
      // field copy and every SetShipUpgradeInfo call are skipped, so the entries are walked but
      // nothing changes.
      Action<Ship, PROTOCOL.FLATBUFFERS.SHIP> Create_ShipUpgrade = (Ship shipInfo, PROTOCOL.FLATBUFFERS.SHIP shipData) =>
      {
        if (null != shipInfo)
        {
          shipInfo.m_upgradePoint = shipData.ShipUpgradePoint;
          shipInfo.m_posIndex = shipData.ShipPositionIndex;
          shipInfo.m_AutoBattle = shipData.AutoBattle;
          shipInfo.m_byStatus = (Ship.eShipStateType)shipData.ShipStatus;
          // The name is overwritten only when the packet carries name bytes, so an empty name
          // keeps the current ShipName.
          if (shipData.ShipNameLength > 0)
          {
            shipInfo.ShipName = TKString.BytesString(shipData.GetShipNameBytes());
          }
        }

        for (int Count = 0; Count < shipData.ShipUpgradeLength; ++Count)
        {
          PROTOCOL.FLATBUFFERS.SHIP_UPGRADE data = shipData.GetShipUpgrade(Count);
          if (null == data)
            continue;
          // Entries with a negative kind or level are dropped, while a zero kind or level still
          // passes through.
          if (data.UpgradeKind < 0 || data.UpgradeLevel < 0)
            continue;

          if (null != shipInfo)
            shipInfo.SetShipUpgradeInfo(shipData.ShipID, data.UpgradeKind, data.UpgradeLevel);
        }
      };

      // i caches the list length and j walks from 0 to i-1. Entries with ShipID <= 0 or a negative
      // ShipKind are skipped. Example: in the territory view with Refresh false and AutoBattle
      // false, the ship goes to MakeTerritoryShip. If AutoBattle is true, or the view is not
      // territory, it goes to MakeFieldTerritoryShip, which takes position index before status.
      for (int i = ack.ShipDataInfoLength, j = 0; j < i; ++j)
      {
        PROTOCOL.FLATBUFFERS.SHIP info = ack.GetShipDataInfo(j);
        if (null == info)
          continue;

        if (info.ShipID <= 0)
          continue;
        if (info.ShipKind < 0)
          continue;
        if (isTerritoryResist && !info.AutoBattle)
        {
          Territory.Instance.MakeTerritoryShip(info.ShipID, info.ShipKind, info.ShipDuarbility, info.ShipGroupID, info.CarrierID, (byte)info.ShipStatus, true, info.ShipPositionIndex);
        }
        else
        {
          Territory.Instance.MakeFieldTerritoryShip(info.ShipID, info.ShipKind, info.ShipDuarbility, info.ShipGroupID, info.CarrierID, info.ShipPositionIndex, (byte)info.ShipStatus);
        }
        // The lookup runs after the Make call so that upgrade data lands on the Ship held by User.
        // If the lookup returns null, only the upgrade step is lost.
        Ship orgShip = User.Instance.GetShipInfo(info.ShipID);
        Create_ShipUpgrade(orgShip, info);
      }

      // Recovery ships are built fresh instead of being looked up. The same instance is first
      // added with AddRecoveryShip and then passed to Create_ShipUpgrade, so the stored object
      // receives the upgrades.
      for (int i = ack.RecoveryShipDataInfoLength, j = 0; j < i; ++j)
      {
        PROTOCOL.FLATBUFFERS.SHIP info = ack.GetRecoveryShipDataInfo(j);
        if (null == info)
          continue;
        if (info.ShipID <= 0)
          continue;
        if (info.ShipKind < 0)
          continue;


        Ship newShip = new Ship();
        newShip.SetShipInfo(info.ShipID, info.ShipKind, info.ShipDuarbility, info.ShipGroupID, info.CarrierID, info.ShipPositionIndex, info.ShipStatus);

        // Scans the whole recovery painting list for the first valid entry whose ShipID matches
        // this ship. The break limits each ship to one painting, and the cost grows with ships
        // times paintings.
        for (int k = 0; k < ack.RecoveryShipSailPaintingInfoLength; k++)
        {
          PROTOCOL.FLATBUFFERS.SHIP_SAIL_PAINTING_INFO painting = ack.GetRecoveryShipSailPaintingInfo(k);
          if (null == painting)
            continue;
          if (painting.ShipID <= 0)
            continue;
          if (painting.SPatternIndex < 0)
            continue;
          if (painting.SColorIndex < 0)
            continue;
          if (painting.ShipID != info.ShipID)
            continue;

          newShip.SetShipSailPaintingInfo(painting.ShipID, ref painting);
          break;
        }

        User.Instance.AddRecoveryShip(newShip);
        Create_ShipUpgrade(newShip, info);
      }

      //bunker ship clear
      User.Instance.ClearBunkerShipInfo(-1);
      //BunkerShip
      for (int i = ack.BunkerShipDataInfoLength, j = 0; j < i; ++j)
      {
        // The ClearBunkerShipInfo(-1) call above runs once before this loop. Unlike recovery
        // ships, bunker ships get a painting here but no upgrade data.
        PROTOCOL.FLATBUFFERS.SHIP info = ack.GetBunkerShipDataInfo(j);
        if (null == info)
          continue;

        if (info.ShipID <= 0)
          continue;
        if (info.ShipKind < 0)
          continue;

        Ship newShip = new Ship();
        newShip.SetShipInfo(info.ShipID, info.ShipKind, info.ShipDuarbility, info.ShipGroupID, info.CarrierID, info.ShipPositionIndex, info.ShipStatus);

        // Uses the same first-match painting scan as the recovery loop, but reads the bunker
        // painting list.
        for (int k = 0; k < ack.BunkerShipSailPaintingInfoLength; k++)
        {
          PROTOCOL.FLATBUFFERS.SHIP_SAIL_PAINTING_INFO painting = ack.GetBunkerShipSailPaintingInfo(k);
          if (null == painting)
            continue;
          if (painting.ShipID <= 0)
            continue;
          if (painting.SPatternIndex < 0)
            continue;
          if (painting.SColorIndex < 0)
            continue;
          if (painting.ShipID != info.ShipID)
            continue;

          newShip.SetShipSailPaintingInfo(painting.ShipID, ref painting);
          break;
        }

        User.Instance.AddBunkerShipInfo(newShip);
      }

      // Paintings, head-up icons, launching ceremony and crew are refreshed only on the territory
      // rebuild path.
      if (isTerritoryResist)
      {
        for (int i = 0; i < ack.ShipSailPaintingInfoLength; i++)
        {
          PROTOCOL.FLATBUFFERS.SHIP_SAIL_PAINTING_INFO info = ack.GetShipSailPaintingInfo(i);
          // The painting is written to the Ship data whenever the ship exists. It is also pushed
          // to the scene dye component, but only when a controller with a spawned ship object is
          // found.
          if (null != info && info.ShipID > 0 && info.SPatternIndex >= 0)
          {
            Ship ship = User.Instance.GetShipInfo(info.ShipID);
            if (ship != null)
              ship.SetShipSailPaintingInfo(info.ShipID, ref info);
            TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(info.ShipID);
            if (null != shipController && null != shipController._goShip)
            {
              GameObject shipObj = shipController._goShip;
              ShipDyeController shipdye = shipObj.GetComponent<ShipDyeController>();
              // 도료
              if (null != shipdye)
              {
                shipdye.SetShipPattern(ref info);
              }
            }
          }
        }

        if (GameMain.Instance.mainStage == "TerritoryStage")
        {
          // Calls GetShipInfo with ship IDs 0 through 9. IDs with no ship return null and are
          // skipped.
          for (int i = 0; i < 10; i++)
          {
            Ship shipInfo = User.Instance.GetShipInfo(i);
            if (shipInfo != null)
            {
              shipInfo.UpdateShipHeadUpIcon();
            }
          }


          // If a launching-ceremony ship exists, the build controller starts the ceremony with
          // that ship's kind. Otherwise it removes any launching display and hides its head-up
          // dialog.
          TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDINGKIND.BUILD);
          if (null != controller)
          {
            // 처음 출항식을 들어가는 경우
            if (User.Instance.GetLaunchingCeremonyShip() != null)
            {
              controller.CreateShipLaunchingCeremony(User.Instance.GetLaunchingCeremonyShip().ShipKind);
            }
            else
            {
              controller.DeleteShipLaunching();
              controller.ShowHeadupDlg(false);
            }
          }
        }

        // All crew objects are destroyed first and then restarted only for a positive reward
        // count, so a count of 0 leaves no crew.
        TerritoryObjectController.DestroyAllCrew();
        if (User.Instance.shipCrew_RewardCount > 0)
        {
          TerritoryObjectController.BeginCrew(User.Instance.shipCrew_ShipID, User.Instance.shipCrew_RewardCount);
        }
      }

      // Runs on every path after all three lists are applied, so the buffs reflect the upgrade
      // data just copied.
      User.Instance.AllShipUpgradeBuffSet();

      // Sent only after the ship data is in place. Each call passes the request ID and its
      // expected ACK ID. The warehouse request is built with 0, and the limit-count request
      // carries the user's UID.
      NFlatBufferBuilder.SendBytes<GS_WAREHOUSE_ITEM_GET_REQ>
      (
        ePACKET_ID.GS_WAREHOUSE_ITEM_GET_REQ,
        ePACKET_ID.GS_WAREHOUSE_ITEM_GET_ACK,
        () =>
        {
          return PROTOCOL.FLATBUFFERS.GS_WAREHOUSE_ITEM_GET_REQ.CreateGS_WAREHOUSE_ITEM_GET_REQ(NFlatBufferBuilder.FBB, 0);
        }
      );

      NFlatBufferBuilder.SendBytes<GS_USER_LIMIT_COUNT_GET_REQ>
      (
        ePACKET_ID.GS_USER_LIMIT_COUNT_GET_REQ,
        ePACKET_ID.GS_USER_LIMIT_COUNT_GET_ACK,
        () =>
        {
          return PROTOCOL.FLATBUFFERS.GS_USER_LIMIT_COUNT_GET_REQ.CreateGS_USER_LIMIT_COUNT_GET_REQ(NFlatBufferBuilder.FBB, User.Instance.UID);
        }
      );

      User.Instance.RequestQuotesRefresh(1);

      if (User.Instance.HaveLaunchingShip())
        TutorialManager.Instance.OnNewTutorial(21);
    }

    // 배 정보 갱신 
    public static void GS_SHIP_GET_NFY(FlatBuffers.ByteBuffer bytebuff)
    {
      // The pool supplies the packet object used for root parsing. The finally block disposes it
      // even when the handler throws.
      PacketPool<GS_SHIP_GET_NFY> pool = new PacketPool<GS_SHIP_GET_NFY>();

      try
      {
        GS_SHIP_GET_NFY nfy = PROTOCOL.FLATBUFFERS.GS_SHIP_GET_NFY.GetRootAsGS_SHIP_GET_NFY(bytebuff, pool.NewPacket());
        // Forwards the nested Data table so that pushed updates go through exactly the same path
        // as GS_SHIP_GET_ACK.
        NrReceiveGame.GS_SHIP_GET_ACK(nfy.Data);
      }
      finally
      {
        pool.Dispose();
      }
    }

    /// <summary>
    /// Handles the upgrade-point reset reply. Only Result 0 changes anything; any other result is
    /// ignored without feedback.
    /// </summary>
    public static void GS_Ship_Init_Upgrade_Point_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
      PacketPool<GS_Ship_Init_Upgrade_Point_ACK> pool = new PacketPool<GS_Ship_Init_Upgrade_Point_ACK>();

      try
      {
        GS_Ship_Init_Upgrade_Point_ACK ack = PROTOCOL.FLATBUFFERS.GS_Ship_Init_Upgrade_Point_ACK.GetRootAsGS_Ship_Init_Upgrade_Point_ACK(bytebuff, pool.NewPacket());
        if (ack.Result == 0)
        {
          // The gold total is replaced with the server value, and the resource UI is redrawn right
          // away.
          User.Instance.Gold = ack.CurrentGold;
          PublicUIMethod.UpdateResources();

          PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(ePopUpAlarm.PopUpAlarmDlg.ToString(), "UI Root");
          dlg.Add(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_RESET_COMPLETE"), "Round_Alarm", ePopUpAlarm.Atlas_Common.ToString());

          Ship shipInfo = User.Instance.GetShipInfo(ack.ShipIDX);

          // Buffs are removed, the upgrade dictionary is emptied and the points are zeroed.
          // RefreshShipStat then runs last, so the recomputed stats see a ship with no upgrades.
          shipInfo.RemoveShipUpgradeBuffs();
          shipInfo.upgradeInfoDic.Clear();
          shipInfo.m_upgradePoint = 0;
          User.Instance.RefreshShipStat();

          // FindUIForm is checked before GetUIForm, and the dialog is refreshed only when it is
          // visible. A hidden dialog keeps its old data until it next refreshes.
          if (null != UIFormManager.Instance.FindUIForm<ShipUpgrade2Dlg>(eADVENTURE.ShipUpgradeDlg.ToString()))
          {
            ShipUpgrade2Dlg ShipUpgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>(eADVENTURE.ShipUpgradeDlg.ToString(), "UI Root");

            if (ShipUpgradeDlg.Visible)
            {
              ShipUpgradeDlg.RefreshWithoutCreate(false);
              ShipUpgradeDlg.UpdatePassiveData();
            }
          }
        }
      }
      finally
      {
        pool.Dispose();
      }
    }

    /// <summary>
    /// Handles the repair reply. It detects the territory view the same way as GS_SHIP_GET_ACK, but
    /// has no Refresh override.
    /// </summary>
    public static void GS_SHIP_REPAIR_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
      PacketPool<GS_SHIP_REPAIR_ACK> pool = new PacketPool<GS_SHIP_REPAIR_ACK>();

      try
      {
        GS_SHIP_REPAIR_ACK ack = PROTOCOL.FLATBUFFERS.GS_SHIP_REPAIR_ACK.GetRootAsGS_SHIP_REPAIR_ACK(bytebuff, pool.NewPacket());


        bool isTerritoryResist = false;
        /*GS_USER_LOGIN_DATA_GET_REQ 패킷 반환에서 게임 스테이트가 준비되어있지않아 GetState 가 null 로 반환됨
      이화면에서 ShipInfo 가 수신되므로 단순히 state가 null 인경우를 추가함, 실제 출항필드에서 
      이 패킷을 수신 해줘야 하는 부분이 있을수 있다. */
        if (null == GameMain.Instance.GetCurCoState() || (null != GameMain.Instance.GetCurCoState() && GameMain.Instance.GetCurCoState().GetType() == typeof(TerritoryStage))) //현재 화면이 Territory라면..
          isTerritoryResist = true;

        // FalieReason 1 and 2 each show their own alarm, play a click, and reopen ShipAllRepairDlg
        // when in the territory view with AllRepair set. Both then return before any ship or
        // resource data changes. Any other value goes on to apply the repair.
        if (ack.FalieReason == 1) //자원부족
        {
          PopUpAlarmDlg noResourceAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(ePopUpAlarm.PopUpAlarmDlg.ToString(), "UI Root");
          noResourceAlarm.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, ePopUpAlarm.Atlas_Common.ToString(), string.Empty);
          AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, eUISound.ui_common_click.ToString(), AudioManager.ePlayType.FORCE);

          if (isTerritoryResist && ack.AllRepair)
          {
            ShipAllRepairDlg noResourceRepairDlg = UIFormManager.Instance.OpenUIForm<ShipAllRepairDlg>(eUIFormType.ShipAllRepairDlg.ToString(), "UI Root");
          }

          return;
        }
        else if (ack.FalieReason == 2) //제작소 재료 부족
        {
          PopUpAlarmDlg noMaterialAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(ePopUpAlarm.PopUpAlarmDlg.ToString(), "UI Root");
          noMaterialAlarm.Set(NTextManager.Instance.GetText("ERROR_WORKSHOP_NOT_ENOUGH_MATERIAL"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, ePopUpAlarm.Atlas_Common.ToString(), string.Empty);
          AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, eUISound.ui_common_click.ToString(), AudioManager.ePlayType.FORCE);

          if (isTerritoryResist && ack.AllRepair)
          {
            ShipAllRepairDlg noMaterialRepairDlg = UIFormManager.Instance.OpenUIForm<ShipAllRepairDlg>(eUIFormType.ShipAllRepairDlg.ToString(), "UI Root");
          }

          return;
        }


        UnitSettingDlg unitSettingDlg = null;
        // ShipInfo 갱신
        for (int i = 0; i < ack.ShipRepairLength; i++)
        {
          // Null entries are skipped. For each remaining entry, the repair value is applied
          // according to where the ship lives.
          PROTOCOL.FLATBUFFERS.SHIP_REPAIR info = ack.GetShipRepair(i);
          if (null == info)
            continue;

          Ship ship = User.Instance.GetSearchShipInfo(info.ShipID);
          if (ship == null)
            return;

          // A position index in the range [0, CaveShipPositionindex) marks a regular ship, updated
          // through UpdateShipInfo. Otherwise the ship is updated as a bunker ship if IsBunkerUnit
          // is set. A ship that is neither is left unchanged.
          if (ship.m_posIndex >= 0 && ship.m_posIndex < ConstInfo.CaveShipPositionindex)
          {
            User.Instance.UpdateShipInfo(info.ShipID, info.RepairValue);

            //출항 중인 선단이면
            if (ship.CarrierID != 0)
            {
              unitSettingDlg = UIFormManager.Instance.FindUIForm<UnitSettingDlg>(ePopUpAlarm.UnitSetting_Dlg.ToString());
              if (null != unitSettingDlg)
              {
                unitSettingDlg.UpdateShipInfo();
              }
            }

            // The head-up icon and upgrade animation are touched only while the territory stage is
            // loaded.
            if (GameMain.Instance.mainStage == "TerritoryStage")
            {
              ship.UpdateShipHeadUpIcon();

              TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(info.ShipID);
              if (null != shipController)
                shipController.RunUpgradeAni();
            }

          }
          else if (ship.IsBunkerUnit)
          {
            User.Instance.UpdateBunkerShipInfo(info.ShipID, info.RepairValue);
          }
        }


        // Outside a PvP field, a missing build controller returns here. In that case the resource
        // totals and the success alarm below are not applied.
        if (!FieldMapManager.isPvpField)
        {
          TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDINGKIND.BUILD);
          if (null == controller)
            return;

          controller.ShowHeadupDlg(false);
        }

        // Resource totals are replaced with the server values, not added to, and then the resource
        // UI is redrawn.
        User.Instance.Food = ack.Food;
        User.Instance.Oil = ack.Oil;
        User.Instance.Iron = ack.Iron;
        User.Instance.Silver = ack.Silver;

        PublicUIMethod.UpdateResources();

        // The success sound and alarm play only when the server sets ShowAlram.
        if (ack.ShowAlram)
        {
          AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, eUISound.selectIcon_T_upgrade.ToString(), AudioManager.ePlayType.FORCE);
          PopUpAlarmDlg repairSuccessAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(ePopUpAlarm.PopUpAlarmDlg.ToString(), "UI Root");
          repairSuccessAlarm.Set(NTextManager.Instance.GetText("UI_SHIP_REPAIR_MESSAGE_SUCCESS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, ePopUpAlarm.Atlas_Common.ToString(), string.Empty);
        }
      }
      finally
      {
        pool.Dispose();
      }
    }

    /// <summary>
    /// Applies one SailColorInfo to every ship. GetShipInfoIndex is queried for indices 0 through
    /// 10. For each ship found, the data is set first, and the continue statements skip only the
    /// scene dye step when no controller or ship object exists.
    /// </summary>
    public static void GS_SHIP_SAILCOLOR_ALL_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
      PacketPool<GS_SHIP_SAILCOLOR_ALL_SET_ACK> pool = new PacketPool<GS_SHIP_SAILCOLOR_ALL_SET_ACK>();

      try
      {
        GS_SHIP_SAILCOLOR_ALL_SET_ACK ack = PROTOCOL.FLATBUFFERS.GS_SHIP_SAILCOLOR_ALL_SET_ACK.GetRootAsGS_SHIP_SAILCOLOR_ALL_SET_ACK(bytebuff, pool.NewPacket());

        for (int i = 0; i < 11; i++)
        {
            User user = User.Instance;
            Ship _ship = user.GetShipInfoIndex(i);
            if (_ship != null)
            {
              PROTOCOL.FLATBUFFERS.SHIP_SAIL_PAINTING_INFO info = ack.SailColorInfo;
              if (null != info)
              {
                if (info.SPatternIndex >= 0)
                {
                  _ship.SetShipSailPaintingInfo(_ship.ShipUID, ref info);

                  TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(_ship.ShipUID);
                  if (null == shipController)
                    continue;
                  if (null == shipController._goShip)
                    continue;

                  GameObject shipObj = shipController._goShip;
                  ShipDyeController shipdye = shipObj.GetComponent<ShipDyeController>();
                  shipdye.SetShipPattern(ref info);
                }
              }
            }

        }

        // 창고에 있는게 있다먼..
        // bunker
        if (User.Instance._dicShipBunkerInfo.Count > 0)
        {
          // Bunker ships get the same painting in data only. Entries that are null, have a
          // non-positive UID, or lack IsBunkerUnit are skipped.
          Dictionary<long, Ship>.Enumerator enumerator = User.Instance._dicShipBunkerInfo.GetEnumerator();
          while (enumerator.MoveNext())
          {
            Ship shipInfo = enumerator.Current.Value;
            if (null == shipInfo)
              continue;
            if (shipInfo.ShipUID <= 0)
              continue;
            if (shipInfo.IsBunkerUnit == false)
              continue;

            PROTOCOL.FLATBUFFERS.SHIP_SAIL_PAINTING_INFO info = ack.SailColorInfo;
            if (null != info)
            {
              if (info.SPatternIndex >= 0)
              {
                shipInfo.SetShipSailPaintingInfo(shipInfo.ShipUID, ref info);
              }
            }
          }
        }



        // After the painting is applied, an open color dialog shows the completion message and
        // closes. The cave detail dialog redraws its sails only if it is visible.
        ShipColorDlg dlg = UIFormManager.Instance.FindUIForm<ShipColorDlg>(string.Empty);
        if (null != dlg)
        {
          PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_PAINT_COMPLETE_ALL_MESSAGE"));
          dlg.Close();
        }
        CaveDetailShipDlg caveDlg = UIFormManager.Instance.FindUIForm<CaveDetailShipDlg>(string.Empty);
        if (null != caveDlg && caveDlg.Visible == true)
        {
          caveDlg.UpdateShipSailPainting();
        }

      }
      finally
      {
        pool.Dispose();
      }
    }

    /// <summary>
    /// Handles a single sail-color change. The ship named in SailColorInfo is looked up, and the
    /// handler stops early if no ship matches.
    /// </summary>
    public static void GS_SHIP_SAILCOLOR_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
      PacketPool<GS_SHIP_SAILCOLOR_SET_ACK> pool = new PacketPool<GS_SHIP_SAILCOLOR_SET_ACK>();

      try
      {
        GS_SHIP_SAILCOLOR_SET_ACK ack = PROTOCOL.FLATBUFFERS.GS_SHIP_SAILCOLOR_SET_ACK.GetRootAsGS_SHIP_SAILCOLOR_SET_ACK(bytebuff, pool.NewPacket());

        // Results other than 0 and the deactivated-tab error produce no feedback.
        if (ack.Result == 0)
        {
          // GuildFlag 0 repaints one ship. A nonzero GuildFlag changes no ship and only shows the
          // guild-color saved message.
          if (ack.GuildFlag == 0)
          {
            Ship shipInfo = User.Instance.GetSearchShipInfo(ack.SailColorInfo.ShipID);
            if (shipInfo == null)
              return;

            PROTOCOL.FLATBUFFERS.SHIP_SAIL_PAINTING_INFO info = ack.SailColorInfo;
            if (null != info)
            {
              if (info.SPatternIndex >= 0)
              {
                // Data is updated only for a non-negative pattern index.
                shipInfo.SetShipSailPaintingInfo(info.ShipID, ref info);
              }
            }

            // The spawned ship is repainted only when a controller with a ship object is found.
            TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(ack.SailColorInfo.ShipID);
            if (null != shipController && null != shipController._goShip)
            {
              GameObject shipObj = shipController._goShip;
              ShipDyeController shipdye = shipObj.GetComponent<ShipDyeController>();
              shipdye.SetShipPattern(ref info);
            }

            ShipColorDlg dlg = UIFormManager.Instance.FindUIForm<ShipColorDlg>(string.Empty);
            if (null != dlg)
            {
              PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_PAINT_COMPLETE_MESSAGE"));
              dlg.Close();
            }
          }
          else
          {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_PAINT_GUILD_COLOR_SAVE_MESSAGE"));
          }
        }
        else if (ack.Result == (int)eRESULT.G_ERROR_COLOR_PATTERN_TAB_IS_DEACTIVATE)
        {
          // 색상 패턴 탭이 구매되지 않았습니다.
          PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_PAINT_TAP_DECK_ERROR"), null);
        }
      }
      finally
      {
        pool.Dispose();
      }


    }

    // Ship 매각
    public static void GS_SHIP_SELL_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
      // Handles the ship sale reply.
      PacketPool<GS_SHIP_SELL_ACK> pool = new PacketPool<GS_SHIP_SELL_ACK>();

      try
      {
        GS_SHIP_SELL_ACK ack = PROTOCOL.FLATBUFFERS.GS_SHIP_SELL_ACK.GetRootAsGS_SHIP_SELL_ACK(bytebuff, pool.NewPacket());

        if (ack.Result == (int)eRESULT.OK)
        {
          // On success, resource totals are overwritten with the server values before any removal
          // work.
          User.Instance.Food = ack.Food;
          User.Instance.Oil = ack.Oil;
          User.Instance.Iron = ack.Iron;
          User.Instance.Silver = ack.Silver;

          PublicUIMethod.UpdateResources();

          // IsCaveShip 0 means a territory ship. Its scene object goes back to the pool and its
          // dummy position is reset before the user and territory data are removed. Any other
          // value removes only the bunker entry with that ID.
          if (ack.IsCaveShip == 0)
          {
            TerritoryController.Instance.ReleaseToPoolTerritoryObject(ack.ShipID);
            TerritoryController.Instance.InitShipEmptyDummyPosition(ack.ShipID);

            User.Instance.ClearShipInfo(ack.ShipID);
            Territory.Instance.RemoveTerritoryShip(ack.ShipID);
          }
          else
          {
            User.Instance.ClearBunkerShipInfo(ack.ShipID);
          }

          // Each unit entry updates the territory count for its kind, using the counts the server
          // returns with the sale.
          for (int i = 0; i < ack.UnitLength; ++i)
          {
            PROTOCOL.FLATBUFFERS.UNIT info = ack.GetUnit(i);
            Territory.Instance.UpdateUnitInfo(info.UnitKind, info.UnitCount);
          }

          TerritoryBuildingController Controller = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDINGKIND.BUILD);
          if (null != Controller)
          {
            Controller.ShowHeadupDlg(false);
          }

          // Troops are recounted after the ship is gone, so the display matches the reduced fleet.
          TerritoryTroopsEmptyDummy.UpdateTroops();

          AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, eUISound.ui_button_usegold.ToString(), AudioManager.ePlayType.FORCE);
          PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(ePopUpAlarm.PopUpAlarmDlg.ToString(), "UI Root");
          dlg.Set(NTextManager.Instance.GetText("UI_DOCK_MESSAGE_COMPLETE_SELLING_SHIP"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, ePopUpAlarm.Atlas_Common.ToString(), string.Empty);

          // The sale ends by closing the ship detail dialog.
          UIFormManager.Instance.CloseUIForm<MainDetailShipDlg>(string.Empty);
        }
        else if (ack.Result == (int)eRESULT.G_ERROR_SHIP_SELL_MAX_RESOURCE)
        {
          MessageBoxDlg.Open_ResourceCapacityLimit();
        }
        else
        {
          ErrorNetworkHandler.OnError(ack.Result);
        }

      }
      finally
      {
        pool.Dispose();
      }
    }

    /// <summary>
    /// Parses the set-ship reply and checks its result.
    /// </summary>
    public static void GS_SHIP_SET_ACK(FlatBuffers.ByteBuffer bytebuff)
    {
      PacketPool<GS_SHIP_SET_ACK> pool = new PacketPool<GS_SHIP_SET_ACK>();

      try
      {
        GS_SHIP_SET_ACK ack = PROTOCOL.FLATBUFFERS.GS_SHIP_SET_ACK.GetRootAsGS_SHIP_SET_ACK(bytebuff, pool.NewPacket());

        eRESULT rs = (eRESULT)ack.Result;
        // On OK, the parsed ack is passed to the GS_SHIP_SET_ACK overload that takes the table
        // type. Any other result goes to ErrorNetworkHandler.
        if (rs == eRESULT.OK)
        {
          GS_SHIP_SET_ACK(ack);
        }
        else
        {
          ErrorNetworkHandler.OnError(ack.Result);
        }
      }
      finally
      {
        // Disposal runs after the overload returns, on both the success and the error path.
        pool.Dispose();
      }
    }
  }
}
