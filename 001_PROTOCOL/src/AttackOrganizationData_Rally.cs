/*
 * Builds the attack-organization data for a rally and decides which rally attack mode it uses. The
 * first constructor works from the currently selected field cell, or from a trade-city kind, and
 * reads the cell's occupancy. The second constructor works from an existing RallyInfo and reads
 * the rally's target type. Both start from mode NONE and keep it when no case applies. Both also
 * set x and y, which the rally dialog later uses as the rally origin.
 */
using DEFINE;
using GameLogic.Field;
using UnityEngine;


public class AttackOrganizationData_Rally : AttackOrganizationData
{
    /// <summary>
    /// This field is set only by the RallyInfo constructor. It stays null when the object is built
    /// from the selected cell or a trade city.
    /// </summary>
    public RallyInfo _rallyInfo = null;
    /// <summary>
    /// A value above 0 marks a trade-city rally. AttackOrganizationDlg_Rally.SetUI_Rally copies it
    /// into mCitykind, and Sailing_Create then looks up the trade port position from it.
    /// </summary>
    public int tradecityKind = 0;

    public AttackOrganizationData_Rally(short x = 0, short y = 0, int tradecityKind = 0, AssembleTimeDlg.TargetInfo targetinfo = null)
        : base(Datas.eATTACK_MODE.NONE)
    {
        this.tradecityKind = tradecityKind;

        // The trade-city check wins over the selected cell. In this branch x and y keep the base
        // values, and the trade port position is resolved later in the dialog.
        if (tradecityKind > 0)
        {
            attackMode = Datas.eATTACK_MODE.RALLY_TC;
        }
        else {
            FieldObject fieldObject = FieldObject.CurFieldObject;
            // With no selected field object, the mode stays NONE and x and y are not taken from
            // any cell.
            if (fieldObject == null)
                return;

            FieldObjBuilder foBuild = fieldObject.foBuild;
            Field.Occupancy occupancy = foBuild.cell.occupancy;

            this.x = fieldObject.foBuild.x;
            this.y = fieldObject.foBuild.y;

            switch (occupancy)
            {
                case Field.Occupancy.Monster:
                    // A monster cell becomes an NPC rally only when the target info is present and
                    // flagged IsAI. A null targetinfo gives RALLY_MONSTER.
                    if (null != targetinfo && targetinfo.IsAI)
                    {
                        attackMode = Datas.eATTACK_MODE.RALLY_NPC;
                    }
                    else
                    {
                        attackMode = Datas.eATTACK_MODE.RALLY_MONSTER;
                    }
                    break;
                case Field.Occupancy.AI_Castle:
                    attackMode = Datas.eATTACK_MODE.RALLY_CASTLE;
                    break;
                case Field.Occupancy.Resource:
                    attackMode = Datas.eATTACK_MODE.RALLY_ISLE;
                    break;
                // All of these player-owned and AI-owned cell kinds map to the same RALLY_EMPIRE
                // mode.
                case Field.Occupancy.Enemy:
                case Field.Occupancy.Alliance:
                case Field.Occupancy.AI_Enemy:
                case Field.Occupancy.AI_Alliance:
                case Field.Occupancy.AI_Myself:
                case Field.Occupancy.AI_SameKingdom:
                case Field.Occupancy.AI_NPC:
                    attackMode = Datas.eATTACK_MODE.RALLY_EMPIRE;
                    break;
                // Any other occupancy, for example an empty cell, leaves the mode at NONE.
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// The position is the rally leader's cell, not the target's. The join dialog sends its fleets
    /// there.
    /// </summary>
    public AttackOrganizationData_Rally(RallyInfo rallyInfo)
        : base(Datas.eATTACK_MODE.NONE)
    {
        this._rallyInfo = rallyInfo;
        this.x = rallyInfo.LeaderX;
        this.y = rallyInfo.LeaderY;

        // For example, a TRADE_CITY target gives RALLY_TC, and a USER target gives NONE. A target
        // type not listed here also leaves NONE, because the switch has no default.
        switch (rallyInfo.eTarget)
        {
            case GameDefine.eBattleUserType.MONSTER:
                // A MONSTER target whose guild ID is an empire NPC is promoted to RALLY_NPC.
                if (PublicMethod.IsEmpireNPC(rallyInfo.TargetGuildID))
                {   // 그럴리가...
                    attackMode = Datas.eATTACK_MODE.RALLY_NPC;
                }
                else
                {
                    attackMode = Datas.eATTACK_MODE.RALLY_MONSTER;
                }
                break;
            case GameDefine.eBattleUserType.CASTLE:
                attackMode = Datas.eATTACK_MODE.RALLY_CASTLE;
                break;
            case GameDefine.eBattleUserType.AIRMONSTERMOTHERCARRIER:
                attackMode = Datas.eATTACK_MODE.RALLY_EMPIRE;
                break;
            case GameDefine.eBattleUserType.USER_NPC:
                attackMode = Datas.eATTACK_MODE.RALLY_NPC;
                break;
            case GameDefine.eBattleUserType.AI_BATTLEOCCUPYISLAND:
                attackMode = Datas.eATTACK_MODE.RALLY_ISLE;
                break;
            case GameDefine.eBattleUserType.TRADE_CITY:
                attackMode = Datas.eATTACK_MODE.RALLY_TC;
                break;
            case GameDefine.eBattleUserType.USER:
            case GameDefine.eBattleUserType.USERPROXY:
            case GameDefine.eBattleUserType.USERMAX:
            case GameDefine.eBattleUserType.USER_FLEET:
                attackMode = Datas.eATTACK_MODE.NONE;
                break;
        }
    }
}
