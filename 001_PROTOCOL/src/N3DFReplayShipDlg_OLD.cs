/*
 * Shows a ship's health, gun powder and skill gauges in a battle replay, on either the attacker or
 * the defender set of sliders. initReplayShipDlg must run first: it fixes the side, stores the
 * maximums and hides gauges whose maximum is zero. setSliderValue, setSkillGauge and
 * setCountGunPower then write ratios into that side's sliders. UIUpdate keeps the panel turned
 * toward the stored camera. The alphaInOut coroutine fades the out-of-gun-powder label in and out.
 */
using DEFINE;
using System.Collections;
using UnityEngine;

// 배틀 결과 함선 오브젝트
public class N3DFReplayShipDlg_OLD : UIForm
{
    public enum Components
    {
        Sprite_Ship,
        Defender,
        Attacker,
        Slider_Attacker_01,
        Slider_Attacker_02,
        Slider_Attacker_03,
        Slider_Defender_01,
        Slider_Defender_02,
        Slider_Defender_03,
        Label_EmptyGunpowder,
        Empty_Gunpowder,
    }

    /// <summary>
    /// Direction flag for alphaInOut: while false the alpha falls, and while true it rises.
    /// </summary>
    bool m_fadeOut = false;

    UILabel gunPow;

    Camera m_CurCamera = null;

    /// <summary>
    /// Both maximums are divisors for the gauge ratios. A value of 0 means that side has no such
    /// gauge.
    /// </summary>
    int m_iMaxGunPowder = 1;    // 최대 함포 수
    int m_iMaxSkillGauge = 1;   // 최대 스킬게이지
    bool m_attacker = true;

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Init()
    {
        base.Init();

        gunPow = GetControl<UILabel>(Components.Label_EmptyGunpowder);
        // Starts with the label's parent hidden. setCountGunPower hides it again whenever the
        // count is non-zero.
        gunPow.gameObject.transform.parent.gameObject.SetActive(false);
    }

    // 컨트롤 상태(초기값) 세팅
    public override void SetControl()
    {
        base.SetControl();
    }

    // 컨트롤 값 갱신
    public override void UIUpdate()
    {
        base.UIUpdate();

        // Stays null until initReplayShipDlg runs, so the panel does not turn toward any camera
        // before that.
        if (m_CurCamera != null)
        {
            LookAtCamera_3DUI(m_CurCamera);
        }
    }

    public void showPopup(bool show)
    {
        gameObject.SetActive(show);
    }

    // 초기 세팅.
    public void initReplayShipDlg(int kind, int iMaxGunPowder, int iMaxSkillGauge, bool attacker, Camera curCamera)
    {
        // Any value of zero or less becomes 0. For example, iMaxGunPowder = -3 stores 0, which
        // hides Slider_*_02 below, and setSliderValue then skips the gun powder gauge.
        if (iMaxGunPowder > 0)
            m_iMaxGunPowder = iMaxGunPowder;
        else
            m_iMaxGunPowder = 0;

        if (iMaxSkillGauge > 0)
            m_iMaxSkillGauge = iMaxSkillGauge;
        else
            m_iMaxSkillGauge = 0;

        m_attacker = attacker; // 어택커/디펜더인지 체크.

        // 나에 따라 출력 부분 다르게 세팅.
        SetActive(Components.Attacker, m_attacker);
        SetActive(Components.Defender, !m_attacker);

        m_CurCamera = curCamera;

        // Only the slider for the chosen side is hidden. The other side's root object was already
        // turned off above.
        if (m_iMaxGunPowder <= 0) // 함포 수가 없다면 함포 표시 게이지바 OFF.
        {
            if (m_attacker)
                SetActive(Components.Slider_Attacker_02, false);
            else
                SetActive(Components.Slider_Defender_02, false);
        }

        if (m_iMaxSkillGauge <= 0) // 스킬게이지바 OFF.
        {
            if (m_attacker)
                SetActive(Components.Slider_Attacker_03, false);
            else
                SetActive(Components.Slider_Defender_03, false);
        }

        // 아이콘 이미지 넣기
        if (kind > 0)
        {
            // A kind of zero or less hides the ship icon altogether.
            SetText(Components.Sprite_Ship, kind);
            SetActive(Components.Sprite_Ship, true);
        }
        else
        {
            SetActive(Components.Sprite_Ship, false);
        }
    }

