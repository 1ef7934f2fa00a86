/*
 * Shows a popup describing a ship's three upgrade passives (red, center, blue) from one
 * ShipPassiveSkillInfo. The caller passes the data to SetInfoData, which sets point counts, icons
 * and gauges directly, then looks up each passive's table entry to build its title and stat
 * description. The condition threshold comes from the blue passive entry alone, and it decides
 * which one of the three progress effects is shown. Every close control plays the common click
 * sound and then closes the form.
 */
using DEFINE;
using Datas;
using ValtaNix;
using UnityEngine;

/// <summary>
/// ShipUpgradePassivePopupDlg
/// </summary>
public class ShipUpgradePassivePopupDlg : UIForm
{
    /// <summary>
    /// These are the keys for every bound control. BindUIControls passes this enum to BindControl,
    /// and the SetText, SetSprite, SetSlider, SetActive and BindEvent calls address controls by its
    /// members.
    /// </summary>
    public enum Components
    {
        Button_x,

        Label_Title,
        Label_UpgradeScoreValue,
        Label_Red_Value,
        Label_Blue_Value,

        Sprite_Left_Icon,
        Sprite_Right_Icon,
        Sprite_Center_Icon,

        Label_Icon_Level,
        Label_Icon_Name,
        Label_Icon_Info,

        Slider_Red,
        Slider_Blue,
        Slider_Current,

        Sprite_Bicon_red,
        Sprite_Bicon_middle,
        Sprite_Bicon_blue,

        Label_Title_REDname,
        Label_Title_MIDname,
        Label_Title_BLUEname,

        Label_info_REDname,
        Label_Info_MIDname,
        Label_Info_BLUEname,
        Label_Red_Number,
        Label_Blue_Number,

        FX_UI_ing_Passive_Red,
        FX_UI_ing_Passive_Middle,
        FX_UI_ing_Passive_Blue,
        Label_Middle_Point_Number,
        Label_Red_Point_Number,
        Label_Blue_Point_Number,

        Button_OK,
        Back_Collider,
    }

