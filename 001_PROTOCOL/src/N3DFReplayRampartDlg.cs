/*
 * Drives a single progress slider, either as a count out of a stored total or directly as a
 * fraction.
 */
using UnityEngine;

public class N3DFReplayRampartDlg : UIForm
{
    public enum Components
    {
        Slider_Progress_01,
    }

    /// <summary>
    /// Kept at 1 or more by initTotal, so the division in setSliderValue never divides by zero.
    /// </summary>
    private int m_total = 1;

    #region System_Logic_Func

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

    #endregion

    public void initTotal(int total)
    {
        // Zero or negative totals become 1, so a later count shows as a plain whole-number ratio.
        if (total > 0)
            m_total = total;
        else
            m_total = 1;
    }

    public void setSliderValue(int total)
    {
        if (m_total > 0)
        {
            var slider = GetControl<UISlider>(Components.Slider_Progress_01);
            // The cast makes this a fraction and not an integer division: for example, 3 of a
            // total of 4 gives 0.75.
            slider.value = (float)(total) / m_total;
        }
    }

    public void setSliderValue(float value)
    {
        if (m_total > 0)
        {
            var slider = GetControl<UISlider>(Components.Slider_Progress_01);
            // The fraction is passed through unchanged, with no clamping to 0..1.
            slider.value = value;
        }
    }

    public float GetSliderValue()
    {
        var slider = GetControl<UISlider>(Components.Slider_Progress_01);
        return slider.value;
    }
}