    // 함포 부족 텍스트 깜박임.
    public IEnumerator alphaInOut()
    {
        // The loop never ends by itself, so the caller must stop the coroutine. Each step moves
        // the alpha by 0.01, so a full sweep between 0 and 1 takes about 100 steps before the
        // direction flips.
        while (true)
        {
            if (!m_fadeOut)
            {
                gunPow.alpha -= 0.01f;
                if (gunPow.alpha < 0f)
                {
                    gunPow.alpha = 0f;
                    m_fadeOut = true;
                }
            }
            else
            {
                gunPow.alpha += 0.01f;
                if (gunPow.alpha > 1f)
                {
                    gunPow.alpha = 1f;
                    m_fadeOut = false;
                }
            }

            // Each step waits WaitForSec(0.1f) before the next change in alpha.
            yield return Framework.CFSM.CFSM.WaitForSec(0.1f);
        }
    }

    // 더미 스킬을 쓰고 현재 함포수가 0일 경우
    public void setCountGunPower(int iCurGunPowder)
    {
        // 최대 함포 수가 없다면 처리 안함.
        if (m_iMaxGunPowder <= 0)
            return;

        // A count of zero empties the gun powder slider. Any other count only hides the label's
        // parent and leaves the slider value alone.
        if (iCurGunPowder == 0)
        {
            GetControl<UISlider>(m_attacker ? Components.Slider_Attacker_02 : Components.Slider_Defender_02).value = 0f;
        }
        else
        {
            gunPow.gameObject.transform.parent.gameObject.SetActive(false);
        }
    }

    // 스킬게이지.
    public void setSkillGauge(int iCurSkillGauge)
    {
        // Ratio is current over maximum; for example, 3 of 10 gives 0.3. Unlike setSliderValue,
        // this does not check for a zero maximum first.
        if (m_attacker)
            GetControl<UISlider>(Components.Slider_Attacker_03).value = iCurSkillGauge / (float)m_iMaxSkillGauge;
        else
            GetControl<UISlider>(Components.Slider_Defender_03).value = iCurSkillGauge / (float)m_iMaxSkillGauge;
    }

    // 각 status에 따라서 헬스바 조절. 빌드되었어도.
    public void setSliderValue(float fHPRatio, int iCurGunPowder, int iCurSkillGauge)
    {
        // HP is taken as a ratio that is already computed. The other two gauges are derived, e.g.
        // 2 of 4 gun powder gives 0.5, and each is written only when its maximum is above 0.
        if (m_attacker)
        {
            GetControl<UISlider>(Components.Slider_Attacker_01).value = fHPRatio;

            // 최대 함포 수가 없다면 함포 설정 안함.
            if (m_iMaxGunPowder > 0)
                GetControl<UISlider>(Components.Slider_Attacker_02).value = iCurGunPowder / (float)m_iMaxGunPowder;

            // 스킬게이지 설정.
            if (m_iMaxSkillGauge > 0)
                GetControl<UISlider>(Components.Slider_Attacker_03).value = iCurSkillGauge / (float)m_iMaxSkillGauge;
        }
        else
        {
            GetControl<UISlider>(Components.Slider_Defender_01).value = fHPRatio;

            if (m_iMaxGunPowder > 0)
                GetControl<UISlider>(Components.Slider_Defender_02).value = iCurGunPowder / (float)m_iMaxGunPowder;

            if (m_iMaxSkillGauge > 0)
                GetControl<UISlider>(Components.Slider_Defender_03).value = iCurSkillGauge / (float)m_iMaxSkillGauge;
        }
    }
}
