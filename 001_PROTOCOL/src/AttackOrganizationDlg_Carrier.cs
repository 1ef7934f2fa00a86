/*
 * Organization dialog for sending a fleet against a carrier target. It scales the base item cost
 * by a carrier-specific ratio. On sailing it paths from the chosen departure side to the current
 * field object and hands off to the shared default battle departure.
 */
using System.Collections.Generic;
using DEFINE;
using ValtaNix;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using PROTOCOL.GAME.ID;
using GameLogic.Field;

/// <summary>
/// 요격지원
/// </summary>
public class AttackOrganizationDlg_Carrier : AttackOrganizationDlg
{
    public AttackOrganizationDlg_Carrier()
    {
    }

    public override bool CheckAttackable(bool showPopup)
    {
        return base.CheckAttackable(showPopup);
    }

    protected override long GetNeedItemCount()
    {
        long orginNLack = base.GetNeedItemCount();

        // The ratio is applied in ten-thousandths and the cast truncates: a base of 200 with a
        // ratio of 5000 gives 200 * 5000 * 0.0001 = 100.
        return (long)(orginNLack * Datas.ConstInfo.BattlePointRatioCarrier * 0.0001);
    }

    protected override void OnClick_Sailing()
    {
        FieldObject fieldObj = FieldObject.CurFieldObject;
        if (fieldObj == null)
            return;

        FieldObjBuilder target = FieldObject.CurFieldObject.foBuild;

        short targetX = target.x;
        short targetY = target.y;
        Field.Occupancy fieldOccupancy = target.cell.occupancy;
        long targetUID = target.uid;

        // Only non-carrier targets close the dialog here, and execution continues into the
        // departure either way.
        if (fieldOccupancy != Field.Occupancy.IMPOSSIBLE_AFFILIATE_OBJECT)
            Close();

        // The destination is read again from CurFieldObject after the possible Close(), not from
        // the target copied above.
        short afterX = FieldObject.CurFieldObject.foBuild.x;
        short afterY = FieldObject.CurFieldObject.foBuild.y;
        FieldType type = NrTSingleton<User>.Instance.Field_Type;
        short startX = NrTSingleton<User>.Instance.Field_Pos_X(type, mCurBeginPos);
        short startY = NrTSingleton<User>.Instance.Field_Pos_Y(type, mCurBeginPos);
        List<Offset<VECTOR2>> Paths_offset = FieldMapManager.Get(type).GetPaths4Protocol(
            startX,
            startY,
            afterX,
            afterY,
            FieldObject.CurFieldObject.foBuild.cell.occupancy);

        DepartureProcessBattleDefault(
            GameDefine.eFIELD_MOVE_GOTO.ATTACK,
            startX,
            startY,
            afterX,
            afterY,
            Paths_offset);
    }

    /// <summary>
    /// Always opens the shared UI with its third argument set to true.
    /// </summary>
    internal void SetUI_Carrier(AttackOrganizationData data, GameDefine.eDEPARTURE_SIDE side)
    {
        SetUI(data, side, true);
    }
};
