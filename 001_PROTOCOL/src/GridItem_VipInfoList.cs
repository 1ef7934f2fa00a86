/*
 * Holds and shows one VIP buff row. The info constructor scales the current and next values by the
 * decline type, and by 0.01 for percent buffs. It also finds the VIP level that opens the buff.
 * SetGridData shows the open layout when the scaled current value is nonzero, with values, icon,
 * name and an active highlight. Otherwise it shows the locked layout with the opening level. The
 * detail button opens VIPBuffDetailDlg for the row's buff.
 */
using UnityEngine;

using PROTOCOL;
using ValtaNix;

public class VipInfoListGridItemInfo : InfinityGridItemInfo
{
    public long BuffUID;
    public double BuffState;
    public double NextBuffState;
    public bool IsPercent;
    public bool IsTime;
    public int OpenVipLevel;
    public int NextLevel;
    public bool IsActiveType;
    public int currentLevel;

    public int Stat_Decline_Type = 1;

    /// <summary>
    /// Any nonzero isActiveType sets IsActiveType. The percent scaling happens after the decline
    /// type, so _BuffState 300 with decline type -1 gives -300, then -3.
    /// </summary>
    public VipInfoListGridItemInfo(int _BuffUID, double _BuffState, bool _IsPercent, double _NextBuffState, int _nextlevel, int _currentLevel, int _Stat_Decline_Type = 1, int isActiveType = 0)
    {
        Stat_Decline_Type = _Stat_Decline_Type;
        BuffUID = _BuffUID;
        BuffState = _BuffState * Stat_Decline_Type;
        IsPercent = _IsPercent;
        NextBuffState = _NextBuffState * Stat_Decline_Type;
        NextLevel = _nextlevel;
        if (isActiveType == 0)
        {
            IsActiveType = false;
        }
        else
        {
            IsActiveType = true;
        }

        if (IsPercent)
        {
            BuffState *= 0.01d;
            NextBuffState *= 0.01d;
        }

        if (BuffUID == 800010001L)
        {
            IsTime = true;
        }

        // A result of 0 from Datas.VipInfo falls back to Datas.VipActiveInfo. LockBuffByVip shows
        // the final value in its lock text.
        OpenVipLevel = Datas.VipInfo.WhenOpenVipBuffFromLevel((int)BuffUID);
        if (OpenVipLevel == 0)
        {
            OpenVipLevel = Datas.VipActiveInfo.WhenOpenVipBuffFromLevel((int)BuffUID);
        }

        currentLevel = _currentLevel;
    }

}
public class GridItem_VipInfoList : InfinityGridItem
{
    public enum Components
    {
        Button_DetailInfo,

        // Open
        Open,
        Sprite_Up,
        Label_Next,
        Sprite_BuffIcon,
        Label_InfoNum,
        Label_InfoNum_Next,
        Label_BuffName,

        // Locked
        Locked,
        Label_BuffName_Locked,
        Label_LockInfo,
        Bg_Active_On
    }
    private VipInfoListGridItemInfo info;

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
        BindEvent<UIButton>(Components.Button_DetailInfo, OnClick_DetailInfo);
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        info = obj[ 1 ] as VipInfoListGridItemInfo;
        if( info == null )
        {
            return;
        }

