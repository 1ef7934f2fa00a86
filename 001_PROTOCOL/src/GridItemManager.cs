/*
 * Two comparers that sort in descending order: army pairs by their integer key, and missile
 * records by i32MissileKind, so larger values come first.
 */
using System.Collections;
using System.Collections.Generic;
using Datas;
using PROTOCOL.BASE;
using UnityEngine;

public class ArmyComparer : IComparer<KeyValuePair<int, int>>
{
    /// <summary>
    /// Equal keys return 0. List.Sort is not stable, so entries with equal keys may end up in any
    /// order.
    /// </summary>
    public int Compare(KeyValuePair<int, int> a, KeyValuePair<int, int> b)
    {
        if (a.Key > b.Key)
            return -1;
        else if (a.Key < b.Key)
            return 1;
        else return 0;
    }
}

public class MissileComparer : IComparer<PROTOCOL.COMMON.MISSILE_INFO>
{
    public int Compare(PROTOCOL.COMMON.MISSILE_INFO a, PROTOCOL.COMMON.MISSILE_INFO b)
    {
        if (a.i32MissileKind > b.i32MissileKind)
            return -1;
        else if (a.i32MissileKind < b.i32MissileKind)
            return 1;
        else return 0;
    }
}
