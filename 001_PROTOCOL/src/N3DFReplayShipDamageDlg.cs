/*
 * Shows floating combat text for a ship in a replay: a damage number, an evade text, or an
 * out-of-gunpowder message with its icon. Each case reactivates the object, sets the label, and
 * restarts an Animator state from the beginning. setDamage can defer the display with Invoke.
 * While a camera is set and the object is not on the NGUI_2D layer, Update turns the text to face
 * that camera.
 */
using ValtaNix;
using UnityEngine;

public class N3DFReplayShipDamageDlg : UIForm
{
    #region 멤버변수

    public enum Components
    {
        Label_ShipDamage_Ship,
        Label_ShipDamage_Soldier,
        Icon_RunOutGunPowder
    }

    private bool attackShip;
    private int m_ship;
    private Animator ani;

    private Camera m_CurCamera;

    #endregion

    #region 시스템함수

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

        // The Animator is cached here, so Init must run before any of the display methods.
        ani = gameObject.GetComponent<Animator>();
    }

    //윈도우 활성화 함수
    public override void SetControl()
    {
        //set control value
        base.SetControl();
    }

    public void Update()
    {
        // Only text placed in the 3D world is turned toward the camera; text on the 2D UI layer is
        // left as it is.
        if (m_CurCamera != null && gameObject.layer != LayerMask.NameToLayer("NGUI_2D"))
            LookAtCamera_3DUI(m_CurCamera);

    }

    public void SetColor(Color32 color)
    {
        var shipLbl = GetControl<UILabel>(Components.Label_ShipDamage_Ship);
        shipLbl.color = color;
    }

    private void InvokeDamage()
    {
        gameObject.SetActive(true);
        var damageLbl = GetControl<UILabel>(Components.Label_ShipDamage_Ship);
        // Damage with attackShip set is shown in a semi-transparent grey, and any other damage in
        // a semi-transparent red.
        if (attackShip == true)
        {
            damageLbl.color = new Color32(200, 200, 200, 160);
        }
        else
        {
            damageLbl.color = new Color32(255, 12, 0, 128);
        }
        // Non-positive values show an empty label. Zero never reaches here because setDamage
        // returns early on 0.
        damageLbl.text = m_ship <= 0 ? string.Empty : m_ship.ToString();
        SetActive(Components.Icon_RunOutGunPowder, false);
        // Rebind resets the Animator, so Play starts the state from the beginning even if the same
        // clip is already running.
        ani.Rebind();
        ani.Play("N3DFReplayShipDamageDlg");
    }

    void InvokeMiss()
    {
        gameObject.SetActive(true);
        var damageLbl = GetControl<UILabel>(Components.Label_ShipDamage_Ship);
        damageLbl.color = new Color32(217, 119, 0, 255);

        damageLbl.text = NTextManager.Instance.GetText("BATTLE_CASE_CANNON_EVADE");

        SetText(Components.Label_ShipDamage_Soldier, string.Empty);
        SetActive(Components.Icon_RunOutGunPowder, false);
        ani.Rebind();
        ani.Play("N3DFReplayShipDamageDlg");
    }

    void InvokeRunOutGunpowder()
    {
        gameObject.SetActive(true);
        var damageLbl = GetControl<UILabel>(Components.Label_ShipDamage_Ship);
        damageLbl.color = new Color32(217, 119, 0, 255);
        damageLbl.text = NTextManager.Instance.GetText("UI_REPLAY_NOGUNPOWDER");
        SetText(Components.Label_ShipDamage_Soldier, string.Empty);
        SetActive(Components.Icon_RunOutGunPowder, true);
        ani.Rebind();
        // Out of gunpowder uses its own clip and is the only case that shows the icon.
        ani.Play("N3DFReplayShip_Empty");
    }

    #endregion



    #region CustomFunc

    public void hideGameObject()
    {
        gameObject.SetActive(false);
    }

    public void setDamage(bool attShip, float delay, int ship)
    {
        // Zero damage shows nothing and leaves any pending delayed display as it is.
        if (ship == 0)
        {
            return;
        }

        attackShip = attShip;
        m_ship = ship;
        // The delayed call reads attackShip and m_ship when it fires. If setDamage is called twice
        // within the delay, both displays show the later values.
        if (delay > 0)
            Invoke("InvokeDamage", delay);
        else
            InvokeDamage();
    }

    public void setMiss()
    {
        InvokeMiss();
    }

    public void RunOutGunpowder()
    {
        InvokeRunOutGunpowder();
    }

    public void SetCamera(Camera camera)
    {
        m_CurCamera = camera;
    }

    #endregion
}
