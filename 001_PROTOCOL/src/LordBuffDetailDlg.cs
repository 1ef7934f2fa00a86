using ValtaNix;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Linq;
using GameLogic.BuffEx;

public class LordBuffDetailDlg : UIForm
{
    public enum Components
    {
        Back_Collider,
        Button_X,
        
        Sprite_SkillIcon,
        Label_Name,
        Label_TotalBuff,
        
        Label_KindInfo1,
        Label_Buff1,
        
        Label_KindInfo2,
        Label_Buff2,
        
        Label_KindInfo3,
        Label_Buff3,
        
        Label_KindInfo4,
        Label_Buff4,
        
        Label_KindInfo5,
        Label_Buff5,
        
        Label_KindInfo6,
        Label_Buff6,
        
        Label_KindInfo7,
        Label_Buff7,
        
        Label_KindInfo8,
        Label_Buff8,
        
        Label_KindInfo9,
        Label_Buff9,
        
        Label_KindInfo10,
        Label_Buff10,
    }

    UISprite m_buffIconSpr;
    UILabel m_buffNameTxt;
    UILabel m_buffTotalTxt;

    class DetailUnit
    {
        UILabel m_titleTxt;
        UILabel m_valueTxt;

        //--------------------------------------

        public DetailUnit(UILabel titleTxt, UILabel valueTxt)
        {
            m_titleTxt = titleTxt;
            m_valueTxt = valueTxt;
        }

        //--------------------------------------

        public string title
        {
            set
            {
                if (m_titleTxt)
                {
                    m_titleTxt.text = value;
                }
            }
        }

        //--------------------------------------

        static StringBuilder localstr = new StringBuilder(8);
        public void SetValues(double rate, double val, Datas.LordBuffShowType showType)
        {
            if (!m_valueTxt) return;

            string buffText = string.Empty;

            switch (showType)
            {
                case Datas.LordBuffShowType.DEF:
                    {

                        localstr.Length = 0;
                        localstr.Append(PublicUIMethod.GetPrintedStatString("#,0.##'%'", rate, true)).Append(' ');
                        localstr.AppendFormat("({0})", PublicUIMethod.GetPrintedStatString("#,0.##", val, true));
                        buffText = localstr.ToString();
                    }
                    break;
                case Datas.LordBuffShowType.RATE:
                    {
                        buffText = PublicUIMethod.GetPrintedStatString("#,0.##'%'", rate, true);
                    }
                    break;
                case Datas.LordBuffShowType.VALUE:
                    {
                        buffText= PublicUIMethod.GetPrintedStatString("#,0.##", val, true);
                    }
                    break;
                case Datas.LordBuffShowType.VALUE_DEF_RATE:
                    {
                        buffText = PublicUIMethod.GetPrintedStatString("#,0.##'%'", val, true);
                    }
                    break;
            }

            // 색상 결정
            bool bHasBuff = (rate < -float.Epsilon || rate > float.Epsilon) || (val < -float.Epsilon || val > float.Epsilon);

            // 버프 보너스 (%) 및 값
            if (m_valueTxt)
            {
                m_valueTxt.text = buffText;
            }

            // 버프 보너스 이름
            if (m_titleTxt)
            {
                m_titleTxt.color = bHasBuff ? new Color32(200, 200, 200, 255) : new Color32(136, 136, 136, 255);
            }
        }
    }

    static StringBuilder localstr = new StringBuilder(8);
    List<DetailUnit> m_buffDetailGroup = new List<DetailUnit>(11);
    List<int> tmp_owners = new List<int>(11);
    int m_statKind;
    int m_target;
    int m_state;

    public void SetBuffState(int kind, int target, int state)
    {
        m_statKind = kind;
        m_target = target;
        m_state = state;
    }

    //------------------------------------------------------------------------------------------------BindUI

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        // Information
        m_buffIconSpr = GetControl<UISprite>(Components.Sprite_SkillIcon);
        m_buffNameTxt = GetControl<UILabel>(Components.Label_Name);
        m_buffTotalTxt = GetControl<UILabel>(Components.Label_TotalBuff);

