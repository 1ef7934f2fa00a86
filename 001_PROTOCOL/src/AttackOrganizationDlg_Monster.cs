/*
 * Sends a fleet from the organization dialog to attack the monster on the selected field cell.
 * SetUI_Monster must run first, because it stores the target index and the battle flag and then
 * shows the dialog in summary phase. On the sail click, the code checks the current field object
 * and closes the dialog unless the cell is Others. It then computes the path from the chosen begin
 * position to the target cell. Next it wraps the FlatBuffers request construction in a delegate
 * and hands it to SendBytes with the BATTLEMONSTER REQ/ACK pair. Afterwards it plays the sailing
 * sound, saves the organization and closes both this dialog and MonsterInfo_Dlg.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;
using DEFINE;
using GameLogic.Field;
using PROTOCOL.GAME.ID;
using UnityEngine;
using Datas;
using PROTOCOL.FLATBUFFERS;

public class AttackOrganizationDlg_Monster : AttackOrganizationDlg
{
    /// <summary>
    /// This value is sent in the request's ndKind slot.
    /// </summary>
    private int mIndex;
    /// <summary>
    /// This flag selects the move type that is sent, and it is filled from SetUI_Monster's isAuto
    /// argument.
    /// </summary>
    private bool mIsManualBattle;
    private int mLevel;

    protected override long GetNeedItemCount()
    {
        // A monster attack always costs the same fixed stamina amount, whatever the target level.
        return ConstInfo.StaminaSailingForMonsterAttack;
    }

    protected override void OnClick_Sailing()
    {
        FieldObject fieldObject = FieldObject.CurFieldObject;
        if (fieldObject == null)
        {
            return;
        }

        FieldObjBuilder foBuild = FieldObject.CurFieldObject.foBuild;
        short x = foBuild.x;
        short y = foBuild.y;
        Field.Occupancy occupancy = foBuild.cell.occupancy;
        long uid = foBuild.uid;
        if (occupancy != Field.Occupancy.Others)
        {
            Close();
        }
        DepartureProcessMonster();
    }

    // 공격 모드. 몬스터
    private void DepartureProcessMonster()
    {
        // Without data info there is no attack mode to send, so nothing is sent and the dialog
        // stays open.
        if (mDataInfo == null)
        {
            return;
        }

        short sPosX = FieldObject.CurFieldObject.foBuild.x;
        short sPosY = FieldObject.CurFieldObject.foBuild.y;
        FieldType fieldtype = NrTSingleton<User>.Instance.Field_Type;
        short startCellX = NrTSingleton<User>.Instance.Field_Pos_X(fieldtype, mCurBeginPos);
        short startCellY = NrTSingleton<User>.Instance.Field_Pos_Y(fieldtype, mCurBeginPos);
        // The path is computed once here, outside the delegate, and the delegate captures the
        // list. The target cell's occupancy is passed to the path search.
        List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.VECTOR2>> Paths_offset = FieldMapManager.Get(fieldtype).GetPaths4Protocol(startCellX, startCellY, sPosX, sPosY, FieldObject.CurFieldObject.foBuild.cell.occupancy);

        // The move type is 9 when mIsManualBattle is true. Otherwise it is the BATTLEMONSTER move
        // value.
        byte moveType = (byte)(mIsManualBattle ? 9 : (byte)GameDefine.eFIELD_MOVE_GOTO.BATTLEMONSTER);
        Func<object> fun = delegate
        {
            VectorOffset paths_, shipNumbers_, squadronNumbers_;
            // FlatBuffers requires every child vector to be written before the root table that
            // refers to it, so the path, ship and squadron vectors are created first.
            paths_ = GS_FIELD_COMMAND_BATTLEMONSTER_REQ.CreatePathsVector(FlatBuffers.NFlatBufferBuilder.FBB, Paths_offset.ToArray());


            // 함대
            shipNumbers_ = GS_FIELD_COMMAND_BATTLEMONSTER_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetShipIDList(mCurBeginPos).ToArray());			// 선제에서 선택한 Ship List
            squadronNumbers_ = GS_FIELD_COMMAND_BATTLEMONSTER_REQ.CreateSquadronIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetSquadronIDList(mCurBeginPos).ToArray());   // 선제에서 선택한 Squardon List
            object requestProtocol2 = GS_FIELD_COMMAND_BATTLEMONSTER_REQ.CreateGS_FIELD_COMMAND_BATTLEMONSTER_REQ(NFlatBufferBuilder.FBB
                , moveType        // sbyte                    - moveType
                , shipNumbers_    // VectorOffset shipNumbers - ShipUID List
                , squadronNumbers_// VectorOffset squadornNumbers - SquardonUID List
                , new VectorOffset()// VectorOffset ship_ids    - ShipID List
                , startCellX      // short        startPosX   - 시작 위치
                , startCellY      // short        startPosY   - 시작 위치
                , sPosX           // short        endPosX     - 도착 위치
                , sPosY           // short        endPosY     - 도착 위치
                , mIndex          // long         ndKind      - 혼시적 사용할수도
                , 0               // long         interval
                , 0               // long         poser
                , 0               // long         owner       - 점령했다면 플레이어의 UID값. 일반적으로 없다.(0)
                , paths_          // VectorOffset paths       - 이동 경로(스트럭쳐 배열로 보낸다.)
                , false           // bool         isAuto      - 만약 자동화 항해일 경우 True
                , (int)mDataInfo.Type // 공격 모드
                , User.Instance.IsAutoRepair()
                );

            return requestProtocol2;
        };

        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_BATTLEMONSTER_REQ>(
            ePACKET_ID.GS_FIELD_COMMAND_BATTLEMONSTER_REQ,		//812,
            ePACKET_ID.GS_FIELD_COMMAND_BATTLEMONSTER_ACK,		//813
            fun);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_sailing", AudioManager.ePlayType.FORCE, 0.0f, 0.0f);

        // The organization is saved after the request is handed off, so the dialog can offer the
        // same selection next time.
        SavePrevOrganInfo();

        UIFormManager.Instance.CloseUIForm<MonsterInfo_Dlg>("MonsterInfo_Dlg");
        Close();
    }

    public void SetUI_Monster(GameDefine.eDEPARTURE_SIDE side, int index, int level, bool isAuto, AttackOrganizationData data)
    {
        // The index, level and flag must be stored before SetUI, because the sail click reads them
        // later.
        mIndex = index;
        mLevel = level;
        mIsManualBattle = isAuto;

        // The phase is set before SetUI so that the dialog opens in summary form.
        mCurPhase = ePhase.PHASE_SUMMARY;
        SetUI(data, side, true);
    }
}