        // A current value of exactly 0, after scaling, selects the locked layout.
        if( info.BuffState != 0 )
        {
            OpenBuffByVip();
        }
        else
        {
            // VIP 비활성화 상태
            LockBuffByVip();
        }
    }

    public VipInfoListGridItemInfo getInfo()
    {
        return info;
    }

    /// <summary>
    /// Replaces only the stored next value; the labels change only when OpenBuffByVip runs again.
    /// info must already be set by SetGridData.
    /// </summary>
    public void setNextBuffState(long _nextstate)
    {
        info.NextBuffState = _nextstate;
    }

    //=========================================================================
    // Private Function
    //=========================================================================
    private void OpenBuffByVip()
    {
        // 버프 열려있음
        SetActive(Components.Open, true);
        SetActive(Components.Locked, false);
        // Vip에 유리한 화살표 보여주기
        if (NrTSingleton<User>.Instance.vipInfo.Level >= Datas.VipInfo.Length)
        {
            // The arrow is hidden once the user's VIP level reaches the number of entries in
            // Datas.VipInfo, and shown below that.
            SetActive(Components.Sprite_Up, false);
        }
        else
        {
            SetActive(Components.Sprite_Up, true);
        }

        string BuffState = string.Empty;

        if (info.IsPercent)
            BuffState = PublicUIMethod.GetPercentString();

        if (info.IsTime)
            BuffState = NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT");

        // 이 VIP 단계에서 열려 있냐? // Vip단계가 같으면 같은단계에서 나오는 UI
        SetText(Components.Label_InfoNum, info.BuffState.ToString() + BuffState);
        // The next-value and next-level labels show when the next value is positive or the user is
        // below the top level. At the top level with a next value of 0 or less, both are hidden.
        // The suffix chosen above is reused for both values.
        if (info.NextBuffState > 0 || NrTSingleton<User>.Instance.vipInfo.Level < Datas.VipInfo.Length)
        {
            SetActive(Components.Label_InfoNum_Next, true);
            SetText(Components.Label_InfoNum_Next, info.NextBuffState.ToString() + BuffState);
            SetActive(Components.Label_Next, true);
            string NextLevel = string.Format("{0} {1}", NTextManager.Instance.GetText("UI_VIP_NEXT_LEVEL_FORMAT"), info.NextLevel);
            SetText(Components.Label_Next, NextLevel);
        }
        else
        {
            SetActive(Components.Label_InfoNum_Next, false);
            SetActive(Components.Label_Next, false);
        }
        // BuffType별로 UI 변경해줌
        Datas.VipUiInfoData vipUiInfo = Datas.VipUiInfo.Find((int)info.BuffUID);
        // Without a VipUiInfo entry, the icon and name are not set and keep their previous
        // content.
        if (vipUiInfo != null)
        {
            SetSprite(Components.Sprite_BuffIcon, vipUiInfo.Icon, false);
            SetText(Components.Label_BuffName, NTextManager.Instance.GetText(vipUiInfo.Instruction));
        }

        // 버프가 STATIC_DECLINE인 경우는 설명에 액티브오브젝트 적용
        if (!info.IsActiveType)
        {
            // Rows that are not active-type always show the highlight. Active-type rows show it
            // only at the user's current VIP level, and then only while IsVIPActive() is true.
            SetActive(Components.Bg_Active_On, true);
        }
        else
        {
            // 현재 VIP단계와 InfoList의 Vip단계가 동일한 경우만.
            if (NrTSingleton<User>.Instance.vipInfo.Level == info.currentLevel)
            {
                // 조건에 맞는 버프 설명에 액티브 켜줌.
                SetActive(Components.Bg_Active_On, NrTSingleton<User>.Instance.vipInfo.IsVIPActive());
            }
            else
            {
                SetActive(Components.Bg_Active_On, false);
            }
        }
    }

    private void LockBuffByVip()
    {
        SetActive(Components.Open, false);
        SetActive(Components.Locked, true);
        Datas.VipUiInfoData vipUiInfo = Datas.VipUiInfo.Find((int)info.BuffUID);
        if (vipUiInfo != null)
        {
            SetText(Components.Label_BuffName_Locked, NTextManager.Instance.GetText(vipUiInfo.Instruction));
        }

        // The UI_VIP_NEXT_BUFF text is a format string whose {0} receives OpenVipLevel.
        string lockinfostring = string.Format(NTextManager.Instance.GetText("UI_VIP_NEXT_BUFF"), info.OpenVipLevel);
        SetText(Components.Label_LockInfo, lockinfostring);
    }

    // VIP 능력 상세정보 보기
    private void OnClick_DetailInfo()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        VIPBuffDetailDlg findUIForm = UIFormManager.Instance.GetUIForm<VIPBuffDetailDlg>("VIPBuffDetailDlg", "UI Root");
        // BuffUID is narrowed to int for the dialog, as in the other lookups in this class.
        findUIForm.SetBuffInfo((int)info.BuffUID);
        findUIForm.Open();
    }
}
