/*
 * Shows the status board over a ship in a battle replay: HP bar, level in Roman numerals, and
 * optional gunpowder and preemptive-gauge readouts, each in an attacker or defender variant. Awake
 * runs the whole bind and init chain itself. initReplayShipDlg must be called before
 * setSliderValue or RepositionDlg, because it stores the camera, the parent transform and the HP
 * slider they use. setSliderValue only sets a new HP target; Update then moves the bar toward it
 * over 0.5 s and, while the ship is moving, projects the board's position again every frame.
 */
using ValtaNix;
using UnityEngine;

public class N3DFReplayShipDlg : UIForm
{
    #region 멤버변수

    public enum Components
    {
        DummyObject,
        Label_Level,
        Slider_HP_Attacker,
        Slider_Gunpowder_Attacker,
        Slider_HP_Defender,
        Slider_Gunpowder_Defender,
        Gunpower_Label_Defender,
        Gunpower_Label_Attacker,
        Defender,
        Attacker,
        Slider_Attacker_01,
        Slider_Attacker_02,
        Slider_Attacker_03,
        Slider_Defender_01,
        Slider_Defender_02,
        Slider_Defender_03,
        PreemptiveValue_Attacker,
        PreemptiveValue_Defender
    }

    /// <summary>
    /// A value of 0 means the ship has no gunpowder, and the gunpowder setters then skip or zero
    /// the bar.
    /// </summary>
    private int m_iMaxGunPowder = 1;
    private bool m_attacker = true;
    /// <summary>
    /// HP tween state: start and target rates, elapsed time, and m_bChangeEnd, which is true when
    /// no tween is running.
    /// </summary>
    private bool m_fadeOut;
    private float m_fNextHpRate = 1.0f;
    private float m_fStartHpRate = 1.0f;
    private float m_fHpAniTime = 0.5f; // 체력 닳는 시간
    private float m_fElpasedTime = 0.0f; 
    private bool m_bChangeEnd = true;
    private UILabel gunPow;

    private Camera m_CurCamera;
    private Transform m_ParentObj;

    /// <summary>
    /// When false, initReplayShipDlg hides the matching elements and the setters leave them
    /// untouched.
    /// </summary>
    private bool m_bShowGunpowder = false;
    private bool m_bShowPreemptiveGauge = false;

    private bool m_bShowCurAttacker = false;

    private bool m_bShipMove = false;

    private UISlider m_hpSlider;

    #endregion

    #region 시스템함수

    public override void Awake()
    {
        base.Awake();
        // Awake binds, initializes and sets controls itself, so the board works as soon as it is
        // instantiated.
        BindUIControls();
        BindUIEvents();
        Init();
        SetControl();
    }

    /// <summary>
    /// 컴퍼넌트 바인딩
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    /// <summary>
    /// 이벤트 컨트롤 바인딩
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    /// <summary>
    /// 최초 호출
    /// </summary>
    public override void Init()
    {
        base.Init();
    }

    //윈도우 활성화 함수
    public override void SetControl()
    {
        //set control value
        base.SetControl();
    }

    public void Update()
    {
        UIUpdate();

        // 이동중일때는 화이트보드 따라다닐 수 있도록 RepositionDlg호출
        if(m_bShipMove)
            RepositionDlg();

        // Hp 애니메이션
        if (Visible)
            UpdateHpBarAni();
    }

    //액티브 되어 있을경우 완전 보이는 것은 아님
    public void showPopup(bool show)
    {
        // SetActive is called only on a real change; showing also places the board on its ship
        // right away.
        if (gameObject.activeSelf != show)
            gameObject.SetActive(show);

        if (show == true)
            RepositionDlg();
    }

