/*
 * Organization dialog that sends the player's fleet to a forward deploy point near the carrier.
 * Sailing either sends at once when forward deploy is free, or asks first through a message box
 * that spends an owned ticket or buys the move with gold. SendDeploy serializes the ships,
 * squadrons and carrier-tagged army freight into an outstation request, saves the organization,
 * may hook a quest event, and closes the dialog. Ship, air and army limits come from the player's
 * own carrier kind, and the air and army limits are adjusted by carrier buffs.
 */
using System;
using System.Collections.Generic;
using DEFINE;
using ValtaNix;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using PROTOCOL.GAME.ID;
using PROTOCOL;
using GameLogic;
using Datas;
using GameLogic.BuffEx;
using GameLogic.Field;

//-------------------------------------------------------------------------
public class AttackOrganizationDlg_Deploy : AttackOrganizationDlg
{
    //--------------------------------------------
    public AttackOrganizationDlg_Deploy()
    {
    }

    //--------------------------------------------
    protected override long GetNeedItemCount()
    {
        // A deploy always needs exactly one item, whatever the base rule would give.
        return 1;
    }

    //--------------------------------------------
    protected override void OnClick_Sailing()
    {
        // 무료면 확인창 안띄워줘도 됨
        if (ForwardDeploy.IsFreeForwardDeploy())
            SendDeploy(ForwardDeploy.GetForwardDeployTicketKind(), ForwardDeploy.GetForwardDeployTicketCount());
        else
        {
            // The message box is opened before the ticket count is checked, so both the use and
            // the buy prompts reuse this one dialog.
            MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);

            int TicketKind = ForwardDeploy.GetForwardDeployTicketKind();
            int TicketCount = ForwardDeploy.GetForwardDeployTicketCount();
            // With at least one ticket the prompt spends tickets; with none it offers a gold
            // purchase instead.
            if (1 <= TicketCount)
            {
                string title = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
                string content = string.Format(NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_CARRIER_MOVE"), NTextManager.Instance.GetText("ITEM_KIND_4008_NAME"));
                // The button shows one ticket out of the owned count, e.g. 3 tickets give "Use
                // (1/3)" with the localized verb.
                string okbuttonTxt = string.Format("{0} ({1}/{2})", NTextManager.Instance.GetText("TREASURE_SKILL_BUTTON_USE"), 1, TicketCount);

                // Kind and count are copied into locals above, so the callback sends the values
                // read when the prompt opened.
                dlg.Set(title, content, okbuttonTxt,
                                () =>
                                {
                                    SendDeploy(TicketKind, TicketCount);
                                });
            }
            else
            {
                string title = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
                string content = string.Format(NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_BUY_ITEM"), NTextManager.Instance.GetText("ITEM_KIND_4008_NAME"));
                string okbuttonTxt = NTextManager.Instance.GetText("UI_COMMON_BUY");

                dlg.Set(title, content, okbuttonTxt,
                                () =>
                                {
                                    // The gold cost is read when the button is pressed, not when
                                    // the prompt opened.
                                    int workAmount = Datas.ConstInfo.CarrierAssaultCost;

                                    // The purchase is sent only if the gold on hand covers the
                                    // cost, and it is sent as kind 5 with the gold amount as its
                                    // count; otherwise the not-enough-gold warning is shown and
                                    // nothing is sent.
                                    if (workAmount <= NrTSingleton<User>.Instance.Gold)
                                    {
                                        SendDeploy(5, workAmount);
                                    }
                                    else
                                    {
                                        PublicUIMethod.WarningEnoughGold();
                                    }
                                });
            }
        }
    }

    /// <summary>
    /// Sends the outstation request, then plays the sailing sound, remembers the organization,
    /// possibly hooks the first-deploy quest event and closes. Nothing is sent or closed when
    /// mDataInfo is null.
    /// </summary>
    public void SendDeploy(int TicketKind, int TicketCount)
    {
        if (mDataInfo == null)
            return;

        // The request and its expected acknowledgement are given as a pair, and the lambda builds
        // the payload on the shared FlatBuffers builder.
        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_OUTSTATION_REQ>(
                    ePACKET_ID.GS_FIELD_COMMAND_OUTSTATION_REQ,
                    ePACKET_ID.GS_FIELD_COMMAND_OUTSTATION_ACK,
                    () =>
                    {
                        // border:1 실제 GameType
                        FieldType nowGameType = NrTSingleton<User>.Instance.Field_Type;

                        FlatBufferBuilder builder = NFlatBufferBuilder.FBB;
                        // The start cell always comes from the FIRST departure side, while the
                        // fleet lists below come from mCurBeginPos.
                        short startX = NrTSingleton<User>.Instance.Field_Pos_X(nowGameType, GameDefine.eDEPARTURE_SIDE.FIRST);
                        short startY = NrTSingleton<User>.Instance.Field_Pos_Y(nowGameType, GameDefine.eDEPARTURE_SIDE.FIRST);

                        // Each pair from the army list becomes one ARMY entry, its key and value
                        // placed in the third and fourth fields.
                        List<KeyValuePair<int, int>> squadronInfo = CurOrgData.GetArmyList(mCurBeginPos);

                        List<Offset<ARMY>> armyList = new List<Offset<ARMY>>();
                        armyList.Clear();

                        for (int i = 0; i < squadronInfo.Count; i++)
                        {
                            // Every army entry is tagged with the player's carrier id.
                            Offset<ARMY> item = ARMY.CreateARMY(builder, 
                                NrTSingleton<User>.Instance.CARRIERID, 
                                0, squadronInfo[i].Key, squadronInfo[i].Value, 0);
                            armyList.Add(item);
                        }

                        GameDefine.eFIELD_CARRIER_MOVE carrierMove = GameDefine.eFIELD_CARRIER_MOVE.CARRIER_MOVE;
                        // The path runs to the organParam cell and is always computed with carrier
                        // occupancy, whatever is at that cell.
                        List<Offset<VECTOR2>> targetPaths = FieldMapManager.Get(nowGameType).GetPaths4Protocol(startX, startY, organParam.x, organParam.y, Field.Occupancy.IMPOSSIBLE_AFFILIATE_OBJECT);
                        // FlatBuffers needs nested vectors finished before the enclosing table is
                        // created, so all vectors are built first.
                        VectorOffset PathsVectorOffsset = GS_FIELD_COMMAND_OUTSTATION_REQ.CreatePathsVector(builder, targetPaths.ToArray());

                        List<long> shipIds = CurOrgData.GetShipIDList(mCurBeginPos);
                        List<long> squadronIds = CurOrgData.GetSquadronIDList(mCurBeginPos);
                        VectorOffset ShipIDXVectorOffset = GS_FIELD_COMMAND_OUTSTATION_REQ.CreateShipIDXVector(builder, shipIds.ToArray());
                        VectorOffset SquadronIDXVectorOffset = GS_FIELD_COMMAND_OUTSTATION_REQ.CreateSquadronIDXVector(builder, squadronIds.ToArray());
                        VectorOffset ArmyFreightVectorOffset = GS_FIELD_COMMAND_OUTSTATION_REQ.CreateArmyFreightVector(builder, armyList.ToArray());

                        object obj = GS_FIELD_COMMAND_OUTSTATION_REQ.CreateGS_FIELD_COMMAND_OUTSTATION_REQ(builder,
                            13,
                            (byte)carrierMove,
                            ShipIDXVectorOffset,
                            SquadronIDXVectorOffset,
                            ArmyFreightVectorOffset,
                            startX, startY,
                            organParam.x, organParam.y,
                            NrTSingleton<User>.Instance.CARRIERID,
                            TicketKind,
                            TicketCount,
                            Convert.ToSByte(ForwardDeploy.IsFreeForwardDeploy()),
                            PathsVectorOffsset,
                            (int)mDataInfo.Type);

                        return obj;
                    },
                    true);
        

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_sailing", AudioManager.ePlayType.FORCE);

        // 편성 정보 기억
        SavePrevOrganInfo();

        // The handler is attached only while this quest's value is still 0, so it watches only for
        // the first deploy.
        EpicQuest questData = NrTSingleton<QuestManager>.Instance.EpicQuestList.Get(9) as EpicQuest;
        if (null != questData)
        {
            if (0 == questData.CurrentValue)
                questData.OnUpdated += CheckFirstDeployEvent;
        }

        Close();
    }

    /// <summary>
    /// Plays cinema 2 when the quest value reaches exactly 1, and removes itself on the first
    /// update whatever the value, so it fires at most once per subscription.
    /// </summary>
    private void CheckFirstDeployEvent(EpicQuest quest)
    {
        if (quest.CurrentValue == 1L)
        {
            EVENT.CinemaDirection.Run(2);
        }

        quest.OnUpdated -= CheckFirstDeployEvent;
    }

    //--------------------------------------------
    public override bool CheckAttackable(bool showPopup)
    {
        // Passes only if the base check passes, the player has a positive carrier id, and that
        // carrier exists with durability above zero. The durability popup is shown whatever
        // showPopup says, while a missing carrier id fails silently.
        if (base.CheckAttackable(showPopup))
        {
            if (0 >= NrTSingleton<User>.Instance.CARRIERID)
            {
                return false;
            }
            // 캐리어의 생존여부
            Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
            if (carrier == null || 0 >= carrier.m_iCarrierDuability.Value) {
                PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_CARRIER_NOT_ENOUGH_DURABILITY"));
                return false;
            }

            return true;
        }

        return false;
    }

    //--------------------------------------------
    protected override int ShipMax()
    {
        // The ship limit is the raw capacity of the player's own carrier kind, with no buffs
        // applied.
        int carrierid = NrTSingleton<User>.Instance.GetCarrierInfoMySelf().m_iCarrierKind;
        return CarrierInfo.Find(carrierid).SpecShipCapacity;
    }

    //--------------------------------------------
    protected override int AirMax()
    {
        // Returns 0 when the carrier kind has no data. Otherwise the spec squadron capacity is
        // passed through the carrier's buffs and floored, e.g. a buffed 12.7 gives 12.
        Carrier CarrierInfoData = NrTSingleton<User>.Instance.GetCarrierInfoMySelf();
        CarrierInfoData data = CarrierInfo.Find(CarrierInfoData.m_iCarrierKind);
        if (null == data)
            return 0;

        // 편성가능 수 변경 기능 적용
        float capacity = (float)BuffStatManager.GetCarrier(CarrierInfoData.m_iCarrierID).GetSquadronCapacity(data.SpecSquadronCapacity, new BuffCondition(), null);
        capacity = (float)Math.Floor(capacity);
        return (int)capacity;
    }

    //--------------------------------------------
    protected override int ArmyMaxCount()
    {
        // Same buff-then-floor rule as AirMax, applied to the army capacity, and 0 when the
        // carrier kind has no data.
        Carrier CarrierInfoData = NrTSingleton<User>.Instance.GetCarrierInfoMySelf();
        CarrierInfoData data = CarrierInfo.Find(CarrierInfoData.m_iCarrierKind);
        if (null == data)
            return 0;

        // 편성가능 수 변경 기능 적용
        float capacity = (float)BuffStatManager.GetCarrier(CarrierInfoData.m_iCarrierID).GetArmyCapacity(data.SpecArmyCapacity, new BuffCondition(), null);
        capacity = (float)Math.Floor(capacity);
        return (int)capacity;
    }
    //--------------------------------------------
    public void SetUI_Deploy(AttackOrganizationData data, GameDefine.eDEPARTURE_SIDE side)
    {
        // 캐리어 간편창은 오브젝트 정보가 없다.
        FieldObject.CurFieldObject = null;
        // The third argument is passed as true, as in the other entry points.
        SetUI(data, side, true);
    }

    /// <summary>
    /// Sends a carrier move request to the given end cell, then plays the sailing sound and closes.
    /// Unlike SendDeploy, it needs no mDataInfo, sends no fleet lists and does not save the
    /// organization.
    /// </summary>
    public void SendMove(int TicketKind, int CostCount, short endCellX, short endCellY)
    {
        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_CARRIER_MOVE_REQ>(
                ePACKET_ID.GS_FIELD_COMMAND_CARRIER_MOVE_REQ,
                ePACKET_ID.GS_FIELD_COMMAND_CARRIER_MOVE_ACK,
                delegate
                {
                    // border:1 실제 GameType
                    FieldType nowGameType = NrTSingleton<User>.Instance.Field_Type;

                    FlatBufferBuilder builder = NFlatBufferBuilder.FBB;
                    // Carrier moves start from the SECOND departure side, while deploys start from
                    // FIRST.
                    short startX = NrTSingleton<User>.Instance.Field_Pos_X(nowGameType, GameDefine.eDEPARTURE_SIDE.SECOND);
                    short startY = NrTSingleton<User>.Instance.Field_Pos_Y(nowGameType, GameDefine.eDEPARTURE_SIDE.SECOND);

                    GameDefine.eFIELD_CARRIER_MOVE carrierMove = GameDefine.eFIELD_CARRIER_MOVE.CARRIER_MOVE;
                    // The path is always computed with carrier occupancy, as in SendDeploy.
                    List<Offset<VECTOR2>> targetPaths = FieldMapManager.Get(nowGameType).GetPaths4Protocol(startX, startY, endCellX, endCellY, Field.Occupancy.IMPOSSIBLE_AFFILIATE_OBJECT);
                    VectorOffset PathsVectorOffsset = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_CARRIER_MOVE_REQ.CreatePathsVector(builder, targetPaths.ToArray());

                    object obj = GS_FIELD_COMMAND_CARRIER_MOVE_REQ.CreateGS_FIELD_COMMAND_CARRIER_MOVE_REQ(builder,
                        13,
                        (byte)carrierMove,
                        startX, 
                        startY,
                        endCellX,
                        endCellY,
                        NrTSingleton<User>.Instance.CARRIERID,
                        TicketKind,
                        CostCount,
                        Convert.ToByte(ForwardDeploy.IsFreeForwardDeploy()),
                        PathsVectorOffsset
                        );

                    return obj;
                },
                true);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_sailing", AudioManager.ePlayType.FORCE);
        Close();
    }
};
