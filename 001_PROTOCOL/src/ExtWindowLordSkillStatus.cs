/*
 * One line of a lord buff list: either a stat row with name, signed value, color, alternating dark
 * background and detail button, or a section title when the buff's BuffStatKind is 0. SetInfo
 * builds the value text in a static StringBuilder. It checks isPercent and then isBPValue to
 * choose pct with a percent sign, result with a percent sign, or result as a plain number. The
 * chosen value decides the title gray, the value color and whether the detail button shows. The
 * detail button opens LordBuffDetailDlg for the buff's stat kind, target type and situation type.
 */
using UnityEngine;
using System.Text;
using Datas;
using ValtaNix;

public class ExtWindowItem_LordSkillStatusInfo : ExtensionWindowItemInfo
{
    public bool oddBG;               // 홀수,짝수 색 강조 설정용
    public LordBuffListInfoData elem;
    public double result;
    public double pct;
    public bool isPercent;
    public bool isBPValue;
    
    public ExtWindowItem_LordSkillStatusInfo(LordBuffListInfoData elem, double ret, bool odd, double pct, bool _isPercent, bool _isBPValue)
    {
        oddBG = odd;
        this.elem = elem;
        result = ret;
        this.pct = pct;
        this.isPercent = _isPercent;
        this.isBPValue = _isBPValue;
    }
}

public class ExtWindowItem_LordSkillStatus : ExtensionWindowItem
{
    public enum Components
    {
        WorkStatusList,
        Label_StatTitle,
        Label_Stat,
        Sprite_DarkBack,
        Button_DetailInfo,
        TitleList,
        Label_MidTitle,
    }

    UILabel txt_title;
    UILabel txt_stat;
    UISprite spr_separateBG;
    UIButton btn_detail;

    /// <summary>
    /// Shared by every row of this type; SetInfo clears it before use and turns it into a string
    /// right away, so no row keeps its contents.
    /// </summary>
    static System.Text.StringBuilder localstr = new System.Text.StringBuilder(16);
    ExtWindowItem_LordSkillStatusInfo _info;

    public ExtWindowItem_LordSkillStatusInfo info
    {
        get { return _info; }
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
        
        txt_title = GetControl<UILabel>(Components.Label_StatTitle);
        txt_stat = GetControl<UILabel>(Components.Label_Stat);
        spr_separateBG = GetControl<UISprite>(Components.Sprite_DarkBack);
        btn_detail = GetControl<UIButton>(Components.Button_DetailInfo);
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.Button_DetailInfo, OnClickDetail);
    }

    public override void SetInfo(ExtensionWindowItemInfo pInfo)
    {
        base.SetInfo(pInfo);
        _info = (ExtWindowItem_LordSkillStatusInfo)pInfo;
        double result = 0;
        string strStatName = string.Empty;
        string strStatValue = string.Empty;
        localstr.Length = 0;
        bool calcExist = false;

        if (_info != null && _info.elem != null)
        {
            strStatName = NTextManager.Instance.GetText(_info.elem.BuffText);
            // isPercent wins when both flags are set.
            if(info.isPercent == true)
            {
                // The plus sign is added only for positive values and negatives carry their own
                // minus, e.g. 1234.5 shows as +1,234.5%, -3 as -3% and 0 as 0%, with commas where
                // the culture uses them.
                localstr.AppendFormat("{0}{1:#,0.##}%", _info.pct > 0 ? "+" : string.Empty, _info.pct);
                result = _info.pct;
            }
            else if(info.isBPValue == true)
            {
                localstr.AppendFormat("{0}{1:#,0.##}%", _info.result > 0 ? "+" : string.Empty, _info.result);
                result = _info.result;
            }
            else
            {
                localstr.AppendFormat("{0}{1:#,0.##}", _info.result > 0 ? "+" : string.Empty, _info.result);
                result = _info.result;
            }

            // A zero value counts as nothing to explain, which hides the detail button below.
            calcExist = (result!=0d)? true : false;
            strStatValue = localstr.ToString();
        }

        // Stat kind 0 marks a heading entry, drawn only through Label_MidTitle.
        if (_info.elem.BuffStatKind != 0)
        {
            SetActive(Components.WorkStatusList, true);
            SetActive(Components.TitleList, false);

            if (btn_detail)
                btn_detail.gameObject.SetActive(calcExist);

            if (txt_title)
            {
                if (result == 0)
                    txt_title.color = new Color32(0x88, 0x88, 0x88, 0xff);
                else
                    txt_title.color = new Color32(0xf4, 0xf4, 0xf4, 0xff);

                // An empty text lookup falls back to a fixed placeholder name.
                txt_title.text = strStatName.Length > 0 ? strStatName : "Unknown Stat";
            }

            if (txt_stat)
            {
                txt_stat.text = strStatValue;
                txt_stat.color = setColor(result);
            }

            if (spr_separateBG)
            {
                // Only rows flagged oddBG show the dark strip.
                spr_separateBG.cachedGameObject.SetActive(_info.oddBG);
            }
        }
        else
        {
            SetActive(Components.WorkStatusList, false);
            SetActive(Components.TitleList, true);

            SetText(Components.Label_MidTitle, strStatName);

            if (btn_detail)
                btn_detail.gameObject.SetActive(false);
        }
    }

    void OnClickDetail()
    {
        if (_info == null)
            return;

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        LordBuffDetailDlg detailDlg = UIFormManager.Instance.OpenUIForm<LordBuffDetailDlg>(typeof(LordBuffDetailDlg).Name, "UI Root");

        if (detailDlg)
        {
            detailDlg.SetBuffState(_info.elem.BuffStatKind, _info.elem.TargetType, _info.elem.SituationType);   
            detailDlg.UpdateData();
        }
    }

    /// <summary>
    /// Green for positive, red for negative, and for zero the same gray used for an inactive title.
    /// </summary>
    Color setColor(double temp)
    {
        Color color = new Color();
        if (temp > 0)
        {
            color = new Color32(0x95, 0xD2, 0x3E, 0xff);
        }
        else if (temp < 0)
        {
            color = new Color32(0xE1, 0x4F, 0x4F, 0xff);
        }
        else
        {
            color = new Color32(0x88, 0x88, 0x88, 0xff);
        }
        return color;
    }
}