    // 데이타 초기화
    public void initReplayShipDlg(int iShipKind, DEFINE.GameDefine.eSHIP_CLASS_TYPE eClass, int iMaxGunPowder, int iMaxSkillGauge, bool attacker, Camera curCamera, GameObject parentObj)
    {
        m_attacker = attacker;

        // The dummy object sits at y −15 at full scale for an attacker, and at y 42 at 0.7 scale
        // for a defender.
        GameObject ladderObj = GetGameObject(Components.DummyObject);
        if (ladderObj != null)
        {
            if (m_attacker == true)
            {
                ladderObj.transform.localPosition = new Vector3(0, -15, 0);
                ladderObj.transform.localScale = Vector3.one;
            }
            else
            {
                ladderObj.transform.localPosition = new Vector3(0, 42, 0);
                ladderObj.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
            }
        }
        // Negative maxima are turned into 0, so the later ≤0 checks treat them as having no
        // gunpowder.
        if (iMaxGunPowder > 0)
            m_iMaxGunPowder = iMaxGunPowder;
        else
            m_iMaxGunPowder = 0;

        SetActive(Components.Attacker, m_attacker);
        SetActive(Components.Defender, !m_attacker);

        m_CurCamera = curCamera;
        m_ParentObj = parentObj.transform;

        if (m_bShowGunpowder)
        {
            if (m_iMaxGunPowder <= 0)
            {
                SetActive(Components.Slider_Gunpowder_Attacker, false);
                SetActive(Components.Slider_Gunpowder_Defender, false);
            }
            else
            {
                if (m_attacker == true)
                {
                    SetActive(Components.Slider_Gunpowder_Attacker, true);
                    SetActive(Components.Slider_Gunpowder_Defender, false);
                }
                else
                {
                    SetActive(Components.Slider_Gunpowder_Attacker, false);
                    SetActive(Components.Slider_Gunpowder_Defender, true);
                }

            }
        }
        else
        {
            SetActive(Components.Slider_Gunpowder_Attacker, false);
            SetActive(Components.Slider_Gunpowder_Defender, false);
        }

  
        // Shows the ship's model index as a Roman numeral, or the kind itself if there is no data
        // row. Kinds of 0 or less hide the level label.
        if (iShipKind > 0)
        {
            Datas.ShipInfoData shipData = Datas.ShipInfo.Find(iShipKind);
            if (shipData != null)
                SetText(Components.Label_Level, PublicUIMethod.ConvertRomanNum(shipData.ModelIndex));
            else
                SetText(Components.Label_Level, PublicUIMethod.ConvertRomanNum(iShipKind));

            SetActive(Components.Label_Level, true);
        }
        else
        {
            SetActive(Components.Label_Level, false);
        }

        if (m_bShowPreemptiveGauge)
        {
            if (m_attacker)
            {
                SetActive(Components.PreemptiveValue_Attacker, true);
                SetActive(Components.PreemptiveValue_Defender, false);
            }
            else
            {
                SetActive(Components.PreemptiveValue_Attacker, false);
                SetActive(Components.PreemptiveValue_Defender, true);
            }
        }
        else
        {
            SetActive(Components.PreemptiveValue_Attacker, false);
            SetActive(Components.PreemptiveValue_Defender, false);
        }


        // Picks the HP slider for this side and starts it full. m_fNextHpRate is reset too, so an
        // old target does not carry over into the new ship.
        if(attacker)
            m_hpSlider = GetControl<UISlider>(Components.Slider_HP_Attacker);
        else
            m_hpSlider = GetControl<UISlider>(Components.Slider_HP_Defender);

        if(m_hpSlider != null)
        {
            m_hpSlider.value = 1f;
            m_fNextHpRate = 1.0f;
        }        
    }
    // 잉크량 세팅
    public void setCountGunPower(int iCurGunPowder)
    {
        // Ships with no gunpowder are skipped entirely, so no bar or label is updated.
        if (m_iMaxGunPowder <= 0) return;

        if (m_bShowGunpowder)
        {
            if (iCurGunPowder == 0)
            {
                if (m_attacker == true)
                    GetControl<UISlider>(Components.Slider_Gunpowder_Attacker).value = 0;
                else
                    GetControl<UISlider>(Components.Slider_Gunpowder_Defender).value = 0;
            }
            else
            {
                if (m_attacker == true)
                    GetControl<UISlider>(Components.Slider_Gunpowder_Attacker).value = iCurGunPowder / m_iMaxGunPowder;
                else
                    GetControl<UISlider>(Components.Slider_Gunpowder_Defender).value = iCurGunPowder / m_iMaxGunPowder;
            }
        }

        if (m_bShowGunpowder)
        {
            if (m_attacker == true)
            {
                SetText(Components.Gunpower_Label_Attacker, string.Format("{0}/{1}", iCurGunPowder, m_iMaxGunPowder));
            }
            else
                SetText(Components.Gunpower_Label_Defender, string.Format("{0}/{1}", iCurGunPowder, m_iMaxGunPowder));
        }
    }
    // Slider Value 세팅
    public void setSliderValue(float fHPRatio, int iCurGunPowder, int iCurSkillGauge, int iPreemptiveGauge)
    {
        // Hp 애니메이션
        m_fStartHpRate = m_hpSlider.value;
        // The tween starts from the value currently shown, so a new target that arrives
        // mid-animation continues smoothly from where the bar is. An unchanged ratio leaves any
        // running tween alone.
        if (m_fStartHpRate != fHPRatio)
        {
            m_fNextHpRate = fHPRatio;
            m_fElpasedTime = 0.0f;
            m_bChangeEnd = false;
        }

        if (m_attacker == true)
        {
            if (m_bShowGunpowder)
            {
                if (m_iMaxGunPowder > 0)
                {
                    // Cast to float so the bar shows a fraction: for example, 30 of 50 gives 0.6.
                    GetControl<UISlider>(Components.Slider_Gunpowder_Attacker).value = ((float)iCurGunPowder / m_iMaxGunPowder);
                }
                else
                    GetControl<UISlider>(Components.Slider_Gunpowder_Attacker).value = 0;
            }
        }
        else
        {
            if (m_bShowGunpowder)
            {
                if (m_iMaxGunPowder > 0)
                    GetControl<UISlider>(Components.Slider_Gunpowder_Defender).value = iCurGunPowder / (float)m_iMaxGunPowder;
                else
                    GetControl<UISlider>(Components.Slider_Gunpowder_Defender).value = 0;
            }
        }

        if (m_bShowGunpowder)
        {
            if (m_attacker == true)
            {
                SetText(Components.Gunpower_Label_Attacker, string.Format("{0}/{1}", iCurGunPowder, m_iMaxGunPowder));
            }
            else
                SetText(Components.Gunpower_Label_Defender, string.Format("{0}/{1}", iCurGunPowder, m_iMaxGunPowder));
        }

        if (m_bShowPreemptiveGauge)
        {
            if (m_attacker == true)
                SetText(Components.PreemptiveValue_Attacker, iPreemptiveGauge, false );
            else
                SetText(Components.PreemptiveValue_Defender, iPreemptiveGauge, false );
        }
    }