    #region Override
    public ShipUpgradePassivePopupDlg() { }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
    }

    /// <summary>
    /// Back_Collider, Button_x and Button_OK all share OnClick_Return, so tapping outside the
    /// popup, the X or OK has the same result.
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Back_Collider, OnClick_Return);
        BindEvent<UIButton>(Components.Button_x, OnClick_Return);
        BindEvent<UIButton>(Components.Button_OK, OnClick_Return);
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }
    #endregion

    /// <summary>
    /// Point labels, sprites and sliders are set straight from skillInfo. The condition, name and
    /// description labels are set only when their table lookups succeed, so after a failed lookup
    /// they keep whatever text they held before.
    /// </summary>
    public void SetInfoData(ShipPassiveSkillInfo skillInfo)
    {
        // 본문 상단 포인트
        SetText(Components.Label_Red_Number, string.Format(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_DETAIL_COUNT_FIRE"), skillInfo.redPoint));
        SetText(Components.Label_Blue_Number, string.Format(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_DETAIL_COUNT_INFO"), skillInfo.bluePoint));

        // 이미지 이름
        SetSprite(Components.Sprite_Bicon_red, skillInfo.redIconName);
        SetSprite(Components.Sprite_Bicon_blue, skillInfo.blueIconName);
        SetSprite(Components.Sprite_Bicon_middle, skillInfo.centerIconName);

        // 슬라이더
        SetSlider(Components.Slider_Current, skillInfo.currentGauge);
        SetSlider(Components.Slider_Blue, skillInfo.blueGauge);
        SetSlider(Components.Slider_Red, skillInfo.redGauge);

        //팀 경험치 조건
        Datas.ShipUpgradePassiveInfoData bluePassiveData = Datas.ShipUpgradePassiveInfo.Find(skillInfo.blueUpgradeKind);
        if (null != bluePassiveData)
        {
            string conditionPoint = bluePassiveData.UpgradeSumRange.Key.ToString();

            SetText(Components.Label_Red_Point_Number, string.Format(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_DETAIL_CONDITION_FIRE"), conditionPoint));
            SetText(Components.Label_Middle_Point_Number, string.Format(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_DETAIL_CONDITION_NEUTRAL"), conditionPoint));
            SetText(Components.Label_Blue_Point_Number, string.Format(NTextManager.Instance.GetText("UI_SHIP_UPGRADE_DETAIL_CONDITION_INFO"), conditionPoint));

            // Red is tested first, so red wins when both sides reach the threshold. With a Key of
            // 10: red 12 and blue 15 show the red effect, red 5 and blue 10 show blue, and red 5
            // and blue 9 show the middle effect. Each branch turns the other two effects off, so
            // exactly one stays active.
            if (skillInfo.redPoint >= bluePassiveData.UpgradeSumRange.Key)
            {
                SetActive(Components.FX_UI_ing_Passive_Red, true);
                SetActive(Components.FX_UI_ing_Passive_Blue, false);
                SetActive(Components.FX_UI_ing_Passive_Middle, false);
            }
            else if (skillInfo.bluePoint >= bluePassiveData.UpgradeSumRange.Key)
            {
                SetActive(Components.FX_UI_ing_Passive_Blue, true);
                SetActive(Components.FX_UI_ing_Passive_Red, false);
                SetActive(Components.FX_UI_ing_Passive_Middle, false);
            }
            else
            {
                SetActive(Components.FX_UI_ing_Passive_Middle, true);
                SetActive(Components.FX_UI_ing_Passive_Red, false);
                SetActive(Components.FX_UI_ing_Passive_Blue, false);
            }
        }


        // BLUE
        if (null != bluePassiveData)
        {
            SetText(Components.Label_Title_BLUEname, NTextManager.Instance.GetText(bluePassiveData.Name));

            // The description is written only if every lookup succeeds: the buff by BuffUid, the
            // existence of the requested buff level, and the stat definition for the buff's first
            // stat kind (index 0). Only that first stat is printed.
            Datas.BuffInfoData buffData = Datas.BuffInfo.Find(bluePassiveData.BuffUid);
            if (null != buffData && buffData.IsExistLevel(bluePassiveData.BuffLevel))
            {
                Datas.BuffInfo.LVDATA lvData = buffData.GetLevelData(bluePassiveData.BuffLevel);
                int statKind = buffData.GetStatKind(0);
                Datas.StatDefineData statDefine = Datas.StatDefine.Find(statKind);
                if (null != statDefine)
                {
                    // The printed stat string is built from the level's quantity plus the buff's
                    // target type and its BP and percentage flags, then inserted into the
                    // localized PassiveDesc format.
                    SetText(Components.Label_Info_BLUEname, string.Format(
                        NTextManager.Instance.GetText(bluePassiveData.PassiveDesc),
                        statDefine.GetPrintedString(lvData.quantity, buffData.TargetType, buffData.IsBPValue(), buffData.IsPercentage())));
                }
            }
        }

        // RED
        Datas.ShipUpgradePassiveInfoData redPassiveData = Datas.ShipUpgradePassiveInfo.Find(skillInfo.redUpgradeKind);
        if (null != redPassiveData)
        {
            SetText(Components.Label_Title_REDname, NTextManager.Instance.GetText(redPassiveData.Name));

            Datas.BuffInfoData buffData = Datas.BuffInfo.Find(redPassiveData.BuffUid);
            if (null != buffData && buffData.IsExistLevel(redPassiveData.BuffLevel))
            {
                Datas.BuffInfo.LVDATA lvData = buffData.GetLevelData(redPassiveData.BuffLevel);
                int statKind = buffData.GetStatKind(0);
                Datas.StatDefineData statDefine = Datas.StatDefine.Find(statKind);
                if (null != statDefine)
                {
                    SetText(Components.Label_info_REDname, string.Format(
                        NTextManager.Instance.GetText(redPassiveData.PassiveDesc),
                       statDefine.GetPrintedString(lvData.quantity, buffData.TargetType, buffData.IsBPValue(), buffData.IsPercentage())));
                }
            }
        }

        // CENTER
        Datas.ShipUpgradePassiveInfoData centerPassiveData = Datas.ShipUpgradePassiveInfo.Find(skillInfo.centerUpgradeKind);
        if (null != centerPassiveData)
        {
            SetText(Components.Label_Title_MIDname, NTextManager.Instance.GetText(centerPassiveData.Name));

            Datas.BuffInfoData buffData = Datas.BuffInfo.Find(centerPassiveData.BuffUid);
            if (null != buffData && buffData.IsExistLevel(centerPassiveData.BuffLevel))
            {
                Datas.BuffInfo.LVDATA lvData = buffData.GetLevelData(centerPassiveData.BuffLevel);
                int statKind = buffData.GetStatKind(0);
                Datas.StatDefineData statDefine = Datas.StatDefine.Find(statKind);
                if (null != statDefine)
                {
                    SetText(Components.Label_Info_MIDname, string.Format(
                        NTextManager.Instance.GetText(centerPassiveData.PassiveDesc),
                    statDefine.GetPrintedString(lvData.quantity, buffData.TargetType, buffData.IsBPValue(), buffData.IsPercentage())));
                }
            }
        }
    }
}