        // List
        m_buffDetailGroup.Add(new DetailUnit(
                                             GetControl<UILabel>(Components.Label_KindInfo1),
                                             GetControl<UILabel>(Components.Label_Buff1)));

        m_buffDetailGroup.Add(new DetailUnit(
                                             GetControl<UILabel>(Components.Label_KindInfo2),
                                             GetControl<UILabel>(Components.Label_Buff2)));

        m_buffDetailGroup.Add(new DetailUnit(
                                             GetControl<UILabel>(Components.Label_KindInfo3),
                                             GetControl<UILabel>(Components.Label_Buff3)));

        m_buffDetailGroup.Add(new DetailUnit(
                                             GetControl<UILabel>(Components.Label_KindInfo4),
                                             GetControl<UILabel>(Components.Label_Buff4)));

        m_buffDetailGroup.Add(new DetailUnit(
                                             GetControl<UILabel>(Components.Label_KindInfo5),
                                             GetControl<UILabel>(Components.Label_Buff5)));

        m_buffDetailGroup.Add(new DetailUnit(
                                             GetControl<UILabel>(Components.Label_KindInfo6),
                                             GetControl<UILabel>(Components.Label_Buff6)));

        m_buffDetailGroup.Add(new DetailUnit(
                                             GetControl<UILabel>(Components.Label_KindInfo7),
                                             GetControl<UILabel>(Components.Label_Buff7)));

        m_buffDetailGroup.Add(new DetailUnit(
                                             GetControl<UILabel>(Components.Label_KindInfo8),
                                             GetControl<UILabel>(Components.Label_Buff8)));

        m_buffDetailGroup.Add(new DetailUnit(
                                             GetControl<UILabel>(Components.Label_KindInfo9),
                                             GetControl<UILabel>(Components.Label_Buff9)));

