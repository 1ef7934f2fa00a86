/*
 * Holds and shows one row of VIP detail info. The info constructor scales the buff value by the
 * decline type, and by 0.01 for percent buffs. SetGridData prints the VIP level and the value with
 * a unit suffix.
 */
using UnityEngine;

using PROTOCOL;
using ValtaNix;

public class VipDetailInfoListGridItemInfo : InfinityGridItemInfo
{
    public int Viplevel;
    public double BuffState;
    public bool IsPercent;
    public bool IsTime;

    public int Stat_Decline_Type = 1;

    /// <summary>
    /// Example: _BuffState 500 with _Stat_Decline_Type -1 and _IsPercent true gives -500, then -5.
    /// Only the BuffUID compared below sets IsTime, and BuffUID itself is not stored.
    /// </summary>
    public VipDetailInfoListGridItemInfo(int BuffUID, int _Viplevel, double _BuffState, bool _IsPercent, int _Stat_Decline_Type = 1)
    {
        Viplevel = _Viplevel;
        Stat_Decline_Type = _Stat_Decline_Type;
        BuffState = _BuffState * Stat_Decline_Type;
        IsPercent = _IsPercent;

        if (IsPercent)
        {
            BuffState *= 0.01;
        }

        if (BuffUID == 800010001)
        {
            IsTime = true;
        }
    }
}

public class GridItem_VipDetailnfoList : InfinityGridItem
{
    public enum Components
    {
        Label_VIPLevel,
        Label_BuffInfo,
    }

    private VipDetailInfoListGridItemInfo info;

    //=========================================================================
    // 외부기능 Function
    //=========================================================================

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        info = obj[1] as VipDetailInfoListGridItemInfo;

        if( info == null )
        {
            return;
        }

        // A level higher than the number of entries in Datas.VipInfo leaves both labels unchanged.
        if( info.Viplevel > Datas.VipInfo.Length )
        {
            return;
        }

        string leveltext = NTextManager.Instance.GetText("UI_ABILITYINFO_SOURCE_VIP") + info.Viplevel.ToString();
        SetText(Components.Label_VIPLevel, leveltext);

        string BuffState = string.Empty;

        if (info.IsPercent)
            BuffState = PublicUIMethod.GetPercentString();

        // This is checked after the percent case, so a time buff gets the MEASURE_MINUTE_COUNT
        // text even when it is also a percent buff.
        if (info.IsTime)
            BuffState = NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT");

        SetText(Components.Label_BuffInfo, info.BuffState.ToString() + BuffState);
    }

    public VipDetailInfoListGridItemInfo getInfo()
    {
        return info;
    }
}
