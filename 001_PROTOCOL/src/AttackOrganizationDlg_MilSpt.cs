/*
 * Organization dialog that sends the fleet to support a rally, either at a guild building or at a
 * carrier. SetCurFieldObject stores the target, and SetUI_GuildSpt opens the UI with data whose
 * attack mode was chosen from that target's occupancy. Sailing picks a move type and owner id from
 * the occupancy, sends a rally fleet-support request with the fleet lists and path, plays the
 * sailing sound, closes, and then saves the organization.
 */
using System;
using System.Collections.Generic;
using DEFINE;
using ValtaNix;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using PROTOCOL.GAME.ID;
using GameLogic;
using GameLogic.Field;

public class AttackOrganizationDlg_MilSpt : AttackOrganizationDlg
{
    /// <summary>
    /// Set only through SetCurFieldObject; sailing does nothing while it is null.
    /// </summary>
    FieldObject CurFieldObject;

    public AttackOrganizationDlg_MilSpt()
    {
    }

    /// <summary>
    /// Uses the plain attack button rather than an item-use one.
    /// </summary>
    protected override Components GetAttackComponent()
    {
        return Components.Btn_Attack;
    }

    protected override void OnClick_Sailing()
    {
        if (CurFieldObject == null)
            return;

        FieldObjBuilder target = CurFieldObject.foBuild;
        // The occupancy comes from the field object itself, not from its build cell as in the
        // other dialogs.
        Field.Occupancy fieldOccupancy = CurFieldObject.occupancy;

        short targetX = target.x;
        short targetY = target.y;

        // Sailing to an empty cell reports network error 6037 and sends nothing.
        if (fieldOccupancy == Field.Occupancy.EMPTY)
        {
            ErrorNetworkHandler.OnError(6037);
            return;
        }

        if (mDataInfo == null)
            return;

        // These defaults, move type 4 with owner id 0 and carrier flag 0, stay for any occupancy
        // other than the ones below.
        byte moveType = 4;
        long uid_guildid = 0;
        long isFleetSupportTo_Carrier = 0;
        // move type 
        if (fieldOccupancy == Field.Occupancy.GUILD_IMPERIALARAMA ||
            fieldOccupancy == Field.Occupancy.GUILD_MILITARY_EMBASSY)
        {
            // MoveType: eFIELD_MOVE_TYPE.MOVE_TYPE_GUILD_FLEETSUPPORT = 25
            moveType = 25;
            uid_guildid = NrTSingleton<User>.Instance.GUILDID;
            // The flag is set to 1 only for the guild-building case and goes into the first
            // reserved field of the request.
            isFleetSupportTo_Carrier = 1;
        }
        else if (fieldOccupancy == Field.Occupancy.IMPOSSIBLE_AFFILIATE_OBJECT)
        {
            // MoveType: eFIELD_MOVE_TYPE.MOVE_TYPE_CARRIER_FLEETSUPPORT = 26
            moveType = 26;
            // Carrier support sends the player's carrier id as the owner and leaves the flag at 0.
            uid_guildid = NrTSingleton<User>.Instance.CARRIERID;
        }

        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ>(
                ePACKET_ID.GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ,
                ePACKET_ID.GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK,
                () =>
                {
                    VectorOffset ShipIDXVectorOffset = GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetShipIDList(mCurBeginPos).ToArray());
                    VectorOffset SquadronIDXVectorOffset = GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.CreateSquadronIDXVector(NFlatBufferBuilder.FBB, CurOrgData.GetSquadronIDList(mCurBeginPos).ToArray());
                    VectorOffset ArmyFreightVectorOffset = GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.CreateArmyFreightVector(NFlatBufferBuilder.FBB, CurOrgData.GetArmyListOffset(mCurBeginPos).ToArray());

                    // border:1 실제 GameType
                    FieldType nowGameType = NrTSingleton<User>.Instance.Field_Type;

                    short startX = NrTSingleton<User>.Instance.Field_Pos_X(nowGameType, mCurBeginPos);
                    short startY = NrTSingleton<User>.Instance.Field_Pos_Y(nowGameType, mCurBeginPos);
                    // The path is computed with the target's own occupancy.
                    List<Offset<VECTOR2>> Paths_offset = FieldMapManager.Get(nowGameType).GetPaths4Protocol(
                        startX,
                        startY,
                        targetX,
                        targetY,
                        fieldOccupancy);

                    VectorOffset PathsVectorOffsset = GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.CreatePathsVector(NFlatBufferBuilder.FBB, Paths_offset.ToArray());

                    object obj = GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.CreateGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ
                    (NFlatBufferBuilder.FBB,
                    moveType, // targetUID가 guildobject -> 25, '정착지or본국(캐리어구조대 아님)지원(집결)'을 '길드점령 지원(집결)'으로 바꿈
                    ShipIDXVectorOffset,
                    SquadronIDXVectorOffset,
                    ArmyFreightVectorOffset,// List<ARMY> ArmyFreight
                    startX,
                    startY,
                    targetX,
                    targetY,
                    uid_guildid,
                    isFleetSupportTo_Carrier, // RESERVED0 (NET_Fleet_d)
                    0, // RESERVED1
                    0, // RESERVED2
                    PathsVectorOffsset,
                    false,
                    (int)mDataInfo.Type,
                    0
                    );
                    return obj;
                },
                true);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_sailing", AudioManager.ePlayType.FORCE);

        // The dialog is closed before the organization is saved here, the reverse of the other
        // dialogs.
        Close();

        SavePrevOrganInfo();
    }

    //--------------------------------------------
    public void SetUI_GuildSpt(AttackOrganizationData_MilSpt fieldObj, GameDefine.eDEPARTURE_SIDE side)
    {
        SetUI(fieldObj, side, true);
    }

    public void SetCurFieldObject(FieldObject curFieldObject)
    {
        CurFieldObject = curFieldObject;
    }
};
