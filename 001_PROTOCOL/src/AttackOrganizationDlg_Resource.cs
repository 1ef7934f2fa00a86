/*
 * Sends a fleet to collect the resource on the selected field cell. SetUI_Resource must run first.
 * It sets single-phase mode with no detail slot type, and it limits the amount to the resource's
 * remaining count before showing the dialog. On the sail click, the code checks the current field
 * object and the data info, computes the path from the chosen begin position to the cell and sends
 * RESOURCE_COLLECT_REQ through a delegate that builds the FlatBuffers request. It then plays the
 * sailing sound, saves the organization and closes. Close is overridden to CloseForce, and
 * QuickSortType picks the list order from the cell's status.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;
using DEFINE;
using GameLogic.Field;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using UnityEngine;

using PROTOCOL.FLATBUFFERS;

public class AttackOrganizationDlg_Resource : AttackOrganizationDlg
{

    public AttackOrganizationDlg_Resource()
    {

    }

    public override void BindUIControls()
    {
        base.BindUIControls();
    }

    /// <summary>
    /// Every Close on this dialog, including the one after sending, goes through CloseForce.
    /// </summary>
    public override void Close()
    {
        CloseForce();
    }

    protected override void OnClick_Sailing()
    {
        FieldObject fieldObject = FieldObject.CurFieldObject;
        if (fieldObject == null)
        {
            return;
        }

        // Without data info there is no attack mode to send, so nothing is sent.
        if (mDataInfo == null)
        {
            return;
        }

        FieldObjBuilder foBuild = FieldObject.CurFieldObject.foBuild;
        short x = foBuild.x;
        short y = foBuild.y;
        Field.Occupancy occupancy = foBuild.cell.occupancy;
        long uid = foBuild.uid;
        if (occupancy != Field.Occupancy.Resource)
        {
            CloseForce();
        }

        short sPosX = FieldObject.CurFieldObject.foBuild.x;
        short sPosY = FieldObject.CurFieldObject.foBuild.y;
        FieldType fieldtype = NrTSingleton<User>.Instance.Field_Type;
        short startCellX = NrTSingleton<User>.Instance.Field_Pos_X(fieldtype, mCurBeginPos);
        short startCellY = NrTSingleton<User>.Instance.Field_Pos_Y(fieldtype, mCurBeginPos);
        // The path is computed before the delegate is created, using the target cell's occupancy,
        // and the delegate captures the list.
        List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.VECTOR2>> Paths_offset = FieldMapManager.Get(fieldtype).GetPaths4Protocol(startCellX, startCellY, sPosX, sPosY, FieldObject.CurFieldObject.foBuild.cell.occupancy);

        Func<object> fun = delegate
        {
            VectorOffset paths_, shipids_, squards_;
            // The path and ID vectors are written before the root table, as FlatBuffers requires.
            paths_ = GS_FIELD_COMMAND_RESOURCE_COLLECT_REQ.CreatePathsVector(FlatBuffers.NFlatBufferBuilder.FBB, Paths_offset.ToArray());

            shipids_ = GS_FIELD_COMMAND_RESOURCE_COLLECT_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetShipIDList(mCurBeginPos).ToArray());			// 선제에서 선택한 Ship List
            squards_ = GS_FIELD_COMMAND_RESOURCE_COLLECT_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetSquadronIDList(mCurBeginPos).ToArray());   // 선제에서 선택한 Squardon List
			
            // ndKind, interval, posser and owner are all 0 for a collection trip, and the ship-ID
            // vector is an empty default offset.
            object requestProtocol2 = GS_FIELD_COMMAND_RESOURCE_COLLECT_REQ.CreateGS_FIELD_COMMAND_RESOURCE_COLLECT_REQ(NFlatBufferBuilder.FBB
                , shipids_	// VectorOffset shipNumbers - UID List
                , squards_	// VectorOffset squadornNumbers - UID List
                , new VectorOffset()// VectorOffset ship_ids    - ID List
                , startCellX	// short        startPosX   - 시작 위치
                , startCellY	// short        startPosY   - 시작 위치
                , sPosX		// short        endPosX     - 도착 위치
                , sPosY		// short        endPosY     - 도착 위치
                , 0		// long         ndKind
                , 0	// long         interval
                , 0	// long         posser
                , 0	// long         owner
                , paths_	// VectorOffset paths       - 이동 경로(스트럭쳐 배열로 보낸다.)
                , false	// bool         isAuto      - 만약 자동화 항해일 경우 True
                , (int)mDataInfo.Type // 공격 모드
                , User.Instance.IsAutoRepair()
                );
			
            return requestProtocol2;
			
        };
        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_RESOURCE_COLLECT_REQ>(
            ePACKET_ID.GS_FIELD_COMMAND_RESOURCE_COLLECT_REQ,		//810,
            ePACKET_ID.GS_FIELD_COMMAND_RESOURCE_COLLECT_ACK,		//811
            fun);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_sailing", AudioManager.ePlayType.FORCE, 0.0f, 0.0f);

        SavePrevOrganInfo();

        Close();
    }

    protected override AttackOrganizationDlg.Components GetAttackComponent()
    {
        // The resource dialog uses the plain attack button as its action control.
        return Components.Btn_Attack;
    }

    public void SetUI_Resource(AttackOrganizationData data, GameDefine.eDEPARTURE_SIDE side)
    {
        mCurPhase = ePhase.PHASE_ONCE;
        mCurDetailSlotType = GameDefine.eCOMMON_UNIT_TYPE.None;

        // This requires a current field object. The resource data is looked up by that object's x
        // and y on the current field type.
        GameLogic.Field.FieldObjBuilder foBuild = FieldObject.CurFieldObject.foBuild;

        FieldType fieldtype = NrTSingleton<User>.Instance.Field_Type;
        GameLogic.Field.FieldResource fieldResource = FieldMapManager.Get(fieldtype).fManager.GetFieldResourceData(foBuild.x, foBuild.y);

        Datas.ResourceFleetInfoData resourceFleetInfoData = Datas.ResourceFleetInfo.Find(foBuild.ndtKind);

        // 초기 정보
        maxAmountCount = fieldResource.GetRemainCount();

        SetUI(data, side, true);
    }

    protected override Datas.eQUICK_SORT_TYPE QuickSortType()
    {
        FieldObjBuilder foBuild = FieldObject.CurFieldObject.foBuild;
        // A cell with status NONE or RESOURCE_REWARD sorts resource fleets first. Any other status
        // sorts by the last warehouse.
        if (foBuild.fieldObjStatus == GameDefine.eFIELD_OBJECT_STATUS.NONE || foBuild.fieldObjStatus == GameDefine.eFIELD_OBJECT_STATUS.RESOURCE_REWARD)
        {
            return Datas.eQUICK_SORT_TYPE.QUICK_SORT_TYPE_FIRST_RESOURCE;
        }
        else
        {
            return Datas.eQUICK_SORT_TYPE.QUICK_SORT_TYPE_LAST_WAREHOUSE;
        }
    }
}
