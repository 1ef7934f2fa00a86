/*
 * Picks the attack mode for fleet-support organization data from the occupancy of a chosen field
 * object, starting the base at NONE and overwriting it here. Guild buildings and walls, ISLAND_0,
 * expeditions and world raid bosses map to GUILD_HQ, IMPOSSIBLE_AFFILIATE_OBJECT maps to CARRIER,
 * and any other occupancy maps to M_DEFENCE.
 */
using UnityEngine;
using GameLogic.Field;

public class AttackOrganizationData_MilSpt : AttackOrganizationData
{
    public AttackOrganizationData_MilSpt(FieldObject fieldObj) : base(Datas.eATTACK_MODE.NONE) 
    {
        switch (fieldObj.occupancy)
        {
            case Field.Occupancy.ISLAND_0:
            case Field.Occupancy.GUILD_WALL:
            case Field.Occupancy.GUILD_BROKEN_WALL:
            case Field.Occupancy.GUILD_IMPERIALARAMA:
            case Field.Occupancy.GUILD_MILITARY_EMBASSY:
            case Field.Occupancy.EXPEDITION:
            case Field.Occupancy.WORLDRAIDBOSS:
                attackMode = Datas.eATTACK_MODE.GUILD_HQ;           // 길드요새(외교&군사)
                break;

            case Field.Occupancy.IMPOSSIBLE_AFFILIATE_OBJECT:
                attackMode = Datas.eATTACK_MODE.CARRIER;           // 캐리어
                break;

            default:
                attackMode = Datas.eATTACK_MODE.M_DEFENCE;
                break;
        }
    }
};
