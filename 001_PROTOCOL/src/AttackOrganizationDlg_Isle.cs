/*
 * Organization dialog for sieging islands, either a user's settlement or an NPC empire island. It
 * swaps the summary-phase OK button for an item-use attack button tinted by attackability. The
 * item cost depends on whether the target is an NPC. Sailing paths to the current field object and
 * uses the shared default battle departure.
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
/// 정착지 공성
/// </summary>
public class AttackOrganizationDlg_Isle : AttackOrganizationDlg
{
    UIButton Btn_Attack_UseItem;
    /// <summary>
    /// Set only by SetUI_ToUserIsle; the cost and sailing code in this class read
    /// FieldObject.CurFieldObject instead.
    /// </summary>
    FieldObject fieldObject;    // 유저가 선택한 FieldObject
    /// <summary>
    /// Chooses the cost rule: a fixed stamina cost for NPC islands, otherwise a cost based on the
    /// target's level.
    /// </summary>
    bool isNpc;

    public AttackOrganizationDlg_Isle()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        // Bound after the base controls so the extra attack button is available to SetupBottom.
        Btn_Attack_UseItem = GetControl<UIButton>(Components.Btn_Attack_UseItem);
    }

    public override void OnClick_DetailOK()
    {
        base.OnClick_DetailOK();
    }

    public override void OnClick_DetailCancel()
    {
        base.OnClick_DetailCancel();
    }

    protected override void SetupTitle(OrgData orgData, Datas.OrganizationInfoData mDataInfo)
    {
        base.SetupTitle(orgData, mDataInfo);
    }

    /// <summary>
    /// In the summary phase the item-attack button replaces OK and is tinted white when
    /// CheckAttackable(false) passes and gray otherwise. The colors only change its look, and in
    /// other phases OK is shown again.
    /// </summary>
    protected override void SetupBottom(OrgData orgData, Datas.OrganizationInfoData mDataInfo, bool isTimeReset = false)
    {
        base.SetupBottom(orgData, mDataInfo, isTimeReset);

        if (ePhase.PHASE_SUMMARY == mCurPhase)
        {
            SetActive(Components.Btn_Attack_UseItem, true);
            SetActive(Components.Btn_OK, false);

            if (CheckAttackable(false))
            {
                Btn_Attack_UseItem.defaultColor = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.WHITE);
                Btn_Attack_UseItem.hover = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.WHITE);
            }
            else
            {
                Btn_Attack_UseItem.defaultColor = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.GRAY);
                Btn_Attack_UseItem.hover = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.GRAY);
            }
        }
        else
        {
            SetActive(Components.Btn_OK, true);
        }
    }

    /// <summary>
    /// Points the base class at the item-use button as the attack control.
    /// </summary>
    protected override Components GetAttackComponent()
    {
        return Components.Btn_Attack_UseItem;
    }

    //--------------------------------------------
    protected override long GetNeedItemCount()
    {
        long point = 0;
        if (isNpc)
        {
            point = Datas.ConstInfo.StaminaSailingForNpcAttack;
        }
        else
        {
            // The level comes from FieldObject.CurFieldObject, not from the stored fieldObject.
            point = NrTSingleton<User>.Instance.GetConsumeSackPoint(FieldObject.CurFieldObject.foBuild.level);
        }
        return point;
    }

    //--------------------------------------------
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

        // Only non-empire-island targets close the dialog here, and the departure still proceeds.
        if (fieldOccupancy != Field.Occupancy.EMPIRE_ISLAND)
            Close();

        short afterX = FieldObject.CurFieldObject.foBuild.x;
        short afterY = FieldObject.CurFieldObject.foBuild.y;

        FieldType type = NrTSingleton<User>.Instance.Field_Type;
        short startX = NrTSingleton<User>.Instance.Field_Pos_X(type, mCurBeginPos);
        short startY = NrTSingleton<User>.Instance.Field_Pos_Y(type, mCurBeginPos);
        List<Offset<VECTOR2>> Paths_offset = FieldMapManager.Get(type).GetPaths4Protocol(startX, startY, afterX, afterY,
            FieldObject.CurFieldObject.foBuild.cell.occupancy);

        DepartureProcessBattleDefault(
            GameDefine.eFIELD_MOVE_GOTO.ATTACK,
            startX,
            startY,
            afterX,
            afterY,
            Paths_offset);
    }

    public void SetUI_ToUserIsle(FieldObject _fo, AttackOrganizationData data, GameDefine.eDEPARTURE_SIDE side)
    {
        fieldObject = _fo;
        isNpc = false;
        SetUI(data, side, true);
    }

    /// <summary>
    /// Leaves fieldObject as it was and switches the cost to the NPC rule.
    /// </summary>
    public void SetUI_ToEmpireIsle(AttackOrganizationData data, GameDefine.eDEPARTURE_SIDE side)
    {
        isNpc = true;
        SetUI(data, side, true);
    }
};
