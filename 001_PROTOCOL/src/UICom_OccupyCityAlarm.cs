/*
 * Shows a timed alarm popup with a city name and a message. UICom_OccupyCityAlarmInfo carries the
 * texts. Show stores that info, resets the Animator found on the Anchor_Center child, activates
 * the popup and restarts the CoRun coroutine. CoRun fills the labels, plays the popup animation,
 * waits two seconds, and then waits until either label's GameObject is inactive before hiding the
 * popup. Hide stops the coroutine and deactivates the popup at once.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class UICom_OccupyCityAlarmInfo
{
    public Animation _ani             = null;
    public string    _contents        = string.Empty;
    public string    _cityName        = string.Empty;

    //-------------------------------------------//
    public UICom_OccupyCityAlarmInfo(string cityName, string contents, Animation ani)
    {
        _cityName = cityName;
        _contents = contents;
        _ani      = ani;
    }
}

public class UICom_OccupyCityAlarm : UICom_Parent
{
    public enum Components
    {
        Label_CityName      = 0,
        Label_Description   ,
        Anchor_Center       ,
    }   
    
    //-------------------------------------------//
    // UiControls                                //
    //-------------------------------------------//
    private UILabel             _labelCityName  = null ;
    private UILabel             _labelContent   = null ;
    private GameObject          _goAnchor       = null ;
   
    // Data                                     
    //-------------------------------------------//
    private UICom_OccupyCityAlarmInfo _info       = null ;
    
    private Animator m_Animator = null;

    private Coroutine _coRun = null;

    //-------------------------------------------//
    // 콤포넌트 바인딩                            //
    //-------------------------------------------//
    protected override void BindControls()
    {
        base.BindControls ();
        BindControl<Components>();

        _labelCityName = GetControl<UILabel>(Components.Label_CityName);
        _labelContent  = GetControl<UILabel>(Components.Label_Description);
        _goAnchor      = GetGameObject(Components.Anchor_Center);

        // The Animator is taken from the same Anchor_Center child as _goAnchor.
        m_Animator = GetControl<Animator>(Components.Anchor_Center);

        // BindControls runs from Awake, so the popup hides itself as soon as it first wakes.
        gameObject.SetActive (false);
    }
    

    public void Show( UICom_OccupyCityAlarmInfo info )
    {
        // _info is replaced even when null, so a null call clears the previous info without
        // showing anything.
        _info = info;
        if (_info == null)
            return;        
        
        if (_goAnchor == null)
            return;

        // Rebind returns the Animator to its default state, so a repeated Show starts the
        // animation from the beginning.
        if (m_Animator != null)
            m_Animator.Rebind();

        gameObject.SetActive( true );
        
        // A running coroutine is stopped first, so only one timer drives the popup.
        if (_coRun != null)
            StopCoroutine(_coRun);
        _coRun = StartCoroutine(CoRun());
    }

    public void Hide()
    {
        if (_coRun != null)
        {
            StopCoroutine(_coRun);
            _coRun = null;
        }
        gameObject.SetActive( false );
    }
    
    public bool IsShow()
    {
        // activeSelf reports this object's own flag and ignores whether its parents are active.
        return gameObject.activeSelf;
    }



    IEnumerator CoRun()
    {
        if (null != _labelCityName)
            _labelCityName.text = _info._cityName;

        if (null != _labelContent)
            _labelContent.text = _info._contents;

        if (m_Animator != null)
        {
            m_Animator.Play("PopupOccupyCity");
        }

        yield return YieldInstructionCache.WaitForSeconds (2.0f);

        // The loop ends once either label's GameObject is deactivated; while both stay active, the
        // popup stays up.
        while(_labelCityName.gameObject.activeSelf == true && _labelContent.gameObject.activeSelf == true)
        {
            yield return null;
        }

        gameObject.SetActive (false);
    }

    IEnumerator CoRun_OLD()
    {       
        if (_info._ani != null)
        {
            _info._ani.Play("PopUpAlarmDlg_Open");
        }

        if (null != _labelCityName)
            _labelCityName.text = _info._cityName;

        if (null != _labelContent)
            _labelContent.text = _info._contents;

        yield return YieldInstructionCache.WaitForSeconds(2.0f);

        if (_info._ani != null)
        {
            _info._ani.Play("PopUpAlarmDlg_Close");
        }
                
        yield return YieldInstructionCache.WaitForSeconds(0.5f);

        if (_info._ani != null)
        {
            _info._ani.Stop();
        }

        gameObject.SetActive (false);
    }
}
