/*
 * Prepares and launches airstrikes from the organization dialog, either against the selected field
 * object or against a trade city's port. The three SetUI_ methods all set single-phase mode with
 * the Strike slot type. Only SetUI_StrikeTradeCity stores a city kind; the other two reset it to
 * -1. The sail click routes on that kind. NormalStrike targets the current field object's cell,
 * and TradeCityStrike targets the port position for the city kind. Each computes a path from the
 * chosen begin position and passes it, with its move type, to DepartureProcessBattleStrike.
 * GetNeedItemCount adjusts the stamina cost by attack mode.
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
using Vector2 = UnityEngine.Vector2;

public class AttackOrganizationDlg_Strike : AttackOrganizationDlg
{
    /// <summary>
    /// The default -1 means no trade city. Any value above 0 sends the sail click to
    /// TradeCityStrike.
    /// </summary>
    private int m_iTradeCityKind = -1;

    protected override Components GetAttackComponent()
    {
        return base.GetAttackComponent();
    }

    protected override long GetNeedItemCount()
    {
        // NPC airstrikes and castle strikes cost fixed stamina constants. Carrier and isle
        // airstrikes scale the base cost by a ratio in units of 1/10000.
        if (mDataInfo.Type == eATTACK_MODE.STRIKE_AIRSTRIKE_NPC)
        {
            return ConstInfo.StaminaSailingForNpcAirstrike;
        }
        if (mDataInfo.Type == eATTACK_MODE.STRIKE_CASTLE)
        {
            return ConstInfo.StaminaSailingForNpcAttack;
        }
        if (mDataInfo.Type == eATTACK_MODE.STRIKE_AIRSTRIKE_CARRIER)
        {
            long a = base.GetNeedItemCount();
            // For example, a base cost of 200 with a ratio of 5000 gives 200 × 5000 × 0.0001 =
            // 100. The cast to long drops any fraction.
            return (long)((double)a * ConstInfo.BattlePointRatioCarrierAirstrike * 0.0001);
        }
        if (mDataInfo.Type == eATTACK_MODE.STRIKE_AIRSTRIKE_ISLE)
        {
            long a = base.GetNeedItemCount();
            return (long)((double)a * ConstInfo.BattlePointRatioIsleAirstrike * 0.0001);
        }
        return base.GetNeedItemCount();
    }

    protected override void OnClick_Sailing()
    {
        if (m_iTradeCityKind > 0)
        {
            TradeCityStrike();
        }
        else
        {
            NormalStrike();
        }
    }

    public void SetUI_Strike(AttackOrganizationData data, GameDefine.eDEPARTURE_SIDE side)
    {
        // The kind is reset here so that a dialog reused after a trade-city strike does not keep
        // targeting the port.
        m_iTradeCityKind = -1;
        mCurPhase = ePhase.PHASE_ONCE;
        mCurDetailSlotType = GameDefine.eCOMMON_UNIT_TYPE.Strike;

        SetUI(data, side, true);
    }

    // 모항 공습
    public void SetUI_StrikeTradeCity(int iCityKind, AttackOrganizationData data, GameDefine.eDEPARTURE_SIDE side)
    {
        // Only this setup stores a city kind, which makes the sail click use TradeCityStrike.
        m_iTradeCityKind = iCityKind;
        mCurPhase = ePhase.PHASE_ONCE;
        mCurDetailSlotType = GameDefine.eCOMMON_UNIT_TYPE.Strike;

        SetUI(data, side, true);
    }

    // 함재기 공습
    public void SetUI_StrikeCarrier(AttackOrganizationData data, GameDefine.eDEPARTURE_SIDE side)
    {
        m_iTradeCityKind = -1;
        mCurPhase = ePhase.PHASE_ONCE;
        mCurDetailSlotType = GameDefine.eCOMMON_UNIT_TYPE.Strike;

        SetUI(data, side, true);
    }

    void NormalStrike()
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
        if (occupancy != Field.Occupancy.Monster && occupancy != Field.Occupancy.AI_Castle)
        {
            Close();
        }

        short sPosX = FieldObject.CurFieldObject.foBuild.x;
        short sPosY = FieldObject.CurFieldObject.foBuild.y;
        FieldType fieldtype = NrTSingleton<User>.Instance.Field_Type;
        short startCellX = NrTSingleton<User>.Instance.Field_Pos_X(fieldtype, mCurBeginPos);
        short startCellY = NrTSingleton<User>.Instance.Field_Pos_Y(fieldtype, mCurBeginPos);

        // The path goes to the selected cell and passes that cell's occupancy to the path search.
        List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.VECTOR2>> Paths_offset = FieldMapManager.Get(fieldtype).GetPaths4Protocol(startCellX, startCellY, sPosX, sPosY, FieldObject.CurFieldObject.foBuild.cell.occupancy);

        // A normal strike sends 0 as the city kind.
        DepartureProcessBattleStrike(GameDefine.eFIELD_MOVE_GOTO.BATTLEMONSTERAIRSTRIKE, startCellX, startCellY, sPosX, sPosY, Paths_offset, 0);
    }

    void TradeCityStrike()
    {
        FieldType fieldtype = NrTSingleton<User>.Instance.Field_Type;
        // The port position is a float vector and is truncated to short grid coordinates.
        Vector2 pos = FieldMapManager.Get(fieldtype).fMap.GetTradePortPosition(m_iTradeCityKind);
        short sPosX = (short)pos.x;
        short sPosY = (short)pos.y;
        short startCellX = NrTSingleton<User>.Instance.Field_Pos_X(fieldtype, mCurBeginPos);
        short startCellY = NrTSingleton<User>.Instance.Field_Pos_Y(fieldtype, mCurBeginPos);

        // Trade-port paths are searched as Myself occupancy. The city kind is passed on with the
        // TCAIRSTRIKE move type.
        List<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.VECTOR2>> Paths_offset = FieldMapManager.Get(fieldtype).GetPaths4Protocol(startCellX, startCellY, sPosX, sPosY, Field.Occupancy.Myself);

        DepartureProcessBattleStrike(GameDefine.eFIELD_MOVE_GOTO.TCAIRSTRIKE, startCellX, startCellY, sPosX, sPosY, Paths_offset, m_iTradeCityKind);
    }
}