    // preemptive_gauge 값 세팅
    public void SetPreemptiveGauge( int iPreemptiveGauge )
    {
        if (m_bShowPreemptiveGauge)
        {
            if (m_attacker == true)
                SetText(Components.PreemptiveValue_Attacker, iPreemptiveGauge, false );
            else
                SetText(Components.PreemptiveValue_Defender, iPreemptiveGauge, false );
        }
    }

    public void ShowHPDlg()
    {
        showPopup(true);
    }

    // 위치 재조정
    public void RepositionDlg()
    {
        // Projects the parent's world position; a negative z means it is behind the camera, so the
        // board is hidden.
        Vector3 vPos = m_CurCamera.WorldToScreenPoint(m_ParentObj.transform.position);
        if (vPos.z < 0)
        {
            Hide();
        }
        else
        {
            Show();

            // Otherwise the board is shown and attached again to the parent's screen position
            // through the current camera.
            UIFormManager.Instance.SetParent_UIForm2D( this.transform, m_ParentObj, string.Empty, m_CurCamera, true );
        }
    }

    // 이동시작 세팅(이때만 화이트보드가 움직인다)
    public void ShipMoveStart()
    {
        // While this is set, Update calls RepositionDlg every frame.
        m_bShipMove = true;
    }

    // 이동종료 세팅(이때는 화이트보드가 안 움직임 - NDCamera의 이동을 따라가게)
    public void ShipMoveStop()
    {
        m_bShipMove = false;
    }

    public void SetCurCamera( Camera curCamera )
    {
        m_CurCamera = curCamera;
        // Repositions at once so the board does not sit in the old camera's projection until the
        // next move.
        RepositionDlg();
    }

    // Hp 애니메이션
    void UpdateHpBarAni()
    {
        if (m_bChangeEnd == false)
        {
            float fNewValue = 0.0f;
            // Lerps by elapsed time over 0.5 s. For example, going from 1.0 to 0.6, after 0.25 s
            // the bar is at 0.8.
            if (m_fElpasedTime < m_fHpAniTime)
            {
                float fTime = Time.deltaTime;
                m_fElpasedTime += fTime;
                fNewValue = Mathf.Lerp(m_fStartHpRate, m_fNextHpRate, m_fElpasedTime / m_fHpAniTime);
            }

            // Once the duration is reached, the bar snaps exactly to the target and the tween
            // stops, so small timing errors cannot leave it slightly off.
            if (m_fElpasedTime >= m_fHpAniTime)
            {
                m_fElpasedTime = 0.0f;
                fNewValue = m_fNextHpRate;
                m_bChangeEnd = true;
            }

            m_hpSlider.value = fNewValue;
        }
    }

    #endregion
}
