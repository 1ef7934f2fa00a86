/*
 * Organization dialog for attacking guild structures, meaning imperial arama, military embassy and
 * guild wall. The target field object is stored by SetUI_GuildObject and then drives the item
 * cost, the occupancy check on sailing and the UID in the battle request. Sailing paths from the
 * chosen departure side to the stored object, sends a guild-object battle request, saves the
 * organization and closes.
 */
using System;
using System.Collections.Generic;
using DEFINE;
using ValtaNix;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using PROTOCOL.GAME.ID;
using GameLogic.Field;

public class AttackOrganizationDlg_GuildObject : AttackOrganizationDlg
{
    /// <summary>
    /// Set only by SetUI_GuildObject; while it is null the cost falls back to the base rule and
    /// sailing does nothing.
    /// </summary>
    FieldObject fieldObject;

    public AttackOrganizationDlg_GuildObject()
    {
        
    }

    /// <summary>
    /// Imperial arama and embassy cost the guild-building acting power and walls cost the wall
    /// acting power. Any other occupancy, including a broken wall, costs 0.
    /// </summary>
    protected override long GetNeedItemCount()
    {
        if (fieldObject == null)
            return base.GetNeedItemCount();

        if (fieldObject.occupancy == Field.Occupancy.GUILD_IMPERIALARAMA ||
            fieldObject.occupancy == Field.Occupancy.GUILD_MILITARY_EMBASSY)
            return Datas.ConstInfo.GuildBuildAttackActingpower;
        else if (fieldObject.occupancy == Field.Occupancy.GUILD_WALL)
            return Datas.ConstInfo.GuildWallAttackActingpower;

        return 0;
    }

    /// <summary>
    /// Works from the stored fieldObject rather than FieldObject.CurFieldObject, and closes without
    /// sending for any target that is not one of the three guild structures.
    /// </summary>
    protected override void OnClick_Sailing()
    {
        if (fieldObject == null)
            return;

        FieldObjBuilder target = fieldObject.foBuild;
                
        short targetX = target.x;
        short targetY = target.y;
        Field.Occupancy fieldOccupancy = target.cell.occupancy;
        long targetUID = target.uid;

        if (fieldOccupancy != Field.Occupancy.GUILD_IMPERIALARAMA &&
            fieldOccupancy != Field.Occupancy.GUILD_MILITARY_EMBASSY &&
            fieldOccupancy != Field.Occupancy.GUILD_WALL)
        {
            Close();
            return;
        }

        // The coordinates and path occupancy come from the stored field object.
        short afterX = targetX;
        short afterY = targetY;

        FieldType type = NrTSingleton<User>.Instance.Field_Type;
        short startX = NrTSingleton<User>.Instance.Field_Pos_X(type, mCurBeginPos);
        short startY = NrTSingleton<User>.Instance.Field_Pos_Y(type, mCurBeginPos);
        List<Offset<VECTOR2>> Paths_offset = FieldMapManager.Get(type).GetPaths4Protocol(startX, startY, afterX, afterY,
            fieldOccupancy);

        // Reached only after the null and occupancy checks above, which the unchecked fieldObject
        // access in DepartureProcessBattleGuildObject depends on.
        DepartureProcessBattleGuildObject(startX, startY, afterX, afterY, Paths_offset);
      
    }

    /// <summary>
    /// Sends the guild-object battle request with the fleet lists from mCurBeginPos, the given path
    /// and the target UID, then saves the organization and closes. Nothing is sent when mDataInfo
    /// is null.
    /// </summary>
    void DepartureProcessBattleGuildObject(short startX, short startY, short endX, short endY, List<Offset<VECTOR2>> Paths_offset)
    {
        if (mDataInfo == null)
            return;
        
        FieldObjBuilder target = fieldObject.foBuild;
        
        // The target is sent by its field-object UID, read before the request is built.
        long lFieldObjectUID = target.uid;

        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ>(
        ePACKET_ID.GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ,
        ePACKET_ID.GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ,
        () =>
        {
            VectorOffset PathsVectorOffsset = GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.CreatePathsVector(NFlatBufferBuilder.FBB, Paths_offset.ToArray());
            VectorOffset ShipIDXVectorOffset = GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetShipIDList(mCurBeginPos).ToArray());
            VectorOffset SquadronIDXVectorOffset = GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.CreateSquadronIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetSquadronIDList(mCurBeginPos).ToArray());
            VectorOffset ArmyFreightVectorOffset = GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.CreateArmyFreightVector(NFlatBufferBuilder.FBB, CurOrgData.GetArmyListOffset(mCurBeginPos).ToArray());

            // The move goal is ATTACK and the move type is MOVE_TYPE_GUILD_OBJECT; the auto-repair
            // setting is read from the user at build time.
            object obj = GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.CreateGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ
                    (NFlatBufferBuilder.FBB,
                    (byte)DEFINE.GameDefine.eFIELD_MOVE_GOTO.ATTACK, // (byte)eFIELD_MOVE_GOTO = 9
                    (byte)DEFINE.GameDefine.eFIELD_MOVE_TYPE.MOVE_TYPE_GUILD_OBJECT, // (byte)eFIELD_MOVE_TYPE = 9 
                    ShipIDXVectorOffset,
                    SquadronIDXVectorOffset,
                    ArmyFreightVectorOffset, // List<ARMY> ArmyFreight
                    startX,
                    startY,
                    endX,
                    endY,
                    lFieldObjectUID,
                    0,
                    0,
                    0,
                    PathsVectorOffsset,
                    false,
                    (int)mDataInfo.Type,
                    NrTSingleton<User>.Instance.IsAutoRepair()
                    );
            return obj;
        },
        true);

        // 편성 정보 기억
        SavePrevOrganInfo();

        Close();
    }

    /// <summary>
    /// The object must be stored before SetUI, because cost and attackability checks made during
    /// setup read it.
    /// </summary>
    public void SetUI_GuildObject(FieldObject fieldObject, AttackOrganizationData data, GameDefine.eDEPARTURE_SIDE side)
    {
        this.fieldObject = fieldObject;
        SetUI(data, side, true);
    }
};