        m_buffDetailGroup.Add(new DetailUnit(
                                             GetControl<UILabel>(Components.Label_KindInfo10),
                                             GetControl<UILabel>(Components.Label_Buff10)));
    }

    //------------------------------------------------------------------------------------------------BindEvent

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
        BindEvent<UIButton>(Components.Button_X, OnClick_X);
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    //------------------------------------------------------------------------------------------------UpdateData

    public void UpdateData()
    {
        if (m_statKind <= 0)
        {
#if UNITY_EDITOR
            Debug.LogError("Buff Kind default Data input!!!!!!!!.");
#endif
        }

        Datas.LordBuffListInfoData info = Datas.LordBuffListInfo.Find(m_statKind, m_target, m_state);
        if (info == null)
        {
#if UNITY_EDITOR
            Debug.LogError("not Find Lord Buff ID  = " + m_statKind);
#endif
            return;
        }
        if (m_buffIconSpr)
        {
            m_buffIconSpr.spriteName = info.Icon; 
        }
        if (m_buffNameTxt)
        {
            m_buffNameTxt.text = NTextManager.Instance.GetText(info.BuffText);
        }

        BuffStatManager buffMgr = NrTSingleton<User>.Instance.GetBuffStatManager();
        Datas.StatDefineData statInfo = Datas.StatDefine.Find(m_statKind);
        long nUID = NrTSingleton<User>.Instance.UID;
        long guildUID = NrTSingleton<User>.Instance.GUILDID;

        double val = 0;
        double rate = 0;

        double totalVal = 0;
        double totalRate = 0;

        // 적용된 전체 버프 수치
        double sumVal = 0;
        double sumRate = 0;

        if (info.BuffStatKind != -1)
        {
            BuffCondition cond = BuffCondition.Default;
            cond.situation = info.SituationType;

            if (info.TargetType == (int)eBUFF_TARGET.TARGET_DEBUFF)
                buffMgr.GetTotalDebuffValue(m_statKind, out totalRate, out totalVal, cond);
            else
                buffMgr.GetTotalBuffValue(m_statKind, out totalRate, out totalVal, cond);

            val = statInfo.GetPrintedValue(totalVal, info.TargetType);
            rate = statInfo.GetPrintedValue(totalRate, info.TargetType) * 0.01;
        }

        string totalBuff = string.Empty;
        
        switch (info.ShowStatType)
        {
            case Datas.LordBuffShowType.DEF:
                {
                    localstr.Length = 0;
                    localstr.Append(PublicUIMethod.GetPrintedStatString("#,0.##'%'", rate, true)).Append(' ');
                    localstr.AppendFormat("({0})", PublicUIMethod.GetPrintedStatString("#,0.##", val, true));
                    totalBuff = localstr.ToString();
                }
                break;
            case Datas.LordBuffShowType.RATE:
                {
                    totalBuff = PublicUIMethod.GetPrintedStatString("#,0.##'%'", rate, true);
                }
                break;
            case Datas.LordBuffShowType.VALUE:
                {
                    totalBuff = PublicUIMethod.GetPrintedStatString("#,0.##", val, true);
                }
                break;
            case Datas.LordBuffShowType.VALUE_DEF_RATE:
                {
                    totalBuff = PublicUIMethod.GetPrintedStatString("#,0.##'%'", val, true);
                }
                break;
        }

        if (m_buffTotalTxt)
        {
            m_buffTotalTxt.text = totalBuff;
        }

        int index = 0;

        tmp_owners.Clear();

        System.Action<DEFINE.GameDefine.eBUFF_OWNER_TYPE> GetDetailStatFromObject = (DEFINE.GameDefine.eBUFF_OWNER_TYPE type) =>
        {
            val = 0;
            rate = 0;

            if (info.BuffStatKind != -1)
            {
                BuffStatManager mg = buffMgr;
                if (type == DEFINE.GameDefine.eBUFF_OWNER_TYPE.GUILD)
                {
                    mg = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager();
                }

                BuffUnit buff = default(BuffUnit);
                if ((mg[(int)type].GetFigure(info.BuffStatKind
                                                         , info.SituationType
                                                         , (GameLogic.BuffEx.eBUFF_TARGET)info.TargetType
                                                         , ref buff))
                                                         && !buff.zero)
                {
                    sumRate += buff.percentage;
                    sumVal += buff.value;

                    val = statInfo.GetPrintedValue(buff.value, info.TargetType);
                    rate = statInfo.GetPrintedValue(buff.percentage, info.TargetType) * 0.01;
                }
            }

            m_buffDetailGroup[index++].SetValues(rate, val, info.ShowStatType);
        };

        GetDetailStatFromObject(DEFINE.GameDefine.eBUFF_OWNER_TYPE.HERO);
        GetDetailStatFromObject(DEFINE.GameDefine.eBUFF_OWNER_TYPE.MYLORD);

        GetDetailStatFromObject(DEFINE.GameDefine.eBUFF_OWNER_TYPE.BUILDING);
        GetDetailStatFromObject(DEFINE.GameDefine.eBUFF_OWNER_TYPE.GUILD);
        GetDetailStatFromObject(DEFINE.GameDefine.eBUFF_OWNER_TYPE.KING_GUILD);

        GetDetailStatFromObject(DEFINE.GameDefine.eBUFF_OWNER_TYPE.KC_AUTO);
        GetDetailStatFromObject(DEFINE.GameDefine.eBUFF_OWNER_TYPE.KC_ORNAMENT);
        GetDetailStatFromObject(DEFINE.GameDefine.eBUFF_OWNER_TYPE.KC_ETC);
        GetDetailStatFromObject(DEFINE.GameDefine.eBUFF_OWNER_TYPE.GUILD2);

        if (info.BuffStatKind != -1)
        {
            val = statInfo.GetPrintedValue(totalVal - sumVal, info.TargetType);
            rate = statInfo.GetPrintedValue(totalRate - sumRate, info.TargetType) * 0.01;
        }

        m_buffDetailGroup[index++].SetValues(rate, val, info.ShowStatType);
    }

    //------------------------------------------------------------------------------------------------주요 함수

    void OnClick_X()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    void OnClick_EmptySpace()
    {
        Close();
    }
}
